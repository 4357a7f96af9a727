/*
 * Compares a long-running loan (L) with a short-running loan (K) that is followed by a follow-on
 * loan (A), and searches for the follow-on nominal rate at which both paths end with matching
 * debt, shown as KritischerZins. L and K share one amount and one total annual percentage, and K's
 * initial repayment is derived from the other inputs. Every edit to an input recomputes the annual
 * and monthly rates and sets all results to -1 until Berechnen runs CalcZinswaage. That method
 * runs the long, short and follow-on calculations in order, and each step reads the rs_* and
 * end-date fields left by the step before it. A single busy flag keeps the setters that update
 * each other from recursing.
 */
using System.Windows;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;
using System;
using System.Windows.Input;
using Rendazo.MeinGeld.Services.Base.Enums;
using Microsoft.Practices.Prism.Commands;

using IHypo = Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.IHypo;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class KritischerZinsViewModel : DialogBaseViewModel
    {
        #region Fields

        private readonly DialogHelper _dialogHelper;

        /// <summary>
        /// The three loan objects are reused across runs and cleared at the start of each
        /// calculation.
        /// </summary>
        private IHypo long_hypo, short_hypo, anschluss_hypo;
        private double rs_long, rs_short, rs_long_short, rs_anschluss, rate_long, rate_short, rate_anschluss;
        private DateTime ende_date_long, ende_date_short;
        /// <summary>
        /// Shared guard for the amount mirroring, Check_zfest, Check_nomz and Calc_rate; while it
        /// is set, each of these skips its work.
        /// </summary>
        private bool busy;
        #endregion

        #region Constructors
        public KritischerZinsViewModel(DialogHelper dialogHelper, double nom, double zins, double tilg, double zins2, int zfest)
        {
            _dialogHelper = dialogHelper;
            ZinsfestschreibungLCommand = new DelegateCommand<object>(ZinsfestschreibungL_Execute);
            ZinsfestschreibungKCommand = new DelegateCommand<object>(ZinsfestschreibungK_Execute);
            BerechnenCommand = new DelegateCommand<object>(Berechnen_Execute);
            long_hypo = new Hypo("Langläufer");
            short_hypo = new Hypo("Kurzläufer");
            anschluss_hypo = new Hypo("Anschlußdarlehen");
            // Setters run in this order and each one resets the results; setting the L amount also
            // copies it to the K amount.
            if (nom > 0) NominalbetragL = nom;
            if (zins > 0) NominalzinsL = zins;
            if(tilg > 0) AnfangstilgungL = tilg;
            if (zfest > 0) 
            {
                ZinsfestschreibungL = zfest;
                // K's fixed-rate period starts at half of L's, using integer division, so 121
                // months gives 60.
                ZinsfestschreibungK = zfest / 2;
            }
            if(zins2 > 0) NominalzinsK = zins2;

        }

        #endregion

        #region Commands

        public DelegateCommand<object> ZinsfestschreibungLCommand { get; set; }
        public DelegateCommand<object> ZinsfestschreibungKCommand { get; set; }
        public DelegateCommand<object> BerechnenCommand { get; set; }

        #endregion

        #region Properties

        private double _nominalbetragL;
        public double NominalbetragL
        {
            get { return _nominalbetragL; }
            set
            {
                _nominalbetragL = value;
                // Copies the amount to the K loan; busy stops the K setter from copying it back.
                if (!busy)
                {
                    busy = true;
                    NominalbetragK = value;
                    busy = false;
                }
                // Calc_rate returns at once while busy is set, for example when this setter is
                // reached from the K amount setter.
                Calc_rate();
                ResetResult();
                OnPropertyChanged();
            }
        }

        private double _nominalbetragK;
        public double NominalbetragK
        {
            get { return _nominalbetragK; }
            set
            {
                _nominalbetragK = value;
                if (!busy)
                {
                    busy = true;
                    NominalbetragL = value;
                    busy = false;
                }
                OnPropertyChanged();
            }
        }

        private double _nominalbetragA;
        public double NominalbetragA
        {
            get { return _nominalbetragA; }
            set
            {
                _nominalbetragA = value;
                OnPropertyChanged();
            }
        }

        private void Check_zfest()
        {
            if (busy) return;

            busy = true;
            
            // Caps K's fixed-rate period at L's, for example L = 120 and K = 150 gives K = 120;
            // busy keeps the nested K setter from running the check again.
            if (_zinsfestschreibungK > _zinsfestschreibungL) ZinsfestschreibungK = _zinsfestschreibungL;
            
            busy = false;
        }

        private int _zinsfestschreibungL;
        public int ZinsfestschreibungL
        {
            get { return _zinsfestschreibungL; }
            set
            {
                _zinsfestschreibungL = value;
                Check_zfest();
                ResetResult();
                OnPropertyChanged();
            }
        }

        private int _zinsfestschreibungK;
        public int ZinsfestschreibungK
        {
            get { return _zinsfestschreibungK; }
            set
            {
                _zinsfestschreibungK = value;
                Check_zfest();
                ResetResult();
                OnPropertyChanged();
            }
        }

        private int _zinsfestschreibungA;
        public int ZinsfestschreibungA
        {
            get { return _zinsfestschreibungA; }
            set
            {
                _zinsfestschreibungA = value;
                OnPropertyChanged();
            }
        }

        private void Check_nomz()
        {
            if (busy) return;
            busy = true;
            
            // K's rate may not exceed L's full annual percentage; for example, with L at 3 %
            // interest plus 2 % repayment, a K rate of 6 % is reset to 3 %.
            if (_nominalzinsK > _nominalzinsL + _anfangstilgungL) NominalzinsK = _nominalzinsL;
            
            busy = false;
        }

        private void Calc_rate()
        {
            if (busy) return;
            busy = true;
            // Chooses K's initial repayment so both loans pay the same total percentage, for
            // example 3 + 2 − 2 = 3 % when K's rate is 2 %; the AnfangstilgungK setter also resets
            // the results.
            AnfangstilgungK = _nominalzinsL + _anfangstilgungL - _nominalzinsK;
            // Annual payment is amount / 100 × (rate + repayment), for example 200000 at 5 % gives
            // 10000 a year and 833.33 a month.
            double rateL = (_nominalbetragL / 100) * (_nominalzinsL + _anfangstilgungL);
            double rateK = (_nominalbetragK / 100) * (_nominalzinsK + _anfangstilgungK);
            RateProJahrL = rateL;
            RateProMonatL = rateL / 12;

            RateProJahrK = rateK;
            RateProMonatK = rateK / 12;
            busy = false;
        }

        private double _nominalzinsL;
        public double NominalzinsL
        {
            get { return _nominalzinsL; }
            set
            {
                _nominalzinsL = value;
                Check_nomz();
                Calc_rate();
                ResetResult();
                OnPropertyChanged();
            }
        }

        private double _nominalzinsK;
        public double NominalzinsK
        {
            get { return _nominalzinsK; }
            set
            {
                _nominalzinsK = value;
                Check_nomz();
                Calc_rate();
                ResetResult();
                OnPropertyChanged();
            }
        }

        private double _anfangstilgungL;
        public double AnfangstilgungL
        {
            get { return _anfangstilgungL; }
            set
            {
                _anfangstilgungL = value;
                Calc_rate();
                ResetResult();
                OnPropertyChanged();
            }
        }

        private double _anfangstilgungK;
        public double AnfangstilgungK
        {
            get { return _anfangstilgungK; }
            set
            {
                _anfangstilgungK = value;
                ResetResult();
                OnPropertyChanged();
            }
        }

        private double _anfangstilgungA;
        public double AnfangstilgungA
        {
            get { return _anfangstilgungA; }
            set
            {
                _anfangstilgungA = value;
                OnPropertyChanged();
            }
        }

        private double _rateProJahrL = 0;
        public double RateProJahrL
        {
            get { return _rateProJahrL; }
            set
            {
                _rateProJahrL = value;
                OnPropertyChanged();
            }
        }

        private double _rateProJahrK = 0;
        public double RateProJahrK
        {
            get { return _rateProJahrK; }
            set
            {
                _rateProJahrK = value;
                OnPropertyChanged();
            }
        }

        private double _rateProJahrA = 0;
        public double RateProJahrA
        {
            get { return _rateProJahrA; }
            set
            {
                _rateProJahrA = value;
                OnPropertyChanged();
            }
        }

        private double _rateProMonatL = 0;
        public double RateProMonatL
        {
            get { return _rateProMonatL; }
            set
            {
                _rateProMonatL = value;
                OnPropertyChanged();
            }
        }

        private double _rateProMonatK = 0;
        public double RateProMonatK
        {
            get { return _rateProMonatK; }
            set
            {
                _rateProMonatK = value;
                OnPropertyChanged();
            }
        }

        private double _rateProMonatA = 0;
        public double RateProMonatA
        {
            get { return _rateProMonatA; }
            set
            {
                _rateProMonatA = value;
                OnPropertyChanged();
            }
        }

        private double _restschuldL;
        public double RestschuldL
        {
            get { return _restschuldL; }
            set
            {
                _restschuldL = value;
                OnPropertyChanged();
            }
        }

        private double _restschuldK = 0;
        public double RestschuldK
        {
            get { return _restschuldK; }
            set
            {
                _restschuldK = value;
                OnPropertyChanged();
            }
        }

        private double _restschuldA = 0;
        public double RestschuldA
        {
            get { return _restschuldA; }
            set
            {
                _restschuldA = value;
                OnPropertyChanged();
            }
        }

        private double _kritischerZins = 0;
        public double KritischerZins
        {
            get { return _kritischerZins; }
            set
            {
                _kritischerZins = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Command behavior

        private void ZinsfestschreibungL_Execute(object obj)
        {
            var zust = DateTime.Today;
            // Opens the years-and-months dialog with the current months and today as the earliest
            // date; zust is passed by reference but is not read afterwards.
            var result = _dialogHelper.ShowJahrInMonateDialog(ZinsfestschreibungL, DateTime.Today, ref zust);
            // A null result leaves the period unchanged.
            if (result == null) return;
            ZinsfestschreibungL = (int)result;
            return;
        }

        private void ZinsfestschreibungK_Execute(object obj)
        {
            var zust = DateTime.Today;
            var result = _dialogHelper.ShowJahrInMonateDialog(ZinsfestschreibungK, DateTime.Today, ref zust);
            if (result == null) return;
            ZinsfestschreibungK = (int)result;
            return;
        }

        private void Berechnen_Execute(object obj)
        {
                CalcZinswaage();
         }

        #endregion

        #region Help methodes

        private void CalcZinswaage()
        {
            Mouse.SetCursor(Cursors.Wait);
            CalcLongHypo();
            CalcShortHypo();
            // The follow-on loan is only calculated when the short loan's payoff value from
            // GetAbloeseRate is greater than the long loan's; otherwise the A results stay at
            // their reset values.
            if (rs_short > rs_long)
            {
                CalcAnschlussHypo();
            }
            Mouse.SetCursor(Cursors.Arrow);
        }

        private void CalcLongHypo()
        {
            DateTime zustdate, zust2;
            var fint = 0;    //enddatum der Hypothek
            var rsi = 0;    //rest zum ablosedatum Short

            rate_long = (_nominalbetragL / 100) * (_nominalzinsL + _anfangstilgungL);
            // Both loans use the same fixed reference dates: interest and amount are booked on
            // zustdate, and the initial repayment and rate consolidation are booked on zust2.
            zustdate = new DateTime(2012, 12, 30);
            zust2 = new DateTime(2013, 1, 31);
            //Langläufer
            long_hypo.WorkLst.Clear();
            // Converts the fixed-rate period from months to 30-unit days.
            long_hypo.ZinsFestSchreibung = _zinsfestschreibungL * 30;
            long_hypo.SchreibeBuchung(TBuchungstyp.NomZins, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zustdate, _nominalzinsL, string.Empty);
            long_hypo.SchreibeBuchung(TBuchungstyp.Darlehenssumme, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zustdate, _nominalbetragL, string.Empty);
            long_hypo.SchreibeBuchung(TBuchungstyp.AnfTilg, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zust2, _anfangstilgungL, string.Empty);
            //Konsolidiere
            long_hypo.SchreibeBuchung(TBuchungstyp.RatenKonsolidierung, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zust2, -1, string.Empty);
            long_hypo.Abloesung = true;
            long_hypo.BuildPlan(600);
            // GetAbloeseRate returns the payoff value and writes the loan's end date into fint.
            rs_long = long_hypo.GetAbloeseRate(ref fint);
            ende_date_long = FinanzUtils.IntDateToDateTime(fint);
            // rsi is the start date plus L's fixed-rate period in days; the balance at that point
            // is kept in rs_long_short.
            rsi = FinanzUtils.DateToInt(zustdate) + _zinsfestschreibungL * 30;
            rs_long_short = long_hypo.GetRestschuld(rsi);
            // A non-positive payoff value only shows an error; the value is still stored in
            // RestschuldL.
            if (rs_long <= 0)
            {
                MessageBoxHelper.Error($"RS zum Ablösedatum (Langläufer)={ModelHelper.ConvertToMoneyStr(rs_long, 12)}");
            }
            RestschuldL = rs_long;
        }

        private void CalcShortHypo()
        {
            DateTime zustdate, zust2;
            var fint = 0;    //enddatum der Hypothek

            rate_short = (_nominalbetragK / 100) * (_nominalzinsK + _anfangstilgungK);
            zustdate = new DateTime(2012, 12, 30);
            zust2 = new DateTime(2013, 1, 31);
            //Kurzläufer
            short_hypo.WorkLst.Clear();
            short_hypo.ZinsFestSchreibung = _zinsfestschreibungK * 30;
            short_hypo.SchreibeBuchung(TBuchungstyp.NomZins, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zustdate, _nominalzinsK, string.Empty);
            short_hypo.SchreibeBuchung(TBuchungstyp.Darlehenssumme, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zustdate, _nominalbetragK, string.Empty);
            short_hypo.SchreibeBuchung(TBuchungstyp.AnfTilg, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zust2, _anfangstilgungK, string.Empty);
            //Konsolidiere
            short_hypo.SchreibeBuchung(TBuchungstyp.RatenKonsolidierung, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zust2, -1, string.Empty);
            short_hypo.Abloesung = true;
            short_hypo.BuildPlan(600);
            rs_short = short_hypo.GetAbloeseRate(ref fint);
            ende_date_short = FinanzUtils.IntDateToDateTime(fint);
            if (rs_short <= 0)
            {
                MessageBoxHelper.Error($"Ablöserate = {ModelHelper.ConvertToMoneyStr(rs_short, 12)}");
            }
            RestschuldK = rs_short;
            // The short loan's payoff value becomes the amount of the follow-on loan.
            NominalbetragA = rs_short;
        }

        private void CalcAnschlussHypo()
        {
            // Returning here also keeps the division by rs_short below from using zero.
            if (rs_short.EqualsWithDelta(0)) return;

            DateTime zustdate, zust2;
            var fint = 0;    //enddatum der Hypothek
            double newanftilg;
            // Starting guess: L's total percentage scaled by amount / rs_short, then halved and
            // used for both rate and repayment, for example 200000 / 160000 × 5 = 6.25, which
            // gives 3.125 each.
            var newnomz = (_nominalbetragL / rs_short) * (_nominalzinsL + _anfangstilgungL);
            newnomz = newnomz / 2;
            newanftilg = newnomz;
            var datum31 = FinanzUtils.DateToInt(ende_date_short);
            zustdate = ende_date_short;
            // Rate and amount start at the short loan's end date; repayment and consolidation
            // start 30 units later.
            zust2 = FinanzUtils.IntDateToDateTime(datum31 + 30);
            anschluss_hypo.WorkLst.Clear();
            anschluss_hypo.ZinsFestSchreibung = 0;
            anschluss_hypo.SchreibeBuchung(TBuchungstyp.NomZins, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zustdate, newnomz, string.Empty);
            anschluss_hypo.SchreibeBuchung(TBuchungstyp.Darlehenssumme, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zustdate, rs_short, string.Empty);
            anschluss_hypo.SchreibeBuchung(TBuchungstyp.AnfTilg, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zust2, newanftilg, string.Empty);
            //Konsolidiere
            anschluss_hypo.SchreibeBuchung(TBuchungstyp.RatenKonsolidierung, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Aenderung, -1, zust2, -1, string.Empty);
            anschluss_hypo.Abloesung = false;
            anschluss_hypo.BuildPlan(600);
            // NomZinsByRS is given the negated long payoff value and the long loan's end date, and
            // it adjusts newanftilg and newnomz by reference; ok reports whether it succeeded.
            var ok = anschluss_hypo.NomZinsByRS(-rs_long, FinanzUtils.DateToInt(ende_date_long), ref newanftilg, ref newnomz);
            // After the search, the plan is rebuilt over the remaining L − K period with payoff
            // turned on, so GetAbloeseRate below returns the follow-on balance.
            anschluss_hypo.ZinsFestSchreibung = (_zinsfestschreibungL - _zinsfestschreibungK) * 30;
            anschluss_hypo.Abloesung = true;
            anschluss_hypo.BuildPlan(600);
            // A result is only shown when the search succeeded and gave a positive repayment;
            // otherwise the rate and repayment show -1.
            if (ok && !(newanftilg <= 0))
            {
                KritischerZins = newnomz;
                AnfangstilgungA = newanftilg;
                ZinsfestschreibungA = (_zinsfestschreibungL - _zinsfestschreibungK);
                rs_anschluss = anschluss_hypo.GetAbloeseRate(ref fint);
                RestschuldA = rs_anschluss;
                rate_anschluss = (rs_short / 100) * (newnomz + newanftilg);
                RateProJahrA = rate_anschluss;
                RateProMonatA = (rate_anschluss / 12);
            }
            else
            {
                KritischerZins = -1;
                AnfangstilgungA = -1;
            }
        }

        /// <summary>
        /// -1 marks every result field as not yet calculated; this is called from the input
        /// setters.
        /// </summary>
        private void ResetResult()
        {
            RestschuldL = -1;
            RestschuldK = -1;
            RestschuldA = -1;
            NominalbetragA = -1;
            ZinsfestschreibungA = -1;
            KritischerZins = -1;
            AnfangstilgungA = -1;
            RateProJahrA = -1;
            RateProMonatA = -1;
        }
        #endregion
    }
}
