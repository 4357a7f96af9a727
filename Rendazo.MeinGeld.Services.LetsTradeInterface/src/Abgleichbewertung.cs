/*
 * A plain data holder that pairs two Buchung objects, ErwarteteBuchung and Buchung, with an
 * integer Punkte value.
 */
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class Abgleichbewertung
    {
        public int Punkte { get; set; }
        public Buchung ErwarteteBuchung { get; set; }

        public Buchung Buchung { get; set; }
    }
}
