namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Einheit einer Laufzeiteingabe.
    /// </summary>
    public enum MonatJahr
    {
        Monat = 0,
        Jahr = 1,
    }
}
