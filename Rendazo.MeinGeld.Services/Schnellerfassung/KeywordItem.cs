using System;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Schnellerfassung.DataManager
{
    /// <summary>
    /// Ein Schlagwort mit seinem Wert, das einem neu angelegten Dokument mitgegeben wird (z. B. "Auszug Nr." = 5).
    /// </summary>
    public class KeywordItem
    {
        /// <summary>
        /// Das Schlagwort
        /// </summary>
        public Keyword Keyword { get; set; }

        /// <summary>
        /// Währung eines Betragswerts
        /// </summary>
        public string WaehrungKuerzel { get; set; }

        /// <summary>
        /// Wert als Text
        /// </summary>
        public string Wert { get; set; }

        /// <summary>
        /// Wert als Datum
        /// </summary>
        public DateTime? Datum { get; set; }
    }
}
