/*
 * Builds three chart series for a whole financing plan (payment, repayment and interest per date)
 * and prints the chart. SetCollection, called through the base class, reads the plan's first
 * payment and then its payment list. It appends to all three lists in step, so they share the same
 * dates, and publishes them through the three notifying properties.
 */
using System.Collections;
using System.Collections.Generic;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Reports;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class ZinsTilgungFinanzierungViewModel : FinanzierungsplanBaseViewModel
    {
        /// <summary>
        /// Each series is swapped as a whole list; List&lt;T&gt; raises no events, so only the
        /// setters tell the chart to redraw.
        /// </summary>
        private List<ChartItem> _tilgungData;
        private List<ChartItem> _zinsenData;
        private List<ChartItem> _zahlungData;

        public ZinsTilgungFinanzierungViewModel(IFPlan finanzplan, DialogHelper dialogHelper)
            : base(finanzplan, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = false;
            IsZinstage = false;
            AuswertungsText = "Chart Zins/Tilgung: - " + finanzplan.FPlanBez;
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

        protected override void SetCollection()
        {
            var zahlungData = new List<ChartItem>();
            var tilgungData = new List<ChartItem>();
            var zinsenData = new List<ChartItem>();

            int yy = 0;
            int mm = 0;
            int dd = 0;

            var pay = Finanzplan.GetFPfirstZahlung();

            // The first payment is added whatever its rate, as long as its start value isn't -1.
            if (pay.rFPZahlung.lStart360 != -1)
            {
                FinanzUtils.DecodeIntDate(pay.rFPZahlung.lStart360, out yy, out mm, out dd);
                var dx = FinanzUtils.EncodeDatum(yy, mm, dd);

                // The payment height is rate plus payout, so a rate of 500 with payout 0 gives
                // 500, and a payout of 20,000 with rate 0 gives 20,000; repayment and interest are
                // negated.
                zahlungData.Add(new ChartItem(pay.rFPZahlung.rRate + pay.rFPZahlung.rAuszahlung, dx));
                tilgungData.Add(new ChartItem(-pay.rFPZahlung.rTilg, dx));
                zinsenData.Add(new ChartItem(-pay.rFPZahlung.rZins, dx));
            }

            foreach (TFPZahlung item in (ArrayList) Finanzplan.FinanzPlanLst)
            {
                // List entries whose rate is zero within the EqualsWithDelta tolerance are skipped
                // in all three series, so an entry carrying only a payout never appears from the
                // list.
                if (item.rFPZahlung.rRate.EqualsWithDelta(0.0))
                {
                    continue;
                }

                FinanzUtils.DecodeIntDate(item.rFPZahlung.lStart360, out yy, out mm, out dd);
                var dx = FinanzUtils.EncodeDatum(yy, mm, dd);

                zahlungData.Add(new ChartItem(item.rFPZahlung.rRate + item.rFPZahlung.rAuszahlung, dx));
                tilgungData.Add(new ChartItem(-item.rFPZahlung.rTilg, dx));
                zinsenData.Add(new ChartItem(-item.rFPZahlung.rZins, dx));
            }

            // Assigned in this order, so ZahlungData is notified first and ZinsenData last.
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
    }
}
