namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Betragsgrenze eines Buchungsfilters (Spalte Filter.Betrag).
    /// </summary>
    public enum AmountFilters
    {
        BetragUnbegrenzt = 0,
        BetragGleich = 1,
        BetragGroesser = 2,
        BetragKleiner = 3,
        BetragZwischen = 4,
    }
}
