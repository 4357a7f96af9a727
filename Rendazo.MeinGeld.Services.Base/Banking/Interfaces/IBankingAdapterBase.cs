using System.Threading.Tasks;

namespace Rendazo.Banking.Adapter.Interfaces
{
    /// <summary>
    /// Saldo- und Umsatzabfrage eines Kontos bei seiner Bank.
    /// </summary>
    public interface IBankingAdapterBase
    {
        Task<IBalanceResponse> GetBalanceAsync(IBankAccount account, bool holdConnection);

        /// <summary>Umsätze seit dem Aufsetzpunkt <paramref name="startingPoint"/> (leer: alle).</summary>
        Task<IMovementResponse> GetMovementsAsync(IBankAccount account, string startingPoint, bool holdConnection);
    }
}
