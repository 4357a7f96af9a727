/*
 * Shows a resizable bank list in a popup and returns the bank the user picked. ShowDialog builds
 * the popup with a stored window size, runs the view model and hands back SelectedBank only when
 * the dialog result is true. Each change of the search text restarts a 300 ms timer, and only its
 * tick filters the list over BLZ, BIC, bank name and place. Every new list moves the selection to
 * its first bank, and closing the dialog detaches the timer handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Windows;
using System.Windows.Threading;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.ExceptionHandling;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.Dialogs.BankenUebersichtDialog
{
  public class BankenUebersichtDialogViewModel : Base.BaseViewModel.DialogBaseViewModel
  {
    private readonly DispatcherTimer _searchTimer;

    public static PocoEntities.BankAusHB3 ShowDialog(bool showCommitButton)
    {
      var popupService = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>("Bankenuebersicht");
      // The closing action writes the window's actual size back to this manager, from which
      // GetWindowSize reads it when the popup opens.
      var sizeManager = new PopupSizeManager("Bankenuebersicht", 550, 450);
      var popupArgs = new PopupArgs("Bankenübersicht")
                      {
                        CanResize = true,
                        WindowSize = sizeManager.GetWindowSize(),
                        ClosingAction = x =>
                                        sizeManager.SetWindowSize(x.GetActualWindowSize())
                      };

      // Without a registered popup service no dialog is shown and null is returned.
      if (popupService == null)
        return null;
      using (var poVmToDisplay = new BankenUebersichtDialogViewModel(showCommitButton))
      {

        var showViewModelInDialog = popupService.ShowViewModelInDialog(poVmToDisplay, popupArgs);
        // SelectedBank is read inside the using block, before the view model is disposed.
        return (showViewModelInDialog == true) ? poVmToDisplay.SelectedBank : null;
      }
    }

    public IEnumerable<PocoEntities.BankAusHB3> Banken { get; set; }
    public bool ShowCommitButton { get; set; }

    private PocoEntities.BankAusHB3 _selectedBank;

    public PocoEntities.BankAusHB3 SelectedBank
    {
      get { return _selectedBank; }
      set
      {
        if (_selectedBank == value) return;

        _selectedBank = value;
        OnPropertyChanged(nameof(SelectedBank));
      }
    }

    private IEnumerable<PocoEntities.BankAusHB3> _displayedBanken;

    public IEnumerable<PocoEntities.BankAusHB3> DisplayedBanken
    {
      get { return _displayedBanken; }
      set
      {
        // For these sequences Equals compares references, so a new filter result always passes,
        // even if it holds the same banks.
        if (Equals(_displayedBanken, value)) return;

        _displayedBanken = value;
        // Enumerates the new sequence, which runs a filter query. An empty result clears the
        // selection.
        SelectedBank = _displayedBanken.FirstOrDefault();
        OnPropertyChanged(nameof(DisplayedBanken));
      }
    }

    private string _searchText;

    public string SearchText
    {
      get { return _searchText; }
      set
      {
        if (value == _searchText) return;

        // Each change restarts the interval, so FilterBanken runs once, 300 ms after the last
        // change, rather than on every character.
        if (!_searchTimer.IsEnabled)
          _searchTimer.Start();
        else
        {
          _searchTimer.Stop();
          _searchTimer.Start();
        }
        _searchText = value;
        OnPropertyChanged(null, nameof(SearchText));
      }
    }

    private readonly IEnumerable<ISearchableGridItem> _searchableGridItems;

    public BankenUebersichtDialogViewModel(bool showCommitButton)
    {
      _searchableGridItems = new List<ISearchableGridItem>
      {
        new GridSettingItem {IsVisible = true, PropertyName = nameof(PocoEntities.BankAusHB3.BLZString)},
        new GridSettingItem {IsVisible = true, PropertyName = nameof(PocoEntities.BankAusHB3.BIC)},
        new GridSettingItem {IsVisible = true, PropertyName = nameof(PocoEntities.BankAusHB3.Bankname)},
        new GridSettingItem {IsVisible = true, PropertyName = nameof(PocoEntities.BankAusHB3.Ort)}
      };

      ShowCommitButton = showCommitButton;
      Banken = BankenSet.Banken;
      // Starts with the full list shown and its first bank selected.
      DisplayedBanken = Banken;

      // The SearchText setter uses this timer, so it must exist before any search text is set.
      _searchTimer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(300)};
      _searchTimer.Tick += OnSearchTimer_Tick;
      _searchTimer.Stop();
    }

    private void OnSearchTimer_Tick(object sender, EventArgs e)
    {
      FilterBanken();
      // Stopping here makes each start of the timer fire exactly once.
      _searchTimer.Stop();
    }

    private void FilterBanken()
    {
      // A null or empty search restores the complete list.
      if (string.IsNullOrEmpty(SearchText))
      {
        DisplayedBanken = Banken;
        return;
      }

      var filter = SearchEngine.BuildSearchExpression<PocoEntities.BankAusHB3>(SearchText, _searchableGridItems);
      // The result is a deferred query over Banken, run again each time DisplayedBanken is
      // enumerated.
      var filteredItems = Banken.AsQueryable().Where(filter);
      DisplayedBanken = filteredItems;
    }

    public void ListDoubleClick(EventArgs args, object parameter)
    {
      // Without the commit button, a double click cannot accept the dialog.
      if (!ShowCommitButton) return;

      if (parameter is Window window)
      {
        // Accepts and closes the window, keeping the current SelectedBank as the choice.
        window.DialogResult = true;
        window.Close();
      }
    }

    public override void OnClosed(bool? result)
    {
      // Unhooking keeps a pending tick from filtering after the dialog has closed.
      if (_searchTimer != null)
        _searchTimer.Tick -= OnSearchTimer_Tick;

      base.OnClosed(result);
    }
  }
}
