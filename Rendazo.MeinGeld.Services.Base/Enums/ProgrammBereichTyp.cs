namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art eines Favoriten (Spalte Favorit.BereichTyp).
    /// </summary>
    public enum ProgrammBereichTyp
    {
        Undefiniert = 0,
        Persistent = 1,
        GlobaleFunktion = 2,
    }
}
