namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog {
    /// <summary>
    /// Actionen des Numpad-TAN-Generators
    /// </summary>
    public enum NumPadAction {
        /// <summary>
        /// Zeichen anfügen
        /// </summary>
        Add,
        /// <summary>
        /// letztes Zeichen löschen
        /// </summary>
        Back,
        /// <summary>
        /// alles löschen
        /// </summary>
        ClearAll
    }
}
