/*
 * Computes the repayment schedule of a loan or savings plan from a work list of bookings. Callers
 * add bookings with SchreibeBuchung and then call BuildPlan, which hands the work to a fresh
 * Rechner: it expands repeating bookings into dated events, walks them in day order on the 30/360
 * day-number grid, and fills PlanLst, EffLst and the running sums. The evaluation methods call
 * SichereBuildPlan, which builds only when PlanLst is empty, so after editing the work list a
 * caller must call BuildPlan itself. The search methods write trial rates into a work-list booking
 * and rebuild the plan while bisecting.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Der Tilgungsplan eines Kredits oder Sparplans. Die Buchungen der Arbeitsliste werden auf dem
    /// Tageszahlen-Raster (30/360) der Reihe nach abgearbeitet: Zinsen laufen auf dem Saldo auf und
    /// werden zu jeder Rate (ohne Raten im Intervall der Zinsbuchung) verrechnet, die Rate bildet sich
    /// nach der Art des Plans (Annuität, gleichbleibende Tilgung, nur Zinsen).
    /// </summary>
    public class Hypo : IHypo
    {
        #region Konstanten

        /// <summary>
        /// Half a cent: amounts whose magnitude is below this count as zero, and balance checks
        /// allow this much tolerance.
        /// </summary>
        private const double Cent = 0.005;

        #endregion

        #region Felder

        /// <summary>
        /// Result rows, appended as Rechner walks forward, so they are ordered by non-decreasing
        /// day number; ZeileBis and GetGesZahlungAT rely on this order when they stop at the first
        /// later row.
        /// </summary>
        private readonly TZahlungsList _planLst = new TZahlungsList();
        /// <summary>
        /// Input bookings from SchreibeBuchung; Rechner only reads them, while the search methods
        /// overwrite rates in them.
        /// </summary>
        private readonly TZahlungsList _workLst = new TZahlungsList();
        /// <summary>
        /// Cash flows for Effz, CalcBarwert and FindCriticalZins: payouts (less disagio) are
        /// entered negative and marked IstAuszahlung, and payments are entered positive.
        /// </summary>
        private readonly TZahlungsList _effLst = new TZahlungsList();

        /// <summary>
        /// Horizon in months used by SichereBuildPlan and by the rebuilds inside the search
        /// methods; BuildPlan keeps the last value passed. The default of 600 months is 18000 day
        /// numbers.
        /// </summary>
        private int _planMonate = 600;
        /// <summary>
        /// Running sums written by Rechner and read by the summary methods; Rechne sets each of
        /// them to zero before a run.
        /// </summary>
        private double _sumAuszahlung;
        private double _sumGebuehrMitfinanziert;
        private double _sumGebuehr;
        private double _sumDisagio;
        private double _sumZins;
        private double _sumBZins;
        private double _sumTilgung;
        private double _sumSonder;
        private double _sumZahlung;
        /// <summary>
        /// Day and amount of the settlement row written at the end of the fixed-rate period when
        /// Abloesung is set; an _ablDatum of 0 means the last run settled nothing.
        /// </summary>
        private int _ablDatum;
        private double _ablBetrag;
        /// <summary>
        /// Plan start plus ZinsFestSchreibung, which is added unchanged and so counts 30/360 days
        /// (10 years = 3600); 0 means there is no fixed-rate period.
        /// </summary>
        private int _zinsBindungEnde;

        #endregion

        #region Konstruktoren

        public Hypo() : this(string.Empty)
        {
        }

        /// <summary>
        /// RateRestschuld is copied from FinanzGlobals once here, so later changes to the global
        /// value do not affect existing instances.
        /// </summary>
        public Hypo(string kreditBez)
        {
            KreditBez = kreditBez;
            KreditType = TKreditType.HypothekBauspar;
            RateRestschuld = FinanzGlobals.GlobalRateRestschuld;
        }

        #endregion

        #region Eigenschaften

        public string KreditBez { get; set; }

        public TKreditType KreditType { get; set; }

        public bool IsHypoVariabel { get; set; }

        /// <summary>
        /// When set and a fixed-rate period exists, Rechne pays off the whole balance on the day
        /// that period ends and stops the plan there.
        /// </summary>
        public bool Abloesung { get; set; }

        public int ZinsFestSchreibung { get; set; }

        /// <summary>
        /// When set, a new interest booking that arrives while rates are running makes the next
        /// rate be recomputed from the current debt.
        /// </summary>
        public bool RateRestschuld { get; set; }

        /// <summary>
        /// Day-count method as a ZinstagMode number, read by Zeitanteil; any value other than 0 to
        /// 3 takes the actual/actual branch.
        /// </summary>
        public int UseUsance { get; set; }

        /// <summary>
        /// Zinsen vor der ersten Rate dem Darlehen zuschlagen (HypoDarlehen.ZinsKumulu); sonst werden sie
        /// im Zinsintervall gezahlt.
        /// </summary>
        internal bool ZinsKumulieren { get; set; }

        /// <summary>
        /// Tilgungsverrechnung in Monaten (0: sofort). Bis zur Verrechnung verzinst sich die Schuld
        /// ohne die gezahlte Tilgung (HypoDarlehen.TilgSofort, TilgTermin).
        /// </summary>
        internal int TilgVerrechnungMonate { get; set; }

        public TZahlungsList PlanLst => _planLst;

        /// <summary>
        /// Callers may edit these bookings, but must call BuildPlan afterwards, because
        /// SichereBuildPlan does not rebuild a plan that is already filled.
        /// </summary>
        public TZahlungsList WorkLst => _workLst;

        public TZahlungsList EffLst => _effLst;

        /// <summary>
        /// Sparplan: der Saldo ist Guthaben, der Plan endet erst mit der Schlussbuchung.
        /// </summary>
        private bool IstSparplan => KreditType == TKreditType.ANSPARPHASE || KreditType == TKreditType.LVersicherungBeitraege;

        #endregion

        #region Buchungen

        /// <summary>
        /// Schreibt eine Buchung in die Arbeitsliste. Zins-, Tilgungs- und Effektivzinsbuchungen tragen
        /// den Satz (% p.a.) in rZinsNom, alle anderen den Betrag in rBewegung. <paramref name="anzahl"/>
        /// -1 wiederholt die Buchung im Intervall bis zum Ende des Plans.
        /// </summary>
        public void SchreibeBuchung(TBuchungstyp typ, TBuchungsIntervall intervall, TBuchungsArt art, int anzahl, DateTime datum, double betrag, string comment = "")
        {
            var buchung = new TZahlung { Intervall = intervall, Art = art, Anzahl = anzahl };
            buchung.rZahlung.KreditName = KreditBez;
            buchung.rZahlung.iTyp = (int)typ;
            buchung.rZahlung.dStart = datum.Date;
            // The calendar date and its 30/360 day number are both stored, but Rechner schedules
            // only by lStart360.
            buchung.rZahlung.lStart360 = FinanzUtils.DateToInt(datum);
            buchung.rZahlung.sComment = string.IsNullOrEmpty(comment) ? Text(typ) : comment;
            // Rechner reads rates from rZinsNom and amounts from rBewegung according to the type,
            // so each value has to go to the field its type expects.
            if (IstSatz(typ))
            {
                buchung.rZahlung.rZinsNom = betrag;
            }
            else
            {
                buchung.rZahlung.rBewegung = betrag;
            }

            // Appended at the end; among events with the same day and rank, the position in the
            // work list decides which one is processed first.
            _workLst.Add(buchung);
        }

        /// <summary>
        /// Entfernt die Buchungen der Vorfälligkeit (Ablösung vor Ende der Zinsbindung und ihre Entschädigung).
        /// </summary>
        public void KillVE()
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            for (var i = _workLst.Count - 1; i >= 0; i--)
            {
                if (_workLst[i].IstVE)
                {
                    _workLst.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Der Index der ersten Buchung der Arbeitsliste mit diesem Typ, -1 ohne.
        /// </summary>
        public int FindIndexByTyp(int typ)
        {
            for (var i = 0; i < _workLst.Count; i++)
            {
                if (_workLst[i].rZahlung.iTyp == typ)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// RatenKonsolidierung keeps its value in rZinsNom like a rate, but Rechner only uses it to
        /// trigger a new rate calculation.
        /// </summary>
        private static bool IstSatz(TBuchungstyp typ) =>
            typ == TBuchungstyp.NomZins || typ == TBuchungstyp.ZINS || typ == TBuchungstyp.Effektivzins ||
            typ == TBuchungstyp.AnfTilg || typ == TBuchungstyp.Tilgen || typ == TBuchungstyp.RatenKonsolidierung;

        private static bool IstZinssatz(int typ) =>
            typ == (int)TBuchungstyp.NomZins || typ == (int)TBuchungstyp.ZINS || typ == (int)TBuchungstyp.Effektivzins;

        private static bool IstTilgungssatz(int typ) => typ == (int)TBuchungstyp.AnfTilg || typ == (int)TBuchungstyp.Tilgen;

        private static string Text(TBuchungstyp typ)
        {
            switch (typ)
            {
                case TBuchungstyp.NomZins:
                case TBuchungstyp.ZINS:
                case TBuchungstyp.Effektivzins:
                    return "Zinssatz";
                case TBuchungstyp.Darlehenssumme:
                case TBuchungstyp.Auszahlung:
                    return "Auszahlung";
                case TBuchungstyp.AnfTilg:
                case TBuchungstyp.Tilgen:
                case TBuchungstyp.RatenKonsolidierung:
                    return "Rate";
                case TBuchungstyp.KREDIT:
                case TBuchungstyp.TILGUNG:
                case TBuchungstyp.KB_KREDIT:
                case TBuchungstyp.KB_TILGUNG:
                case TBuchungstyp.KG_TILGUNG:
                    return "Gebühr";
                case TBuchungstyp.TILG_ENDE:
                    return "Ende";
                default:
                    return "Sonderzahlung";
            }
        }

        #endregion

        #region Plan

        /// <summary>
        /// Bildet den Plan aus der Arbeitsliste, höchstens <paramref name="monate"/> Monate ab der
        /// ersten Buchung.
        /// </summary>
        public void BuildPlan(int monate)
        {
            // Each build uses a new Rechner, so no running state carries over from the previous
            // run.
            _planMonate = monate;
            new Rechner(this).Rechne(monate);
        }

        /// <summary>
        /// An empty work list produces an empty plan, so in that case every call here runs
        /// BuildPlan again.
        /// </summary>
        private void SichereBuildPlan()
        {
            if (_planLst.Count == 0)
            {
                BuildPlan(_planMonate);
            }
        }

        /// <summary>
        /// Arbeitet die Buchungen ab und füllt PlanLst, EffLst und die Summen.
        /// </summary>
        private sealed class Rechner
        {
            private readonly Hypo _hypo;
            /// <summary>
            /// Read once per run, so the whole plan uses one rounding setting.
            /// </summary>
            private readonly bool _runden = FinanzGlobals.GlobalRundung;
            /// <summary>
            /// Capital balance: negative while there is debt, positive as savings; interest that
            /// has accrued but not been posted stays separate in _zinsAuf.
            /// </summary>
            private double _saldo;
            private double _zinsAuf;
            private double _nom;
            private double _tilgProz;
            /// <summary>
            /// The rate amount from the last calculation; _rateNeu asks the next ZahleRate to
            /// compute it again.
            /// </summary>
            private double _rate;
            private bool _rateNeu;
            /// <summary>
            /// Months between rates, 1 until a repayment booking with a repeating interval sets it.
            /// </summary>
            private int _rateMonate = 1;
            /// <summary>
            /// Day of the next scheduled rate; int.MaxValue means none is scheduled. _naechsterZins
            /// and _naechsteTilgVerrechnung use the same convention.
            /// </summary>
            private int _naechsteRate = int.MaxValue;
            /// <summary>
            /// Interest interval in months; 0 for one-time interest bookings, and then interest is
            /// posted only with rates or at settlement.
            /// </summary>
            private int _zinsMonate;
            /// <summary>
            /// Rates paid since interest was last posted, used when the interest interval is longer
            /// than the rate interval.
            /// </summary>
            private int _ratenOhneZins;
            private int _naechsterZins = int.MaxValue;
            /// <summary>
            /// Day up to which interest has accrued.
            /// </summary>
            private int _letzterTag;
            /// <summary>
            /// Repayment paid since the last offsetting day; Verzinse keeps charging interest on it
            /// until _naechsteTilgVerrechnung clears it.
            /// </summary>
            private double _tilgOffen;
            private int _naechsteTilgVerrechnung = int.MaxValue;
            private int _letzteZeile;
            /// <summary>
            /// Set once Bewege drives the balance below minus half a cent; from then on payments
            /// are capped at the debt, and the plan may end when the balance reaches zero.
            /// </summary>
            private bool _hatteSchuld;
            private bool _ende;

            public Rechner(Hypo hypo)
            {
                _hypo = hypo;
            }

            /// <summary>
            /// Folge is rank * 100000 plus a running counter, so the rank decides first and list
            /// order second among events on the same day.
            /// </summary>
            private sealed class Ereignis
            {
                public int Datum;
                public int Folge;
                public TZahlung Buchung;
            }

            public void Rechne(int monate)
            {
                _hypo._planLst.Clear();
                _hypo._effLst.Clear();
                // All sums are reset before the empty check, so an empty work list leaves zero
                // sums and empty lists.
                _hypo._sumAuszahlung = _hypo._sumGebuehr = _hypo._sumGebuehrMitfinanziert = _hypo._sumDisagio = 0;
                _hypo._sumZins = _hypo._sumBZins = _hypo._sumTilgung = _hypo._sumSonder = _hypo._sumZahlung = 0;
                _hypo._ablDatum = 0;
                _hypo._ablBetrag = 0;
                if (_hypo._workLst.Count == 0)
                {
                    return;
                }

                // The plan starts on the earliest booking day, and the horizon counts 30 days per
                // month from there: 600 months from start S give S + 18000.
                var start = _hypo._workLst.Cast<TZahlung>().Min(b => b.rZahlung.lStart360);
                var horizont = start + monate * 30;
                _hypo._zinsBindungEnde = _hypo.ZinsFestSchreibung > 0 ? start + _hypo.ZinsFestSchreibung : 0;
                // Sorting by day and then by Folge fixes the order of same-day events; see Rang.
                var ereignisse = Entfalte(horizont).OrderBy(e => e.Datum).ThenBy(e => e.Folge).ToList();
                // The settlement day exists only when Abloesung is set and a fixed-rate period
                // exists; otherwise int.MaxValue keeps it out of the day selection.
                var ablTag = _hypo.Abloesung && _hypo._zinsBindungEnde > 0 ? _hypo._zinsBindungEnde : int.MaxValue;
                _letzterTag = start;
                _letzteZeile = start;
                var index = 0;
                // Each pass jumps to the earliest of: next event, settlement day, next rate, next
                // interest posting and next offsetting day; nothing is computed for the days in
                // between.
                while (!_ende)
                {
                    var naechstes = index < ereignisse.Count ? ereignisse[index].Datum : int.MaxValue;
                    var tag = Math.Min(Math.Min(naechstes, ablTag), Math.Min(_naechsteRate, Math.Min(_naechsterZins, _naechsteTilgVerrechnung)));
                    if (tag == int.MaxValue || tag > horizont)
                    {
                        break;
                    }

                    // Interest is accrued up to this day before any booking of the day runs, so
                    // the old balance and the old rate apply to the elapsed period.
                    Verzinse(tag);
                    // Read before the day's events, because a repayment booking on this day sets
                    // _naechsterZins to int.MaxValue.
                    var zinstermin = tag == _naechsterZins;
                    // Stops as soon as a booking ends the plan, for example TILG_ENDE, and then
                    // leaves the remaining events unprocessed.
                    while (!_ende && index < ereignisse.Count && ereignisse[index].Datum == tag)
                    {
                        Verarbeite(ereignisse[index], tag);
                        index++;
                    }

                    // Zu einer Rate werden die Zinsen mit ihr verrechnet, sonst im Zinsintervall.
                    if (!_ende && tag == _naechsteRate)
                    {
                        // A repayment booking sets _naechsteRate to its own day, so the first rate
                        // falls on that day and the next one 30 * _rateMonate days later.
                        ZahleRate(tag);
                        _naechsteRate = tag + _rateMonate * 30;
                    }
                    else if (!_ende && zinstermin && _naechsterZins != int.MaxValue)
                    {
                        // An interest posting runs only if no rate is due on the same day;
                        // otherwise ZahleRate posts the interest.
                        var zins = VerrechneZins(tag);
                        // A nonzero result always creates a row in VerrechneZins, so the last plan
                        // row is that interest row, and undoing the interest on the balance turns
                        // it into a payment. For example, with a balance of -100000 and interest
                        // of -400, the balance goes to -100400 and back to -100000, and the row
                        // shows a payment of 400.
                        if (zins < 0 && !_hypo.IstSparplan && !_hypo.ZinsKumulieren)
                        {
                            // Zinsen vor Tilgungsbeginn werden gezahlt, nicht zugeschlagen.
                            var zeile = _hypo._planLst[_hypo._planLst.Count - 1];
                            _saldo -= zins;
                            zeile.rZahlung.rBewegung = -zins;
                            _hypo._sumZahlung -= zins;
                            Schliesse(zeile);
                            Effektiv(tag, -zins, false);
                        }

                        _naechsterZins = _zinsMonate > 0 ? tag + _zinsMonate * 30 : int.MaxValue;
                    }

                    if (tag == _naechsteTilgVerrechnung)
                    {
                        // Die seit der letzten Verrechnung gezahlte Tilgung mindert ab jetzt die verzinste Schuld.
                        _tilgOffen = 0;
                        // After the first offsetting day set in Verarbeite, offsetting repeats
                        // every TilgVerrechnungMonate * 30 days.
                        _naechsteTilgVerrechnung = tag + _hypo.TilgVerrechnungMonate * 30;
                    }

                    // Ende der Zinsbindung mit Ablösung: die Restschuld wird nach der Rate des Tages gezahlt.
                    if (!_ende && tag == ablTag)
                    {
                        Ausgleich(tag, "Ablösung");
                        _hypo._ablDatum = tag;
                        // The Ausgleich row just written carries the amount paid off, which is
                        // -_saldo and therefore positive for a debt.
                        _hypo._ablBetrag = _hypo._planLst[_hypo._planLst.Count - 1].rZahlung.rBewegung;
                    }

                    // Ein getilgter Kredit endet, wenn keine Auszahlung mehr folgt.
                    if (!_ende && !_hypo.IstSparplan && _hatteSchuld && Math.Abs(_saldo) <= Cent && !AuszahlungFolgt(ereignisse, index))
                    {
                        // Savings plans and plans that never had debt run until the horizon or
                        // until a closing booking.
                        _ende = true;
                    }
                }

                // Was am Ende des Plans noch offen ist, zählt für Effektivzins und Barwert als letzte Zahlung.
                if (Math.Abs(_saldo) > Cent)
                {
                    // Only the capital balance counts here: a remaining debt of -20000 becomes a
                    // payment of 20000 on the last processed day.
                    Effektiv(_letzterTag, -_saldo, false);
                }
            }

            /// <summary>
            /// Checks every event from the current index onward, including events of later days.
            /// </summary>
            private static bool AuszahlungFolgt(List<Ereignis> ereignisse, int index)
            {
                for (var i = index; i < ereignisse.Count; i++)
                {
                    var typ = ereignisse[i].Buchung.rZahlung.iTyp;
                    if (typ == (int)TBuchungstyp.Darlehenssumme || typ == (int)TBuchungstyp.Auszahlung)
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Die Buchungen als Ereignisse; wiederholte Buchungen einzeln bis zum Horizont.
            /// </summary>
            private List<Ereignis> Entfalte(int horizont)
            {
                var liste = new List<Ereignis>();
                var folge = 0;
                foreach (TZahlung b in _hypo._workLst)
                {
                    var typ = (TBuchungstyp)b.rZahlung.iTyp;
                    var rang = Rang(typ);
                    var monate = Monate(b.Intervall);
                    var anzahl = 1;
                    // Running items repeat Anzahl times, or up to the horizon when Anzahl is
                    // negative; with an interval of 0 months they occur once. A monthly RATE with
                    // Anzahl 12 from day D falls on D, D+30, and so on up to D+330.
                    if (typ == TBuchungstyp.RATE || typ == TBuchungstyp.KB_KREDIT || typ == TBuchungstyp.KB_TILGUNG || typ == TBuchungstyp.KG_TILGUNG)
                    {
                        // Laufende Posten: Anzahl-mal, -1 bis zum Ende.
                        anzahl = monate > 0 ? (b.Anzahl < 0 ? int.MaxValue : Math.Max(1, b.Anzahl)) : 1;
                    }
                    else if (typ == TBuchungstyp.KREDIT || typ == TBuchungstyp.TILGUNG || typ == TBuchungstyp.ZUSATZ ||
                             typ == TBuchungstyp.SDarlTilg || typ == TBuchungstyp.Sondertilgung)
                    {
                        // Einmalige Posten, außer eine Anzahl ist ausdrücklich gegeben.
                        anzahl = b.Anzahl > 1 && monate > 0 ? b.Anzahl : 1;
                    }

                    var datum = b.rZahlung.lStart360;
                    // Repeats that would fall after the horizon are dropped.
                    for (var n = 0; n < anzahl && datum <= horizont; n++)
                    {
                        liste.Add(new Ereignis { Datum = datum, Folge = rang * 100000 + folge++, Buchung = b });
                        datum += Math.Max(1, monate * 30);
                    }
                }

                return liste;
            }

            /// <summary>
            /// Ranks the same-day order: rate changes first, then payouts and financed fees, paid
            /// fees, repayment settings, other payments, and TILG_ENDE last. So a new interest rate
            /// applies to the rate of that day, and a closing booking settles after everything else
            /// on that day.
            /// </summary>
            private static int Rang(TBuchungstyp typ)
            {
                switch (typ)
                {
                    case TBuchungstyp.NomZins:
                    case TBuchungstyp.ZINS:
                    case TBuchungstyp.Effektivzins:
                        return 0;
                    case TBuchungstyp.Darlehenssumme:
                    case TBuchungstyp.Auszahlung:
                    case TBuchungstyp.KREDIT:
                    case TBuchungstyp.KB_KREDIT:
                        return 1;
                    case TBuchungstyp.TILGUNG:
                    case TBuchungstyp.KB_TILGUNG:
                    case TBuchungstyp.KG_TILGUNG:
                        return 2;
                    case TBuchungstyp.AnfTilg:
                    case TBuchungstyp.Tilgen:
                    case TBuchungstyp.RatenKonsolidierung:
                        return 3;
                    case TBuchungstyp.TILG_ENDE:
                        return 5;
                    default:
                        return 4;
                }
            }

            private void Verarbeite(Ereignis e, int tag)
            {
                var b = e.Buchung;
                var z = b.rZahlung;
                switch ((TBuchungstyp)z.iTyp)
                {
                    case TBuchungstyp.NomZins:
                    case TBuchungstyp.ZINS:
                    case TBuchungstyp.Effektivzins:
                        // Interest accrued so far has already been added by Verzinse at the old
                        // rate; the new rate applies from this day on.
                        _nom = z.rZinsNom;
                        _zinsMonate = Monate(b.Intervall);
                        if (_naechsteRate != int.MaxValue && _hypo.RateRestschuld)
                        {
                            // Neuer Zins bei laufenden Raten: die Rate wird auf die Restschuld neu gebildet.
                            _rateNeu = true;
                        }

                        // Before rates start, an interest booking schedules postings on its own
                        // interval; once rates run, interest is posted with the rates instead.
                        if (_naechsteRate == int.MaxValue && _zinsMonate > 0)
                        {
                            _naechsterZins = tag + _zinsMonate * 30;
                        }

                        break;
                    case TBuchungstyp.Darlehenssumme:
                    case TBuchungstyp.Auszahlung:
                        // The payout lowers the balance; Gebuehr counts as disagio, so the
                        // effective cash flow is the payout less disagio: 100000 with 2000 disagio
                        // gives -98000.
                        Bewege(tag, -z.rBewegung, z, b.Gebuehr);
                        _hypo._sumAuszahlung += z.rBewegung;
                        _hypo._sumDisagio += b.Gebuehr;
                        Effektiv(tag, -z.rBewegung + b.Gebuehr, true);
                        // The next rate is computed on the new capital.
                        _rateNeu = true;
                        break;
                    case TBuchungstyp.KREDIT:
                    case TBuchungstyp.KB_KREDIT:
                        // A financed fee is added to the debt without a cash flow of its own; it
                        // reaches the effective rate only through the rates that repay it.
                        Bewege(tag, -z.rBewegung, z, 0);
                        _hypo._sumGebuehrMitfinanziert += z.rBewegung;
                        _hypo._sumGebuehr += z.rBewegung;
                        if (b.IstBereitstellung)
                        {
                            _hypo._sumBZins += z.rBewegung;
                        }

                        break;
                    case TBuchungstyp.TILGUNG:
                    case TBuchungstyp.KB_TILGUNG:
                    case TBuchungstyp.KG_TILGUNG:
                        // A paid fee produces a row with Gebuehr set; the balance stays unchanged,
                        // and the amount counts as a payment and as a cash flow.
                        if (Math.Abs(z.rBewegung) > Cent)
                        {
                            var zeile = Zeile(tag, z.iTyp, z.sComment);
                            zeile.Gebuehr = z.rBewegung;
                            _hypo._sumGebuehr += z.rBewegung;
                            _hypo._sumZahlung += z.rBewegung;
                            if (b.IstBereitstellung)
                            {
                                _hypo._sumBZins += z.rBewegung;
                            }

                            Effektiv(tag, z.rBewegung, false);
                        }

                        break;
                    case TBuchungstyp.AnfTilg:
                    case TBuchungstyp.Tilgen:
                        _tilgProz = z.rZinsNom;
                        // One-time repayment bookings change only the percentage and keep the
                        // current rate interval.
                        if (b.Intervall != TBuchungsIntervall.EinmalAenderung && b.Intervall != TBuchungsIntervall.KeinIntervall)
                        {
                            _rateMonate = Math.Max(1, Monate(b.Intervall));
                        }

                        _rateNeu = true;
                        _naechsteRate = tag;
                        if (_hypo.TilgVerrechnungMonate > 0 && _naechsteTilgVerrechnung == int.MaxValue)
                        {
                            // The first offsetting day falls M-1 months after the first rate: with
                            // M = 12 and the first rate on day D, it falls on D + 330, together
                            // with the twelfth monthly rate.
                            _naechsteTilgVerrechnung = tag + (_hypo.TilgVerrechnungMonate - 1) * 30;
                        }

                        // From now on interest is posted only together with the rates.
                        _naechsterZins = int.MaxValue;
                        break;
                    case TBuchungstyp.RatenKonsolidierung:
                        _rateNeu = true;
                        break;
                    case TBuchungstyp.RATE:
                    case TBuchungstyp.ZUSATZ:
                    case TBuchungstyp.SDarlTilg:
                        Zahle(tag, z.rBewegung, z);
                        break;
                    case TBuchungstyp.Sondertilgung:
                        // A Sondertilgung with no amount pays off the whole balance and ends the
                        // plan.
                        if (Math.Abs(z.rBewegung) > Cent)
                        {
                            Zahle(tag, z.rBewegung, z);
                        }
                        else
                        {
                            Ausgleich(tag, z.sComment);
                        }

                        break;
                    case TBuchungstyp.TILG_ENDE:
                        Ausgleich(tag, z.sComment);
                        break;
                }
            }

            /// <summary>
            /// Lässt die Zinsen auf dem Saldo bis zum Tag auflaufen.
            /// </summary>
            private void Verzinse(int tag)
            {
                if (tag > _letzterTag)
                {
                    // Interest is charged on the balance less repayment that has not been offset
                    // yet. A balance of -100000 at 3% over 30 days with Deutsch accrues -100000 *
                    // 3 / 100 * 30 / 360 = -250.
                    _zinsAuf += (_saldo - _tilgOffen) * _nom / 100.0 * _hypo.Zeitanteil(_letzterTag, tag);
                    _letzterTag = tag;
                }
            }

            /// <summary>
            /// Rounds to cents with halves away from zero: -250.125 becomes -250.13.
            /// </summary>
            private double Runde(double wert) => _runden ? Math.Round(wert, 2, MidpointRounding.AwayFromZero) : wert;

            /// <summary>
            /// Verrechnet die aufgelaufenen Zinsen mit dem Saldo; liefert sie (negativ bei Zinslast).
            /// </summary>
            private double VerrechneZins(int tag, TZahlung zeile = null)
            {
                // _zinsAuf is cleared after rounding, so the rounding remainder is dropped and not
                // carried into the next period.
                var zins = Runde(_zinsAuf);
                _zinsAuf = 0;
                // Without a row to write to, interest below half a cent is skipped; rates and
                // settlements pass their row, which then records even zero interest.
                if (Math.Abs(zins) < Cent && zeile == null)
                {
                    return 0;
                }

                _saldo += zins;
                // The sign is flipped, so interest charged on a debt adds up as a positive sum.
                _hypo._sumZins -= zins;
                if (zeile == null)
                {
                    zeile = Zeile(tag, (int)TBuchungstyp.ZINS, "Zinsen");
                }

                zeile.rZahlung.rZins = zins;
                Schliesse(zeile);
                return zins;
            }

            private void Bewege(int tag, double bewegung, TZahlungDaten quelle, double gebuehr)
            {
                var zeile = Zeile(tag, quelle.iTyp, quelle.sComment);
                _saldo += bewegung;
                // Only movements that take the balance below zero mark the plan as having had
                // debt.
                if (_saldo < -Cent)
                {
                    _hatteSchuld = true;
                }

                zeile.rZahlung.rBewegung = bewegung;
                zeile.Gebuehr = gebuehr;
                Schliesse(zeile);
            }

            /// <summary>
            /// Eine Zahlung auf das Konto (Sparrate, Sonderzahlung); mehr als die Schuld wird nicht gezahlt.
            /// </summary>
            private void Zahle(int tag, double betrag, TZahlungDaten quelle)
            {
                if (Math.Abs(betrag) < Cent)
                {
                    return;
                }

                if (!_hypo.IstSparplan && _hatteSchuld)
                {
                    // The payment is capped at the debt including the accrued interest rounded to
                    // cents: with a balance of -500 and -3.20 accrued, at most 503.20 is paid;
                    // nothing is written if the cap leaves less than half a cent.
                    betrag = Math.Min(betrag, -(_saldo + Runde(_zinsAuf)));
                    if (betrag < Cent)
                    {
                        return;
                    }
                }

                var zeile = Zeile(tag, quelle.iTyp, quelle.sComment);
                _saldo += betrag;
                zeile.rZahlung.rBewegung = betrag;
                // The whole amount counts as repayment, and it is also added to _sumSonder,
                // including regular RATE bookings, which take this path too.
                zeile.rZahlung.rTilg = -betrag;
                _hypo._sumZahlung += betrag;
                _hypo._sumSonder += betrag;
                _hypo._sumTilgung += betrag;
                Schliesse(zeile);
                Effektiv(tag, betrag, false);
            }

            /// <summary>
            /// Eine Rate des Ratenplans: erst die Zinsen, dann die Zahlung nach der Art des Plans. Ist das
            /// Zinsintervall länger als das Ratenintervall, werden die Zinsen nur mit jeder so vielten Rate
            /// (und mit der letzten) verrechnet.
            /// </summary>
            private void ZahleRate(int tag)
            {
                var zeile = Zeile(tag, (int)TBuchungstyp.RATE, "Rate");
                // Number of rates per interest posting: quarterly interest with monthly rates
                // gives 3.
                var raten = _zinsMonate > _rateMonate ? _zinsMonate / _rateMonate : 1;
                // Interest is posted at every rate when the ratio is 1, after a rate change, on
                // every raten-th rate, or when the rate covers the whole debt. The counter is only
                // incremented when the first two tests fail: with raten 3 it reaches 1, 2 and then
                // 3, so interest is posted at every third rate.
                var verrechnen = raten <= 1 || _rateNeu || ++_ratenOhneZins >= raten || _rate >= -_saldo - Cent;
                if (verrechnen)
                {
                    _ratenOhneZins = 0;
                }

                // Interest that is not posted keeps accruing in _zinsAuf.
                var zins = verrechnen ? VerrechneZins(tag, zeile) : 0.0;
                var proJahr = 12.0 / _rateMonate;
                if (_rateNeu)
                {
                    // VerrechneZins has already added the interest to the balance, so this takes
                    // it off again: a balance of -100250 after -250 interest gives a capital of
                    // 100000.
                    var kapital = Math.Max(0, -_saldo - (-zins));
                    switch (_hypo.KreditType)
                    {
                        case TKreditType.Annuitaet:
                            // For Annuitaet the rate is only the repayment share, and each payment
                            // adds the posted interest on top, so the repayment stays fixed while
                            // the payment falls: 100000 at 2% monthly gives 166.67 plus 250
                            // interest.
                            _rate = Runde(kapital * _tilgProz / 100.0 / proJahr);
                            break;
                        case TKreditType.KTILG_FREI:
                        case TKreditType.LVersicherungAusgezahlt:
                            _rate = 0;
                            break;
                        default:
                            // The payment is a fixed (interest + repayment) percentage of the
                            // capital: 100000 at 3% + 2% monthly gives 416.67 for every payment
                            // until the next recalculation.
                            _rate = Runde(kapital * (_nom + _tilgProz) / 100.0 / proJahr);
                            break;
                    }

                    _rateNeu = false;
                }

                double zahlung;
                switch (_hypo.KreditType)
                {
                    case TKreditType.Annuitaet:
                        zahlung = _rate - zins;
                        break;
                    case TKreditType.KTILG_FREI:
                    case TKreditType.LVersicherungAusgezahlt:
                        zahlung = -zins;
                        break;
                    default:
                        zahlung = _rate;
                        break;
                }

                if (_saldo < -Cent || _hatteSchuld)
                {
                    // While there is or was debt, the payment is kept between 0 and the remaining
                    // debt: with a balance of -300 and a rate of 416.67, the last payment is 300.
                    zahlung = Math.Max(0, Math.Min(zahlung, -_saldo));
                }

                _saldo += zahlung;
                if (_naechsteTilgVerrechnung != int.MaxValue)
                {
                    // Only the repayment share is held back: 416.67 paid with -250 interest adds
                    // 166.67.
                    _tilgOffen += zahlung + zins;
                }

                zeile.rZahlung.rBewegung = zahlung;
                zeile.rZahlung.rTilg = -(zahlung + zins);
                zeile.rZahlung.rZinsNom = _nom;
                _hypo._sumZahlung += zahlung;
                _hypo._sumTilgung += zahlung + zins;
                Schliesse(zeile);
                Effektiv(tag, zahlung, false);
            }

            /// <summary>
            /// Gleicht den Saldo aus (Ablösung, Schlussbuchung) und beendet den Plan.
            /// </summary>
            private void Ausgleich(int tag, string text)
            {
                var zeile = Zeile(tag, (int)TBuchungstyp.TILG_ENDE, text);
                // The accrued interest is posted into the closing row before the balance is paid
                // off, so the amount includes it.
                var zins = VerrechneZins(tag, zeile);
                var betrag = -_saldo;
                _saldo = 0;
                zeile.rZahlung.rBewegung = betrag;
                zeile.rZahlung.rTilg = -(betrag + zins);
                // A positive amount pays off a debt; a negative amount pays out a savings balance
                // and goes to EffLst as a payout.
                if (betrag > 0)
                {
                    _hypo._sumZahlung += betrag;
                    _hypo._sumTilgung += betrag + zins;
                }

                Schliesse(zeile);
                Effektiv(tag, betrag, betrag < 0);
                _naechsteRate = int.MaxValue;
                _naechsterZins = int.MaxValue;
                _ende = true;
            }

            private TZahlung Zeile(int tag, int typ, string text)
            {
                var zeile = new TZahlung();
                var z = zeile.rZahlung;
                z.KreditName = _hypo.KreditBez;
                z.lStart360 = tag;
                z.dStart = FinanzUtils.IntDateToDateTime(tag);
                // iTage counts the 30/360 days since the previous row.
                z.iTage = tag - _letzteZeile;
                z.iTyp = typ;
                z.sComment = text;
                z.rZinsNom = _nom;
                _letzteZeile = tag;
                _hypo._planLst.Add(zeile);
                return zeile;
            }

            /// <summary>
            /// Records the balance, the unposted interest and their sum after the row's change; it
            /// has to run after every change to _saldo in a row.
            /// </summary>
            private void Schliesse(TZahlung zeile)
            {
                zeile.rZahlung.rKapitalRest = _saldo;
                zeile.rZahlung.rZinsVor = _zinsAuf;
                zeile.rZahlung.rSaldo = _saldo + _zinsAuf;
            }

            private void Effektiv(int tag, double betrag, bool auszahlung)
            {
                // Zero flows are left out, so EffLst holds only real payments.
                if (Math.Abs(betrag) < 1e-9)
                {
                    return;
                }

                var zeile = new TZahlung { IstAuszahlung = auszahlung };
                zeile.rZahlung.KreditName = _hypo.KreditBez;
                zeile.rZahlung.lStart360 = tag;
                zeile.rZahlung.dStart = FinanzUtils.IntDateToDateTime(tag);
                zeile.rZahlung.rBewegung = betrag;
                _hypo._effLst.Add(zeile);
            }
        }

        /// <summary>
        /// Monate eines Intervalls; 0 für einmalige Buchungen.
        /// </summary>
        internal static int Monate(TBuchungsIntervall intervall)
        {
            switch (intervall)
            {
                case TBuchungsIntervall.Monatlich:
                case TBuchungsIntervall.Tag:
                    return 1;
                case TBuchungsIntervall.Monat14Tage:
                    return 2;
                case TBuchungsIntervall.Quartal:
                    return 3;
                case TBuchungsIntervall.HalbJaehrlich:
                    return 6;
                case TBuchungsIntervall.Jaehrlich:
                    return 12;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Zinszeit zwischen zwei Tageszahlen in Jahren nach der Zinstage-Methode (UseUsance).
        /// </summary>
        internal double Zeitanteil(int von, int bis)
        {
            // Deutsch uses the difference of the day numbers; the other methods turn the day
            // numbers back into calendar dates and count real days.
            if ((ZinstagMode)UseUsance == ZinstagMode.Deutsch)
            {
                return (bis - von) / 360.0;
            }

            var d1 = FinanzUtils.IntDateToDateTime(von);
            var d2 = FinanzUtils.IntDateToDateTime(bis);
            var tage = (d2 - d1).TotalDays;
            switch ((ZinstagMode)UseUsance)
            {
                case ZinstagMode.Englisch:
                    return tage / 365.0;
                case ZinstagMode.Franzoesisch:
                    return tage / 360.0;
                case ZinstagMode.Daenisch:
                    return tage / 365.25;
                default:
                    // Amerikanisch and unknown values divide by the length of the start year, even
                    // when the span reaches into the next year.
                    return tage / (DateTime.IsLeapYear(d1.Year) ? 366.0 : 365.0);
            }
        }

        #endregion

        #region Auswertung

        /// <summary>
        /// Summen des Plans: Nominalbetrag, effektive Auszahlung, Restschuld am Ende, Gesamtaufwand,
        /// Zinsen (ohne und mit Bereitstellungszinsen), Gebühren mit Disagio, Tilgung, Sonderzahlungen,
        /// Bereitstellungszinsen, erstes und letztes Datum.
        /// </summary>
        public void GetSummary(ref double nomBetrag, ref double gesAuszahlung, ref double restSchuld, ref double gesAufwand, ref double gesZins,
            ref double gesKZins, ref double gesKGeb, ref double gesKTilg, ref double gesSonder, ref double gesKZinsBer,
            ref string startDatum, ref string endDatum)
        {
            SichereBuildPlan();
            nomBetrag = _sumAuszahlung;
            // Effective payout is the nominal amount less disagio.
            gesAuszahlung = _sumAuszahlung - _sumDisagio;
            // A settlement amount takes precedence; otherwise the last row's capital balance is
            // negated, so a debt shows as a positive amount.
            restSchuld = _ablDatum > 0 ? _ablBetrag : _planLst.Count > 0 ? -_planLst[_planLst.Count - 1].rZahlung.rKapitalRest : 0;
            gesAufwand = _sumZahlung + _sumDisagio;
            gesZins = _sumZins;
            gesKZins = _sumZins + _sumBZins;
            gesKGeb = _sumGebuehr + _sumDisagio;
            gesKTilg = _sumTilgung;
            gesSonder = _sumSonder;
            gesKZinsBer = _sumBZins;
            // Dates use the short date format of the current culture; an empty plan shows today
            // for both dates.
            startDatum = _planLst.Count > 0 ? _planLst[0].rZahlung.dStart.ToShortDateString() : DateTime.Today.ToShortDateString();
            endDatum = _planLst.Count > 0 ? _planLst[_planLst.Count - 1].rZahlung.dStart.ToShortDateString() : startDatum;
        }

        /// <summary>
        /// Summe der Auszahlungen und mitfinanzierten Gebühren.
        /// </summary>
        public double GetAZSum()
        {
            SichereBuildPlan();
            return _sumAuszahlung + _sumGebuehrMitfinanziert;
        }

        /// <summary>
        /// Gesamtaufwand, Gebühren, Zinsen und Sonderzahlungen des ganzen Plans.
        /// </summary>
        public void GetGesZahlung(ref double aufwand, ref double gebuehren, ref double zins, ref double sondertilgung)
        {
            SichereBuildPlan();
            aufwand = _sumZahlung + _sumDisagio;
            gebuehren = _sumGebuehr + _sumDisagio;
            zins = _sumZins;
            sondertilgung = _sumSonder;
        }

        /// <summary>
        /// Summen bis zum Tag (einschließlich): Zahlungen, Tilgung, Zinsen und Auszahlungen, positiv.
        /// </summary>
        public void GetGesZahlungAT(int datum, ref double rate, ref double tilgung, ref double zins, ref double auszahlung)
        {
            // Positive movements count as payments, and all others, negated, as payouts, so rows
            // without movement add nothing.
            SichereBuildPlan();
            rate = tilgung = zins = auszahlung = 0;
            foreach (TZahlung zeile in _planLst)
            {
                var z = zeile.rZahlung;
                if (z.lStart360 > datum)
                {
                    break;
                }

                if (z.rBewegung > 0)
                {
                    rate += z.rBewegung;
                }
                else
                {
                    auszahlung -= z.rBewegung;
                }

                tilgung -= z.rTilg;
                zins -= z.rZins;
            }
        }

        /// <summary>
        /// Der Kapitalsaldo nach der letzten Zeile bis zum Tag (Schuld negativ).
        /// </summary>
        public double GetRestschuld(int datum)
        {
            SichereBuildPlan();
            var zeile = ZeileBis(datum);
            // Debt is negative; before the first row the result is 0.
            return zeile?.rZahlung.rKapitalRest ?? 0;
        }

        /// <summary>
        /// Der Kontostand am Tag: Kapitalsaldo mit den bis dahin aufgelaufenen Zinsen.
        /// </summary>
        public double GetRestschuldKTO(int datum)
        {
            SichereBuildPlan();
            var zeile = ZeileBis(datum);
            if (zeile == null)
            {
                return 0;
            }

            var z = zeile.rZahlung;
            // Adds simple interest from the row's day to the requested day at the row's rate on
            // the capital balance: -100000 at 3% over 15 days with Deutsch adds -125.
            return z.rKapitalRest + z.rZinsVor + z.rKapitalRest * z.rZinsNom / 100.0 * Zeitanteil(z.lStart360, Math.Max(z.lStart360, datum));
        }

        /// <summary>
        /// Returns the last row on or before the day, or null if the plan starts later.
        /// </summary>
        private TZahlung ZeileBis(int datum)
        {
            TZahlung letzte = null;
            foreach (TZahlung zeile in _planLst)
            {
                if (zeile.rZahlung.lStart360 > datum)
                {
                    break;
                }

                letzte = zeile;
            }

            return letzte;
        }

        /// <summary>
        /// Die Restschuld (positiv) zum Ende der Zinsbindung und dieses Datum; ohne Zinsbindung das Planende.
        /// </summary>
        public double GetAbloeseRate(ref int datum)
        {
            SichereBuildPlan();
            // The three cases in order: a settled plan, a fixed-rate end without settlement, and
            // the plan end.
            if (_ablDatum > 0)
            {
                datum = _ablDatum;
                return _ablBetrag;
            }

            if (_zinsBindungEnde > 0)
            {
                datum = _zinsBindungEnde;
                return -GetRestschuld(_zinsBindungEnde);
            }

            datum = _planLst.Count > 0 ? _planLst[_planLst.Count - 1].rZahlung.lStart360 : 0;
            return _planLst.Count > 0 ? -_planLst[_planLst.Count - 1].rZahlung.rKapitalRest : 0;
        }

        /// <summary>
        /// Die planmäßige Zahlung im Monat des Datums (±15 Tage): Tilgung und Zinsen mit den Vorzeichen
        /// des Plans, der Betrag positiv. False ohne Zahlung.
        /// </summary>
        public bool FindZinsTilg(DateTime datum, ref double tilgung, ref double zins, ref double betrag)
        {
            SichereBuildPlan();
            var tag = FinanzUtils.DateToInt(datum);
            foreach (TZahlung zeile in _planLst)
            {
                var z = zeile.rZahlung;
                // Picks the first row in plan order with a payment within 15 day numbers, which
                // can also be an interest row paid before repayment starts.
                if (z.rBewegung > 0 && Math.Abs(z.lStart360 - tag) <= 15)
                {
                    tilgung = z.rTilg;
                    zins = z.rZins;
                    betrag = z.rBewegung;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Die Zahlungen des Plans nach dem Datum.
        /// </summary>
        public TBuchungSmallList FindNextBuchung(DateTime datum)
        {
            SichereBuildPlan();
            var tag = FinanzUtils.DateToInt(datum);
            var liste = new TBuchungSmallList();
            foreach (TZahlung zeile in _planLst)
            {
                var z = zeile.rZahlung;
                // Only rows strictly after the day with a movement of at least half a cent.
                if (z.lStart360 > tag && Math.Abs(z.rBewegung) > Cent)
                {
                    liste.Add(new TBuchungSmall { Datum = z.dStart, Betrag = z.rBewegung, Zins = z.rZins, Tilgung = z.rTilg, Text = z.sComment });
                }
            }

            return liste;
        }

        /// <summary>
        /// Der erste Tag, an dem das Guthaben mindestens <paramref name="guthaben"/> beträgt, frühestens
        /// <paramref name="monateMindestens"/> Monate nach Planbeginn; sonst das Planende.
        /// </summary>
        public DateTime GetMinSparDate(double guthaben, int monateMindestens)
        {
            // Rebuilds unconditionally, so changes in the work list are always taken into account.
            BuildPlan(_planMonate);
            if (_planLst.Count == 0)
            {
                return DateTime.Today;
            }

            var frueh = _planLst[0].rZahlung.lStart360 + monateMindestens * 30;
            foreach (TZahlung zeile in _planLst)
            {
                var z = zeile.rZahlung;
                // Compares only the capital balance, without accrued interest, against the target
                // less half a cent.
                if (z.lStart360 >= frueh && z.rKapitalRest >= guthaben - Cent)
                {
                    return z.dStart;
                }
            }

            return _planLst[_planLst.Count - 1].rZahlung.dStart;
        }

        /// <summary>
        /// Die Sparrate (erste RATE-Buchung), mit der das Guthaben am Tag <paramref name="guthaben"/>
        /// erreicht; die Buchung behält ihren Betrag.
        /// </summary>
        public double GetBestRate(int datum, double guthaben)
        {
            var index = FindIndexByTyp((int)TBuchungstyp.RATE);
            if (index < 0)
            {
                return 0;
            }

            var buchung = _workLst[index].rZahlung;
            var alt = buchung.rBewegung;
            // Bisects the amount of the first RATE booking between 0 and the target balance (at
            // least 1), rebuilding the plan for each trial; the booking and the plan are restored
            // afterwards.
            var ergebnis = Suche(0, Math.Max(guthaben, 1), r =>
            {
                buchung.rBewegung = r;
                BuildPlan(_planMonate);
                return GuthabenAm(datum) - guthaben;
            });
            buchung.rBewegung = alt;
            BuildPlan(_planMonate);
            // Math.Round here uses its default to-even midpoint rule, unlike Runde in Rechner.
            return FinanzGlobals.GlobalRundung ? Math.Round(ergebnis, 2) : ergebnis;
        }

        private double GuthabenAm(int datum)
        {
            var zeile = ZeileBis(datum);
            // The balance including interest accrued at that row.
            return zeile == null ? 0 : zeile.rZahlung.rKapitalRest + zeile.rZahlung.rZinsVor;
        }

        /// <summary>
        /// Die erste volle Rate; <paramref name="tilgung"/> erhält ihren Tilgungsanteil, <paramref name="datum"/> ihr Datum.
        /// </summary>
        public double CalcRateStart(ref double tilgung, ref int datum)
        {
            SichereBuildPlan();
            foreach (TZahlung zeile in _planLst)
            {
                var z = zeile.rZahlung;
                // The first RATE row with a payment; its repayment share is negated so it is
                // reported as a positive value.
                if (z.iTyp == (int)TBuchungstyp.RATE && z.rBewegung > Cent)
                {
                    tilgung = -z.rTilg;
                    datum = z.lStart360;
                    return z.rBewegung;
                }
            }

            return 0;
        }

        /// <summary>
        /// Die Rate vor und nach der Zinsbindung (die vor der Bindung wird zuletzt geschrieben).
        /// </summary>
        public void ZinsRateVor_NachBindung(ref double rateVor, ref double rateNach)
        {
            // rateNach is read first because GetRateNachZB may rebuild the plan; RateAb(0) then
            // reads the first rate from the restored plan.
            rateNach = GetRateNachZB();
            rateVor = RateAb(0);
        }

        /// <summary>
        /// Die Rate nach dem Ende der Zinsbindung; ohne Zinsbindung die erste Rate.
        /// </summary>
        public double GetRateNachZB()
        {
            // Without Abloesung, a _zinsBindungEnde of 0 makes RateAb return the first rate.
            if (!Abloesung)
            {
                SichereBuildPlan();
                return RateAb(_zinsBindungEnde);
            }

            // With Abloesung the plan stops at the end of the fixed-rate period, so there is no
            // later rate; the plan is built once without settlement to read that rate and then
            // rebuilt with the original setting.
            var abl = Abloesung;
            Abloesung = false;
            BuildPlan(_planMonate);
            var rate = RateAb(_zinsBindungEnde);
            Abloesung = abl;
            BuildPlan(_planMonate);
            return rate;
        }

        private double RateAb(int tag)
        {
            foreach (TZahlung zeile in _planLst)
            {
                var z = zeile.rZahlung;
                if (z.lStart360 >= tag && z.iTyp == (int)TBuchungstyp.RATE && z.rBewegung > Cent)
                {
                    return z.rBewegung;
                }
            }

            return 0;
        }

        /// <summary>
        /// Die Laufzeit vom ersten bis zum letzten Tag des Plans als Text.
        /// </summary>
        public string GetLaufzeitTxt()
        {
            SichereBuildPlan();
            if (_planLst.Count == 0)
            {
                return string.Empty;
            }

            // Rounds to whole months by adding 15 day numbers: a span of 3585 becomes 120 months,
            // shown as 10 years and 0 months.
            var monate = (_planLst[_planLst.Count - 1].rZahlung.lStart360 - _planLst[0].rZahlung.lStart360 + 15) / 30;
            return string.Format(CultureInfo.CurrentCulture, "{0} Jahre, {1} Monate", monate / 12, monate % 12);
        }

        #endregion

        #region Effektivzins und Barwert

        /// <summary>
        /// Der Effektivzins (% p.a.): der Zins, zu dem die Zahlungsströme des Plans (Auszahlungen,
        /// Zahlungen, gesondert gezahlte Gebühren, Disagio, offene Restschuld) auf null abgezinst werden.
        /// Alte Methode: 360-Tage-Jahr, im Jahr linear, jährlich Zinseszins; neue Methode: exponentiell,
        /// mit <paramref name="aibd365"/> auf Kalendertage / 365. Mit <paramref name="noTeilAusz"/>
        /// zählen alle Auszahlungen zum ersten Auszahlungstag.
        /// </summary>
        public double Effz(bool alteMethode, bool aibd365, bool noTeilAusz)
        {
            SichereBuildPlan();
            var strom = Zahlungsstrom(noTeilAusz);
            // A rate needs at least a payout and a payment.
            if (strom.Count < 2)
            {
                return 0;
            }

            // Bisects the rate between -99% and 1000% p.a. until the discounted sum of the flows
            // is zero; 0 when there is no sign change in that range.
            var r = Suche(-0.99, 10, x => Abgezinst(strom, x, alteMethode, aibd365));
            return double.IsNaN(r) ? 0 : r * 100.0;
        }

        private List<KeyValuePair<int, double>> Zahlungsstrom(bool noTeilAusz)
        {
            var strom = new List<KeyValuePair<int, double>>();
            // With no payout, the first payout day is 0, but it is then used only for payouts, of
            // which there are none.
            var ersteAuszahlung = _effLst.Cast<TZahlung>().Where(z => z.IstAuszahlung).Select(z => z.rZahlung.lStart360).DefaultIfEmpty(0).Min();
            foreach (TZahlung zeile in _effLst)
            {
                var tag = noTeilAusz && zeile.IstAuszahlung ? ersteAuszahlung : zeile.rZahlung.lStart360;
                strom.Add(new KeyValuePair<int, double>(tag, zeile.rZahlung.rBewegung));
            }

            return strom;
        }

        internal static double Abgezinst(List<KeyValuePair<int, double>> strom, double r, bool alteMethode, bool aibd365)
        {
            // Every flow is discounted to the earliest day among the flows.
            var t0 = strom.Min(p => p.Key);
            var d0 = FinanzUtils.IntDateToDateTime(t0);
            var summe = 0.0;
            foreach (var p in strom)
            {
                double faktor;
                if (alteMethode)
                {
                    var t = (p.Key - t0) / 360.0;
                    var jahre = Math.Floor(t);
                    // Whole years compound and the rest of a year is linear: 1.5 years at 6% gives
                    // 1.06 * 1.03.
                    faktor = Math.Pow(1 + r, jahre) * (1 + r * (t - jahre));
                }
                else
                {
                    // With aibd365 the real calendar days divided by 365, otherwise day numbers
                    // divided by 360.
                    var t = aibd365 ? (FinanzUtils.IntDateToDateTime(p.Key) - d0).TotalDays / 365.0 : (p.Key - t0) / 360.0;
                    faktor = Math.Pow(1 + r, t);
                }

                summe += p.Value / faktor;
            }

            return summe;
        }

        /// <summary>
        /// Sucht die Nullstelle einer monotonen Funktion zwischen <paramref name="von"/> und
        /// <paramref name="bis"/> (Intervallhalbierung); NaN ohne Vorzeichenwechsel.
        /// </summary>
        internal static double Suche(double von, double bis, Func<double, double> f)
        {
            var fVon = f(von);
            var fBis = f(bis);
            // Only the sign of f guides the search, so f must change sign just once between the
            // bounds.
            if (Math.Abs(fVon) < 1e-9)
            {
                return von;
            }

            if (Math.Abs(fBis) < 1e-9)
            {
                return bis;
            }

            if (Math.Sign(fVon) == Math.Sign(fBis))
            {
                return double.NaN;
            }

            // At most 100 halvings, or fewer once the interval is narrower than 1e-10.
            for (var i = 0; i < 100 && bis - von > 1e-10; i++)
            {
                var mitte = (von + bis) / 2;
                var fMitte = f(mitte);
                // Same sign as the left end means the root lies in the right half.
                if (Math.Sign(fMitte) == Math.Sign(fVon))
                {
                    von = mitte;
                    fVon = fMitte;
                }
                else
                {
                    bis = mitte;
                }
            }

            return (von + bis) / 2;
        }

        /// <summary>
        /// Der Barwert der Zahlungen (ohne Auszahlungen) zum ersten Tag des Plans, abgezinst mit
        /// <paramref name="zins"/> % p.a. (30/360, exponentiell).
        /// </summary>
        public double CalcBarwert(double zins)
        {
            SichereBuildPlan();
            var strom = _effLst.Cast<TZahlung>().Where(z => !z.IstAuszahlung)
                .Select(z => new KeyValuePair<int, double>(z.rZahlung.lStart360, z.rZahlung.rBewegung)).ToList();
            if (strom.Count == 0)
            {
                return 0;
            }

            var start = _planLst.Count > 0 ? _planLst[0].rZahlung.lStart360 : strom.Min(p => p.Key);
            // A zero flow on the plan's first day moves the reference day for discounting there,
            // since Abgezinst discounts to the earliest day.
            strom.Add(new KeyValuePair<int, double>(start, 0));
            return Abgezinst(strom, zins / 100.0, false, false);
        }

        #endregion

        #region Suchen

        /// <summary>
        /// Returns the first matching booking in work-list order, or null.
        /// </summary>
        private TZahlungDaten ErsterSatz(Func<int, bool> typ)
        {
            foreach (TZahlung b in _workLst)
            {
                if (typ(b.rZahlung.iTyp))
                {
                    return b.rZahlung;
                }
            }

            return null;
        }

        /// <summary>
        /// Der Nominalzins (% p.a.), bei dem der Effektivzins <paramref name="effz"/> ist; er bleibt in
        /// der ersten Zinsbuchung stehen. -1, wenn keiner gefunden wird.
        /// </summary>
        public double FindNomByEffz(double effz, bool alteMethode)
        {
            var satz = ErsterSatz(IstZinssatz);
            if (satz == null)
            {
                return -1;
            }

            // Bisects the nominal rate between 0% and 100% in the first interest booking,
            // rebuilding the plan for each trial; GlobalAIBD365 applies only with the new method.
            var nom = Suche(0, 100, x =>
            {
                satz.rZinsNom = x;
                BuildPlan(_planMonate);
                return Effz(alteMethode, !alteMethode && FinanzGlobals.GlobalAIBD365, FinanzGlobals.GlobalNoTeilAusz) - effz;
            });
            if (double.IsNaN(nom))
            {
                return -1;
            }

            satz.rZinsNom = nom;
            BuildPlan(_planMonate);
            return nom;
        }

        /// <summary>
        /// Der Zinssatz der ersten Zinsbuchung, bei dem die Schlusszahlung des Plans
        /// <paramref name="auszahlung"/> ist (eine Auszahlung negativ); er bleibt in der Buchung stehen.
        /// </summary>
        public double GetRenditeNomZ(double auszahlung)
        {
            var satz = ErsterSatz(IstZinssatz);
            if (satz == null)
            {
                return 0;
            }

            // Bisects between -50% and 100% until the last row's movement equals the target.
            var zins = Suche(-50, 100, x =>
            {
                satz.rZinsNom = x;
                BuildPlan(_planMonate);
                return auszahlung - Schlusszahlung();
            });
            if (double.IsNaN(zins))
            {
                zins = satz.rZinsNom;
            }

            satz.rZinsNom = zins;
            BuildPlan(_planMonate);
            return zins;
        }

        private double Schlusszahlung()
        {
            return _planLst.Count > 0 ? _planLst[_planLst.Count - 1].rZahlung.rBewegung : 0;
        }

        /// <summary>
        /// Die Anfangstilgung (% p.a.), mit der der Kredit nach <paramref name="monate"/> Monaten getilgt
        /// ist; <paramref name="rate"/> erhält die Rate. Null ohne Tilgungsbuchung oder Lösung.
        /// </summary>
        public double? FindTilgProz(int monate, ref double rate)
        {
            var satz = ErsterSatz(IstTilgungssatz);
            if (satz == null)
            {
                return null;
            }

            var abl = Abloesung;
            // Settlement is switched off during the search so that the plan runs past the
            // fixed-rate period.
            Abloesung = false;
            // Day of the monate-th monthly rate: monate 120 from day D gives D + 3570.
            var ende = satz.lStart360 + (monate - 1) * 30;
            var tilg = Suche(0.0001, 100, x =>
            {
                satz.rZinsNom = x;
                BuildPlan(_planMonate);
                // f returns only -1 or +1, so the bisection narrows down the smallest percentage
                // at which no debt is left on that day.
                return GetRestschuld(ende) < -Cent ? -1 : 1;
            });
            // Restored before the final rebuilds, so the plan afterwards reflects the original
            // settlement setting.
            Abloesung = abl;
            if (double.IsNaN(tilg))
            {
                BuildPlan(_planMonate);
                return null;
            }

            satz.rZinsNom = tilg;
            BuildPlan(_planMonate);
            var tilgung = 0.0;
            var datum = 0;
            rate = CalcRateStart(ref tilgung, ref datum);
            return tilg;
        }

        /// <summary>
        /// Sucht Nominalzins und Tilgung mit gleicher Summe (gleiche Anfangsrate), bei denen der Saldo
        /// am Tag <paramref name="restschuld"/> ist.
        /// </summary>
        public bool NomZinsByRS(double restschuld, int datum, ref double tilgung, ref double nomZins)
        {
            var zinsSatz = ErsterSatz(IstZinssatz);
            var tilgSatz = ErsterSatz(IstTilgungssatz);
            if (zinsSatz == null || tilgSatz == null)
            {
                return false;
            }

            // The sum of interest and repayment stays fixed; the search moves only the split
            // between them.
            var summe = tilgung + nomZins;
            var nom = Suche(0, summe, x =>
            {
                zinsSatz.rZinsNom = x;
                tilgSatz.rZinsNom = summe - x;
                BuildPlan(_planMonate);
                return GetRestschuld(datum) - restschuld;
            });
            if (double.IsNaN(nom))
            {
                // When no split is found, both bookings get back the rates passed in.
                zinsSatz.rZinsNom = nomZins;
                tilgSatz.rZinsNom = tilgung;
                BuildPlan(_planMonate);
                return false;
            }

            nomZins = nom;
            tilgung = summe - nom;
            zinsSatz.rZinsNom = nomZins;
            tilgSatz.rZinsNom = tilgung;
            BuildPlan(_planMonate);
            return true;
        }

        /// <summary>
        /// Der kritische Zins einer Ablösung zum <paramref name="abloeseTermin"/>: der Zins, zu dem die
        /// ausstehenden Zahlungen bis zum Ende der Zinsbindung auf Restschuld plus Entschädigung
        /// abgezinst werden. Ein Anschlusskredit unter diesem Zins lohnt die Ablösung.
        /// <paramref name="zins"/> erhält den Nominalzins des Kredits.
        /// </summary>
        public void FindCriticalZins(double abloeseGebuehr, DateTime abloeseTermin, ref double kritischerZins, ref double zins)
        {
            SichereBuildPlan();
            var tag = FinanzUtils.DateToInt(abloeseTermin);
            var zeile = ZeileBis(tag);
            // The nominal rate of the last row on or before the settlement date, or 0 if the plan
            // starts later.
            zins = zeile?.rZahlung.rZinsNom ?? 0;
            var strom = new List<KeyValuePair<int, double>>
            {
                new KeyValuePair<int, double>(tag, -(-GetRestschuldKTO(tag) + abloeseGebuehr)),
            };
            foreach (TZahlung z in _effLst)
            {
                // Every later payment in EffLst follows, including the flow for debt still open at
                // the plan end.
                if (z.rZahlung.lStart360 > tag && !z.IstAuszahlung)
                {
                    strom.Add(new KeyValuePair<int, double>(z.rZahlung.lStart360, z.rZahlung.rBewegung));
                }
            }

            var r = strom.Count > 1 ? Suche(-0.99, 10, x => Abgezinst(strom, x, false, false)) : double.NaN;
            // -1 when no payments follow the day or the search finds no sign change.
            kritischerZins = double.IsNaN(r) ? -1 : r * 100.0;
        }

        #endregion
    }
}
