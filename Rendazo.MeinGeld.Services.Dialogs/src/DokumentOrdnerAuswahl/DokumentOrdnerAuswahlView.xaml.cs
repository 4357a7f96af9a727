namespace Rendazo.MeinGeld.Services.Dialogs.DokumentOrdnerAuswahl
{
    /// <summary>
    /// View der Ordnerauswahl der Dokumentenverwaltung (Dokumente.DokumentOrdnerAuswahlViewModel).
    /// </summary>
    public partial class DokumentOrdnerAuswahlView
    {
        public DokumentOrdnerAuswahlView()
        {
            InitializeComponent();
        }
    }
}
