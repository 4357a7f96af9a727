namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Einstellung, ob eingehende Lastschriften zur Prüfung (Legitimierung) markiert werden.
    /// </summary>
    public enum LastschriftenPruefen
    {
        /// <summary>
        /// Lastschriften nicht prüfen
        /// </summary>
        Nein = 0,

        /// <summary>
        /// Lastschriften prüfen
        /// </summary>
        Ja = 1
    }
}
