/*
 * Drives a financing screen. It loads the stored financing plans and keeps one selected, lists
 * that plan's Hypoth, Leben and Bauspar components in Bausteine, and switches between an editing
 * mode and an evaluation mode held in Auswertung. The SelectedFinanzplan setter writes the plan ID
 * to the user configuration and rebuilds Bausteine, which also picks a component and recomputes
 * the payout and total-cost figures; a reported change of SelectedEntity then rebuilds Details and
 * refreshes command states. Most CanExecute methods test Auswertung, so changes that open or close
 * an evaluation are followed by a refresh of the affected commands. Register creates the commands
 * and subscribes to the component repositories, and Unregister removes the subscriptions and lets
 * the settings save.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Dialogs.ToolbarConfigurationDialog;
using Rendazo.MeinGeld.Services.Dialogs.WizardComponents;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
using Rendazo.UI.Controls.Classes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    /// <summary>
    /// Single-selection view model over IBaustein items, where SelectedEntity from the base class
    /// is the selected component of the selected plan. Auswertung being null means editing mode,
    /// and non-null means an evaluation is shown.
    /// </summary>
    public class FinanzierungViewModel : SingleSelectViewModel<IBaustein>
    {
        #region Fields

        /// <summary>
        /// Shared with every evaluation view model created here, and used to close the Restschuld
        /// dialog when an evaluation is reset.
        /// </summary>
        private readonly DialogHelper _dialogHelper;
        /// <summary>
        /// Reused across plan switches: after SetBausteine first creates it, later calls clear and
        /// refill the same collection.
        /// </summary>
        private ObservableCollection<IBaustein> _bausteine;
        private FPlanMaster _selectedFinanzplan;
        private BearbeitenBaseViewModel _details;
        /// <summary>
        /// True while the evaluation panel is shown; AuswertungZuruecksetzen is enabled only while
        /// it is set.
        /// </summary>
        private bool _zeigeAuswertung;
        /// <summary>
        /// Current evaluation, or null in editing mode. Editing commands require null, and the
        /// evaluation commands require a non-null value.
        /// </summary>
        private AuswertungBaseViewModel _auswertung;
        /// <summary>
        /// Chooses the variant an evaluation command builds: true gives the per-component Tilgung
        /// view models, false the whole-plan Finanzierung view models.
        /// </summary>
        private bool _isAuswertungTilgung;
        /// <summary>
        /// Both figures hold magnitudes, because SetAuszahlungAndGesamtaufwand stores Math.Abs of
        /// the evaluated values.
        /// </summary>
        private double _effAuszahlung;
        private double _gesamtaufwand;

        #endregion

        #region Properties

        public FinancingSettings Settings { get; set; }

        public string HeaderInfo
        {
            get
            {
                return ModuleApplicationName;
            }
        }

        public ObservableCollection<IBaustein> Bausteine
        {
            get { return _bausteine; }
            set
            {
                _bausteine = value;
                OnPropertyChanged("Bausteine");
            }
        }

        public FinanzierungToolbarConfig ToolbarConfig { get; set; }

        public IActiveEntities<FPlanMaster> FinanzierungsplanEntities { get; set; }

        /// <summary>
        /// Reads the plan ID from the user configuration, where -1 means nothing is stored. Without
        /// a stored value it falls back to the first loaded plan's ID, and to 1 when no plan
        /// exists. For example, nothing stored and plans with IDs 5 and 7 in FirstOrDefault order
        /// gives 5.
        /// </summary>
        public int SelectedFinanzplanId
        {
            get
            {
                var selectedFinanzplan = Config.GetIntProperty("Finanzierung", "SelectedFinanzplan", -1);
                if (selectedFinanzplan != -1)
                {
                    return selectedFinanzplan;
                }

                if (FinanzierungsplanEntities != null)
                {
                    var firstFinanzplan = FinanzierungsplanEntities.FirstOrDefault();
                    if (firstFinanzplan != null)
                    {
                        return firstFinanzplan.FPlanMasterID;
                    }
                }

                return 1;
            }

            set
            {
                // Compares against the getter, so a value equal to the fallback is not written.
                // With nothing stored and first plan 5, setting 5 leaves the configuration at -1
                // and the getter keeps falling back.
                if (value == SelectedFinanzplanId)
                {
                    return;
                }

                Config.SetProperty(Config.Scope.User, "Finanzierung", "SelectedFinanzplan", value);
            }
        }

        public FPlanMaster SelectedFinanzplan
        {
            get
            {
                return _selectedFinanzplan;
            }

            set
            {
                _selectedFinanzplan = value;
                // A null plan stores ID 1, which is also the value the getter falls back to when
                // there are no plans.
                SelectedFinanzplanId = value == null ? 1 : value.FPlanMasterID;
                
                // SetBausteine reads the plan's component collections, so it runs only for a
                // non-null plan. With null, Bausteine keeps its previous content.
                if (_selectedFinanzplan != null)
                {
                    SetBausteine();
                }

                OnPropertyChanged("SelectedFinanzplan");
            }
        }

        public BearbeitenBaseViewModel Details
        {
            get { return _details; }
            set
            {
                _details = value;
                OnPropertyChanged("Details");
            }
        }

        public bool ZeigeAuswertung
        {
            get { return _zeigeAuswertung; }
            set
            {
                if (value == _zeigeAuswertung)
                {
                    return;
                }

                _zeigeAuswertung = value;
                OnPropertyChanged("ZeigeAuswertung");
            }
        }

        public AuswertungBaseViewModel Auswertung
        {
            get { return _auswertung; }
            set
            {
                // Equality guard: assigning the same instance neither recomputes the figures nor
                // raises a change notification.
                if (_auswertung == value)
                {
                    return;
                }

                _auswertung = value;

                // Assigning null leaves EffAuszahlung and Gesamtaufwand unchanged, which is why
                // AuswertungZuruecksetzenExecute recomputes them from the plan right after
                // clearing.
                if (_auswertung != null)
                {
                    SetAuszahlungAndGesamtaufwand(_auswertung);
                }

                OnPropertyChanged("Auswertung");
            }
        }

        /// <summary>
        /// Computes the plan-level figures by wrapping the selected plan's FPlan in a
        /// FinanzierungsplanBaseViewModel only to read its totals. With no plan selected it does
        /// nothing, and the previous figures stay.
        /// </summary>
        private void SetAuszahlungAndGesamtaufwand()
        {
            if (SelectedFinanzplan == null)
            {
                return;
            }

            var auswertung = new FinanzierungsplanBaseViewModel(SelectedFinanzplan.FPlan, _dialogHelper);
            
            SetAuszahlungAndGesamtaufwand(auswertung);
        }

        private void SetAuszahlungAndGesamtaufwand(AuswertungBaseViewModel auswertung)
        {
            // Stores magnitudes, so an evaluated value of -250000 is shown as 250000.
            EffAuszahlung = Math.Abs(auswertung.EffAuszahlung);
            Gesamtaufwand = Math.Abs(auswertung.Gesamtaufwand);
        }

        public bool IsAuswertungTilgung
        {
            get { return _isAuswertungTilgung; }
            set
            {
                _isAuswertungTilgung = value;
                OnPropertyChanged("IsAuswertungTilgung");
            }
        }

        public double EffAuszahlung
        {
            get { return _effAuszahlung; }
            set
            {
                _effAuszahlung = value;
                OnPropertyChanged("EffAuszahlung");
            }
        }

        public double Gesamtaufwand
        {
            get { return _gesamtaufwand; }
            set
            {
                _gesamtaufwand = value;
                OnPropertyChanged("Gesamtaufwand");
            }
        }

        #endregion

        #region Commands

        public DelegateCommand<object> ToolbarAnpassenCommand { get; set; }
        public DelegateCommand<object> FinanzplanErstellenCommand { get; set; }
        public DelegateCommand<FPlanMaster> FinanzplanLoeschenCommand { get; set; }
        public DelegateCommand<FPlanMaster> FinanzplanKopierenCommand { get; set; }
        public DelegateCommand<FPlanMaster> FinanzplanUmbenennenCommand { get; set; }
        public DelegateCommand<IBaustein> KreditbausteinHinzufuegenCommand { get; set; }
        public DelegateCommand<IBaustein> KreditbausteinBearbeitenCommand { get; set; }
        public DelegateCommand<IBaustein> KreditbausteinLoeschenCommand { get; set; }
        public DelegateCommand<object> AuswertungZuruecksetzenCommand { get; set; }
        public DelegateCommand<IBaustein> TilgungsplanAnzeigenCommand { get; set; }
        public DelegateCommand<object> EffektivzinsCommand { get; set; }
        public DelegateCommand<object> TilgungsplanCommand { get; set; }
        public DelegateCommand<object> BarwertkontoCommand { get; set; }
        public DelegateCommand<object> RestschuldCommand { get; set; }
        public DelegateCommand<object> ZinsTilgungCommand { get; set; }
        public DelegateCommand<IBaustein> FinanzierungsplanAnzeigenCommand { get; set; }
        public DelegateCommand<object> DruckenCommand { get; set; }

        #endregion

        /// <summary>
        /// Creates the settings and dialog helper, loads the plan entities and selects the stored
        /// plan. The view model's own PropertyChanged handler is attached only afterwards, so the
        /// initial plan selection does not pass through OnFinanzierungViewModel_PropertyChanged.
        /// </summary>
        public FinanzierungViewModel(IUnityContainer container)
            : base(container, "Finanzierung")
        {
            Settings = new FinancingSettings();
            ToolbarConfig = new FinanzierungToolbarConfig();

            _dialogHelper = new DialogHelper(container);
            FinanzGlobals.initialization();

            // Must be assigned before the next statement, because SelectedFinanzplanId falls back
            // to the first entry of this set.
            FinanzierungsplanEntities = UnitOfWork.CreateActiveEntities<FPlanMaster>();

            // If the stored ID matches no plan, the result is null and the setter writes ID 1 to
            // the configuration. For example, a stored 9 whose plan no longer exists becomes 1.
            SelectedFinanzplan = FinanzierungsplanEntities.FirstOrDefault(f => f.FPlanMasterID == SelectedFinanzplanId);

            ColumnSettings = Settings.GetColumnSettings();

            PropertyChanged += OnFinanzierungViewModel_PropertyChanged;
        }

        public RendazoGridColumnSettings ColumnSettings { get; }

        /// <summary>
        /// Only Add changes from the three component repositories are handled. While the view is
        /// active the list is rebuilt at once; otherwise the rebuild is handed to StoreAction.
        /// Removals done in KreditbausteinLoeschenExecute rebuild the list directly instead.
        /// </summary>
        private void OnBausteinChanged(object sender, ObjectSetChangedEventArgs e)
        {
            if (e.ObjectSetChangedType == ObjectSetChangedTypes.Add)
            {
                if (IsActive)
                {
                    HandleBausteinChanged();
                }
                else
                {
                    StoreAction(new StoreActionInfo(new Action(HandleBausteinChanged)), true);
                }
            }
        }

        /// <summary>
        /// ResetFPlan runs before SetBausteine, whose figure recomputation reads the selected
        /// plan's FPlan.
        /// </summary>
        private void HandleBausteinChanged()
        {
            if (SelectedFinanzplan != null)
            {
                SelectedFinanzplan?.ResetFPlan();
                
                SetBausteine();
            }
        }

        /// <summary>
        /// A change of the evaluation's SelectedAnsicht rebuilds the evaluation to match; other
        /// property changes of the evaluation are ignored.
        /// </summary>
        private void OnAuswertungPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedAnsicht")
            {
                HandleAnsichtChanged();
            }
        }

        /// <summary>
        /// Re-evaluates DruckenCanExecute once the toolbar has loaded.
        /// </summary>
        public void OnToolbarLoaded(object sender, object eventArgs)
        {
            DruckenCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// All commands must exist before RaiseCanExecute or RaiseAuswertungCommands runs, because
        /// those call every command without null checks. The same handler is attached to the
        /// Hypoth, Leben and Bauspar repositories. Each += adds another subscription, so every
        /// Register needs a matching Unregister, or a rebuild would run more than once per event.
        /// </summary>
        protected override void Register()
        {
            ToolbarAnpassenCommand = new DelegateCommand<object>(ToolbarAnpassenExecute);
            KreditbausteinBearbeitenCommand = new DelegateCommand<IBaustein>(BearbeitenExecute, BearbeitenCanExecute);
            FinanzplanErstellenCommand = new DelegateCommand<object>(FinanzplanErstellenExecute, FinanzplanErstellenCanExecute);
            FinanzplanLoeschenCommand = new DelegateCommand<FPlanMaster>(FinanzplanLoeschenExecute, FinanzplanLoeschenCanExecute);
            FinanzplanKopierenCommand = new DelegateCommand<FPlanMaster>(FinanzplanKopieren_Execute, FinanzplanKopieren_CanExecute);
            FinanzplanUmbenennenCommand = new DelegateCommand<FPlanMaster>(FinanzplanUmbenennenExecute, FinanzplanUmbenennenCanExecute);
            KreditbausteinHinzufuegenCommand = new DelegateCommand<IBaustein>(KreditbausteinHinzufuegenExecute, KreditbausteinHinzufuegenCanExecute);
            KreditbausteinLoeschenCommand = new DelegateCommand<IBaustein>(KreditbausteinLoeschenExecute, KreditbausteinLoeschenCanExecute);
            AuswertungZuruecksetzenCommand = new DelegateCommand<object>(AuswertungZuruecksetzenExecute, AuswertungZuruecksetzenCanExecute);
            TilgungsplanAnzeigenCommand = new DelegateCommand<IBaustein>(TilgungsplanAnzeigenExecute, TilgungsplanAnzeigenCanExecute);
            EffektivzinsCommand = new DelegateCommand<object>(EffektivzinsExecute, EffektivzinsCanExecute);
            TilgungsplanCommand = new DelegateCommand<object>(TilgungsplanExecute, TilgungsplanCanExecute);
            BarwertkontoCommand = new DelegateCommand<object>(BarwertkontoExecute, BarwertkontoCanExecute);
            RestschuldCommand = new DelegateCommand<object>(RestschuldExecute, RestschuldCanExecute);
            ZinsTilgungCommand = new DelegateCommand<object>(ZinsTilgungExecute, ZinsTilgungCanExecute);
            FinanzierungsplanAnzeigenCommand = new DelegateCommand<IBaustein>(FinanzierungsplanAnzeigenExecute, FinanzierungsplanAnzeigenCanExecute);
            DruckenCommand = new DelegateCommand<object>(DruckenExecute, DruckenCanExecute);

            UnitOfWork.GetRepository<Hypoth>().ObjectSetChanged += OnBausteinChanged;
            UnitOfWork.GetRepository<Leben>().ObjectSetChanged += OnBausteinChanged;
            UnitOfWork.GetRepository<Bauspar>().ObjectSetChanged += OnBausteinChanged;

            base.Register();
        }

        /// <summary>
        /// Detaches the three handlers that Register attached, then lets Settings save if needed
        /// before the base class unregisters.
        /// </summary>
        protected override void Unregister()
        {
            UnitOfWork.GetRepository<Hypoth>().ObjectSetChanged -= OnBausteinChanged;
            UnitOfWork.GetRepository<Leben>().ObjectSetChanged -= OnBausteinChanged;
            UnitOfWork.GetRepository<Bauspar>().ObjectSetChanged -= OnBausteinChanged;

            Settings?.CheckSaveSettings();

            base.Unregister();
        }

        /// <summary>
        /// A new component changes both the command states and the detail panel. A new plan only
        /// affects command states, because its setter has already rebuilt the list and selection.
        /// </summary>
        private void OnFinanzierungViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedEntity")
            {
                RaiseCanExecute();
                SetDetails();
            }

            if (e.PropertyName == "SelectedFinanzplan")
            {
                RaiseCanExecute();
            }
        }

        /// <summary>
        /// Rebuilds Bausteine from the selected plan in a fixed order: all Hypoths, then Lebens,
        /// then Bauspars. SelectedFinanzplan must not be null here. The previous selection is
        /// captured before clearing so it can be restored if the new list still contains it.
        /// </summary>
        private void SetBausteine()
        {
            if (Bausteine == null)
            {
                Bausteine = new ObservableCollection<IBaustein>();
            }

            // ReSharper disable once SuspiciousTypeConversion.Global
            var selectedEntity = SelectedEntity;

            // Clearing instead of assigning a new collection keeps the same instance bound to the
            // view.
            Bausteine.Clear();

            foreach (var hypoth in SelectedFinanzplan.Hypoths)
            {
                Bausteine.Add(hypoth);
            }

            foreach (var leben in SelectedFinanzplan.Lebens)
            {
                Bausteine.Add(leben);
            }

            foreach (var bauspar in SelectedFinanzplan.Bauspars)
            {
                Bausteine.Add(bauspar);
            }

            // Falls back to the first component when nothing was selected or the previous selection
            // is not in this plan. The check below clears the selection when the plan has no
            // components at all.
            SelectedEntity = selectedEntity != null && Bausteine.Contains(selectedEntity) ? selectedEntity : Bausteine.FirstOrDefault();

            if (Bausteine.Count == 0)
            {
                SelectedEntity = null;
            }

            // The figures are recomputed from the plan after every rebuild, so added or removed
            // components show up in EffAuszahlung and Gesamtaufwand.
            SetAuszahlungAndGesamtaufwand();
        }

        /// <summary>
        /// Builds the detail view model for the selected component by KreditType. The four Hypoth
        /// kinds get an overview that wraps their type-specific view model, and Lebensversicherung
        /// and Bausparvertrag get their own overview types. An unlisted type, or no selection,
        /// leaves Details null.
        /// </summary>
        private void SetDetails()
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            if (SelectedEntity != null)
            {
                switch (SelectedEntity.KreditType)
                {
                    case BausteinType.HypothekDarlehen:
                        Details = new HypoUeberblickViewModel(new HypoViewModel(Container, SelectedEntity, string.Empty), Container, false);
                        break;

                    case BausteinType.HypothekVariableDarlehen:
                        Details = new HypoUeberblickViewModel(new HypoVarViewModel(Container, SelectedEntity, string.Empty), Container, false);
                        break;

                    case BausteinType.HypothekTilgungsdarlehen:
                        Details = new TilgungsdarlehenUeberblickViewModel(new TilgungsdarlehenViewModel(Container, SelectedEntity, string.Empty), Container, false);
                        break;

                    case BausteinType.HypothekTilgungsfreiesDarlehen:
                        Details = new HypoUeberblickViewModel(new TilgFreiViewModel(Container, SelectedEntity, string.Empty), Container, false);
                        break;

                    case BausteinType.Lebensversicherung:
                        Details = new LebensversicherungUeberblickViewModel(new LebensversicherungViewModel(Container, SelectedEntity, string.Empty), false);
                        break;

                    case BausteinType.Bausparvertrag:
                        Details = new BsvUebersichtViewModel(new BausparvertragViewModel(Container, SelectedEntity, string.Empty, false), false);
                        break;

                    default:
                        Details = null;
                        break;
                }
            }
            else
            {
                Details = null;
            }
        }

        /// <summary>
        /// Refreshes the commands whose CanExecute depends on SelectedEntity or on a command
        /// argument that changes with the plan. FinanzplanErstellen and the evaluation-only
        /// commands are left out, because they depend only on Auswertung or ZeigeAuswertung.
        /// </summary>
        private void RaiseCanExecute()
        {
            KreditbausteinBearbeitenCommand.RaiseCanExecuteChanged();
            KreditbausteinHinzufuegenCommand.RaiseCanExecuteChanged();
            KreditbausteinLoeschenCommand.RaiseCanExecuteChanged();
            FinanzplanLoeschenCommand.RaiseCanExecuteChanged();
            FinanzplanKopierenCommand.RaiseCanExecuteChanged();
            FinanzplanUmbenennenCommand.RaiseCanExecuteChanged();
            TilgungsplanAnzeigenCommand.RaiseCanExecuteChanged();
            FinanzierungsplanAnzeigenCommand.RaiseCanExecuteChanged();
            DruckenCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Refreshes every command that has a CanExecute. It is called when an evaluation is opened
        /// or reset, because that turns the editing commands off or on together and does the
        /// opposite for the evaluation commands.
        /// </summary>
        private void RaiseAuswertungCommands()
        {
            AuswertungZuruecksetzenCommand.RaiseCanExecuteChanged();
            EffektivzinsCommand.RaiseCanExecuteChanged();
            KreditbausteinBearbeitenCommand.RaiseCanExecuteChanged();
            FinanzplanErstellenCommand.RaiseCanExecuteChanged();
            FinanzplanLoeschenCommand.RaiseCanExecuteChanged();
            FinanzplanKopierenCommand.RaiseCanExecuteChanged();
            FinanzplanUmbenennenCommand.RaiseCanExecuteChanged();
            KreditbausteinHinzufuegenCommand.RaiseCanExecuteChanged();
            KreditbausteinLoeschenCommand.RaiseCanExecuteChanged();
            TilgungsplanAnzeigenCommand.RaiseCanExecuteChanged();
            FinanzierungsplanAnzeigenCommand.RaiseCanExecuteChanged();
            TilgungsplanCommand.RaiseCanExecuteChanged();
            BarwertkontoCommand.RaiseCanExecuteChanged();
            RestschuldCommand.RaiseCanExecuteChanged();
            ZinsTilgungCommand.RaiseCanExecuteChanged();
            DruckenCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Keeps the kind of evaluation but switches its scope. KreditBez "Alle" selects the whole
        /// plan: the Tilgung variants are rebuilt as Finanzierung variants, and a
        /// TilgungsplanViewModel is replaced by the whole-plan FinanzierungsplanViewModel. Any
        /// other selection means a single component: the Finanzierung variants become Tilgung
        /// variants, a FinanzierungsplanViewModel becomes a repayment plan, and an open
        /// TilgungsplanViewModel only refreshes its details in place.
        /// </summary>
        private void HandleAnsichtChanged()
        {
            if (Auswertung.SelectedAnsicht.KreditBez == "Alle")
            {
                // Set before the Execute calls below, because those methods choose the variant
                // from IsAuswertungTilgung.
                IsAuswertungTilgung = false;
                if (Auswertung is TilgungsplanViewModel)
                {
                    // FinanzierungsplanAnzeigenExecute does not use its argument; it takes the
                    // plan from the current evaluation.
                    FinanzierungsplanAnzeigenExecute(SelectedEntity);
                }
                else if (Auswertung is EffektivzinsTilgungViewModel)
                {
                    EffektivzinsExecute(null);
                }
                else if (Auswertung is BarwertkontoTilgungViewModel)
                {
                    BarwertkontoExecute(null);
                }
                else if (Auswertung is RestschuldTilgungViewModel)
                {
                    RestschuldExecute(null);
                }
                else if (Auswertung is ZinsTilgungTilgungViewModel)
                {
                    ZinsTilgungExecute(null);
                }
            }
            else
            {
                IsAuswertungTilgung = true;
                if (Auswertung is FinanzierungsplanViewModel)
                {
                    // Null is enough here: with Auswertung set, TilgungsplanAnzeigenExecute skips
                    // its component checks and takes the plan and component from the current
                    // evaluation's Finanzplan and SelectedAnsicht.
                    TilgungsplanAnzeigenExecute(null);
                }
                else if (Auswertung is TilgungsplanViewModel)
                {
                    (Auswertung as TilgungsplanViewModel).SetDetails();
                }
                else if (Auswertung is EffektivzinsFinanzierungViewModel)
                {
                    EffektivzinsExecute(null);
                }
                else if (Auswertung is BarwertkontoFinanzierungViewModel)
                {
                    BarwertkontoExecute(null);
                }
                else if (Auswertung is RestschuldFinanzierungViewModel)
                {
                    RestschuldExecute(null);
                }
                else if (Auswertung is ZinsTilgungFinanzierungViewModel)
                {
                    ZinsTilgungExecute(null);
                }

                // Applies to whichever evaluation is current after the branch above, which for
                // most branches is a newly built instance.
                Auswertung.IsAnsichtEnable = true;
            }
        }

        private void ToolbarAnpassenExecute(object obj)
        {
            try
            {
                // Exceptions from the toolbar configuration dialog are logged and not rethrown.
                ToolbarConfigurationDialogViewModel.ShowDialog(ToolbarConfig);
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }
        }

        private bool BearbeitenCanExecute(IBaustein arg)
        {
            // Editing is offered only outside evaluation mode and with a component selected.
            return SelectedEntity != null && Auswertung == null;
        }

        /// <summary>
        /// Shows the edit dialog for SelectedEntity; the argument is not used. The
        /// BearbeitenViewModel is disposed when the dialog closes, and only a true result rebuilds
        /// Details so the detail panel picks up the edited values.
        /// </summary>
        private void BearbeitenExecute(IBaustein obj)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            if (SelectedEntity == null)
            {
                return;
            }

            // The popup service is resolved by its registered name. If none is returned, the
            // method ends without showing anything.
            var popup = Container.Resolve<IPopupService>("BearbeitenView");
            var args = new PopupArgs("Bearbeiten")
                           {
                               CanResize = false, 
                               Icon = BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)), 
                           };

            if (popup == null)
            {
                return;
            }

            using (var bearbeitenViewModel = new BearbeitenViewModel(SelectedEntity, Container, UnitOfWork))
            {
                var result = popup.ShowViewModelInDialog(bearbeitenViewModel, args);
                if (result == true)
                {
                    SetDetails();
                }
            }
        }

        private bool FinanzplanErstellenCanExecute(object arg)
        {
            // Creating a plan is blocked while an evaluation is open.
            return Auswertung == null;
        }

        /// <summary>
        /// Creates a plan with a generated name and saves it before selecting it. Selecting it
        /// stores its ID in the user configuration and fills Bausteine from its component lists.
        /// </summary>
        private void FinanzplanErstellenExecute(object obj)
        {
            try
            {
                // The busy indicator is pushed here and popped in finally, so push and pop stay
                // paired even when saving throws. Exceptions are logged and not rethrown.
                DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.ShowWaitAnimation);

                var finanzplanMaster = FinanzierungsplanEntities.CreateAndAddObject();
                finanzplanMaster.SetBezeichnungSafe(finanzplanMaster.GetNewName());
                UnitOfWork.Save();
                SelectedFinanzplan = finanzplanMaster;
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
            finally
            {
                DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.ShowWaitAnimation);
            }
        }

        private bool FinanzplanLoeschenCanExecute(FPlanMaster arg)
        {
            // Needs a plan argument and editing mode.
            return arg != null && Auswertung == null;
        }

        private void FinanzplanLoeschenExecute(FPlanMaster obj)
        {
            try
            {
                DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.ShowWaitAnimation);

                if (obj != null)
                {
                    // Returning here still runs the finally block, so the busy indicator is popped
                    // when the user declines.
                    if (HinweisProvider.Show(HinweisKonstanten.HFinanzPlanDelete, obj.Bezeichnung) != HinweisResult.Yes)
                    {
                        return;
                    }

                    FinanzierungsplanEntities.Delete(obj);
                    UnitOfWork.Save();
                    // After deletion the last remaining plan is selected. If none is left, the
                    // selection becomes null and ID 1 is stored.
                    SelectedFinanzplan = FinanzierungsplanEntities.LastOrDefault();
                }
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
            }
            finally
            {
                DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.ShowWaitAnimation);
            }
        }

        // ReSharper disable once InconsistentNaming
        private bool FinanzplanKopieren_CanExecute(FPlanMaster arg)
        {
            // Needs only a plan argument.
            return arg != null;
        }

        // ReSharper disable once InconsistentNaming
        private void FinanzplanKopieren_Execute(FPlanMaster obj)
        {
            // Copies the selected plan into a new plan, together with all its components and their
            // dependent rows. Nothing happens when the name dialog is cancelled or returns an
            // empty name.
            if (SelectedFinanzplan == null)
            {
                return;
            }

            var popup = Container.Resolve<IPopupService>("SpeichernUnter");
            var args = new PopupArgs("Speichern unter...")
                           {
                               CanResize = false,
                               Icon = BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
                           };

            // Proposes "Kopie: " plus the current name, so a plan named Haus is offered as "Kopie:
            // Haus", limited to the same maximum length.
            var vm = new SpeichernUnterViewModel("Kopie: " + SelectedFinanzplan.Bezeichnung, SelectedFinanzplan.BezeichnungMaxLength);
            var isOk = popup.ShowViewModelInDialog(vm, args);

            var newName = vm.Bezeichnung;
            if (isOk == true && !string.IsNullOrEmpty(vm.Bezeichnung))
            {
                FinanzGlobals.initialization();
            
                try
                {
                    DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.ShowWaitAnimation);

                    // If any plan already has the entered name, a name generated by obj.GetNewName
                    // replaces it, so the entered name is not reused.
                    if (FinanzierungsplanEntities.Any(f => f.Bezeichnung == vm.Bezeichnung))
                    {
                        newName = obj.GetNewName();
                    }
              
                    // The new plan is saved first so that it exists before components are attached
                    // to it.
                    var newFinanzplan = FinanzierungsplanEntities.CreateAndAddObject();
                    newFinanzplan.SetBezeichnungSafe(newName);

                    UnitOfWork.Save();

                    foreach (var oldHypoth in SelectedFinanzplan.Hypoths)
                    {
                        // Only these four Hypoth kinds are copied; a Hypoth with any other
                        // KreditType is left out of the copy.
                        if (oldHypoth.KreditType == BausteinType.HypothekDarlehen ||
                            oldHypoth.KreditType == BausteinType.HypothekVariableDarlehen ||
                            oldHypoth.KreditType == BausteinType.HypothekTilgungsdarlehen ||
                            oldHypoth.KreditType == BausteinType.HypothekTilgungsfreiesDarlehen)
                        {
                            var newHypoth = UnitOfWork.CreateObject<Hypoth>();

                            oldHypoth.CopyTo(newHypoth);
                            // The key is reset to 0 and the timestamp cleared below, so the copy
                            // is stored as its own row and does not carry the source row's values.
                            // Dependent rows are copied separately in the loops that follow.
                            newHypoth.HypothID = 0;
                            newHypoth.ResetDependendSets();

                            newFinanzplan.Hypoths.Add(newHypoth);
                            newHypoth.SSMA_TimeStamp = null;

                            // Saved before its children so that GetId returns the new key. Each
                            // copied HypothFoerder and HypothSonder then receives that key as its
                            // HypothID.
                            UnitOfWork.Save();

                            var newHid = newHypoth.GetId();

                            foreach (var oldHf in oldHypoth.HypothFoerders)
                            {
                                var newHf = UnitOfWork.CreateObject<HypothFoerder>();
                                oldHf.CopyTo(newHf);
                                newHf.ResetDependendSets();
                                newHf.HypothFoerderID = 0;
                                newHf.HypothID = newHid;
                                newHf.SSMA_TimeStamp = null;
                                UnitOfWork.Save();
                            }

                            foreach (var oldHs in oldHypoth.HypothSonders)
                            {
                                var newHs = UnitOfWork.CreateObject<HypothSonder>();
                                oldHs.CopyTo(newHs);
                                newHs.ResetDependendSets();
                                newHs.HypothSonderID = 0;
                                newHs.HypothID = newHid;
                                newHs.SSMA_TimeStamp = null;
                                UnitOfWork.Save();
                            }
                        }
                    }

                    // Lebens are copied without a type filter, each with its LebensFoerders linked
                    // through the new LebensID.
                    foreach (var oldLeben in SelectedFinanzplan.Lebens)
                    {
                        var newLeben = UnitOfWork.CreateObject<Leben>();
                        oldLeben.CopyTo(newLeben);
                        newLeben.LebensID = 0;
                        newLeben.ResetDependendSets();
                        newFinanzplan.Lebens.Add(newLeben);
                        newLeben.SSMA_TimeStamp = null;
                        UnitOfWork.Save();
                        var newLId = newLeben.GetId();
                        foreach (var oldLbf in oldLeben.LebensFoerders)
                        {
                            var newLbf = UnitOfWork.CreateObject<LebensFoerder>();
                            oldLbf.CopyTo(newLbf);
                            newLbf.ResetDependendSets();
                            newLbf.LebensFoerderID = 0;
                            newLbf.LebensID = newLId;
                            newLbf.SSMA_TimeStamp = null;
                            UnitOfWork.Save();
                        }
                    }

                    // Each Bauspar is copied with three dependent sets. The BSVors have Foerder
                    // and Sonder rows of their own, which are linked to the new BSVor's key
                    // through their HypothID field.
                    foreach (var oldBaus in SelectedFinanzplan.Bauspars)
                    {
                        var newBsv = UnitOfWork.CreateObject<Bauspar>();

                        oldBaus.CopyTo(newBsv);
                        newBsv.BausparID = 0;
                        newBsv.ResetDependendSets();
                        newFinanzplan.Bauspars.Add(newBsv);
                        newBsv.SSMA_TimeStamp = null;
                        UnitOfWork.Save();
                        var newBid = newBsv.GetId();
                        foreach (var oldBFoe in oldBaus.BausparFoerders)
                        {
                            var newBsvF = UnitOfWork.CreateObject<BausparFoerder>();
                            oldBFoe.CopyTo(newBsvF);
                            newBsvF.ResetDependendSets();
                            newBsvF.BausparFoerderID = 0;
                            newBsvF.BausparID = newBid;
                            newBsvF.SSMA_TimeStamp = null;
                            UnitOfWork.Save();
                        }

                        foreach (var oldBsvS in oldBaus.BausparSonders)
                        {
                            var newBsvS = UnitOfWork.CreateObject<BausparSonder>();
                            oldBsvS.CopyTo(newBsvS);
                            newBsvS.ResetDependendSets();
                            newBsvS.BausparSonderID = 0;
                            newBsvS.BausparID = newBid;
                            newBsvS.SSMA_TimeStamp = null;
                            UnitOfWork.Save();
                        }

                        foreach (var oldVor in oldBaus.BSVors)
                        {
                            var newVor = UnitOfWork.CreateObject<BSVor>();
                            oldVor.CopyTo(newVor);
                            newVor.ResetDependendSets();
                            newVor.HypoID = 0;
                            newVor.BausparID = newBid;
                            newVor.SSMA_TimeStamp = null;
                            UnitOfWork.Save();
                            // Read after the save, so the BSVor children below link to the copied
                            // BSVor and not to the source.
                            var newVid = newVor.GetId();

                            foreach (var oldVorF in oldVor.BSVorFoerders)
                            {
                                var newVorF = UnitOfWork.CreateObject<BSVorFoerder>();
                                oldVorF.CopyTo(newVorF);
                                newVorF.ResetDependendSets();
                                newVorF.HypoFoerderID = 0;
                                newVorF.HypothID = newVid;
                                newVorF.SSMA_TimeStamp = null;
                                UnitOfWork.Save();
                            }

                            foreach (var olVorS in oldVor.BSVorSonders)
                            {
                                var newVorS = UnitOfWork.CreateObject<BSVorSonder>();
                                olVorS.CopyTo(newVorS);
                                newVorS.ResetDependendSets();
                                newVorS.HypoSonderID = 0;
                                newVorS.HypothID = newVid;
                                newVorS.SSMA_TimeStamp = null;
                                UnitOfWork.Save();
                            }
                        }
                    }

                    // Selecting the copy stores its ID and rebuilds Bausteine from the copied
                    // components.
                    SelectedFinanzplan = newFinanzplan;
                }
                catch (Exception ex)
                {
                    DefaultLogging.Log(ex);
                }
                finally
                {
                    DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.ShowWaitAnimation);
                }
            }
        }

        private bool FinanzplanUmbenennenCanExecute(FPlanMaster arg)
        {
            return arg != null && Auswertung == null;
        }

        /// <summary>
        /// Renames the given plan through the same name dialog. If any plan, including this one,
        /// already has the entered name, a generated name is used. For example, confirming the
        /// unchanged name Haus sets the name from GetNewName rather than Haus.
        /// </summary>
        private void FinanzplanUmbenennenExecute(FPlanMaster obj)
        {
            var popup = Container.Resolve<IPopupService>("SpeichernUnter");
            var args = new PopupArgs("Speichern unter...")
            {
                CanResize = false,
                Icon = BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
            };

            var vm = new SpeichernUnterViewModel(obj.Bezeichnung, obj.BezeichnungMaxLength);
            var result = popup.ShowViewModelInDialog(vm, args);

            if (result == true && !string.IsNullOrEmpty(vm.Bezeichnung))
            {
                try
                {
                    DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.ShowWaitAnimation);

                    if (FinanzierungsplanEntities.Any(f => f.Bezeichnung == vm.Bezeichnung))
                    {
                        obj.SetBezeichnungSafe(obj.GetNewName());
                    }
                    else
                    {
                        obj.SetBezeichnungSafe(vm.Bezeichnung);
                    }

                    UnitOfWork.Save();
                }
                catch (Exception e)
                {
                    DefaultLogging.Log(e);
                }
                finally
                {
                    DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.ShowWaitAnimation);
                }
            }
        }

        private bool KreditbausteinHinzufuegenCanExecute(IBaustein arg)
        {
            // Adding needs a selected plan and editing mode.
            return SelectedFinanzplan != null && Auswertung == null;
        }

        /// <summary>
        /// Opens the add wizard for the selected plan and returns without refreshing. Bausteine is
        /// rebuilt by OnBausteinChanged when a component repository reports an Add.
        /// </summary>
        private void KreditbausteinHinzufuegenExecute(IBaustein obj)
        {
            var wizard = new Wizard();
            var vm = new HinzufuegenDialogViewModel(wizard.NavigationService, UnitOfWork, SelectedFinanzplan, Container);
            
            wizard.DataContext = vm;
            WizardManager.ShowWizard(wizard);
        }

        private bool KreditbausteinLoeschenCanExecute(IBaustein arg)
        {
            return SelectedEntity != null && Auswertung == null;
        }

        private void KreditbausteinLoeschenExecute(IBaustein obj)
        {
            // Confirms with the selected component's name and removes SelectedEntity, not the
            // command argument.
            if (HinweisProvider.Show(HinweisKonstanten.HKreditDelete, SelectedEntity.Bezeichnung) == HinweisResult.Yes)
            {
                try
                {
                    DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.ShowWaitAnimation);

                    // ReSharper disable once SuspiciousTypeConversion.Global
                    SelectedEntity.Remove();
                    UnitOfWork.Save();
                    // Clearing the selection before rebuilding makes SetBausteine fall back to the
                    // first remaining component, or to none if the plan is now empty.
                    SelectedEntity = null;
                    HandleBausteinChanged();
                }
                catch (Exception e)
                {
                    DefaultLogging.Log(e);
                }
                finally
                {
                    DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.ShowWaitAnimation);
                }
            }
        }

        private bool AuswertungZuruecksetzenCanExecute(object arg)
        {
            return ZeigeAuswertung;
        }

        /// <summary>
        /// Leaves evaluation mode. It closes the Restschuld dialog, hides the panel and detaches
        /// from the old evaluation before dropping it, so that evaluation no longer triggers
        /// HandleAnsichtChanged. It then recomputes the plan figures that the null assignment left
        /// unchanged and re-enables the editing commands.
        /// </summary>
        private void AuswertungZuruecksetzenExecute(object obj)
        {
            _dialogHelper.CloseRestschuldDialog();
            
            ZeigeAuswertung = false;

            Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
            Auswertung = null;

            SetAuszahlungAndGesamtaufwand();

            RaiseAuswertungCommands();
        }

        private bool TilgungsplanAnzeigenCanExecute(IBaustein arg)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            return SelectedEntity != null && Auswertung == null;
        }

        /// <summary>
        /// Outside evaluation mode, a Bauspar component, or a Leben component with a positive
        /// BeitragsBetrag, opens the whole-plan view over the component's own plan (BausparJost or
        /// LVPlan). Every other case opens a repayment plan for one component. When an evaluation
        /// is already open, its Finanzplan and SelectedAnsicht replace the selected plan and
        /// component.
        /// </summary>
        private void TilgungsplanAnzeigenExecute(IBaustein obj)
        {
            IFPlan fPlan;
            // The component checks read obj, so they run only when no evaluation is open.
            // HandleAnsichtChanged and TilgungsplanExecute pass null while Auswertung is set, so
            // they skip this block.
            if (Auswertung == null)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                if (obj.Baustein == EnumHelper.ConvertEnumToString(Kreditbaustein.Bauspardarlehen) 
                    || (obj.Baustein == EnumHelper.ConvertEnumToString(Kreditbaustein.Lebensversicherung) && (obj as Leben).LVKredit.LebenData.BeitragsBetrag > 0))
                {
                    // ReSharper disable once SuspiciousTypeConversion.Global
                    if (obj.Baustein == EnumHelper.ConvertEnumToString(Kreditbaustein.Bauspardarlehen))
                    {
                        // ReSharper disable once SuspiciousTypeConversion.Global
                        fPlan = (obj as Bauspar).BSVKredit.BausparJost;
                    }
                    else
                    {
                        // ReSharper disable once SuspiciousTypeConversion.Global
                        fPlan = (obj as Leben).LVKredit.LVPlan;
                    }

                    ZeigeAuswertung = true;
                    IsAuswertungTilgung = false;

                    if (Auswertung != null)
                    {
                        Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
                    }

                    Auswertung = new FinanzierungsplanViewModel(fPlan, _dialogHelper);
                    Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
                    RaiseAuswertungCommands();
                    return;
                }
            }

            // SelectedFinanzplan and SelectedEntity are read here even when an open evaluation
            // then supplies both values, so both must be set.
            ZeigeAuswertung = true;
            IsAuswertungTilgung = true;
            fPlan = SelectedFinanzplan.FPlan;
            var ihypo = SelectedEntity.Kredit;

            if (Auswertung != null)
            {
                fPlan = Auswertung.Finanzplan;
                ihypo = Auswertung.SelectedAnsicht;

                Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
            }

            Auswertung = new TilgungsplanViewModel(ihypo, fPlan, Container, _dialogHelper);
            Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
            RaiseAuswertungCommands();
        }

        private bool TilgungsplanCanExecute(object arg)
        {
            return Auswertung != null;
        }

        /// <summary>
        /// Reopens the table view in the current scope: a per-component repayment plan when
        /// IsAuswertungTilgung is set, otherwise the whole-plan view.
        /// </summary>
        private void TilgungsplanExecute(object obj)
        {
            if (IsAuswertungTilgung)
            {
                TilgungsplanAnzeigenExecute(null);
            }
            else
            {
                FinanzierungsplanAnzeigenExecute(null);
            }
        }

        private bool EffektivzinsCanExecute(object arg)
        {
            return Auswertung != null;
        }

        /// <summary>
        /// Starts from the selected plan and component, which the open evaluation's Finanzplan and
        /// SelectedAnsicht replace when one exists. It detaches from the old evaluation before the
        /// new one is assigned. IsAuswertungTilgung picks the per-component or the whole-plan
        /// variant, and the whole-plan variant does not take the component.
        /// </summary>
        private void EffektivzinsExecute(object obj)
        {
            var fPlan = SelectedFinanzplan.FPlan;
            var ihypo = SelectedEntity.Kredit;

            if (Auswertung != null)
            {
                fPlan = Auswertung.Finanzplan;
                ihypo = Auswertung.SelectedAnsicht;

                Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
            }

            if (IsAuswertungTilgung)
            {
                // This constructor takes the component first and the plan second. The Tilgung
                // variants for Barwertkonto, Restschuld and ZinsTilgung take the plan first.
                Auswertung = new EffektivzinsTilgungViewModel(ihypo, fPlan, _dialogHelper);
            }
            else
            {
                Auswertung = new EffektivzinsFinanzierungViewModel(fPlan, _dialogHelper);
            }

            // Commands are not refreshed here, because Auswertung stays non-null and
            // ZeigeAuswertung is unchanged, so no CanExecute result changes.
            Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
        }

        private bool BarwertkontoCanExecute(object arg)
        {
            return Auswertung != null;
        }

        /// <summary>
        /// Same flow as EffektivzinsExecute for the Barwertkonto evaluation; SelectedFinanzplan and
        /// SelectedEntity must be non-null because they are read first.
        /// </summary>
        private void BarwertkontoExecute(object obj)
        {
            var fPlan = SelectedFinanzplan.FPlan;
            var ihypo = SelectedEntity.Kredit;

            if (Auswertung != null)
            {
                fPlan = Auswertung.Finanzplan;
                ihypo = Auswertung.SelectedAnsicht;

                Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
            }

            if (IsAuswertungTilgung)
            {
                Auswertung = new BarwertkontoTilgungViewModel(fPlan, ihypo, _dialogHelper);
            }
            else
            {
                Auswertung = new BarwertkontoFinanzierungViewModel(fPlan, _dialogHelper);
            }

            Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
        }

        private bool RestschuldCanExecute(object arg)
        {
            return Auswertung != null;
        }

        /// <summary>
        /// Same flow as EffektivzinsExecute for the Restschuld evaluation, with the plan passed
        /// before the component in the Tilgung variant.
        /// </summary>
        private void RestschuldExecute(object obj)
        {
            var fPlan = SelectedFinanzplan.FPlan;
            var ihypo = SelectedEntity.Kredit;

            if (Auswertung != null)
            {
                fPlan = Auswertung.Finanzplan;
                ihypo = Auswertung.SelectedAnsicht;

                Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
            }

            if (IsAuswertungTilgung)
            {
                Auswertung = new RestschuldTilgungViewModel(fPlan, ihypo, _dialogHelper);
            }
            else
            {
                Auswertung = new RestschuldFinanzierungViewModel(fPlan, _dialogHelper);
            }

            Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
        }

        private bool ZinsTilgungCanExecute(object arg)
        {
            return Auswertung != null;
        }

        /// <summary>
        /// Same flow as EffektivzinsExecute for the ZinsTilgung evaluation, with the plan passed
        /// before the component in the Tilgung variant.
        /// </summary>
        private void ZinsTilgungExecute(object obj)
        {
            var fPlan = SelectedFinanzplan.FPlan;
            var ihypo = SelectedEntity.Kredit;

            if (Auswertung != null)
            {
                fPlan = Auswertung.Finanzplan;
                ihypo = Auswertung.SelectedAnsicht;

                Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
            }

            if (IsAuswertungTilgung)
            {
                Auswertung = new ZinsTilgungTilgungViewModel(fPlan, ihypo, _dialogHelper);
            }
            else
            {
                Auswertung = new ZinsTilgungFinanzierungViewModel(fPlan, _dialogHelper);
            }

            Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
        }

        private bool FinanzierungsplanAnzeigenCanExecute(IBaustein arg)
        {
            return SelectedEntity != null && Auswertung == null;
        }

        /// <summary>
        /// Opens the whole-plan view and does not use its argument. An open evaluation keeps its
        /// own Finanzplan; otherwise the selected plan's FPlan is shown.
        /// </summary>
        private void FinanzierungsplanAnzeigenExecute(IBaustein obj)
        {
            ZeigeAuswertung = true;
            IsAuswertungTilgung = false;

            var fPlan = SelectedFinanzplan.FPlan;

            if (Auswertung != null)
            {
                Auswertung.PropertyChanged -= OnAuswertungPropertyChanged;
                fPlan = Auswertung.Finanzplan;
            }

            Auswertung = new FinanzierungsplanViewModel(fPlan, _dialogHelper);
            Auswertung.PropertyChanged += OnAuswertungPropertyChanged;
            RaiseAuswertungCommands();
        }

        private bool DruckenCanExecute(object arg)
        {
            return Auswertung != null;
        }

        private void DruckenExecute(object obj)
        {
            // Printing is delegated to the current evaluation together with the command parameter.
            // With no evaluation open nothing happens, and DruckenCanExecute keeps the command
            // disabled in that case.
            Auswertung?.Drucken(obj);
        }
    }
}
