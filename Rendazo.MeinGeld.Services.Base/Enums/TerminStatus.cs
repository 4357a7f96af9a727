/*
 * Status values of an appointment or order, numbered explicitly from 0 to 13, so renumbering a
 * member would change how stored values are read.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Status eines Termins bzw. Auftrags (Spalte Termin.Status).
    /// </summary>
    public enum TerminStatus
    {
        Aktiv = 0,
        TerminOK = 1,
        Erledigt = 2,
        Gesperrt = 3,
        Marked = 4,
        MarkedForInsert = 5,
        MarkedForDelete = 6,
        LockInsert = 7,
        LockDelete = 8,
        Transient = 9,
        UnknownWaitForAccept = 10,
        Meldung = 11,
        Ausgeloggt = 12,
        AbruchDauerauftrag = 13,
    }
}
