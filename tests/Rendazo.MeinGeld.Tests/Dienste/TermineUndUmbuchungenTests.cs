/*
 * Three tests run services resolved from the test container. The due-order check books a monthly
 * standing order once per due date, saves the result and advances the next date. An order marked
 * for asking is only counted as due until Execute books all its due runs. The rule manager's
 * transfer check creates one counter-booking for a transfer split whose counter-account is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Dienste
{
    /// <summary>
    /// Carrying out due scheduled orders (J6, ICheckTermine) and the check of transfer splits
    /// (J3, IUmbuchungChecker / IRuleManager), resolved as the start registers them.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class TermineUndUmbuchungenTests
    {
        /// <summary>
        /// Builds a monthly standing order of -50 whose next and start dates are naechste, on that
        /// day of the month. The purpose placeholders %M and %J become the two-digit month and
        /// four-digit year in the booking, e.g. "Miete 03/2024" for 1 March 2024.
        /// </summary>
        private static Termin Dauerbuchung(TestStore store, Konto konto, DateTime naechste)
        {
            var termin = store.UnitOfWork.CreateObject<Termin>();
            termin.Konto = konto;
            termin.TypeEnum = OrderType.DauerBuchung;
            termin.Betrag = -50m;
            termin.Verwendungszweck = "Miete %M/%J";
            termin.Turnus = 1;
            termin.WocheMonat = false;
            termin.AnfangsTag = naechste.Day;
            termin.StartDatum = naechste;
            termin.NextTermin = naechste;
            store.UnitOfWork.GetRepository<Termin>().Add(termin);
            return termin;
        }

        [Fact]
        public void PruefeAusstehendeTermine_DueMonthlyOrder_BooksOnceAndAdvancesNextDate()
        {
            using (var store = new TestStore())
            {
                var konto = EntityTestData.Konto(store.UnitOfWork, "Giro", EntityTestData.Euro(store.UnitOfWork));
                // The first of the current month is never later than today, so exactly one run is
                // due.
                var erster = new DateTime(DateUtil.Today.Year, DateUtil.Today.Month, 1);
                var termin = Dauerbuchung(store, konto, erster);
                store.UnitOfWork.Save();
                var checkTermine = store.Container.Resolve<ICheckTermine>();

                // The check runs twice. The single booking found afterwards shows that the second
                // call found nothing due, because the first call had already moved NextTermin one
                // month on.
                checkTermine.PruefeAusstehendeTermine(true, store.UnitOfWork);
                checkTermine.PruefeAusstehendeTermine(true, store.UnitOfWork);

                // Saved by the check itself: another unit of work sees one booking and the next date.
                var uow = store.NeueArbeitseinheit();
                var buchung = Assert.Single(uow.GetRepository<Buchung>().GetAll().ToList());
                Assert.Equal(termin.TerminID, buchung.TerminID);
                Assert.Equal(-50m, buchung.Betrag);
                Assert.Equal(erster, buchung.Valuta);
                Assert.Equal(string.Format("Miete {0:MM}/{0:yyyy}", erster), buchung.Verwendungszweck);
                Assert.Equal(BuchungsTyp.Bestätigt, buchung.BuchungstypEnum);
                var gespeichert = uow.GetRepository<Termin>().GetById(termin.TerminID);
                Assert.Equal(erster.AddMonths(1), gespeichert.NextTermin);
                Assert.Equal(erster, gespeichert.LetzteAusfuehrung);
                // After something was booked, the service reports that the booking management
                // should open.
                Assert.True(checkTermine.OpenBuchungsverwaltung);
            }
        }

        [Fact]
        public void PruefeAusstehendeTermine_OrderWithNachfragen_IsCountedUntilExecuteBooksAllDueRuns()
        {
            using (var store = new TestStore())
            {
                var konto = EntityTestData.Konto(store.UnitOfWork, "Giro", EntityTestData.Euro(store.UnitOfWork));
                // Two months before the first of the current month, so three runs are due: that
                // date and the two following firsts.
                var erster = new DateTime(DateUtil.Today.Year, DateUtil.Today.Month, 1).AddMonths(-2);
                var termin = Dauerbuchung(store, konto, erster);
                termin.Nachfragen = true;
                // The automatic loan order is also due, but without the extended-automation
                // licence it books nothing.
                var kredit = store.UnitOfWork.CreateObject<Termin>();
                kredit.Konto = konto;
                kredit.TypeEnum = OrderType.KreditAuto;
                kredit.StartDatum = erster;
                store.UnitOfWork.GetRepository<Termin>().Add(kredit);
                var checkTermine = store.Container.Resolve<ICheckTermine>();

                checkTermine.PruefeAusstehendeTermine(false, store.UnitOfWork);

                // With Nachfragen set, the check only counts the three due runs and does not book
                // them, so no booking exists yet.
                Assert.Equal(3, termin.NochFaellige);
                // Automatic loan bookings need the licence for the extended automation: refused here.
                Assert.False(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.ErweiterteAutomatik));
                Assert.Empty(store.UnitOfWork.GetRepository<Buchung>().GetAll());

                // Execute books all three runs. They are dated one month apart and total 3 × -50 =
                // -150 on the account, and the due count drops to 0.
                checkTermine.Execute(termin);

                Assert.Equal(new[] { erster, erster.AddMonths(1), erster.AddMonths(2) },
                    termin.BuchungSet.Select(b => b.Valuta).OrderBy(d => d));
                Assert.Equal(0, termin.NochFaellige);
                Assert.Equal(-150m, konto.Programmkontostand);
            }
        }

        [Fact]
        public void RuleManager_TransferSplit_GetsOneCounterBookingInAnAllowedAccount()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var eur = EntityTestData.Euro(uow);
                var giro = EntityTestData.Konto(uow, "Giro", eur);
                var spar = EntityTestData.Konto(uow, "Spar", eur);
                // The -100 main booking is split into two -50 parts: one to Spar and one to an
                // inactive account.
                var inaktiv = EntityTestData.Konto(uow, "Alt", eur);
                inaktiv.KontoAktiv = false;
                var datum = new DateTime(2024, 3, 1);
                var buchung = EntityTestData.Buchung(uow, giro, datum, -100m);
                foreach (var gegenKonto in new[] { spar, inaktiv })
                {
                    var split = EntityTestData.Buchung(uow, giro, datum, -50m);
                    split.SplittHauptBuchung = buchung;
                    split.GegenKonto = gegenKonto;
                }

                // The receipt dialog runs the rules only with this licence; the checker behind it:
                Assert.False(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.RuleServiceSingleRule));
                // The object resolved as IRuleManager is used through its IUmbuchungChecker
                // interface.
                var checker = (IUmbuchungChecker)store.Container.Resolve<IRuleManager>();
                // The parameter list holds, in this order, the bookings to check, the unit of work
                // and a flag.
                var parameter = new ArrayList { new List<Buchung> { buchung }, uow, false };

                // The first run reports a change. The second run reports none, so already created
                // counter-bookings are not created twice.
                Assert.True(checker.Execute(parameter));
                Assert.False(checker.Execute(parameter));

                // Only one booking exists outside Giro: +50 in Spar. The split to the inactive
                // account gets no counter-booking.
                var gegenbuchung = Assert.Single(uow.GetRepository<Buchung>().GetAll().Where(b => b.Konto != giro).ToList());
                Assert.Same(spar, gegenbuchung.Konto);
                Assert.Equal(50m, gegenbuchung.Betrag);
                // A rebooking from an account to the same account is refused.
                Assert.False(checker.IsUmbuchungInternAllowed(giro, giro));
            }
        }
    }
}
