/*
 * These xUnit tests check single entity behaviours, several of them against a TestStore in a
 * shared collection, so they do not run in parallel with other tests of that collection.
 * Round-trip tests save through one unit of work and read back through a second one from the same
 * store. The others call entity methods directly on objects created in memory or in the store's
 * unit of work.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// Store round trip (J1), report rows (J5), accounts (J9), budgets (J12), tax estimate (J14), currencies
    /// (J18), reports (J21), templates (J22), system records (J23).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class WeitereJobsTests
    {
        [Fact]
        public void SavedAccountAndBooking_AreReadBackWithTheirLink()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                var buchung = EntityTestData.Buchung(uow, konto, new DateTime(2024, 5, 2), -42.5m);
                buchung.Verwendungszweck = "Miete";
                uow.Save();

                // Reads through a second unit of work from the same store, so the account and
                // booking come back from what was saved and not from the objects just created.
                var zweite = store.NeueArbeitseinheit();
                var geladen = zweite.GetRepository<Konto>().GetById(konto.KontoID);

                Assert.Equal("Giro", geladen.Kontoname);
                var gelesen = Assert.Single(geladen.BuchungKontoIDSet);
                Assert.Equal(-42.5m, gelesen.Betrag);
                Assert.Equal("Miete", gelesen.Verwendungszweck);
                // The loaded booking's Konto must be the very instance loaded here, not a second
                // copy of the account.
                Assert.Same(geladen, gelesen.Konto);
            }
        }

        [Fact]
        public void SetSafe_CutsToTheColumnLengthOrThrows()
        {
            var land = new Land();

            // "FINN" has four characters and is cut to the column length 3, so the call returns
            // true. "DE" fits and returns false.
            Assert.True(land.SetKuerzelSafe("FINN"));
            Assert.Equal("FIN", land.Kuerzel);
            Assert.False(land.SetKuerzelSafe("DE"));
            var fehler = Assert.Throws<Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.StringPropertyToLongException>(() => land.SetKuerzelSafe("FINN", true));
            Assert.Equal(3, fehler.MaxLength);
            // When exceptOnCut makes the call throw, the property keeps its previous value "DE".
            Assert.Equal("DE", land.Kuerzel);
        }

        [Fact]
        public void Konto_ProgrammkontostandAndGegenkonto()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                konto.Kontostand = 100m;
                konto.IBAN = "DE89370400440532013000";
                konto.BIC = "COBADEFFXXX";
                EntityTestData.Buchung(uow, konto, new DateTime(2024, 1, 5), -30m).Buchungstyp = (int)BuchungsTyp.Bestätigt;
                EntityTestData.Buchung(uow, konto, new DateTime(2024, 2, 5), 50m).Buchungstyp = (int)BuchungsTyp.Vorgemerkt;

                // Only the confirmed booking counts here: 100 - 30 = 70. The pending +50 is left
                // out.
                Assert.Equal(70m, konto.Programmkontostand);
                // With these flags, both bookings up to 31.12.2024 count: 100 - 30 + 50 = 120.
                Assert.Equal(120m, konto.GetKontostandZuDatum(new DateTime(2024, 12, 31), false, false, true));
                Assert.Same(konto, Konto.GetGegenkonto("DE89370400440532013000", "COBADEFFXXX"));
                // The lookup needs IBAN and BIC together. With an empty BIC, no account is found.
                Assert.Null(Konto.GetGegenkonto("DE89370400440532013000", string.Empty));
            }
        }

        [Fact]
        public void Budget_GetEndDate_IsStartOfTheEndDetail()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var budget = uow.CreateObject<Budget>();
                uow.GetRepository<Budget>().Add(budget);
                Assert.Null(budget.GetEndDate());

                var ende = uow.CreateObject<BudgetDetail>();
                ende.Typ = (int)BudgetTimeTypEnum.Ende;
                ende.StartDatum = new DateTime(2025, 6, 30);
                // Adding the end detail to the set also sets its Budget back-reference, which the
                // assertion below checks.
                budget.BudgetDetailSet.Add(ende);

                Assert.Equal(new DateTime(2025, 6, 30), budget.GetEndDate());
                Assert.Same(budget, ende.Budget);
            }
        }

        [Fact]
        public void Steuerschaetzer_TextFollowsTheSign()
        {
            Assert.Equal("Steuererstattung", Steuerschaetzer.GetVorschauergebnisText(12m));
            Assert.Equal("Steuernachzahlung", Steuerschaetzer.GetVorschauergebnisText(-1m));
        }

        [Fact]
        public void Waehrung_GetCultureInfos_FindsTheCulturesOfTheCurrency()
        {
            var cultures = new Waehrung { Kuerzel = "CHF" }.GetCultureInfos();

            // An unknown currency code gives an empty result, not null and not an exception.
            Assert.Contains(cultures, c => c.Name == "de-CH");
            Assert.Empty(new Waehrung { Kuerzel = "XXY" }.GetCultureInfos());
        }

        [Fact]
        public void Bericht_RemoveAccountIdFromKontoProperty_DropsOnlyThatAccount()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                var bericht = uow.CreateObject<Bericht>();
                // Account ids are stored as a semicolon-separated text. Removing the account
                // leaves 3 and 9 in their order.
                bericht.Konto = "3;" + konto.KontoID + ";9";
                uow.GetRepository<Bericht>().Add(bericht);

                Bericht.RemoveAccountIdFromKontoProperty(konto, uow);

                Assert.Equal(new[] { 3, 9 }, bericht.GetKontoIds());
            }
        }

        [Fact]
        public void Vorlage_CalcMaxLength_AllowsTheLengthThePlaceholdersSave()
        {
            // [Monat] shrinks from 7 to 2 characters and [Jahr] from 6 to 2, so the limit grows
            // from 27 to 27 + 5 + 4 = 36.
            var vorlage = new Vorlage { DefaultMaxLength = 27, Vorlagentext = "Miete [Monat] [Jahr]" };

            vorlage.CalcMaxLength();

            // "[Monat]" and "[Jahr]" are stored as "%M" and "%J": 9 characters less.
            Assert.Equal(36, vorlage.VwzLineMaxLength);
        }

        [Fact]
        public void Info_MessageTextReplaced_DecodesEntitiesAndBrackets()
        {
            var info = new Info { MessageText = "<b>Gr&uuml;&szlig;e &amp; &lt;Hinweis&gt;</b>" };

            // Tags become square brackets, while decoded &lt; and &gt; stay angle brackets. So
            // tags are replaced before the entities are decoded.
            Assert.Equal("[b]Grüße & <Hinweis>[/b]", info.MessageTextReplaced);
        }

        [Fact]
        public void Gehaltsrechner_RentenversicherungsTarif_KeepsFalse()
        {
            var rechner = new Gehaltsrechner();
            Assert.True(rechner.RentenversicherungsTarif);

            rechner.RentenversicherungsTarif = false;

            Assert.False(rechner.RentenversicherungsTarif);
        }

        [Fact]
        public void PEX_IsSavedAndReadBackByItsDate()
        {
            using (var store = new TestStore())
            {
                var pex = store.UnitOfWork.CreateObject<PEX>();
                pex.Datum = new DateTime(2024, 3, 1);
                pex.Jahr1 = 12.5m;
                store.UnitOfWork.GetRepository<PEX>().Add(pex);
                store.UnitOfWork.Save();

                // Single holds only because the store starts with no PEX rows.
                var gelesen = Assert.Single(store.NeueArbeitseinheit().GetRepository<PEX>().GetAll());
                Assert.Equal(12.5m, gelesen.Jahr1);
            }
        }

        [Fact]
        public void LogDBPflege_Log_AddsAnEntryUnlessLoggingIsOff()
        {
            using (var store = new TestStore())
            {
                var repository = store.UnitOfWork.GetRepository<LogDBPflege>();

                LogDBPflege.Log(7, "Buchung bereinigt", LogDBPflegeTyp.Buchung, repository);
                // A null repository logs nothing, so only the entry with id 7 exists.
                LogDBPflege.Log(8, "nicht geloggt", LogDBPflegeTyp.Buchung, null);

                var eintrag = Assert.Single(repository.GetAll());
                Assert.Equal(7, eintrag.Id);
                Assert.Equal(LogDBPflegeTyp.Buchung, eintrag.IdTypEnum);
            }
        }
    }
}
