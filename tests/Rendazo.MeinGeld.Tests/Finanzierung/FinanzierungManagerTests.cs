/*
 * These tests run the financing module's manager against a TestStore, mostly through the instance
 * registered in DataProviderContainer. The helpers build a plan, a loan of 100 000 at 5 % with 2 %
 * initial repayment and monthly rates, and a loan account linked to both by plan, loan id and
 * type. Each test saves the unit of work before creating the account, so the account takes the
 * loan's HypothID after saving. The expected amounts follow from the loan's terms: a monthly rate
 * of 100 000 × 7 % / 12 = 583.33, of which the first month's interest is 100 000 × 5 % / 12 =
 * 416.67.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Finanzierung
{
    /// <summary>
    /// Die Dienste des Finanzierungsmoduls für die anderen Module (<see cref="IFinanzierungManager"/>), so wie
    /// der Start sie registriert: Pläne und Kredite eines Plans, der Kredit eines Kontos und die Aufteilung
    /// einer Kreditrate in Zins und Tilgung, auf einer SQLite-Datenbank.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class FinanzierungManagerTests
    {
        /// <summary>
        /// The contract date from which the loan's rates and every booking date below are derived.
        /// The first rate falls on 1 Feb 2020.
        /// </summary>
        private static readonly DateTime Vertrag = new DateTime(2020, 1, 1);

        [Fact]
        public void PlaeneUndBausteine_DesGespeichertenPlansUndDerKreditDesKontos()
        {
            using (var store = new TestStore())
            {
                var plan = Plan(store.UnitOfWork, "Haus");
                var hypothek = Hypothek(store.UnitOfWork, plan);
                store.UnitOfWork.Save();
                var konto = Kreditkonto(store.UnitOfWork, plan, hypothek);

                var manager = DataProviderContainer.Resolve<IFinanzierungManager>();

                Assert.Contains(manager.GetFPlans(), p => p.Bezeichnung == "Haus");
                // The manager returns the loan once as a building block and once as a mortgage,
                // but no building-savings contract.
                Assert.Equal(new IBaustein[] { hypothek }, manager.GetBausteine(plan));
                Assert.Equal(new[] { hypothek }, manager.GetHypotheken(plan));
                Assert.Empty(manager.GetBausparvertraege(plan));
                // Finds the loan from the account's plan, loan id and type.
                Assert.Same(hypothek, manager.GetBaustein(konto));
                Assert.Contains(konto, manager.GetAvailabelAccounts(store.UnitOfWork));
            }
        }

        [Fact]
        public void SplittBuchung_TeiltDieRateInZinsUndTilgung()
        {
            using (var store = new TestStore())
            {
                var plan = Plan(store.UnitOfWork, "Haus");
                var hypothek = Hypothek(store.UnitOfWork, plan);
                store.UnitOfWork.Save();
                var konto = Kreditkonto(store.UnitOfWork, plan, hypothek);
                // Takes the first row of type RATE, and the booking pays that rate, rounded to
                // cents, as a negative amount.
                var rate = hypothek.Kredit.PlanLst.Cast<TZahlung>().First(z => z.rZahlung.iTyp == (int)TBuchungstyp.RATE);
                var buchung = store.UnitOfWork.CreateObject<Buchung>();
                buchung.Konto = konto;
                buchung.Valuta = rate.rZahlung.dStart;
                buchung.Buchungsdatum = rate.rZahlung.dStart;
                buchung.Betrag = -(decimal)Math.Round(rate.rZahlung.rBewegung, 2);
                store.UnitOfWork.GetRepository<Buchung>().Add(buchung);

                var ergebnis = DataProviderContainer.Resolve<IFinanzierungManager>()
                    .SplittBuchung(buchung, konto, out Collection<Buchung> splittBuchungen, store.UnitOfWork);

                // Either result counts, as long as the booking is split.
                Assert.Contains(ergebnis, new[] { SplitResult.Splittbuchungen, SplitResult.AlleSplitBuchungenErkannt });
                // The original booking is marked with the special Zerlegung category.
                Assert.Equal((int)Buchung.EnumSpecialCategories.Zerlegung, buchung.KategorieID1);
                var zins = splittBuchungen.Single(b => b.Verwendungszweck == "Zinsen");
                var tilgung = splittBuchungen.Single(b => b.Verwendungszweck == "Tilgung");
                // 100 000 zu 5 %: erster Monat 416,67 Zins, Rest der Rate (583,33) ist Tilgung
                Assert.Equal(416.67m, Math.Abs(zins.Betrag), 2);
                // 583.33 - 416.67 = 166.66 is the repayment part of the first rate.
                Assert.Equal(166.66m, Math.Abs(tilgung.Betrag), 2);
                // The parts add up to the booking amount to the cent.
                Assert.Equal(Math.Abs(buchung.Betrag), splittBuchungen.Sum(b => Math.Abs(b.Betrag)), 2);
            }
        }

        [Fact]
        public void SplittBuchung_OhneKreditAufteilung_TeiltNichts()
        {
            using (var store = new TestStore())
            {
                var plan = Plan(store.UnitOfWork, "Haus");
                var hypothek = Hypothek(store.UnitOfWork, plan);
                store.UnitOfWork.Save();
                var konto = Kreditkonto(store.UnitOfWork, plan, hypothek);
                var buchung = store.UnitOfWork.CreateObject<Buchung>();
                buchung.Konto = konto;
                buchung.Valuta = Vertrag.AddMonths(1);
                // Equals one full monthly rate, 583.33.
                buchung.Betrag = -583.33m;

                // This instance is built directly from the store's container, unlike the
                // registered one used in the other tests. It answers KeineKreditBuchungsart and
                // lists no accounts.
                var manager = new Rendazo.MeinGeld.Modules.Finanzierung.Manager.FinanzierungManager(store.Container);

                Assert.Equal(SplitResult.KeineKreditBuchungsart, manager.SplittBuchung(buchung, konto, out Collection<Buchung> splittBuchungen, store.UnitOfWork));
                Assert.Empty(splittBuchungen);
                Assert.Empty(manager.GetAvailabelAccounts(store.UnitOfWork));
            }
        }

        [Fact]
        public void SplittBuchung_KontoOhneHypothek_KeinKredit()
        {
            using (var store = new TestStore())
            {
                var konto = store.UnitOfWork.CreateObject<Konto>();
                var buchung = store.UnitOfWork.CreateObject<Buchung>();
                buchung.Konto = konto;
                buchung.Valuta = Vertrag.AddMonths(1);
                buchung.Betrag = -583.33m;
                var manager = DataProviderContainer.Resolve<IFinanzierungManager>();

                // ein Konto ohne Finanzierungsplan
                Assert.Equal(SplitResult.KeinKredit, manager.SplittBuchung(buchung, konto, out Collection<Buchung> splittBuchungen, store.UnitOfWork));
                Assert.Empty(splittBuchungen);

                // ein Konto, verknüpft mit einer Lebensversicherung, deren Nummer die der Hypothek des Plans ist
                var plan = Plan(store.UnitOfWork, "Haus");
                var hypothek = Hypothek(store.UnitOfWork, plan);
                store.UnitOfWork.Save();
                konto.FPlanMaster = plan;
                konto.KreditId = hypothek.HypothID;
                konto.KreditTyp = (int)BausteinType.Lebensversicherung;
                // The account links the plan and the loan's id but names a different
                // building-block type, so no loan is found. The type has to match as well as the
                // id.
                Assert.Equal(SplitResult.KeinKredit, manager.SplittBuchung(buchung, konto, out splittBuchungen, store.UnitOfWork));
                Assert.Empty(splittBuchungen);
            }
        }

        [Fact]
        public void GetBuchungenFuture_NaechsteRatenDesKreditsAbDemDatum()
        {
            using (var store = new TestStore())
            {
                var plan = Plan(store.UnitOfWork, "Haus");
                var hypothek = Hypothek(store.UnitOfWork, plan);
                store.UnitOfWork.Save();
                var konto = Kreditkonto(store.UnitOfWork, plan, hypothek);
                var manager = DataProviderContainer.Resolve<IFinanzierungManager>();
                // Gives 2 Feb 2020, one day after the first rate, so the next rate is the one on 1
                // Mar 2020.
                var datum = Vertrag.AddMonths(1).AddDays(1);

                Assert.True(manager.GetBuchungenFuture(konto, 1, ref datum, out TBuchungSmallList kuenftige));

                // The ref date is moved to the date of the rate that was found.
                Assert.Equal(Vertrag.AddMonths(2), datum);
                Assert.Equal(Vertrag.AddMonths(2), kuenftige[0].Datum);
                Assert.Equal(583.33, kuenftige[0].Betrag, 2);
                // ein Darlehen hat nur einen Zahlungsplan (Art 1)
                Assert.False(manager.GetBuchungenFuture(konto, 2, ref datum, out kuenftige));
            }
        }

        [Fact]
        public void CheckBeforeSave_KreditkontoVerknuepft_AufteilungsauftraegeUndEroeffnungssaldo()
        {
            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var plan = Plan(uow, "Haus");
                var hypothek = Hypothek(uow, plan);
                uow.Save();
                var konto = Kreditkonto(uow, plan, hypothek);

                DataProviderContainer.Resolve<IFinanzierungManager>().CheckBeforeSave(konto);

                var auftraege = uow.GetRepository<Termin>().Where(t => t.Konto == konto).ToList();
                // Linking the account creates two automatic loan orders that split bookings, both
                // starting today, plus an opening-balance booking.
                Assert.Equal(2, auftraege.Count);
                Assert.All(auftraege, t => Assert.Equal(OrderType.KreditAuto, t.TypeEnum));
                Assert.All(auftraege, t => Assert.Equal(Buchungsstandort.Aufteilen, t.LocationEnum));
                Assert.All(auftraege, t => Assert.Equal(DateTime.Today, t.StartDatum));
                var saldo = uow.GetRepository<Buchung>().Single(b => b.Konto == konto);
                Assert.Equal("Eröffnungssaldo: Restschuld", saldo.Verwendungszweck);
                Assert.Equal(DateTime.Today, saldo.Valuta);
                // die Restschuld des Kredits von heute: Manager und Rechenkern zählen die Tage gleich
                var restschuld = Math.Abs(hypothek.Kredit.GetRestschuldKTO(FinanzUtils.DateToInt(DateTime.Today)));
                Assert.InRange((double)Math.Abs(saldo.Betrag), restschuld - 0.01, restschuld + 0.01);
                // Rates paid since 2020 have lowered the debt below the nominal 100 000.
                Assert.True(restschuld < 100000);
            }
        }

        #region Testdaten

        private static FPlanMaster Plan(IUnitOfWork unitOfWork, string bezeichnung)
        {
            var plan = unitOfWork.CreateObject<FPlanMaster>();
            plan.Bezeichnung = bezeichnung;
            // Only added to the repository. Callers save the unit of work themselves.
            unitOfWork.GetRepository<FPlanMaster>().Add(plan);
            return plan;
        }

        /// <summary>
        /// 100 000 zu 5 % mit 2 % Anfangstilgung, monatliche Raten ab einem Monat nach Vertrag; gespeichert
        /// wie HinzufuegenDialogViewModel.CreateHypothek es tut.
        /// </summary>
        private static Hypoth Hypothek(IUnitOfWork unitOfWork, FPlanMaster plan)
        {
            var kredit = new KreditHypoObject("Baudarlehen", false);
            var d = kredit.HypoDarlehen;
            d.NominalBetrag = 100000;
            d.NominalZins = 5;
            d.AnfangstilgungProz = 2;
            d.VertragAbDate = Vertrag;
            d.ErsteRateDate = Vertrag.AddMonths(1);
            d.RatenTermin = TBuchungsIntervall.Monatlich;
            d.Termin = TBuchungsIntervall.Monatlich;
            // Builds the loan's plan from the terms set above, before it is stored in HypoFest.
            kredit.BuildHypos();

            var hypoth = unitOfWork.CreateObject<Hypoth>();
            hypoth.HypoFest = kredit;
            hypoth.FPlanMaster = plan;
            unitOfWork.GetRepository<Hypoth>().Add(hypoth);
            return hypoth;
        }

        private static Konto Kreditkonto(IUnitOfWork unitOfWork, FPlanMaster plan, Hypoth hypothek)
        {
            var konto = unitOfWork.CreateObject<Konto>();
            konto.Kontoname = "Baudarlehen";
            konto.KontotypID = (int)AccountType.Darlehenskonto;
            konto.KontoAktiv = true;
            konto.OnlineZugang = 0;
            konto.Kontostand = 0;
            konto.FPlanMaster = plan;
            konto.KreditId = hypothek.HypothID;
            // The account takes the loan's own type, which SplittBuchung compares when looking up
            // the loan.
            konto.KreditTyp = (int)hypothek.KreditType;
            // Marks the account for automatic loan handling, which CheckBeforeSave acts on when it
            // creates the split orders.
            konto.KreditAuto = true;
            unitOfWork.GetRepository<Konto>().Add(konto);
            return konto;
        }

        #endregion
    }
}
