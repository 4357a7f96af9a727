/*
 * Lists ten term choices whose display text comes from EnumDescription attributes.
 */
using Rendazo.UI.Controls.EnumDescriptor;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public enum Laufzeit
    {
        /// <summary>
        /// Values are zero-based, so each value is its year count minus one: Jahr4 is 3, and
        /// casting 5 yields Jahr6.
        /// </summary>
        [EnumDescription("1. Jahr")]
        Jahr1 = 0,

        [EnumDescription("2. Jahre")]
        Jahr2 = 1,

        [EnumDescription("3. Jahre")]
        Jahr3 = 2,

        [EnumDescription("4. Jahre")]
        Jahr4 = 3,

        [EnumDescription("5. Jahre")]
        Jahr5 = 4,

        [EnumDescription("6. Jahre")]
        Jahr6 = 5,

        [EnumDescription("7. Jahre")]
        Jahr7 = 6,

        [EnumDescription("8. Jahre")]
        Jahr8 = 7,

        [EnumDescription("9. Jahre")]
        Jahr9 = 8,

        [EnumDescription("10. Jahre")]
        Jahr10 = 9
    }
}
