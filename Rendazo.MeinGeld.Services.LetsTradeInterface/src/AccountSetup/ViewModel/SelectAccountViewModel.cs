/*
 * Runs the wizard page that lists the bank accounts delivered for a contact and lets the user
 * check the accounts to set up, or pick the single account to switch when an existing account's
 * access type is changed. The constructor subscribes to four events of the shared
 * AccountSetupModel, and their handlers copy progress and status data into bindable properties.
 * InitPageIntern rebuilds ItemsSource from the model's contact accounts, requesting a balance for
 * each, and picks the info and empty-list texts. ValidatePageIntern requires a selection.
 * HandleMoveNext then writes the checked accounts, ordered like the grid, or the chosen change
 * account back to the model.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Dynamic;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  public class SelectAccountViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;
    /// <summary>
    /// The default sort is by Kontoname ascending. Name is passed as text to a dynamic LINQ OrderBy
    /// in HandleMoveNext, so it must name a member that can be resolved on AccountViewModel, or
    /// that ordering throws.
    /// </summary>
    private RendazoDataGridExtSortInfo _sortInfo = new RendazoDataGridExtSortInfo { Name = "Kontoname", SortDirection = System.ComponentModel.ListSortDirection.Ascending };
    private bool _showList;
    private bool _accountListEditBlocked;
    private bool _showWizardKontoProgressbar;
    private string _kontoProgressbar;
    private string _kontoOperationProgressbar;
    private bool _isEndless;
    private string _countInfo;
    private double _stepMaxWizardProgressbar;
    private double _stepWizardProgressbar;
    private bool _showStatus;
    private bool _changeAccessType;
    private AccountViewModel _changeAccount;
    private string _infoText;

    public SelectAccountViewModel(AccountSetupModel model)
    {
      _model = model;
			// The handlers only mirror event data into properties. They raise no other work, so
			// the model decides when progress and status appear.
			_model.StatusChanged += OnStatusChanged;
			_model.ProgressInfosChanged += OnProgressInfosChanged;
			_model.ProgressChanged += OnProgressChanged;
			_model.RuleProgressChanged += OnRuleProgressChanged;
			ItemsSource = new ObservableCollection<AccountViewModel>();
    }

		/// <summary>
		/// Rule progress updates the mode and the range but leaves the header and detail texts as
		/// they were.
		/// </summary>
		private void OnRuleProgressChanged(object sender, ProgressChangedBaseEventArgs e)
		{
			IsEndless = e.IsEndless;
			StepMaxWizardProgressbar = e.Max;
			StepWizardProgressbar = e.Current;
		}

		private void OnProgressChanged(object sender, ProgressChangedBaseEventArgs e)
    {
      StepWizardProgressbar = e.Current;
      // This event only carries Current, so Max comes from an earlier progress-info or rule event;
      // for example, Current 30 and Max 120 give "30 von 120 Umsatzdaten verarbeitet".
      KontoOperationProgressbar = StepWizardProgressbar + " von " + StepMaxWizardProgressbar + " Umsatzdaten verarbeitet";
    }

    private void OnProgressInfosChanged(object sender, ProgressInfoChangedEventArgs e)
    {
      // A new progress-info event makes the bar visible, replaces both texts and the range, and
      // clears CountInfo.
      ShowWizardKontoProgressbar = true;
      KontoProgressbar = e.Header;
      KontoOperationProgressbar = e.Details;
      IsEndless = e.IsEndless;
      StepWizardProgressbar = e.Current;
      StepMaxWizardProgressbar = e.Max;
      CountInfo = string.Empty;
    }

    private void OnStatusChanged(object sender, StatusChangedEventArgs e)
    {
      ShowStatus = true;
      // The image key is stored on the row view model that the event names, so only that row's
      // status icon changes.
      e.AccountViewModel.Status = e.ImageKey;
    }

    public ObservableCollection<AccountViewModel> ItemsSource { get; set; }

    public RendazoDataGridExtSortInfo SortInfo
    {
      get { return _sortInfo; }
      set
      {
        if (value != _sortInfo)
        {
          _sortInfo = value;
          OnPropertyChanged(property: "SortInfo");
        }
      }
    }

    public bool ShowList
    {
      get { return _showList; }
      set
      {
        // This setter raises PropertyChanged on every assignment, even when the value is
        // unchanged.
        _showList = value;
        OnPropertyChanged(property: "ShowList");
      }
    }

    public bool AccountListEditBlocked
    {
      get { return _accountListEditBlocked; }
      set
      {
        if (value != _accountListEditBlocked)
        {
          _accountListEditBlocked = value;
          OnPropertyChanged(property: "AccountListEditBlocked");
        }
      }
    }

    /// <summary>
    /// NoAccountsText and VisibleKontoTickerSelector are plain auto-properties that raise no change
    /// notification when set.
    /// </summary>
    public string NoAccountsText { get; set; }

    public bool VisibleKontoTickerSelector { get; set; }

    public bool ShowWizardKontoProgressbar
    {
      get { return _showWizardKontoProgressbar; }
      set
      {
        if (value != _showWizardKontoProgressbar)
        {
          _showWizardKontoProgressbar = value;
          OnPropertyChanged(property: "ShowWizardKontoProgressbar");
        }
      }
    }

    public string KontoProgressbar
    {
      get { return _kontoProgressbar; }
      set
      {
        if (value != _kontoProgressbar)
        {
          _kontoProgressbar = value;
          OnPropertyChanged(property: "KontoProgressbar");
        }
      }
    }

    public string KontoOperationProgressbar
    {
      get { return _kontoOperationProgressbar; }
      set
      {
        if (value != _kontoOperationProgressbar)
        {
          _kontoOperationProgressbar = value;
          OnPropertyChanged(property: "KontoOperationProgressbar");
        }
      }
    }

    public bool IsEndless
    {
      get { return _isEndless; }
      set
      {
        if (value != _isEndless)
        {
          _isEndless = value;
          OnPropertyChanged(property: "IsEndless");
        }
      }
    }

    public string CountInfo
    {
      get { return _countInfo; }
      set
      {
        if (value != _countInfo)
        {
          _countInfo = value;
          OnPropertyChanged(property: "CountInfo");
        }
      }
    }   
    
    public double StepMaxWizardProgressbar
    {
      get { return _stepMaxWizardProgressbar; }
      set
      {
        // This setter and StepWizardProgressbar notify on every set, without the equality check
        // the other setters use.
        _stepMaxWizardProgressbar = value;
        OnPropertyChanged(property: "StepMaxWizardProgressbar");
      }
    }

    public double StepWizardProgressbar
    {
      get { return _stepWizardProgressbar; }
      set
      {
        _stepWizardProgressbar = value;
        OnPropertyChanged(property: "StepWizardProgressbar");
      }
    }

    public bool ShowStatus
    {
      get { return _showStatus; }
      set
      {
        if (value != _showStatus)
        {
          _showStatus = value;
          OnPropertyChanged(property: "ShowStatus");
        }
      }
    }

    public bool ChangeAccessType
    {
      get { return _changeAccessType; }
      set
      {
        if (value != _changeAccessType)
        {
          _changeAccessType = value;
          OnPropertyChanged(property: "ChangeAccessType");
        }
      }
    }

    public AccountViewModel ChangeAccount
    {
      get { return _changeAccount; }
      set
      {
        if (value != _changeAccount)
        {
          _changeAccount = value;
          OnPropertyChanged(property: "ChangeAccount");
        }
      }
    }

    public string InfoText
    {
      get { return _infoText; }
      set
      {
        if (value != _infoText)
        {
          _infoText = value;
          OnPropertyChanged(property: "InfoText");
        }
      }
    }

    protected override void InitPageIntern()
    {
      // The step counter is raised as work proceeds, so the rethrown message reports the last step
      // reached.
      var position = 0;

			try
      {
        AccountListEditBlocked = false;
        position = 1;
        if (_model.CreatedContact != null)
        {
          position = 2;
					// The ticker selector shows only when the contact's access type ID differs
					// from 800 and the model allows the ticker for the contact's accounts. If
					// CreatedContact is null, the flag keeps its previous value.
					VisibleKontoTickerSelector = (_model.CreatedContact.AccessType.ID != 800) &&
                _model.IsKontotickerEnableForThisAccounts(_model.CreatedContact.Accounts);
        }

        position = 3;

        ChangeAccessType = _model.AccountToChange != null;

        position = 4;

        // Clearing first keeps a re-entered page from listing accounts twice.
        ItemsSource.Clear();

        position = 5;

        foreach (IAccount ltAccount in _model.GetContactAccounts())
        {
          // A null ProductName falls back to "PayPal" before the model builds the display name,
          // and no names to avoid are passed.
          string name = _model.HandleKontoname(ltAccount.ProductName ?? "PayPal", Enumerable.Empty<string>());
          position = 6;

          // The contact blob is copied onto each account before its balance request is made.
          ltAccount.ContactBLOB = _model.CreatedContact.Blob;

          var balanceResponse = _model.DoBalanceRequest(ltAccount);
          position = 7;
          // For the account type from GetLtAccountType(106), the displayed number comes from
          // GetPayPalKontonummer instead of AccountNumber.
          var responseAccountDetail = ltAccount.AccountType == AccountTypeFactory.GetLtAccountType(106) ? _model.GetPayPalKontonummer() : ltAccount.AccountNumber;

          position = 8;
          ItemsSource.Add(new AccountViewModel(ltAccount, name, balanceResponse, responseAccountDetail));
        }

        position = 9;

        // In normal setup one fixed text is used. In change mode the text depends on whether the
        // bank delivered any matching account.
        if (!ChangeAccessType)
        {
          InfoText = "Zu den eingegebenen Zugangsdaten wurden nachfolgende Konten von der Bank geliefert.";
        }
        else
        {
          if (ItemsSource.Any())
          {
            InfoText = @"Von der Bank wurden mehrere Konten mit dieser Kontonummer und Währung geliefert." + Environment.NewLine + "Bitte wählen Sie das richtige Konto aus:";
          }
          else
          {
            InfoText = "Von der Bank wurde kein Konto mit dieser Kontonummer und Währung geliefert";
          }
        }

        position = 10;

        // When the list is empty, NoAccountsText is chosen by whether the contact already has
        // accounts. A null model, contact or Accounts makes the comparison false and selects the
        // "no accounts returned" text.
        ShowList = ItemsSource.Any();
        if (ShowList == false)
        {
          position = 11;

          NoAccountsText = _model?.CreatedContact?.Accounts?.Count > 0
            ? "Sie haben bereits alle onlinefähigen Konten Ihrer Bank in " + LicenseService.ProduktConfig.ApplikationsName + " angelegt."
            : "Von der Bank wurden keine onlinefähigen Konten zu diesen Verbindungsdaten zurück geliefert.";

          position = 12;
        }
      }
      catch (Exception ex)
      {
        // Only the message survives, with the step appended without a space; for example, a
        // failure in the balance request yields "...At position6". The original exception type and
        // stack trace are not attached.
        throw new Exception(ex.Message + Environment.NewLine + "At position" + position);
      }
    }

    protected override object GetHelp()
    {
      // Question/answer pairs for the help panel are added in display order.
      var data = new System.Collections.Generic.Dictionary<string, string>();

      if (VisibleKontoTickerSelector)
      {
        data.Add(
          "Was macht der Kontoticker?",
          "Mit dem Kontoticker haben Sie die Möglichkeit Ihre Konten ganz bequem im Hintergrund abzufragen. Dies kann einerseits geschehen, "
          + "während Sie mit " + LicenseService.ProduktConfig.ApplikationsName + " arbeiten, oder aber auch Wunsch dauerhaft während Ihr Computer läuft. Sobald neue Umsätze "
          + "vorhanden sind, erscheinen diese dann automatisch in " + LicenseService.ProduktConfig.ApplikationsName + " und auf Wunsch können Sie sich sogar per E-Mail benachrichtigen lassen.");
      }

      // The second entry appears when an existing account has the selected bank's BLZ. A null Bank
      // compares against a null BLZ.
      if (_model.GetAccounts().Any(x => x.BLZ == _model.Bank?.BLZ))
      {
        data.Add("Warum sind nicht alle meine Konten in der Übersicht?",
          "Konten, die im Programm schon eingerichtet wurden oder mit dieser Version der Software nicht eingerichtet werden können, erscheinen nicht in der Übersicht und können nicht verändert werden.");
      }

      data.Add(
        "Wofür ist der Kontotyp wichtig und warum sollte ich ihn gegebenenfalls ändern?",
        "Ändern Sie den Kontotyp, wenn der angebotene Typ nicht dem Konto entspricht das Sie einrichten wollen. Der Kontotyp ist zum Beispiel für die Gruppierung auf den Startseiten relevant. Außerdem dient er u.a. dazu, Ihre persönlichen Auswertungen an die realen Bedingungen anzupassen.");

      return data;
    }

    /// <summary>
    /// In change mode a picked ChangeAccount is required. Otherwise an empty list passes, so the
    /// wizard can continue without accounts, and a non-empty list needs at least one checked row.
    /// </summary>
    protected override bool ValidatePageIntern()
    {
      if (ChangeAccessType)
      {
        if (ChangeAccount == null)
        {
          AddValidationError("Bitte wählen Sie ein Konto aus");
          return false;
        }

        return true;
      }

      if (!ItemsSource.Any())
      {
        return true;
      }

      if (!ItemsSource.Any(i=> i.IsChecked))
      {
        AddValidationError("Bitte wählen Sie ein Konto aus");
        return false;
      }

      return true;
    }

    public override void HandleMoveNext()
    {
      if (ChangeAccessType == false)
      {
        // This query is deferred; it is only evaluated by ToList after the ordering is applied.
        var item = ItemsSource.Where(i => i.IsChecked);

        try
        {
          // For example, Name "Kontoname" with Descending gives the expression "Kontoname DESC".
          string dir = SortInfo.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? "" : " DESC";
          item = item.AsQueryable().OrderBy(SortInfo.Name + dir);
        }
        catch (Exception ex)
        {
          DefaultLogging.Log(ex);
          // The exception is logged and then rethrown with its original stack, so the page does
          // not advance.
          throw;
        }

        // The checked accounts, materialized in grid order, replace the model's Accounts, and the
        // list is then blocked from editing.
        _model.Accounts = item.ToList();
        AccountListEditBlocked = true;
      }
      else
      {
        // ValidatePageIntern rejects a null ChangeAccount in change mode, so this dereference
        // relies on validation having passed.
        _model.SelectedChangeAccount = ChangeAccount.Account;
      }
  }
  }
}
