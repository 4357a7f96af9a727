/*
 * Kinds of security numbered 0 to 7; because Unknown is 0, a field that was never set reads as
 * Unknown.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art eines Wertpapiers (Spalte Wertpapier.Wertpapiertyp).
    /// </summary>
    public enum Wertpapiertyp
    {
        Unknown = 0,
        Aktie = 1,
        Anleihe = 2,
        Fonds = 3,
        Zertifikat = 4,
        Optionsschein = 5,
        Devisen = 6,
        Sonstige = 7,
    }
}
