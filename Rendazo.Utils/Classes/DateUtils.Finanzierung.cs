namespace Rendazo.Utils.Classes
{
    using System;

    /// <summary>
    /// Schaltjahr eines Datums.
    /// </summary>
    public static partial class DateUtils
    {
        /// <summary>
        /// true, wenn das Jahr des Datums ein Schaltjahr ist.
        /// </summary>
        public static bool IsLeapYear(this DateTime datum)
        {
            return DateTime.IsLeapYear(datum.Year);
        }
    }
}
