namespace Rendazo.Utils.Classes.Extensions
{
    public static partial class RoundExtension
    {
        /// <summary>
        /// Rundet kaufmännisch auf zwei Nachkommastellen.
        /// </summary>
        public static decimal DoRound(this decimal value)
        {
            return DoRound(value, 2);
        }
    }
}
