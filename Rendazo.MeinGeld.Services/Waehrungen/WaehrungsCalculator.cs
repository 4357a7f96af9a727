using System;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Waehrungen
{
    /// <summary>
    /// Rechnet Beträge mit den Kursen des <see cref="IWaehrungsCache"/> um (Kurs = Einheiten der
    /// Fremdwährung je Einheit der Hauswährung). Ohne Kurs (0) bleibt der Betrag unverändert.
    /// </summary>
    public partial class WaehrungsCalculator : IWaehrungsCalculator
    {
        private const int Nachkommastellen = 2;
        private readonly IWaehrungsCache _cache;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="cache">Währungen und Kurse</param>
        public WaehrungsCalculator(IWaehrungsCache cache)
        {
            _cache = cache;
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, decimal kurs, bool runden, int nachkommastellen)
        {
            return Runden(kurs == decimal.Zero ? betrag : betrag / kurs, runden, nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden)
        {
            return ConvertFremdwaehrungToHauswaehrung(betrag, _cache.GetKursValueByDate(waehrung, datum), runden, Nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, decimal kurs, bool runden, int nachkommastellen)
        {
            return Runden(kurs == decimal.Zero ? betrag : betrag * kurs, runden, nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden)
        {
            return ConvertHauswaehrungToFremdwaehrung(betrag, _cache.GetKursValueByDate(waehrung, datum), runden, Nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, decimal kursVon, decimal kursNach, bool runden, int nachkommastellen)
        {
            decimal hauswaehrung = ConvertFremdwaehrungToHauswaehrung(betrag, kursVon, false, nachkommastellen);
            return ConvertHauswaehrungToFremdwaehrung(hauswaehrung, kursNach, runden, nachkommastellen);
        }

        /// <inheritdoc />
        public decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung von, Waehrung nach, bool runden)
        {
            return ConvertFremdwaehrungToFremdwaehrung(betrag, _cache.GetKursValueByDate(von, datum), _cache.GetKursValueByDate(nach, datum), runden, Nachkommastellen);
        }

        private static decimal Runden(decimal betrag, bool runden, int nachkommastellen)
        {
            return runden ? Math.Round(betrag, nachkommastellen, MidpointRounding.AwayFromZero) : betrag;
        }
    }
}
