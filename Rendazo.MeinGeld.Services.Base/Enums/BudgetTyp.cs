namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Art eines Budgets (Spalte Budget.Typ).
    /// </summary>
    public enum BudgetTyp
    {
        Ausgabe = 0,
        Einnahme = 1,
    }
}
