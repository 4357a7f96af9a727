/*
 * Checks that price updates from the test core's quote service reach the database and the currency
 * cache. Quotes and exchange rates are placed in the test bank's folder through `BankStore.Change`
 * before the update runs. The securities test creates a matching security and then reads the
 * stored price through a fresh unit of work. The currency test creates a currency and reads the
 * updated rate through `WaehrungsCache`.
 */
using System;
using System.Linq;
using LT5Banking;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Waehrungen;
using Rendazo.MeinGeld.Services.WertpapierHelper;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Kursaktualisierungen (J4.12) über den Kursdienst des Ersatzkerns.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class KurseTests
    {
        /// <summary>
        /// Ein beim Kursdienst hinterlegter Kurs kommt als Kurs des Wertpapiers an, mit seinem Tag und seiner Währung.
        /// </summary>
        [Fact]
        public void Wertpapierkurse_KursDesKursdienstesWirdGespeichert()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            // Yesterday rather than today, so the date assertion shows that the stored date comes
            // from the quote and not from the day of the update.
            var kursdatum = DateTime.Today.AddDays(-1);
            BankStore.Change(bank.Ordner, s =>
            {
                s.AddQuote("US0378331005", "865985", "Apple Inc.", 182.5m, "USD", kursdatum);
                return 0;
            });
            var wertpapier = store.UnitOfWork.CreateObject<Wertpapier>();
            wertpapier.Wertpapiername = "Apple";
            wertpapier.ISIN = "US0378331005";
            // The security is kept in EUR while the quote is in USD, so the assertion on
            // `KursWaehrung` shows that the price keeps the quote's currency.
            wertpapier.Waehrung = "EUR";
            store.UnitOfWork.GetRepository<Wertpapier>().Add(wertpapier);
            store.UnitOfWork.Save();

            var ergebnis = new WertpapierUtils().AktualisiereWertpapierKurse(false);

            Assert.Equal(0, ergebnis.LtResult.TransactionResult);
            Assert.Equal(1, ergebnis.Count);
            // A new unit of work sees only saved data, so finding the price there proves the
            // update saved it.
            var kurs = Assert.Single(store.NeueArbeitseinheit().GetRepository<Kur>().GetAll());
            Assert.Equal(wertpapier.WertpapierID, kurs.WertpapierID);
            Assert.Equal(182.5m, kurs.Kurs);
            Assert.Equal("USD", kurs.KursWaehrung);
            Assert.Equal(kursdatum, kurs.Kursdatum);
        }

        /// <summary>
        /// Ein beim Kursdienst hinterlegter Devisenkurs kommt als Kurs der Währung an.
        /// </summary>
        [Fact]
        public void Waehrungskurse_KursDesKursdienstesWirdGespeichert()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            BankStore.Change(bank.Ordner, s =>
            {
                s.AddExchangeRate("USD", 1.08m, DateTime.Today);
                return 0;
            });
            // Created with 1.2, which differs from the service's 1.08, so reading 1.08 afterwards
            // shows that the update took effect.
            var usd = EntityTestData.Waehrung(store.UnitOfWork, "USD", 1.2m);
            store.UnitOfWork.Save();
            var cache = new WaehrungsCache(() => store.UnitOfWork);

            // Both counts are 1: one currency considered and one updated.
            Assert.True(cache.AktualisiereWaehrungen(false, out var anzahl, out var aktualisiert));

            Assert.Equal(1, anzahl);
            Assert.Equal(1, aktualisiert);
            Assert.Equal(1.08m, cache.GetKursValueByDate(usd, DateTime.Today));
        }
    }
}
