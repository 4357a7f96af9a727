/*
 * Builds one plan holding a single 100 000 mortgage at 5 % nominal interest with 2 % initial
 * repayment and monthly instalments. It then gives that plan to four evaluation view models and
 * checks their figures against values worked out by hand. PlanMitHypothek builds a fresh plan for
 * each test, so no state carries over from one test to the next. Interest, repayment and payout
 * are compared as absolute values, so the assertions do not depend on the sign the view models
 * give them.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Finanzierung
{
    /// <summary>
    /// Die Auswertungen der Finanzierungsansicht über einem Plan mit einer Hypothek (100 000 zu 5 %,
    /// 2 % Anfangstilgung, monatliche Rate 583,33).
    /// </summary>
    public class AuswertungTests
    {
        private static readonly DateTime Vertrag = new DateTime(2020, 1, 1);

        [Fact]
        public void Tilgungsplan_ListetDieRatenMitZinsUndTilgung()
        {
            var (plan, hypo) = PlanMitHypothek();

            var auswertung = new TilgungsplanViewModel(hypo, plan, null, new DialogHelper(null));

            Assert.Equal("Zinstage", auswertung.SelectedIntervall);
            // The first row with a nonzero repayment is taken as the first instalment, so any rows
            // at the start without repayment are skipped.
            var ersteRate = auswertung.Collection.First(z => Math.Abs(z.Tilgung) > 0);
            Assert.Equal(Vertrag.AddMonths(1), ersteRate.Datum);
            // First-month interest is 100 000 × 5 % / 12 = 416.67. The instalment is 100 000 × (5
            // % + 2 %) / 12 = 583.33, which leaves 583.33 − 416.67 = 166.66 for repayment.
            Assert.Equal(416.67, Math.Abs(ersteRate.Zins), 2);
            Assert.Equal(166.66, Math.Abs(ersteRate.Tilgung), 2);
            // ohne Gebühren ist der Effektivzins der monatlich verzinste Nominalzins (5,116 %)
            var monatlichVerzinst = (Math.Pow(1 + 0.05 / 12, 12) - 1) * 100;
            Assert.InRange(auswertung.Effektivzins, monatlichVerzinst - 0.01, monatlichVerzinst + 0.01);
        }

        [Fact]
        public void Finanzierungsplan_SummenDesPlans()
        {
            var (plan, _) = PlanMitHypothek();

            var auswertung = new FinanzierungsplanBaseViewModel(plan, new DialogHelper(null));

            Assert.Equal(100000, Math.Abs(auswertung.EffAuszahlung), 2);
            Assert.True(auswertung.Zinsen > 0);
            // ohne Gebühren zahlt der Kreditnehmer Darlehen und Zinsen zurück
            Assert.Equal(Math.Abs(auswertung.EffAuszahlung) + auswertung.Zinsen, Math.Abs(auswertung.Gesamtaufwand), 0);
            var monatlichVerzinst = (Math.Pow(1 + 0.05 / 12, 12) - 1) * 100;
            Assert.InRange(auswertung.Mischeffektivzins, monatlichVerzinst - 0.01, monatlichVerzinst + 0.01);
        }

        [Fact]
        public void Restschuld_FaelltVomDarlehensbetragAufNull()
        {
            var (plan, hypo) = PlanMitHypothek();

            var auswertung = new RestschuldTilgungViewModel(plan, hypo, new DialogHelper(null));

            // die Reihe beginnt nach der Auszahlung: erste Rate tilgt 166,66
            Assert.Equal(100000 - 166.66, auswertung.Data.Max(p => p.Value), 2);
            // After the last instalment the remaining debt must reach zero to two decimals.
            Assert.Equal(0, auswertung.Data.Last().Value, 2);
            // Consecutive points must never go back in time, and the debt must not rise. The 0.005
            // margin lets rounded values tie or wobble by half a cent.
            Assert.True(auswertung.Data.Zip(auswertung.Data.Skip(1), (a, b) => a.Date <= b.Date && a.Value >= b.Value - 0.005).All(x => x));
        }

        [Fact]
        public void ZinsTilgung_TeiltJedeRateInZinsUndTilgung()
        {
            var (plan, hypo) = PlanMitHypothek();

            var auswertung = new ZinsTilgungTilgungViewModel(plan, hypo, new DialogHelper(null));

            Assert.Equal(583.33, auswertung.ZahlungData[0].Value, 2);
            Assert.Equal(416.67, auswertung.ZinsenData[0].Value, 2);
            Assert.Equal(166.66, auswertung.TilgungData[0].Value, 2);
            for (int i = 0; i < auswertung.ZahlungData.Count; i++)
            {
                // The check runs for every instalment, not just the first, so a rounding drift
                // anywhere in the schedule would show up.
                Assert.Equal(auswertung.ZahlungData[i].Value, auswertung.ZinsenData[i].Value + auswertung.TilgungData[i].Value, 2);
            }
        }

        private static (IFPlan, IHypo) PlanMitHypothek()
        {
            // Initialization runs before the credit object is created, and all contract values are
            // set on HypoDarlehen before BuildHypos. The resulting HypoKredit is both added to the
            // plan and returned, so each test gets the plan together with its only loan.
            FinanzGlobals.initialization();
            var kredit = new KreditHypoObject("Baudarlehen", false);
            var d = kredit.HypoDarlehen;
            d.NominalBetrag = 100000;
            d.NominalZins = 5;
            d.AnfangstilgungProz = 2;
            d.VertragAbDate = Vertrag;
            d.ErsteRateDate = Vertrag.AddMonths(1);
            d.RatenTermin = TBuchungsIntervall.Monatlich;
            d.Termin = TBuchungsIntervall.Monatlich;
            kredit.BuildHypos();
            var plan = new FPlan { FPlanBez = "Haus" };
            plan.FPlanAddKredit(kredit.HypoKredit);
            return (plan, kredit.HypoKredit);
        }
    }
}
