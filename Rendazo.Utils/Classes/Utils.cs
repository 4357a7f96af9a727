using System;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Allgemeine Hilfsfunktionen. Die Klasse ist partial: weitere Bereiche stehen in eigenen
    /// Dateien Utils.&lt;Bereich&gt;.cs.
    /// </summary>
    public static partial class Utils
    {
        #region Strings

        /// <summary>
        /// Begrenzt einen Text auf die erlaubte Länge.
        /// </summary>
        /// <param name="text">Der Text (null bleibt null).</param>
        /// <param name="maxLength">Die erlaubte Länge.</param>
        /// <param name="cut">True, wenn der Text verkürzt werden musste.</param>
        /// <returns>Der Text, höchstens <paramref name="maxLength"/> Zeichen lang.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        public static string CutStringToLength(this string text, int maxLength, out bool cut)
        {
            cut = text != null && maxLength >= 0 && text.Length > maxLength;
            return cut ? text.Substring(0, maxLength) : text;
        }

        #endregion Strings
    }
}
