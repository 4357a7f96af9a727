using System;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Unity;
using Xunit;

namespace Rendazo.MeinGeld.Tests.LetsTrade
{
    /// <summary>
    /// Die Umsatzabfrage (J4.7) über <see cref="TransactionServices.FetchBuchungenByIdAsync"/> (Abfrage, Übernahme, Abgleich mit
    /// den erwarteten Buchungen) gegen die Bank des Ersatzkerns.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class UmsatzabfrageTests
    {
        /// <summary>
        /// Die Umsätze der Bank werden als Buchungen des Kontos übernommen, der Bankkontostand gesetzt; eine zweite Abfrage ab dem
        /// gemerkten Startpunkt legt keine Buchung doppelt an.
        /// </summary>
        [Fact]
        public void Umsatzabfrage_UebernimmtUmsaetze_OhneDoppelte()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto,
                s => s.AddPosting(TestBank.Blz, "1234567", DateTime.Today.AddDays(-1), 250m, "Arbeitgeber GmbH", "Gehalt"));
            var services = new TransactionServices(new UnityContainer());

            var antwort = services.FetchBuchungenByIdAsync(konto, false).GetAwaiter().GetResult();
            Assert.True(antwort.IsExecuted);
            store.UnitOfWork.Save();

            Assert.Equal(250m, konto.Bankkontostand);
            var gehalt = store.UnitOfWork.GetRepository<Buchung>().GetAll().Where(b => b.KontoID == konto.KontoID && b.Betrag == 250m).ToList();
            Assert.Single(gehalt);

            services.FetchBuchungenByIdAsync(konto, false).GetAwaiter().GetResult();
            store.UnitOfWork.Save();
            Assert.Single(store.UnitOfWork.GetRepository<Buchung>().GetAll(), b => b.KontoID == konto.KontoID && b.Betrag == 250m);
        }

        /// <summary>
        /// Die übernommenen Umsätze sind Bankbuchungen, die der Abgleich mit einer passenden erwarteten Buchung bewertet. (Das
        /// Zusammenführen selbst erreicht der Test unter Mono nicht: es lädt Ausgangskorb, dessen Feld einen WPF-Typ hat.)
        /// </summary>
        [Fact]
        public void Umsatzabfrage_UebernommenerUmsatzPasstZurErwartetenBuchung()
        {
            using var store = new TestStore();
            using var bank = new TestBank();
            var tag = DateTime.Today.AddDays(-1);
            var konto = bank.KontoAnlegen(store.UnitOfWork, "1234567", AccountType.Girokonto,
                s => s.AddPosting(TestBank.Blz, "1234567", tag, -250m, "Erika Mustermann", "Miete Januar"));
            var erwartet = EntityTestData.Buchung(store.UnitOfWork, konto, tag, -250m);
            erwartet.BuchungstypEnum = BuchungsTyp.Erwartet;
            erwartet.Empfaenger = "Erika Mustermann";
            erwartet.Verwendungszweck = "Miete Januar";
            store.UnitOfWork.Save();

            new TransactionServices(new UnityContainer()).FetchBuchungenByIdAsync(konto, false).GetAwaiter().GetResult();

            var umsatz = Assert.Single(store.UnitOfWork.GetRepository<Buchung>().GetAll(), b => b.KontoID == konto.KontoID && b.Betrag == -250m && b != erwartet);
            Assert.Equal(BuchungsTyp.Gebucht, umsatz.BuchungstypEnum);
            Assert.NotNull(BuchungsabgleichService.BewerteBuchung(erwartet, umsatz, konto.AbgleichGenauigkeitEnum));
        }
    }
}
