/*
 * Where a booking or order stands, numbered 0 to 12; None is 0 and so the default, while Unknown
 * is the last value, 12.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Wo eine Buchung bzw. ein Auftrag steht.
    /// </summary>
    public enum Buchungsstandort
    {
        None = 0,
        Heute = 1,
        Termin = 2,
        Schedule = 3,
        Prognose = 4,
        NichtAbgebucht = 5,
        Buchhaltung = 6,
        Zentral = 7,
        Extern = 8,
        Aufteilen = 9,
        Lokal = 10,
        Angefertigt = 11,
        Unknown = 12,
    }
}
