/*
 * Solves a contribution schedule for one unknown at a time: the capital at Ablaufleistung, the
 * contribution, the end of contributions or the yield. Each result is written back to its property
 * so the dialog shows it. Every calculation clears the WorkLst of the one shared LVBeitraege and
 * books the same sequence again: a rate entry the day before Von, a zero Auszahlung at Von, an
 * optional Soforteinzahlung, a Beitrag every dd days until Bis with stepwise increases, and a zero
 * Ablösebetrag at the end date. LVBeitraege then yields a rate, a plan or a balance from that
 * list. The date setters chain Von → BisMin → Bis → AblaufleistungMin → Ablaufleistung and so keep
 * Von ≤ Bis ≤ Ablaufleistung, and the constructor computes Rendite once from the given values.
 */
using Rendazo.ApplicationModel;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using System;
using System.Collections;
using System.Windows.Input;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    public class BeitragsberechnungViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// Single calculation object shared by every method: each one clears its WorkLst and books
        /// the full schedule again, so a result must be read before the next method rebuilds the
        /// list.
        /// </summary>
        private IHypo LVBeitraege;

        /// <summary>
        /// Maps the dialog inputs onto the properties: AblaufBis becomes Ablaufleistung, DynJ the
        /// number of years between contribution increases (Rhythmus) and DynP the increase in
        /// percent (Praemie).
        /// </summary>
        public BeitragsberechnungViewModel(double Auszahlung, double BeitragsBetrag, TBuchungsIntervall BeitragZahlungen, DateTime DatumBeitragVon, DateTime DatumBeitragBis, DateTime AblaufBis, int DynJ, double DynP, double BeitragSofort)
        {
            // Init der LV-Sonderberechnung
            LVBeitraege = new Hypo("");
            LVBeitraege.RateRestschuld = FinanzGlobals.GlobalRateRestschuld;
            LVBeitraege.KreditType = TKreditType.LVersicherungBeitraege;

            // Each handler recomputes the one value it writes back (Darlehensbetrag, Beitrag, Bis
            // or Rendite) from the other properties.
            DarlehensbetragCommand = new DelegateCommand<object>(Darlehensbetrag_Execute);
            BeitragCommand = new DelegateCommand<object>(Beitrag_Execute);
            BisCommand = new DelegateCommand<object>(Bis_Execute);
            RenditeCommand = new DelegateCommand<object>(Rendite_Execute);

            Darlehensbetrag = Auszahlung;
            // Assigned before the dates, so they clamp it: setting Von lifts the still-default Bis
            // to Von, and setting Bis then raises AblaufleistungMin, which pushes this value up if
            // it is earlier than Bis.
            Ablaufleistung = AblaufBis;
            Beitrag = BeitragsBetrag;
            Zahlungsweise = BeitragZahlungen;
            Von = DatumBeitragVon;
            Bis = DatumBeitragBis;
            Rhythmus = DynJ;
            Praemie = DynP;
            // Holds 0 only until CalcLVRendite below stores the computed yield; that method books
            // its rate entry with 0 and does not read this value.
            Rendite = 0.0;
            Soforteinzahlung = BeitragSofort;

            // Rendite ermitteln
            CalcLVRendite();
        }

        // BEGIN commands
        #region menu commands

        public DelegateCommand<object> DarlehensbetragCommand { get; set; }

        public DelegateCommand<object> BeitragCommand { get; set; }

        public DelegateCommand<object> BisCommand { get; set; }

        public DelegateCommand<object> RenditeCommand { get; set; }

        #endregion menu commands
        // END commands

        // BEGIN properties
        #region props

        private double _darlehensbetrag;

        /// <summary>
        /// Target capital at Ablaufleistung: Beitrag_Execute and Bis_Execute aim at it,
        /// CalcLVRendite negates it for GetRenditeNomZ, and Darlehensbetrag_Execute overwrites it
        /// with the computed balance.
        /// </summary>
        public double Darlehensbetrag
        {
            get
            {
                return _darlehensbetrag;
            }

            set
            {
                _darlehensbetrag = value;
                OnPropertyChanged("Darlehensbetrag");
            }
        }

        private DateTime _ablaufleistungMin;

        public DateTime AblaufleistungMin
        {
            get
            {
                return _ablaufleistungMin;
            }

            // Raising the minimum moves a too-early Ablaufleistung up through its public setter,
            // so that change is raised too; lowering the minimum never moves Ablaufleistung back.
            set
            {
                _ablaufleistungMin = value;
                if (_ablaufleistung < _ablaufleistungMin)
                {
                    Ablaufleistung = _ablaufleistungMin;
                }

                OnPropertyChanged("AblaufleistungMin");
            }
        }

        private DateTime _ablaufleistung;

        public DateTime Ablaufleistung
        {
            get
            {
                return _ablaufleistung;
            }

            // Clamps to AblaufleistungMin in place, so a date before Bis is never stored; the
            // event then reports the clamped value.
            set
            {
                _ablaufleistung = value;
                if (_ablaufleistung < _ablaufleistungMin)
                {
                    _ablaufleistung = _ablaufleistungMin;
                }
                OnPropertyChanged("Ablaufleistung");
            }
        }

        private double _beitrag;

        public double Beitrag
        {
            get
            {
                return _beitrag;
            }

            set
            {
                _beitrag = value;
                OnPropertyChanged("Beitrag");
            }
        }

        private TBuchungsIntervall _zahlungsweise;

        public TBuchungsIntervall Zahlungsweise
        {
            get
            {
                return _zahlungsweise;
            }

            set
            {
                _zahlungsweise = value;
                OnPropertyChanged("Zahlungsweise");
            }
        }

        private DateTime _von;

        public DateTime Von
        {
            get
            {
                return _von;
            }

            set
            {
                _von = value;
                // Every change of Von becomes the new lower bound for Bis; through BisMin this can
                // move Bis and then Ablaufleistung as well.
                BisMin = _von;
                OnPropertyChanged("Von");
            }
        }

        private DateTime _bisMin;

        public DateTime BisMin
        {
            get
            {
                return _bisMin;
            }

            set
            {
                _bisMin = value;
                // Only pushes Bis forward; a Bis already at or after the new minimum stays
                // unchanged.
                if (_bis < _bisMin)
                {
                    Bis = _bisMin;
                }
                OnPropertyChanged("BisMin");
            }
        }

        private DateTime _bis;

        public DateTime Bis
        {
            get
            {
                return _bis;
            }

            set
            {
                _bis = value;
                if (_bis < _bisMin)
                {
                    _bis = _bisMin;
                }
                // Runs on every change, decreases included, so AblaufleistungMin always equals the
                // stored Bis; a later Bis can push Ablaufleistung forward, while an earlier one
                // leaves it where it is.
                AblaufleistungMin = _bis;
                OnPropertyChanged("Bis");
            }
        }

        private int _rhythmus;

        /// <summary>
        /// Years between contribution increases; the schedules multiply it by the payments per
        /// year, and 0 turns increases off.
        /// </summary>
        public int Rhythmus
        {
            get
            {
                return _rhythmus;
            }

            set
            {
                _rhythmus = value;
                OnPropertyChanged("Rhythmus");
            }
        }

        private double _praemie;

        /// <summary>
        /// Increase per step in percent, turned into the factor 1 + Praemie / 100, so 3 gives 1.03.
        /// </summary>
        public double Praemie
        {
            get
            {
                return _praemie;
            }

            set
            {
                _praemie = value;
                OnPropertyChanged("Praemie");
            }
        }

        private double _rendite;

        public double Rendite
        {
            get
            {
                return _rendite;
            }

            set
            {
                _rendite = value;
                OnPropertyChanged("Rendite");
            }
        }

        private double _soforteinzahlung;

        /// <summary>
        /// Lump sum booked at Von besides the regular contributions; zero or negative values book
        /// nothing.
        /// </summary>
        public double Soforteinzahlung
        {
            get
            {
                return _soforteinzahlung;
            }

            set
            {
                _soforteinzahlung = value;
                OnPropertyChanged("Soforteinzahlung");
            }
        }

        #endregion props
        // END properties

        // BEGIN methods
        #region methods
        private double RenditeToNomz()
        {
            // Books the schedule with Rendite in the rate entry and lets FindNomByEffz find the
            // nominal rate for that effective rate. That rate is written into the entry found by
            // FindIndexByTyp(-1000) and returned; without such an entry Rendite is returned. The
            // filled WorkLst stays behind for Darlehensbetrag_Execute to read.
            double eff, ratnom;
            eff = Rendite;
            LVBeitraege.KreditBez = "LV: Rendite";
            ((ArrayList)LVBeitraege.WorkLst).Clear();

            // Buchungsindex aufbauen
            int dd;
            DateTime von, bis, ablauf;
            double beitrag, soforteinzahlung;
            TBuchungsIntervall zahlungsweise;
            double rendite;
            DateTime d;
            int min, max, da;
            double b, z;
            double p, h;
            int index;
            int perioden;
            int VTage;    // Tage fuer Verzinsungsmodus

            // Werte uebernehmen
            double auszahlung = Darlehensbetrag;
            von = Von;
            bis = Bis;
            ablauf = Ablaufleistung;
            beitrag = Beitrag;
            soforteinzahlung = Soforteinzahlung;
            zahlungsweise = Zahlungsweise;
            rendite = Rendite;
            int rhythmus = Rhythmus;
            double praemie = Praemie;

            // Step width in 360-day days per contribution. Monthly maps to 30, as does the
            // fallback.
            switch (zahlungsweise)
            {
                case TBuchungsIntervall.Monatlich:
                    dd = 30;
                    break;

                case TBuchungsIntervall.Quartal:
                    dd = 90;
                    break;

                case TBuchungsIntervall.HalbJaehrlich:
                    dd = 180;
                    break;

                case TBuchungsIntervall.Jaehrlich:
                    dd = 360;
                    break;

                default:
                    dd = 30;
                    break;
            }
            // 360 / dd is already integer division and gives the payments per year (12, 4, 2 or
            // 1); times Rhythmus it is the number of payments between increases, e.g. 12 × 2 = 24
            // for monthly payments rising every two years.
            VTage = Convert.ToInt32(360 / dd);
            VTage = VTage * rhythmus;

            // Without a positive contribution, Darlehensbetrag is spread over the periods between
            // Von and Bis: 3600 date units with dd 30 give 120 periods, so 12000 becomes 100 each.
            // A span shorter than one step counts as one period, which avoids dividing by zero.
            if (beitrag <= 0)
            {
                perioden = (bis.DateToInt() - von.DateToInt()) / dd;
                if (perioden == 0)
                {
                    perioden = 1;
                }

                beitrag = auszahlung / perioden;
            }
            // The rate entry sits one day before Von, so it precedes the payout and every
            // contribution booked on Von.
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Effektivzins, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von.AddDays(-1), rendite, "");
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Auszahlung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, 0, "");

            if (soforteinzahlung > 0)
            {
                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, soforteinzahlung, "Soforteinzahlung");
            }

            // Beitraege/Annahme
            d = von;
            min = d.DateToInt();
            max = bis.DateToInt();
            b = beitrag;
            z = b;
            p = praemie;
            p = 1 + (p / 100);

            TZahlung zahlung;
            index = 0;

            // Like the loops in the other methods, this loop stops before the Bis date.
            for (da = min; da < max; da += dd)
            {
                d = FinanzUtils.IntDateToReal(da);

                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, d, z, "Beitrag");

                index++;
                // After every VTage-th payment the contribution becomes b × p^(index / VTage) with
                // integer division: with VTage 12 and p 1.03, payments 13–24 are b × 1.03 and
                // payments 25–36 are b × 1.0609. VTage 0 keeps z constant.
                if (VTage > 0 && p > 0 && index % VTage == 0)
                {
                    z = ((b * (Math.Pow(p, (index) / VTage))));
                }
            }

            // Ablaufdatum
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, ablauf, 0, "Ablösebetrag");

            // Nominalzins ermitteln
            h = LVBeitraege.FindNomByEffz(rendite, false);

            // A nominal rate above 100 is not used; the requested Rendite takes its place.
            if (h > 100)
            {
                h = rendite;
            }
            // Gefundenen Zins einsetzen
            index = LVBeitraege.FindIndexByTyp(-1000);
            // With index -1 nothing is written and eff keeps Rendite.
            if (index != -1)
            {
                zahlung = ((ArrayList)LVBeitraege.WorkLst)[index] as TZahlung;
                zahlung.rZahlung.rZinsNom = h;
                eff = h;
            }

            return eff;
        }

        /// <summary>
        /// Books the schedule for a trial contribution with the given rate, dates and interval,
        /// builds the plan and returns the balance at ablauf; Beitrag_Execute calls it once per
        /// bisection step. Soforteinzahlung, Rhythmus and Praemie still come from the properties,
        /// and a non-positive contribution is booked as given.
        /// </summary>
        private double CalcLVtemp(double beitrag, double rendite, DateTime von, DateTime bis, DateTime ablauf, TBuchungsIntervall intervall)
        {
            double z, p;
            int min, max;
            DateTime d;
            double b;
            int index;
            double soforteinzahlung;
            int dd;
            int VTage;    // Tage fuer Verzinsungsmodus
            int rhythmus = Rhythmus;
            double praemie = Praemie;

            LVBeitraege.KreditBez = "LV: Rendite";
            ((ArrayList)LVBeitraege.WorkLst).Clear();

            switch (intervall)
            {
                case TBuchungsIntervall.Monatlich:
                    dd = 30;
                    break;

                case TBuchungsIntervall.Quartal:
                    dd = 90;
                    break;

                case TBuchungsIntervall.HalbJaehrlich:
                    dd = 180;
                    break;

                case TBuchungsIntervall.Jaehrlich:
                    dd = 360;
                    break;

                default:
                    dd = 30;
                    break;
            }

            VTage = Convert.ToInt32(360 / dd);
            VTage = VTage * rhythmus;
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Effektivzins, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von.AddDays(-1), rendite, "");

            soforteinzahlung = Soforteinzahlung;
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Auszahlung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, 0, "");

            if (soforteinzahlung > 0)
            {
                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, soforteinzahlung, "Soforteinzahlung");
            }

            // Beitraege/Annahme
            d = von;
            min = d.DateToInt();
            max = bis.DateToInt();

            b = beitrag;
            z = b;
            p = praemie;
            p = 1 + (p / 100);

            // The loop advances min itself; index only counts payments for the increase rule.
            for (index = 0; min < max; min += dd)
            {
                d = FinanzUtils.IntDateToReal(min);

                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, d, z, "Beitrag");

                index++;
                if (VTage > 0 && p > 0 && index % VTage == 0)
                {
                    z = ((b * (Math.Pow(p, (index) / VTage))));
                }
            }

            // Ablaufdatum
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, ablauf, 0, "Ablösebetrag");

            // Builds the plan from the bookings just written and returns the balance on the ablauf
            // date, the value the bisection compares with its target.
            LVBeitraege.BuildPlan(600);

            return LVBeitraege.GetRestschuld(ablauf.DateToInt());
        }

        #endregion methods
        // EDN methods

        #region DelegateCommand

        private void Darlehensbetrag_Execute(object obj)
        {
            // RenditeToNomz leaves the schedule with the found nominal rate in WorkLst, and that
            // schedule's balance at Ablaufleistung becomes the new Darlehensbetrag.
            Mouse.SetCursor(Cursors.Wait);

            RenditeToNomz();

            var s = Ablaufleistung;
            var x = LVBeitraege.GetRestschuld(s.DateToInt());
            Darlehensbetrag = x;

            Mouse.SetCursor(Cursors.Arrow);
        }

        private void Beitrag_Execute(object obj)
        {
            // Searches by bisection over CalcLVtemp for the contribution whose balance at
            // Ablaufleistung matches Darlehensbetrag; the dates and interval are copied once
            // before the search.
            Mouse.SetCursor(Cursors.Wait);

            // Werte uebernehmen
            double auszahlung = Darlehensbetrag;
            var d1 = Von;
            var d2 = Bis;
            var d3 = Ablaufleistung;
            var t = Zahlungsweise;

            var x = RenditeToNomz();

            // Beitrag berechnen
            double target = auszahlung;
            double min, max;
            double temp, dmax;
            int index;
            // The range starts at 0 to the target and relies on the balance growing with the
            // contribution: for a target of 50000 the first trial is 25000; a balance above the
            // target lowers the upper bound, one below raises the lower bound.
            min = 0;
            max = target;
            temp = (min + max) / 2;
            index = 0;
            dmax = CalcLVtemp(temp, x, d1, d2, d3, t);

            // Stops once the balance is within 0.01 of the target or after 500 steps; after 500
            // steps the last midpoint is taken as it is.
            while (Math.Abs(dmax - target) > 0.01 && index < 500)
            {
                index++;
                if (dmax > target)
                {
                    max = temp;
                }
                else
                {
                    min = temp;
                }

                // When the bounds meet, the upper one moves 1 above, so a contribution beyond the
                // start range can still be reached in small steps.
                if (min.EqualsWithDelta(max))
                {
                    max = min + 1;
                }
                temp = (min + max) / 2;
                dmax = CalcLVtemp(temp, x, d1, d2, d3, t);
            }

            Beitrag = temp;

            Mouse.SetCursor(Cursors.Arrow);
        }

        private void Bis_Execute(object obj)
        {
            var Erg = Rendite;
            // Searches for the end date at which the plan's capital first exceeds Darlehensbetrag;
            // of RenditeToNomz only the returned rate is kept, because its list is cleared below.
            Mouse.SetCursor(Cursors.Wait);

            // Rendite nach NomZ umrechnen
            var eff = RenditeToNomz();

            LVBeitraege.KreditBez = "LV: Rendite";
            ((ArrayList)LVBeitraege.WorkLst).Clear();

            // Buchungsindex aufbauen
            int dd;
            DateTime von, bis;
            double beitrag, soforteinzahlung;
            TBuchungsIntervall zahlungsweise;
            double rendite;
            DateTime d;
            int min, max;
            double b, z;
            double p;
            int index;
            int VTage;    // Tage fuer Verzinsungsmodus

            // Kapitalrest vorher
            var auszahlung = Darlehensbetrag;

            von = Von;
            bis = Bis;
            beitrag = Beitrag;
            soforteinzahlung = Soforteinzahlung;
            zahlungsweise = Zahlungsweise;
            // The rate entry gets the nominal rate from RenditeToNomz, or Rendite if none was
            // found.
            rendite = eff;

            int rhythmus = Rhythmus;
            double praemie = Praemie;

            switch (zahlungsweise)
            {
                case TBuchungsIntervall.Monatlich:
                    dd = 30;
                    break;

                case TBuchungsIntervall.Quartal:
                    dd = 90;
                    break;

                case TBuchungsIntervall.HalbJaehrlich:
                    dd = 180;
                    break;

                case TBuchungsIntervall.Jaehrlich:
                    dd = 360;
                    break;

                default:
                    dd = 30;
                    break;
            }

            VTage = Convert.ToInt32(360 / dd);
            VTage = VTage * rhythmus;

            LVBeitraege.SchreibeBuchung(TBuchungstyp.Effektivzins, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von.AddDays(-1), rendite, "");

            LVBeitraege.SchreibeBuchung(TBuchungstyp.Auszahlung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, 0, "");

            if (soforteinzahlung > 0)
            {
                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, soforteinzahlung, "Soforteinzahlung");
            }

            // Beitraege/Annahme
            d = von;
            min = d.DateToInt();
            max = bis.DateToInt();

            b = beitrag;
            z = b;
            p = praemie;
            p = 1 + (p / 100);

            TZahlung zahlung;

            for (index = 0; min < max; min += dd)
            {
                d = FinanzUtils.IntDateToReal(min);

                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, d, z, "Beitrag");

                index++;
                if (VTage > 0 && p > 0 && index % VTage == 0)
                {
                    z = ((b * (Math.Pow(p, (index) / VTage))));
                }
            }

            // Ablaufdatum
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, bis, 0, "Ablösebetrag");
            // Here the Ablösebetrag is booked at the current Bis, not at Ablaufleistung, so the
            // schedule closes where contributions stop.
            LVBeitraege.BuildPlan(600);
            // Takes the start date of the first plan row whose remaining capital exceeds
            // Darlehensbetrag; if no row does, bis keeps the current Bis.
            for (index = 0; index < ((ArrayList)LVBeitraege.PlanLst).Count; index++)
            {
                zahlung = ((ArrayList)LVBeitraege.PlanLst)[index] as TZahlung;
                if (zahlung.rZahlung.rKapitalRest > auszahlung)
                {
                    bis = zahlung.rZahlung.lStart360.IntDateToDateTime();

                    break;
                }
            }

            // Through the setter the date is clamped to BisMin and becomes the new
            // AblaufleistungMin, which may push Ablaufleistung forward.
            Bis = bis;

            // Ablaufdatum
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, bis, 0, "Ablösebetrag");
            // The list is not cleared first, so this Ablösebetrag at the new date joins the one
            // booked at the old Bis before the plan is built again.
            LVBeitraege.BuildPlan(600);

            Mouse.SetCursor(Cursors.Arrow);
        }

        /// <summary>
        /// Books the schedule with a zero rate entry and the Ablösebetrag at Ablaufleistung, then
        /// runs GetRenditeNomZ with the negated Darlehensbetrag. The effective rate read by Effz is
        /// stored in Rendite. Runs from the constructor and from RenditeCommand.
        /// </summary>
        private void CalcLVRendite()
        {
            LVBeitraege.KreditBez = "LV: Rendite";
            ((ArrayList)LVBeitraege.WorkLst).Clear();

            // Buchungsindex aufbauen
            int dd;
            DateTime von, bis, ablauf;
            double beitrag, soforteinzahlung;
            TBuchungsIntervall zahlungsweise;
            DateTime d;
            int min, max;
            double b, z;
            double p, h, rend;
            int index;
            int VTage;    // Tage fuer Verzinsungsmodus

            // Kapitalrest vorher
            var auszahlung = Darlehensbetrag;

            von = Von;
            bis = Bis;
            ablauf = Ablaufleistung;
            beitrag = Beitrag;
            soforteinzahlung = Soforteinzahlung;
            zahlungsweise = Zahlungsweise;

            int rhythmus = Rhythmus;
            double praemie = Praemie;

            switch (zahlungsweise)
            {
                case TBuchungsIntervall.Monatlich:
                    dd = 30;
                    break;

                case TBuchungsIntervall.Quartal:
                    dd = 90;
                    break;

                case TBuchungsIntervall.HalbJaehrlich:
                    dd = 180;
                    break;

                case TBuchungsIntervall.Jaehrlich:
                    dd = 360;
                    break;

                default:
                    dd = 30;
                    break;
            }

            VTage = Convert.ToInt32(360 / dd);
            VTage = VTage * rhythmus;

            // The rate is the unknown here, so its entry is booked with 0.
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Effektivzins, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von.AddDays(-1), 0, "");
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Auszahlung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, 0, "");

            if (soforteinzahlung > 0)
            {
                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, von, soforteinzahlung, "Soforteinzahlung");
            }

            // Beitraege/Annahme
            d = von;
            min = d.DateToInt();
            max = bis.DateToInt();

            b = beitrag;
            z = b;
            p = praemie;
            p = 1 + (p / 100);

            for (index = 0; min < max; min += dd)
            {
                d = FinanzUtils.IntDateToReal(min);

                LVBeitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, d, z, "Beitrag");

                index++;
                if (VTage > 0 && p > 0 && index % VTage == 0)
                {
                    z = ((b * (Math.Pow(p, (index) / VTage))));
                }
            }

            // Ablaufdatum
            LVBeitraege.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, ablauf, 0, "Ablösebetrag");

            // Effektiven Zins ermitteln
            h = LVBeitraege.GetRenditeNomZ(-auszahlung);

            // Effz runs after GetRenditeNomZ on the same LVBeitraege; its result, not h, becomes
            // Rendite.
            rend = LVBeitraege.Effz(false, FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz);
            Rendite = rend;

            Mouse.SetCursor(Cursors.Arrow);
        }

        private void Rendite_Execute(object obj)
        {
            CalcLVRendite();
        }

        #endregion DelegateCommand
    }
}
