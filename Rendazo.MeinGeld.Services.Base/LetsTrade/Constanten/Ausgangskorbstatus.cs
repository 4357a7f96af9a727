namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Zustand eines Auftrags im Auftragscenter (<c>Ausgangskorb.AkAktiv</c>) nach dem Senden:
    /// 0 Fehler, 2 aktiv (liegt weiter im Auftragscenter), 4 zurückgestellt.
    /// </summary>
    public enum AkAktiv
    {
        /// <summary>Der Auftrag konnte nicht gesendet werden; er wird nur noch angezeigt.</summary>
        IrgendWannUndNurNochAnzeige = 0,

        /// <summary>Die Ausführung wurde unterbrochen; der Auftrag liegt weiter im Auftragscenter.</summary>
        AusfuehrungUnterbrochen = 2
    }

    /// <summary>
    /// Wohin ein Auftrag nach einer Abfrage gehört (<c>Ausgangskorb.AkAktiv</c>).
    /// </summary>
    public enum AuftragsArt
    {
        /// <summary>Von der Bank abgelehnt (Fehler).</summary>
        Abgelehnt = 0,

        /// <summary>Liegt weiter im Auftragscenter.</summary>
        Auftragscenter = 2
    }

    /// <summary>
    /// Zustand eines Änderungs- oder Löschauftrags (<c>Ausgangskorb.AkAktiv</c>, <c>Termin.Status</c>).
    /// </summary>
    public enum AusgangsKorbAktiv
    {
        /// <summary>Der Auftrag liegt im Fehlerkorb.</summary>
        AuftragIstImFehlerkorb = 0,

        /// <summary>Der Auftrag wurde bis zum Termin zurückgestellt.</summary>
        AuftragwurdebisZumTerminverschoben = 4
    }

    /// <summary>
    /// Art eines Eintrags im Verlauf der Bankabfragen.
    /// </summary>
    public enum HistoryType
    {
        Umsatzabfrage,
        Saldenabfrage,
        KontoauszugAbfragenElektronisch
    }
}
