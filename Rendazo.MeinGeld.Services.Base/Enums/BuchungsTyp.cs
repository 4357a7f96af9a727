/*
 * Booking status codes, stored as numbers in Buchung.Buchungstyp.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Status einer Buchung (Spalte Buchung.Buchungstyp).
    /// </summary>
    public enum BuchungsTyp
    {
        Normal = 0,
        Bestätigt = 1,
        Erwartet = 2,
        Geplant = 3,
        Prognose = 4,
        /// <summary>
        /// DateForGridHelper compares the stored number with 5 and puts the date of such a booking
        /// in parentheses in the grid.
        /// </summary>
        Vorgemerkt = 5,
        Gebucht = 6,
        BankBuchung = 7,
        UmbuchungA = 8,
        Ueberweisung = 9,
        NBuchungHaben = 10,
        ManuellerUmsatz = 11,
        Lastschrift = 12,
        Forderung = 13,
        Ausgabe = 14,
    }
}
