namespace Rendazo.MeinGeld.Services.LetsTradeInterface {
    /// <summary>
    /// Kontoabgleich-Status
    /// </summary>
    public enum KtAbgleichStatus {
        /// <summary>
        /// nicht verwendet
        /// </summary>
        NichtVerwendet = 0,
        /// <summary>
        /// Buchung zugewiesen
        /// </summary>
        BuchungZugewiesen = 1,
        /// <summary>
        /// Buchung neu
        /// </summary>
        BuchungNeu = 2
    }

    /// <summary>
    /// Wo soll der Auftrag ausgeführt werden?
    /// </summary>
    public enum AuftragsStandort {
        /// <summary>
        /// Vorgang abgebrochen
        /// </summary>
        Cancel,
        /// <summary>
        /// Ausführung im Onlinecenter
        /// </summary>
        Onlinecenter,
        /// <summary>
        /// Ausführung bei der Bank
        /// </summary>
        Bank
    }
}
