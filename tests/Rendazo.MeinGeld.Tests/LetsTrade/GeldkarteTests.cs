/*
 * Books two money-card transactions, supplied as test objects, onto a Geldkarte account twice. It
 * expects three bookings: an opening balance of 0, the load of +50 and the payment of −5. The
 * second call must add nothing, so transactions that were already taken over have to be recognised
 * again.
 */
using System;
using System.Linq;
using LT5Banking.Response;
using Rendazo.Banking.Adapter;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Übernahme der Umsätze einer Geldkarte (J3, J13). Der Ersatzkern hat keinen Kartenleser; die Umsätze der Karte liefert der Test.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class GeldkarteTests
    {
        [Fact]
        public void Geldkartenumsaetze_WerdenEinmalGebucht()
        {
            using var store = new TestStore();
            var konto = EntityTestData.Konto(store.UnitOfWork, "Geldkarte", EntityTestData.Euro(store.UnitOfWork));
            konto.KontotypID = (int)AccountType.Geldkarte;
            store.UnitOfWork.Save();
            // The transactions are listed newest first. Sequence 1 loads 50, giving a balance of
            // 50, and sequence 2 pays 5, leaving 45. The balance before the first transaction is
            // therefore 0, which fits the expected opening balance.
            var umsaetze = new IGKTransaction[]
            {
                new Kartenumsatz(2, TransactionTypes.CardPayment, 5m, 45m, new DateTime(2026, 12, 2)),
                new Kartenumsatz(1, TransactionTypes.CardLoad, 50m, 50m, new DateTime(2026, 12, 1))
            };
            var helper = new TransactionServicesHelper(store.UnitOfWork);

            helper.SaveMoneyCardTransactions(umsaetze, konto, true);
            store.UnitOfWork.Save();
            helper.SaveMoneyCardTransactions(umsaetze, konto, true);
            store.UnitOfWork.Save();

            var buchungen = store.UnitOfWork.GetRepository<Buchung>().GetAll().Where(b => b.KontoID == konto.KontoID).ToList();
            Assert.Equal(3, buchungen.Count);
            Assert.Single(buchungen, b => b.ArtEnum == Buchungsart.Eroeffungssaldo && b.Betrag == 0m);
            Assert.Single(buchungen, b => b.ArtEnum == Buchungsart.GeldKarteAufladung && b.Betrag == 50m);
            // The payment amount is given as a positive 5 but must be stored as −5, so the sign
            // comes from the kind of transaction, not from Amount.
            Assert.Single(buchungen, b => b.ArtEnum == Buchungsart.GeldKarteZahlung && b.Betrag == -5m);
        }

        /// <summary>
        /// A minimal IGKTransaction holding the values the test passes in. PeerCardID is always
        /// empty.
        /// </summary>
        private sealed class Kartenumsatz : IGKTransaction
        {
            internal Kartenumsatz(int nummer, int art, decimal betrag, decimal saldo, DateTime zeit)
            {
                SequenceNumber = nummer;
                TransactionType = art;
                Amount = betrag;
                NewBalance = saldo;
                TimeStamp = zeit;
            }

            public int SequenceNumber { get; }
            public int TransactionType { get; }
            public decimal Amount { get; }
            public decimal NewBalance { get; }
            public string PeerCardID => string.Empty;
            public DateTime TimeStamp { get; }
        }
    }
}
