namespace Rendazo.MeinGeld.Services.Base.Interfaces
{
    /// <summary>
    /// Auskunft über die Hauswährung, ohne Zugriff auf die Währungstabelle.
    /// </summary>
    public partial interface ISimpleWaehrungsCache
    {
        /// <summary>
        /// Symbol der Hauswährung, z.B. "€".
        /// </summary>
        string HauswaehrungSymbol { get; }

        /// <summary>
        /// Kürzel der Hauswährung, z.B. "EUR".
        /// </summary>
        string HauswaehrungKuerzel { get; }
    }
}
