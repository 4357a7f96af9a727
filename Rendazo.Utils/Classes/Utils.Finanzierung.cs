namespace Rendazo.Utils.Classes
{
    using System;

    /// <summary>
    /// Rundung von Geldbeträgen.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// Rundet einen Betrag kaufmännisch auf Cent (zwei Nachkommastellen).
        /// </summary>
        public static double RoundReal(this double value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
    }
}
