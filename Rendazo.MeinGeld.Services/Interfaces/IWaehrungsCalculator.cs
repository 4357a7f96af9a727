using System;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Rechnet Beträge zwischen Währungen um. Ein Kurs gibt die Einheiten der Fremdwährung je Einheit der
    /// Hauswährung an.
    /// </summary>
    public partial interface IWaehrungsCalculator
    {
        /// <summary>Fremdwährung in Hauswährung mit dem Kurs (gerundet auf die Nachkommastellen, wenn <paramref name="runden"/>).</summary>
        decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, decimal kurs, bool runden, int nachkommastellen);

        /// <summary>Fremdwährung in Hauswährung mit dem Kurs der Währung am Datum.</summary>
        decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden);

        /// <summary>Hauswährung in Fremdwährung mit dem Kurs.</summary>
        decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, decimal kurs, bool runden, int nachkommastellen);

        /// <summary>Hauswährung in Fremdwährung mit dem Kurs der Währung am Datum.</summary>
        decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden);

        /// <summary>Fremdwährung (Kurs <paramref name="kursVon"/>) in Fremdwährung (Kurs <paramref name="kursNach"/>) über die Hauswährung.</summary>
        decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, decimal kursVon, decimal kursNach, bool runden, int nachkommastellen);

        /// <summary>Fremdwährung in Fremdwährung mit den Kursen beider Währungen am Datum.</summary>
        decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung von, Waehrung nach, bool runden);
    }
}
