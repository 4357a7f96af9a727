/*
 * Sets up scheduled orders by overriding CreateTermin to build a Termin from the outbox entry with
 * order type Terminauftrag and location Angefertigt.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    using Rendazo.MeinGeld.LetsTrade.Constanten;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.MeinGeld.Services.PocoEntities;

    /// <summary>the base for setting up a scheduled order</summary>
    public class TerminauftragEinrichtenBase : AuftragEinrichtenBase
    {
        public TerminauftragEinrichtenBase(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
        }

        /// <summary>
        /// Creates the termin
        /// </summary>
        protected override Termin CreateTermin()
        {
            // Only Korb varies per call; the order type, the location and the true flag are fixed.
            return Termin.CreateTermin(OrderType.Terminauftrag, Buchungsstandort.Angefertigt, Korb, true);
        }
    }
}
