/*
 * Yes/no choice in which Ja is 0 and so the default.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Ja/Nein-Auswahl.
    /// </summary>
    public enum JaNein
    {
        Ja = 0,
        Nein = 1,
    }
}
