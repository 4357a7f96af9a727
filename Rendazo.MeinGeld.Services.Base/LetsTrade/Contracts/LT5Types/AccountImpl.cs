/*
 * Plain IAccount property bag that MeinGeld fills itself. It has no checks and no logic, so any
 * combination of values can be set.
 */
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types
{
    /// <summary>
    /// Konto im Format des Banking-Kerns, von MeinGeld selbst gebildet (z.B. für ein Offline-Konto im Einrichtungsassistenten).
    /// </summary>
    public class AccountImpl : IAccount
    {
        /// <summary>
        /// AccessTypeFactory.GetLtAccessType and AccountTypeFactory.GetLtAccountType turn stored
        /// IDs into these two types.
        /// </summary>
        public IAccessType AccessType { get; set; }
        public string AccountHolder1 { get; set; }
        public string AccountHolder2 { get; set; }
        public string AccountNumber { get; set; }
        public IAccountType AccountType { get; set; }
        public string BankCode { get; set; }
        public string BIC { get; set; }
        public string IBAN { get; set; }
        public string ContactId { get; set; }
        public string ContactBLOB { get; set; }
        public string CountryCode { get; set; }
        public string Currency { get; set; }
        public string ProductName { get; set; }
        public string ProgramAccountName { get; set; }
        public string SubAccountCharacteristic { get; set; }
        public string Additional { get; set; }

        /// <summary>
        /// Empty because the object holds nothing of its own to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
