/*
 * Covers scheduled orders. Monthly standing orders must feed one forecast booking per month. After
 * a save, the forecast is recalculated in the background through TerminPrognose.
 * CalcNextTerminBasedOnStartDatum and BerechneVorherigeAusfuehrung do the date arithmetic.
 * UseTerminInPrognose decides which orders the forecast includes. Placeholders in the payment
 * reference are filled in from dates. The notification delay of TerminPrognose is static, so the
 * test that changes it restores it in a finally block.
 */
using System;
using System.Linq;
using System.Threading;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// Scheduled orders (J6) and their liquidity forecast (J7).
    /// </summary>
    [Collection(TestStore.Collection)]
    public class TerminTests
    {
        [Fact]
        public void BuchungenFuerPrognose_MonthlyStandingOrder_ListsOneBookingPerMonth()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                // The first run lies three days after today, so it is not in the past when the
                // forecast is built.
                var erste = DateUtil.Today.AddDays(3);
                var termin = uow.CreateObject<Termin>();
                termin.Konto = konto;
                termin.TypeEnum = OrderType.DauerBuchung;
                termin.Betrag = -50m;
                termin.Turnus = 1;
                termin.WocheMonat = false;
                termin.AnfangsTag = erste.Day;
                termin.StartDatum = erste;
                termin.NextTermin = erste;
                uow.GetRepository<Termin>().Add(termin);

                var buchungen = termin.BuchungenFuerPrognose(erste.AddMonths(2)).ToList();

                // The end date is included: the runs on the first date, one month later and two
                // months later give three bookings.
                Assert.Equal(3, buchungen.Count);
                Assert.All(buchungen, b => Assert.Equal(-50m, b.Betrag));
                // The last forecast booking falls exactly on the end date.
                Assert.Equal(erste.AddMonths(2).Date, buchungen.Max(b => b.ValutaDate).Date);
            }
        }

        [Fact]
        public void BuchungenFuerPrognose_MonthlyBankStandingOrder_ListsOneBookingPerMonth()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var erste = DateUtil.Today.AddDays(3);
                var termin = uow.CreateObject<Termin>();
                termin.Konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                termin.TypeEnum = OrderType.Dauerauftrag;
                termin.Betrag = -50m;
                termin.Turnus = 1;
                termin.WocheMonat = false;
                termin.AnfangsTag = erste.Day;
                termin.StartDatum = erste;
                termin.NextTermin = erste;
                uow.GetRepository<Termin>().Add(termin);

                // The bank standing-order type gives the same monthly series as the internal
                // standing booking.
                Assert.Equal(3, termin.BuchungenFuerPrognose(erste.AddMonths(2)).Count());
            }
        }

        [Fact]
        public void BuchungenFuerPrognose_AfterSavingANewAmount_ListsNoOldAmount()
        {
            // The longer delay leaves time to observe the forecast before the buffered
            // recalculation runs.
            TerminPrognose.SetNotificationDelay(1000);
            try
            {
                using (var store = new TestStore())
                {
                    var uow = store.UnitOfWork;
                    var erste = DateUtil.Today.AddDays(3);
                    var termin = uow.CreateObject<Termin>();
                    termin.Konto = EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow));
                    termin.TypeEnum = OrderType.DauerBuchung;
                    termin.Betrag = -50m;
                    termin.Turnus = 1;
                    termin.WocheMonat = false;
                    termin.AnfangsTag = erste.Day;
                    termin.StartDatum = erste;
                    termin.NextTermin = erste;
                    uow.GetRepository<Termin>().Add(termin);
                    uow.Save();
                    // The first save and count establish a calculated forecast with the old amount
                    // of -50.
                    Assert.Equal(3, termin.BuchungenFuerPrognose(erste.AddMonths(2)).Count());

                    termin.Betrag = -60m;
                    uow.Save();

                    // Until the buffered recalculation has run, the forecast lists nothing rather than the old amount.
                    Assert.All(termin.BuchungenFuerPrognose(erste.AddMonths(2)), b => Assert.Equal(-60m, b.Betrag));
                    // The test polls for at most 500 × 10 ms, about five seconds, until the
                    // recalculation reports ready.
                    for (var i = 0; i < 500 && !termin.PrognoseIsReady; i++)
                        Thread.Sleep(10);
                    var buchungen = termin.BuchungenFuerPrognose(erste.AddMonths(2)).ToList();
                    Assert.Equal(3, buchungen.Count);
                    Assert.All(buchungen, b => Assert.Equal(-60m, b.Betrag));
                }
            }
            finally
            {
                // Later tests rely on the short delay, so it is restored even when an assert
                // fails.
                TerminPrognose.SetNotificationDelay(100);
            }
        }

        [Fact]
        public void CalcNextTerminBasedOnStartDatum_MovesAPastStartToTheNextRun()
        {
            var heute = DateUtil.Today;
            // The start is the first of the month three months back. For example, today 2024-05-20
            // gives 2024-02-01.
            var start = new DateTime(heute.Year, heute.Month, 1).AddMonths(-3);
            var termin = new Termin { StartDatum = start, NextTermin = start, Turnus = 1, WocheMonat = false, AnfangsTag = 1 };

            termin.CalcNextTerminBasedOnStartDatum();

            // The runs fall on the first of each month. If today is the first, today is the next
            // run; otherwise it is the first of next month. For 2024-05-20 that is 2024-06-01,
            // with the last execution on 2024-05-01.
            var erwartet = heute.Day == 1 ? heute : new DateTime(heute.Year, heute.Month, 1).AddMonths(1);
            Assert.Equal(erwartet, termin.NextTermin);
            Assert.Equal(erwartet.AddMonths(-1), termin.LetzteAusfuehrung);

            // Day 99 is the last day of the month; a run date already moved is left alone.
            var ultimo = new Termin { StartDatum = new DateTime(2024, 1, 31), NextTermin = new DateTime(2024, 1, 31), Turnus = 1, AnfangsTag = 99 };
            ultimo.CalcNextTerminBasedOnStartDatum();
            // With day 99, the next run lands on the last day of whatever month it advances to.
            Assert.Equal(DateTime.DaysInMonth(ultimo.NextTermin.Value.Year, ultimo.NextTermin.Value.Month), ultimo.NextTermin.Value.Day);
            var verschoben = new Termin { StartDatum = start, NextTermin = start.AddDays(3), Turnus = 1, AnfangsTag = 1 };
            verschoben.CalcNextTerminBasedOnStartDatum();
            // Here NextTermin differs from StartDatum, so the method leaves it unchanged.
            Assert.Equal(start.AddDays(3), verschoben.NextTermin);
        }

        [Fact]
        public void BerechneVorherigeAusfuehrung_QuarterlyAcrossYearStart()
        {
            // Three months back from 2024-03-31 crosses into the previous year; day 99 keeps the
            // result on the month's last day, 31 December.
            Assert.Equal(new DateTime(2023, 12, 31), Termin.BerechneVorherigeAusfuehrung(new DateTime(2024, 3, 31), false, 3, 99));
            // A fixed day 15 simply steps back three months: from 15 May to 15 February.
            Assert.Equal(new DateTime(2024, 2, 15), Termin.BerechneVorherigeAusfuehrung(new DateTime(2024, 5, 15), false, 3, 15));
        }

        [Fact]
        public void UseTerminInPrognose_SplitPartAndInactiveLiquidity_AreLeftOut()
        {
            Assert.False(Termin.UseTerminInPrognose(null));
            Assert.False(Termin.UseTerminInPrognose(new Termin { SplittID = 4 }));
            Assert.False(Termin.UseTerminInPrognose(new Termin { LiquidActive = false }));
            // A Termin with default values counts as part of the forecast.
            Assert.True(Termin.UseTerminInPrognose(new Termin()));
        }

        [Fact]
        public void Verwendungszweck_PlaceholdersShowNamesAndExecutionValues()
        {
            var termin = new Termin { Verwendungszweck = "Miete %M/%J", Betrag = 750m, NextTermin = new DateTime(2024, 3, 1) };

            Assert.True(termin.VerwendungszweckHasParameter);
            Assert.Equal("Miete [Monat]/[Jahr]", termin.VerwendungszweckParameterNamen);
            // %M becomes the two-digit month and %J the four-digit year, both taken from
            // NextTermin.
            Assert.Equal("Miete 03/2024", termin.VerwendungszweckParameterWerte);
            // The same placeholders filled in from any date given.
            Assert.Equal("Miete 04/2024", termin.GetVerwendungszweckParameterWerte(new DateTime(2024, 4, 1)));
            Assert.False(new Termin { Verwendungszweck = "Miete" }.VerwendungszweckHasParameter);
        }
    }
}
