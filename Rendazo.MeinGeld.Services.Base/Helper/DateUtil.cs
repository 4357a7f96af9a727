namespace Rendazo.MeinGeld.Services.Base
{
    using System;

    /// <summary>
    /// Datumsrechnung für Termine und Daueraufträge.
    /// </summary>
    public static partial class DateUtil
    {
        #region Eigenschaften

        /// <summary>
        /// Das heutige Datum ohne Uhrzeit.
        /// </summary>
        public static DateTime Today
        {
            get { return DateTime.Today; }
        }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>
        /// Berechnet die nächste Ausführung eines Termins.
        /// </summary>
        /// <param name="datum">Letzte Ausführung bzw. Startdatum.</param>
        /// <param name="wocheMonat">true: Turnus in Wochen, false: in Monaten.</param>
        /// <param name="turnus">Abstand in Wochen bzw. Monaten; 0 sucht die erste Ausführung ab <paramref name="datum"/>.</param>
        /// <param name="tag">Ausführungstag im Monat; über 31 zählt vom Monatsende zurück (99 = letzter Tag).</param>
        /// <param name="naechste">true: die Ausführung muss nach <paramref name="datum"/> liegen.</param>
        public static DateTime BerechneNaechsteAusfuehrung(DateTime datum, bool wocheMonat, int turnus, int tag, bool naechste)
        {
            datum = datum.Date;
            if (wocheMonat)
            {
                var tage = 7 * turnus;
                if (naechste && tage <= 0)
                {
                    tage = 7;
                }
                return datum.AddDays(tage);
            }

            var monat = new DateTime(datum.Year, datum.Month, 1).AddMonths(turnus);
            var result = TagImMonat(monat, tag);
            // Liegt der Tag vor dem Bezugsdatum (bzw. nicht danach), gilt der folgende Monat.
            while (naechste ? result <= datum : result < datum)
            {
                monat = monat.AddMonths(turnus > 0 ? turnus : 1);
                result = TagImMonat(monat, tag);
            }
            return result;
        }

        private static DateTime TagImMonat(DateTime monat, int tag)
        {
            var tageImMonat = DateTime.DaysInMonth(monat.Year, monat.Month);
            int day;
            if (tag > 31)
            {
                day = tageImMonat - (99 - tag);
            }
            else
            {
                day = tag < tageImMonat ? tag : tageImMonat;
            }
            return new DateTime(monat.Year, monat.Month, Math.Max(1, day));
        }

        #endregion Methoden
    }
}
