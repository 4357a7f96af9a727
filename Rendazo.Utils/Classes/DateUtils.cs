namespace Rendazo.Utils.Classes
{
    using System;

    /// <summary>
    /// Datumsgrenzen der Datenbank.
    /// </summary>
    public static partial class DateUtils
    {
        /// <summary>Kleinstes Datum, das die Datenbank speichert (01.01.1753).</summary>
        public static readonly DateTime SqlCeMinDate = new DateTime(1753, 1, 1);

        /// <summary>Größtes Datum, das die Datenbank speichert (31.12.9999).</summary>
        public static readonly DateTime SqlCeMaxDate = new DateTime(9999, 12, 31, 23, 59, 59);
    }
}
