using System;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
    /// <summary>
    /// Ein Punkt einer Diagrammreihe der Auswertungen (Restschuld, Zins/Tilgung).
    /// </summary>
    public class ChartItem
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="value">Wert des Punktes</param>
        /// <param name="date">Datum des Punktes</param>
        public ChartItem(double value, DateTime date)
        {
            Value = value;
            Date = date;
        }

        /// <summary>
        /// Wert des Punktes
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Datum des Punktes
        /// </summary>
        public DateTime Date { get; }
    }
}
