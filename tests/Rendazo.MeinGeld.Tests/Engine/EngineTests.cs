/*
 * Loan calculation tests build loans that start on 1 January 2020 through the loan objects, the
 * financing plan and SchreibeBuchung, then build their payment plans. They check the figures
 * against closed-form annuity values and hand-worked sums. In the plans, rates are positive,
 * interest and repayment are negative, and GetRestschuld gives a debt as a negative number. Day
 * values from FinanzUtils.DateToInt count 360 days a year, so 3600 is ten years. Loan parameters
 * only take effect after BuildHypos or BuildPlan has run.
 */
namespace Rendazo.MeinGeld.Tests.Engine
{
    using System;
    using System.Linq;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.MeinGeld.Services.PocoEntities;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
    using Xunit;

    /// <summary>
    /// The loan calculation engine, driven as the entities (KreditHypoObject, KreditBauObject, FPlan)
    /// and the financing module (IHypo.SchreibeBuchung) drive it, against figures worked out by hand.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class EngineTests
    {
        private static readonly DateTime Vertrag = new DateTime(2020, 1, 1);

        /// <summary>
        /// 100 000 at 5 % nominal with 2 % initial repayment, monthly rates from one month after payout.
        /// </summary>
        private static KreditHypoObject Annuitaet(double disagioProzent = 0)
        {
            var kredit = new KreditHypoObject("Test", false);
            var d = kredit.HypoDarlehen;
            d.NominalBetrag = 100000;
            d.NominalZins = 5;
            d.AnfangstilgungProz = 2;
            d.DisagioProzent = disagioProzent;
            d.VertragAbDate = Vertrag;
            d.ErsteRateDate = Vertrag.AddMonths(1);
            d.RatenTermin = TBuchungsIntervall.Monatlich;
            d.Termin = TBuchungsIntervall.Monatlich;
            // BuildHypos comes after all parameters, because the plan read through HypoKredit is
            // made from them. After a later change it has to run again, as at 713.
            kredit.BuildHypos();
            return kredit;
        }

        /// <summary>
        /// Keeps only the plan entries of type RATE and drops the other entry types the plan holds.
        /// </summary>
        private static TZahlung[] Raten(IHypo hypo) =>
            hypo.PlanLst.Cast<TZahlung>().Where(z => z.rZahlung.iTyp == (int)TBuchungstyp.RATE).ToArray();

        [Fact]
        public void Annuity_RateInterestAndRemainingDebtFollowTheAnnuityFormula()
        {
            var hypo = Annuitaet().HypoKredit;
            var raten = Raten(hypo);

            // (5 % + 2 %) of 100 000 per year is 7 000, so a monthly rate of 583.33. Interest is
            // 100 000 × 5 % / 12 = 416.67, and repayment is the rest, 166.66.
            Assert.Equal(583.33, raten[0].rZahlung.rBewegung, 2);
            Assert.Equal(-416.67, raten[0].rZahlung.rZins, 2);
            Assert.Equal(-166.66, raten[0].rZahlung.rTilg, 2);

            // K q^n - R (q^n - 1) / (q - 1) after 120 monthly rates
            var q = 1 + 0.05 / 12;
            // q is the monthly factor 1.0041667. The rounded rate is used so that the formula
            // matches the plan within 1.
            var qn = Math.Pow(q, 120);
            var erwartet = 100000 * qn - 583.33 * (qn - 1) / (q - 1);
            // GetRestschuld returns the debt as a negative value, hence the minus sign.
            var restschuld = -hypo.GetRestschuld(raten[119].rZahlung.lStart360);
            Assert.InRange(restschuld, erwartet - 1, erwartet + 1);
            Assert.Equal(raten.Length, raten.Count(r => r.rZahlung.rBewegung > 0));
            // The last plan entry has no capital left, so the plan runs until the loan is fully
            // repaid.
            Assert.Equal(0, hypo.PlanLst[hypo.PlanLst.Count - 1].rZahlung.rKapitalRest, 2);
        }

        [Fact]
        public void EffectiveRate_WithoutFeesIsTheMonthlyCompoundedNominalRate_DisagioRaisesIt()
        {
            var ohne = Annuitaet().HypoKredit;
            // Monthly compounding turns 5 % nominal into (1.0041667^12 - 1) × 100 ≈ 5.116 % a
            // year.
            var monatlich = (Math.Pow(1 + 0.05 / 12, 12) - 1) * 100;

            Assert.Equal(5.116, monatlich, 3);
            Assert.InRange(ohne.Effz(false, false, false), monatlich - 0.002, monatlich + 0.002);
            Assert.InRange(ohne.Effz(false, true, false), monatlich - 0.01, monatlich + 0.01);
            Assert.InRange(ohne.Effz(true, false, false), 5.0, monatlich + 0.01);

            // A 2 % disagio pays out only 98 000 and counts 2 000 as fees, which lifts the
            // effective rate by more than 0.1 point.
            var mitDisagio = Annuitaet(2).HypoKredit;
            Assert.True(mitDisagio.Effz(false, false, false) > monatlich + 0.1);
            double nom = 0, aus = 0, rest = 0, aufwand = 0, zins = 0, kzins = 0, geb = 0, tilg = 0, sonder = 0, bzins = 0;
            string von = null, bis = null;
            mitDisagio.GetSummary(ref nom, ref aus, ref rest, ref aufwand, ref zins, ref kzins, ref geb, ref tilg, ref sonder, ref bzins, ref von, ref bis);
            Assert.Equal(100000, nom, 2);
            Assert.Equal(98000, aus, 2);
            Assert.Equal(2000, geb, 2);
        }

        [Fact]
        public void FindNomByEffz_InvertsEffz()
        {
            var hypo = Annuitaet(2).HypoKredit;
            var effz = hypo.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);

            ((TZahlung)hypo.WorkLst[hypo.FindIndexByTyp((int)TBuchungstyp.NomZins)]).rZahlung.rZinsNom = 3;
            var nom = hypo.FindNomByEffz(effz, false);

            Assert.InRange(nom, 4.999, 5.001);
        }

