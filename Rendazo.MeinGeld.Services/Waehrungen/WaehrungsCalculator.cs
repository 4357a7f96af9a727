/*
 * Converts amounts between currencies by passing the arithmetic to the static conversions in
 * WaehrungsCalculatorPublishArgs and optionally rounding the result. The overloads that take a
 * date look up the rate through WaehrungsCalculatorPublishArgs.GetKurs and always round to two
 * decimal places. A conversion between two foreign currencies goes through the home currency and
 * rounds only once, at the end. The class holds no state.
 */
using System;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs;

namespace Rendazo.MeinGeld.Services.Waehrungen
{
    /// <summary>
    /// Rechnet Beträge zwischen Währungen um (Kurs = Einheiten der Fremdwährung je Einheit der Hauswährung),
    /// mit den Umrechnungen der Entitäten (<see cref="WaehrungsCalculatorPublishArgs"/>): ein Datum wählt den
    /// jüngsten gespeicherten Kurs bis zu diesem Tag, sonst den Kurs der Währung; ohne Kurs (0) bleibt der
    /// Betrag unverändert.
    /// </summary>
    public partial class WaehrungsCalculator : IWaehrungsCalculator
    {
        /// <summary>
        /// Used only by the overloads that take a date; the overloads with an explicit rate use the
        /// caller's precision.
        /// </summary>
        private const int Nachkommastellen = 2;

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, decimal kurs, bool runden, int nachkommastellen)
        {
            return Runden(WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(betrag, kurs), runden, nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden)
        {
            return ConvertFremdwaehrungToHauswaehrung(betrag, WaehrungsCalculatorPublishArgs.GetKurs(waehrung, datum), runden, Nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, decimal kurs, bool runden, int nachkommastellen)
        {
            return Runden(WaehrungsCalculatorPublishArgs.ConvertHauswaehrungToFremdwaehrung(betrag, kurs), runden, nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden)
        {
            return ConvertHauswaehrungToFremdwaehrung(betrag, WaehrungsCalculatorPublishArgs.GetKurs(waehrung, datum), runden, Nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, decimal kursVon, decimal kursNach, bool runden, int nachkommastellen)
        {
            // The intermediate home-currency amount stays unrounded, so rounding is applied only
            // once, to the final foreign amount.
            decimal hauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(betrag, kursVon);
            return ConvertHauswaehrungToFremdwaehrung(hauswaehrung, kursNach, runden, nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung von, Waehrung nach, bool runden)
        {
            // The date-based cross conversion, including any rounding, is left entirely to
            // FremdWaehrungToFremdWaehrungPublishArgs.
            return FremdWaehrungToFremdWaehrungPublishArgs.ConvertFremdwaehrungToFremdwaehrung(betrag, datum, von, nach, runden);
        }

        private static decimal Runden(decimal betrag, bool runden, int nachkommastellen)
        {
            // Midpoints round away from zero: 2.345 gives 2.35 and -2.345 gives -2.35, where the
            // default banker's rounding would give 2.34.
            return runden ? Math.Round(betrag, nachkommastellen, MidpointRounding.AwayFromZero) : betrag;
        }
    }
}
