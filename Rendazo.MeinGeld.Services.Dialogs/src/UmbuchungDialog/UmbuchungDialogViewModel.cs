/*
 * Backs a dialog in which the user picks a target account, or a matching booking, for rebooking
 * from one or more source accounts. The constructor builds the rows through UmbuchungItemFactory
 * and wraps them in a collection view. It then applies the stored column layout and the first sort
 * column, and defers the initial selection until the dispatcher is idle. Typing in the search box
 * rebuilds the view from the full row list. OK either closes directly or first validates a chosen
 * booking against the single source account, and ShowDialog turns the final selection and the
 * persisted create-counter-booking flag into a RebookingHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Consts;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Buchungsgrid.Model;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Dialogs.GridColumnChooserDialog;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls.Classes;
using Rendazo.Utils.Classes;
using JetBrains.Annotations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
    public class UmbuchungDialogViewModel : DialogBaseViewModel
    {
        #region STATIC

        /// <summary>
        /// Created on first use and shared by every instance, so a window size stored when one
        /// dialog closes is the start size of later dialogs in the same process; 850 and 500 are
        /// the values passed as the initial size.
        /// </summary>
        private static PopupSizeManager _popupSizeManagerForUmbuchung = null;

        private static PopupSizeManager PopupSizeManagerForUmbuchung => _popupSizeManagerForUmbuchung ??
                                   (_popupSizeManagerForUmbuchung = new PopupSizeManager(DialogConst.UmbuchungDialog,
                                       850, 500));

        #endregion

        #region FIELDS

        private readonly IEnumerable<Konto> _konten;
        /// <summary>
        /// The full, unfiltered row list from the factory. Search always filters from this list,
        /// and an empty filter or a search error shows it again.
        /// </summary>
        private readonly IEnumerable<UmbuchungItem> _originalItems;
        /// <summary>
        /// Resolved once in the constructor. When it is null, the free category headers stay unset
        /// and the column chooser keeps the headers it already has.
        /// </summary>
        private readonly IBaumManager _baumManager;
        private bool _gegenbuchungErzeugenVisible;
        private UmbuchungSettings _settings;
        private RendazoGridColumnSettings _columnSettings;
        private ICollectionView _collectionView;
        private UmbuchungItem _selectedItem;
        private bool _gegenbuchungerzeugenEnable;
        private string _filterSearchControlText;
        private string _headerFrei1;
        private string _headerFrei2;
        private string _headerFrei3;

        #endregion

        #region METHODS

        /// <summary>
        /// Shows the dialog modally and returns null unless the popup reports true. For a booking
        /// row, Konto is null because the booking constructor of UmbuchungItem never sets it, so
        /// Gegenkonto is null and Gegenbuchung carries the choice; for an account row it is the
        /// other way round. ValidateType is whatever Ok_Execute stored in Result, or the enum's
        /// default when no validation ran.
        /// </summary>
        public static RebookingHelper ShowDialog(UmbuchungDialogViewModel vm)
        {
            if (vm == null) throw new ArgumentNullException("vm");

            IPopupService popupService = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.DataProviderContainer.Resolve<Unity.IUnityContainer>()
                .Resolve<IPopupService>(DialogConst.UmbuchungDialog);

            PopupArgs args = new PopupArgs("Umbuchungen")
            {
                CanResize = true,
                WindowSize = PopupSizeManagerForUmbuchung.GetWindowSize(),
                ClosingAction = OnKontoAuswahlDialogClosingAction
            };

            if (popupService.ShowViewModelInDialog(vm, args) == true)
            {
                return new RebookingHelper {
                    Gegenkonto = vm.SelectedItem.Konto,
                    Gegenbuchung = vm.SelectedItem.Buchung,
                    GegenbuchungErzeugen = vm.GegenbuchungErzeugen,
                    ValidateType = vm.Result };
            }
            return null;
        }

        /// <summary>
        /// Runs when the popup closes and records its actual size in the shared size manager, which
        /// is where the next ShowDialog reads its start size from.
        /// </summary>
        private static void OnKontoAuswahlDialogClosingAction(IPopupService obj)
        {
            if (obj != null)
            {
                PopupSizeManagerForUmbuchung.SetWindowSize(obj.GetActualWindowSize());
            }
        }

        #region CONSTRUCTORS

        /// <summary>
        /// konten are the source accounts. They are left out of the rows, and when there is exactly
        /// one, matching bookings of the other accounts are listed as well, using buchungsdatum and
        /// betragHauswaehrung as match criteria.
        /// </summary>
        public UmbuchungDialogViewModel(IEnumerable<Konto> konten, DateTime? buchungsdatum, decimal? betragHauswaehrung,
            IUnitOfWork unitOfWork, bool gegenbuchungErzeugenVisible = true)
        {
            _konten = konten;

            var factory = new UmbuchungItemFactory(unitOfWork);
            _originalItems = factory.GetItems(konten, buchungsdatum, betragHauswaehrung);
            // GetDefaultView returns the view WPF keeps for this collection instance, so the same
            // view comes back whenever Search shows _originalItems again, and the sort added below
            // stays on it.
            CollectionView = CollectionViewSource.GetDefaultView(_originalItems);

            // Settings must exist before ColumnSettingsToGrid and the sort lookup, because both
            // read it.
            Settings = new UmbuchungSettings();
            ColumnSettingsToGrid();

            GegenbuchungErzeugenVisible = gegenbuchungErzeugenVisible;

            // Only the column with SortIndex 0 is applied. Any sort order other than Descending,
            // including none, sorts ascending.
            var sortColumn = Settings.Columns.FirstOrDefault(c => c.SortIndex == 0);
            if (sortColumn != null)
                CollectionView.SortDescriptions.Add(new SortDescription(sortColumn.PropertyName,
                    sortColumn.SortOrder == DevExpress.Data.ColumnSortOrder.Descending
                        ? ListSortDirection.Descending
                        : ListSortDirection.Ascending));

            // The names of trees 3 to 5 become the headers of the free category columns.
            _baumManager = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.DataProviderContainer
                .Resolve<IBaumManager>();
            if (_baumManager != null)
            {
                HeaderFrei1 = _baumManager.Baum3.Bezeichnung;
                HeaderFrei2 = _baumManager.Baum4.Bezeichnung;
                HeaderFrei3 = _baumManager.Baum5.Bezeichnung;
            }

            GridAnpassenCommand = new DelegateCommand<object>(GridAnpassen);

            // Queued at ApplicationIdle, so SetSelectedItem runs on a later dispatcher pass
            // instead of inside the constructor.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                new Action(SetSelectedItem));
        }

        /// <summary>
        /// Prefers the first booking row in view order that is not drawn gray (see the booking
        /// constructor of UmbuchungItem), and otherwise falls back to the first account row. With
        /// no rows, the selection stays null.
        /// </summary>
        private void SetSelectedItem()
        {
            var items = CollectionView.Cast<UmbuchungItem>().ToList();
            var firstItems = items.Where(u => u.Buchung != null && !u.DrawGray);
            if (firstItems.Any())
            {
                SelectedItem = firstItems.FirstOrDefault();
            }
            else
                SelectedItem = items.FirstOrDefault(u => u.Konto != null);
        }

        #endregion

        #endregion OTHER

        #region PROPERTIES

        public bool GegenbuchungErzeugenVisible
        {
            get { return _gegenbuchungErzeugenVisible; }
            set
            {
                if (value != _gegenbuchungErzeugenVisible)
                {
                    _gegenbuchungErzeugenVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public UmbuchungSettings Settings
        {
            get { return _settings; }
            set
            {
                if (value != _settings)
                {
                    _settings = value;
                    OnPropertyChanged();
                }
            }
        }

        public RendazoGridColumnSettings ColumnSettings
        {
            get { return _columnSettings; }
            set
            {
                if (value != _columnSettings)
                {
                    _columnSettings = value;
                    OnPropertyChanged();
                }
            }
        }

        public ICollectionView CollectionView
        {
            get { return _collectionView; }
            set
            {
                if (value != _collectionView)
                {
                    _collectionView = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The create-counter-booking option follows the selection. Only an account row whose
        /// AbgleichGenauigkeitEnum is anything but keinAbgleich enables it, and booking rows
        /// disable it. Setting null leaves the flag as it was.
        /// </summary>
        public UmbuchungItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (value != _selectedItem)
                {
                    _selectedItem = value;
                    OnPropertyChanged();

                    if (_selectedItem != null)
                    {
                        GegenbuchungerzeugenEnable = _selectedItem.Konto != null &&
                                                     _selectedItem.Konto.AbgleichGenauigkeitEnum !=
                                                     AbgleichGenauigkeitStufe.keinAbgleich;
                    }
                }
            }
        }

        /// <summary>
        /// Not backed by a field: it reads the configuration store under the dialog's key,
        /// defaulting to true, and writes at Organization scope, so the choice carries over to
        /// later dialogs. The setter raises no change notification.
        /// </summary>
        public bool GegenbuchungErzeugen
        {
            get
            {
                return Config.GetBoolProperty(DialogConst.UmbuchungDialog, nameof(GegenbuchungErzeugen), true);
            }
            set
            {
                Config.SetProperty(Config.Scope.Organization, DialogConst.UmbuchungDialog, nameof(GegenbuchungErzeugen),
                    value);
            }
        }

        public bool GegenbuchungerzeugenEnable
        {
            get { return _gegenbuchungerzeugenEnable; }
            set
            {
                if (value != _gegenbuchungerzeugenEnable)
                {
                    _gegenbuchungerzeugenEnable = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Every change of the text reruns Search immediately.
        /// </summary>
        public string FilterSearchControlText
        {
            get { return _filterSearchControlText; }
            set
            {
                if (value != _filterSearchControlText)
                {
                    _filterSearchControlText = value;
                    OnPropertyChanged();
                    Search();
                }
            }
        }

        public string HeaderFrei1
        {
            get { return _headerFrei1; }
            set
            {
                if (value != _headerFrei1)
                {
                    _headerFrei1 = value;
                    OnPropertyChanged();
                }
            }
        }

        public string HeaderFrei2
        {
            get { return _headerFrei2; }
            set
            {
                if (value != _headerFrei2)
                {
                    _headerFrei2 = value;
                    OnPropertyChanged();
                }
            }
        }

        public string HeaderFrei3
        {
            get { return _headerFrei3; }
            set
            {
                if (value != _headerFrei3)
                {
                    _headerFrei3 = value;
                    OnPropertyChanged();
                }
            }
        }

        public DelegateCommand<object> GridAnpassenCommand { get; set; }

        /// <summary>
        /// Set by Ok_Execute when it validates a booking; ShowDialog passes it on as ValidateType.
        /// </summary>
        public ValidateGegenbuchungType Result { get; set; }

        #endregion

        #region METHODS

        /// <summary>
        /// Builds a search expression over the configured columns and applies it to all rows
        /// ordered by Id. Each matching row is kept, and a matching account row brings all its
        /// booking rows with it. After the selection is chosen, the parent account of every kept
        /// booking row is added, so no booking is shown without its account. Example: if only
        /// booking 5 under account 4 matches, the list becomes [5, 4] and booking 5 is selected.
        /// </summary>
        private void Search()
        {
            try
            {
                UmbuchungItem selected = null;
                if (!string.IsNullOrEmpty(FilterSearchControlText))
                {
                    var expr = SearchEngine.BuildSearchExpression<UmbuchungItem>(FilterSearchControlText,
                        Settings.Columns);
                    List<UmbuchungItem> result = _originalItems.AsQueryable()
                        .Where(expr).OrderBy(i => i.Id).ToList();

                    var finalResults = new List<UmbuchungItem>();
                    foreach (var uItem in result)
                    {
                        // Rows are compared by reference, since UmbuchungItem does not override
                        // Equals; this check stops an account's bookings from being added twice
                        // when they match on their own as well.
                        if (!finalResults.Contains(uItem))
                        {
                            finalResults.Add(uItem);
                        }

                        if (uItem.Konto != null)
                        {
                            foreach (var item in _originalItems.Where(o => o.ParentId == uItem.Id))
                            {
                                if (!finalResults.Contains(item))
                                {
                                    finalResults.Add(item);
                                }
                            }
                        }
                    }

                    // Keeps the current selection when it survived the filter, otherwise takes the
                    // first match. This runs before parent rows are appended, so an account added
                    // only as a parent is never chosen here.
                    if (finalResults.Contains(SelectedItem))
                    {
                        selected = SelectedItem;
                    }
                    else
                    {
                        selected = finalResults.FirstOrDefault();
                    }

                    // Iterates over a copy, because parent rows are appended to finalResults
                    // inside the loop.
                    foreach (var umbuchungItem in finalResults.ToList())
                    {
                        if (umbuchungItem.ParentId != 0)
                        {
                            var item = _originalItems.FirstOrDefault(i => i.Id == umbuchungItem.ParentId);
                            if (!finalResults.Contains(item))
                            {
                                finalResults.Add(item);
                            }
                        }
                    }

                    // A new default view for the filtered list; the view of _originalItems is left
                    // as it was.
                    CollectionView = CollectionViewSource.GetDefaultView(finalResults);
                }
                else
                {
                    // An empty text shows all rows again and, since selected is still null on this
                    // path, clears the selection.
                    CollectionView = CollectionViewSource.GetDefaultView(_originalItems);
                }

                SelectedItem = selected;
            }
            catch (Exception ex)
            {
                // On any exception all rows are shown again and the selection is left unchanged.
                ex.Log();
                CollectionView = CollectionViewSource.GetDefaultView(_originalItems);
            }
        }

        /// <summary>
        /// Derives the grid's column layout from Settings; called once during construction and
        /// again after the column chooser is confirmed.
        /// </summary>
        private void ColumnSettingsToGrid()
        {
            ColumnSettings = Settings.GetColumnSettings();
        }

        //Dialog zum Anpassen der Column-Einstellungen öffnen
        private void GridAnpassen(object obj)
        {
            // Opens the column chooser over Settings.Columns, after the headers of Kategorie3 to
            // Kategorie5 are refreshed from the current tree names. On confirmation the grid
            // layout is rebuilt and the settings saved. The chooser view model is disposed in both
            // cases, and any error is only logged.
            try
            {
                IPopupService popupService =
                    Unity.UnityContainerExtensions.Resolve<IPopupService>(
                        Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.DataProviderContainer.Resolve<Unity.IUnityContainer>(),
                        "GridColumnChooserDialog");

                var args = new PopupArgs("Ansicht anpassen")
                {
                    CanResize = false,
                    Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
                };

                if (_baumManager != null)
                {
                    if (Settings.Kategorie3 != null)
                        Settings.Kategorie3.Header = _baumManager.Baum3.Bezeichnung;
                    if (Settings.Kategorie4 != null)
                        Settings.Kategorie4.Header = _baumManager.Baum4.Bezeichnung;
                    if (Settings.Kategorie5 != null)
                        Settings.Kategorie5.Header = _baumManager.Baum5.Bezeichnung;
                }

                using (var vm = new GridColumnChooserViewModel(Settings.Columns, false))
                {
                    if (popupService.ShowViewModelInDialog(vm, args) == true)
                    {
                        ColumnSettingsToGrid();
                        Settings.CheckSaveSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #region OVERRIDEN METHODS

        /// <summary>
        /// Closes with OK unless validation answers Undefined, in which case it returns without
        /// calling the base, and the dialog stays open. Account rows, and calls with more than one
        /// source account, close straight away.
        /// </summary>
        public override void Ok_Execute(Window obj)
        {
            // wenn nichts selektiert ist, ist das das gleiche wie Cancel, also wird geschlossen
            if (SelectedItem == null)
            {
                Cancel_Execute(obj);
                return;
            }

            // Wenn nur ein Konto ausgewählt ist, check ob er das Konto zuweisen kann
            if (_konten.Count() == 1 && SelectedItem.Buchung != null)
            {
                // The outcome is kept in Result, which ShowDialog hands back as ValidateType.
                Result = UmbuchungsModel.ValidateAndHandleGegenbuchungZuweisen(_konten.FirstOrDefault(), SelectedItem.Buchung);
                if (Result == ValidateGegenbuchungType.Undefined)
                {
                    return;
                }
            }
            
            base.Ok_Execute(obj);
        }

        public override void OnClosed(bool? result)
        {
            // Column settings are saved on every close, whether by OK or Cancel.
            Settings.CheckSaveSettings();
            base.OnClosed(result);
        }

        #endregion

        #endregion
    }
}
