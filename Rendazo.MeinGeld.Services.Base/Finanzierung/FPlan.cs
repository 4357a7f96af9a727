/*
 * Combines the repayment plans of several loans into one financing plan. FPlanBuildPlan rebuilds
 * each loan's plan, sorts all rows by their 30/360 day number into consecutive periods, and stores
 * one summed row per period in FinanzPlanLst. GetFPfirstZahlung scans that list, so FPlanBuildPlan
 * must run first. FPlanDetail and GetSummary read each loan's current PlanLst without rebuilding
 * it. CalcMischEffz searches one rate for the combined EffLst flows of all loans and fills
 * FinanzPlanBarwertLst with each flow discounted at that rate.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Ein Finanzierungsplan: fasst die Tilgungspläne seiner Kredite je Zeitraum zusammen.
    /// </summary>
    public class FPlan : IFPlan
    {
        #region Felder

        /// <summary>
        /// Loans are kept in insertion order. A loan added twice is kept twice and so counted twice
        /// in every sum.
        /// </summary>
        private readonly List<IHypo> _kredite = new List<IHypo>();
        /// <summary>
        /// Holds one TFPZahlung per period, in ascending order of period end. Each FPlanBuildPlan
        /// call empties and refills it.
        /// </summary>
        private readonly ArrayList _finanzPlanLst = new ArrayList();
        private readonly TZahlungsList _barwertLst = new TZahlungsList();

        #endregion

        #region Eigenschaften

        public string FPlanBez { get; set; }

        public List<IHypo> FPlanKredite => _kredite;

        public ArrayList FinanzPlanLst => _finanzPlanLst;

        public TZahlungsList FinanzPlanBarwertLst => _barwertLst;

        /// <summary>
        /// Zeiträume am Kalenderjahr ausrichten (sie enden mit dem Dezember).
        /// </summary>
        public bool JanuarFlag { get; set; }

        #endregion

        #region Methoden

        public void FPlanAddKredit(IHypo kredit)
        {
            if (kredit != null)
            {
                _kredite.Add(kredit);
            }
        }

        private IEnumerable<TZahlung> Zeilen()
        {
            return _kredite.SelectMany(k => k.PlanLst.Cast<TZahlung>());
        }

        /// <summary>
        /// Bildet die Pläne der Kredite und fasst sie je Zeitraum von <paramref name="monate"/> Monaten zusammen.
        /// </summary>
        public void FPlanBuildPlan(int monate)
        {
            // The list is cleared before the empty check, so a plan without rows ends with an
            // empty list and not the previous result.
            _finanzPlanLst.Clear();
            // Forces a period of at least one month: -3 becomes 3 and 0 becomes 1. This keeps
            // laenge positive, so the loops below end.
            monate = Math.Max(1, Math.Abs(monate));
            foreach (var kredit in _kredite)
            {
                kredit.BuildPlan(600);
            }

            var zeilen = Zeilen().ToList();
            if (zeilen.Count == 0)
            {
                return;
            }

            var erste = zeilen.Min(z => z.rZahlung.lStart360);
            var letzte = zeilen.Max(z => z.rZahlung.lStart360);
            // Gives the period length in day numbers, since every month counts 30: 3 months give
            // 90 and 12 give 360.
            var laenge = monate * 30;
            int ende;
            if (JanuarFlag)
            {
                // Zeiträume enden am 30.12. oder im Abstand davor, so dass ein Jahr aufgeht.
                FinanzUtils.DecodeIntDate(erste, out var jahr, out _, out _);
                // Starts at the day number of 30 December of the year before the first row. The
                // loops then step by laenge to the first end on or after erste. Example: erste on
                // 15 Feb 2024 with 3 months moves the end from 30 Dec 2023 to 30 Mar 2024.
                ende = (jahr - 1) * 360 + 390;
                while (ende - laenge >= erste)
                {
                    ende -= laenge;
                }

                while (ende < erste)
                {
                    ende += laenge;
                }
            }
            else
            {
                // Without the flag, the first period starts at the first row. With 1 month it
                // covers erste to erste + 29.
                ende = erste + laenge - 1;
            }

            // Periods follow back to back until one starts at or after letzte, so the last row
            // lands in the last period. A period without rows still gets a row with the remaining
            // debt.
            for (; ende - laenge < letzte; ende += laenge)
            {
                var von = ende - laenge;
                var zeile = new TFPZahlung();
                var z = zeile.rFPZahlung;
                z.lStart360 = ende;
                // Each period is half open, (von, ende]. A row dated exactly ende belongs here, a
                // row dated von belongs to the previous period, so no row is counted twice.
                foreach (var t in zeilen.Where(x => x.rZahlung.lStart360 > von && x.rZahlung.lStart360 <= ende))
                {
                    // Positive movements are rates. Zero and negative ones go to rAuszahlung. The
                    // fee of every row, payout rows included, is added to rRate as well as rGeb.
                    if (t.rZahlung.rBewegung > 0)
                    {
                        z.rRate += t.rZahlung.rBewegung;
                    }
                    else
                    {
                        z.rAuszahlung += t.rZahlung.rBewegung;
                    }

                    z.rRate += t.Gebuehr;
                    z.rGeb += t.Gebuehr;
                    z.rZins += t.rZahlung.rZins;
                    z.rTilg += t.rZahlung.rTilg;
                }

                // The remaining debt at the period end is asked from each loan, not summed from
                // the rows.
                z.rKapitalRest = _kredite.Sum(k => k.GetRestschuld(ende));
                _finanzPlanLst.Add(zeile);
            }
        }

        /// <summary>
        /// Die Zahlungen jedes Kredits im Zeitraum von |<paramref name="monate"/>| Monaten bis <paramref name="datum"/>.
        /// </summary>
        public TFPZahlungDetailList FPlanDetail(int datum, int monate)
        {
            var liste = new TFPZahlungDetailList();
            var von = datum - Math.Abs(monate) * 30;
            foreach (var kredit in _kredite)
            {
                var detail = new TFPZahlungDetail();
                detail.rFPZahlungDetail.KreditName = kredit.KreditBez;
                detail.rFPZahlungDetail.lStart360 = datum;
                foreach (TZahlung t in kredit.PlanLst)
                {
                    // Counts only positive movements, each with its fee. Unlike FPlanBuildPlan,
                    // fees of payout rows are left out. Every loan gets an entry, even with rate
                    // 0, and monate 0 leaves the window empty.
                    if (t.rZahlung.lStart360 > von && t.rZahlung.lStart360 <= datum && t.rZahlung.rBewegung > 0)
                    {
                        detail.rFPZahlungDetail.rRate += t.rZahlung.rBewegung + t.Gebuehr;
                    }
                }

                liste.Add(detail);
            }

            return liste;
        }

        /// <summary>
        /// Der erste Zeitraum mit Zahlungen; ohne einen eine Zeile mit lStart360 -1.
        /// </summary>
        public TFPZahlung GetFPfirstZahlung()
        {
            // Reads the rows from the last FPlanBuildPlan call. An amount under half a cent counts
            // as no payment. Since rRate includes fees, a period with only fees counts.
            foreach (TFPZahlung zeile in _finanzPlanLst)
            {
                if (Math.Abs(zeile.rFPZahlung.rRate) > 0.005)
                {
                    return zeile;
                }
            }

            return new TFPZahlung();
        }

        /// <summary>
        /// Summen aller Kredite: effektive Auszahlung, Gesamtaufwand, Restschuld, Zinsen, Gebühren,
        /// Auszahlungen, erstes und letztes Datum.
        /// </summary>
        public void GetSummary(ref double effAuszahlung, ref double gesAufwand, ref double restSchuld, ref double zinsen, ref double gebuehren,
            ref double auszahlungen, ref string startDatum, ref string endDatum)
        {
            // Resets every output, so values passed in are ignored.
            effAuszahlung = gesAufwand = restSchuld = zinsen = gebuehren = auszahlungen = 0;
            DateTime? von = null;
            DateTime? bis = null;
            foreach (var kredit in _kredite)
            {
                double nom = 0, aus = 0, rest = 0, aufwand = 0, zins = 0, kzins = 0, geb = 0, tilg = 0, sonder = 0, bzins = 0;
                string s1 = null, s2 = null;
                kredit.GetSummary(ref nom, ref aus, ref rest, ref aufwand, ref zins, ref kzins, ref geb, ref tilg, ref sonder, ref bzins, ref s1, ref s2);
                effAuszahlung += aus;
                gesAufwand += aufwand;
                restSchuld += rest;
                zinsen += kzins;
                gebuehren += geb;
                auszahlungen += nom;
                // Loans without rows add to the sums but not to the date range. The dates of a
                // loan's first and last rows are taken as its start and end.
                if (kredit.PlanLst.Count > 0)
                {
                    var erste = kredit.PlanLst[0].rZahlung.dStart;
                    var letzte = kredit.PlanLst[kredit.PlanLst.Count - 1].rZahlung.dStart;
                    von = von == null || erste < von ? erste : von;
                    bis = bis == null || letzte > bis ? letzte : bis;
                }
            }

            // With no rows at all, both dates fall back to today, in the current culture's short
            // date format.
            startDatum = (von ?? DateTime.Today).ToShortDateString();
            endDatum = (bis ?? DateTime.Today).ToShortDateString();
        }

        /// <summary>
        /// Der Mischeffektivzins aller Kredite (neue Methode, Einstellungen aus FinanzGlobals); füllt
        /// FinanzPlanBarwertLst mit den abgezinsten Zahlungsströmen.
        /// </summary>
        public double CalcMischEffz()
        {
            _barwertLst.Clear();
            var strom = new List<KeyValuePair<int, double>>();
            var quellen = new List<TZahlung>();
            foreach (var kredit in _kredite)
            {
                // Unlike FPlanBuildPlan, only loans without a plan are built here. Existing plans
                // are used as they are.
                if (kredit.PlanLst.Count == 0)
                {
                    kredit.BuildPlan(600);
                }

                foreach (TZahlung z in kredit.EffLst)
                {
                    strom.Add(new KeyValuePair<int, double>(z.rZahlung.lStart360, z.rZahlung.rBewegung));
                    quellen.Add(z);
                }
            }

            // With fewer than two flows, no rate is searched, 0 is returned and the discounted
            // list stays empty.
            if (strom.Count < 2)
            {
                return 0;
            }

            var aibd = FinanzGlobals.GlobalAIBD365;
            // Searches r between -0.99 and 10, using the discounted sum of all flows as the
            // function. A NaN result is turned into 0.
            var r = Hypo.Suche(-0.99, 10, x => Hypo.Abgezinst(strom, x, false, aibd));
            if (double.IsNaN(r))
            {
                r = 0;
            }

            var t0 = strom.Min(p => p.Key);
            var kumuliert = 0.0;
            foreach (var z in quellen.OrderBy(q => q.rZahlung.lStart360))
            {
                // Pairs a zero at the earliest flow date with a unit amount at the row's date, so
                // Abgezinst yields the factor for that date alone at rate r.
                var einzel = new List<KeyValuePair<int, double>> { new KeyValuePair<int, double>(t0, 0), new KeyValuePair<int, double>(z.rZahlung.lStart360, 1) };
                var faktor = Hypo.Abgezinst(einzel, r, false, aibd);
                var zeile = new TZahlung();
                zeile.rZahlung.KreditName = z.rZahlung.KreditName;
                zeile.rZahlung.lStart360 = z.rZahlung.lStart360;
                zeile.rZahlung.dStart = z.rZahlung.dStart;
                zeile.rZahlung.sComment = z.rZahlung.rBewegung < 0 ? "Auszahlung" : "Zahlung";
                zeile.rZahlung.rBewegung = z.rZahlung.rBewegung;
                // Here rZins holds the factor, not interest. rSaldo is the discounted amount, and
                // rKapitalRest is the running sum of rSaldo in date order.
                zeile.rZahlung.rZins = faktor;
                zeile.rZahlung.rSaldo = z.rZahlung.rBewegung * faktor;
                kumuliert += zeile.rZahlung.rSaldo;
                zeile.rZahlung.rKapitalRest = kumuliert;
                _barwertLst.Add(zeile);
            }

            // r is a fraction, so 0.05 is returned as 5.
            return r * 100.0;
        }

        /// <summary>
        /// Summe der Barwerte der Kredite zum Zins <paramref name="zins"/> % p.a.
        /// </summary>
        public double CalcBarwert(double zins)
        {
            return _kredite.Sum(k => k.CalcBarwert(zins));
        }

        #endregion
    }
}
