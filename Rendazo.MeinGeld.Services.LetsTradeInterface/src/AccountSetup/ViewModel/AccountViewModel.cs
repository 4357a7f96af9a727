/*
 * Holds one banking account as a selectable row for the account setup, with its number, holder,
 * type, currency and balance copied from the banking interface and the row checked by default. The
 * first constructor serves accounts that come with a balance response and derives the account type
 * from the banking data; the second takes the type and an address from the caller. Changing Status
 * raises change notification.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes.BaseClasses;
using LT5Banking.Interface;
using LT5Banking.Response;
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
    public class AccountViewModel : NotifyPropertyChanged
    {
        public IAccount Account { get; set; }
        public bool IsChecked { get; set; }
        public string Kontonummer { get; set; }
        public string Unterkonto { get; set; }
        public string HbciProduct { get; set; }
        public string Kontoname { get; set; }
        public string Inhaber { get; set; }
        public AccountType Kontotyp { get; set; }
        public decimal Saldo { get; set; }
        public IAccountBalanceResponse AccountBalanceResponse { get; set; }
        public string Currency { get; set; }
        public bool ActivateKontoticker { get; set; }
        /// <summary>
        /// Live account ticker can be offered for every type except Depot.
        /// </summary>
        public bool ActivateKontotickerAllowed => Kontotyp != AccountType.Depot;
        private string _status;

        public string Status
        {
            get => _status;
            set
            {
                if (value != _status)
                {
                    _status = value;
                    // Raised with a null name; passed on like that, WPF bindings re-read every
                    // property of the row.
                    OnPropertyChanged(null);
                }
            }
        }

        public IEnumerable<AccountType> CorrespondingAccountTypes { get; set; }
        public Adresse Adresse { get; set; }

        public AccountViewModel(IAccount account, string kontoname, IAccountBalanceResponse response, string accountNumber)
        {
            Account = account;
            IsChecked = true;
            Kontonummer = accountNumber;
            Kontoname = kontoname;
            Inhaber = account.AccountHolder1;
            Unterkonto = account.SubAccountCharacteristic;
            HbciProduct = account.ProductName;
            Currency = account.Currency;
            // The banking type is mapped through the factory and cast to AccountType, and the list
            // of possible types is derived from that mapped value.
            Kontotyp = (AccountType)AccountTypeFactory.GetMgAccountType(account.AccountType);
            CorrespondingAccountTypes = AccountTypeFactory.GetPossibleAccountTypes(Kontotyp);
            AccountBalanceResponse = response;
            // Saldo stays 0 when the response or its current valuta balance is null.
            if (response?.CurrentValutaBalance != null)
            {
                Saldo = response.CurrentValutaBalance.Amount.Value;
            }
        }

        /// <summary>
        /// Leaves sub-account, product, currency, balance and possible types unset; only this
        /// constructor sets Adresse.
        /// </summary>
        public AccountViewModel(IAccount account, string kontoname, AccountType accountType, Adresse adresse)
        {
            Account = account;
            IsChecked = true;
            Kontonummer = account.AccountNumber;
            Kontoname = kontoname;
            Inhaber = account.AccountHolder1;
            Kontotyp = accountType;
            Adresse = adresse;
        }
    }
}
