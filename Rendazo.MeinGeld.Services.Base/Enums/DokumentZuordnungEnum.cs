/*
 * Where a document is attached, read through IPocoWithDocument.ZuordnungEnum.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Woran ein Dokument hängt (IPocoWithDocument.ZuordnungEnum).
    /// </summary>
    public enum DokumentZuordnungEnum
    {
        Keine = 0,
        Buchung = 1,
        Adresse = 2,
        Konto = 3,
        Verbraucher = 4,
        Fahrzeug = 5,
        Wertpapier = 6,
        WertpapierOrder = 7,
        FinanzPlan = 8,
        Regel = 9,
        Dokument = 10,
        Termin = 11,
        Vertrag = 12,
        /// <summary>
        /// DocumentTarget has no member numbered 13, so casting this value to it gives an unnamed
        /// value.
        /// </summary>
        Ordner = 13,
    }
}
