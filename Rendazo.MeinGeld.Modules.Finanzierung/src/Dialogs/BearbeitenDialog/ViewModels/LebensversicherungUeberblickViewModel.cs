/*
 * Computes the "Überblick" figures of a LebensversicherungViewModel from its IKreditLebenObject,
 * reading three parts: LVKredit, LVBeitraege and LVPlan. The constructor loads Data's values,
 * takes KreditLebenObject as LebenObject and runs FillValues once. FillValues rebuilds the object
 * and the credit plan, then fills Beitragssumme, Barwert, the summary totals, the rates,
 * Zinsfestschreibung, Restlaufzeit, Rendite, Mischeffektivzins and Kreditzinsen. Start and Ende
 * come from LebenData, and exceptions are logged rather than propagated.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using System;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
    public class LebensversicherungUeberblickViewModel : UeberblickBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Each setter below stores its value and raises OnPropertyChanged with its own name on
        /// every write, with no equality check.
        /// </summary>
        private double _nombetr;
        private double _gesAuszahlung;
        private double _gesAufwand;
        private double _kreditzinsen;
        private double _beitragssumme;
        private double _disagioUGebuehren;
        private double _barwert;
        private double _mischeffektivzins;
        private double _nominalzins;
        private double _rendite;
        private TBuchungsIntervall _rateIntervall;
        private double _rate;
        private int _zinsfestschreibung;
        private double _restlaufzeit;
        private double _zinsNachZinsfestschreibung;
        private double _rateNachzinsfestschreibung;

        #endregion

        #region Properties

        public LebensversicherungViewModel Data { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// GetValues runs before Data and LebenObject are taken, and LebenObject must be set before
        /// FillValues dereferences it. ShowInfo is assigned last, and unlike the Hypo overviews,
        /// showInfo false hides nothing on Data.
        /// </summary>
        public LebensversicherungUeberblickViewModel(LebensversicherungViewModel data, bool showInfo = true) : base("Überblick")
        {
            HasDetails = true;
            data.GetValues();
            Data = data;
            LebenObject = Data.KreditLebenObject;
            FillValues();
            ShowInfo = showInfo;
        }

        #endregion

        #region Methoden

        public IKreditLebenObject LebenObject { get; set; }

        public double NomBetr
        {
            get { return _nombetr; }
            set
            {
                _nombetr = value;
                OnPropertyChanged(nameof(NomBetr));
            }
        }

        public double GesAuszahlung
        {
            get { return _gesAuszahlung; }
            set
            {
                _gesAuszahlung = value;
                OnPropertyChanged(nameof(GesAuszahlung));
            }
        }

        public double GesAufwand
        {
            get { return _gesAufwand; }
            set
            {
                _gesAufwand = value;
                OnPropertyChanged(nameof(GesAufwand));
            }
        }

        public double Kreditzinsen
        {
            get { return _kreditzinsen; }
            set
            {
                _kreditzinsen = value;
                OnPropertyChanged(nameof(Kreditzinsen));
            }
        }

        public double Beitragssumme
        {
            get { return _beitragssumme; }
            set
            {
                _beitragssumme = value;
                OnPropertyChanged(nameof(Beitragssumme));
            }
        }

        public double DisagioUGebuehren
        {
            get { return _disagioUGebuehren; }
            set
            {
                _disagioUGebuehren = value;
                OnPropertyChanged(nameof(DisagioUGebuehren));
            }
        }

        public double Barwert
        {
            get { return _barwert; }
            set
            {
                _barwert = value;
                OnPropertyChanged(nameof(Barwert));
            }
        }

        public double Mischeffektivzins
        {
            get { return _mischeffektivzins; }
            set
            {
                _mischeffektivzins = value;
                OnPropertyChanged(nameof(Mischeffektivzins));
            }
        }

        public double Nominalzins
        {
            get { return _nominalzins; }
            set
            {
                _nominalzins = value;
                OnPropertyChanged(nameof(Nominalzins));
            }
        }

        public double Rendite
        {
            get { return _rendite; }
            set
            {
                _rendite = value;
                OnPropertyChanged(nameof(Rendite));
            }
        }

        public TBuchungsIntervall RateIntervall
        {
            get { return _rateIntervall; }
            set
            {
                _rateIntervall = value;
                OnPropertyChanged(nameof(RateIntervall));
            }
        }

        public double Rate
        {
            get { return _rate; }
            set
            {
                _rate = value;
                OnPropertyChanged(nameof(Rate));
            }
        }

        public int Zinsfestschreibung
        {
            get { return _zinsfestschreibung; }
            set
            {
                _zinsfestschreibung = value;
                OnPropertyChanged(nameof(Zinsfestschreibung));
            }
        }

        /// <summary>
        /// Holds a whole number, the clamped integer result computed in FillValues.
        /// </summary>
        public double Restlaufzeit
        {
            get { return _restlaufzeit; }
            set
            {
                _restlaufzeit = value;
                OnPropertyChanged(nameof(Restlaufzeit));
            }
        }

        public double ZinsNachZinsfestschreibung
        {
            get { return _zinsNachZinsfestschreibung; }
            set
            {
                _zinsNachZinsfestschreibung = value;
                OnPropertyChanged(nameof(ZinsNachZinsfestschreibung));
            }
        }

        public double RateNachzinsfestschreibung
        {
            get { return _rateNachzinsfestschreibung; }
            set
            {
                _rateNachzinsfestschreibung = value;
                OnPropertyChanged(nameof(RateNachzinsfestschreibung));
            }
        }

        public void FillValues()
        {
            // All locals start at zero or empty because they are passed by ref, which C# requires
            // to be definitely assigned.
            double vBarwert = 0.00;
            double vGesAufwand = 0.0;
            double vGesFTilg = 0.0;
            double vGesKZins = 0.0, vGesKGeb = 0.0, vGesKSTilg = 0.0;
            double vGesKTilg = 0.0;
            double vGesAuszahlung = 0.0;
            string vRestsculdDatum = "", vEndDatum = "";
            double currentRate = 0.0;
            double rateNachZF = 0.0;

            try
            {
                // Both builds run before PlanLst and the summaries are read; BuildPlan is called
                // with 600.
                LebenObject.BuildHypos();
                LebenObject.LVKredit.BuildPlan(600);

                //LebenObject.LVKredit.PlanLst has to have at least the repayment
                var lastTilgungsZahlung = ((TZahlung)LebenObject.LVKredit.PlanLst[LebenObject.LVKredit.PlanLst.Count - 1]).rZahlung;

                // vGesAufwand is passed by ref to three calls: here, to LVPlan.GetSummary and to
                // LVKredit.GetGesZahlung. Beitragssumme must therefore be read at once, and
                // GesAufwand right after GetSummary.
                LebenObject.LVBeitraege.GetGesZahlung(ref vGesAufwand, ref vGesKGeb, ref vGesKZins, ref vGesKSTilg);
                Beitragssumme = vGesAufwand;

                // Barwert auf Tag des Kredits
                vBarwert = LebenObject.LVPlan.CalcBarwert(FinanzGlobals.GlobalBarZins);
                Barwert = vBarwert;

              
                // Of the two date strings only vEndDatum is used, for Restlaufzeit, because Start
                // and Ende come from LebenData.
                LebenObject.LVPlan.GetSummary(ref vGesAuszahlung, ref vGesAufwand, ref vGesKGeb, ref vGesKZins, ref vGesFTilg, ref vGesKTilg, ref vRestsculdDatum, ref vEndDatum);
                Start = LebenObject.LebenData.DatumAuszahlung;
                Ende = LebenObject.LebenData.DatumVertragEnde;

                // The payout's sign is flipped, so -100000 shows as 100000 and a positive total
                // would show as negative.
                GesAuszahlung = -vGesAuszahlung;


                NomBetr = LebenObject.LebenData.NominalBetrag;

                // Math.Abs drops the sign, so -1500 and 1500 both show as 1500.
                DisagioUGebuehren= Math.Abs(vGesFTilg);


                GesAufwand = vGesAufwand;
                              

                // One call yields the current rate and the rate after the fixed period, kept in
                // separate variables.
                LebenObject.LVKredit.ZinsRateVor_NachBindung(ref currentRate, ref rateNachZF);
                Rate = currentRate;
                RateNachzinsfestschreibung = rateNachZF;
                ZinsNachZinsfestschreibung = LebenObject.LebenData.ZinsNachFest;

                Nominalzins = LebenObject.LebenData.NominalZins;

                // Integer division by 30 truncates: 3600 gives 120 and 3650 gives 121.
                Zinsfestschreibung= LebenObject.LebenData.ZinsFestSchreibung / 30;


                // The end value minus ZinsFestSchreibung minus the payout date, divided by 30:
                // 9000 − 3600 − 3000 = 2400 gives 80. C# truncates toward zero, so −20 already
                // yields 0. The clamp catches differences of −30 or less; for example, −600 gives
                // −20, which becomes 0.
                int permonths = (FinanzUtils.DateStrToInt(vEndDatum) - LebenObject.LebenData.ZinsFestSchreibung - FinanzUtils.DateToInt(LebenObject.LebenData.DatumAuszahlung)) / 30;
                if (permonths < 0) permonths = 0;
                Restlaufzeit = permonths;

                // Rendite is the Effz of LVBeitraege with the global flags, while
                // Mischeffektivzins below comes from LVPlan instead.
                Rendite = LebenObject.LVBeitraege.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);

                Mischeffektivzins  = LebenObject.LVPlan.CalcMischEffz();

                // The four totals are passed by ref again after Beitragssumme and GesAufwand were
                // read. Only vGesKZins is used afterwards, as an absolute value.
                LebenObject.LVKredit.GetGesZahlung(ref vGesAufwand, ref vGesKGeb, ref vGesKZins, ref vGesKSTilg);

                Kreditzinsen = Math.Abs(vGesKZins);
            }


            catch (Exception e)
            {
                // Failures are logged and swallowed, so the constructor still completes.
                // Properties set before the failure keep their new values, and later ones keep
                // their old values.
                DefaultLogging.Log(e);
            }
        }



        #endregion
    }
}
