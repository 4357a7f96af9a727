namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces
{
    /// <summary>
    /// Art einer Druckvorlage (Spalte Druckvorlage.Type).
    /// </summary>
    public enum Druckvorlagentypen
    {
        Standard = 0,
        Ueberweisung = 1,
        EUUeberweisung = 2,
    }
}
