using Rendazo.MeinGeld.LetsTrade.Constanten;

namespace Rendazo.Banking.Adapter.Interfaces
{
    /// <summary>
    /// Ein Konto, für das der Banking-Adapter Saldo und Umsätze abfragt.
    /// </summary>
    public interface IBankAccount
    {
        string AccountNumber { get; }
        string BankCode { get; }
        string Currency { get; }
        string ProductName { get; }
        string Displayname { get; }
        string SubAccountCharacteristic { get; }

        /// <summary>Online-Zugang (Zugangsart des Banking-Kerns).</summary>
        int AccessType { get; }

        AccountType AccountType { get; }

        /// <summary>Bankkontakt des Kontos; null bei einem Konto ohne Online-Zugang.</summary>
        IBankContact BankContact { get; }
    }
}
