/*
 * Sets the text for the wizard's last page. When the shared AccountSetupModel has no
 * AccountToChange, the page reports the set-up accounts and exposes the model's NewAccounts.
 * Otherwise it confirms that the access type was changed, naming a Depot or a Konto according to
 * IsDepot.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  public class FinishViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;

    private string _infoText;

    public FinishViewModel(AccountSetupModel model)
    {
      _model = model;
    }

    public IEnumerable<Konto> NewAccounts { get; set; }

    protected override void InitPageIntern()
    {
      if (_model.AccountToChange == null)
      {
        InfoText = "Folgende Konten wurden eingerichtet:";

        // NewAccounts is only assigned in this branch. When an existing account is changed, it
        // keeps its previous value, which is null at first.
        NewAccounts = _model.NewAccounts;
      }
      else
      {
        InfoText = "Die Zugangsart für Ihr " + (_model.AccountToChange.IsDepot ? "Depot" : "Konto") +
                   " wurde erfolgreich geändert.";
      }
    }

    public string InfoText
    {
      get { return _infoText; }
      set
      {
        if (value == _infoText)
        {
          return;
        }

        _infoText = value;
        OnPropertyChanged(null, "InfoText");
      }
    }
  }
}
