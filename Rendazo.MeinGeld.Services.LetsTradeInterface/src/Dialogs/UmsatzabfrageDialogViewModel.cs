using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.ApplicationModel.Commands;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Waehrungen;
using Rendazo.MeinGeld.Services.PocoEntities.Wertpapiere;
using Rendazo.MeinGeld.Services.SharedUI;
using Rendazo.MeinGeld.Services.WaehrungsHelper;
using Rendazo.MeinGeld.Services.WertpapierHelper;

using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.Commands;


namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
  /// <summary>
  /// ViewModel for the UmsatzabfrageDialog.xaml
  /// </summary>
  /// <seealso cref="Rendazo.MeinGeld.Services.Base.BaseViewModel.DialogBaseViewModel" />
  public sealed class UmsatzabfrageDialogViewModel : DialogBaseViewModel
  {
    private IEnumerable<TempKonto> _displayedKontos;
    private GroupingMode _mode;
    private readonly MakeMultiKontoRequestParameter _parameter;

    /// <summary>
    /// Initializes a new instance of the <see cref="UmsatzabfrageDialogViewModel"/> class.
    /// </summary>
    /// <param name="parameter">The parameter.</param>
    public UmsatzabfrageDialogViewModel(MakeMultiKontoRequestParameter parameter)
    {
      // Cancel remains the result unless Ok or the online-center command replaces it, so closing
      // the window any other way reports Cancel.
      Result = AuftragsStandort.Cancel;
      _parameter = parameter;

      // UseStateForServices must be set before InitPossibleAccounts, because the service entries
      // read it to decide whether to restore their remembered checked state.
      UseStateForServices = parameter.UseStateForServices;
      // NurKonten must also be set before InitPossibleAccounts, which skips the service entries
      // when it is true.
      NurKonten = parameter.NurKonten;
      RegisterCommands();
      // A caller that passes its own preselection gets a one-off choice: the checked state is
      // written back only when no SelectedKonten were given.
      StoreSelection = parameter.SelectedKonten == null;
      // PossibleAccounts is filled here and InitContent reads it next; if filling fails, the
      // exception is only logged and PossibleAccounts stays null, so later calls that touch it
      // will throw.
      InitPossibleAccounts(parameter);
      InitContent();
    }

    /// <summary>
    /// Gets or sets a value indicating whether [store selection].
    /// </summary>
    public bool StoreSelection { get; set; }

    /// <summary>
    /// Gets or sets the result.
    /// </summary>
    /// <value>
    /// The result.
    /// </value>
    public AuftragsStandort Result { get; set; }

    /// <summary>
    /// Gets the selected kontos.
    /// </summary>
    /// <value>
    /// The selected kontos.
    /// </value>
    public IEnumerable<TempKonto> SelectedKontos { get; private set; }

    /// <summary>
    /// Gets the name of the dialog caption.
    /// </summary>
    /// <value>
    /// The name of the dialog caption.
    /// </value>
    public string DialogCaption { get; private set; }

    /// <summary>
    /// DisplayedKontos setzen
    /// </summary>
    public IEnumerable<TempKonto> DisplayedKontos
    {
      get => _displayedKontos;

      set
      {
        _displayedKontos = value;
        OnPropertyChanged(null, nameof(DisplayedKontos));
      }
    }

    /// <summary>
    /// Gets or sets the possible accounts.
    /// </summary>
    /// <value>
    /// The possible accounts.
    /// </value>
    private List<TempKonto> PossibleAccounts { get; set; }

    #region Commands

    /// <summary>
    /// Gets the select all accounts command.
    /// </summary>
    /// <value>The select all accounts command.</value>
    public DelegateCommand<object> SelectAllAccountsCommand { get; private set; }

    /// <summary>
    /// Gets the disable all accounts command.
    /// </summary>
    /// <value>The disable all accounts command.</value>
    public DelegateCommand<object> UnselectAllAccountsCommand { get; private set; }

    /// <summary>
    /// Gets the group by dashboard command.
    /// </summary>
    /// <value>The group by dashboard command.</value>
    public DelegateCommand<object> GroupByDashboardCommand { get; private set; }

    /// <summary>
    /// Gets the group by account type command.
    /// </summary>
    /// <value>The group by account type command.</value>
    public DelegateCommand<object> GroupByAccountTypeCommand { get; private set; }

    /// <summary>
    /// Gets the remove grouping mode command.
    /// </summary>
    /// <value>The remove grouping mode command.</value>
    public DelegateCommand<object> RemoveGroupingCommand { get; private set; }

    /// <summary>
    /// Gets or sets the Onlinecenter command.
    /// </summary>
    /// <value>
    /// The Onlinecenter command.
    /// </value>
    public DelegateCommandReplacement<object> OnlinecenterCommand { get; set; }

    /// <summary>
    /// Gets a value indicating whether [use state for services].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [use state for services]; otherwise, <c>false</c>.
    /// </value>
    public bool UseStateForServices { get; set; }

    /// <summary>
    /// Gets a value indicating whether [nur konten].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [nur konten]; otherwise, <c>false</c>.
    /// </value>
    public bool NurKonten { get; private set; }

    #endregion

    #region Group by ...

    /// <summary>
    /// Gets or sets the mode.
    /// </summary>
    /// <value>The mode.</value>
    public GroupingMode Mode
    {
      get => _mode;

      set
      {
        if (value != _mode)
        {
          _mode = value;
          OnPropertyChanged(null, nameof(Mode));
        }
      }
    }

    /// <summary>
    /// Gets or sets the mode set.
    /// </summary>
    /// <value>The mode set.</value>
    private GroupingMode ModeSet
    {
      // The grouping mode is stored as an int. Stored value 0 gives the default mode when nothing
      // is saved. A stored value outside the enum makes InitContent throw
      // ArgumentOutOfRangeException from the constructor.
      get => (GroupingMode)Config.GetIntProperty("Shell", "UmsatzabfrageGruppierung", 0);

      set => Config.SetProperty(Config.Scope.User, "Shell", "UmsatzabfrageGruppierung", (int)value);
    }

    private TempKonto SetDevisenAktualisierung()
    {
      if (!LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.OnlineCenter))
      {
        return null;
      }

      // With the setting that refreshes only held items, the exchange-rate service is offered only
      // when a currency cache resolves and reports at least one used currency.
      if (Configurations.Einstellungen.ProgrammEinstellungen.OnlineCenterRefreshOnlyHoldExchangesAndSecurities)
      {
        var cache = DataProviderContainer.Resolve<IWaehrungsCache>();
        if (cache == null || !cache.GetUsedCurrencies().Any())
        {
          return null;
        }
      }

      var helper = new WaehrungUtils();

      var konto = helper.CreateDummyDevisenKonto();
      var isChecked = false;
      // Without UseStateForServices, service entries always start unchecked, whatever choice was
      // saved before.
      if (UseStateForServices)
      {
        isChecked = Config.GetProperty("User", "DevisenAktAusfuehren", false);
      }

      return new TempKonto { Konto = konto, Name = konto.Kontoname, IsChecked = isChecked, IsCurrencyOrSecurityAccount = true };
    }

    private TempKonto SetWertpapiereAktualisierung()
    {
      if (!LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Wertpapierverwaltung))
      {
        return null;
      }

      // With the same setting, the security-price service needs both at least one security and at
      // least one account of type 501.
      if (Configurations.Einstellungen.ProgrammEinstellungen.OnlineCenterRefreshOnlyHoldExchangesAndSecurities)
      {
        var wertpapiere = DataProviderContainer.DefaultUnitOfWork.GetRepository<Wertpapier>().GetAll();
        var depotKonten = DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>().Where(k => k.KontotypID == 501);

        if (!wertpapiere.Any() || !depotKonten.Any())
        {
          return null;
        }
      }

      var helper = new WertpapierUtils();

      var konto = helper.CreateDummyWpKonto();
      var isChecked = false;
      if (UseStateForServices)
      {
        isChecked = Config.GetProperty("User", "KursAktAusfuehren", false);
      }

      return new TempKonto { Konto = konto, Name = konto.Kontoname, IsChecked = isChecked, IsCurrencyOrSecurityAccount = true };
    }
    #endregion

    #region DialogBaseViewModel members

    /// <summary>
    /// Called when ok can execute. True if at least one account is selected.
    /// </summary>
    /// <param name="arg">The window to be the owner of the dialog</param>
    /// <returns>
    /// True if at least one account is selected; otherwise false.
    /// </returns>
    public override bool Ok_CanExecute(Window arg)
    {
      return GetSelectedAccounts().Any();
    }

    /// <summary>
    /// Called when ok is executed.
    /// </summary>
    /// <param name="obj">The window to be the owner of the dialog.</param>
    public override void Ok_Execute(Window obj)
    {
      HandleOkayExecute();
      base.Ok_Execute(obj);
    }

    #endregion

    /// <summary>
    /// Handles the okay execute.
    /// </summary>
    public void HandleOkayExecute()
    {
      Result = AuftragsStandort.Bank;
      SelectedKontos = GetSelectedAccounts();

      // The selection is written back only when the caller gave no preselection, whereas the
      // online-center path below always writes it back.
      if (StoreSelection)
      {
        StoreSelectedAccounts();
      }
    }

    /// <summary>
    /// Called when [closed].
    /// Implementing classes can run actions before closing the dialog here.
    /// </summary>
    /// <param name="result">The result.</param>
    public override void OnClosed(bool? result)
    {
      // The grouping mode is stored on every close, including Cancel, so the last grouping used is
      // reopened next time.
      StoreMode();
      base.OnClosed(result);
    }

    /// <summary>
    /// Determines whether this instance [can select all accounts] the specified argument.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    ///   <c>true</c> if this instance [can select all accounts] the specified argument; otherwise, <c>false</c>.
    /// </returns>
    private bool CanSelectAllAccounts(object arg)
    {
      return PossibleAccounts.Any();
    }

    /// <summary>
    /// Selects all accounts.
    /// </summary>
    /// <param name="obj">The object.</param>
    private void SelectAllAccounts(object obj)
    {
      SelectUnSelectAccounts(true);
    }

    /// <summary>
    /// Determines whether this instance [can disable all accounts] the specified argument.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    ///   <c>true</c> if this instance [can disable all accounts] the specified argument; otherwise, <c>false</c>.
    /// </returns>
    private bool CanDisableAllAccounts(object arg)
    {
      return PossibleAccounts.Any();
    }

    /// <summary>
    /// Disables all accounts.
    /// </summary>
    /// <param name="obj">The object.</param>
    private void DisableAllAccounts(object obj)
    {
      SelectUnSelectAccounts(false);
    }

    #region Dashboard

    /// <summary>
    /// Determines whether this instance [can group by dashboard] the specified argument.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    ///   <c>true</c> if this instance [can group by dashboard] the specified argument; otherwise, <c>false</c>.
    /// </returns>
    private bool CanGroupByDashboard(object arg)
    {
      return PossibleAccounts.Any();
    }

    /// <summary>
    /// Groups the by dashboard.
    /// </summary>
    /// <param name="obj">The object.</param>
    private void GroupByDashboard(object obj)
    {
      try
      {
        // Parents are cleared first so that accounts left out of every new group don't keep a link
        // to a group from an earlier grouping.
        ResetParents();
        Mode = GroupingMode.Dashboard;

        var displayAccounts = new List<TempKonto>();
        var usedAccounts = new List<TempKonto>();

        CreateGroupsFromBlocks(GetStartseiten(), displayAccounts, usedAccounts);

        // Only the block groups are sorted by title; the two fallback groups added after this are
        // always last, in fixed order.
        displayAccounts = displayAccounts.OrderBy(p => p.Name).ToList();
        // Accounts that appear in no visible dashboard block fall back into two trailing groups.
        // Positive IDs go to "Sonstige Konten" and negative IDs go to "Dienste", so an account
        // with ID 0 appears in neither.
        var unusedAccounts = PossibleAccounts.Except(usedAccounts).ToList();

        var group = CreateGroup(unusedAccounts.Where(k => k.Konto.KontoID > 0).ToList(), "Sonstige Konten", null);
        if (group != null)
        {
          displayAccounts.Add(group);
        }

        group = CreateGroup(unusedAccounts.Where(k => k.Konto.KontoID < 0).ToList(), "Dienste", null);
        if (group != null)
        {
          displayAccounts.Add(group);
        }

        DisplayedKontos = displayAccounts;
      }
      catch (Exception)
      {
        // ignored
      }
    }

    /// <summary>
    /// Gets the startseiten.
    /// </summary>
    /// <returns>Liste mit Startseiten</returns>
    private List<Startseite> GetStartseiten()
    {
      return DataProviderContainer.DefaultUnitOfWork.GetRepository<Startseite>().GetAll().ToList();
    }

    /// <summary>
    /// Gets the blocks.
    /// </summary>
    /// <param name="startseite">The startseite.</param>
    /// <returns>Blöcke filtern.</returns>
    private IEnumerable<StartseitenBlock> GetBlocks(Startseite startseite)
    {
      // Only visible account and exchange blocks with a column of 0 or more are used. Blocks of
      // all start pages are combined.
      return startseite.StartseitenBloecke.Where(z =>
        (z.BlockTyp == (int)BlockType.AccountsBlock || z.BlockTyp == (int)BlockType.ExchangesBlock) && z.Visible &&
        z.Spalte >= 0).ToList();
    }

    /// <summary>
    /// Creates the groups from blocks.
    /// </summary>
    /// <param name="startseiten">The startseiten.</param>
    /// <param name="displayAccounts">The display accounts.</param>
    /// <param name="usedAccounts">The used accounts.</param>
    private void CreateGroupsFromBlocks(IEnumerable<Startseite> startseiten, List<TempKonto> displayAccounts, List<TempKonto> usedAccounts)
    {
      var blocks = new List<StartseitenBlock>();
      foreach (var startseite in startseiten)
      {
        blocks.AddRange(GetBlocks(startseite));
      }

      foreach (var block in blocks)
      {
        var settings = new AccountBlockSettings();
        settings.DeserializeSettings(block.Einstellungen);
        var ids = IdHelper.GetIdsFromString(settings.KontoIds);
        // An account listed in several blocks is added as a child of each block group. Its Parent
        // ends up as the last group that took it, and it is recorded in usedAccounts more than
        // once.
        var temp = PossibleAccounts.Where(k => ids.Contains(k.Konto.KontoID)).ToList();
        // Exchange blocks keep only accounts of type 601; account blocks keep every other type, so
        // a 601 account listed in an account block is dropped from that group.
        if (block.BlockTypeEnum == BlockType.ExchangesBlock)
        {
          temp = temp.Where(k => k.Konto.KontotypID == 601).ToList();
        }
        else
        {
          temp = temp.Where(k => k.Konto.KontotypID != 601).ToList();
        }

        var group = CreateGroup(temp, block.Titel, usedAccounts);
        if (group != null)
        {
          displayAccounts.Add(group);
        }
      }
    }

    private TempKonto CreateGroup(List<TempKonto> konten, string name, List<TempKonto> usedAccounts)
    {
      // An empty list gives no group at all, so blocks with nothing to show are hidden.
      if (konten.Any() == false)
      {
        return null;
      }

      var parent = new TempKonto { Name = name, IsExpanded = true, Children = new List<HierarchicalCheckableBaseItem>() };
      foreach (var konto in konten)
      {
        parent.Children.Add(konto);
        konto.Parent = parent;
        // usedAccounts is null for the fallback and account-type groups, which do not need to be
        // tracked.
        usedAccounts?.Add(konto);
      }

      SetParentChecked(parent);

      return parent;
    }

    private void ResetParents()
    {
      foreach (var temp in PossibleAccounts)
      {
        temp.Parent = null;
      }
    }

    /// <summary>
    /// Sets the parent checked.
    /// </summary>
    /// <param name="parent">The parent.</param>
    private void SetParentChecked(TempKonto parent)
    {
      // A parent is checked when all children are checked, unchecked when none are, and
      // indeterminate (null) when the children are mixed. For example, two children that are true
      // and false give null.
      if (parent.Children.All(a => a.IsChecked == true))
      {
        parent.IsChecked = true;
        return;
      }

      if (parent.Children.All(a => a.IsChecked == false))
      {
        parent.IsChecked = false;
        return;
      }

      parent.IsChecked = null;
    }
    #endregion

    #region AccountType

    /// <summary>
    /// Determines whether this instance [can group by account type] the specified argument.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    ///   <c>true</c> if this instance [can group by account type] the specified argument; otherwise, <c>false</c>.
    /// </returns>
    private bool CanGroupByAccountType(object arg)
    {
      return PossibleAccounts.Any();
    }

    /// <summary>
    /// Groups the by account type.
    /// </summary>
    /// <param name="obj">The object.</param>
    private void GroupByAccountType(object obj)
    {
      try
      {
        ResetParents();
        Mode = GroupingMode.AccountType;
        var accountTypes = PossibleAccounts.GroupBy(a => a.Konto.Kontotyp).ToList();
        var temp = new List<TempKonto>();
        TempKonto serviceGroup = null;
        foreach (var accountType in accountTypes)
        {
          // A null Kontotyp marks the service entries, so they are named "Dienste" instead of a
          // type name.
          var name = accountType.Key == null ? "Dienste" : accountType.Key.Bezeichnung;

          var group = CreateGroup(accountType.ToList(), name, null);

          if (group != null)
          {
            if (accountType.Key == null)
            {
              serviceGroup = group;
            }

            temp.Add(group);
          }
        }

        // After sorting by name, the "Dienste" group is moved to the end so the services stay
        // last, wherever the name would sort.
        temp = temp.OrderBy(p => p.Name).ToList();
        if (serviceGroup != null)
        {
          temp.Remove(serviceGroup);
          temp.Add(serviceGroup);
        }

        DisplayedKontos = temp;
      }
      catch (Exception)
      {
        // ignored
      }
    }
    #endregion

    #region RemoveGrouping

    /// <summary>
    /// Determines whether this instance [can remove grouping] the specified argument.
    /// </summary>
    /// <param name="arg">The argument.</param>
    /// <returns>
    ///   <c>true</c> if this instance [can remove grouping] the specified argument; otherwise, <c>false</c>.
    /// </returns>
    private bool CanRemoveGrouping(object arg)
    {
      return PossibleAccounts.Any();
    }

    /// <summary>
    /// Removes the grouping.
    /// </summary>
    /// <param name="obj">The object.</param>
    private void RemoveGrouping(object obj)
    {
      ResetParents();
      Mode = GroupingMode.None;
      // Without grouping, the flat PossibleAccounts list itself is shown, and the same item
      // objects are used by every mode.
      DisplayedKontos = PossibleAccounts;
    }

    #endregion

    /// <summary>
    /// Gets the stored kontos.
    /// </summary>
    /// <returns>Liste mit KontoIds.</returns>
    private IEnumerable<int> GetStoredKontoIds()
    {
      if (string.IsNullOrEmpty(_parameter.RestoreConfigString))
      {
        return null;
      }

      var list = Config.GetStringProperty(nameof(UmsatzabfrageDialogViewModel), _parameter.RestoreConfigString, string.Empty);
      return IdHelper.GetIdsFromString(list);
    }

    /// <summary>
    /// Stores the konto ids.
    /// </summary>
    /// <param name="accounts">The accounts.</param>
    private void StoreKontoIds(IEnumerable<TempKonto> accounts)
    {
      if (string.IsNullOrEmpty(_parameter.RestoreConfigString))
      {
        return;
      }

      // Only entries whose IsChecked is exactly true are stored; indeterminate counts as
      // unchecked.
      var list = IdHelper.GetIdString(accounts.Where(t => t.IsChecked == true).Select(t => t.Konto.KontoID));
      Config.SetProperty(Config.Scope.User, nameof(UmsatzabfrageDialogViewModel), _parameter.RestoreConfigString, list);
    }

    /// <summary>
    /// Initializes the possible accounts.
    /// </summary>
    /// <param name="parameter">The parameter.</param>
    private void InitPossibleAccounts(MakeMultiKontoRequestParameter parameter)
    {
      try
      {
        // An empty TransactionTypes array means no restriction, so both refresh services are
        // offered. Passing only MakeDkaRequest, for example, offers the exchange-rate service but
        // not the security-price service.
        var refreshDKA = parameter.TransactionTypes.Length == 0 || parameter.TransactionTypes.Contains(TransactionType.MakeDkaRequest);
        var refreshWKA = parameter.TransactionTypes.Length == 0 || parameter.TransactionTypes.Contains(TransactionType.MakeWkaRequest);

        var selectedKonten = parameter.SelectedKonten?.ToList();
        var storedKontoIds = GetStoredKontoIds();

        var alleKonten = DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>().Where(k => k.OnlineZugang != 0 && k.KontoAktiv == true).ToList();
        if (parameter.MakeBestandsabfrage)
        {
          // A holdings query (Bestandsabfrage) leaves out depot and points accounts before any
          // checked state is worked out.
          alleKonten = alleKonten.Where(k => !k.IsDepot && !k.IsPunktekonto).ToList();
        }
        var possibleAccounts = new List<TempKonto>();
        foreach (var konto in alleKonten.OrderBy(k => k.HBCIName))
        {
          var isChecked = false;

          // Checked-state precedence: an explicit caller selection wins; otherwise the IDs stored
          // under RestoreConfigString are used; otherwise each account's own Aktualisieren flag is
          // used.
          if (selectedKonten != null)
          {
            if (selectedKonten.Any(k => k.KontoID == konto.KontoID))
            {
              isChecked = true;
            }
          }
          else
          {
            // With RestoreSelectionFromConfig set but no stored list, because RestoreConfigString
            // is empty, the code falls back to Aktualisieren and does not leave everything
            // unchecked.
            if (parameter.RestoreSelectionFromConfig && storedKontoIds != null)
            {
              if (storedKontoIds.Contains(konto.KontoID))
              {
                isChecked = true;
              }
            }
            else
            {
              isChecked = konto.Aktualisieren;
            }
          }

          // Real accounts come from the database with their own KontoIDs. The service entries
          // appended later use the negative IDs that grouping treats as "Dienste".
          possibleAccounts.Add(new TempKonto { Konto = konto, Name = konto.Kontoname, IsChecked = isChecked });
        }

        // Sorted by display name after the earlier HBCIName ordering, so the name order decides
        // what the user sees. The service entries added afterwards always stay at the end.
        possibleAccounts = possibleAccounts.OrderBy(k => k.Name).ToList();
        // The count is taken before the service entries are added, so comparing it with the final
        // count shows whether any service entry was appended.
        var count = possibleAccounts.Count;

        if (!NurKonten)
        {
          InitDienste(possibleAccounts, refreshDKA, refreshWKA);
        }

        // If there are no real accounts, the caption depends only on the service entries. A single
        // service entry lends its own name to the caption, and two entries give
        // "Kursaktualisierung".
        if (count == 0)
        {
          if (possibleAccounts.Any(k => k.Konto.KontoID == MeinGeldKonstanten.WERTPAPIERE_FAKEACCOUNT_ID || k.Konto.KontoID == MeinGeldKonstanten.DEVISEN_FAKEACCOUNT_ID))
          {
            DialogCaption = possibleAccounts.Count == 1 ? possibleAccounts.First().Name : "Kursaktualisierung";
          }
          else
          {
            DialogCaption = "Kontenaktualisierung";
          }
        }
        else if (count == possibleAccounts.Count)
        {
          DialogCaption = "Kontenaktualisierung";
        }
        else
        {
          DialogCaption = "Konten- & Depotaktualisierung";
        }

        PossibleAccounts = possibleAccounts;
      }
      catch (Exception e)
      {
        DefaultLogging.Log(e);
      }
    }

    /// <summary>
    /// Initialisiert die Aktualisierungs Button Dienste.
    /// </summary>
    /// <param name="possibleAccounts">The possible accounts.</param>
    /// <param name="includeDka">if set to <c>true</c> [include dka].</param>
    /// <param name="includeWka">if set to <c>true</c> [include wka].</param>
    private void InitDienste(ICollection<TempKonto> possibleAccounts, bool includeDka, bool includeWka)
    {
      // The order here is exchange rates, then securities, then interest terms, and that is the
      // order the entries appear in when grouping is off.
      if (includeDka)
      {
        var tempKonto = SetDevisenAktualisierung();
        if (tempKonto != null)
        {
          possibleAccounts.Add(tempKonto);
        }
      }

      if (includeWka)
      {
        var tempKonto = SetWertpapiereAktualisierung();
        if (tempKonto != null)
        {
          possibleAccounts.Add(tempKonto);
        }
      }

      var zinsKonto = SetZinsKonditionen();
      if (zinsKonto != null)
      {
        possibleAccounts.Add(zinsKonto);
      }
    }

    private TempKonto SetZinsKonditionen()
    {
      // This method returns null in both branches, so no interest-terms entry is ever added.
      return LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Sparplanverwaltung) == false ? null : null;
    }

    /// <summary>
    /// Stores the selected accounts.
    /// </summary>
    private void StoreSelectedAccounts()
    {
      // A remembered selection goes into the config under RestoreConfigString and leaves the
      // accounts' Aktualisieren flags untouched. Otherwise each account's flag is updated, and the
      // two services get their own user settings.
      if (_parameter.RestoreSelectionFromConfig)
      {
        StoreKontoIds(PossibleAccounts);
        return;
      }

      foreach (var k in PossibleAccounts)
      {
        // This only sets the in-memory Konto; nothing here saves it.
        k.Konto.Aktualisieren = k.IsChecked.GetValueOrDefault();
        if (k.Konto.KontoID == MeinGeldKonstanten.DEVISEN_FAKEACCOUNT_ID)
        {
          Config.SetProperty(Config.Scope.User, "User", "DevisenAktAusfuehren", k.IsChecked.GetValueOrDefault());
        }

        if (k.Konto.KontoID == MeinGeldKonstanten.WERTPAPIERE_FAKEACCOUNT_ID)
        {
          Config.SetProperty(Config.Scope.User, "User", "KursAktAusfuehren", k.IsChecked.GetValueOrDefault());
        }
      }
    }

    /// <summary>
    /// Registers the commands.
    /// </summary>
    private void RegisterCommands()
    {
      SelectAllAccountsCommand = new DelegateCommand<object>(SelectAllAccounts, CanSelectAllAccounts);
      UnselectAllAccountsCommand = new DelegateCommand<object>(DisableAllAccounts, CanDisableAllAccounts);
      GroupByDashboardCommand = new DelegateCommand<object>(GroupByDashboard, CanGroupByDashboard);
      GroupByAccountTypeCommand = new DelegateCommand<object>(GroupByAccountType, CanGroupByAccountType);
      RemoveGroupingCommand = new DelegateCommand<object>(RemoveGrouping, CanRemoveGrouping);
      OnlinecenterCommand = new DelegateCommandReplacement<object>(SaveInOnlinecenter, CanSaveInOnlinecenter);
    }

    private bool CanSaveInOnlinecenter(object arg)
    {
      return GetSelectedAccounts().Any();
    }

    private void SaveInOnlinecenter(object obj)
    {
      // The command can still be invoked without its CanExecute check, so the check is repeated
      // before the result changes.
      if (!CanSaveInOnlinecenter(obj))
      {
        return;
      }

      Result = AuftragsStandort.Onlinecenter;
      SelectedKontos = GetSelectedAccounts();
      StoreSelectedAccounts();
      StoreMode();
      // This calls the base Ok directly, which skips HandleOkayExecute so the result stays
      // Onlinecenter and is not overwritten with Bank.
      base.Ok_Execute(obj as Window);
    }

    private void StoreMode()
    {
      ModeSet = Mode;
    }

    private void SelectUnSelectAccounts(bool state)
    {
      foreach (var k in PossibleAccounts)
      {
        k.IsChecked = state;
      }

      // DisplayedKontos is set too, so that in grouped mode the group parents also switch, not
      // only the leaf accounts.
      foreach (var k in DisplayedKontos)
      {
        k.IsChecked = state;
      }
    }

    private void InitContent()
    {
      ResetParents();
      Mode = ModeSet;

      switch (Mode)
      {
        case GroupingMode.None:
          DisplayedKontos = PossibleAccounts;
          break;
        case GroupingMode.Dashboard:
          GroupByDashboard(null);
          break;
        case GroupingMode.AccountType:
          GroupByAccountType(null);
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private IEnumerable<TempKonto> GetSelectedAccounts()
    {
      return PossibleAccounts.Where(k => k.IsChecked == true).OrderBy(k => k.Konto.KontaktID);
    }
  }
}
