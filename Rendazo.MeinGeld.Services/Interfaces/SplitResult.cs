namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Ergebnis der Aufteilung einer Kreditbuchung in Zins und Tilgung (IFinanzierungManager.SplittBuchung).
    /// </summary>
    public enum SplitResult
    {
        /// <summary>Die Buchung ist keine Kreditbuchung (oder die Aufteilung ist ausgeschaltet).</summary>
        KeineKreditBuchungsart,

        /// <summary>Zum Konto gehört kein Kredit.</summary>
        KeinKredit,

        /// <summary>Zum Datum wurde keine geplante Buchung gefunden.</summary>
        KeineBuchung,

        /// <summary>Alle Splittbuchungen wurden erkannt.</summary>
        AlleSplitBuchungenErkannt,

        /// <summary>Die Buchung wurde in Splittbuchungen aufgeteilt.</summary>
        Splittbuchungen
    }
}
