namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Herkunft einer Depotorder.
    /// </summary>
    public enum OrderHistoryTyp
    {
        /// <summary>
        /// Vom Anwender erfasst
        /// </summary>
        Manuell = 0,

        /// <summary>
        /// Aus dem Depotbestand der Bank übernommen
        /// </summary>
        BusinessOrder = 1
    }
}
