namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege {
    /// <summary>
    /// TransactionResult
    /// </summary>
    public enum TransactionResult {
        /// <summary>
        /// Alles OK
        /// </summary>
        Ok,
        /// <summary>
        /// Transaktion abgebrochen
        /// </summary>
        Canceled,
        /// <summary>
        /// Fehler bei der Transaktion
        /// </summary>
        Error
    }
}
