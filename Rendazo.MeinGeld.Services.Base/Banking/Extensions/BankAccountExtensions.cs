/*
 * Lets callers query the balance and movements on the account itself. Each call is forwarded to
 * the adapter that serves the account's bank contact.
 */
using System.Threading.Tasks;
using Rendazo.Banking.Adapter.Interfaces;

namespace Rendazo.Banking.Adapter.Extensions
{
    /// <summary>
    /// Saldo- und Umsatzabfrage direkt am Konto, über den Adapter seines Bankkontakts.
    /// </summary>
    public static class BankAccountExtensions
    {
        public static Task<IBalanceResponse> GetBalanceAsync(this IBankAccount account, bool holdConnection)
        {
            return Adapter(account).GetBalanceAsync(account, holdConnection);
        }

        public static Task<IMovementResponse> GetMovementsAsync(this IBankAccount account, string startingPoint, bool holdConnection)
        {
            return Adapter(account).GetMovementsAsync(account, startingPoint, holdConnection);
        }

        /// <summary>
        /// Uses the contact's own adapter when it has one. When BankContact is null or its adapter
        /// is null, the global adapter is used, and that lookup receives the contact even if it is
        /// null.
        /// </summary>
        private static IBankingAdapterBase Adapter(IBankAccount account)
        {
            return account.BankContact?.BankingAdapter ?? GlobalBankingAdapter.Instance.GetAdapter(account.BankContact);
        }
    }
}
