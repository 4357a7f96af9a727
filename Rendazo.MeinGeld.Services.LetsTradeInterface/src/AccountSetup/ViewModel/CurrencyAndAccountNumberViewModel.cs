/*
 * Wizard page for the currency and account number of an offline account. On each visit it
 * refreshes its visibility flags and the currency list from the AccountSetupModel. It keeps an
 * earlier currency choice if that currency is still offered, and it prefills an empty account
 * number for money cards and PayPal accounts. Validation requires a currency only while the
 * currency is shown. Moving on copies the currency, number and IBAN into the model.
 */
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  /// <summary>
  /// Wizard page for the currency and the account number of an account set up offline.
  /// </summary>
  public class CurrencyAndAccountNumberViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;
    private IEnumerable<Waehrung> _waehrungen;
    private Waehrung _selectedWaehrung;
    private string _accountNumber;
    private string _iban;
    private bool _showCurrency;
    private bool _showAccountNumber;

    public CurrencyAndAccountNumberViewModel(AccountSetupModel model)
    {
      _model = model;
    }

    protected override void InitPageIntern()
    {
      // Recomputed on every visit, so changes made to the model since the last visit take effect.
      ShowCurrency = _model.CheckShowCurrency();
      ShowAccountNumber = _model.CheckShowAccountNumber();

      // The list depends on the account type (points accounts only get "PKT"), so it is read on
      // every visit.
      Waehrungen = _model.GetCurrencies().ToList();
      // A choice that is no longer in the list is dropped. For example, with a list holding only
      // PKT, an earlier EUR is replaced by the house currency, or else by the first entry. An
      // empty list leaves null, which validation rejects while the currency is shown.
      if (SelectedWaehrung == null || !Waehrungen.Contains(SelectedWaehrung))
      {
        SelectedWaehrung = Waehrungen.FirstOrDefault(w => w.HausWaehrung == true) ?? Waehrungen.FirstOrDefault();
      }

      // A money card brings its card number, a PayPal account gets a generated one.
      if (string.IsNullOrEmpty(AccountNumber))
      {
        // Prefilled only while empty: a number once set, by the user or here, survives later
        // visits even if the account type changes.
        if (_model.AccountType == AccountType.Geldkarte && _model.MoneyCardData != null)
        {
          AccountNumber = _model.MoneyCardData.CardNumber;
        }
        else if (_model.AccountType == AccountType.PayPal)
        {
          AccountNumber = _model.GetPayPalKontonummer();
        }
      }
    }

    protected override bool ValidatePageIntern()
    {
      // A hidden currency may stay null, and HandleMoveNext then passes null to the model.
      if (ShowCurrency && SelectedWaehrung == null)
      {
        AddValidationError("Bitte wählen Sie eine Währung aus.");
      }

      return IsValid;
    }

    public override void HandleMoveNext()
    {
      _model.OfflineCurrency = SelectedWaehrung;
      // Copied even when ShowAccountNumber is false.
      _model.OfflineAccountNumber = AccountNumber;
      // The IBAN is asked from the bank code and the account number when the user left it empty.
      _model.OfflineIban = string.IsNullOrEmpty(Iban) ? _model.GetIban(AccountNumber) : Iban;
    }

    public IEnumerable<Waehrung> Waehrungen
    {
      get { return _waehrungen; }
      set
      {
        if (!Equals(value, _waehrungen))
        {
          _waehrungen = value;
          OnPropertyChanged(null, "Waehrungen");
        }
      }
    }

    public Waehrung SelectedWaehrung
    {
      get { return _selectedWaehrung; }
      set
      {
        if (value != _selectedWaehrung)
        {
          _selectedWaehrung = value;
          OnPropertyChanged(null, "SelectedWaehrung");
        }
      }
    }

    public string AccountNumber
    {
      get { return _accountNumber; }
      set
      {
        if (value != _accountNumber)
        {
          _accountNumber = value;
          OnPropertyChanged(null, "AccountNumber");
        }
      }
    }

    public string Iban
    {
      get { return _iban; }
      set
      {
        if (value != _iban)
        {
          _iban = value;
          OnPropertyChanged(null, "Iban");
        }
      }
    }

    public bool ShowCurrency
    {
      get { return _showCurrency; }
      set
      {
        if (value != _showCurrency)
        {
          _showCurrency = value;
          OnPropertyChanged(null, "ShowCurrency");
        }
      }
    }

    public bool ShowAccountNumber
    {
      get { return _showAccountNumber; }
      set
      {
        if (value != _showAccountNumber)
        {
          _showAccountNumber = value;
          OnPropertyChanged(null, "ShowAccountNumber");
        }
      }
    }

    /// <summary>
    /// Fixed limit of 50 characters offered to the view; nothing in this class checks it.
    /// </summary>
    public int AccountNumberMaxLength
    {
      get { return 50; }
    }
  }
}
