/*
 * Mutable data holder for one row of the discounting schedule. It holds a date, a day count and a
 * type, plus amounts, the rate and the discount factor used, and it has no logic of its own.
 */
using System;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    /// <summary>
    /// Eine Zeile des Abzinsungskontos (Vorfälligkeitsberechnung).
    /// </summary>
    public class AbzinsItem
    {
        public DateTime Datum { get; set; }
        public int Zinstage { get; set; }
        public string Typ { get; set; }
        public double Bewegung { get; set; }
        public double Kapitalrest { get; set; }
        public double Zinssatz { get; set; }
        public double Diskontfaktor { get; set; }
        public double Rate { get; set; }
        public double Rsp { get; set; }
        public double Zahllast { get; set; }
    }
}
