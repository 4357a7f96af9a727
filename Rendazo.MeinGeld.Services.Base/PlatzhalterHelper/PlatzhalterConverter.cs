namespace Rendazo.MeinGeld.Services.Base.PlatzhalterHelper
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Platzhalter in Verwendungszwecken und Vorlagen. Gespeichert wird das Kürzel (z.B. "%M"), angezeigt der
    /// Name (z.B. "[Monat]"); bei der Ausführung tritt der Wert an ihre Stelle.
    /// </summary>
    public static partial class PlatzhalterConverter
    {
        #region Felder

        /// <summary>
        /// Name und Kürzel jedes Platzhalters.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] Platzhalter =
        {
            new KeyValuePair<string, string>("[Datum]", "%D"),
            new KeyValuePair<string, string>("[Monat]", "%M"),
            new KeyValuePair<string, string>("[Monatsname]", "%N"),
            new KeyValuePair<string, string>("[Quartal]", "%Q"),
            new KeyValuePair<string, string>("[Jahr]", "%J"),
            new KeyValuePair<string, string>("[Betrag]", "%B"),
            new KeyValuePair<string, string>("[MwSt]", "%S"),
        };

        #endregion Felder

        #region Methoden

        /// <summary>
        /// Ersetzt die Namen der Platzhalter durch ihre Kürzel.
        /// </summary>
        public static string NameZuKuerzel(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            foreach (var p in Platzhalter)
            {
                text = Ersetze(text, p.Key, p.Value);
            }
            return text;
        }

        /// <summary>
        /// Ersetzt die Kürzel der Platzhalter durch ihre Namen.
        /// </summary>
        public static string KuerzelZuName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text ?? string.Empty;
            }
            foreach (var p in Platzhalter)
            {
                text = Ersetze(text, p.Value, p.Key);
            }
            return text;
        }

        /// <summary>
        /// Ersetzt die Kürzel (und Namen) der Platzhalter durch die Werte aus <paramref name="werte"/>.
        /// </summary>
        public static string KuerzelZuWert(string text, PlatzhalterErgebnisList werte)
        {
            if (string.IsNullOrEmpty(text) || werte == null)
            {
                return text ?? string.Empty;
            }
            text = NameZuKuerzel(text);
            foreach (var p in Platzhalter)
            {
                text = Ersetze(text, p.Value, werte.GetWert(p.Value));
            }
            return text;
        }

        private static string Ersetze(string text, string alt, string neu)
        {
            var index = text.IndexOf(alt, StringComparison.OrdinalIgnoreCase);
            while (index >= 0)
            {
                text = text.Substring(0, index) + neu + text.Substring(index + alt.Length);
                index = text.IndexOf(alt, index + neu.Length, StringComparison.OrdinalIgnoreCase);
            }
            return text;
        }

        #endregion Methoden
    }

    /// <summary>
    /// Die Werte der Platzhalter für eine Ausführung.
    /// </summary>
    public partial class PlatzhalterErgebnisList : Dictionary<string, string>
    {
        /// <summary>
        /// Berechnet die Werte für Ausführungsdatum, Betrag und Mehrwertsteuersatz.
        /// </summary>
        public PlatzhalterErgebnisList(DateTime datum, decimal betrag, decimal mwstSatz)
        {
            var kultur = CultureInfo.CurrentCulture;
            Add("%D", datum.ToString("d", kultur));
            Add("%M", datum.Month.ToString("00", kultur));
            Add("%N", kultur.DateTimeFormat.GetMonthName(datum.Month));
            Add("%Q", ((datum.Month + 2) / 3).ToString(kultur));
            Add("%J", datum.Year.ToString(kultur));
            Add("%B", betrag.ToString("N2", kultur));
            Add("%S", mwstSatz.ToString("0.##", kultur));
        }

        /// <summary>
        /// Wert zu einem Kürzel; leer, wenn unbekannt.
        /// </summary>
        public string GetWert(string kuerzel)
        {
            string wert;
            return TryGetValue(kuerzel, out wert) ? wert : string.Empty;
        }
    }
}
