using LT5Banking.Interface;

namespace Rendazo.MeinGeld.LetsTrade.Contracts
{
    /// <summary>
    /// Erzeugt Objekte des Banking-Kerns.
    /// </summary>
    public interface IMGFactoryAdapter
    {
        IAccount CreateAccount();
    }
}
