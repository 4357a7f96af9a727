/*
 * Extension methods that return the hash code of one of the two Buchung objects held by an
 * Abgleichbewertung, widened from int to long; a null bewertung or a null entry throws
 * NullReferenceException.
 */
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public static class AbgleichbewertungExtension
    {
        public static long GetErwarteteBuchungHash(this Abgleichbewertung bewertung)
        {
            return bewertung.ErwarteteBuchung.GetHashCode();
        }

        public static long GetBuchungHash(this Abgleichbewertung bewertung)
        {
            return bewertung.Buchung.GetHashCode();
        }
    }
}
