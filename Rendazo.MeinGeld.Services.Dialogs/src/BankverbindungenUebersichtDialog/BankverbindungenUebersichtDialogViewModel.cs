using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.SharedUI.Filter;
using Rendazo.MeinGeld.Services.SharedUI.ViewModel;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.Dialogs.BankverbindungenUebersichtDialog
{
    /// <summary>
    /// ViewModel für den Dialog "Bankverbindung aus Bankkonten"
    /// </summary>
    public class BankverbindungenUebersichtDialogViewModel : EmpfaengerAuswahlBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Window title shared by every entry point of this dialog.
        /// </summary>
        private const string Title = "Auswahl: Empfänger/Zahlungspflichtiger";
        private readonly DispatcherManager _dispatcherManager;
        private readonly BankverbindungenUebersichtSettings _settings;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Created lazily and shared by all instances so the last window size is reused the next
        /// time the dialog opens.
        /// </summary>
        private static PopupSizeManager _popupSizeManagerForUmbuchung;

        private static PopupSizeManager PopupSizeManagerForUmbuchung
        {
            get { return _popupSizeManagerForUmbuchung ?? (_popupSizeManagerForUmbuchung = new PopupSizeManager(Base.Consts.DialogConst.BankverbindungSuche, 950, 450)); }
        }

        /// <summary>
        /// Konto zu dem die Empfänger angezeigt werden sollen;
        /// </summary>
        /// <remarks>
        /// Zeigt alle Empfänger zu diesem Konto an mit Filter Option Sepa Empfänger;
        /// und macht Aktualisierungs Befehl für MT940 Kommunikation im Kontext verfügbar
        /// </remarks>
        public Konto Konto { get; set; }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Persisted per user; changing it reruns the search immediately so the list reflects the
        /// new filter.
        /// </summary>
        public override bool NurAktiveEmpfaenger
        {
            get 
            { 
                return Config.GetBoolProperty("BankverbidungDialog", "NurAktiveEmpfaenger", true); 
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "BankverbidungDialog", "NurAktiveEmpfaenger", value);
                SearchAndSelect();
            }
        }

        /// <summary>
        /// Sort column and direction are stored per user and restored on the next opening; setting
        /// them does not re-sort.
        /// </summary>
        public override string SortName
        {
            get
            {
                return Config.GetStringProperty("BankverbidungDialog", "SortName", "Name");
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "BankverbidungDialog", "SortName", value);
            }
        }

        public override int SortDirection
        {
            get
            {
                return Config.GetIntProperty("BankverbidungDialog", "SortDirection", 0);
            }
            set
            {
                Config.SetProperty(Config.Scope.User, "BankverbidungDialog", "SortDirection", value);
            }
        }

        #endregion Overrides

        #region Ctor

        /// <summary>
        /// The column flags must be set before the visibility of the settings columns is copied
        /// from them, and ColumnSettings is read only after that.
        /// </summary>
        public BankverbindungenUebersichtDialogViewModel(BankverbindungenUebersichtParams parameter)
            : base(EmpfaengerFilterOption.Suche_Liste)
        {
            // _load stays true while the constructor sets properties so base logic can skip work
            // during construction.
            _load = true;
            _settings = new BankverbindungenUebersichtSettings(parameter.Caller);
            _dispatcherManager = new DispatcherManager();

            Empfaenger = parameter.Empfaengers;
            EmpfaengerAll = parameter.EmpfaengersAll.ToList();

            // The merged column setting wins over ShowSepaAndDefault and ShowSepa; with neither
            // set, ShowSepa switches between account-number/BLZ and IBAN/BIC.
            if (!parameter.ShowSepaAndDefaultMergedInOnColumn)
            {
                if (parameter.ShowSepaAndDefault)
                {
                    ShowDefaultColumns = true;
                    ShowIbanColumns = true;
                }
                else
                {
                    ShowDefaultColumns = !parameter.ShowSepa;
                    ShowIbanColumns = parameter.ShowSepa;
                }
            }
            else
            {
                ShowDefaultColumns = false;
                ShowIbanColumns = false;
                ShowMergedColumns = true;
            }

            ShowVorlage = parameter.ShowVorlage;
            ShowBankColumn = parameter.ShowBank;
            MultiSelect = parameter.MultiSelect;
            ShowInversOption = parameter.ShowInvers;

            _settings.Kontoname.IsVisible = ShowKontoname;
            _settings.Vorlagenname.IsVisible = ShowVorlage;
            _settings.Kontonummer.IsVisible = ShowDefaultColumns;
            _settings.Iban.IsVisible = ShowIbanColumns;
            _settings.KontonummerIban.IsVisible = ShowMergedColumns;
            _settings.Blz.IsVisible = ShowDefaultColumns;
            _settings.Bic.IsVisible = ShowIbanColumns;
            _settings.BlzBic.IsVisible = ShowMergedColumns;
            _settings.Bank.IsVisible = ShowBankColumn;
            ColumnSettings = _settings.GetColumnSettings();

            if (parameter.InitValues != null)
            {
                // Restores the invert ("exclude selection") choice of a previous multi-select
                // result.
                ContainsEmpfaenger = parameter.InitValues.ExcludeSelection;
            }
            AddToActiveTableCommand.RaiseCanExecuteChanged();
            RemoveFromActiveTableCommand.RaiseCanExecuteChanged();

            _load = false;
            // The initial search runs at ApplicationIdle, after the view has loaded;
            // SetBankseitigeEmpfaengerAbrufen can cancel it before it runs.
            _dispatcherManager.BeginExecute(Init, DispatcherPriority.ApplicationIdle, true);
            // Preselection is queued after Init at the same priority so it runs only once the list
            // is filled.
            if (parameter.InitValues != null && MultiSelect)
            {
                _dispatcherManager.BeginExecute(SetChoosenItems, parameter.InitValues.Ids, DispatcherPriority.ApplicationIdle, true);
            }
        }

        #endregion Ctor

        #region Methoden

        /// <summary>
        /// Returns null when no popup service is registered or the dialog is not confirmed;
        /// otherwise returns the chosen address ids plus the invert flag.
        /// </summary>
        public static MultiSelectResult ShowMultiSelectDialog(BankverbindungenUebersichtParams parameter)
        {
            var popupService = GetPopupService();
            var popupArgs = GetPopupArgs();
            // The popup arguments are built before the null check, so the shared size manager is
            // created even when no popup service exists.
            if (popupService == null) return null; 

            // The view model is disposed when the dialog closes, so results must be read inside
            // the using block.
            using (var viewModel = new BankverbindungenUebersichtDialogViewModel(parameter))
            {

                var result = popupService.ShowViewModelInDialog(viewModel, popupArgs);

                if (result != true)
                {
                    return null;
                }
                return viewModel.GetMultiSelectResult();
            }
        }

        /// <summary>
        /// Öffnet den Dialog "Bankverbindung aus Bankkonten" und selektiert/zeigt die angegebene <see cref="Empfaenger"/>
        /// </summary>
        /// <param name="parameter">Parameter für den Dialog</param>
        /// <returns>Übernommene Bankverbindung oder null, falls der Dialog abgebrochen wird.</returns>
        public static Empfaenger ShowDialog(BankverbindungenUebersichtParams parameter)
        {
            var popupService = GetPopupService();
            var popupArgs = GetPopupArgs();
            if (popupService == null) return null;

            using (var viewModel = new BankverbindungenUebersichtDialogViewModel(parameter))
            {
                // With an account given, the bank-side SEPA recipients replace the normal initial
                // search.
                if (parameter.Konto != null)
                {
                    viewModel.SetBankseitigeEmpfaengerAbrufen(parameter.Konto);
                }

                var result = popupService.ShowViewModelInDialog(viewModel, popupArgs);

                // A null or false dialog result counts as cancelled.
                if (result == true)
                {
                    return viewModel.SelectedEmpfaenger;
                }
                
                return null;
            }
        }

        private static PopupArgs GetPopupArgs()
        {
            return new PopupArgs(Title)
            {
                CanResize = true,
                WindowSize = PopupSizeManagerForUmbuchung.GetWindowSize(),
                Icon = BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
                ClosingAction = OnBankverbindungSucheClosingAction
            };
        }

        private static IPopupService GetPopupService()
        {
            // The popup service is resolved under the dialog's own registration name, not the
            // default registration.
            return DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>(Base.Consts.DialogConst.BankverbindungSuche);
        }

        private static void OnBankverbindungSucheClosingAction(IPopupService obj)
        {
            // Stores the final window size so the next opening starts at that size.
            if (obj != null)
            {
                PopupSizeManagerForUmbuchung.SetWindowSize(obj.GetActualWindowSize());
            }
        }

        /// <summary>
        /// Öffnet den Dialog "Bankverbindung aus Bankkonten" um eine <see cref="Empfaenger"/> auswählen zu können <br/>
        /// Anzuzeigen sind alle <see cref="Empfaenger"/>, zu denen auch <see cref="Kontovorlage"/>n vorhanden sind.
        /// </summary>
        /// <param name="showIbanColumns">Anzeige der Bankverbindungen über Iban.</param>
        /// <param name="unitOfWork">Der konkrete <see cref="IUnitOfWork"/>.</param>
        /// <param name="caller">Aufrufende Maske (für Settings).</param>
        /// <returns>Der ausgewählte Empfänger.</returns>
        public static Empfaenger ShowDialog(bool showIbanColumns, IUnitOfWork unitOfWork, string caller)
        {
            // Both lists are loaded with the same parameters, so in this overload the active and
            // the complete list start out alike.
            var param = new GetCollectionParameter(unitOfWork)
            {
                MitVorlagen = true,
                GetNew = true,
                Distinct = true
            };

            return ShowDialog(new BankverbindungenUebersichtParams(caller)
            {
                ShowSepa = showIbanColumns,
                UnitOfWork = unitOfWork,
                Empfaengers = PocoEntities.Empfaenger.GetCollection(param),
                EmpfaengersAll = PocoEntities.Empfaenger.GetCollection(param)
            });
        }

        /// <summary>
        /// Switches the dialog to the recipients the bank holds for this account: the pending
        /// initial search is cancelled so it cannot overwrite this list, and the filter bar is
        /// emptied.
        /// </summary>
        public void SetBankseitigeEmpfaengerAbrufen(Konto konto)
        {
            _dispatcherManager.AbortExecute(Init);
            Konto = konto;
            ReferenzkontenAktualisierenIsEnable = true;
            ReferenzkontenAktualisierenCommand = new DelegateCommand<object>(ReferenzkontenAktualisieren_Execute);
            SetSepaEmpfaenger();
            FilterBarItems.Clear();
        }

        /// <summary>
        /// Gibt das Ergebnis der Multiselectionparameter aus
        /// </summary>
        /// <returns>Ids und excludeSelection.</returns>
        public MultiSelectResult GetMultiSelectResult()
        {
            // Ids may be empty but never null; one address id is added per selected entity.
            var result = new MultiSelectResult();
            var ids = new List<int>();
            if (SelectedEntities != null)
            {
                foreach (var element in SelectedEntities)
                {
                    ids.Add(element.Adresse.AdresseID);
                }
            }
            result.Ids = ids;
            result.ExcludeSelection = ContainsEmpfaenger;
            return result;
        }

        /// <summary>
        /// Fetches the SEPA recipients from the bank for the current account, then reloads the list
        /// from the stored data.
        /// </summary>
        private void ReferenzkontenAktualisieren_Execute(object obj)
        {
            var service = DataProviderContainer.Resolve<IUnityContainer>().Resolve<ITransactionServices>();
            service.MakeSingleKontoRequest(Konto, new TransactionType[] { TransactionType.MT940_SEPA_EMPFAENGER });

            SetSepaEmpfaenger();
        }

        /// <summary>
        /// Setzt die SepaEmpfaenger.
        /// </summary>
        /// <remarks>Wird nach dem Abruf der Sepa-Empfaenger aus dem Context aufgerufen.</remarks>
        private void SetSepaEmpfaenger()
        {
            // The displayed list is replaced entirely by the account's SEPA recipients before
            // searching within it.
            var empf = PocoEntities.Empfaenger.GetSepaEmpfaenger(Konto);
            DisplayedItems = empf.ToList();
            SearchAndSelect(DisplayedItems);
        }

        private void Init()
        {
            SearchAndSelect();
        }

        #endregion Methoden

        #region Overrides

        protected override IEnumerable<ISearchableGridItem> SearchFilterColumns 
        { get { return _settings.Columns; } }

        public override void Ok_Execute(Window obj)
        {
            // A failed save is only logged; the dialog still closes with its result.
            try
            {
                if (_plsSave)
                {
                    DataProviderContainer.DefaultUnitOfWork.Save();
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
            if (obj != null)
            {
                // The dialog counts as confirmed only when a recipient is selected.
                obj.DialogResult = this.SelectedEmpfaenger != null;
                obj.Close();
            }
        }
        #endregion

        #region Overrides

        public override void OnClosed(bool? result)
        {
            // Column settings are checked for saving before the base class closes the view model.
            _settings.CheckSaveSettings();
            base.OnClosed(result);
        }
        #endregion
    }

    /// <summary>
    /// Das Obejekt das dem Dialog im Backend übergeben wird.
    /// </summary>
    public class BankverbindungenUebersichtParams
    {
        /// <summary>
        /// Anzeige Spalte Vorlage
        /// </summary>
        public bool ShowVorlage { get; set; }
        /// <summary>
        /// Anzeige der Bankverbindungen über Kontonummer und Iban.
        /// </summary>
        public bool ShowSepaAndDefault { get; set; }
        /// <summary>
        /// Anzeige der Bankverbindungen über Kontonummer bzw. Iban in einer merged Spalte.
        /// </summary>
        public bool ShowSepaAndDefaultMergedInOnColumn { get; set; }
        /// <summary>
        /// Anzeige Spalte Bank
        /// </summary>
        public bool ShowBank { get; set; }
        /// <summary>
        /// Legt fest, ob mehrere Empfänger/Zahlungspflichtiger für den Dialog zulässig sind.
        /// </summary>
        public bool MultiSelect { get; set; }
        /// <summary>
        /// Legt fest, ob die Filteroption Invers angezeigt wird. 
        /// </summary>
        public bool ShowInvers { get; set; }
        /// <summary>
        /// Anzeige der Bankverbindungen über Iban.
        /// </summary>
        public bool ShowSepa { get; set; }
        /// <summary>
        /// Die Empfänger die beim öffnen gefiltert angezeigt werden.
        /// </summary>
        public IEnumerable<Empfaenger> Empfaengers { get; set; }
        /// <summary>
        /// Die Empfänger die gfeiltert angzeigt werden, wenn der User bei Aktive Empfänger den Hacken entfernt.
        /// </summary>
        public IEnumerable<Empfaenger> EmpfaengersAll { get; set; }
        /// <summary>
        /// Der konkrete IUnitOfWork.
        /// </summary>
        public IUnitOfWork UnitOfWork { get; set; }
        /// <summary>
        /// Aufrufende Maske (für Settings).
        /// </summary>
        public string Caller { get; set; }
        /// <summary>
        /// Ids für die Multiselektion in der Buchungsmaske.
        /// </summary>
        public MultiSelectResult InitValues { get; set; }
        /// <summary>
        /// Optional. Konto, zu dem die bankseitigen Sepa-Empfänger angezeigt werden.
        /// </summary>
        public Konto Konto { get; set; }

        /// <summary>
        /// Defaults: the Vorlage and Bank columns are shown, and single selection is used.
        /// </summary>
        public BankverbindungenUebersichtParams(string caller)
        {
            ShowVorlage = true;
            ShowBank = true;
            MultiSelect = false;

            Caller = caller;
        }
    }

    /// <summary>
    /// Ids of the chosen addresses; ExcludeSelection marks that everything except these ids is
    /// meant.
    /// </summary>
    public class MultiSelectResult
    {
        public IEnumerable<int> Ids { get; set; }
        public bool ExcludeSelection { get; set; }
    }
}
