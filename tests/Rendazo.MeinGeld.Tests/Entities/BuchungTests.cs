/*
 * Checks two booking behaviours. A counter-booking between two accounts of a fresh TestStore takes
 * its amount converted by the target currency's rate. The static CalcAnsetzbar spreads a purchase
 * over its depreciation months per tax year. The collection attribute groups the class with the
 * other TestStore tests, so xUnit runs them one after another rather than in parallel.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// Bookings: counter-bookings with currency conversion (J3) and the deductible amount (J4).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class BuchungTests
    {
        [Fact]
        public void CreateGegenbuchung_BetweenEurAndUsdAccount_BooksConvertedCounterAmount()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                // The rate counts dollars per euro, so the -100 booking on the euro account should
                // reappear on the dollar account as 100 × 1.25 = 125, with its sign flipped.
                var usd = EntityTestData.Waehrung(uow, "USD", 1.25m);
                var girokonto = EntityTestData.Konto(uow, "Giro", eur);
                var dollarkonto = EntityTestData.Konto(uow, "Dollar", usd);
                var buchung = EntityTestData.Buchung(uow, girokonto, new DateTime(2024, 3, 1), -100m);

                // Creating the counter-booking also links it back into the source booking, which
                // the asserts check from both sides.
                var gegenbuchung = buchung.CreateGegenbuchung(dollarkonto);

                Assert.Equal(125m, gegenbuchung.Betrag);
                Assert.Same(dollarkonto, gegenbuchung.Konto);
                Assert.Same(girokonto, gegenbuchung.GegenKonto);
                Assert.Same(gegenbuchung, buchung.GegenBuchung);
                Assert.Equal(Buchungsart.Umbuchung, gegenbuchung.ArtEnum);
                // The automatic handling of paid invoices after it is a licensed feature; without a licence it is refused.
                Assert.False(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.AutomatischeBehandlungBezahlterRechnungen));
            }
        }

        [Fact]
        public void CreateGegenbuchung_InactiveAccount_GivesNoCounterBooking()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var inaktiv = EntityTestData.Konto(uow, "Alt", eur);
                inaktiv.KontoAktiv = false;
                var buchung = EntityTestData.Buchung(uow, EntityTestData.Konto(uow, "Giro", eur), new DateTime(2024, 3, 1), -10m);

                // An inactive target account yields null and leaves the source booking unlinked,
                // so a caller must check the result before using it.
                Assert.Null(buchung.CreateGegenbuchung(inaktiv));
                Assert.Null(buchung.GegenBuchung);
            }
        }

        [Fact]
        public void CalcAnsetzbar_PurchaseInOctoberOverThreeYears_SpreadsProRata()
        {
            // 3600 over 36 months is 100 a month. Bought in October, 2020 gets October to
            // December, 3 × 100 = 300. The next two years get 12 × 100 each. 2023 gets the 9
            // months left, 900, and 2024 nothing. The years add up to 3600, returned as positive
            // values.
            Func<int, decimal> jahr = j => Buchung.CalcAnsetzbar(new DateTime(2020, 10, 15), 1, true, true, -3600m, 36, j, false);

            Assert.Equal(300m, jahr(2020));
            Assert.Equal(1200m, jahr(2021));
            Assert.Equal(1200m, jahr(2022));
            Assert.Equal(900m, jahr(2023));
            Assert.Equal(0m, jahr(2024));
        }

        [Fact]
        public void CalcAnsetzbar_RulesBeforeDepreciation()
        {
            // Not tax relevant, business expense, and no depreciation: the amount as it is.
            Assert.Equal(0m, Buchung.CalcAnsetzbar(new DateTime(2020, 1, 1), 0, true, true, -500m, 36, 2020, false));
            // With the last flag set, or with both booleans false, the amount comes back unchanged
            // and still negative, unlike the spread cases, which return positive values.
            Assert.Equal(-500m, Buchung.CalcAnsetzbar(new DateTime(2020, 1, 1), 1, true, true, -500m, 36, 2023, true));
            Assert.Equal(-500m, Buchung.CalcAnsetzbar(new DateTime(2020, 1, 1), 1, false, false, -500m, 36, 2023, false));
            // Under a year's depreciation all is deductible in the year of purchase.
            Assert.Equal(500m, Buchung.CalcAnsetzbar(new DateTime(2020, 5, 1), 1, true, true, -500m, 6, 2020, false));
        }
    }
}
