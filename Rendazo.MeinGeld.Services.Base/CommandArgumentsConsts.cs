namespace Rendazo.MeinGeld.Services.Base
{
    /// <summary>
    /// Schalter der Befehlszeile.
    /// </summary>
    public static partial class CommandArgumentsConsts
    {
        /// <summary>
        /// FinTS über den Banking-Kern statt über die Onlinebanking-Komponente
        /// </summary>
        public const string KernelFinTsEnabled = "KernelFinTsEnabled";
    }
}
