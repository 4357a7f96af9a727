/*
 * Turns the stored loan data into the bookings of a repayment plan and has the plan computed. Each
 * KreditHypoObject owns one HypoDarlehen with the inputs and one Hypo with the bookings.
 * BuildHypos copies the plan settings onto the Hypo, empties its work list, writes the bookings
 * through SchreibeBuchungen and then calls BuildPlan, so changes to the data show only after the
 * next BuildHypos call. The two subclasses change only the plan type, which decides whether rates
 * are written and at which interval. SchreibeBuchungen is static and internal, so other loan kinds
 * can write the same bookings into their own Hypo.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Ein Hypothekendarlehen: seine Daten und sein Tilgungsplan.
    /// </summary>
    public interface IKreditHypoObject
    {
        string Bezeichnung { get; set; }

        int DBIndex { get; set; }

        bool Variabel { get; set; }

        HypoDarlehen HypoDarlehen { get; set; }

        IHypo HypoKredit { get; }

        void BuildHypos();
    }

    /// <summary>
    /// Ein Tilgungsdarlehen (gleichbleibende Tilgung).
    /// </summary>
    public interface IKreditTilgObject : IKreditHypoObject
    {
    }

    /// <summary>
    /// Ein tilgungsfreies Darlehen (nur Zinsen, getilgt am Ende).
    /// </summary>
    public interface IKreditTilgFreiObject : IKreditHypoObject
    {
    }

    /// <summary>
    /// Ein Annuitätendarlehen; <see cref="BuildHypos"/> schreibt seine Daten als Buchungen in den Plan.
    /// </summary>
    public class KreditHypoObject : IKreditHypoObject
    {
        #region Felder

        /// <summary>
        /// Created once in the constructor and rebuilt in place by BuildHypos; HypoKredit returns
        /// this same instance.
        /// </summary>
        private readonly Hypo _hypo;

        #endregion

        #region Konstruktor

        public KreditHypoObject(string bezeichnung, bool variabel)
        {
            Bezeichnung = bezeichnung;
            Variabel = variabel;
            // New data starts with the global RateRestschuld setting, which BuildHypos later
            // copies onto the Hypo.
            HypoDarlehen = new HypoDarlehen { Bezeichnung = bezeichnung, RateRestschuld = FinanzGlobals.GlobalRateRestschuld };
            // Reads the virtual PlanTyp, so each subclass's plan type is already set here;
            // BuildHypos sets it again.
            _hypo = new Hypo(bezeichnung) { KreditType = PlanTyp, IsHypoVariabel = variabel };
        }

        #endregion

        #region Eigenschaften

        public string Bezeichnung { get; set; }

        public int DBIndex { get; set; }

        public bool Variabel { get; set; }

        public HypoDarlehen HypoDarlehen { get; set; }

        public IHypo HypoKredit => _hypo;

        /// <summary>
        /// Die Art des Plans.
        /// </summary>
        protected virtual TKreditType PlanTyp => TKreditType.HypothekBauspar;

        #endregion

        #region Methoden

        /// <summary>
        /// Bildet den Tilgungsplan neu aus den Daten: Zins, Auszahlungen mit Disagio und
        /// Bereitstellungszinsen, Gebühren, Raten, Sondertilgungen, Zins- und Tilgungsstaffel,
        /// Zinsbindung und Vorfälligkeit.
        /// </summary>
        public void BuildHypos()
        {
            var d = HypoDarlehen;
            var h = _hypo;
            // Clearing first is required because every call appends all bookings anew; without it
            // a second call would double them.
            h.WorkLst.Clear();
            // An empty name in the data falls back to the object's own name.
            h.KreditBez = string.IsNullOrEmpty(d.Bezeichnung) ? Bezeichnung : d.Bezeichnung;
            h.KreditType = PlanTyp;
            h.IsHypoVariabel = Variabel;
            h.Abloesung = d.Abloesung;
            h.ZinsFestSchreibung = d.Zinsfestschreibung;
            h.RateRestschuld = d.RateRestschuld;
            h.UseUsance = d.Usance;
            // Ein tilgungsfreies Darlehen mit endfälligen Zinsen hat keine Raten: die Zinsen laufen bis zur Ablösung auf.
            var ohneRaten = PlanTyp == TKreditType.KTILG_FREI && d.ZinsEndfaellig;
            h.ZinsKumulieren = d.ZinsKumulu || ohneRaten;
            // With TilgSofort the repayment is set off at once (0 months); otherwise after the
            // months Hypo.Monate gives for TilgTermin.
            h.TilgVerrechnungMonate = d.TilgSofort ? 0 : Hypo.Monate(d.TilgTermin);
            // The tilgungsfrei type gets 0% repayment and places its rate booking at the interest
            // interval Termin; the other types use the derived initial repayment and RatenTermin.
            SchreibeBuchungen(h, d, PlanTyp == TKreditType.KTILG_FREI ? 0 : Tilgung(d), PlanTyp == TKreditType.KTILG_FREI ? d.Termin : d.RatenTermin, !ohneRaten);
            h.BuildPlan(600);
        }

        /// <summary>
        /// Initial repayment in % p.a. A positive stored percentage wins; otherwise it is derived
        /// from the absolute amount, e.g. 3000 on 100000 gives 3000 / 100000 * 100 = 3. A nominal
        /// amount of 0 or less returns the percentage unchanged, which avoids a division by zero.
        /// </summary>
        private static double Tilgung(HypoDarlehen d)
        {
            if (d.AnfangstilgungProz > 0 || d.NominalBetrag <= 0)
            {
                return d.AnfangstilgungProz;
            }

            return d.AnfangsTilgungDEM / d.NominalBetrag * 100.0;
        }

        /// <summary>
        /// Schreibt die Buchungen eines Darlehens in den Plan.
        /// </summary>
        internal static void SchreibeBuchungen(IHypo h, HypoDarlehen d, double tilgProz, TBuchungsIntervall ratenIntervall, bool mitRaten = true)
        {
            var start = d.VertragAbDate;
            // The start rate is written first; later rate changes and the rate after the fixation
            // use the same booking kind and interval.
            h.SchreibeBuchung(TBuchungstyp.NomZins, d.Termin, d.VMNTermin, -1, start, d.NominalZins, "Nominalzins");

            // Auszahlungen: ganz zum Vertragsabschluss oder in Teilen; das Disagio wird anteilig einbehalten.
            var disagio = d.DisagioBetrag > 0 ? d.DisagioBetrag : d.NominalBetrag * d.DisagioProzent / 100.0;
            // Start of commitment interest, the contract start as a day number plus
            // BZinsfreieMonate, shared by every partial payout.
            var bzinsAb = FinanzUtils.DateToInt(start) + d.BZinsfreieMonate;
            // Without partial payouts the whole amount is paid out at contract start with the full
            // discount and no commitment interest.
            if (d.TeilZahlungListe.Count == 0)
            {
                Auszahlung(h, TBuchungstyp.Darlehenssumme, start, d.NominalBetrag, disagio, "Auszahlung");
            }
            else
            {
                foreach (TFoerderZahlung teil in d.TeilZahlungListe)
                {
                    // Each part takes its percentage of the nominal amount and the same share of
                    // the discount, e.g. 40% of 100000 gives 40000 and 800 of a 2000 discount.
                    var betrag = d.NominalBetrag * teil.Prozent / 100.0;
                    var datum = teil.Datum;
                    // Only a null comment falls back to the default text; an empty one is used as
                    // it is.
                    Auszahlung(h, TBuchungstyp.Auszahlung, datum, betrag, disagio * teil.Prozent / 100.0, teil.rTFoerderung.sComment ?? "Teilauszahlung");
                    BereitstellungsZinsen(h, betrag, d.BereitstellungsZinsen, bzinsAb, FinanzUtils.DateToInt(datum), d.BereitZinsAt);

                    // The surcharge is a percentage of the part, booked as a separately paid fee,
                    // and only when the payout is split into two or more parts.
                    if (d.TeilZuschlag > 0 && d.TeilZahlungListe.Count > 1)
                    {
                        h.SchreibeBuchung(TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, datum, betrag * d.TeilZuschlag / 100.0, "Teilauszahlungszuschlag");
                    }
                }
            }

            // Einmalige Gebühren zum Vertragsabschluss, mitfinanziert oder gesondert gezahlt.
            var kreditGeb = d.KreditGebuehrDEM > 0 ? d.KreditGebuehrDEM : d.NominalBetrag * d.KreditGebuehrProz / 100.0;
            // Gebuehr writes nothing for amounts of 0 or less, so unused fees add no bookings;
            // each financed flag chooses between a charge to the account and a separate payment.
            Gebuehr(h, start, kreditGeb, d.KreditGebMitFinanz, "Kreditgebühr");
            Gebuehr(h, start, d.Wertermittlung, d.MitFinanziert, "Wertermittlung");
            Gebuehr(h, start, d.Restschuldversicherung, d.MitFinanziert, "Restschuldversicherung");
            Gebuehr(h, start, d.SonstigeGebuehren, d.MitFinanziert, "Sonstige Gebühren");
            Gebuehr(h, start, d.EinGeb, d.EinGebMitFinanz, "Einmalige Gebühr");
            Gebuehr(h, start, d.EinGeb2, d.EinGebMitFinanz2, "Einmalige Gebühr");

            // Laufende Gebühren.
            LfdGebuehr(h, d.ErsteRateDate, d.KontoFuehrungsgebuehr, d.KontoGebIntervall, d.KontenGebMitFinanz, "Kontoführungsgebühr");
            LfdGebuehr(h, d.LfdGebBeginn, d.LfdGeb, d.LfdGebIntervall, d.LfdGebMitFinaz, "Laufende Gebühr");
            LfdGebuehr(h, d.LfdGebBeginn2, d.LfdGeb2, d.LfdGebIntervall2, d.LfdGebMitFinaz2, "Laufende Gebühr");

            // Raten ab der ersten Rate.
            if (mitRaten)
            {
                // Skipped when ohneRaten is set, so the interest then only accrues until the
                // payoff.
                h.SchreibeBuchung(TBuchungstyp.AnfTilg, ratenIntervall, d.VMNRatenTermin, -1, d.ErsteRateDate, tilgProz, "Rate");
            }

            foreach (TSonderZahlung sonder in d.SonderTilgung)
            {
                // Each special repayment keeps its own period, count and start; an empty remark
                // falls back to the default text.
                h.SchreibeBuchung(TBuchungstyp.SDarlTilg, sonder.Periode, TBuchungsArt.AM, sonder.Anzahl, sonder.Beginn, sonder.Betrag,
                    string.IsNullOrEmpty(sonder.Bemerkung) ? "Sondertilgung" : sonder.Bemerkung);
            }

            foreach (TFoerderZahlung zins in d.DatumZinsen)
            {
                h.SchreibeBuchung(TBuchungstyp.NomZins, d.Termin, d.VMNTermin, -1, zins.Datum, zins.Prozent, "Zinsänderung");
            }

            foreach (TFoerderZahlung tilgung in d.DatumTilgung)
            {
                h.SchreibeBuchung(TBuchungstyp.Tilgen, ratenIntervall, d.VMNRatenTermin, -1, tilgung.Datum, tilgung.Prozent, "Tilgungsänderung");
            }

            // Zins nach der Zinsbindung, wenn der Kredit weiterläuft.
            if (d.Zinsfestschreibung > 0 && !d.Abloesung && d.ZinsNachFest > 0)
            {
                // The fixation is added to the start day number, e.g. 3600 gives the day ten
                // 360-day years later. The new rate is written only when the loan continues
                // without Abloesung and a rate is set.
                var ende = FinanzUtils.IntDateToDateTime(FinanzUtils.DateToInt(start) + d.Zinsfestschreibung);
                h.SchreibeBuchung(TBuchungstyp.NomZins, d.Termin, d.VMNTermin, -1, ende, d.ZinsNachFest, "Zins nach Zinsbindung");
            }

            // Vorfälligkeit: Ablösung mit Entschädigung zum Vorfälligkeitstermin.
            if (d.VorfaelligGeb > 0 && d.VorfaelligDate > start)
            {
                // The compensation is a separately paid fee, and the zero Sondertilgung that
                // follows settles the whole balance on the same date. Both are flagged IstVE
                // through the last WorkLst entry, which relies on the booking just written being
                // last.
                h.SchreibeBuchung(TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, d.VorfaelligDate, d.VorfaelligGeb, "Vorfälligkeitsentschädigung");
                h.WorkLst[h.WorkLst.Count - 1].IstVE = true;
                h.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, d.VorfaelligDate, 0, "Ablösung");
                h.WorkLst[h.WorkLst.Count - 1].IstVE = true;
            }
        }

        /// <summary>
        /// Writes one payout and stores its discount on that booking's Gebuehr, taken as the last
        /// WorkLst entry.
        /// </summary>
        private static void Auszahlung(IHypo h, TBuchungstyp typ, DateTime datum, double betrag, double disagio, string text)
        {
            h.SchreibeBuchung(typ, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, datum, betrag, text);
            h.WorkLst[h.WorkLst.Count - 1].Gebuehr = disagio;
        }

        /// <summary>
        /// Bereitstellungszinsen auf einen Auszahlungsbetrag vom Ende der zinsfreien Zeit bis zur
        /// Auszahlung: gesammelt zur Auszahlung oder (<paramref name="monatlich"/>) jeden Monat.
        /// </summary>
        private static void BereitstellungsZinsen(IHypo h, double betrag, double zinsProz, int von, int auszahlung, bool monatlich)
        {
            // Nothing is charged when the rate is 0 or less or when the payout falls on or before
            // the end of the interest-free time.
            if (zinsProz <= 0 || auszahlung <= von)
            {
                return;
            }

            // Steps are 30 days when monthly, otherwise one step over the whole span. E.g. with
            // von 1000 and a payout at 1075, monthly periods end at 1030, 1060 and 1075 (capped),
            // giving 30, 30 and 15 days; 50000 at 3% yields 125, 125 and 62.50. The loop stops
            // once a period would start at or after the payout.
            var schritt = monatlich ? 30 : auszahlung - von;
            for (var bis = von + schritt; bis - schritt < auszahlung; bis += schritt)
            {
                var ende = Math.Min(bis, auszahlung);
                var zins = betrag * zinsProz / 100.0 * (ende - (bis - schritt)) / 360.0;
                h.SchreibeBuchung(TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, FinanzUtils.IntDateToDateTime(ende), zins, "Bereitstellungszinsen");
                // Booked as a separately paid fee and flagged on the last WorkLst entry.
                h.WorkLst[h.WorkLst.Count - 1].IstBereitstellung = true;
            }
        }

        private static void Gebuehr(IHypo h, DateTime datum, double betrag, bool mitfinanziert, string text)
        {
            if (betrag > 0)
            {
                h.SchreibeBuchung(mitfinanziert ? TBuchungstyp.KREDIT : TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, datum, betrag, text);
            }
        }

        private static void LfdGebuehr(IHypo h, DateTime beginn, double betrag, TBuchungsIntervall intervall, bool mitfinanziert, string text)
        {
            if (betrag > 0)
            {
                // Count -1 as for the other running bookings here; financed fees are charged to
                // the account, the others are paid separately.
                h.SchreibeBuchung(mitfinanziert ? TBuchungstyp.KB_KREDIT : TBuchungstyp.KB_TILGUNG, intervall, TBuchungsArt.AM, -1, beginn, betrag, text);
            }
        }

        #endregion
    }

    /// <summary>
    /// Ein Tilgungsdarlehen: die Anfangstilgung gibt die gleichbleibende Tilgung, die Zinsen kommen hinzu.
    /// </summary>
    public class KreditTilgObject : KreditHypoObject, IKreditTilgObject
    {
        public KreditTilgObject(string bezeichnung, bool variabel) : base(bezeichnung, variabel)
        {
        }

        /// <summary>
        /// Annuitaet plan type; with it BuildHypos writes rates at RatenTermin from the derived
        /// initial repayment.
        /// </summary>
        protected override TKreditType PlanTyp => TKreditType.Annuitaet;
    }

    /// <summary>
    /// Ein tilgungsfreies Darlehen: im Zinsintervall nur die Zinsen, getilgt mit der Ablösung.
    /// </summary>
    public class KreditTilgFreiObject : KreditHypoObject, IKreditTilgFreiObject
    {
        /// <summary>
        /// Always variable. Its KTILG_FREI type makes BuildHypos write 0% repayment, and with
        /// ZinsEndfaellig no rates at all and accumulated interest.
        /// </summary>
        public KreditTilgFreiObject(string bezeichnung) : base(bezeichnung, true)
        {
        }

        protected override TKreditType PlanTyp => TKreditType.KTILG_FREI;
    }
}
