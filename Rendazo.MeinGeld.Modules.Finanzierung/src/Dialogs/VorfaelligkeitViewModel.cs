/*
 * Computes the early-repayment compensation of a loan for a chosen payoff date. The constructor
 * builds the loan's payment plan and derives the allowed payoff window, from its first day up to
 * the end of the rate fixing, all as integer 30/360 day numbers. Berechnen_Execute walks the plan
 * entries inside that window and calls AbzinsZeile for each one. AbzinsZeile discounts every
 * payment to the payoff date and adds it, together with discounted saved administration and risk
 * costs, to shared running totals. Those totals yield the compensation. The collected rows go to
 * the discounting-account dialog, whose command is enabled only after a calculation.
 */
using System;
using System.Windows.Input;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    /// <summary>
    /// Berechnet die Vorfälligkeitsentschädigung einer Ablösung vor Ende der Zinsbindung: die
    /// Zahlungen des Zahlungsplans zwischen Ablösetermin und Ende der Zinsbindung und die Restschuld
    /// am Ende der Zinsbindung werden mit dem Wiederanlagezins auf den Ablösetermin abgezinst
    /// (Zahllast); abzüglich Restschuld am Ablösetermin und ersparter Verwaltungs- und Risikokosten
    /// ergibt sich die Entschädigung. Das Abzinsungskonto zeigt die einzelnen Zeilen.
    /// </summary>
    public class VorfaelligkeitViewModel : DialogBaseViewModel
    {
        #region Fields

        private readonly DialogHelper _dialogHelper;
        private readonly IHypo _hypo;
        /// <summary>
        /// Day number (30/360) of the first plan entry; the payoff date must lie after it.
        /// </summary>
        private readonly int _beginn;
        /// <summary>
        /// Last day whose payments are discounted, and also the latest allowed payoff date.
        /// </summary>
        private readonly int _zinsbindungEnde;
        /// <summary>
        /// Rows of the last Berechnen run; null until then, which keeps AbzinsungskontoCommand
        /// disabled.
        /// </summary>
        private TZahlungsList _abzinsungsListe;
        private DateTime _abloesetermin;
        private double _wiederanlagezins;
        private double _verwaltungskostenProzent;
        private double _risikokostenProzent;
        private double _bearbeitungsgebuehr;
        private double _restschuld;
        private double _vorfaelligkeitgeb;
        private double _abloesebetrag;
        /// <summary>
        /// Running sums that AbzinsZeile adds to. Berechnen_Execute resets them to zero before each
        /// run, so a second calculation does not pile onto the first.
        /// </summary>
        private double _zahllast;
        private double _verwaltungskosten;
        private double _risikokosten;
        /// <summary>
        /// Compensation without the fee, never below zero; kept so it can be passed to the
        /// discounting-account dialog.
        /// </summary>
        private double _entschaedigung;

        #endregion

        #region Constructors

        /// <param name="dialogHelper">öffnet das Abzinsungskonto</param>
        /// <param name="aHypo">der Kredit mit berechnetem Zahlungsplan</param>
        /// <param name="abloesetermin">bisheriger Ablösetermin</param>
        public VorfaelligkeitViewModel(DialogHelper dialogHelper, IHypo aHypo, DateTime abloesetermin)
        {
            _dialogHelper = dialogHelper;
            _hypo = aHypo;

            // Zahlungsplan des Kredits; ohne Zinsbindung gilt das Ende des Plans
            _hypo.BuildPlan(600);
            // The plan's first entry gives the start day, so PlanLst must hold at least one entry
            // after BuildPlan, or index 0 throws.
            _beginn = ((TZahlung)_hypo.PlanLst[0]).rZahlung.lStart360;
            // ZinsFestSchreibung is added straight to a day number, so it counts days: start 1000
            // with 3600 gives end 4600. When it is 0 or less, the last plan entry's day ends the
            // window.
            _zinsbindungEnde = _hypo.ZinsFestSchreibung > 0
                ? _beginn + _hypo.ZinsFestSchreibung
                : ((TZahlung)_hypo.PlanLst[_hypo.PlanLst.Count - 1]).rZahlung.lStart360;
            // The earliest payoff is one day after the start; the latest is the end of the fixing.
            AbloeseterminMin = FinanzUtils.IntDateToDateTime(_beginn + 1);
            AbloeseterminMax = FinanzUtils.IntDateToDateTime(_zinsbindungEnde);

            // A passed date outside the window falls back to the earliest date, not to the nearer
            // bound. Math.Abs drops the sign of GetRestschuld, so Restschuld is non-negative.
            _abloesetermin = abloesetermin < AbloeseterminMin || abloesetermin > AbloeseterminMax ? AbloeseterminMin : abloesetermin;
            Restschuld = Math.Abs(_hypo.GetRestschuld(FinanzUtils.DateToInt(_abloesetermin)));

            BerechnenCommand = new DelegateCommand<object>(Berechnen_Execute);
            // The command can run only once _abzinsungsListe exists; Berechnen_Execute calls
            // RaiseCanExecuteChanged so the button updates.
            AbzinsungskontoCommand = new DelegateCommand<object>(Abzinsungskonto_Execute, o => _abzinsungsListe != null);
        }

        #endregion

        #region Commands

        public DelegateCommand<object> BerechnenCommand { get; set; }

        public DelegateCommand<object> AbzinsungskontoCommand { get; set; }

        #endregion

        #region Properties

        public DateTime AbloeseterminMin { get; }

        public DateTime AbloeseterminMax { get; }

        /// <summary>
        /// The setter does not check the min/max window; it only recomputes Restschuld at once.
        /// Vorfaelligkeitgeb and Abloesebetrag keep their old values until Berechnen runs again.
        /// </summary>
        public DateTime Abloesetermin
        {
            get => _abloesetermin;
            set
            {
                _abloesetermin = value;
                OnPropertyChanged(nameof(Abloesetermin));
                Restschuld = Math.Abs(_hypo.GetRestschuld(FinanzUtils.DateToInt(_abloesetermin)));
            }
        }

        /// <summary>
        /// Zins, zu dem die Bank das zurückgezahlte Geld wieder anlegt, in % p.a.
        /// </summary>
        public double Wiederanlagezins
        {
            get => _wiederanlagezins;
            set
            {
                _wiederanlagezins = value;
                OnPropertyChanged(nameof(Wiederanlagezins));
            }
        }

        /// <summary>
        /// Ersparte Verwaltungskosten in % der Restschuld pro Jahr
        /// </summary>
        public double VerwaltungskostenProzent
        {
            get => _verwaltungskostenProzent;
            set
            {
                _verwaltungskostenProzent = value;
                OnPropertyChanged(nameof(VerwaltungskostenProzent));
            }
        }

        /// <summary>
        /// Ersparte Risikokosten in % der Restschuld pro Jahr
        /// </summary>
        public double RisikokostenProzent
        {
            get => _risikokostenProzent;
            set
            {
                _risikokostenProzent = value;
                OnPropertyChanged(nameof(RisikokostenProzent));
            }
        }

        /// <summary>
        /// Bearbeitungsgebühr der Bank für die Ablösung
        /// </summary>
        public double Bearbeitungsgebuehr
        {
            get => _bearbeitungsgebuehr;
            set
            {
                _bearbeitungsgebuehr = value;
                OnPropertyChanged(nameof(Bearbeitungsgebuehr));
            }
        }

        /// <summary>
        /// Restschuld am Ablösetermin
        /// </summary>
        public double Restschuld
        {
            get => _restschuld;
            private set
            {
                _restschuld = value;
                OnPropertyChanged(nameof(Restschuld));
            }
        }

        /// <summary>
        /// Vorfälligkeitsentschädigung einschließlich Bearbeitungsgebühr
        /// </summary>
        public double Vorfaelligkeitgeb
        {
            get => _vorfaelligkeitgeb;
            private set
            {
                _vorfaelligkeitgeb = value;
                OnPropertyChanged(nameof(Vorfaelligkeitgeb));
            }
        }

        /// <summary>
        /// Restschuld, Entschädigung und Bearbeitungsgebühr
        /// </summary>
        public double Abloesebetrag
        {
            get => _abloesebetrag;
            private set
            {
                _abloesebetrag = value;
                OnPropertyChanged(nameof(Abloesebetrag));
            }
        }

        #endregion

        #region Command behavior

        private void Berechnen_Execute(object obj)
        {
            Mouse.SetCursor(Cursors.Wait);

            int abloesung = FinanzUtils.DateToInt(Abloesetermin);
            // Converts percent to a fraction: 2.5 becomes 0.025.
            double zins = Wiederanlagezins / 100;
            var liste = new TZahlungsList();
            _zahllast = 0;
            _verwaltungskosten = 0;
            _risikokosten = 0;

            // The first span of saved costs runs from the payoff day on the Restschuld of that
            // day; each later span uses the capital left after the previous row.
            int letzterTag = abloesung;
            double kapital = Restschuld;
            for (int i = 0; i < _hypo.PlanLst.Count; i++)
            {
                var zahlung = (TZahlung)_hypo.PlanLst[i];
                int tag = zahlung.rZahlung.lStart360;
                // Skips entries on or before the payoff day, entries after the fixing end, and
                // entries with neither interest nor principal.
                if (tag <= abloesung || tag > _zinsbindungEnde || (zahlung.rZahlung.rZins == 0 && zahlung.rZahlung.rTilg == 0))
                {
                    continue;
                }

                // Signs are dropped so that interest and principal add up to the amount paid:
                // rZins -300 and rTilg -500 give 800.
                double betrag = Math.Abs(zahlung.rZahlung.rZins) + Math.Abs(zahlung.rZahlung.rTilg);
                liste.Add(AbzinsZeile(zahlung.rZahlung.sComment, zahlung.rZahlung.iTyp, tag, abloesung, zins, betrag,
                                      zahlung.rZahlung.rKapitalRest, kapital, tag - letzterTag));
                // The capital left after this payment is the base of the next span's saved costs.
                kapital = Math.Abs(zahlung.rZahlung.rKapitalRest);
                letzterTag = tag;
            }

            // Restschuld am Ende der Zinsbindung, als eigene Zeile (Typ 49)
            double restschuldEnde = Math.Abs(_hypo.GetRestschuld(_zinsbindungEnde));
            // The residual is stored negated as Kapitalrest. The span is zero days when the last
            // discounted entry falls on the fixing end, so it adds no saved costs then.
            liste.Add(AbzinsZeile("Restschuld", 49, _zinsbindungEnde, abloesung, zins, restschuldEnde, -restschuldEnde, kapital,
                                  _zinsbindungEnde - letzterTag));

            _abzinsungsListe = liste;
            // Example: a Zahllast of 105,000 less a Restschuld of 100,000 and saved costs of 800
            // and 400 gives 3,800. A negative result is cut to 0.
            _entschaedigung = Math.Max(0, _zahllast - Restschuld - _verwaltungskosten - _risikokosten);
            // With a fee of 200, Vorfaelligkeitgeb becomes 4,000 and Abloesebetrag 104,000.
            Vorfaelligkeitgeb = _entschaedigung + Bearbeitungsgebuehr;
            Abloesebetrag = Restschuld + Vorfaelligkeitgeb;
            AbzinsungskontoCommand.RaiseCanExecuteChanged();

            Mouse.SetCursor(Cursors.Arrow);
        }

        /// <summary>
        /// Eine Zeile des Abzinsungskontos: Zahlung, Diskontfaktor auf den Ablösetermin (30/360),
        /// abgezinste Zahlung und abgezinste ersparte Kosten für das Kapital seit der letzten Zeile.
        /// </summary>
        private TZahlung AbzinsZeile(string text, int typ, int tag, int abloesung, double zins, double betrag,
                                     double kapitalRest, double kapital, int tage)
        {
            // Discounts over the days from payoff to this row at the reinvestment rate: a rate of
            // 0.02 over 180 days gives 1.02^-0.5 ≈ 0.9901, and a rate of 0 gives 1.
            double diskontfaktor = Math.Pow(1 + zins, -(tag - abloesung) / 360.0);
            double barwert = betrag * diskontfaktor;
            // Saved costs for the span are taken pro rata per 360 days and discounted like the
            // payment: capital of 100,000 at 0.2 % over 90 days with factor 0.995 gives 49.75.
            double verwaltung = kapital * VerwaltungskostenProzent / 100 * tage / 360.0 * diskontfaktor;
            double risiko = kapital * RisikokostenProzent / 100 * tage / 360.0 * diskontfaktor;
            // These additions go into fields that Berechnen_Execute resets first, so this method
            // belongs only inside such a run.
            _zahllast += barwert;
            _verwaltungskosten += verwaltung;
            _risikokosten += risiko;

            var zeile = new TZahlung();
            zeile.rZahlung.lStart360 = tag;
            // TZahlung fields are reused for the account view: iTage holds the days from payoff,
            // rZins the rate, rTilg the discount factor, rZinsVor the present value and rSaldo the
            // discounted saved costs.
            zeile.rZahlung.iTage = tag - abloesung;
            zeile.rZahlung.iTyp = typ;
            zeile.rZahlung.sComment = text;
            zeile.rZahlung.rBewegung = betrag;
            zeile.rZahlung.rKapitalRest = kapitalRest;
            zeile.rZahlung.rZins = zins;
            zeile.rZahlung.rTilg = diskontfaktor;
            zeile.rZahlung.rZinsVor = barwert;
            zeile.rZahlung.rSaldo = verwaltung + risiko;
            return zeile;
        }

        private void Abzinsungskonto_Execute(object obj)
        {
            // Hands over the rows and totals of the last calculation; the disabled command keeps
            // this from running before Berechnen.
            _dialogHelper.ShowAbzinsungskontoDialog(_abzinsungsListe, _zahllast, _verwaltungskosten, _risikokosten, _entschaedigung,
                                                    Abloesebetrag, Restschuld, Bearbeitungsgebuehr);
        }

        #endregion
    }
}
