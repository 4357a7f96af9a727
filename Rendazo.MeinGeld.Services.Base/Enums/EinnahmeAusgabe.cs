namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Richtung eines Belegs: Ausgabe (an einen Empfänger) oder Einnahme (von einem Auftraggeber).
    /// </summary>
    public enum EinnahmeAusgabe
    {
        /// <summary>Ausgabe</summary>
        Ausgabe,

        /// <summary>Einnahme</summary>
        Einnahme
    }

    /// <summary>
    /// Zahlungsweg eines Belegs.
    /// </summary>
    public enum Zahlungsweg
    {
        /// <summary>Banküberweisung</summary>
        Bankueberweisung,

        /// <summary>Lastschrift</summary>
        Lastschrift,

        /// <summary>Dauerauftrag</summary>
        Dauerauftrag,

        /// <summary>Euro-Scheck</summary>
        EuroScheck,

        /// <summary>Auswertung</summary>
        Auswertung
    }
}
