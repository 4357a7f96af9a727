/*
 * Treats two Buchung objects as equal when their KontoID values match, so bookings of the same
 * account count as duplicates.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    internal class KontoIdComparer : IEqualityComparer<Buchung>
    {
        public bool Equals(Buchung x, Buchung y)
        {
            return x.KontoID.Value.Equals(y.KontoID.Value);
        }

        public int GetHashCode(Buchung obj)
        {
            // The account id is used directly as the hash, which keeps it consistent with Equals.
            return obj.KontoID.Value;
        }
    }
}
