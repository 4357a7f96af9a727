/*
 * Names where a booking falls within its interval, each value with a German display text in its
 * DescriptionAttribute. Hypo.SchreibeBuchung stores the chosen value on the booking as Art.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Termin einer Buchung innerhalb ihres Intervalls.
    /// </summary>
    public enum TBuchungsArt
    {
        [Description("vorschüssig")]
        Vorschuss = 0,
        [Description("nachschüssig")]
        Nachzahlung = 1,
        [Description("zur Intervallmitte")]
        Tageskommune = 2,
        [Description("unregelmäßig")]
        Unregelmaessig = 3,
        [Description("fixierter Tag")]
        fixierterTag = 4,
        [Description("am Datum")]
        AM = 5,
        [Description("Lastschrift")]
        Lastschrift = 6,
        [Description("Änderung")]
        Aenderung = 7,
    }
}
