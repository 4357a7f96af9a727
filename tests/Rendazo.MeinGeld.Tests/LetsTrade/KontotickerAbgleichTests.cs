using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.Kontoticker.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Der Abgleich einer Umsatzabfrage mit den Buchungen des Kontotickers (J11) gegen die Bank des Ersatzkerns.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class KontotickerAbgleichTests
    {
        /// <summary>
        /// Beim Abgleich wird nur der Umsatz gebucht, den auch der Kontoticker kennt; die Buchung trägt dessen Id.
        /// </summary>
        [Fact]
        public void Abgleich_BuchtNurUmsaetzeDesTickers_MitTickerId()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto, s =>
            {
                s.AddPosting(TestBank.Blz, "1234567", DateTime.Today.AddDays(-3), 100m, "Mieter", "Miete");
                s.AddPosting(TestBank.Blz, "1234567", DateTime.Today.AddDays(-2), -30m, "Tankstelle", "Tanken");
            });
            var helper = new TransactionServicesHelper(store.UnitOfWork);
            // Blocks on the async fetch so the answer is available synchronously.
            var antwort = helper.GetTransactionAsync(konto, false).GetAwaiter().GetResult();
            var miete = antwort.BookedBookings.Single(b => b.Amount == 100m);
            // The ticker booking's hash is the identifier the bank gave the 100 posting, so that
            // posting is the one the ticker knows; 77 is the id expected back on the stored
            // booking.
            var abgleich = new KontotickerAbgleich(new TickerKonto(new TickerBuchung(77, miete.BookingIdentifier)));

            helper.HandleTransactions(null, antwort, konto, abgleich, null, true);
            store.UnitOfWork.Save();

            // Only this account's bookings with a nonzero amount are counted, so the -30 posting
            // must not appear among them.
            var buchungen = store.UnitOfWork.GetRepository<Buchung>().GetAll().Where(b => b.KontoID == konto.KontoID && b.Betrag != 0m).ToList();
            var gebucht = Assert.Single(buchungen);
            Assert.Equal(100m, gebucht.Betrag);
            Assert.Equal(77, gebucht.KtBuchungId);
        }

        /// <summary>
        /// Ticker account whose bookings are exactly the ones passed to the constructor.
        /// </summary>
        private sealed class TickerKonto : IKontoTickerKonto
        {
            internal TickerKonto(params IKontoTickerBuchung[] buchungen) => Buchungen = buchungen;

            public IEnumerable<IKontoTickerBuchung> Buchungen { get; }
        }

        /// <summary>
        /// Ticker booking holding an id and a hash, both fixed at construction.
        /// </summary>
        private sealed class TickerBuchung : IKontoTickerBuchung
        {
            internal TickerBuchung(int id, string hash)
            {
                BuchungId = id;
                Hash = hash;
            }

            public int BuchungId { get; }

            public string Hash { get; }
        }
    }
}
