namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Hinweise des Finanzierungsmoduls.
    /// </summary>
    public static partial class HinweisKonstanten
    {
        #region Finanzierung

        /// <summary>Rückfrage vor dem Löschen eines Finanzierungsplans.</summary>
        public static readonly Hinweis HFinanzPlanDelete =
            new Hinweis("Soll der Finanzierungsplan \"{0}\" mit allen Kreditbausteinen gelöscht werden?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Rückfrage vor dem Löschen eines Kreditbausteins.</summary>
        public static readonly Hinweis HKreditDelete =
            new Hinweis("Soll der Kreditbaustein \"{0}\" gelöscht werden?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Die Daten eines Kreditbausteins konnten nicht gelesen werden.</summary>
        public static readonly Hinweis HBausteinNichtGeladen =
            new Hinweis("Die Daten des Kreditbausteins \"{0}\" konnten nicht vollständig geladen werden.", HinweisArt.Fehler);

        /// <summary>Allgemeine Fehlermeldung, der Text kommt vom Aufrufer.</summary>
        public static readonly Hinweis HFehlermeldung =
            new Hinweis("{0}", HinweisArt.Fehler);

        /// <summary>Die Rate liegt unter der Mindestrate.</summary>
        public static readonly Hinweis HMindestRate =
            new Hinweis("Die Rate muss mindestens {0} betragen.", HinweisArt.Warnung);

        /// <summary>Die Verknüpfung eines Kontos mit dem Finanzierungsplan wurde geändert.</summary>
        public static readonly Hinweis HVerknuepfungFinanzplanGeaendertBuchungenLoeschen =
            new Hinweis("Die Verknüpfung des Kontos mit dem Finanzierungsplan wurde geändert. Sollen die bisherigen Buchungen des Kontos gelöscht werden?",
                        HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Die Aufzeichnungsart eines Kreditkontos wurde geändert.</summary>
        public static readonly Hinweis HAufzeichnungsartGeaendertBuchungenLoeschen =
            new Hinweis("Die Aufzeichnungsart des Kontos wurde geändert. Sollen die bisherigen Buchungen des Kontos gelöscht werden?",
                        HinweisArt.Frage, HinweisButtons.YesNo);

        #endregion
    }
}
