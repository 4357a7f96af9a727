namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Art einer Depotorder.
    /// </summary>
    public enum OrderTyp
    {
        /// <summary>
        /// Kauf
        /// </summary>
        Kauf = 1,

        /// <summary>
        /// Verkauf
        /// </summary>
        Verkauf = 2
    }
}
