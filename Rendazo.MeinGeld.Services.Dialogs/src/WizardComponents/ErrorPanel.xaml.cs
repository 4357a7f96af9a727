/*
 * Code-behind for a user control that exposes one bindable sequence of error strings as a
 * dependency property; the constructor only loads the control's markup.
 */
#region

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
    /// <summary>
    /// Interaction logic for ErrorPanel.xaml
    /// </summary>
    public partial class ErrorPanel : UserControl
    {
        public ErrorPanel( )
        {
            this.InitializeComponent( );
        }

        public IEnumerable<string> ErrorList
        {
            get { return ( IEnumerable<string> ) this.GetValue( ErrorListProperty ); }
            set { this.SetValue( ErrorListProperty, value ); }
        }

        /// <summary>
        /// The default is null, so ErrorList reads null until a caller or binding sets it.
        /// </summary>
        public static readonly DependencyProperty ErrorListProperty =
            DependencyProperty.Register( "ErrorList", typeof( IEnumerable<string> ), typeof( ErrorPanel ), new PropertyMetadata( null ) );
    }
}
