/*
 * Maps a bank transaction key to a Buchungsart id in two steps. The key is first parsed as an
 * invariant-culture integer, then one switch sorts the known codes into five categories.
 * Everything else goes to Sonstige, including text that is not a number. Callers get the enum
 * value cast to int, not the enum itself.
 */
using System.Globalization;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.Base.Helper
{
    /// <summary>
    /// Ordnet dem Geschäftsvorfallcode (Textschlüssel) eines Umsatzes der Bank die Buchungsart zu.
    /// </summary>
    public static class BuchungsartHelper
    {
        /// <summary>
        /// Die Buchungsart (als Zahl) zum Geschäftsvorfallcode, z. B. "20" (Überweisung) → <see cref="Buchungsart.Ueberweisung"/>;
        /// nicht zugeordnete oder ungültige Codes ergeben <see cref="Buchungsart.Sonstige"/>.
        /// </summary>
        public static int GetBuchungsartIdByTextschluessel(string textschluessel)
        {
            // NumberStyles.Integer allows leading and trailing whitespace and a sign, so " 20 "
            // maps like "20". Null, empty or non-numeric keys fail here.
            if (!int.TryParse(textschluessel, NumberStyles.Integer, CultureInfo.InvariantCulture, out var code))
            {
                return (int)Buchungsart.Sonstige;
            }

            // Stacked case labels share one return, and their order has no effect. A new code only
            // needs a label in its group.
            switch (code)
            {
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 51:
                case 56:
                case 77:
                case 78:
                case 87:
                case 89:
                case 91:
                case 602:
                case 153:
                case 154:
                case 156:
                case 159:
                case 166:
                case 171:
                case 174:
                case 181:
                case 184:
                case 192:
                case 194:
                case 196:
                    return (int)Buchungsart.Ueberweisung;
                case 8:
                case 52:
                    return (int)Buchungsart.Dauer_Umsatzdauerauftrag;
                case 6:
                    return (int)Buchungsart.Lastschrift_ec;
                case 98:
                case 99:
                    return (int)Buchungsart.GeldKarteZahlung;
                case 820:
                    return (int)Buchungsart.Umbuchung;
                // Keys that parse but are not listed, such as 0 or a negative number, give the
                // same result as text that does not parse.
                default:
                    return (int)Buchungsart.Sonstige;
            }
        }
    }
}
