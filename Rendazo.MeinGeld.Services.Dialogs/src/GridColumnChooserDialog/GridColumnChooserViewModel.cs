/*
 * Runs a modal dialog where the user picks which grid columns are shown and in what order. Each
 * item's IsVisible and DisplayIndex are first copied into TempIsVisible and TempDisplayIndex, and
 * every edit works only on those temp fields. After each change, SetCollections rebuilds
 * SortedGridItems (enabled items ordered by TempDisplayIndex) and splits it into VisibleItems and
 * NotVisibleItems. The move, add and remove handlers act on the two selection properties rather
 * than on command parameters. Ok_Execute is the only shown code that writes the temp values back
 * to IsVisible and DisplayIndex.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Microsoft.Practices.Prism.Commands;
using Rendazo.Utils.Classes;


namespace Rendazo.MeinGeld.Services.Dialogs.GridColumnChooserDialog
{
    public class GridColumnChooserViewModel : DialogBaseViewModel
    {
        #region Fields

        /// <summary>
        /// The view model's own list, built from the constructor's items. Removing from it leaves
        /// the caller's collection unchanged, but the item objects are shared, so property writes
        /// reach the caller.
        /// </summary>
        private readonly List<CustomizableBaseItem> _gridSettingsItems;
        private bool _useForAllAccounts;
        private bool _useForAllAccountsVisible;
        private bool _useForAllReports;
        private bool _useForAllReportsVisible;

        private bool _canChangeRowHeight;
        private bool _isSplitOptionAvailable;

        private bool _showSplits;

        private RowHeightMode _rowHeightMode;

        private int _rowHeight;

        /// <summary>
        /// Rebuilt by SetCollections from enabled items only, ordered by TempDisplayIndex; MoveUp
        /// and MoveDown rely on this order.
        /// </summary>
        private List<CustomizableBaseItem> _sortedGridItems;
        /// <summary>
        /// Both lists are replaced on every SetCollections call. A selected item stays selectable
        /// after a rebuild because the new lists hold the same objects.
        /// </summary>
        private List<CustomizableBaseItem> _notVisibleItems;
        private List<CustomizableBaseItem> _visibleItems;

        private CustomizableBaseItem _selectedVisibleItem;
        private CustomizableBaseItem _selectedNotVisibleItem;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Shows the dialog through the popup service registered under the name
        /// GridColumnChooserDialog and returns true only for a true dialog result. Any exception,
        /// including one from resolving the service, is logged and yields false. It uses the
        /// one-argument constructor, so the row height and split options stay off, and the view
        /// model is disposed after ShowViewModelInDialog returns.
        /// </summary>
        public static bool ShowDialog(IEnumerable<CustomizableBaseItem> items)
        {
            bool isOk;

            try
            {
                var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>()
                    .Resolve<IPopupService>("GridColumnChooserDialog");

                var popupArgs = new PopupArgs("Ansicht anpassen") { CanResize = false };

                using (var vm = new GridColumnChooserViewModel(items))
                {
                    // The == true comparison turns a null dialog result into false.
                    isOk = popupService.ShowViewModelInDialog(vm, popupArgs) == true;
                }
                
            }
            catch (System.Exception exception)
            {
                DefaultLogging.Log(exception);
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// SetTempValues must run before SetCollections, because the lists are filtered and sorted
        /// by the temp fields. The first hidden column is preselected so adding works without a
        /// click; with no hidden columns the selection stays null and Hinzufuegen returns early.
        /// </summary>
        public GridColumnChooserViewModel(IEnumerable<CustomizableBaseItem> items)
        {
            _gridSettingsItems = items.ToList();
            SetTempValues(_gridSettingsItems);
            this.SetCollections();

            if (this.NotVisibleItems.Count > 0)
            {
                this.SelectedNotVisibleItem = this.NotVisibleItems.First();
            }

            this.RegisterCommands();
        }

        public GridColumnChooserViewModel(IEnumerable<CustomizableBaseItem> items, bool canChangeRowHeight)
            : this(items, canChangeRowHeight, false)
        {
        }

        /// <summary>
        /// Chains to the one-argument constructor first, so the lists are built before these flags
        /// are set. The split option needs both the caller's flag and the BankAccountSplits license
        /// feature.
        /// </summary>
        public GridColumnChooserViewModel(IEnumerable<CustomizableBaseItem> items, bool canChangeRowHeight, bool isSplitOptionAvailable)
            : this(items)
        {
            this.CanChangeRowHeight = canChangeRowHeight;
            this.IsSplitOptionAvailable = isSplitOptionAvailable && LicenseService.ProduktConfig.Features.IsAllowed(BookingFeatures.BankAccountSplits);
        }

        #endregion Constructors


        #region Public Properties

        public bool ShowDocumentOptions { get; set; }

        public bool ForAllFolders { get; set; }

        public bool ForAllSubFolders { get; set; }

        /// <summary>
        /// Raises a change only when the value actually differs; the three UseForAll properties
        /// below behave the same way.
        /// </summary>
        public bool UseForAllAccounts
        {
            get
            {
                return this._useForAllAccounts;
            }
            set
            {
                if (value != this._useForAllAccounts)
                {
                    this._useForAllAccounts = value;
                    this.OnPropertyChanged(null, "UseForAllAccounts");
                }
            }
        }

        public bool UseForAllAccountsVisible
        {
            get
            {
                return this._useForAllAccountsVisible;
            }
            set
            {
                if (value != this._useForAllAccountsVisible)
                {
                    this._useForAllAccountsVisible = value;
                    this.OnPropertyChanged(null, "UseForAllAccountsVisible");
                }
            }
        }

        public bool UseForAllReports
        {
            get
            {
                return this._useForAllReports;
            }
            set
            {
                if (value != this._useForAllReports)
                {
                    this._useForAllReports = value;
                    this.OnPropertyChanged(null, "UseForAllReports");
                }
            }
        }

        public bool UseForAllReportsVisible
        {
            get
            {
                return this._useForAllReportsVisible;
            }
            set
            {
                if (value != this._useForAllReportsVisible)
                {
                    this._useForAllReportsVisible = value;
                    this.OnPropertyChanged(null, "UseForAllReportsVisible");
                }
            }
        }

        /// <summary>
        /// Unlike the UseForAll properties, this setter and the ones below through
        /// SelectedVisibleItem raise a change on every assignment, even when the value is the same.
        /// </summary>
        public bool CanChangeRowHeight
        {
            get { return this._canChangeRowHeight; }
            set
            {
                this._canChangeRowHeight = value;
                this.OnPropertyChanged(null, "CanChangeRowHeight");
            }
        }

        public bool IsSplitOptionAvailable
        {
            get { return this._isSplitOptionAvailable; }
            set
            {
                this._isSplitOptionAvailable = value;
                this.OnPropertyChanged(null, "IsSplitOptionAvailable");
            }
        }

        public bool ShowSplits
        {
            get { return this._showSplits; }
            set
            {
                this._showSplits = value;
                this.OnPropertyChanged(null, "ShowSplits");
            }
        }

        public RowHeightMode RowHeightMode
        {
            get { return this._rowHeightMode; }
            set
            {
                this._rowHeightMode = value;
                this.OnPropertyChanged(null, "RowHeightMode");
            }
        }

        public int RowHeight
        {
            get { return this._rowHeight; }
            set
            {
                this._rowHeight = value;
                this.OnPropertyChanged(null, "RowHeight");
            }
        }

        public List<CustomizableBaseItem> SortedGridItems
        {
            get
            {
                return this._sortedGridItems;
            }
            set
            {
                this._sortedGridItems = value;
                this.OnPropertyChanged(null, "SortedGridItems");
            }
        }

        public List<CustomizableBaseItem> NotVisibleItems
        {
            get
            {
                return this._notVisibleItems;
            }
            set
            {
                this._notVisibleItems = value;
                this.OnPropertyChanged(null, "NotVisibleItems");
            }
        }

        public List<CustomizableBaseItem> VisibleItems
        {
            get
            {
                return this._visibleItems;
            }
            set
            {
                this._visibleItems = value;
                this.OnPropertyChanged(null, "VisibleItems");
            }
        }

        public CustomizableBaseItem SelectedVisibleItem
        {
            get
            {
                return this._selectedVisibleItem;
            }
            set
            {
                this._selectedVisibleItem = value;
                this.OnPropertyChanged(null, "SelectedVisibleItem");
            }
        }

        /// <summary>
        /// Raises a change only when a different item is set, unlike SelectedVisibleItem.
        /// </summary>
        public CustomizableBaseItem SelectedNotVisibleItem
        {
            get
            {
                return this._selectedNotVisibleItem;
            }
            set
            {
                if (value != this._selectedNotVisibleItem)
                {
                    this._selectedNotVisibleItem = value;
                    this.OnPropertyChanged(null, "SelectedNotVisibleItem");
                }
            }
        }

        /// <summary>
        /// All four commands ignore their parameter and act on SelectedVisibleItem or
        /// SelectedNotVisibleItem.
        /// </summary>
        public DelegateCommand<CustomizableBaseItem> NachObenCommand { get; set; }

        public DelegateCommand<CustomizableBaseItem> NachUntenCommand { get; set; }

        public DelegateCommand<CustomizableBaseItem> HinzufuegenCommand { get; set; }

        public DelegateCommand<CustomizableBaseItem> EntfernenCommand { get; set; }

        #endregion

        #region Methods

        private void RegisterCommands()
        {
            this.NachObenCommand = new DelegateCommand<CustomizableBaseItem>(this.NachOben);
            this.NachUntenCommand = new DelegateCommand<CustomizableBaseItem>(this.NachUnten);
            this.HinzufuegenCommand = new DelegateCommand<CustomizableBaseItem>(this.Hinzufuegen);
            this.EntfernenCommand = new DelegateCommand<CustomizableBaseItem>(this.Entfernen);
        }

        /// <summary>
        /// Rebuilds the three lists from _gridSettingsItems, and disabled items appear in none of
        /// them. Because VisibleItems and NotVisibleItems are taken from SortedGridItems, they keep
        /// the TempDisplayIndex order.
        /// </summary>
        private void SetCollections()
        {
            this.SortedGridItems = this._gridSettingsItems.Where(i => i.IsEnable).OrderBy(i => i.TempDisplayIndex).ToList();

            var notVisibleItems = this.SortedGridItems.Where(i => i.IsEnable && !i.TempIsVisible).ToList();
            var visibleItems = this.SortedGridItems.Where(i => i.TempIsVisible).ToList();

            // The previous lists are emptied before they are replaced, so anything still holding
            // them sees them empty. The null-conditional covers the first call from the
            // constructor, when both are still null.
            this.VisibleItems?.Clear();
            this.VisibleItems = visibleItems;
            this.NotVisibleItems?.Clear();
            this.NotVisibleItems = notVisibleItems;
        }

        /// <summary>
        /// Picks the item to select after a list has shrunk. It scans from index onward for the
        /// first item whose TempIsVisible equals state, and otherwise falls back to the last such
        /// item, or null if there is none. Example: adding C (index 2) from hidden [A, B, C] leaves
        /// [A, B]; index 2 is past the end, so B is chosen. Adding B (index 1) leaves [A, C], and C
        /// is chosen.
        /// </summary>
        private CustomizableBaseItem GetNextItem(List<CustomizableBaseItem> items, int index, bool state)
        {
            if ((index + 1) <= items.Count)
            {
                for (var i = index; i < items.Count; i++)
                {
                    if (items[i].TempIsVisible == state)
                    {
                        return items[i];
                    }
                }
            }
            return items.LastOrDefault(i => i.TempIsVisible == state);
        }

        /// <summary>
        /// Copies the temp values back to IsVisible and DisplayIndex for every item, enabled or
        /// not, in ascending TempDisplayIndex order. Items the dialog never touched get back their
        /// own starting values.
        /// </summary>
        private static void ResetTempValues(IEnumerable<CustomizableBaseItem> gridSettingsItems)
        {
            var items = gridSettingsItems.OrderBy(g => g.TempDisplayIndex);
            foreach (var gridSettingsItem in items)
            {
                gridSettingsItem.IsVisible = gridSettingsItem.TempIsVisible;
                gridSettingsItem.DisplayIndex = gridSettingsItem.TempDisplayIndex;
            }
        }

        /// <summary>
        /// Starts the working copy; the dialog edits only these temp fields until OK.
        /// </summary>
        private static void SetTempValues(IEnumerable<CustomizableBaseItem> items)
        {
            foreach (var customizableBaseItem in items)
            {
                customizableBaseItem.TempIsVisible = customizableBaseItem.IsVisible;
                customizableBaseItem.TempDisplayIndex = customizableBaseItem.DisplayIndex;
            }
        }

        /// <summary>
        /// Moves the selected item in front of the nearest visible item above it in items, which
        /// must be ordered by TempDisplayIndex. The selected item takes that item's index, and
        /// every item from it down to just above the selected one shifts up by one, so hidden items
        /// in between move too. Example: A0 visible, B1 hidden, C2 selected gives C0, A1, B2.
        /// Nothing changes if no visible item lies above, if the selected item is not in the list,
        /// or if the found item's index is -1.
        /// </summary>
        private static void MoveUp(List<CustomizableBaseItem> items, CustomizableBaseItem selectedItem)
        {
            var selectedItemIndex = items.IndexOf(selectedItem);
            CustomizableBaseItem previousVisibleItem = null;
            if (selectedItemIndex > 0)
            {
                for (var i = selectedItemIndex; i >= 0; i--)
                {
                    if (i - 1 < 0)
                    {
                        break;
                    }
                    if (items[i - 1].TempIsVisible)
                    {
                        previousVisibleItem = items[i - 1];
                        break;
                    }
                }
            }

            if (previousVisibleItem == null)
            {
                return;
            }
            if (previousVisibleItem.TempDisplayIndex == -1)
            {
                return;
            }

            selectedItem.TempDisplayIndex = previousVisibleItem.TempDisplayIndex;
            var max = items.IndexOf(selectedItem) - 1;
            var min = items.IndexOf(previousVisibleItem);

            for (var i = min; i <= max; i++)
            {
                items[i].TempDisplayIndex = items[i].TempDisplayIndex + 1;
            }
        }

        /// <summary>
        /// Mirror of MoveUp: the selected item takes the TempDisplayIndex of the nearest visible
        /// item below it, and every item from just below the selected one through that item shifts
        /// down by one. Example: A0 selected, B1 hidden, C2 visible gives B0, C1, A2, so among the
        /// visible columns C now comes before A. Nothing changes if no visible item lies below or
        /// if its index is -1.
        /// </summary>
        private static void MoveDown(List<CustomizableBaseItem> items, CustomizableBaseItem selectedItem)
        {
            var selectedItemIndex = items.IndexOf(selectedItem);
            CustomizableBaseItem nextVisibleItem = null;
            if (selectedItemIndex < items.Count - 1)
            {
                for (var i = selectedItemIndex; i < items.Count - 1; i++)
                {
                    if (i + 1 > items.Count)
                    {
                        return;
                    }
                    if (items[i + 1].TempIsVisible)
                    {
                        nextVisibleItem = items[i + 1];
                        break;
                    }
                }
            }
            if (nextVisibleItem == null)
            {
                return;
            }
            if (nextVisibleItem.TempDisplayIndex == -1)
            {
                return;
            }
            selectedItem.TempDisplayIndex = nextVisibleItem.TempDisplayIndex;
            var min = items.IndexOf(selectedItem) + 1;
            var max = items.IndexOf(nextVisibleItem);

            for (var i = min; i <= max; i++)
            {
                items[i].TempDisplayIndex = items[i].TempDisplayIndex - 1;
            }
        }

        /// <summary>
        /// Applies the edit. For each visible item flagged IsTemp, the first item in
        /// _gridSettingsItems with the same Header gets its TempIsVisible. Then every temp value is
        /// written back, and IsTemp items are dropped from SortedGridItems only, before the base
        /// class handles the OK.
        /// </summary>
        public override void Ok_Execute(Window obj)
        {
            var checkedItems = this.VisibleItems.Where(i => i.IsTemp);
            foreach (var customizableBaseItem in checkedItems)
            {
                var visibleItem = customizableBaseItem;
                var realItem =
                    this._gridSettingsItems.FirstOrDefault(i => i.Header == visibleItem.Header);
                if (realItem != null)
                {
                    realItem.TempIsVisible = customizableBaseItem.TempIsVisible;
                }
            }

            ResetTempValues(this._gridSettingsItems);
            foreach (var baseItem in this._gridSettingsItems.ToList())
            {
                if (baseItem.IsTemp)
                {
                    this.SortedGridItems.Remove(baseItem);
                }
            }

            base.Ok_Execute(obj);
        }

        #endregion


        #region events

        /// <summary>
        /// View event hooks that run the same add and remove logic as the commands; the event
        /// arguments are ignored.
        /// </summary>
        public void OnAddItem(System.EventArgs args, object parameter)
        {
            Hinzufuegen(null);
        }

        public void OnRemoveItem(System.EventArgs args, object parameter)
        {
            Entfernen(null);
        }

        #endregion

        #region filter Methods

        /// <summary>
        /// Moves the selected visible column one visible place up, and SetCollections then rebuilds
        /// the lists in the new order while the selection stays on the same object. Exceptions are
        /// logged and swallowed, and any temp indices already changed are left as they are.
        /// </summary>
        private void NachOben(CustomizableBaseItem obj)
        {
            try
            {
                var item = this.SelectedVisibleItem;
                if (item == null)
                {
                    return;
                }

                MoveUp(this.SortedGridItems, item);

                this.SetCollections();

                this.OnPropertyChanged(null, "NachOben");
            }
            catch (System.Exception exception)
            {
                DefaultLogging.Log(exception);
            }
        }

        /// <summary>
        /// Same steps as NachOben, but moving the column down.
        /// </summary>
        private void NachUnten(CustomizableBaseItem obj)
        {
            try
            {
                var item = this.SelectedVisibleItem;

                if (item == null)
                {
                    return;
                }

                MoveDown(this.SortedGridItems, item);

                this.SetCollections();

                this.OnPropertyChanged(null, "NachUnten");
            }
            catch (System.Exception exception)
            {
                DefaultLogging.Log(exception);
            }
        }

        /// <summary>
        /// Shows the selected hidden column. Its position in NotVisibleItems is read before the
        /// rebuild, so after it leaves that list GetNextItem selects the hidden item that moved
        /// into its place. The newly shown column is found by Header and selected in the visible
        /// list.
        /// </summary>
        private void Hinzufuegen(CustomizableBaseItem notUsed)
        {
            try
            {
                var selectedItem = this.SelectedNotVisibleItem;
                if (selectedItem == null)
                {
                    return;
                }
                var index = this.NotVisibleItems.IndexOf(selectedItem);
                if (index < 0)
                {
                    return;
                }

                selectedItem.TempIsVisible = true;
                this.SetCollections();

                var item = this.VisibleItems.FirstOrDefault(i => i.Header == selectedItem.Header);
                if (item != null)
                {
                    this.SelectedVisibleItem = item;
                }
                // If no hidden column remains, GetNextItem returns null and the selection stays on
                // the item just shown. A further add then finds that item missing from
                // NotVisibleItems and stops.
                var nextItem = this.GetNextItem(this.NotVisibleItems, index, false);
                if (nextItem != null)
                {
                    this.SelectedNotVisibleItem = nextItem;
                }

            }
            catch (System.Exception exception)
            {
                DefaultLogging.Log(exception);
            }
        }

        /// <summary>
        /// Hides the selected visible column, but refuses when it is the last visible one, so at
        /// least one column always stays. Its old position is used afterwards to select the visible
        /// item that takes its place.
        /// </summary>
        private void Entfernen(CustomizableBaseItem obj)
        {
            try
            {
                var selectedItem = this.SelectedVisibleItem;

                if ((selectedItem == null) || (this.VisibleItems.Count == 1))
                {
                    return;
                }

                var index = this.VisibleItems.IndexOf(selectedItem);
                if (index < 0)
                {
                    return;
                }

                // A separator entry is deleted from _gridSettingsItems instead of hidden, so it
                // leaves all lists on the next rebuild and is not written back on OK. Every item
                // after it in SortedGridItems moves up one TempDisplayIndex to close the gap: with
                // the separator at position 2 of 5, positions 3 and 4 each lose one. If the
                // separator is not in SortedGridItems, nothing shifts.
                if (selectedItem.Header == "-- Trennlinie --")
                {
                    this._gridSettingsItems.Remove(selectedItem);
                    for (var i = this.SortedGridItems.IndexOf(selectedItem); i >= 0 && i < this.SortedGridItems.Count; i++)
                    {
                        if (i + 1 < this.SortedGridItems.Count)
                        {
                            this.SortedGridItems[i + 1].TempDisplayIndex = this.SortedGridItems[i + 1].TempDisplayIndex - 1;
                        }
                    }

                }
                else
                {
                    selectedItem.TempIsVisible = false;
                }
                this.SetCollections();
                var item = this.GetNextItem(this.VisibleItems, index, true);
                if (item != null)
                {
                    this.SelectedVisibleItem = item;
                }

            }
            catch (System.Exception exception)
            {
                DefaultLogging.Log(exception);
            }
        }

        #endregion

    }
}
