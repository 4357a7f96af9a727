namespace Rendazo.MeinGeld.Services.Dialogs.KontoAuswahlDialog
{
    /// <summary>
    /// View der Kontenauswahl (<see cref="KontoAuswahlDialogViewModel"/>): Suche, Konten, OK und Abbrechen.
    /// </summary>
    public partial class KontoAuswahlDialogView
    {
        public KontoAuswahlDialogView()
        {
            InitializeComponent();
        }
    }
}
