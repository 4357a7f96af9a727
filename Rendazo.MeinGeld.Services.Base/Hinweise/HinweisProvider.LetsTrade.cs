namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Hinweistexte ohne Anzeige.
    /// </summary>
    public static partial class HinweisProvider
    {
        /// <summary>
        /// Der Text des Hinweises, ohne ihn anzuzeigen (z. B. als Meldung einer Antwort)
        /// </summary>
        public static string GetText(Hinweis hinweis)
        {
            return hinweis.Format(null);
        }
    }
}
