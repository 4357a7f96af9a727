namespace Rendazo.MeinGeld.Services.Dialogs.BankverbindungenUebersichtDialog
{
    /// <summary>
    /// View der Auswahl Empfänger/Zahlungspflichtiger (BankverbindungenUebersichtDialogViewModel): Suche, Empfänger, bei Mehrfachauswahl die gewählten.
    /// </summary>
    public partial class BankverbindungenUebersichtDialogView
    {
        public BankverbindungenUebersichtDialogView()
        {
            InitializeComponent();
        }
    }
}
