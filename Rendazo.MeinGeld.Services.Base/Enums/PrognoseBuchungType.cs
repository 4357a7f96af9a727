namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art einer Buchung der Liquiditätsprognose.
    /// </summary>
    public enum PrognoseBuchungType
    {
        Keine = 0,
        Normal = 1,
        Zahlung = 2,
        Lastschrift = 3,
    }
}
