namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Verknüpfung des Kontos mit einem Kredit des Finanzierungsplans.
    /// </summary>
    public partial class Konto
    {
        /// <summary>
        /// Das Konto ist mit einem Kredit eines Finanzierungsplans verknüpft und seine Kreditbuchungen
        /// werden automatisch in Zins und Tilgung aufgeteilt.
        /// </summary>
        public bool IsActiveForCreditSplit
        {
            get { return FPlanMaster != null && KreditId.HasValue && KreditAuto == true; }
        }
    }
}
