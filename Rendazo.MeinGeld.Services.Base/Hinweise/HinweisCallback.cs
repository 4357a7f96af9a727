namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Fragt den Benutzer mit einem Hinweis; true = Zustimmung.
    /// </summary>
    /// <param name="hinweis">der Hinweis aus <see cref="HinweisKonstanten"/></param>
    public delegate bool HinweisCallback(Hinweis hinweis);

    /// <summary>
    /// Aufruf einer <see cref="HinweisCallback"/>.
    /// </summary>
    public static class HinweisCallbackExtensions
    {
        /// <summary>
        /// Fragt über den Callback; ohne Callback gilt die Antwort als Zustimmung.
        /// </summary>
        public static bool Call(this HinweisCallback callback, Hinweis hinweis)
        {
            return callback?.Invoke(hinweis) ?? true;
        }
    }
}