        [Fact]
        public void FindTilgProz_FindsTheRepaymentThatEndsTheLoanInTheGivenMonths()
        {
            // FindTilgProz changes the loan it is called on, so it works on a copy; Raten
            // afterwards reads that changed copy.
            var hypo = HypoHelper.CopyKredit(Annuitaet().HypoKredit);
            var rate = 0.0;

            var tilg = hypo.FindTilgProz(300, ref rate);

            // annuity for 300 months: K i / (1 - q^-n)
            var annuitaet = 100000 * (0.05 / 12) / (1 - Math.Pow(1 + 0.05 / 12, -300));
            Assert.InRange(tilg.Value, annuitaet * 1200 / 100000 - 5 - 0.01, annuitaet * 1200 / 100000 - 5 + 0.01);
            Assert.InRange(rate, annuitaet - 0.5, annuitaet + 0.5);
            Assert.InRange(Raten(hypo).Length, 300, 301);
        }

        [Fact]
        public void FPlan_OfTwoLoansSumsTheirRates()
        {
            var a = Annuitaet().HypoKredit;
            var b = Annuitaet().HypoKredit;
            var plan = new FPlan { FPlanBez = "Plan" };
            plan.FPlanAddKredit(a);
            plan.FPlanAddKredit(b);

            // The plan of two identical loans sums them: a first rate of 2 × 583.33 and interest
            // of 2 × -416.67.
            plan.FPlanBuildPlan(1);
            var erste = plan.GetFPfirstZahlung();

            Assert.Equal(2 * 583.33, erste.rFPZahlung.rRate, 2);
            Assert.Equal(-2 * 416.67, erste.rFPZahlung.rZins, 2);
            // The detail for the first payment day lists one entry per loan.
            var details = plan.FPlanDetail(erste.rFPZahlung.lStart360, -1);
            Assert.Equal(2, details.Count);
            Assert.Equal(583.33, ((TFPZahlungDetail)details[0]).rFPZahlungDetail.rRate, 2);
            // The mixed effective rate of two equal loans stays near each loan's own 5.116 %.
            Assert.InRange(plan.CalcMischEffz(), 5.10, 5.13);
        }

