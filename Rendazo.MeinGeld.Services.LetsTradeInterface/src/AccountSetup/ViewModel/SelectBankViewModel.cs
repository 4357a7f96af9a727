/*
 * Runs the wizard page for choosing the bank. InitPageIntern loads BankList from BankenSet.Banken.
 * The user selects a bank through binding or through the bank overview dialog command.
 * ValidatePageIntern asks, via a Hinweis prompt, how to continue when the selected bank is not in
 * that list, and may switch setup to offline. HandleMoveNext writes the offline flag and the bank
 * to the shared AccountSetupModel.
 */
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Dialogs.BankenUebersichtDialog;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Linq;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  public class SelectBankViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;
    private IEnumerable<BankAusHB3> _bankList;
    private BankAusHB3 _selectedBank;

    public SelectBankViewModel(AccountSetupModel model)
    {
      _model = model;
      ShowBankenuebersichtCommand = new DelegateCommand<object>(ShowBankenuebersicht);
    }

    public DelegateCommand<object> ShowBankenuebersichtCommand { get; set; }

    
    public IEnumerable<BankAusHB3> BankList
    {
      get { return _bankList; }
      set
      {
        if (!Equals(value, _bankList))
        {
          _bankList = value;
          this.OnPropertyChanged(property: "BankList");
        }
      }
    }

    public BankAusHB3 SelectedBank
    {
      get { return _selectedBank; }
      set
      {
        // Clearing always raises PropertyChanged, even when the selection was already null.
        if (value == null)
        {
          _selectedBank = null;
          this.OnPropertyChanged(property: "SelectedBank");
          return;
        }

        if (value != _selectedBank)
        {
          _selectedBank = value;
          this.OnPropertyChanged(property: "SelectedBank");
        }
      }
    }

    public bool MakeOffline { get; set; }

    protected override void InitPageIntern()
    {
      BankList = BankenSet.Banken;
    }

    protected override object GetHelp()
    {
      var data = new Dictionary<string, string>();

      data.Add(
        "Wie finde ich die richtige Bankleitzahl?",
        "Wenn Sie die Bankleitzahl Ihrer Bank nicht kennen, können Sie diese in der Bankleitzahlliste suchen und auswählen.");

      return data;
    }

    protected override bool ValidatePageIntern()
    {
      // The flag is reset on each validation so that an earlier No answer does not carry over.
      MakeOffline = false;

      // Contains uses BankAusHB3's equality against the loaded list; no selection skips the prompt
      // entirely.
      if ((SelectedBank != null) && (BankList.Contains(SelectedBank) == false))
      {
        var pressedButton = HinweisProvider.Show(HinweisKonstanten.HUnbekannteBLZ, SelectedBank.AutoCompleteDisplayString);

        switch (pressedButton)
        {
          // No means go on offline, Cancel or None (dialog closed) stays on the page, and any other
          // button goes on online.
          case HinweisResult.No:
            MakeOffline = true;
            break;
          case HinweisResult.Cancel:
          case HinweisResult.None:
            return false;
        }
      }
      return true;
    }

    public override void HandleMoveNext()
    {
      // Setup goes offline when the user answered No or when no bank is selected at all.
      _model.MakeOffline = MakeOffline || SelectedBank == null;
      _model.Bank = SelectedBank;
    }

    public void OnCreateNewBank(object sender, CreateNewItemEventArgs eventArgs, object parameter)
    {
    }

    private void ShowBankenuebersicht(object obj)
    {
      // A null result, meaning nothing was chosen in the dialog, leaves the current selection
      // unchanged.
      var item = BankenUebersichtDialogViewModel.ShowDialog(showCommitButton: true);

      if (item != null)
      {
        SelectedBank = item;
      }
    }
  }
}
