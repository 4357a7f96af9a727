namespace Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs
{
    using System;
    using System.Linq;

    /// <summary>
    /// Umrechnung zwischen einer Fremdwährung und der Hauswährung. Ein Kurs gibt an, wie viele Einheiten der
    /// Fremdwährung einer Einheit der Hauswährung entsprechen (Mengennotierung): Hauswährung = Fremdwährung / Kurs.
    /// </summary>
    public static class WaehrungsCalculatorPublishArgs
    {
        #region Fremdwährung zu Hauswährung

        /// <summary>
        /// Rechnet mit dem angegebenen Kurs in die Hauswährung um, ohne zu runden.
        /// </summary>
        public static decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, decimal kurs)
        {
            return kurs == 0 ? betrag : betrag / kurs;
        }

        /// <summary>
        /// Rechnet mit dem angegebenen Kurs in die Hauswährung um; mit <paramref name="runden"/> kaufmännisch
        /// auf <paramref name="stellen"/> Stellen.
        /// </summary>
        public static decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, decimal kurs, bool runden, int stellen)
        {
            var result = ConvertFremdwaehrungToHauswaehrung(betrag, kurs);
            return runden ? Math.Round(result, stellen, MidpointRounding.AwayFromZero) : result;
        }

        /// <summary>
        /// Rechnet mit dem Kurs der Währung zum Datum in die Hauswährung um.
        /// </summary>
        /// <param name="kurs">Der verwendete Kurs.</param>
        public static decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, DateTime datum, Waehrung waehrung, out decimal kurs)
        {
            return ConvertFremdwaehrungToHauswaehrung(betrag, datum, waehrung, out kurs, false);
        }

        /// <summary>
        /// Rechnet mit dem Kurs der Währung zum Datum in die Hauswährung um; mit <paramref name="runden"/> auf
        /// zwei Stellen.
        /// </summary>
        public static decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, DateTime datum, Waehrung waehrung, bool runden)
        {
            decimal kurs;
            return ConvertFremdwaehrungToHauswaehrung(betrag, datum, waehrung, out kurs, runden);
        }

        /// <summary>
        /// Rechnet mit dem Kurs der Währung zum Datum in die Hauswährung um; mit <paramref name="runden"/> auf
        /// zwei Stellen.
        /// </summary>
        /// <param name="kurs">Der verwendete Kurs.</param>
        public static decimal ConvertFremdwaehrungToHauswaehrung(decimal betrag, DateTime datum, Waehrung waehrung, out decimal kurs, bool runden)
        {
            kurs = GetKurs(waehrung, datum);
            return ConvertFremdwaehrungToHauswaehrung(betrag, kurs, runden, 2);
        }

        #endregion Fremdwährung zu Hauswährung

        #region Hauswährung zu Fremdwährung

        /// <summary>
        /// Rechnet mit dem angegebenen Kurs aus der Hauswährung in die Fremdwährung um, ohne zu runden.
        /// </summary>
        public static decimal ConvertHauswaehrungToFremdwaehrung(decimal betrag, decimal kurs)
        {
            return kurs == 0 ? betrag : betrag * kurs;
        }

        #endregion Hauswährung zu Fremdwährung

        #region Kurs

        /// <summary>
        /// Der Kurs einer Währung zu einem Datum: 1 für die Hauswährung und ohne Währung, sonst der jüngste
        /// gespeicherte Kurs bis zum Datum, ohne einen solchen der Kurs der Währung.
        /// </summary>
        public static decimal GetKurs(Waehrung waehrung, DateTime datum)
        {
            if (waehrung == null || waehrung.HausWaehrung == true)
            {
                return 1;
            }

            if (waehrung.UnitOfWork != null)
            {
                var id = waehrung.WaehrungID;
                var tag = datum.Date.AddDays(1);
                var kurs = waehrung.GetRepository<WaehrungKur>()
                    .Where(k => k.WaehrungID == id && k.Datum != null && k.Datum < tag && k.Kurs != null && k.Kurs != 0)
                    .ToList()
                    .OrderByDescending(k => k.Datum)
                    .FirstOrDefault();
                if (kurs != null)
                {
                    return kurs.Kurs.Value;
                }
            }
            return waehrung.Kurs.GetValueOrDefault() == 0 ? 1 : waehrung.Kurs.Value;
        }

        #endregion Kurs
    }

    /// <summary>
    /// Umrechnung zwischen zwei Fremdwährungen über die Hauswährung.
    /// </summary>
    public static class FremdWaehrungToFremdWaehrungPublishArgs
    {
        /// <summary>
        /// Rechnet einen Betrag in Währung <paramref name="von"/> zum Datum in Währung <paramref name="nach"/> um;
        /// mit <paramref name="runden"/> auf zwei Stellen.
        /// </summary>
        public static decimal ConvertFremdwaehrungToFremdwaehrung(decimal betrag, DateTime datum, Waehrung von, Waehrung nach, bool runden)
        {
            var haus = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(betrag, WaehrungsCalculatorPublishArgs.GetKurs(von, datum));
            var result = WaehrungsCalculatorPublishArgs.ConvertHauswaehrungToFremdwaehrung(haus, WaehrungsCalculatorPublishArgs.GetKurs(nach, datum));
            return runden ? Math.Round(result, 2, MidpointRounding.AwayFromZero) : result;
        }
    }
}
