using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Dialogs.Reports;
using Rendazo.MeinGeld.Services.Dialogs.WaehrungsRechner;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Dialogs
{
    /// <summary>
    /// The receipt report (R1) and the currency calculator's rates by date (D16).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class BerichteTests
    {
        [Fact]
        public void BelegReport_ZweiBuchungen_JeEineSeiteMitEmpfaengerIbanUndBetrag()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var giro = EntityTestData.Konto(uow, "Giro", eur);
                var strom = EntityTestData.Buchung(uow, giro, new DateTime(2024, 3, 1), -12.34m);
                strom.Empfaenger = "Stadtwerke";
                strom.EmpfKontonummer = "DE89370400440532013000";
                strom.EmpfBLZ = "COBADEFFXXX";
                var gehalt = EntityTestData.Buchung(uow, giro, new DateTime(2024, 3, 28), 2500m);
                gehalt.Empfaenger = "Arbeitgeber GmbH";
                gehalt.EmpfKontonummer = "DE02120300000000202051";
                gehalt.EmpfBLZ = "BYLADEM1001";
                strom.SetHauswaehrungsBetraege();
                gehalt.SetHauswaehrungsBetraege();
                uow.Save();

                using (var report = new BelegReport(new List<Buchung> { strom, gehalt }))
                {
                    report.CreateDocument(false);

                    Assert.Equal(2, report.Pages.Count);
                    Assert.Contains("Stadtwerke", report.Pages[0]);
                    Assert.Contains(strom.EmpfIban, report.Pages[0]);
                    Assert.Contains((-12.34m).ToString("N2"), report.Pages[0]);
                    Assert.DoesNotContain("Arbeitgeber GmbH", report.Pages[0]);
                    Assert.Contains("Arbeitgeber GmbH", report.Pages[1]);
                    Assert.Contains(2500m.ToString("N2"), report.Pages[1]);
                }
            }
        }

        [Fact]
        public void Waehrungsrechner_RechnetMitDemKursDesGewaehltenTages()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var usd = EntityTestData.Waehrung(uow, "USD", 1m);
                uow.Save();
                Kurs(store, usd, new DateTime(2024, 1, 1), 1.10m);
                Kurs(store, usd, new DateTime(2024, 2, 1), 1.25m);
                uow.Save();
                var cache = store.Container.Resolve<IWaehrungsCache>();
                var rechner = store.Container.Resolve<IWaehrungsCalculator>();
                var model = new WaehrungsRechnerModel();

                Assert.Equal(new DateTime(2024, 1, 1), model.GetExchangeRateDateForDate(cache, usd, new DateTime(2024, 1, 20)));
                Assert.Equal(100m, rechner.ConvertFremdwaehrungToHauswaehrung(110m, new DateTime(2024, 1, 20), usd, true));
                Assert.Equal(125m, rechner.ConvertHauswaehrungToFremdwaehrung(100m, new DateTime(2024, 2, 10), usd, true));
                Assert.False(model.HasExchangeRate(cache, usd, new DateTime(2023, 12, 31)));
            }
        }

        private static void Kurs(TestStore store, Waehrung waehrung, DateTime datum, decimal kurs)
        {
            var eintrag = store.UnitOfWork.CreateObject<WaehrungKur>();
            eintrag.WaehrungID = waehrung.WaehrungID;
            eintrag.Datum = datum;
            eintrag.Kurs = kurs;
            store.UnitOfWork.GetRepository<WaehrungKur>().Add(eintrag);
        }
    }
}
