namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Höhe der ersten Rate (Wert wie HypoDarlehen.HoeheErsteRate).
    /// </summary>
    public enum HoeheDerErstenRate
    {
        Standard = 0,
    }
}
