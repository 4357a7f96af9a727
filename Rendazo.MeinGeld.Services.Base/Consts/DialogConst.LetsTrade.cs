namespace Rendazo.MeinGeld.Services.Base.Consts
{
    /// <summary>
    /// Namen der Dialoge des Onlinebankings.
    /// </summary>
    public static partial class DialogConst
    {
        /// <summary>
        /// Dialog zur Eingabe der PIN
        /// </summary>
        public const string PinDialog = "PinDialog";
    }
}
