/*
 * Base class for views over a whole financing plan. The constructor stores the plan, computes the
 * summary figures and fills the view selector with a leading Alle entry followed by each credit of
 * the plan. It then selects Alle, builds the rows through the overridable SetCollection and
 * selects the first row. Because SetCollection is virtual and called here, a derived override runs
 * before the derived constructor body. The summary properties feed both the on-screen totals and
 * Drucken, which prints them together with the current rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class FinanzierungsplanBaseViewModel : AuswertungBaseViewModel
    {
        private double _mischeffektivzins;

        public FinanzierungsplanBaseViewModel(IFPlan fPlanMaster, DialogHelper dialogHelper) : base(dialogHelper)
        {
            Finanzplan = fPlanMaster;
            // SetDetails runs before the view list and rows are built, so the summary does not
            // depend on which view is selected.
            SetDetails();
            AnsichtCollection.Add(new Hypo(string.Empty) { KreditBez = Alle });
            foreach (IHypo fPlanKredit in Finanzplan.FPlanKredite)
            {
                AnsichtCollection.Add(fPlanKredit);
            }
            // Alle is always added first, so it is the initial selection.
            SelectedAnsicht = AnsichtCollection.First();
            SetCollection();
            // Null when SetCollection left no rows.
            SelectedItem = Collection.FirstOrDefault();
        }

        public double Mischeffektivzins
        {
            get { return _mischeffektivzins; }
            set
            {
                _mischeffektivzins = value;
                OnPropertyChanged("Mischeffektivzins");
            }
        }

        /// <summary>
        /// Fills the summary properties. GetSummary writes its totals into the ref locals, and
        /// their positions map to EffAuszahlung (the first one), Gesamtaufwand, and the interest
        /// and fee totals. The mixed effective rate and the present value at the global discount
        /// rate are computed by separate calls.
        /// </summary>
        private void SetDetails()
        {
            string s1 = String.Empty;
            string s2 = String.Empty;

            double dQAlleAuszahlungen = 0;
            double dgesamtaufwand = 0;
            double dQGebuehren = 0;
            double dQZinsen = 0;
            double dqzinsenzahl = 0;
            double dabzuzinsen = 0;

            Finanzplan.GetSummary(ref dabzuzinsen, ref dgesamtaufwand, ref dqzinsenzahl, ref dQZinsen, ref dQGebuehren, ref dQAlleAuszahlungen, ref s2, ref s1);
            double effz = Finanzplan.CalcMischEffz();
            double barwert = Finanzplan.CalcBarwert(FinanzGlobals.GlobalBarZins);

            Gesamtaufwand = dgesamtaufwand;
            EffAuszahlung = dabzuzinsen;
            Mischeffektivzins = effz;
            // Fees and interest are stored as magnitudes, so -250 becomes 250.
            Gebuehren = Math.Abs(dQGebuehren);
            Zinsen = Math.Abs(dQZinsen);
            Barwert = barwert;

            // With an empty plan list, Restschuld keeps its previous value; otherwise it is the
            // negated remaining capital of the last entry.
            if (Finanzplan.FinanzPlanLst.Count != 0)
            {
                double restschuld = -((TFPZahlung)Finanzplan.FinanzPlanLst[Finanzplan.FinanzPlanLst.Count - 1]).rFPZahlung.rKapitalRest;
                Restschuld = restschuld;
            }
        }

        protected override void SetIntervallCollection()
        {
            base.SetIntervallCollection();
            IntervallCollection.Add("5-jährlich");
            IntervallCollection.Add("jährlich");
            IntervallCollection.Add("halbjährlich");
            IntervallCollection.Add("vierteljährlich");
            IntervallCollection.Add("monatlich");
            // Yearly is the default interval.
            SelectedIntervall = IntervallCollection.FirstOrDefault(s => s == "jährlich");
        }

        public override void Drucken(object o)
        {
            var p = new PrintHelper();
            p.Name = Finanzplan.FPlanBez;
            p.EffAuszahlung = EffAuszahlung;
            p.Gesamtaufwand = Gesamtaufwand;
            p.Disagio = Gebuehren;
            p.Zinsen = Zinsen;
            p.Restschuld = Restschuld;
            p.Mischeeffektivzins = Mischeffektivzins;
            p.Barwert = Barwert;

            // Each PropertyName must match a TilgungsplanItem property that SetCollection fills;
            // amounts print with thousands grouping and two decimals.
            var dataList = new List<IPrintableGridItem>()
            {
                new GridSettingItem(){Header = "Datum", PropertyName = "Datum", StringFormat = "{0:dd.MM.yyyy}"},
                new GridSettingItem(){Header = "Zahlung", PropertyName = "Zahlung"},
                new GridSettingItem(){Header = "Disagio/Geb.", PropertyName = "Disagio", StringFormat = "{0:#,#0.00}"},
                new GridSettingItem(){Header = "Auszahlung", PropertyName = "Auszahlung", StringFormat = "{0:#,#0.00}"},
                new GridSettingItem(){Header = "Kapitalrest", PropertyName = "Kapitalrest", StringFormat = "{0:#,#0.00}"},
                new GridSettingItem(){Header = "Zinsen", PropertyName = "Zins", StringFormat = "{0:#,#0.00}"},
                new GridSettingItem(){Header = "Tilgung", PropertyName = "Tilgung", StringFormat = "{0:#,#0.00}"},
            };
            p.ColumnCollection = dataList;

            p.Data = Collection;
            // The report is disposed once ShowReport returns.
            using (var report = new FinanzierungsplanReport(p))
            {
                report.ShowReport();
            }
        }
    }
}
