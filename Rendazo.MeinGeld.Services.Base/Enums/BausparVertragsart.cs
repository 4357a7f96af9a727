namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Art eines Bausparvertrags.
    /// </summary>
    public enum BausparVertragsart
    {
        NEUBMA = 0,
        ALTBMA = 1,
        Konstantspardarlehen = 2,
    }
}
