namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
    /// <summary>
    /// Kontobezeichner für einfache Konten
    /// </summary>
    public enum SimpleAccountEnum
    {
        /// <summary>
        /// Girokonto
        /// </summary>
        Girokonto,
        /// <summary>
        /// Haushaltsbuch
        /// </summary>
        Haushalltsbuch,
        /// <summary>
        /// Anderes Konto
        /// </summary>
        Andere
    }
}
