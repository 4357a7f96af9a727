namespace Rendazo.MeinGeld.Services.Base.Consts
{
    /// <summary>
    /// Programmvariante "Fdx4", in der Konten nach dem Laden nicht nachgerechnet werden.
    /// </summary>
    public static class Fdx4Consts
    {
        /// <summary>
        /// Dieses Programm ist die Standardvariante, nicht die Variante Fdx4.
        /// </summary>
        public const bool IsFdx4 = false;
    }
}
