/*
 * Plain property bag with no logic. It holds name and type text, a set of double-valued amounts
 * and rates, the IPrintableGridItem column definitions and TilgungsplanItem rows for one grid.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
    public class PrintHelper
    {
        public string Name { get; set; }
        public string Typ { get; set; }
        public double Nominalbetrag { get; set; }
        public double EffAuszahlung { get; set; }
        public double Gesamtaufwand { get; set; }
        public double Disagio { get; set; }
        public double Zinsen { get; set; }
        public double Restschuld { get; set; }
        public double EffektivzinsAlt { get; set; }
        public double Effektivzins { get; set; }
        public double Barwert { get; set; }
        public double Mischeeffektivzins { get; set; }
        /// <summary>
        /// Both sequences are settable, stay null until assigned, and nothing here checks that
        /// columns and rows match.
        /// </summary>
        public IEnumerable<IPrintableGridItem> ColumnCollection { get; set; }
        public IEnumerable<TilgungsplanItem> Data { get; set; }
    }
}
