/*
 * Runs the wizard page where the owner address and the account name are chosen before an offline
 * account is added to the model. Init loads the addresses from the model once, preselects the
 * address stored under Environment.UserName (or a new one carrying that name), and sets a default
 * name from the model's AccountType. The user can pick another address through a dialog command,
 * and moving next passes the address and the name to AddOfflineAccount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.PocoEntities;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  public class OwnerAndAccountNameViewModel : WizardPageBaseViewModel
  {
    private AccountSetupModel _model;
    private IEnumerable<Adresse> _adressen;
    private Adresse _selectedAdresse;
    private string _accountName;
    public OwnerAndAccountNameViewModel(AccountSetupModel model)
    {
      _model = model;
      ShowAdressenDialogCommand = new DelegateCommand<object>(ShowAdressenDialog_Execute);
    }

    protected override void InitPageIntern()
    {
      // Addresses are fetched only on the first init, and later inits reuse the same list.
      if (Adressen == null)
      {
        Adressen = _model.GetAdresses();
      }

      if (SelectedAdresse == null)
      {
        Adresse adresse = Adressen.FirstOrDefault(a => a.SpeichernUnter == Environment.UserName);
        if (adresse == null)
        {
          // This new address is not added to Adressen; it only becomes the selection.
          adresse = new Adresse();
          adresse.SetSpeichernUnterSafe(Environment.UserName);
        }
        SelectedAdresse = adresse;
      }

      // Runs on every init, so a name typed earlier is replaced by the default built from the
      // current AccountType text.
      AccountName = _model.HandleKontoname(EnumHelper.ConvertEnumToString(_model.AccountType), Enumerable.Empty<string>());
    }

    public override void HandleMoveNext()
    {
      _model.AddOfflineAccount(SelectedAdresse,AccountName);
    }



    public IEnumerable<Adresse> Adressen
    {
      get
      {
        return _adressen;
      }
      set
      {
        if (!Equals(value, _adressen))
        {
          _adressen = value;
          OnPropertyChanged(null, "Adressen");
        }
      }
    }

    public Adresse SelectedAdresse
    {
      get
      {
        return _selectedAdresse;
      }
      set
      {
        if (value != _selectedAdresse)
        {
          _selectedAdresse = value;
          OnPropertyChanged(null, "SelectedAdresse");
        }
      }
    }


    public DelegateCommand<object> ShowAdressenDialogCommand { get; set; }

    public string AccountName
    {
      get
      {
        return _accountName;
      }
      set
      {
        if (value != _accountName)
        {
          _accountName = value;
          OnPropertyChanged(null, "AccountName");
        }
      }
    }

    public int AccountNameMaxLength
    {
      get { return 70; }
    }

    public int AdressMexLenght
    {
      get { return 100; }
    }


    /// <summary>
    /// A null dialog result keeps the current selection, and any exception is logged and not
    /// rethrown.
    /// </summary>
    private void ShowAdressenDialog_Execute(object obj)
    {
      try
      {
        Adresse selectedAdresse =
          Services.Dialogs.AdressenUebersichtDialog.AdressenUebersichtDialogViewModel.ShowDialog(true, DataProviderContainer.DefaultUnitOfWork);

        if (selectedAdresse != null)
        {
          SelectedAdresse = selectedAdresse;
        }
      }
      catch (Exception ex)
      {
        Rendazo.Utils.Classes.DefaultLogging.Log(ex);
      }
    }

    /// <summary>
    /// Hands a blank Adresse back through the event arguments and marks the event as handled.
    /// </summary>
    public void OnCreateNewAdresse(object sender, Rendazo.UI.Controls.CreateNewItemEventArgs eventArgs, object parameter)
    {
      Adresse newAdresse = new Adresse();

      eventArgs.NewItem = newAdresse;
      eventArgs.Handled = true;
    }
  }
}
