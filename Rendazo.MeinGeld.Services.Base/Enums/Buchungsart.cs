/*
 * Kinds of booking, stored as numbers in Buchung.Art; the values run from 0 to 20 without gaps.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art einer Buchung (Spalte Buchung.Art).
    /// </summary>
    public enum Buchungsart
    {
        /// <summary>
        /// Unbekannt is 0, so an unset field of this type reads as Unbekannt, not Keine, which is a
        /// separate value 1.
        /// </summary>
        Unbekannt = 0,
        Keine = 1,
        Umbuchung = 2,
        TerminBuchung = 3,
        TerminMBuchung = 4,
        PlanBuchung = 5,
        PlanMBuchung = 6,
        Dauer_Abbuchung = 7,
        Dauer_Gutschrift = 8,
        Dauer_Tilgung = 9,
        Dauer_Umsatzdauerauftrag = 10,
        Lastschrift_gut = 11,
        Lastschrift_ec = 12,
        Flexibel = 13,
        Splittbuchung = 14,
        GeldKarteZahlung = 15,
        GeldKarteAufladung = 16,
        Eroeffungssaldo = 17,
        Ueberweisung = 18,
        DirektUeberweisung = 19,
        Sonstige = 20,
    }
}
