using System;

namespace Rendazo.MeinGeld.Services.Base
{
    /// <summary>
    /// Anzahl der Schritte einer laufenden Aktualisierung.
    /// </summary>
    public class MaxProgressEventArgs : EventArgs
    {
        public MaxProgressEventArgs(int max)
        {
            Max = max;
        }

        /// <summary>
        /// Anzahl der Schritte
        /// </summary>
        public int Max { get; }
    }
}