        [Fact]
        public void Bausparvertrag_ReachesAllocationWhenTheMinimumBalanceIsSaved()
        {
            var bsv = new KreditBauObject("BSV");
            var b = bsv.BauDarlehen;
            b.BausparVertragDate = Vertrag;
            b.BeginnDate = Vertrag.AddMonths(1);
            b.Ende = Vertrag.AddYears(20);
            b.BausparSumme = 50000;
            b.MtlSparrate = 400;
            b.Sparzins = 1;
            b.Nominalzins = 3;
            b.MinTilBetrag = 6;
            b.RatenPeriode = TBuchungsIntervall.Monatlich;
            bsv.BuildHypos();

            // This gives the date when the savings balance reaches 20 000. That is 50 rates of 400
            // without interest, so with savings interest it takes 45 to 50 months.
            var zuteilung = bsv.AnsparPhase.GetMinSparDate(20000, 0);

            // 400 a month with a little interest: just under 50 rates
            var tag = FinanzUtils.DateToInt(zuteilung);
            // The balance has reached 20 000 on that day but not 30 days (one month) before.
            Assert.True(bsv.AnsparPhase.GetRestschuld(tag) >= 20000);
            Assert.True(bsv.AnsparPhase.GetRestschuld(tag - 30) < 20000);
            Assert.InRange(FinanzUtils.GetDauer(b.BeginnDate, zuteilung), 45, 50);

            // Once the allocation date is set and the plan rebuilt, the saving phase ends there
            // with between 20 000 and 20 400 saved.
            b.ZuteilungLautBSK = zuteilung;
            bsv.BuildHypos();
            var guthaben = -bsv.AnsparPhase.PlanLst[bsv.AnsparPhase.PlanLst.Count - 1].rZahlung.rBewegung;
            Assert.InRange(guthaben, 20000, 20400);
            var rate = Raten(bsv.KreditPhase)[0].rZahlung.rBewegung;
            Assert.InRange(rate, 299, 301);
            // The loan phase starts with the contract sum minus the saved balance, e.g. 50 000 -
            // 20 200 = 29 800, held as a negative debt.
            Assert.Equal(-(50000 - guthaben), bsv.KreditPhase.GetRestschuld(tag), 2);
        }

        [Fact]
        public void RepaymentLoan_RepaysConstantly_InterestOnlyLoan_PaysInterestUntilItsPayoff()
        {
            var tilg = new KreditTilgObject("Tilg", false);
            var interestOnly = new KreditTilgFreiObject("Frei");
            foreach (var k in new KreditHypoObject[] { tilg, interestOnly })
            {
                var d = k.HypoDarlehen;
                d.NominalBetrag = 120000;
                d.NominalZins = 6;
                d.AnfangstilgungProz = 5;
                d.VertragAbDate = Vertrag;
                d.ErsteRateDate = Vertrag.AddMonths(1);
                d.Zinsfestschreibung = 10 * 360;
                d.Abloesung = true;
                k.BuildHypos();
            }

            var tRaten = Raten(tilg.HypoKredit);
            // The repayment loan repays 5 % of 120 000 / 12 = 500 each month. The first rate adds
            // 600 interest for 1 100, and later rates shrink as interest falls.
            Assert.Equal(-500, tRaten[0].rZahlung.rTilg, 2);
            Assert.Equal(-500, tRaten[50].rZahlung.rTilg, 2);
            Assert.Equal(1100, tRaten[0].rZahlung.rBewegung, 2);
            Assert.True(tRaten[50].rZahlung.rBewegung < 1100);

            var fRaten = Raten(interestOnly.HypoKredit);
            // The interest-only loan pays 120 000 × 6 % / 12 = 600 with every rate.
            Assert.All(fRaten, r => Assert.Equal(600, r.rZahlung.rBewegung, 2));
            var ende = 0;
            // The payoff is the full 120 000, due at the end of the ten-year fixing: the contract
            // day plus 3 600.
            Assert.Equal(120000, interestOnly.HypoKredit.GetAbloeseRate(ref ende), 2);
            Assert.Equal(FinanzUtils.DateToInt(Vertrag) + 3600, ende);
        }

        [Fact]
        public void FollowUpLoan_NomZinsByRS_HitsTheTargetDebtWithTheSameRate()
        {
            // As the critical-rate dialog books a loan: rate, amount, repayment, consolidation.
            var hypo = new Hypo("Anschluss");
            var start = new DateTime(2012, 12, 30);
            var erste = new DateTime(2013, 1, 31);
            // The nominal rate and the amount are written on the start date; the initial repayment
            // and the rate consolidation are written on the first rate date.
            hypo.SchreibeBuchung(TBuchungstyp.NomZins, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, start, 4, string.Empty);
            hypo.SchreibeBuchung(TBuchungstyp.Darlehenssumme, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, start, 80000, string.Empty);
            hypo.SchreibeBuchung(TBuchungstyp.AnfTilg, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, erste, 3, string.Empty);
            hypo.SchreibeBuchung(TBuchungstyp.RatenKonsolidierung, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, erste, -1, string.Empty);
            hypo.BuildPlan(600);
            // (4 % + 3 %) of 80 000 per year is 5 600, or 466.67 a month.
            Assert.Equal(466.67, Raten(hypo)[0].rZahlung.rBewegung, 2);

            var ziel = FinanzUtils.DateToInt(start) + 5 * 360;
            double tilg = 3, nom = 4;
            // The search shifts the split between repayment and interest, passed back by ref, so
            // that five years on (5 × 360 days) the debt is 60 000. The rate stays the same, so
            // the two percentages still add up to 7.
            Assert.True(hypo.NomZinsByRS(-60000, ziel, ref tilg, ref nom));

            Assert.Equal(7, tilg + nom, 6);
            Assert.InRange(hypo.GetRestschuld(ziel), -60010, -59990);
        }
    

