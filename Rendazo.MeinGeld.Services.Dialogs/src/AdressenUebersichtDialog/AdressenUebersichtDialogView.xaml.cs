namespace Rendazo.MeinGeld.Services.Dialogs.AdressenUebersichtDialog
{
    /// <summary>
    /// View der Adressauswahl (<see cref="AdressenUebersichtDialogViewModel"/>).
    /// </summary>
    public partial class AdressenUebersichtDialogView
    {
        public AdressenUebersichtDialogView()
        {
            InitializeComponent();
        }
    }
}
