/*
 * Kinds of start-page block; values 1 to 7 match BlockSysType one to one (AccountsBlock to Konten,
 * RemindersBlock to Erinnerungen).
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Art eines Startseiten-Blocks.
    /// </summary>
    public enum BlockType
    {
        Undefined = 0,
        AccountsBlock = 1,
        PendingPayments = 2,
        Reports = 3,
        ExchangesBlock = 4,
        BudgetBlock = 5,
        ForecastBlock = 6,
        RemindersBlock = 7,
    }
}
