/*
 * Builds the data for a remaining-debt chart over a whole financing plan and prints that chart.
 * The constructor sets the view switches and the header text from the plan's name. The base class
 * drives SetCollection, which turns the plan's first payment and then its payment list into dated
 * chart points and publishes them through Data.
 */
using System.Collections;
using System.Collections.Generic;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class RestschuldFinanzierungViewModel : FinanzierungsplanBaseViewModel
    {
        private string _seriesName;
        /// <summary>
        /// Replaced as a whole list rather than edited, because List&lt;T&gt; raises no change
        /// events of its own; only the Data setter tells the binding to redraw.
        /// </summary>
        private List<ChartItem> _data;

        public RestschuldFinanzierungViewModel(IFPlan finanzplan, DialogHelper dialogHelper)
            : base(finanzplan, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            SeriesName = finanzplan.FPlanBez;
            AuswertungsText = "Chart Restschuld: - " + finanzplan.FPlanBez;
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

        public override void Drucken(object o)
        {
            // An argument that isn't a ContentPresenter reaches the report as null; the using
            // block disposes the report once ShowReport returns.
            using (var report = new ChartReport(o as System.Windows.Controls.ContentPresenter))
            {
                report.ShowReport();
            }
        }

        protected override void SetCollection()
        {
            List<ChartItem> dataCollection = new List<ChartItem>();

            int yy = 0;
            int mm = 0;
            int dd = 0;

            var pay = Finanzplan.GetFPfirstZahlung();

            // The first payment adds a point only when its start value isn't -1, while every entry
            // of the list below is added without that check.
            if (pay.rFPZahlung.lStart360 != -1)
            {
                // Splits the stored integer date into year, month and day, then rebuilds a date
                // value for the chart axis.
                FinanzUtils.DecodeIntDate(pay.rFPZahlung.lStart360, out yy, out mm, out dd);
                var dx = FinanzUtils.EncodeDatum(yy, mm, dd);

                // Values are negated, so a stored rest of -10,000 is plotted as 10,000.
                dataCollection.Add(new ChartItem(-pay.rFPZahlung.rKapitalRest, dx));
            }

            foreach (TFPZahlung item in (ArrayList) Finanzplan.FinanzPlanLst)
            {
                FinanzUtils.DecodeIntDate(item.rFPZahlung.lStart360, out yy, out mm, out dd);
                var dx = FinanzUtils.EncodeDatum(yy, mm, dd);


                dataCollection.Add(new ChartItem(-item.rFPZahlung.rKapitalRest, dx));
            }

            Data = dataCollection;
        }
    }
}
