namespace Rendazo.Utils.Classes.Extensions
{
    using System;

    /// <summary>
    /// Kaufmännisches Runden und Vergleich von Gleitkommazahlen.
    /// </summary>
    public static partial class RoundExtension
    {
        /// <summary>Vergleichsgenauigkeit von <see cref="EqualsWithDelta"/>.</summary>
        public const double Delta = 1e-9;

        /// <summary>
        /// Rundet kaufmännisch (0,5 von null weg) auf <paramref name="decimals"/> Stellen.
        /// </summary>
        public static decimal DoRound(this decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rundet kaufmännisch (0,5 von null weg) auf <paramref name="decimals"/> Stellen.
        /// </summary>
        public static double DoRound(this double value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// true, wenn die Zahlen um höchstens <see cref="Delta"/> voneinander abweichen.
        /// </summary>
        public static bool EqualsWithDelta(this double value, double other)
        {
            return Math.Abs(value - other) <= Delta;
        }
    }
}
