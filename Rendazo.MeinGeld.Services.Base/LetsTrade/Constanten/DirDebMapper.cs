using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Übersetzt den Sequenztyp einer SEPA-Lastschrift zwischen dem gespeicherten Zahlenwert, dem
    /// SEPA-Kürzel des Banking-Kerns (FRST, RCUR, OOFF, FNAL) und dem Anzeigetext.
    /// </summary>
    public static class DirDebMapper
    {
        #region Fields

        private static readonly Dictionary<DirDebType, string> Kuerzel = new Dictionary<DirDebType, string>
        {
            { DirDebType.Erstlastschrift, "FRST" },
            { DirDebType.Folgelastschrift, "RCUR" },
            { DirDebType.Einmallastschrift, "OOFF" },
            { DirDebType.Letztlastschrift, "FNAL" }
        };

        private static readonly Dictionary<DirDebType, string> Beschreibung = new Dictionary<DirDebType, string>
        {
            { DirDebType.Erstlastschrift, "Erstlastschrift" },
            { DirDebType.Folgelastschrift, "Folgelastschrift" },
            { DirDebType.Einmallastschrift, "Einmalige Lastschrift" },
            { DirDebType.Letztlastschrift, "Letztmalige Lastschrift" }
        };

        #endregion

        #region Public Methods

        /// <summary>
        /// Liefert das SEPA-Kürzel zum gespeicherten Sequenztyp; unbekannt ergibt einen Leerstring.
        /// </summary>
        public static string GetStringValue(int dirDebType)
        {
            return Kuerzel.TryGetValue((DirDebType)dirDebType, out var kuerzel) ? kuerzel : string.Empty;
        }

        /// <summary>
        /// Liefert den Zahlenwert zum SEPA-Kürzel des Banking-Kerns; unbekannt ergibt 0.
        /// </summary>
        public static int GetIntValue(string dirDebType)
        {
            return (int)Kuerzel.FirstOrDefault(k => k.Value == dirDebType?.Trim().ToUpperInvariant()).Key;
        }

        /// <summary>
        /// Liefert den Anzeigetext zum gespeicherten Sequenztyp.
        /// </summary>
        public static string GetDescription(int dirDebType)
        {
            return Beschreibung.TryGetValue((DirDebType)dirDebType, out var text) ? text : string.Empty;
        }

        #endregion
    }
}
