namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Welcher Betrag gefiltert wird (Spalte Filter.BetragTyp).
    /// </summary>
    public enum AmountTypes
    {
        Umsatz = 0,
        Einnahme = 1,
        Ausgabe = 2,
    }
}
