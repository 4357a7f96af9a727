namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Wie der Depotbestand eines Kontos bewertet wird.
    /// </summary>
    public enum HandlePortfolioMethod
    {
        NoAction = 0,
        Kurs_verwenden = 1,
        Wert_berechnen = 2,
        Wert_verwenden = 3,
    }
}
