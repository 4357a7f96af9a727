namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Filter auf legitimierte Buchungen.
    /// </summary>
    public enum LegitimiertStatus
    {
        Nicht_Filtern = 0,
        Legitimiert = 1,
        Nicht_Legitimiert = 2,
    }
}
