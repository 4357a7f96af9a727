namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;

    /// <summary>
    /// Bereitstellungszinsen einer Teilauszahlung.
    /// </summary>
    public class TBereitstellung
    {
        #region Konstruktoren

        public TBereitstellung()
        {
        }

        /// <summary>
        /// Erstellt den Eintrag als Kopie von <paramref name="quelle"/>; null gibt einen leeren.
        /// </summary>
        public TBereitstellung(TBereitstellung quelle)
        {
            if (quelle != null)
            {
                FirstDate = quelle.FirstDate;
                AusZSum = quelle.AusZSum;
                AusZDate = quelle.AusZDate;
                BZinsTage = quelle.BZinsTage;
                BZinsen = quelle.BZinsen;
                TZuschlag = quelle.TZuschlag;
                TZComment = quelle.TZComment;
            }
        }

        #endregion

        #region Felder

        private string _ausZDateStr;

        #endregion

        #region Eigenschaften

        /// <summary>Beginn der Bereitstellungszinsen als Tageszahl.</summary>
        public int FirstDate { get; set; }

        /// <summary>Betrag der Auszahlung.</summary>
        public double AusZSum { get; set; }

        /// <summary>Datum der Auszahlung.</summary>
        public DateTime AusZDate { get; set; }

        /// <summary>Datum der Auszahlung als Text (oder ein gesetzter Text wie "gesamt").</summary>
        public string AusZDateStr
        {
            get => _ausZDateStr ?? AusZDate.ToShortDateString();
            set => _ausZDateStr = value;
        }

        /// <summary>Zinstage bis zur Auszahlung.</summary>
        public int BZinsTage { get; set; }

        /// <summary>Bereitstellungszinsen.</summary>
        public double BZinsen { get; set; }

        /// <summary>Teilauszahlungszuschlag.</summary>
        public double TZuschlag { get; set; }

        /// <summary>Bemerkung.</summary>
        public string TZComment { get; set; }

        #endregion
    }
}
