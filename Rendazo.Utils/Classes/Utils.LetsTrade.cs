using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Hilfsfunktionen des Onlinebankings (Zeichenfolgen, Datumsrechnung, Stack).
    /// </summary>
    public static partial class Utils
    {
        #region Strings

        /// <summary>
        /// Begrenzt einen Text auf die erlaubte Länge (null bleibt null).
        /// </summary>
        public static string CutStringToLength(this string text, int maxLength)
        {
            return CutStringToLength(text, maxLength, out _);
        }

        /// <summary>
        /// Enthält der Text HTML-Tags wie &lt;b&gt; oder &lt;/br&gt;
        /// </summary>
        public static bool ContainsHtmlTags(this string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"<\s*/?\s*[a-zA-Z][^<>]*>");
        }

        /// <summary>
        /// Der Text ohne Leerraum, z. B. "1234 5678" wird "12345678" (null bleibt null).
        /// </summary>
        public static string RemoveWhitespaces(this string text)
        {
            return text == null ? null : new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Der Text mit großem Anfangsbuchstaben.
        /// </summary>
        public static string FirstCharToUppper(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }

        /// <summary>
        /// Maskiert die Zeichen, die in XAML/XML eine Bedeutung haben (&amp;, &lt;, &gt;, Anführungszeichen).
        /// </summary>
        public static string ReplaceSonderzeichenForXaml(string text)
        {
            return text == null ? null : SecurityElement.Escape(text);
        }

        /// <summary>
        /// Wandelt eine Hex-Zeichenfolge ("0A1F...") in Bytes.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }

            var bytes = new byte[hex.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            return bytes;
        }

        #endregion Strings

        #region Datum

        /// <summary>
        /// Der letzte Tag des Monats.
        /// </summary>
        public static DateTime GetMonthEnd(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// Anzahl der Werktage (Montag bis Freitag) von <paramref name="other"/> bis <paramref name="date"/>; negativ, wenn <paramref name="date"/> früher liegt.
        /// </summary>
        public static int GetDateDifferenceInWorkDays(this DateTime date, DateTime other)
        {
            var von = other.Date < date.Date ? other.Date : date.Date;
            var bis = other.Date < date.Date ? date.Date : other.Date;
            var tage = 0;
            for (var tag = von.AddDays(1); tag <= bis; tag = tag.AddDays(1))
            {
                if (tag.DayOfWeek != DayOfWeek.Saturday && tag.DayOfWeek != DayOfWeek.Sunday)
                {
                    tage++;
                }
            }

            return date.Date < other.Date ? -tage : tage;
        }

        #endregion Datum

        #region Programm

        /// <summary>
        /// Der Ordner, aus dem das Programm läuft.
        /// </summary>
        public static string GetExecutingDirectory()
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.GetDirectoryName(assembly.Location);
        }

        /// <summary>
        /// Die Aufrufer der aktuellen Methode als Text: höchstens <paramref name="maxFrames"/> Einträge nach <paramref name="skipFrames"/> übersprungenen, nur die, die <paramref name="filter"/> annimmt.
        /// </summary>
        public static string GetStackAsString(int maxFrames, int skipFrames, Func<string, bool> filter)
        {
            var text = new StringBuilder();
            var eintraege = new StackTrace(skipFrames + 1, false).GetFrames() ?? new StackFrame[0];
            foreach (var eintrag in eintraege
                         .Select(f => f.GetMethod())
                         .Where(m => m != null)
                         .Select(m => m.DeclaringType?.FullName + "." + m.Name)
                         .Where(filter ?? (e => true))
                         .Take(maxFrames))
            {
                text.AppendLine(eintrag);
            }

            return text.ToString();
        }

        #endregion Programm
    }
}
