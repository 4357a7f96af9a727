/*
 * Computes Bereitstellungszinsen and a partial-payout surcharge per TBereitstellung row and keeps
 * a trailing "gesamt" row with the column totals. The constructor appends that row to the
 * collection it is given, which Data keeps as the same instance, sets both rates with busy on and
 * then calculates once. After that, each rate change recalculates every row.
 */
using Rendazo.ApplicationModel;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using System;
using System.Collections.ObjectModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class BereitstellungszinsenViewModel : DialogBaseViewModel
    {
        public BereitstellungszinsenViewModel(ObservableCollection<TBereitstellung> bzinsLst, double bzins, double tzus)
        {
            Data = bzinsLst;

            var w = new TBereitstellung((TBereitstellung)null);
            w.AusZDateStr = "gesamt";
            Data.Add(w);

            // Keeps the two setters from recalculating while both rates are assigned, so the plan
            // is computed once with both set.
            busy = true;
            Bereitstellungszinsen = bzins;
            Teilauszahlungszuschlag = tzus;
            busy = false;

            CalcZinsPlan();
        }

        #region props

        private bool busy;

        private double _bereitstellungszinsen;

        public double Bereitstellungszinsen
        {
            get
            {
                return _bereitstellungszinsen;
            }

            set
            {
                _bereitstellungszinsen = value;
                CalcZinsPlan();
            }
        }

        private double _teilauszahlungszuschlag;

        public double Teilauszahlungszuschlag
        {
            get
            {
                return _teilauszahlungszuschlag;
            }

            set
            {
                _teilauszahlungszuschlag = value;
                CalcZinsPlan();
            }
        }

        public ObservableCollection<TBereitstellung> Data { get; set; }

        #endregion props

        #region methods

        public double Rund100(double Zahl)
        {
            try
            {
                // Rounds to two decimals with Math.Round's default midpoint rounding to even:
                // 12.3456 gives 12.35.
                return Math.Round(Zahl * 100) / 100;
            }
            catch
            {
                return Zahl;
            }
        }

        private void CalcZinsPlan()
        {
            if (busy)
            {
                return;
            }
            double s1 = 0;
            double s2 = 0;
            double s3 = 0;

            // Count - 1 leaves out the trailing total row; the constructor's Add ensures that row
            // exists, so Data is never empty here.
            for (int i = 0; i < Data.Count - 1; i++)
            {
                var w = Data[i];
                // Interest per row over a 360-day year with the rate in percent: 100000 for 30
                // days at 3 gives 100000 × 30 × 3 / 36000 = 250.
                w.BZinsen = Rund100(w.AusZSum * w.BZinsTage * Bereitstellungszinsen / 36000);
                // The surcharge ignores the days: 100000 at 0.25 gives 250.
                w.TZuschlag = Rund100(w.AusZSum * Teilauszahlungszuschlag / 100);
                s1 = s1 + w.BZinsen;
                s2 = s2 + w.AusZSum;
                s3 = s3 + w.TZuschlag;
            }
            Data[Data.Count - 1].AusZSum = s2;
            Data[Data.Count - 1].BZinsen = s1;
            Data[Data.Count - 1].TZuschlag = s3;
        }

        #endregion methods
    }
}
