/*
 * Kinds of a bank transaction, numbered explicitly from 0 to 9, so each stored value depends on
 * its number and not on the order of declaration.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Textschlüssel (Vorgang) eines Bankumsatzes.
    /// </summary>
    public enum Textschluessel
    {
        Ueberweisung = 0,
        Dauerauftrag = 1,
        Lastschrift = 2,
        Gutschrift = 3,
        Scheck = 4,
        Kartenzahlung = 5,
        Bargeldauszahlung = 6,
        Zinsen = 7,
        Entgelt = 8,
        Sonstige = 9,
    }
}
