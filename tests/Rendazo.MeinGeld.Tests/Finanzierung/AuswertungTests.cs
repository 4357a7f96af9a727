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
            var ersteRate = auswertung.Collection.First(z => Math.Abs(z.Tilgung) > 0);
            Assert.Equal(Vertrag.AddMonths(1), ersteRate.Datum);
            Assert.Equal(416.67, Math.Abs(ersteRate.Zins), 2);
            Assert.Equal(166.66, Math.Abs(ersteRate.Tilgung), 2);
            // ohne Gebühren ist der Effektivzins der monatlich verzinste Nominalzins
            Assert.Equal((Math.Pow(1 + 0.05 / 12, 12) - 1) * 100, auswertung.Effektivzins, 2);
        }

        private static (IFPlan, IHypo) PlanMitHypothek()
        {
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
