/*
 * Code-behind for a header control with three dependency properties: a total page count, a current
 * page number and a caption string. The registrations add no validation or coercion, so
 * CurrentPage is not kept within AllPages here.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
    /// <summary>
    /// Interaction logic for HeaderPanel.xaml
    /// </summary>
    public partial class HeaderPanel : UserControl
    {
        public HeaderPanel( )
        {
            this.InitializeComponent( );
        }

        public int AllPages
        {
            get { return ( int ) this.GetValue( AllPagesProperty ); }
            set { this.SetValue( AllPagesProperty, value ); }
        }

        public int CurrentPage
        {
            get { return ( int ) this.GetValue( CurrentPageProperty ); }
            set { this.SetValue( CurrentPageProperty, value ); }
        }

        public string Caption
        {
            get { return (string) this.GetValue( CaptionProperty ); }
            set { this.SetValue( CaptionProperty, value ); }
        }



        /// <summary>
        /// Both page numbers default to 0 until set.
        /// </summary>
        public static readonly DependencyProperty AllPagesProperty =
            DependencyProperty.Register( "AllPages", typeof( int ), typeof( HeaderPanel ), new PropertyMetadata( 0 ) );

        public static readonly DependencyProperty CurrentPageProperty =
            DependencyProperty.Register( "CurrentPage", typeof( int ), typeof( HeaderPanel ), new PropertyMetadata( 0 ) );

        /// <summary>
        /// Caption defaults to an empty string rather than null, so the getter returns a non-null
        /// string unless a caller explicitly sets null.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register( "Caption", typeof( string ), typeof( HeaderPanel ), new PropertyMetadata(string.Empty) );
    }
}
