/*
 * Code-behind for a help panel that holds a string-to-string dictionary in a dependency property.
 * When a button is clicked, it passes that button's Tag text to HinweisProvider.Show along with
 * the HHinweisMeldung constant.
 */
#region

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Rendazo.MeinGeld.Services.Hinweise;

#endregion

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
	/// <summary>
	/// Interaction logic for FaqsHelpPanel.xaml
	/// </summary>
	public partial class FaqsHelpPanel
	{
		public FaqsHelpPanel()
		{
			InitializeComponent();
		}


		public Dictionary<string, string> Faqs
		{
			get { return ( Dictionary<string, string> ) GetValue( FaqsProperty ); }
			set { SetValue( FaqsProperty, value ); }
		}

		public static readonly DependencyProperty FaqsProperty =
			DependencyProperty.Register( "Faqs", typeof( Dictionary<string, string> ), typeof( FaqsHelpPanel ), new PropertyMetadata( null ) );

        private void ButtonBase_OnClick( object sender, RoutedEventArgs e )
        {
            var containingButton = sender as Button;

            // Clicks from a sender that is not a Button, or from a Button with no Tag, are
            // ignored, so ToString below never runs on null.
            if ( containingButton?.Tag == null )
            {
                return;
            }

            object tag = containingButton.Tag;
            HinweisProvider.Show( HinweisKonstanten.HHinweisMeldung, tag.ToString() );
        }



    }
}