        [Fact]
        public void FindZinsTilg_SplitsABookedRateIntoInterestAndRepayment()
        {
            var hypo = Annuitaet().HypoKredit;
            double tilgung = 0, zins = 0, betrag = 0;

            // A date two days after the first rate still finds that rate. Its interest and
            // repayment add up to the negative of the amount.
            Assert.True(hypo.FindZinsTilg(Vertrag.AddMonths(1).AddDays(2), ref tilgung, ref zins, ref betrag));
            Assert.Equal(583.33, betrag, 2);
            Assert.Equal(-416.67, zins, 2);
            Assert.Equal(-betrag, tilgung + zins, 2);
            // Before the contract there is no rate to find, and the call returns false.
            Assert.False(hypo.FindZinsTilg(Vertrag.AddYears(-1), ref tilgung, ref zins, ref betrag));
        }

        [Fact]
        public void PartialPayouts_ChargeCommitmentInterestAfterTheFreeMonths()
        {
            var kredit = new KreditHypoObject("Teil", false);
            var d = kredit.HypoDarlehen;
            d.NominalBetrag = 100000;
            d.NominalZins = 5;
            d.AnfangstilgungProz = 2;
            d.VertragAbDate = Vertrag;
            // Half is paid out at signing and half six months later, with the first rate due in
            // month 7. The free period of 60 is counted in days (two months), as the comment below
            // reckons.
            d.ErsteRateDate = Vertrag.AddMonths(7);
            d.BereitstellungsZinsen = 3;
            d.BZinsfreieMonate = 60;
            d.TeilZahlungListe.Add(new TFoerderZahlung { Prozent = 50, Datum = Vertrag });
            d.TeilZahlungListe.Add(new TFoerderZahlung { Prozent = 50, Datum = Vertrag.AddMonths(6) });
            kredit.BuildHypos();

            // second half waits 4 months beyond the 2 free ones: 50 000 * 3 % * 120 / 360
            double nom = 0, aus = 0, rest = 0, aufwand = 0, zins = 0, kzins = 0, geb = 0, tilg = 0, sonder = 0, bzins = 0;
            string von = null, bis = null;
            kredit.HypoKredit.GetSummary(ref nom, ref aus, ref rest, ref aufwand, ref zins, ref kzins, ref geb, ref tilg, ref sonder, ref bzins, ref von, ref bis);
            Assert.Equal(500, bzins, 2);
            Assert.Equal(100000, nom, 2);
            // the first rate is formed on the whole amount paid out by then
            Assert.Equal(Math.Round(100000 * 0.07 / 12, 2), Raten(kredit.HypoKredit)[0].rZahlung.rBewegung, 2);
            Assert.True(kredit.HypoKredit.Effz(false, false, false) > kredit.HypoKredit.Effz(false, false, true));

            // charged with every month instead: the same sum in four bookings
            d.BereitZinsAt = true;
            kredit.BuildHypos();
            kredit.HypoKredit.GetSummary(ref nom, ref aus, ref rest, ref aufwand, ref zins, ref kzins, ref geb, ref tilg, ref sonder, ref bzins, ref von, ref bis);
            Assert.Equal(500, bzins, 2);
            Assert.Equal(4, kredit.HypoKredit.PlanLst.Cast<TZahlung>().Count(z => z.rZahlung.sComment == "Bereitstellungszinsen"));
        }

