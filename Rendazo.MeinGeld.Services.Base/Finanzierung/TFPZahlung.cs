namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System.Collections;

    /// <summary>
    /// Eine Zeile eines Finanzierungsplans: die Summen aller Kredite eines Zeitraums (IFPlan.FinanzPlanLst).
    /// </summary>
    public class TFPZahlung
    {
        public TFPZahlung()
        {
            rFPZahlung = new TFPZahlungDaten();
        }

        /// <summary>
        /// Die Werte der Zeile.
        /// </summary>
        public TFPZahlungDaten rFPZahlung;
    }

    /// <summary>
    /// Die Werte einer Finanzierungsplanzeile (Beträge mit den Vorzeichen des Tilgungsplans).
    /// </summary>
    public class TFPZahlungDaten
    {
        /// <summary>Ende des Zeitraums als Tageszahl; -1 ohne Zahlung.</summary>
        public int lStart360 = -1;

        /// <summary>Auszahlungen des Zeitraums (negativ).</summary>
        public double rAuszahlung;

        /// <summary>Gebühren des Zeitraums.</summary>
        public double rGeb;

        /// <summary>Kapitalsaldo aller Kredite am Ende des Zeitraums (Schuld negativ).</summary>
        public double rKapitalRest;

        /// <summary>Zahlungen des Zeitraums.</summary>
        public double rRate;

        /// <summary>Tilgung des Zeitraums (negativ).</summary>
        public double rTilg;

        /// <summary>Zinsen des Zeitraums (negativ bei Zinslast).</summary>
        public double rZins;
    }

    /// <summary>
    /// Die Zahlung eines Kredits in einem Zeitraum des Finanzierungsplans.
    /// </summary>
    public class TFPZahlungDetail
    {
        public TFPZahlungDetail()
        {
            rFPZahlungDetail = new TFPZahlungDetailDaten();
        }

        /// <summary>
        /// Die Werte.
        /// </summary>
        public TFPZahlungDetailDaten rFPZahlungDetail;
    }

    /// <summary>
    /// Die Werte von <see cref="TFPZahlungDetail"/>.
    /// </summary>
    public class TFPZahlungDetailDaten
    {
        /// <summary>Name des Kredits.</summary>
        public string KreditName;

        /// <summary>Ende des Zeitraums als Tageszahl.</summary>
        public int lStart360;

        /// <summary>Zahlungen des Kredits im Zeitraum.</summary>
        public double rRate;
    }

    /// <summary>
    /// Liste von <see cref="TFPZahlungDetail"/>, ein Eintrag je Kredit.
    /// </summary>
    public class TFPZahlungDetailList : ArrayList
    {
    }
}
