/*
 * Wizard page that collects the issuer, number and expiry of a credit card, plus an optional
 * reference account. When the wizard moves on, it writes these values into the AccountSetupModel
 * it was given. The reference accounts come from that model and are loaded on the first visit
 * only. Validation insists only on an issuer.
 */
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  /// <summary>
  /// Wizard page for the data of a credit card: issuer, card number, expiry date and the account
  /// the card is settled with.
  /// </summary>
  public class CreditcardViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;
    private IEnumerable<Konto> _referenceAccounts;
    private Konto _selectedReferenceAccount;
    private string _cardIssuer;
    private string _cardNumber;
    private string _dateOfExpiry;

    public CreditcardViewModel(AccountSetupModel model)
    {
      _model = model;
    }

    protected override void InitPageIntern()
    {
      // Loaded once, so returning to the page keeps both the list and the user's selection; ToList
      // runs the model's query a single time.
      if (ReferenceAccounts == null)
      {
        ReferenceAccounts = _model.GetReferenceAccountsForCreditcard().ToList();
      }
    }

    protected override bool ValidatePageIntern()
    {
      // Only the issuer is required, and whitespace alone counts as missing; the number and expiry
      // may stay empty.
      if (string.IsNullOrWhiteSpace(CardIssuer))
      {
        AddValidationError("Bitte geben Sie den Herausgeber der Kreditkarte an.");
      }

      return IsValid;
    }

    public override void HandleMoveNext()
    {
      // Values are copied exactly as typed, without trimming or format checks.
      _model.CardIssuer = CardIssuer;
      _model.CardNumber = CardNumber;
      _model.DateOfExpiry = DateOfExpiry;
      // Without a reference account 0 is stored, which the model saves as no account.
      _model.ReferenceAccountID = SelectedReferenceAccount?.KontoID ?? 0;
    }

    public IEnumerable<Konto> ReferenceAccounts
    {
      get { return _referenceAccounts; }
      set
      {
        // For the List built in InitPageIntern, Equals compares references, so assigning a new
        // list with the same accounts still raises the change.
        if (!Equals(value, _referenceAccounts))
        {
          _referenceAccounts = value;
          OnPropertyChanged(null, "ReferenceAccounts");
        }
      }
    }

    public Konto SelectedReferenceAccount
    {
      get { return _selectedReferenceAccount; }
      set
      {
        if (value != _selectedReferenceAccount)
        {
          _selectedReferenceAccount = value;
          OnPropertyChanged(null, "SelectedReferenceAccount");
        }
      }
    }

    public string CardIssuer
    {
      get { return _cardIssuer; }
      set
      {
        if (value != _cardIssuer)
        {
          _cardIssuer = value;
          OnPropertyChanged(null, "CardIssuer");
        }
      }
    }

    public string CardNumber
    {
      get { return _cardNumber; }
      set
      {
        if (value != _cardNumber)
        {
          _cardNumber = value;
          OnPropertyChanged(null, "CardNumber");
        }
      }
    }

    public string DateOfExpiry
    {
      get { return _dateOfExpiry; }
      set
      {
        if (value != _dateOfExpiry)
        {
          _dateOfExpiry = value;
          OnPropertyChanged(null, "DateOfExpiry");
        }
      }
    }
  }
}
