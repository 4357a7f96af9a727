/*
 * Shows the remaining debt of a loan plan, together with the payment, interest and repayment
 * totals, at a date the user picks. That date is clamped between the start dates of the plan's
 * first and last entries. The constructor sets the bounds only when the plan has more than one
 * entry, and it holds the busy flag while doing so. After that, every change to Datum recomputes
 * the figures through GetRestSchuld. A static counter is raised once for each dialog built with
 * such a plan and reset when the dialog closes.
 */
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using System;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class RestschuldAmViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// GetRestSchuld does nothing while this is set. If the plan has fewer than two entries, it
        /// stays set and no figures are ever computed.
        /// </summary>
        private bool busy;
        private IHypo aHypo;

        public RestschuldAmViewModel(IHypo value, DateTime aDate)
        {
            busy = true;
            aHypo = value;

            if (aHypo.PlanLst is not null && aHypo.PlanLst.Count > 1)
            {
                int bisdat360Min = ((TZahlung) aHypo.PlanLst[0]).rZahlung.lStart360;
                // Setting DatumMin while _datum is still default moves Datum around inside the
                // setters. The later assignment of aDate overrides these interim values.
                DatumMin = bisdat360Min.IntDateToDateTime();

                int bisdat360Max = ((TZahlung) aHypo.PlanLst[(aHypo.PlanLst.Count) - 1]).rZahlung.lStart360;
                DatumMax = bisdat360Max.IntDateToDateTime();
                // An aDate outside the range is clamped to the nearest bound.
                Datum = aDate;
                busy = false;
                // Datum's setter ran GetRestSchuld while busy was still true, so the first
                // computation is started here, after the flag is cleared.
                GetRestSchuld();
                Counter++;
            }

        }

        /// <summary>
        /// Static and shared by every instance: the constructor raises it and any closing instance
        /// resets it to 0.
        /// </summary>
        public static int Counter { get; set; }

        private void GetRestSchuld()
        {
            if (busy)
            {
                return;
            }

            if (aHypo.PlanLst.Count == 0)
            {
                return;
            }

            double nbetr;
            double betr, rate, zins, tilg;
            rate = zins = tilg = nbetr = betr = 0;

            // The sign of GetRestschuld's result is flipped; for example, -50000 is shown as
            // 50000.
            nbetr = -aHypo.GetRestschuld(Datum.DateToInt());
            // The four totals are filled by ref from 0 for the chosen date; betr is read but not
            // displayed.
            aHypo.GetGesZahlungAT(Datum.DateToInt(), ref rate, ref tilg, ref zins, ref betr);

            Restschuld = nbetr;
            Zahlung = rate;
            Zinsen = zins;
            Tilgung = tilg;
        }

        #region DatumMin

        private DateTime _datumMin;

        public DateTime DatumMin
        {
            get => _datumMin;
            set
            {
                // An equal value returns at once, so Datum is not re-checked against the bound.
                if (_datumMin == value)
                {
                    return;
                }

                _datumMin = value;
                // Neither bound setter raises a change itself; only a clamped Datum notifies the
                // view.
                if (_datum < _datumMin)
                {
                    Datum = _datumMin;
                }
            }
        }

        #endregion
        #region DatumMax

        private DateTime _datumMax;

        public DateTime DatumMax
        {
            get => _datumMax;
            set
            {
                if (_datumMax == value)
                {
                    return;
                }

                _datumMax = value;
                if (_datum > _datumMax)
                {
                    Datum = _datumMax;
                }
            }
        }

        #endregion

        #region Datum

        private DateTime _datum;

        public DateTime Datum
        {
            get => _datum;
            set
            {
                if (value == _datum)
                {
                    return;
                }

                _datum = value;
                // The equality check above compares the raw value, so a value that clamps to the
                // current date still raises a change and recomputes.
                if (_datum < _datumMin)
                {
                    _datum = _datumMin;
                }

                if (_datum > _datumMax)
                {
                    _datum = _datumMax;
                }

                OnPropertyChanged(nameof(Datum));
                GetRestSchuld();
            }
        }

        #endregion

        #region Restschuld

        private double _restschuld;

        public double Restschuld
        {
            get => _restschuld;
            set
            {
                _restschuld = value;
                OnPropertyChanged(nameof(Restschuld));
            }
        }

        #endregion

        #region Zinsen

        private double _zinsen;

        public double Zinsen
        {
            get => _zinsen;
            set
            {
                _zinsen = value;
                OnPropertyChanged(nameof(Zinsen));
            }
        }

        #endregion

        #region Tilgung

        private double _tilgung;

        public double Tilgung
        {
            get => _tilgung;
            set
            {
                _tilgung = value;
                OnPropertyChanged(nameof(Tilgung));
            }
        }

        #endregion
        #region Zahlung

        private double _zahlung;

        public double Zahlung
        {
            get => _zahlung;
            set
            {
                _zahlung = value;
                OnPropertyChanged(nameof(Zahlung));
            }
        }

        #endregion

        public override bool OnClosing(bool? result)
        {
            // Resets the counter shared by all instances.
            Counter = 0;
            return base.OnClosing(result);
        }

    }
}
