/*
 * Serves as the shared base for the views of a single loan component: it fills the selection list,
 * computes summary figures and prints the repayment table. The constructor puts an "Alle"
 * placeholder first in AnsichtCollection, followed by every credit of the plan. It then selects
 * the given component and calls SetDetails and the overridable SetCollection. Because those calls
 * run before any derived constructor body, derived overrides see their own fields at default
 * values. SetDetails builds the plan, then stores summary figures, two effective rates and Barwert
 * in properties, which Drucken later hands to the report together with Collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class TilgungsplanBaseViewModel : AuswertungBaseViewModel
    {
        /// <summary>
        /// Holds the Effz result computed with true as first flag; the setter ignores values equal
        /// within the EqualsWithDelta tolerance, so no redundant notification is raised.
        /// </summary>
        private double _effektivezinsAlt;
        private double _effektivzins;

        public TilgungsplanBaseViewModel(IFPlan fPlanMaster, IHypo baustein, DialogHelper dialogHelper)
            : base(dialogHelper)
        {
            Finanzplan = fPlanMaster;
            // The placeholder sits at index 0; the SetCollection overrides of
            // TilgungsplanViewModel and RestschuldTilgungViewModel return early when it is
            // selected.
            AnsichtCollection.Add(new Hypo(String.Empty) { KreditBez = Alle });
            foreach (IHypo kredit in Finanzplan.FPlanKredite)
            {
                AnsichtCollection.Add(kredit);
            }

            Baustein = baustein;
            SelectedAnsicht = baustein;

            SetDetails();
            SetCollection();

            // FirstOrDefault leaves SelectedItem null when Collection is still empty after
            // SetCollection.
            SelectedItem = Collection.FirstOrDefault();
        }

        public double EffektivezinsAlt
        {
            get => _effektivezinsAlt;
            set
            {
                // A recomputed rate that differs only by rounding noise raises no notification.
                if (value.EqualsWithDelta(_effektivezinsAlt))
                {
                    return;
                }

                _effektivezinsAlt = value;
                OnPropertyChanged(nameof(EffektivezinsAlt));
            }
        }

        public double Effektivzins
        {
            get => _effektivzins;
            set
            {
                if (value.EqualsWithDelta(_effektivzins))
                {
                    return;
                }

                _effektivzins = value;
                OnPropertyChanged(nameof(Effektivzins));
            }
        }

        public void SetDetails()
        {
            // The plan must be rebuilt before GetSummary, so the summary and the rates below come
            // from the current component.
            SelectedAnsicht.BuildPlan(600);

            double nominalbetrag = 0.0;
            double gesAuszahlung = 0.0;
            double restschuld = 0.0;
            double gesamtaufwand = 0.0;
            double zinsen = 0.0;
            double gesKZins = 0.0;
            double disagio = 0.0;
            double gebuehren = 0.0;
            double ns = 0.0;
            double nsa = 0.0;
            string fname = String.Empty;
            string fseg = String.Empty;

            SelectedAnsicht.GetSummary(ref nominalbetrag, ref gesAuszahlung, ref restschuld, ref gesamtaufwand, ref zinsen
                , ref gesKZins, ref disagio, ref gebuehren, ref ns, ref nsa, ref fname, ref fseg);

            // EffAuszahlung receives the total payout; the gesKZins, disagio, ns, nsa, fname and
            // fseg outputs are left unused here.
            EffAuszahlung = gesAuszahlung;
            Gesamtaufwand = gesamtaufwand;
            Restschuld = restschuld;
            Gebuehren = gebuehren;
            Zinsen = zinsen;

            // Both rates come from Effz with different flags: this one passes true and false, the
            // next takes its second flag from GlobalAIBD365; both pass GlobalNoTeilAusz.
            EffektivezinsAlt = SelectedAnsicht.Effz(true, false, FinanzGlobals.GlobalNoTeilAusz);
            Effektivzins = SelectedAnsicht.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
            Barwert = SelectedAnsicht.CalcBarwert(FinanzGlobals.GlobalBarZins);
        }

        protected override void SetIntervallCollection()
        {
            // The base entries stay first and the three options are appended after them.
            // SelectedIntervall is reset to the first entry of the whole list, which is "Zinstage"
            // only when the base added nothing.
            base.SetIntervallCollection();

            IntervallCollection.Add("Zinstage");
            IntervallCollection.Add("Kalendertage");
            IntervallCollection.Add("jährlich");

            SelectedIntervall = IntervallCollection.First();
        }

        public override void Drucken(object o)
        {
            double nominalbetrag = 0.0;
            double gesAuszahlung = 0.0;
            double restschuld = 0.0;
            double gesamtaufwand = 0.0;
            double zinsen = 0.0;
            double gesKZins = 0.0;
            double disagio = 0.0;
            double gebuehren = 0.0;
            double ns = 0.0;
            double nsa = 0.0;
            string fname = "";
            string fseg = "";

            // GetSummary runs again without BuildPlan, so it reads the plan as last built. Only
            // nominalbetrag and disagio from it reach the report; the other figures come from the
            // properties SetDetails set.
            SelectedAnsicht.GetSummary(ref nominalbetrag, ref gesAuszahlung, ref restschuld, ref gesamtaufwand,
                ref zinsen, ref gesKZins, ref disagio, ref gebuehren, ref ns, ref nsa , ref fname, ref fseg);

            // Each PropertyName must match a property of the items in Collection; "{0:#,#0.00}"
            // prints two decimals with group separators, e.g. 1234.5 becomes 1,234.50 under an
            // English culture.
            var rh = new PrintHelper
            {
                Name = SelectedAnsicht.KreditBez,
                Typ = GetBausteinDescription(SelectedAnsicht),
                Nominalbetrag = Double.Parse(nominalbetrag.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                EffAuszahlung = EffAuszahlung,
                Gesamtaufwand = Gesamtaufwand,
                Disagio = disagio,
                Zinsen = Zinsen,
                Restschuld = Restschuld,
                EffektivzinsAlt = EffektivezinsAlt,
                Effektivzins = Effektivzins,
                Barwert = Barwert,
                ColumnCollection =
                    new List<Rendazo.MeinGeld.Services.Interface.IPrintableGridItem>
                    {
                        new GridSettingItem {Header = "Datum", PropertyName = "Datum", StringFormat = "{0:dd.MM.yyyy}"},
                        new GridSettingItem {Header = "Text", PropertyName = "Text"},
                        new GridSettingItem
                            {Header = "Bewegung", PropertyName = "Bewegung", StringFormat = "{0:#,#0.00}"},
                        new GridSettingItem {Header = "Saldo", PropertyName = "Saldo", StringFormat = "{0:#,#0.00}"},
                        new GridSettingItem {Header = "+Zins", PropertyName = "PlusZins", StringFormat = "{0:#,#0.00}"},
                        new GridSettingItem
                            {Header = "Restschuld", PropertyName = "Kapitalrest", StringFormat = "{0:#,#0.00}"},
                        new GridSettingItem {Header = "Zins", PropertyName = "Zins", StringFormat = "{0:#,#0.00}"},
                        new GridSettingItem {Header = "Tilgung", PropertyName = "Tilgung", StringFormat = "{0:#,#0.00}"}
                    },
                Data = Collection,
            };

            // The report is disposed when ShowReport returns.
            using (var report = new TilgungsplanReport(rh))
            {
                report.ShowReport();
            }
        }
    }
}
