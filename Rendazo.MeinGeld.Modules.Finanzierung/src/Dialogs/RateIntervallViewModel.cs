/*
 * Keeps a yearly rate and a per-interval rate in step, using a payments-per-year factor chosen by
 * the booking interval, and blocks OK while the yearly rate is below a minimum. Each rate setter
 * stores its value, raises the change, and then sets the partner property, unless its own guard
 * flag is up. Before it sets the partner, it raises the partner's guard, so the partner does not
 * write back. Changing Intervall swaps the factor and recomputes the per-interval rate, while the
 * yearly rate stays fixed.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Hinweise;
using System.Globalization;
using System.Windows;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class RateIntervallViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// Number of payments per year; divides the yearly rate. 1 matches the yearly interval
        /// set in the constructor.
        /// </summary>
        private int FFaktor = 1;
        /// <summary>
        /// Lower bound for RateProJahr, checked only in Ok_Execute.
        /// </summary>
        private readonly double MinValue;
        public RateIntervallViewModel(double oldvalue, double minvalue)
        {
            // This runs the Intervall setter before the guards are raised. With FFaktor 1 and a
            // yearly rate of 0, its only effect is to set RateProMonat to 0.
            Intervall = TBuchungsIntervall.Jaehrlich;
            // Both guard flags are raised so the two initial assignments do not recompute each
            // other; the per-interval value is set explicitly from oldvalue / FFaktor.
            _rateProJahrTag = true;
            _rateProMonatTag = true;
            MinValue = minvalue;
            RateProJahr = oldvalue;
            RateProMonat = oldvalue / FFaktor;
            _rateProJahrTag = false;
            _rateProMonatTag = false;
        }

        #region RateProJahr

        private bool _rateProJahrTag;
        private double _rateProJahr;

        public double RateProJahr
        {
            get => _rateProJahr;
            set
            {
                // The change is raised before the guard check, so the view sees the new value even
                // when the partner update is skipped.
                _rateProJahr = value;
                OnPropertyChanged();
                if (_rateProJahrTag)
                {
                    return;
                }

                // Example: with FFaktor 12, a yearly rate of 1200 gives a per-interval rate of
                // 100.
                _rateProMonatTag = true;
                RateProMonat = _rateProJahr / FFaktor;
                _rateProMonatTag = false;
            }
        }


        #endregion


        #region RateProMonat

        private bool _rateProMonatTag;
        private double _rateProMonat;

        public double RateProMonat
        {
            get => _rateProMonat;
            set
            {
                _rateProMonat = value;
                OnPropertyChanged(nameof(RateProMonat));
                if (_rateProMonatTag)
                {
                    return;
                }

                _rateProJahrTag = true;
                // Example: with Quartal (FFaktor 4), a per-interval rate of 250 gives a yearly
                // rate of 1000.
                RateProJahr = _rateProMonat * FFaktor;
                _rateProJahrTag = false;
            }
        }

        #endregion

        #region Intervall

        private bool _intervallTag;
        private TBuchungsIntervall _intervall;

        public TBuchungsIntervall Intervall
        {
            get => _intervall;
            set
            {
                _intervall = value;

                OnPropertyChanged(nameof(Intervall));
                if (_intervallTag)
                {
                    return;
                }
                // There is no default branch, so an interval not listed here keeps the previous
                // FFaktor.
                switch (_intervall)
                {
                    case TBuchungsIntervall.Jaehrlich:
                        FFaktor = 1;
                        break;
                    case TBuchungsIntervall.HalbJaehrlich:
                        FFaktor = 2;
                        break;
                    case TBuchungsIntervall.Quartal:
                        FFaktor = 4;
                        break;
                    case TBuchungsIntervall.Monat14Tage:
                        FFaktor = 6;
                        break;
                    case TBuchungsIntervall.Monatlich:
                        FFaktor = 12;
                        break;
                }

                // The yearly rate is kept and only the per-interval rate follows. Example: 1200
                // yearly switched to HalbJaehrlich gives 600.
                _rateProMonatTag = true;
                RateProMonat = RateProJahr / FFaktor;
                _rateProMonatTag = false;
            }
        }
        #endregion

        public override void Ok_Execute(Window obj)
        {
            // Only the yearly value is checked. The notice shows MinValue formatted with the
            // current culture; under a German culture, 1234.5 appears as "1.234,50 €".
            if (RateProJahr < MinValue)
            {
                HinweisProvider.Show(HinweisKonstanten.HMindestRate, MinValue.ToString("#,##0.00 €", CultureInfo.CurrentCulture));
                return;
            }

            // Reached only when the minimum check passes; the return above keeps the dialog's base
            // OK handling from running.
            base.Ok_Execute(obj);
        }
    }
}
