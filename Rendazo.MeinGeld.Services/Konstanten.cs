using Rendazo.MeinGeld.LetsTrade.Constanten;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Konstanten der Entitäten.
    /// </summary>
    public static partial class Konstanten
    {
        /// <summary>
        /// Kontoart des ohne Onlinezugang geführten Wertpapierdepots
        /// </summary>
        public const AccountType NF_DEPOT = AccountType.Wertpapierdepot;
    }
}
