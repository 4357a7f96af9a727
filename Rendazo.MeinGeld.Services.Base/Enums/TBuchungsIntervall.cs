/*
 * Lists the repeat intervals of a credit booking, each with a German display text. Hypo.Monate
 * turns them into months: Tag counts as 1, while EinmalAenderung and KeinIntervall count as 0, so
 * they never repeat.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Intervall einer Buchung der Kreditberechnung (Raten, Zinsen, Gebühren, Sonderzahlungen).
    /// </summary>
    public enum TBuchungsIntervall
    {
        [Description("monatlich")]
        Monatlich = 0,
        /// <summary>
        /// The description says two-monthly, and Hypo.Monate treats this value as 2 months.
        /// </summary>
        [Description("zweimonatlich")]
        Monat14Tage = 1,
        [Description("vierteljährlich")]
        Quartal = 2,
        [Description("halbjährlich")]
        HalbJaehrlich = 3,
        [Description("jährlich")]
        Jaehrlich = 4,
        [Description("einmalig")]
        EinmalAenderung = 5,
        [Description("täglich")]
        Tag = 6,
        [Description("ohne Intervall")]
        KeinIntervall = 7,
    }
}
