using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse WaehrungKur
    /// </summary>
    public interface IWaehrungKurPlain
    {
        /// <summary>
        /// One dated rate per currency. Both the date and the rate may be null, so filter before
        /// building a time series.
        /// </summary>
        int WaehrungKursID { get; set; }
        Int32? WaehrungID { get; set; }
        DateTime? Datum { get; set; }
        Decimal? Kurs { get; set; }
        /// <summary>
        /// A second rate stored next to Kurs for the same date.
        /// </summary>
        Decimal? DSV_Kurs { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
