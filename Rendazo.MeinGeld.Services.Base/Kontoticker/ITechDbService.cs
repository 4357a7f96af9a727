using System;
using System.Threading;

namespace Rendazo.Kontoticker.Interfaces
{
    /// <summary>
    /// Initialisiert die Onlinebanking-Komponente (Kernel, Rückrufe, Kontaktspeicher).
    /// </summary>
    public interface ITechDbService
    {
        /// <summary>
        /// Name der technischen Datenbank der Onlinebanking-Komponente
        /// </summary>
        string Techdb { get; }

        /// <summary>
        /// Wird gesetzt, sobald die Initialisierung abgeschlossen ist
        /// </summary>
        ManualResetEvent LetsTradeInitEvent { get; }

        /// <summary>
        /// Ist die Initialisierung abgeschlossen
        /// </summary>
        bool InitComplete { get; }

        /// <summary>
        /// Die Initialisierung ist abgeschlossen
        /// </summary>
        event EventHandler<EventArgs> InitCompleted;

        /// <summary>
        /// Initialisiert die Onlinebanking-Komponente
        /// </summary>
        void InitTechDb(string techDbName);
    }
}
