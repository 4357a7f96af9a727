namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Modus der Datentresorverwaltung: einen vorhandenen Datentresor öffnen oder einen neuen anlegen.
    /// </summary>
    public enum DtMode
    {
        /// <summary>
        /// Vorhandenen Datentresor öffnen
        /// </summary>
        Oeffnen = 0,

        /// <summary>
        /// Neuen Datentresor anlegen
        /// </summary>
        Neu = 1
    }
}
