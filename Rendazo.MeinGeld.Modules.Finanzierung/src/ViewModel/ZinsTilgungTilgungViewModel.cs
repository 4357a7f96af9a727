/*
 * Builds the payment, repayment and interest series for one selected loan component and prints the
 * chart. The base constructor calls SetCollection before this constructor's body runs, so the
 * series are first built while _init is still false and their notifications are dropped. Later
 * changes to SelectedIntervall or Details rebuild them. SetCollection rebuilds the component's
 * plan and appends to the three lists in step, so each date appears in all three or in none.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class ZinsTilgungTilgungViewModel : TilgungsplanBaseViewModel
    {
        /// <summary>
        /// Stays false through the base constructor; OnPropertyChanged forwards nothing until it is
        /// set.
        /// </summary>
        private bool _init;
        private List<ChartItem> _tilgungData;
        private List<ChartItem> _zinsenData;
        private List<ChartItem> _zahlungData;

        public ZinsTilgungTilgungViewModel(IFPlan finanzplan, IHypo baustein, DialogHelper dialogHelper)
            : base(finanzplan, baustein, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            _init = true;
        }

        public List<ChartItem> TilgungData
        {
            get => _tilgungData;
            set
            {
                _tilgungData = value;
                OnPropertyChanged(nameof(TilgungData));
            }
        }

        public List<ChartItem> ZinsenData
        {
            get => _zinsenData;
            set
            {
                _zinsenData = value;
                OnPropertyChanged(nameof(ZinsenData));
            }
        }

        public List<ChartItem> ZahlungData
        {
            get => _zahlungData;
            set
            {
                _zahlungData = value;
                OnPropertyChanged(nameof(ZahlungData));
            }
        }

        protected override void SetHeaderText() => AuswertungsText = "Chart Zins/Tilgung: " + GetBausteinDescription(SelectedAnsicht) + " - " + SelectedAnsicht.KreditBez;

        protected override void SetCollection()
        {
            var zahlungData = new List<ChartItem>();
            var tilgungData = new List<ChartItem>();
            var zinsenData = new List<ChartItem>();

            // The plan is rebuilt, with 600 as argument, so PlanLst reflects the current selection
            // before it is read.
            SelectedAnsicht.BuildPlan(600);


            // Index 0 is never read; points come from index 1 onward.
            for (int j = 1; j < ((System.Collections.ArrayList) SelectedAnsicht.PlanLst).Count; j++)
            {
                var zahlung = (TZahlung) ((System.Collections.ArrayList) SelectedAnsicht.PlanLst)[j];

                // Only movements above 0.0001 become points; zero, negative and NaN movements fail
                // the comparison and are skipped, e.g. a movement of 0.00005 is dropped.
                if (!(zahlung.rZahlung.rBewegung > 0.0001))
                {
                    continue;
                }

                int yy = 0;
                int mm = 0;
                int dd = 0;

                FinanzUtils.DecodeIntDate(zahlung.rZahlung.lStart360, out yy, out mm, out dd);
                var dx = FinanzUtils.EncodeDatum(yy, mm, dd);

                // Repayment and interest are negated while the movement is plotted as it is, so a
                // stored repayment of -300 plots as 300.
                tilgungData.Add(new ChartItem(-zahlung.rZahlung.rTilg, dx));
                zinsenData.Add(new ChartItem(-zahlung.rZahlung.rZins, dx));
                zahlungData.Add(new ChartItem(zahlung.rZahlung.rBewegung, dx));
            }
            ZahlungData = zahlungData;
            TilgungData = tilgungData;
            ZinsenData = zinsenData;
        }

        public override void Drucken(object o)
        {
            using (var report = new ChartReport(o as System.Windows.Controls.ContentPresenter))
            {
                report.ShowReport();
            }
        }

        public override void OnPropertyChanged(string name)
        {
            if (!_init)
            {
                return;
            }

            // The series are rebuilt before the changed property's own notification is forwarded,
            // so their notifications arrive first.
            if (name == nameof(SelectedIntervall) || name == nameof(Details))
            {
                SetCollection();
            }

            base.OnPropertyChanged(name);
        }
    }
}
