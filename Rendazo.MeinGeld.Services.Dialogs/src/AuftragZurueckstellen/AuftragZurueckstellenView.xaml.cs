namespace Rendazo.MeinGeld.Services.Dialogs.AuftragZurueckstellen
{
    /// <summary>
    /// View des Dialogs "Aufträge zurückstellen" (AuftragZurueckstellenViewModel): Sendedatum oder Tage bis dahin.
    /// </summary>
    public partial class AuftragZurueckstellenView
    {
        public AuftragZurueckstellenView()
        {
            InitializeComponent();
        }
    }
}
