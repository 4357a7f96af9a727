/*
 * Kinds of category tree, stored as numbers in Baum.Typ; Undefiniert is 0 and so the default.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art eines Kategoriebaums (Spalte Baum.Typ).
    /// </summary>
    public enum CategoryTreeType
    {
        Undefiniert = 0,
        Standard = 1,
        Steuer = 2,
        UmsatzSteuer = 3,
        Überschuss = 4,
        StrukturSteuer = 5,
        Einnahmen = 6,
        Ausgaben = 7,
        /// <summary>
        /// Frei1 to Frei3 take the last three numbers, 8 to 10.
        /// </summary>
        Frei1 = 8,
        Frei2 = 9,
        Frei3 = 10,
    }
}
