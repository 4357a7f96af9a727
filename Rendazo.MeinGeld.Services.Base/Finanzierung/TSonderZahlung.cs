namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Eine Sonderzahlung (Sondertilgung, Sondereinzahlung): Betrag ab einem Datum, Anzahl-mal im Intervall.
    /// </summary>
    public class TSonderZahlung
    {
        #region Konstruktoren

        public TSonderZahlung()
        {
            rTSonderBetraege = new TSonderBetraege();
        }

        /// <summary>
        /// Erstellt die Sonderzahlung als Kopie von <paramref name="quelle"/>; null gibt eine leere.
        /// </summary>
        public TSonderZahlung(TSonderZahlung quelle) : this()
        {
            if (quelle != null)
            {
                Anzahl = quelle.Anzahl;
                Betrag = quelle.Betrag;
                Periode = quelle.Periode;
                Beginn = quelle.Beginn;
                Bemerkung = quelle.Bemerkung;
            }
        }

        #endregion

        #region Felder

        /// <summary>
        /// Die Werte.
        /// </summary>
        public TSonderBetraege rTSonderBetraege;

        #endregion

        #region Eigenschaften

        /// <summary>Anzahl der Zahlungen.</summary>
        public int Anzahl
        {
            get => rTSonderBetraege.Anzahl;
            set => rTSonderBetraege.Anzahl = value;
        }

        /// <summary>Betrag je Zahlung.</summary>
        public double Betrag
        {
            get => rTSonderBetraege.Betrag;
            set => rTSonderBetraege.Betrag = value;
        }

        /// <summary>Intervall der Zahlungen.</summary>
        public TBuchungsIntervall Periode
        {
            get => rTSonderBetraege.Periode;
            set => rTSonderBetraege.Periode = value;
        }

        /// <summary>Datum der ersten Zahlung.</summary>
        public DateTime Beginn
        {
            get => rTSonderBetraege.Datum;
            set => rTSonderBetraege.Datum = value;
        }

        /// <summary>Bemerkung.</summary>
        public string Bemerkung
        {
            get => rTSonderBetraege.sComment;
            set => rTSonderBetraege.sComment = value;
        }

        #endregion
    }

    /// <summary>
    /// Die Werte von <see cref="TSonderZahlung"/>.
    /// </summary>
    public class TSonderBetraege
    {
        /// <summary>Anzahl der Zahlungen.</summary>
        public int Anzahl;

        /// <summary>Betrag je Zahlung.</summary>
        public double Betrag;

        /// <summary>Intervall.</summary>
        public TBuchungsIntervall Periode;

        /// <summary>Datum der ersten Zahlung.</summary>
        public DateTime Datum;

        /// <summary>Bemerkung.</summary>
        public string sComment;
    }

    /// <summary>
    /// Liste von <see cref="TSonderZahlung"/>.
    /// </summary>
    public class TSonderZahlungList : ArrayList
    {
    }
}
