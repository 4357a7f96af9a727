/*
 * Holds the input of a Bausparvertrag and turns it into plans. BuildHypos clears the savings
 * phase, writes its bookings from BauDarlehen and builds it. The last plan row then gives the
 * balance reached at allocation, and the contract sum minus that balance becomes the loan of the
 * credit phase, which gets its own bookings and plan. The savings plan must therefore be built
 * before the loan is computed. BausparJost is then refilled with both phases and, if enabled,
 * VorausDarlehen; both phases and BausparJost's credit list are cleared on each call.
 */
namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Die Daten eines Bausparvertrags: Ansparphase bis zur Zuteilung, dann Bauspardarlehen.
    /// </summary>
    public class BauDarlehen
    {
        public string Institut;
        public string Bausparnummer;
        public string Verwendungszweck;
        public string Tarif;
        public string Notizen;
        public char[] InFos;

        /// <summary>Altvertrag (ohne Abschlussgebühr).</summary>
        public bool AltKredit;

        public DateTime BausparVertragDate;
        public double BausparSumme;
        /// <summary>
        /// AbschlussGebuehrDEM, when above 0, overrides AbschlussGebuehrProz in BuildHypos.
        /// </summary>
        public double AbschlussGebuehrProz;
        public double AbschlussGebuehrDEM;

        /// <summary>Abschlussgebühr mitfinanziert (dem Bausparkonto belastet).</summary>
        public bool AbschlussGebuehrMf;

        public double MindestguthabenProz;
        public double MindestguthabenDEM;

        /// <summary>Erste Sparrate.</summary>
        public DateTime BeginnDate;

        /// <summary>Sparzins % p.a.</summary>
        public double Sparzins;

        public double MtlSparrate;
        public double Soforteinzahlung;
        public double KtoGebuehrSpar;

        /// <summary>Kontogebühr der Sparphase mitfinanziert.</summary>
        public bool mitFinaziert;

        /// <summary>Letzte Sparrate.</summary>
        public DateTime Ende;

        public bool EndeDateFest;

        /// <summary>Mindestwartezeit in Monaten.</summary>
        public int Mindestwartezeit;

        public bool WohnPraemBerechtigt;

        /// <summary>Zuteilung: Ende der Ansparphase, Beginn des Darlehens.</summary>
        public DateTime ZuteilungLautBSK;

        /// <summary>Darlehenszins % p.a.</summary>
        public double Nominalzins;

        /// <summary>Mindesttilgungsbetrag: Monatsrate in Promille der Bausparsumme.</summary>
        public double MinTilBetrag;

        /// <summary>Darlehensgebühr in % des Darlehens.</summary>
        public double DarlGebuehr;

        public double Reschuldvers;
        public double KtoGebuehrKredit;
        /// <summary>
        /// Used as the first loan rate date only if it lies after the allocation; otherwise the
        /// first rate falls one month after the allocation.
        /// </summary>
        public DateTime RatenTermin;
        public TBuchungsArt RateSchuessig;
        public TBuchungsIntervall RatenPeriode;
        public DateTime Zinverech;
        public TBuchungsArt VerrechSchuessig;
        public TBuchungsIntervall VerrechPeriode;

        /// <summary>Rate des Darlehens (0: aus MinTilBetrag).</summary>
        public double Ratenhoehe;

        public bool Abloesung;
        public int AblDBIndex;
        public int AblTyp;
        public bool UseVorausdarlehen;

        /// <summary>Sondereinzahlungen der Ansparphase.</summary>
        public TSonderZahlungList Sondereinzahlung = new TSonderZahlungList();

        /// <summary>Sondertilgungen des Darlehens.</summary>
        public TSonderZahlungList Sondertilgung = new TSonderZahlungList();

        /// <summary>Förderungen (TFoerderZahlung: Prämie zum Datum).</summary>
        public ArrayList Foerderung = new ArrayList();
    }

    /// <summary>
    /// Ein Bausparvertrag mit Ansparphase, Darlehensphase und Vorausdarlehen.
    /// </summary>
    public interface IKreditBauObject
    {
        string Bezeichnung { get; set; }

        int DBIndex { get; set; }

        BauDarlehen BauDarlehen { get; set; }

        IHypo AnsparPhase { get; }

        IHypo KreditPhase { get; }

        IKreditTilgFreiObject VorausDarlehen { get; set; }

        /// <summary>
        /// Filled by BuildHypos with the phases of the contract.
        /// </summary>
        IFPlan BausparJost { get; }

        void BuildHypos();
    }

    /// <summary>
    /// Ein Bausparvertrag; <see cref="BuildHypos"/> bildet die Ansparphase bis zur Zuteilung und das
    /// Bauspardarlehen über die Bausparsumme abzüglich des Guthabens.
    /// </summary>
    public class KreditBauObject : IKreditBauObject
    {
        /// <summary>
        /// Each phase takes its name from bezeichnung plus a suffix at construction. BuildHypos
        /// later refreshes FPlanBez from Bezeichnung but not the phase names, so renaming
        /// afterwards leaves the phases under the old name.
        /// </summary>
        public KreditBauObject(string bezeichnung)
        {
            Bezeichnung = bezeichnung;
            BauDarlehen = new BauDarlehen();
            AnsparPhase = new Hypo(bezeichnung + "(Sp)") { KreditType = TKreditType.ANSPARPHASE };
            KreditPhase = new Hypo(bezeichnung + "(Kr)") { KreditType = TKreditType.Bauspardarlehen };
            VorausDarlehen = new KreditTilgFreiObject(bezeichnung + "(VD)");
            BausparJost = new FPlan { FPlanBez = bezeichnung };
        }

        public string Bezeichnung { get; set; }

        public int DBIndex { get; set; }

        public BauDarlehen BauDarlehen { get; set; }

        public IHypo AnsparPhase { get; }

        public IHypo KreditPhase { get; }

        public IKreditTilgFreiObject VorausDarlehen { get; set; }

        public IFPlan BausparJost { get; }

        /// <summary>
        /// Bildet Ansparphase, Darlehensphase und (falls verwendet) das Vorausdarlehen neu.
        /// </summary>
        public void BuildHypos()
        {
            var b = BauDarlehen;
            var vom = b.BausparVertragDate;
            // An allocation date not after the contract date counts as none. It becomes MinValue,
            // which suppresses both the Zuteilung booking and the whole loan phase.
            var zuteilung = b.ZuteilungLautBSK > vom ? b.ZuteilungLautBSK : DateTime.MinValue;

            // Ansparphase: Sparzins monatlich, Gebühren, Sparraten bis zum Ende, Sonderzahlungen, Prämien.
            var spar = AnsparPhase;
            // Clearing first lets BuildHypos run repeatedly without bookings from earlier calls
            // piling up.
            spar.WorkLst.Clear();
            spar.KreditType = TKreditType.ANSPARPHASE;
            // Dated the day before the contract date, with -1 passed as the count, as for the
            // other open-ended bookings here.
            spar.SchreibeBuchung(TBuchungstyp.ZINS, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1, vom.AddDays(-1), b.Sparzins, "Sparzins");
            // A fixed fee takes precedence over the percentage. Example: with no fixed fee,
            // BausparSumme 50000 and 1.6 % give 50000 * 1.6 / 100 = 800.
            var abschluss = b.AbschlussGebuehrDEM > 0 ? b.AbschlussGebuehrDEM : b.BausparSumme * b.AbschlussGebuehrProz / 100.0;
            // Old contracts (AltKredit) get no fee.
            if (abschluss > 0 && !b.AltKredit)
            {
                // A financed fee is written as KREDIT, otherwise as TILGUNG. The account fee below
                // makes the same choice between the KB_ types.
                spar.SchreibeBuchung(b.AbschlussGebuehrMf ? TBuchungstyp.KREDIT : TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, vom, abschluss, "Abschlussgebühr");
            }

            if (b.Soforteinzahlung > 0)
            {
                spar.SchreibeBuchung(TBuchungstyp.ZUSATZ, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, vom, b.Soforteinzahlung, "Soforteinzahlung");
            }

            // An unset BeginnDate (MinValue) falls back to the contract date.
            var beginn = b.BeginnDate > DateTime.MinValue ? b.BeginnDate : vom;
            // Counts the monthly rates including both ends, using integer division by 30. Example:
            // a difference of 330 gives 330 / 30 + 1 = 12 rates. A difference of -30 or less gives
            // raten of 0 or below, and the rate is then written with -1 instead.
            var raten = (FinanzUtils.DateToInt(b.Ende) - FinanzUtils.DateToInt(beginn)) / 30 + 1;
            if (b.MtlSparrate > 0)
            {
                spar.SchreibeBuchung(TBuchungstyp.RATE, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, raten > 0 ? raten : -1, beginn, b.MtlSparrate, "Rate");
            }

            if (b.KtoGebuehrSpar > 0)
            {
                spar.SchreibeBuchung(b.mitFinaziert ? TBuchungstyp.KB_KREDIT : TBuchungstyp.KB_TILGUNG, TBuchungsIntervall.Jaehrlich, TBuchungsArt.AM, -1, vom, b.KtoGebuehrSpar, "Kontogebühr");
            }

            foreach (TSonderZahlung sonder in b.Sondereinzahlung)
            {
                // Math.Max keeps at least one payment when Anzahl is 0 or negative, and an empty
                // Bemerkung falls back to a default text.
                spar.SchreibeBuchung(TBuchungstyp.RATE, sonder.Periode, TBuchungsArt.AM, Math.Max(1, sonder.Anzahl), sonder.Beginn, sonder.Betrag,
                    string.IsNullOrEmpty(sonder.Bemerkung) ? "Sondereinzahlung" : sonder.Bemerkung);
            }

            if (b.WohnPraemBerechtigt)
            {
                foreach (TFoerderZahlung foerder in b.Foerderung)
                {
                    // A premium is booked only when WohnPraemBerechtigt is set, the premium is
                    // above 0 and it is dated after the contract date.
                    if (foerder.rTFoerderung.WohnPraem > 0 && foerder.rTFoerderung.Jahr > vom)
                    {
                        spar.SchreibeBuchung(TBuchungstyp.ZUSATZ, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, foerder.rTFoerderung.Jahr, foerder.rTFoerderung.WohnPraem, "WOP");
                    }
                }
            }

            if (zuteilung > DateTime.MinValue)
            {
                // Writes a zero-amount TILG_ENDE booking on the allocation date; without a valid
                // allocation no such booking is written.
                spar.SchreibeBuchung(TBuchungstyp.TILG_ENDE, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, zuteilung, 0, "Zuteilung");
            }

            // Must run before the loan phase, which reads the last row of spar.PlanLst.
            spar.BuildPlan(600);

            // Darlehensphase: Auszahlung der Bausparsumme, das Guthaben tilgt sofort, Rate aus Ratenhöhe
            // oder Mindesttilgung.
            var kredit = KreditPhase;
            kredit.WorkLst.Clear();
            kredit.KreditType = TKreditType.Bauspardarlehen;
            // No loan is written without a valid allocation, or when the savings plan produced no
            // rows.
            if (zuteilung > DateTime.MinValue && spar.PlanLst.Count > 0)
            {
                // The last row's rBewegung with its sign flipped is the balance reached. Example:
                // -20000 gives guthaben 20000.
                var guthaben = -spar.PlanLst[spar.PlanLst.Count - 1].rZahlung.rBewegung;
                var darlehen = b.BausparSumme - guthaben;
                // Example: BausparSumme 50000 minus guthaben 20000 gives darlehen 30000. The 0.005
                // threshold skips the loan when the balance covers the sum to within half a cent.
                if (darlehen > 0.005)
                {
                    // The full sum is booked and the balance is set against it on the same date,
                    // instead of booking only darlehen.
                    kredit.SchreibeBuchung(TBuchungstyp.NomZins, TBuchungsIntervall.Monatlich, TBuchungsArt.AM, -1, zuteilung, b.Nominalzins, "Darlehenszins");
                    kredit.SchreibeBuchung(TBuchungstyp.Darlehenssumme, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, zuteilung, b.BausparSumme, "Bausparsumme");
                    kredit.SchreibeBuchung(TBuchungstyp.ZUSATZ, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, zuteilung, guthaben, "Guthaben");
                    if (b.DarlGebuehr > 0)
                    {
                        // The fee is charged on darlehen, not on the sum: 30000 * 2 / 100 = 600.
                        kredit.SchreibeBuchung(TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, zuteilung, darlehen * b.DarlGebuehr / 100.0, "Darlehensgebühr");
                    }

                    if (b.Reschuldvers > 0)
                    {
                        kredit.SchreibeBuchung(TBuchungstyp.TILGUNG, TBuchungsIntervall.EinmalAenderung, TBuchungsArt.AM, 1, zuteilung, b.Reschuldvers, "Restschuldversicherung");
                    }

                    if (b.KtoGebuehrKredit > 0)
                    {
                        kredit.SchreibeBuchung(TBuchungstyp.KB_TILGUNG, TBuchungsIntervall.Jaehrlich, TBuchungsArt.AM, -1, zuteilung, b.KtoGebuehrKredit, "Kontogebühr");
                    }

                    // Die feste Monatsrate wird als Anfangstilgung der Annuität ausgedrückt.
                    var rate = b.Ratenhoehe > 0 ? b.Ratenhoehe : b.BausparSumme * b.MinTilBetrag / 1000.0;
                    // The annual rate as a percentage of darlehen, minus the interest rate, gives
                    // the initial repayment. Example: 300 * 1200 / 30000 = 12 % per year, and
                    // minus a Nominalzins of 3 that leaves 9. If the rate does not cover the
                    // interest, Math.Max clamps the value to 0.
                    var tilg = Math.Max(0, rate * 1200.0 / darlehen - b.Nominalzins);
                    var ersteRate = b.RatenTermin > zuteilung ? b.RatenTermin : FinanzUtils.AddMonth(zuteilung, 1);
                    kredit.SchreibeBuchung(TBuchungstyp.AnfTilg, b.RatenPeriode, b.RateSchuessig, -1, ersteRate, tilg, "Rate");
                    foreach (TSonderZahlung sonder in b.Sondertilgung)
                    {
                        // Anzahl is passed as given here, unlike the savings-phase
                        // Sondereinzahlungen, which are raised to at least 1.
                        kredit.SchreibeBuchung(TBuchungstyp.SDarlTilg, sonder.Periode, TBuchungsArt.AM, sonder.Anzahl, sonder.Beginn, sonder.Betrag,
                            string.IsNullOrEmpty(sonder.Bemerkung) ? "Sondertilgung" : sonder.Bemerkung);
                    }
                }
            }

            // The plan is built even when no loan bookings were written, so KreditPhase is rebuilt
            // on every call.
            kredit.BuildPlan(600);

            // Clearing the credit list keeps repeated calls from adding the phases twice, and the
            // plan name is refreshed from Bezeichnung.
            BausparJost.FPlanKredite.Clear();
            BausparJost.FPlanBez = Bezeichnung;
            BausparJost.FPlanAddKredit(spar);
            BausparJost.FPlanAddKredit(kredit);
            // VorausDarlehen has a setter and may be null. When it is used, it builds its own
            // plans first, and its HypoKredit is then added as the third credit.
            if (b.UseVorausdarlehen && VorausDarlehen != null)
            {
                VorausDarlehen.BuildHypos();
                BausparJost.FPlanAddKredit(VorausDarlehen.HypoKredit);
            }
        }
    }
}
