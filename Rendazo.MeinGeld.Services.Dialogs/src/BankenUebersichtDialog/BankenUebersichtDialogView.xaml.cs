/*
 * Code-behind for a WPF dialog view, whose constructor builds the content declared in its XAML;
 * its Loaded handler does nothing.
 */
namespace Rendazo.MeinGeld.Services.Dialogs.BankenUebersichtDialog
{
    /// <summary>
    /// Interaction logic for BankenUebersichtDialogView.xaml
    /// </summary>
    public partial class BankenUebersichtDialogView 
    {
        #region Constructors and Destructors

        public BankenUebersichtDialogView()
        {
            // Builds the XAML-declared content; named elements from the markup are null until this
            // call runs.
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void WindowExtHost_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        #endregion
    }
}
