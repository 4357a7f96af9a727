namespace Rendazo.MeinGeld.Services.Base.Helper
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Wandelt Listen von Ids in den Text, in dem sie gespeichert werden ("1;5;7"), und zurück.
    /// </summary>
    public static partial class IdHelper
    {
        #region Konstanten

        /// <summary>
        /// Trennzeichen zwischen den Ids.
        /// </summary>
        public const char CTrenner = ';';

        #endregion Konstanten

        #region Methoden

        /// <summary>
        /// Liest die Ids aus dem Text; Teile, die keine Zahl sind, werden übergangen.
        /// </summary>
        /// <param name="ids">z.B. "1;5;7"; null oder leer ergibt eine leere Liste.</param>
        public static List<int> GetIdsFromString(string ids)
        {
            var result = new List<int>();
            if (string.IsNullOrEmpty(ids))
            {
                return result;
            }

            foreach (var teil in ids.Split(new[] { CTrenner, ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (int.TryParse(teil.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    result.Add(id);
                }
            }
            return result;
        }

        /// <summary>
        /// Schreibt die Ids in einen Text, getrennt durch <see cref="CTrenner"/>.
        /// </summary>
        public static string GetIdString(IEnumerable<int> ids)
        {
            if (ids == null)
            {
                return string.Empty;
            }
            return string.Join(CTrenner.ToString(), ids.Select(i => i.ToString(CultureInfo.InvariantCulture)));
        }

        #endregion Methoden
    }
}
