namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;

    /// <summary>
    /// Ein datierter Wert eines Kredits: Förderung (Wohnungsbauprämie), Teilauszahlung (Prozent der
    /// Darlehenssumme), Zins- oder Tilgungssatz ab einem Datum.
    /// </summary>
    public class TFoerderZahlung
    {
        #region Konstruktoren

        public TFoerderZahlung()
        {
            rTFoerderung = new TFoerderung();
        }

        /// <summary>
        /// Erstellt den Eintrag als Kopie von <paramref name="quelle"/>; null gibt einen leeren Eintrag.
        /// </summary>
        public TFoerderZahlung(TFoerderZahlung quelle) : this()
        {
            if (quelle != null)
            {
                rTFoerderung.WohnPraem = quelle.rTFoerderung.WohnPraem;
                rTFoerderung.Jahr = quelle.rTFoerderung.Jahr;
                rTFoerderung.sComment = quelle.rTFoerderung.sComment;
            }
        }

        #endregion

        #region Felder

        /// <summary>
        /// Die Werte.
        /// </summary>
        public TFoerderung rTFoerderung;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Der Wert (Prozent bei Teilauszahlungen und Staffeln, Betrag bei Förderungen).
        /// </summary>
        public double Prozent
        {
            get => rTFoerderung.WohnPraem;
            set => rTFoerderung.WohnPraem = value;
        }

        /// <summary>
        /// Das Datum.
        /// </summary>
        public DateTime Datum
        {
            get => rTFoerderung.Jahr;
            set => rTFoerderung.Jahr = value;
        }

        #endregion
    }

    /// <summary>
    /// Die Werte von <see cref="TFoerderZahlung"/>.
    /// </summary>
    public class TFoerderung
    {
        /// <summary>Wert: Prämie, Prozent oder Zinssatz.</summary>
        public double WohnPraem;

        /// <summary>Datum.</summary>
        public DateTime Jahr;

        /// <summary>Bemerkung.</summary>
        public string sComment;
    }
}