        [Fact]
        public void Hypoth_FreePeriodStoredAsDays_CommitmentInterestRunsFromItsEnd()
        {
            using (var store = new TestStore())
            {
                var hypoth = store.UnitOfWork.CreateObject<Hypoth>();
                hypoth.NominalBetrag = 100000m;
                hypoth.NominalZins = 5m;
                hypoth.AnfangstilgungProz = 2m;
                hypoth.DisagioProzent = 0m;
                hypoth.KreditGebuehrDEM = 0m;
                hypoth.KreditGebuehrProz = 0m;
                hypoth.KtoGebIntervall = (int)TBuchungsIntervall.Monatlich;
                hypoth.VertragAbDate = Vertrag;
                hypoth.ErsteRateDate = Vertrag.AddMonths(13);
                hypoth.RatenTermin = (int)TBuchungsIntervall.Monatlich;
                hypoth.Termin = (int)TBuchungsIntervall.Monatlich;
                hypoth.BereitstellungsZinsen = 3m;
                // "zinsfrei bis" three months after the contract, stored as HypoViewModel stores it
                hypoth.BZinsfreieMonate = FinanzUtils.DateToInt(Vertrag.AddMonths(3)) - FinanzUtils.DateToInt(Vertrag);
                foreach (var monate in new[] { 6, 12 })
                {
                    var teil = store.UnitOfWork.CreateObject<HypothFoerder>();
                    teil.Posten = 2;
                    teil.WohnPraem = 50m;
                    teil.Jahr = Vertrag.AddMonths(monate);
                    hypoth.HypothFoerders.Add(teil);
                }

                // 100 000 * 3 % * 3/12 (months 3-6) + 50 000 * 3 % * 6/12 (months 6-12)
                double nom = 0, aus = 0, rest = 0, aufwand = 0, zins = 0, kzins = 0, geb = 0, tilg = 0, sonder = 0, bzins = 0;
                string von = null, bis = null;
                // The entity's HypoFest gives a built loan plan without any explicit BuildHypos
                // call in this test. The two worked parts are 750 + 750 = 1 500.
                hypoth.HypoFest.HypoKredit.GetSummary(ref nom, ref aus, ref rest, ref aufwand, ref zins, ref kzins, ref geb, ref tilg, ref sonder, ref bzins, ref von, ref bis);
                Assert.Equal(1500, bzins, 2);
            }
        }
    

        [Fact]
        public void QuarterlyInterest_IsSettledWithEveryThirdMonthlyRate()
        {
            var kredit = new KreditHypoObject("Quartal", false);
            var d = kredit.HypoDarlehen;
            d.NominalBetrag = 100000;
            d.NominalZins = 6;
            d.AnfangstilgungProz = 2;
            d.VertragAbDate = Vertrag;
            d.ErsteRateDate = Vertrag.AddMonths(1);
            d.RatenTermin = TBuchungsIntervall.Monatlich;
            d.Termin = TBuchungsIntervall.Quartal;
            kredit.BuildHypos();

            var raten = Raten(kredit.HypoKredit);
            // 8 % of 100 000 / 12 = 666.67. With quarterly interest the second rate carries no
            // interest and goes wholly to repayment.
            Assert.Equal(666.67, raten[1].rZahlung.rBewegung, 2);
            Assert.Equal(0, raten[1].rZahlung.rZins, 2);
            Assert.Equal(-666.67, raten[1].rZahlung.rTilg, 2);
            // raten[3] settles a quarter's interest: close to 3 × 500, less the interest saved by
            // repayments already made.
            Assert.True(raten[3].rZahlung.rZins < -1400);
            Assert.Equal(0, kredit.HypoKredit.PlanLst[kredit.HypoKredit.PlanLst.Count - 1].rZahlung.rKapitalRest, 2);
        }
    

        [Fact]
        public void YearlyRepaymentCrediting_ChargesInterestOnTheDebtAtTheStartOfTheYear()
        {
            var sofort = Annuitaet().HypoKredit;
            var kredit = new KreditHypoObject("Jahr", false);
            var d = kredit.HypoDarlehen;
            d.NominalBetrag = 100000;
            d.NominalZins = 5;
            d.AnfangstilgungProz = 2;
            d.VertragAbDate = Vertrag;
            d.ErsteRateDate = Vertrag.AddMonths(1);
            // With repayment credited only yearly, interest for the first twelve rates runs on the
            // full 100 000. It only drops after the credit, so the loan needs more rates than with
            // immediate crediting.
            d.TilgSofort = false;
            d.TilgTermin = TBuchungsIntervall.Jaehrlich;
            kredit.BuildHypos();

            var raten = Raten(kredit.HypoKredit);
            // until the twelfth rate is credited, every month pays interest on the full 100 000
            Assert.Equal(-416.67, raten[11].rZahlung.rZins, 2);
            Assert.True(raten[12].rZahlung.rZins > -416.67);
            Assert.True(raten.Length > Raten(sofort).Length);
        }
    }
}
