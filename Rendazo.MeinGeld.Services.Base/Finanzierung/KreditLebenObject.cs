/*
 * Models a life-insurance-backed loan as two plans: an interest-only loan settled at contract end,
 * and a contribution plan whose balance is paid out at contract end. BuildHypos maps LebenData
 * into a HypoDarlehen and writes the loan bookings through KreditHypoObject.SchreibeBuchungen plus
 * a closing booking. It then writes the contributions with their periodic increase, builds both
 * plans and replaces the contents of LVPlan with them. All three objects are created once in the
 * constructor and rebuilt in place, so changes to LebenData take effect only after the next
 * BuildHypos call.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Die Daten einer Lebensversicherung mit Darlehen: das tilgungsfreie Darlehen, das am
    /// Vertragsende aus der Versicherung getilgt wird, und die Beiträge zur Versicherung.
    /// </summary>
    public class LebenData
    {
        public string Bezeichnung;
        public string Insitut;
        public string Verwendungszweck;
        public string Notizen;
        public char[] InFos;

        /// <summary>Darlehenssumme.</summary>
        public double NominalBetrag;

        /// <summary>Nominalzins des Darlehens % p.a.</summary>
        public double NominalZins;

        public DateTime DatumAuszahlung;
        public DateTime DatumVertragEnde;
        public DateTime DatumStart;

        /// <summary>Laufzeit in Monaten.</summary>
        public int LaufZeit;

        public TBuchungsArt VMNTermin;
        public TBuchungsIntervall Termin;

        /// <summary>Zinsbindung in Tagen (30/360) ab der Auszahlung.</summary>
        public int ZinsFestSchreibung;

        /// <summary>
        /// New rate after the fixation; it needs ZinsFestSchreibung above 0 as well before
        /// BuildHypos writes it.
        /// </summary>
        public double ZinsNachFest;

        /// <summary>Beitrag je Zahlung.</summary>
        public double BeitragsBetrag;

        /// <summary>Summe der Beiträge (Ablaufleistung).</summary>
        public double BeitragsSumme;

        /// <summary>
        /// Contribution interval; BuildHypos steps by its month count times 30 days, at least 30.
        /// </summary>
        public TBuchungsIntervall BeitragZahlungen;

        /// <summary>Alle so viele Jahre steigt der Beitrag um BeitragDynProz %.</summary>
        public int BeitragDynJahre;

        /// <summary>
        /// Increase in % applied every BeitragDynJahre years; ignored when BeitragDynJahre is 0.
        /// </summary>
        public double BeitragDynProz;
        /// <summary>
        /// One-off payment at DatumBeitragVon, written only when above 0.
        /// </summary>
        public double BeitragSofort;
        public DateTime DatumBeitragVon;
        /// <summary>
        /// Last possible contribution day; a payment falls on it only if it lies on the step grid
        /// from DatumBeitragVon.
        /// </summary>
        public DateTime DatumBeitragBis;
        public double DisagioDEM;
        public double DisagioProz;
        /// <summary>
        /// Passed on as the general MitFinanziert flag of the loan data.
        /// </summary>
        public bool DisagioMitFinanziert;
        public bool KontengebMitFin;
        public double KontoFuehrungsgebuehr;
        public bool KreditgebMitFinanz;
        public double KreditGebuehrDEM;
        public double KreditGebuehrProz;
        public double BereitstellungsZinsen;
        public int ZinsfreieMonate;
        public bool BereitZinsAt;
        public double TeilZuschlag;
        public double TeilZinsZuschlag;
        public bool Abloesung;
        public int AblDBIndex;
        public int AblTyp;

        /// <summary>Teilauszahlungen (TFoerderZahlung: Prozent der Darlehenssumme zum Datum).</summary>
        public ArrayList TeilZahlungListe = new ArrayList();
    }

    /// <summary>
    /// Eine Lebensversicherung mit Darlehen.
    /// </summary>
    public interface IKreditLebenObject
    {
        string Bezeichnung { get; set; }

        int DBIndex { get; set; }

        LebenData LebenData { get; set; }

        /// <summary>Das Darlehen (nur Zinsen, getilgt am Vertragsende).</summary>
        IHypo LVKredit { get; }

        /// <summary>Die Beiträge zur Versicherung.</summary>
        IHypo LVBeitraege { get; }

        /// <summary>Darlehen und Beiträge als Finanzierungsplan.</summary>
        IFPlan LVPlan { get; }

        void BuildHypos();
    }

    /// <summary>
    /// Eine Lebensversicherung mit Darlehen; <see cref="BuildHypos"/> bildet Darlehen und Beitragsplan.
    /// </summary>
    public class KreditLebenObject : IKreditLebenObject
    {
        public KreditLebenObject(string bezeichnung)
        {
            Bezeichnung = bezeichnung;
            LebenData = new LebenData { Bezeichnung = bezeichnung };
            // The suffixes give the loan and contribution plans distinct names.
            LVKredit = new Hypo(bezeichnung + "(Kr)") { KreditType = TKreditType.LVersicherungAusgezahlt };
            LVBeitraege = new Hypo(bezeichnung + "(Btr)") { KreditType = TKreditType.LVersicherungBeitraege };
            LVPlan = new FPlan { FPlanBez = bezeichnung };
        }

        public string Bezeichnung { get; set; }

        public int DBIndex { get; set; }

        public LebenData LebenData { get; set; }

        public IHypo LVKredit { get; }

        public IHypo LVBeitraege { get; }

        public IFPlan LVPlan { get; }

        /// <summary>
        /// Bildet das Darlehen (Auszahlung, Zinsen im Zinsintervall, Gebühren, Tilgung am Vertragsende)
        /// und den Beitragsplan (Beiträge mit Dynamik bis zum Beitragsende, Auszahlung am Vertragsende).
        /// </summary>
        public void BuildHypos()
        {
            var d = LebenData;
            // Maps the insurance loan onto the general loan data so SchreibeBuchungen can write
            // it; account fees are always yearly here.
            var darlehen = new HypoDarlehen
            {
                Bezeichnung = d.Bezeichnung,
                NominalBetrag = d.NominalBetrag,
                NominalZins = d.NominalZins,
                VertragAbDate = d.DatumAuszahlung,
                ErsteRateDate = FinanzUtils.AddMonth(d.DatumAuszahlung, Math.Max(1, Hypo.Monate(d.Termin))),
                Termin = d.Termin,
                VMNTermin = d.VMNTermin,
                RatenTermin = d.Termin,
                VMNRatenTermin = d.VMNTermin,
                Zinsfestschreibung = d.ZinsFestSchreibung,
                ZinsNachFest = d.ZinsNachFest,
                DisagioBetrag = d.DisagioDEM,
                DisagioProzent = d.DisagioProz,
                MitFinanziert = d.DisagioMitFinanziert,
                KontoFuehrungsgebuehr = d.KontoFuehrungsgebuehr,
                KontenGebMitFinanz = d.KontengebMitFin,
                KontoGebIntervall = TBuchungsIntervall.Jaehrlich,
                KreditGebuehrDEM = d.KreditGebuehrDEM,
                KreditGebuehrProz = d.KreditGebuehrProz,
                KreditGebMitFinanz = d.KreditgebMitFinanz,
                BereitstellungsZinsen = d.BereitstellungsZinsen,
                BZinsfreieMonate = d.ZinsfreieMonate,
                BereitZinsAt = d.BereitZinsAt,
                TeilZuschlag = d.TeilZuschlag,
                TeilZinsZuschlag = d.TeilZinsZuschlag,
                TeilZahlungListe = d.TeilZahlungListe,
            };
            var kredit = LVKredit;
            // Cleared before each rebuild so that the bookings are not doubled.
            kredit.WorkLst.Clear();
            kredit.KreditType = TKreditType.LVersicherungAusgezahlt;
            // The Hypo itself gets no fixation or payoff; the rate after the fixation still comes
            // from the loan data's Zinsfestschreibung.
            kredit.ZinsFestSchreibung = 0;
            kredit.Abloesung = false;
            // With 0% repayment the rate booking carries interest only, at the interest interval.
            KreditHypoObject.SchreibeBuchungen(kredit, darlehen, 0, d.Termin);
            // Settles the remaining balance at contract end, standing for the repayment from the
            // insurance.
            kredit.SchreibeBuchung(TBuchungstyp.TILG_ENDE, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, d.DatumVertragEnde, 0, "Tilgung aus der Versicherung");
            kredit.BuildPlan(600);

            var beitraege = LVBeitraege;
            beitraege.WorkLst.Clear();
            beitraege.KreditType = TKreditType.LVersicherungBeitraege;
            beitraege.SchreibeBuchung(TBuchungstyp.Effektivzins, TBuchungsIntervall.Jaehrlich, TBuchungsArt.Lastschrift, -1, d.DatumBeitragVon.AddDays(-1), 0, "Rendite");
            if (d.BeitragSofort > 0)
            {
                beitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Lastschrift, 1, d.DatumBeitragVon, d.BeitragSofort, "Soforteinzahlung");
            }

            // E.g. an interval of 3 months gives 90 days between contributions.
            var schritt = Math.Max(1, Hypo.Monate(d.BeitragZahlungen)) * 30;
            var beitrag = d.BeitragsBetrag;
            var von = FinanzUtils.DateToInt(d.DatumBeitragVon);
            var bis = FinanzUtils.DateToInt(d.DatumBeitragBis);
            // Without increase years the period is int.MaxValue, so the test below never matches
            // after the first payment.
            var dynamik = d.BeitragDynJahre > 0 ? d.BeitragDynJahre * 360 : int.MaxValue;
            // Runs from DatumBeitragVon through DatumBeitragBis; a contribution of 0 or less
            // writes none.
            for (var tag = von; beitrag > 0 && tag <= bis; tag += schritt)
            {
                // The first payment at or after each full increase period raises the amount for it
                // and all later payments. E.g. monthly (30) with 1 year (360) raises at offset
                // 360, since 360 % 360 = 0 < 30, but not at 390; 100 at 5% becomes 105.
                if (tag > von && (tag - von) % dynamik < schritt)
                {
                    beitrag *= 1 + d.BeitragDynProz / 100.0;
                }

                beitraege.SchreibeBuchung(TBuchungstyp.SDarlTilg, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Lastschrift, 1, FinanzUtils.IntDateToDateTime(tag), beitrag, "Beitrag");
            }

            // A zero Sondertilgung settles the whole contribution balance at contract end.
            beitraege.SchreibeBuchung(TBuchungstyp.Sondertilgung, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.Lastschrift, 1, d.DatumVertragEnde, 0, "Ablaufleistung");
            beitraege.BuildPlan(600);

            // Cleared first so that repeated builds add each plan once; the loan goes in before
            // the contributions.
            LVPlan.FPlanKredite.Clear();
            LVPlan.FPlanBez = Bezeichnung;
            LVPlan.FPlanAddKredit(kredit);
            LVPlan.FPlanAddKredit(beitraege);
        }
    }
}
