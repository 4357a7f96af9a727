using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Bewertung des Buchungsabgleichs (J10): welche Bankbuchung zu einer erwarteten Buchung passt. (Das Zusammenführen
    /// selbst berührt den Ausgangskorb, dessen Klasse unter Mono nicht lädt.)
    /// </summary>
    [Collection(TestStore.Collection)]
    public class BuchungsabgleichTests
    {
        /// <summary>
        /// Eine Bankbuchung mit Betrag, Datum, Empfänger und Zweck der automatisch erwarteten Buchung passt; weicht der Betrag ab,
        /// passt sie nicht, und eine erwartete Buchung, die erst nach der Bankbuchung fällig ist, auch nicht.
        /// </summary>
        [Fact]
        public void BewerteBuchung_GleicheDaten_Passt_AndererBetragOderSpaetereErwartung_PasstNicht()
        {
            using var store = new TestStore();
            var uow = store.UnitOfWork;
            var konto = EntityTestData.Konto(uow, "Girokonto", EntityTestData.Euro(uow));
            var heute = DateTime.Today;
            var erwartete = Buchung(uow, konto, heute, -250m, BuchungsTyp.Erwartet);
            var spaeter = Buchung(uow, konto, heute.AddDays(7), -250m, BuchungsTyp.Erwartet);

            Assert.NotNull(BuchungsabgleichService.BewerteBuchung(erwartete, Buchung(uow, konto, heute, -250m, BuchungsTyp.Gebucht), konto.AbgleichGenauigkeitEnum));
            Assert.Null(BuchungsabgleichService.BewerteBuchung(erwartete, Buchung(uow, konto, heute, -99m, BuchungsTyp.Gebucht), konto.AbgleichGenauigkeitEnum));
            Assert.Null(BuchungsabgleichService.BewerteBuchung(spaeter, Buchung(uow, konto, heute, -250m, BuchungsTyp.Gebucht), konto.AbgleichGenauigkeitEnum));
        }

        private static Buchung Buchung(IUnitOfWork uow, Konto konto, DateTime datum, decimal betrag, BuchungsTyp typ)
        {
            var buchung = EntityTestData.Buchung(uow, konto, datum, betrag);
            buchung.BuchungstypEnum = typ;
            buchung.Empfaenger = "Erika Mustermann";
            buchung.Verwendungszweck = "Miete Januar";
            return buchung;
        }
    }
}
