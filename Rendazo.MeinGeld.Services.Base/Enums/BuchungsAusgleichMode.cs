namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Art einer Ausgleichsbuchung, die den Programmkontostand an den Bankkontostand angleicht.
    /// </summary>
    public enum BuchungsAusgleichMode
    {
        /// <summary>
        /// Abstimmbuchung nach einer Saldenabfrage
        /// </summary>
        Abstimmbuchung = 0
    }
}
