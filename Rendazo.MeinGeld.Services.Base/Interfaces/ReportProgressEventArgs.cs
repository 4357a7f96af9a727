using System;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Statusmeldung einer laufenden Abfrage.
    /// </summary>
    public class ReportProgressEventArgs : EventArgs
    {
        public ReportProgressEventArgs(string statusMeldung)
        {
            StatusMeldung = statusMeldung;
        }

        /// <summary>
        /// Text der Statusmeldung
        /// </summary>
        public string StatusMeldung { get; }
    }
}
