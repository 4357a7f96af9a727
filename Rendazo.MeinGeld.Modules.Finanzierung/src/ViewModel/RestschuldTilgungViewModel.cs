/*
 * Builds the remaining-debt chart for one selected loan component and prints it. The base
 * constructor already calls SetCollection and the notifying setters before this constructor's body
 * runs. So _init stays false until the end of the constructor, and OnPropertyChanged drops every
 * notification until then. Afterwards, changes to SelectedIntervall or Details rebuild the points,
 * which SetCollection takes from the selected component's freshly built plan.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class RestschuldTilgungViewModel : TilgungsplanBaseViewModel
    {
        /// <summary>
        /// Set last in the constructor; while it is false, no property notification reaches the
        /// base class, including the one for SeriesName.
        /// </summary>
        private bool _init;
        private string _seriesName;
        private List<ChartItem> _data;

        public RestschuldTilgungViewModel(IFPlan finanzplan, IHypo baustein, DialogHelper dialogHelper)
            : base(finanzplan, baustein, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            SeriesName = baustein.KreditBez;
            _init = true;
        }

        public string SeriesName
        {
            get => _seriesName;
            set
            {
                _seriesName = value;
                OnPropertyChanged(nameof(SeriesName));
            }
        }

        public List<ChartItem> Data
        {
            get => _data;
            set
            {
                _data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        protected override void SetHeaderText() => AuswertungsText = "Chart Restschuld: " + GetBausteinDescription(SelectedAnsicht) + " - " + SelectedAnsicht.KreditBez;

        protected override void SetCollection()
        {
            // The "Alle" placeholder has no plan of its own, so Data keeps its previous points.
            if (SelectedAnsicht.KreditBez == Alle)
            {
                return;
            }

            // The plan is rebuilt, with 600 as argument, before PlanLst is read, so the points
            // match the current component.
            SelectedAnsicht.BuildPlan(600);

            var dataCollection = new List<ChartItem>();

            // Starts at index 1, so the first plan entry never becomes a point; the rest is
            // negated, e.g. a stored -5,000 plots as 5,000.
            for (int j = 1; j < ((System.Collections.ArrayList) SelectedAnsicht.PlanLst).Count; j++)
            {
                TZahlung zahlung = (TZahlung) ((System.Collections.ArrayList) SelectedAnsicht.PlanLst)[j];

                int yy = 0;
                int mm = 0;
                int dd = 0;

                FinanzUtils.DecodeIntDate(zahlung.rZahlung.lStart360, out yy, out mm, out dd);
                var dx = FinanzUtils.EncodeDatum(yy, mm, dd);

                dataCollection.Add(new ChartItem(-zahlung.rZahlung.rKapitalRest, dx));
            }

            Data = dataCollection;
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

            // Rebuilds the points before forwarding, so the notification for Data goes out ahead
            // of the one for the changed property.
            if (name == nameof(SelectedIntervall) || name == nameof(Details))
            {
                SetCollection();
            }

            base.OnPropertyChanged(name);
        }
    }
}
