namespace Rendazo.MeinGeld.Services
{
    /// <summary>
    /// Programmweite Konstanten des Onlinebankings.
    /// </summary>
    public static partial class MeinGeldKonstanten
    {
        /// <summary>
        /// Meldung, wenn die Onlinebanking-Komponente nicht geladen werden konnte
        /// </summary>
        public const string SignatureCheckFaild = "Die Onlinebanking-Komponente konnte nicht geladen werden. Bitte installieren Sie das Programm neu.";

        /// <summary>
        /// Name des Ordners für elektronische Kontoauszüge im Dokumentenordner
        /// </summary>
        public const string DefaultKontoauszugFolderName = "Kontoauszüge";

        /// <summary>
        /// KontoID des Scheinkontos für die Aktualisierung der Währungskurse
        /// </summary>
        public const int DEVISEN_FAKEACCOUNT_ID = -100;

        /// <summary>
        /// KontoID des Scheinkontos für die Aktualisierung der Wertpapierkurse
        /// </summary>
        public const int WERTPAPIERE_FAKEACCOUNT_ID = -101;

        /// <summary>
        /// Schreibt beim Sperren der Onlinebanking-Komponente die Aufrufer ins Protokoll
        /// </summary>
        public static bool KtSpecLog { get; set; }
    }
}
