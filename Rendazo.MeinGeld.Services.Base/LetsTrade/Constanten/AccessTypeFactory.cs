using LT5Banking;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Zugangsart des Banking-Kerns zum Online-Zugang eines Kontos (<c>Konto.OnlineZugang</c>).
    /// </summary>
    public static class AccessTypeFactory
    {
        /// <summary>Zugangsart des Kerns zur ID.</summary>
        public static IAccessType GetLtAccessType(int onlineZugang)
        {
            return LtAccessType.Get(onlineZugang);
        }
    }
}
