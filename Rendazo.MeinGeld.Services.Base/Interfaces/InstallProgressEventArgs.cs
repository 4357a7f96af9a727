using System;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Fortschritt der Installation einer Aktualisierung.
    /// </summary>
    public class InstallProgressEventArgs : EventArgs
    {
        public InstallProgressEventArgs(string message, double value)
        {
            Message = message;
            Value = value;
        }

        /// <summary>
        /// Text zum aktuellen Schritt
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Fortschritt von 0 bis 100
        /// </summary>
        public double Value { get; }
    }
}
