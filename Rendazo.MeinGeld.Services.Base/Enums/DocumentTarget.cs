/*
 * Targets of a document assignment; values 0 to 12 have the same numbers as the like-named members
 * of DokumentZuordnungEnum.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Ziel einer Dokumentzuordnung.
    /// </summary>
    public enum DocumentTarget
    {
        Keines = 0,
        Buchung = 1,
        Adresse = 2,
        Konto = 3,
        Verbraucher = 4,
        Fahrzeug = 5,
        Wertpapier = 6,
        WertpapierOrder = 7,
        Finanzplan = 8,
        Regel = 9,
        Dokument = 10,
        Termin = 11,
        Vertrag = 12,
    }
}
