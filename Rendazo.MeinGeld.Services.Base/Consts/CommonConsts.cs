namespace Rendazo.MeinGeld.Services.Base.Consts
{
    /// <summary>
    /// Allgemeine Konstanten.
    /// </summary>
    public static partial class CommonConsts
    {
        /// <summary>
        /// Kennwort des automatisch angelegten Datentresors, solange der Anwender kein eigenes vergibt
        /// </summary>
        public const string PrivatePassword = "MeinGeld#Datentresor";
    }
}
