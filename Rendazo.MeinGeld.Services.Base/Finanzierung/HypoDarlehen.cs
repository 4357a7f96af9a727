namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Die Daten eines Hypothekendarlehens (Annuitäten-, Tilgungs- oder tilgungsfreies Darlehen), aus
    /// denen <see cref="KreditHypoObject.BuildHypos"/> den Tilgungsplan bildet.
    /// </summary>
    public class HypoDarlehen
    {
        #region Allgemein

        public string Bezeichnung;
        public string Insitut;
        public string Verwendungszweck;
        public string Notizen;
        public char[] InFos;

        #endregion

        #region Betrag, Zins, Tilgung

        /// <summary>Darlehenssumme.</summary>
        public double NominalBetrag;

        /// <summary>Nominalzins % p.a.</summary>
        public double NominalZins;

        /// <summary>Anfangstilgung % p.a.</summary>
        public double AnfangstilgungProz;

        /// <summary>Anfangstilgung als Betrag pro Jahr (gilt, wenn keine Prozente gesetzt sind).</summary>
        public double AnfangsTilgungDEM;

        /// <summary>Zinsbindung in Tagen (30/360) ab Vertragsabschluss.</summary>
        public int Zinsfestschreibung;

        /// <summary>Zins nach der Zinsbindung % p.a. (0: unverändert).</summary>
        public double ZinsNachFest;

        /// <summary>Tilgungsfreie Monate.</summary>
        public int TilgFreiMonate;

        /// <summary>Rate nach der Zinsbindung auf die Restschuld neu bilden.</summary>
        public bool RateRestschuld;

        /// <summary>Zinstage-Methode (ZinstagMode).</summary>
        public byte Usance;

        /// <summary>Zinsen bis zum Tilgungsbeginn dem Darlehen zuschlagen.</summary>
        public bool ZinsKumulu;

        /// <summary>Zinsen am Ende fällig.</summary>
        public bool ZinsEndfaellig;

        /// <summary>Höhe der ersten Rate (HoeheDerErstenRate).</summary>
        public int HoeheErsteRate;

        #endregion

        #region Termine

        public DateTime VertragAbDate;
        public DateTime ErsteRateDate;
        public DateTime VerrechnungsDate;
        public TBuchungsIntervall RatenTermin;
        public TBuchungsArt VMNRatenTermin;
        public TBuchungsIntervall Termin;
        public TBuchungsArt VMNTermin;
        /// <summary>Tilgung sofort verrechnen (sonst im Intervall TilgTermin).</summary>
        public bool TilgSofort = true;
        public DateTime TilgVerrechDate;
        public TBuchungsIntervall TilgTermin;
        public TBuchungsArt TMNTermin;

        #endregion

        #region Disagio und Gebühren

        public double DisagioBetrag;
        public double DisagioProzent;
        public bool MitFinanziert;
        public double KontoFuehrungsgebuehr;
        public bool KontenGebMitFinanz;
        public TBuchungsIntervall KontoGebIntervall;
        public double KreditGebuehrDEM;
        public double KreditGebuehrProz;
        public bool KreditGebMitFinanz;
        public bool KreditGebAbschlag;
        public double CAPGebuehrDEM;
        public double CAPGebuehrProz;
        public bool CAPGebMitFinanz;
        public bool CAPGebAbschlag;
        public double Wertermittlung;
        public double Restschuldversicherung;
        public double SonstigeGebuehren;
        public double LfdGeb;
        public DateTime LfdGebBeginn;
        public TBuchungsIntervall LfdGebIntervall;
        public bool LfdGebMitFinaz;
        public double LfdGeb2;
        public DateTime LfdGebBeginn2;
        public TBuchungsIntervall LfdGebIntervall2;
        public bool LfdGebMitFinaz2;
        public double EinGeb;
        public bool EinGebMitFinanz;
        public bool EinGebZuschlag;
        public double EinGeb2;
        public bool EinGebMitFinanz2;
        public bool EinGebZuschlag2;

        #endregion

        #region Bereitstellung und Teilauszahlung

        /// <summary>Bereitstellungszinsen % p.a.</summary>
        public double BereitstellungsZinsen;

        /// <summary>Bereitstellungszinsfreie Zeit in Tagen (30/360) ab Vertragsabschluss.</summary>
        public int BZinsfreieMonate;

        /// <summary>Bereitstellungszinsen mit jeder Teilauszahlung verrechnen.</summary>
        public bool BereitZinsAt;

        /// <summary>Zuschlag auf Teilauszahlungen in %.</summary>
        public double TeilZuschlag;

        /// <summary>Zinszuschlag auf Teilauszahlungen.</summary>
        public double TeilZinsZuschlag;

        /// <summary>Teilauszahlungen (TFoerderZahlung: Prozent der Darlehenssumme zum Datum).</summary>
        public ArrayList TeilZahlungListe = new ArrayList();

        #endregion

        #region Ablösung und Sonderzahlungen

        public bool Abloesung;
        public int AblDBIndex;
        public int AblTyp;
        public DateTime VorfaelligDate;
        public double VorfaelligGeb;

        /// <summary>Sondertilgungen (TSonderZahlung).</summary>
        public TSonderZahlungList SonderTilgung = new TSonderZahlungList();

        /// <summary>Zinsstaffel eines variablen Darlehens (TFoerderZahlung: Zinssatz ab Datum).</summary>
        public ArrayList DatumZinsen = new ArrayList();

        /// <summary>Tilgungsstaffel (TFoerderZahlung: Tilgungssatz ab Datum).</summary>
        public ArrayList DatumTilgung = new ArrayList();

        #endregion
    }
}
