namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Eine Zeile eines Tilgungsplans oder eine Buchung der Arbeitsliste (IHypo.PlanLst, WorkLst, EffLst).
    /// </summary>
    public class TZahlung
    {
        #region Konstruktor

        public TZahlung()
        {
            rZahlung = new TZahlungDaten();
        }

        #endregion

        #region Felder

        /// <summary>
        /// Die Werte der Zeile.
        /// </summary>
        public TZahlungDaten rZahlung;

        /// <summary>
        /// Intervall der Buchung (nur Arbeitsliste).
        /// </summary>
        internal TBuchungsIntervall Intervall;

        /// <summary>
        /// Termin der Buchung (nur Arbeitsliste).
        /// </summary>
        internal TBuchungsArt Art;

        /// <summary>
        /// Anzahl der Wiederholungen, -1 bis zum Ende (nur Arbeitsliste).
        /// </summary>
        internal int Anzahl;

        /// <summary>
        /// Gesondert gezahlte Gebühr der Zeile (berührt den Saldo nicht).
        /// </summary>
        internal double Gebuehr;

        /// <summary>
        /// Buchung der Vorfälligkeit (IHypo.KillVE entfernt sie).
        /// </summary>
        internal bool IstVE;

        /// <summary>
        /// Gebühr aus Bereitstellungszinsen.
        /// </summary>
        internal bool IstBereitstellung;

        /// <summary>
        /// Zahlungsstrom einer Auszahlung (EffLst).
        /// </summary>
        internal bool IstAuszahlung;

        #endregion
    }

    /// <summary>
    /// Die Werte einer Tilgungsplanzeile. Beträge sind Bewegungen auf dem Kreditkonto: Schulden und
    /// Auszahlungen negativ, Zahlungen positiv.
    /// </summary>
    public class TZahlungDaten
    {
        /// <summary>Name des Kredits.</summary>
        public string KreditName;

        /// <summary>Datum der Zeile.</summary>
        public DateTime dStart;

        /// <summary>Zinstage seit der vorigen Zeile.</summary>
        public int iTage;

        /// <summary>Art der Zeile (TBuchungstyp).</summary>
        public int iTyp;

        /// <summary>Datum als Tageszahl (30/360).</summary>
        public int lStart360;

        /// <summary>Bewegung auf dem Konto (Zahlung positiv, Auszahlung/Belastung negativ); bei Buchungen der Betrag.</summary>
        public double rBewegung;

        /// <summary>Kapitalsaldo nach der Zeile (Schuld negativ).</summary>
        public double rKapitalRest;

        /// <summary>Saldo einschließlich der aufgelaufenen, noch nicht verrechneten Zinsen.</summary>
        public double rSaldo;

        /// <summary>Tilgungsanteil der Zeile (negativ bei Tilgung).</summary>
        public double rTilg;

        /// <summary>Verrechnete Zinsen der Zeile (negativ bei Zinslast).</summary>
        public double rZins;

        /// <summary>Nominalzins (% p.a.); bei Zinsbuchungen der Zinssatz.</summary>
        public double rZinsNom;

        /// <summary>Aufgelaufene, noch nicht verrechnete Zinsen nach der Zeile.</summary>
        public double rZinsVor;

        /// <summary>Text der Zeile.</summary>
        public string sComment;
    }

    /// <summary>
    /// Liste von <see cref="TZahlung"/>.
    /// </summary>
    public class TZahlungsList : ArrayList
    {
        /// <summary>
        /// Die Zeile am Index.
        /// </summary>
        public new TZahlung this[int index]
        {
            get => (TZahlung)base[index];
            set => base[index] = value;
        }
    }
}
