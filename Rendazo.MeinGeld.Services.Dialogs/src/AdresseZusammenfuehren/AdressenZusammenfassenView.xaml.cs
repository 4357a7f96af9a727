namespace Rendazo.MeinGeld.Services.Dialogs.AdresseZusammenfuehren
{
    /// <summary>
    /// View des Dialogs "Adressen zusammenführen" (AdressenZusammenfassenViewModel): die Adresse, in die die anderen zusammengeführt werden.
    /// </summary>
    public partial class AdressenZusammenfassenView
    {
        public AdressenZusammenfassenView()
        {
            InitializeComponent();
        }
    }
}
