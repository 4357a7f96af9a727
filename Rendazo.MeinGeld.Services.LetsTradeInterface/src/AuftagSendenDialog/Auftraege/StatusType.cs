using Rendazo.UI.Controls.EnumDescriptor;
using System.Diagnostics.CodeAnalysis;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege {
    /// <summary>
    /// Interner Status aller verfügbaren Aufträge
    /// </summary>
    public enum StatusType {
        /// <summary>
        /// Members have no explicit values, so they number from 0 in this order. Inserting or
        /// reordering a member shifts every later value, for example QueryTan is 10. The
        /// description strings are the texts shown for each status.
        /// </summary>
        [EnumDescription("Warten...")]
        Waiting,
        [EnumDescription("PIN Abfrage...")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300", Justification = "NC-565")]
        QueryPin,
        [EnumDescription("PIN eingegeben")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300", Justification = "NC-565")]
        PinEntered,
        /// <summary>
        /// Die Ausführung wurde abgebrochen
        /// </summary>
        [EnumDescription("Ausführung abgebrochen")]
        Cancel,
        /// <summary>
        /// Es ist ein Fehler aufgetreten<br/>
        /// Bei der Ausführung des Auftrags ist ein Fehler unterlaufen. Siehe Log.
        /// </summary>
        [EnumDescription("Fehler")]
        Error,
        [EnumDescription("PIN fehlerhaft")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300", Justification = "NC-565")]
        PinError,
        [EnumDescription("Erfolgreich")]
        Ready,
        [EnumDescription("Erfolgreich mit Warnung")]
        Warning,
        [EnumDescription("Auftrag wurde übersprungen")]
        Skip,
        /// <summary>
        /// InProgress comes after the final states, so its value is 9. Any code that compares
        /// statuses by number must not assume that running states are lower than final ones.
        /// </summary>
        [EnumDescription("Verbindungsaufbau")]
        InProgress,
        [EnumDescription("TAN Abfrage...")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300", Justification = "NC-565")]
        QueryTan
    }
}
