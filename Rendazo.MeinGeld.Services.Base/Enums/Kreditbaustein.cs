/*
 * Kinds of financing building block; each Description attribute gives the display text, which is
 * not always the member name.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art eines Finanzierungsbausteins; der Anzeigetext (EnumHelper.ConvertEnumToString) ist IBaustein.Baustein.
    /// </summary>
    public enum Kreditbaustein
    {
        [Description("Hypothek")]
        Hypothek = 0,
        [Description("Hypothek variabel")]
        HypothekVar = 1,
        [Description("Tilgungsdarlehen")]
        Tilgungsdarlehen = 2,
        [Description("Tilgungsfreies Darlehen")]
        TilgungsfreiesDarlehen = 3,
        [Description("Lebensversicherung")]
        Lebensversicherung = 4,
        /// <summary>
        /// Shown as Bausparvertrag, not as the member name.
        /// </summary>
        [Description("Bausparvertrag")]
        Bauspardarlehen = 5,
        /// <summary>
        /// Shown as Vorausdarlehen, so code that compares display texts must use that string.
        /// </summary>
        [Description("Vorausdarlehen")]
        Hypo_KfWDarlehen = 6,
    }
}
