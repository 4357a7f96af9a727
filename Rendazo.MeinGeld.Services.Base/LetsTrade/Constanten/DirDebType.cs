/*
 * SEPA direct-debit sequence stored as an int; DirDebMapper maps values 1 to 4 to codes.
 */
namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Sequenztyp einer SEPA-Lastschrift (<c>Ausgangskorb.DirDebType</c>).
    /// </summary>
    public enum DirDebType
    {
        /// <summary>
        /// GetIntValue returns this for an unknown or null code.
        /// </summary>
        Unbekannt = 0,
        Erstlastschrift = 1,
        Folgelastschrift = 2,
        Einmallastschrift = 3,
        Letztlastschrift = 4
    }
}
