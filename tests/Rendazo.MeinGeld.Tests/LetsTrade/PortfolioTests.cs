using System;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Depotabfrage (J4.9) gegen die Bank des Ersatzkerns.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class PortfolioTests
    {
        /// <summary>
        /// Die Abfrage übernimmt den Depotwert der Bank, Fremdwährungsbestände zum Devisenkurs der Bank umgerechnet; den Abgleich der Bestände gibt es nur mit Lizenz, ohne sie entstehen keine Wertpapiere.
        /// </summary>
        [Fact]
        public void Depotabfrage_UebernimmtDepotwert_BestaendeNurMitLizenz()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var depot = bank.KontoAnlegen(store.UnitOfWork, "7000001", AccountType.Wertpapierdepot,
                s =>
                {
                    s.AddHolding(TestBank.Blz, "7000001", "DE0007164600", "716460", "SAP SE", 12m, 150m, "EUR", DateTime.Today);
                    s.AddHolding(TestBank.Blz, "7000001", "US0378331005", "865985", "Apple Inc.", 5m, 200m, "USD", DateTime.Today);
                    s.AddExchangeRate("USD", 1.10m, DateTime.Today);
                });
            var helper = new TransactionServicesHelper(store.UnitOfWork);

            var antwort = helper.GetPortfolio(depot, false, null);
            Assert.Equal(0, antwort.TransactionResult);
            helper.HandlePortfolio(null, antwort, depot);

            Assert.Equal(2709.09m, depot.Bankkontostand);
            Assert.False(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Belege_via_LetsTrade));
            Assert.Empty(store.UnitOfWork.GetRepository<Wertpapier>().GetAll());
        }
    }
}
