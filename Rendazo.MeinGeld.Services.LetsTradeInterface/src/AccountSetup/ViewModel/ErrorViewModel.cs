using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  /// <summary>
  /// Wizard page shown when setting up the account failed.
  /// </summary>
  public class ErrorViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;
    private string _errorMessage;

    public ErrorViewModel(AccountSetupModel model)
    {
      _model = model;
    }

    protected override void InitPageIntern()
    {
      // Without a message of its own the page shows the bank's message from the setup guide.
      if (string.IsNullOrEmpty(ErrorMessage))
      {
        ErrorMessage = _model.ErrorMessage;
      }
    }

    public string ErrorMessage
    {
      get { return _errorMessage; }
      set
      {
        if (value != _errorMessage)
        {
          _errorMessage = value;
          OnPropertyChanged(null, "ErrorMessage");
        }
      }
    }
  }
}
