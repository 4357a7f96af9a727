namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Zeitraum eines Budgets (Spalte Budget.Zeitraum).
    /// </summary>
    public enum BudgetIntervall
    {
        Monat = 0,
        Quartal = 1,
        Halbjahr = 2,
        Jahr = 3,
    }
}
