namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Art eines Budgetdetails (Spalte BudgetDetail.Typ): ab StartDatum gilt ein Betrag, oder das Budget
    /// endet.
    /// </summary>
    public enum BudgetTimeTypEnum
    {
        Betrag = 0,
        Ende = 1,
    }
}
