namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Richtung eines Kurses gegenüber dem vorigen.
    /// </summary>
    public enum KursTendenz
    {
        Gleich = 0,
        Groesser = 1,
        Kleiner = 2,
    }
}
