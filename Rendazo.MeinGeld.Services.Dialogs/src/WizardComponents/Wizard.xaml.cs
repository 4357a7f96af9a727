/*
 * Code-behind for the wizard window: the constructor sets its icon and owner, NavigationService
 * forwards NavFrame's navigation service, and two click handlers toggle maximize/restore and close
 * the window.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Microsoft.Practices.Unity;
using Path = Rendazo.ApplicationModel.Path;

#endregion

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
    /// <summary>
    /// Interaction logic for Wizard.xaml
    /// </summary>
    public partial class Wizard : FileDropWindow, IWizard
    {
	    public Wizard()
        {
           InitializeComponent();
	        // Any exception while loading the icon resource is swallowed, which leaves Icon unset.
	        try { Icon = BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico"));}
				catch ( Exception ) { }
	        // When there is no current Application, Owner becomes null and the window has no
	        // owner.
	        Owner = Application.Current?.MainWindow;
        }


        public NavigationService NavigationService { get { return NavFrame.NavigationService; } }

        private void ButtonBase_OnClick( object sender, RoutedEventArgs e )
        {
            // A minimized window matches neither branch, so the click does nothing.
            if ( this.WindowState == WindowState.Normal )
                SystemCommands.MaximizeWindow( this );
            else if ( this.WindowState == WindowState.Maximized )
                SystemCommands.RestoreWindow( this );

        }

        private void PART_Close_OnClick( object sender, RoutedEventArgs e )
        {
            this.Close();
        }
    }

}
