using System;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Fortschritt einer länger laufenden Verarbeitung.
    /// </summary>
    public class ProgressChangedBaseEventArgs : EventArgs
    {
        /// <summary>
        /// Aktueller Schritt
        /// </summary>
        public int Current { get; set; }

        /// <summary>
        /// Anzahl der Schritte
        /// </summary>
        public int Max { get; set; }

        /// <summary>
        /// Die Anzahl der Schritte ist unbekannt (Endlosanzeige)
        /// </summary>
        public bool IsEndless { get; set; }
    }
}
