using LT5Banking;

namespace Rendazo.MeinGeld.LetsTrade.Contracts
{
    /// <summary>
    /// Der Adapter von MeinGeld über dem Banking-Kern: jeder Geschäftsvorfall geht an den Kern (<see cref="LtAdapter"/>).
    /// </summary>
    public class MGGlobalAdapter : LtAdapter, IMGGlobalAdapterInterface, IMGDatentresorAdapter, IMGFactoryAdapter
    {
    }
}
