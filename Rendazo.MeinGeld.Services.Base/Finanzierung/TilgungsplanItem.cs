namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Eine angezeigte Zeile eines Tilgungs- oder Finanzierungsplans.
    /// </summary>
    public class TilgungsplanItem
    {
        #region Eigenschaften

        /// <summary>Datum.</summary>
        public DateTime Datum { get; set; }

        /// <summary>Name des Kredits.</summary>
        public string Name { get; set; }

        /// <summary>Text der Zeile.</summary>
        public string Text { get; set; }

        /// <summary>Bewegung, formatiert.</summary>
        public string Bewegung { get; set; }

        /// <summary>Zahlung.</summary>
        public double Zahlung { get; set; }

        /// <summary>Disagio.</summary>
        public double Disagio { get; set; }

        /// <summary>Auszahlung.</summary>
        public double Auszahlung { get; set; }

        /// <summary>Kapitalrest.</summary>
        public double Kapitalrest { get; set; }

        /// <summary>Zinsen.</summary>
        public double Zins { get; set; }

        /// <summary>Tilgung.</summary>
        public double Tilgung { get; set; }

        /// <summary>Saldo einschließlich aufgelaufener Zinsen.</summary>
        public double Saldo { get; set; }

        /// <summary>Gesamtbelastung.</summary>
        public double Belastung { get; set; }

        /// <summary>Aufgelaufene, noch nicht verrechnete Zinsen.</summary>
        public double PlusZins { get; set; }

        /// <summary>Werte je Kredit (Spalten des Finanzierungsplans).</summary>
        public List<double> DynamicCollection { get; set; } = new List<double>();

        #endregion
    }
}
