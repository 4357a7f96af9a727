namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Filter auf gelesene Buchungen.
    /// </summary>
    public enum GelesenStatus
    {
        Nicht_Filtern = 0,
        Gelesen = 1,
        Nicht_Gelesen = 2,
    }
}
