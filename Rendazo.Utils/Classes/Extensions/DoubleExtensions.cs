namespace Rendazo.Utils.Classes.Extensions
{
    /// <summary>
    /// Vergleich von Gleitkommazahlen, die auch leer sein können.
    /// </summary>
    public static partial class DoubleExtensions
    {
        /// <summary>
        /// true, wenn beide Werte leer sind oder um höchstens <see cref="RoundExtension.Delta"/> voneinander abweichen.
        /// </summary>
        public static bool EqualsWithDelta(this double? value, double? other)
        {
            if (!value.HasValue || !other.HasValue)
            {
                return value.HasValue == other.HasValue;
            }

            return value.Value.EqualsWithDelta(other.Value);
        }
    }
}
