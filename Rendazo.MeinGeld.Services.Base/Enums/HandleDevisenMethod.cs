namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Wie Devisenkurse eines Kontos behandelt werden.
    /// </summary>
    public enum HandleDevisenMethod
    {
        NoAction = 0,
        Umkehren = 1,
        Datenbank_verwenden = 2,
    }
}
