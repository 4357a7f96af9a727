namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Datumstexte für die Spalten des Buchungsgrids.
    /// </summary>
    public static partial class DateForGridHelper
    {
        #region Methoden

        /// <summary>
        /// Liefert das Datum als kurzen Datumstext; eine vorgemerkte Buchung (noch nicht gebucht) steht in
        /// Klammern.
        /// </summary>
        /// <param name="datum">Das Datum; null ergibt einen leeren Text.</param>
        /// <param name="buchungstyp">Wert von <see cref="BuchungsTyp"/> der Buchung.</param>
        public static string GetDateStringForBuchungsgrid(DateTime? datum, int? buchungstyp)
        {
            if (!datum.HasValue)
            {
                return string.Empty;
            }

            var text = datum.Value.ToString("d", CultureInfo.CurrentCulture);
            return buchungstyp == (int)BuchungsTyp.Vorgemerkt ? "(" + text + ")" : text;
        }

        #endregion Methoden
    }
}
