/*
 * Computes the loan amount that a given yearly payment pays off over a given term at a given
 * nominal interest rate, using the annuity formula. Each input setter (term, month/year unit,
 * interest rate, payment) reruns CalcBetrag. CalcBetrag writes the loan amount, the initial
 * repayment percentage and OkEnabel. RateProJahrCommand lets the payment be edited in a dialog
 * from DialogHelper, and its result comes back through the same setter.
 */
namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
    using Rendazo.MeinGeld.Services.Base.BaseViewModel;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.Utils.Classes.Extensions;
    using Microsoft.Practices.Prism.Commands;
    using System;

    public class NominalbetragBearbeitenViewModel : DialogBaseViewModel
    {
        private readonly DialogHelper _dialogHelper;

        /// <summary>
        /// While true, CalcBetrag returns at once, so the constructor's property assignments don't
        /// each start a calculation on half-set inputs.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Intermediate results of the last CalcBetrag run: p the interest percent, i the initial
        /// repayment percent, A the yearly payment, G the loan amount.
        /// </summary>
        private double p;
        private double i;
        private double A;
        private double G;

        private int _laufzeit;
        private MonatJahr _monatJahrType;
        private double _nominalzins;
        private double _rateProJahr;
        private double? _nominalbetrag;
        private double _anfangstilgung;
        private bool _okenabel;

        public DelegateCommand<object> RateProJahrCommand { get; set; }

        public NominalbetragBearbeitenViewModel(DialogHelper dialogHelper, double zins, double rate, double tilg)
        {
            this.busy = true;

            this._dialogHelper = dialogHelper;

            this.RateProJahrCommand = new DelegateCommand<object>(this.RateProJahr_Execute);

            this.Anfangstilgung = rate;
            this.Nominalzins = zins;
            this.RateProJahr = rate;
            this.Laufzeit = 8;
            this.MonatJahrType = MonatJahr.Jahr;

            this.busy = false;

            // This single call, made once busy is cleared, computes from the full set of initial
            // inputs.
            this.CalcBetrag();
        }

        public int Laufzeit
        {
            get { return _laufzeit; }
            set
            {
                _laufzeit = value;
                OnPropertyChanged("Laufzeit");
                this.CalcBetrag();
            }
        }

        public MonatJahr MonatJahrType
        {
            get { return _monatJahrType; }
            set
            {
                _monatJahrType = value;
                OnPropertyChanged("MonatJahrType");
                this.CalcBetrag();
            }
        }

        public double Nominalzins
        {
            get { return _nominalzins; }
            set
            {
                _nominalzins = value;
                OnPropertyChanged("Nominalzins");
                this.CalcBetrag();
            }
        }

        public double RateProJahr
        {
            get { return _rateProJahr; }
            set
            {
                _rateProJahr = value;
                OnPropertyChanged("RateProJahr");
                this.CalcBetrag();
            }
        }

        /// <summary>
        /// Nominalbetrag and Anfangstilgung are outputs of CalcBetrag, and their setters do not
        /// trigger a recalculation.
        /// </summary>
        public double? Nominalbetrag
        {
            get { return _nominalbetrag; }
            set
            {
                _nominalbetrag = value;
                OnPropertyChanged("Nominalbetrag");
            }
        }

        public double Anfangstilgung
        {
            get { return _anfangstilgung; }
            set
            {
                _anfangstilgung = value;
                OnPropertyChanged("Anfangstilgung");
            }
        }

        /// <summary>
        /// A null result from the dialog leaves the payment unchanged; otherwise the RateProJahr
        /// setter stores it and recomputes.
        /// </summary>
        private void RateProJahr_Execute(object obj)
        {
            double? d;
            d = this._dialogHelper.ShowRateIntervallDialog(this.RateProJahr, 0);
            if (d.HasValue)
                this.RateProJahr = d.Value;
        }

        /// <summary>
        /// Annuity formula: i is the repayment percent that clears the loan in N years, and i+p is
        /// the yearly payment as a percent of the loan.
        /// </summary>
        private void CalcBetrag()
        {
            if (this.busy)
            {
                return;
            }

            this.p = this.Nominalzins;

            double q, N = this.Laufzeit;
            this.A = this.RateProJahr;

            // If the rate or the term counts as zero under EqualsWithDelta, OK is disabled and the
            // previous amount stays shown.
            if (this.p.EqualsWithDelta(0) || N.EqualsWithDelta(0))
            {
                OkEnabel = false;
                return;
            }
            // A term given in months is turned into years, so 96 months gives N = 8.
            if (this.MonatJahrType == MonatJahr.Monat)
            //N in Monaten
            {
                N /= 12.0;
            }
            // Example: p=5 and N=8 give q^8≈1.4775 and i≈5/0.4775≈10.47; with A=1000,
            // G≈100000/15.47≈6463.
            q = 1.0 + this.p / 100.0;
            this.i = p / (Math.Pow(q, N) - 1.0);
            this.G = 100.0 * A / (i + p);
            Nominalbetrag = G;
            Anfangstilgung = i;
            OkEnabel = true;
        }

        /// <summary>
        /// Set false when the rate or term is zero and true after a successful calculation.
        /// </summary>
        public bool OkEnabel
        {
            get { return _okenabel; }
            set
            {
                _okenabel = value;
                this.OnPropertyChanged("OkEnabel");
            }
        }
    }
}
