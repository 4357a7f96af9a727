/*
 * Backs a dialog for editing one financing building block (a loan, life insurance or
 * building-savings contract). The constructor picks one calculation view model to match the
 * block's KreditType and builds an ordered list of tabs, all sharing that same view model.
 * Selecting a tab whose header is "Überblick" or "Übersicht" recalculates the view model and
 * refills the matching overview tab. Changes raised by the view model add or remove optional tabs
 * while the dialog is open. Ok writes the values back and saves the unit of work; Cancel discards
 * the edit and resets the block.
 */
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels;
using Rendazo.MeinGeld.Modules.Finanzierung.Interfaces;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
    /// <summary>
    /// Owns the tab list and the single shared calculation view model; the base class provides the
    /// Ok/Cancel window handling that the overrides below extend.
    /// </summary>
    public class BearbeitenViewModel : DialogBaseViewModel
    {
        #region fields
        /// <summary>
        /// Built from the container in the constructor; it opens the notes dialog, which both Ok
        /// and Cancel close before the window goes away.
        /// </summary>
        private readonly DialogHelper _dialogHelper;
        private IBaustein _baustein;
        /// <summary>
        /// The tab currently shown; every assignment goes through SelectedTeb so that overview tabs
        /// are recalculated on selection.
        /// </summary>
        private BearbeitenBaseViewModel _selectedTeb;
        private bool _showZinsdetails;
        /// <summary>
        /// The one calculation view model created in InitTabs and handed to every tab, so an edit
        /// on any tab is seen by all the others.
        /// </summary>
        private BausteinBaseViewModel _viewModel;
        #endregion

        #region properties
        public IBaustein Baustein
        {
            get { return _baustein; }
            set { _baustein = value; OnPropertyChanged("Baustein"); }
        }
        public IUnityContainer Container { get; set; }
        /// <summary>
        /// Save is called only from Ok_Execute and CancelEdit only from Cancel_Execute, so nothing
        /// is written while the dialog stays open.
        /// </summary>
        protected IUnitOfWork UnitOfWork { get; set; }
        public DelegateCommand<object> NotizenCommand { get; set; }
        public DelegateCommand<object> ZinsdetailsCommand { get; set; }
        public ObservableCollection<BearbeitenBaseViewModel> Tabs { get; set; }
        public BearbeitenBaseViewModel SelectedTeb 
        {
            get { return _selectedTeb; }
            set
            {
                _selectedTeb = value; 
                // Tabs are matched by their header text, not by type, so an overview tab whose
                // header is neither of these two strings is not recalculated when it is selected.
                if(_selectedTeb.Header == "Überblick" || _selectedTeb.Header == "Übersicht")
                {
                    // Calc runs before the change notification, so the view sees the overview with
                    // fresh values as soon as it switches to it.
                    Calc();
                }
                OnPropertyChanged("SelectedTeb");
            }
        }
        public bool ShowZinsdetails
        {
            get { return _showZinsdetails; }
            set
            {
                _showZinsdetails = value; 
                OnPropertyChanged("ShowZinsdetails");
            }
        }

        /// <summary>
        /// Raises no change notification; in the code shown it is assigned only in InitTabs, before
        /// any binding reads it.
        /// </summary>
        public BausteinBaseViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                _viewModel = value;
            }
        }
        #endregion

        #region constructors
        public BearbeitenViewModel(IBaustein baustein, IUnityContainer container, IUnitOfWork unitOfWork)
        {
            // These three assignments must come before InitTabs, because InitTabs reads Container
            // and Baustein when it builds the calculation view model.
            Baustein = baustein;
            Container = container;
            UnitOfWork = unitOfWork;
            // InitTabs also selects the first tab, so the tab list and selection exist before the
            // commands are created.
            InitTabs(baustein);
            _dialogHelper = new DialogHelper(container);
            NotizenCommand = new DelegateCommand<object>(Notizen_Execute);
            ZinsdetailsCommand = new DelegateCommand<object>(Zinsdetails_Execute);
        }
        #endregion
        #region private methods
        private void Notizen_Execute(object obj)
        {
            // Passes the shared view model, so the notes dialog works on the same object the tabs
            // edit.
            _dialogHelper.ShowNotizenDialog(Baustein.Bezeichnung, this.ViewModel);
        }
        private void Zinsdetails_Execute(object obj)
        {
            // Only flips the flag; whatever shows the interest details reacts through the
            // ShowZinsdetails change notification.
            this.ShowZinsdetails = !this.ShowZinsdetails; 
        }
        private void InitTabs(IBaustein baustein)
        {
            this.Tabs = new ObservableCollection<BearbeitenBaseViewModel>();
            // Each case creates its own calculation view model, subscribes to its changes and adds
            // the tabs in a fixed order; the order of the Add calls decides the order the tabs
            // appear in.
            switch (baustein.KreditType) 
            {
                // Darlehen
                case BausteinType.HypothekDarlehen:
                    // BausteinViewModel ermitteln
                    this.ViewModel = new HypoViewModel(this.Container, this.Baustein, String.Empty);
                    // The subscription lets OnViewModelPropertyChanged add or remove optional tabs
                    // while the dialog is open.
                    this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    // Sichten einfügen
                    Tabs.Add(new HypoGrunddatenViewModel((HypoViewModel)this.ViewModel));
                    Tabs.Add(new HypoKontofuehrungViewModel((HypoViewModel)this.ViewModel));
                    Tabs.Add(new HypoGebuehrenViewModel((HypoViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondergebuehrenViewModel((HypoViewModel)this.ViewModel));
                    // The part-payment tab takes the view model through ITeilauszahlungProvider,
                    // so each loan type must implement that interface or this cast throws.
                    Tabs.Add(new HypoTeilauszahlungenViewModel((ITeilauszahlungProvider)this.ViewModel));
                    Tabs.Add(new HypoTilgungswechselViewModel((HypoViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondertilgungenViewModel((HypoViewModel)this.ViewModel));
                    // The overview tab comes last, so it is never the first tab selected in this
                    // case.
                    Tabs.Add(new HypoUeberblickViewModel((HypoViewModel)this.ViewModel, this.Container, true));
                    break;
                case BausteinType.HypothekVariableDarlehen:
                    // BausteinViewModel ermitteln
                    this.ViewModel = new HypoVarViewModel(this.Container, this.Baustein, String.Empty);
                    this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    // Sichten einfügen
                    Tabs.Add(new HypoGrunddatenViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoKontofuehrungViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoGebuehrenViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondergebuehrenViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoTeilauszahlungenViewModel((ITeilauszahlungProvider)this.ViewModel));
                    // Unlike the plain loan, the variable loan has an interest-change tab at index
                    // 5, ahead of the repayment-change tab.
                    Tabs.Add(new HypoZinswechselViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoTilgungswechselViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondertilgungenViewModel((HypoVarViewModel)this.ViewModel));
                    Tabs.Add(new HypoUeberblickViewModel((HypoVarViewModel)this.ViewModel, this.Container, true));
                    break;
                case BausteinType.HypothekTilgungsdarlehen:
                    // BausteinViewModel ermitteln
                    this.ViewModel = new TilgungsdarlehenViewModel(this.Container, this.Baustein, String.Empty);
                    this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    // Sichten einfügen
                    Tabs.Add(new HypoGrunddatenViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new HypoKontofuehrungViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new HypoGebuehrenViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondergebuehrenViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new HypoTeilauszahlungenViewModel((ITeilauszahlungProvider)this.ViewModel));
                    Tabs.Add(new HypoZinswechselViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new HypoTilgungswechselViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondertilgungenViewModel((TilgungsdarlehenViewModel)this.ViewModel));
                    Tabs.Add(new TilgungsdarlehenUeberblickViewModel((TilgungsdarlehenViewModel)this.ViewModel, this.Container, true));
                    break;
                case BausteinType.HypothekTilgungsfreiesDarlehen:
                    // BausteinViewModel ermitteln
                    this.ViewModel = new TilgFreiViewModel(this.Container, this.Baustein, String.Empty);
                    this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    // Sichten einfügen
                    Tabs.Add(new HypoGrunddatenViewModel((TilgFreiViewModel)this.ViewModel));
                    Tabs.Add(new HypoKontofuehrungViewModel((TilgFreiViewModel)this.ViewModel));
                    Tabs.Add(new HypoGebuehrenViewModel((TilgFreiViewModel)this.ViewModel));
                    Tabs.Add(new HypoSondergebuehrenViewModel((TilgFreiViewModel)this.ViewModel));
                    Tabs.Add(new HypoTeilauszahlungenViewModel((ITeilauszahlungProvider)this.ViewModel));
                    Tabs.Add(new HypoZinswechselViewModel((TilgFreiViewModel)this.ViewModel));
                    Tabs.Add(new HypoUeberblickViewModel((TilgFreiViewModel)this.ViewModel, this.Container, true));
                    break;
                case BausteinType.Lebensversicherung:
                    // BausteinViewModel ermitteln
                    this.ViewModel = new LebensversicherungViewModel(this.Container, this.Baustein, String.Empty);
                    this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    // Sichten einfügen
                    Tabs.Add(new LebensversicherungGrunddatenViewModel((LebensversicherungViewModel)this.ViewModel));
                    Tabs.Add(new LebensversicherungBeitraegeViewModel((LebensversicherungViewModel)this.ViewModel));
                    Tabs.Add(new LebensversicherungGebuehrenViewModel((LebensversicherungViewModel)this.ViewModel));
                    Tabs.Add(new HypoTeilauszahlungenViewModel((ITeilauszahlungProvider)this.ViewModel));
                    Tabs.Add(new LebensversicherungUeberblickViewModel((LebensversicherungViewModel)this.ViewModel, true));
                    break;
                case BausteinType.Bausparvertrag:
                    // BausteinViewModel ermitteln
                    this.ViewModel = new BausparvertragViewModel(this.Container, this.Baustein, String.Empty, false);
                    this.ViewModel.PropertyChanged += OnViewModelPropertyChanged;
                    // Sichten einfügen
                    Tabs.Add(new BsvVertragsangabenViewModel((BausparvertragViewModel)this.ViewModel));
                    Tabs.Add(new BsvSparphaseViewModel((BausparvertragViewModel)this.ViewModel));
                    Tabs.Add(new BsvFoerderungViewModel((BausparvertragViewModel)this.ViewModel));
                    Tabs.Add(new BsvKreditphaseViewModel((BausparvertragViewModel)this.ViewModel));
                    Tabs.Add(new BsvSondertilgungViewModel((BausparvertragViewModel)this.ViewModel));
                    Tabs.Add(new BsvUebersichtViewModel((BausparvertragViewModel)this.ViewModel, true));
                    Tabs.Add(new BsvVorausdarlehenViewModel((BausparvertragViewModel)this.ViewModel, true));
                    break;
            }
            // Requires the KreditType to match one of the cases, because First throws on an empty
            // collection; the assignment goes through the setter, which calls Calc only if that
            // first tab is an overview.
            SelectedTeb = Tabs.First();
        }
        private void Calc()
        {
            // SetValues runs before FillValues so the overview reads the current inputs of the
            // shared view model.
            ViewModel.SetValues();
            // Only the overview tab types listed here are refilled; any other selected tab gets
            // SetValues alone.
            if(SelectedTeb is HypoUeberblickViewModel)
            {
                ((HypoUeberblickViewModel)SelectedTeb).FillValues();
            }
            if (SelectedTeb is TilgungsdarlehenUeberblickViewModel)
            {
                ((TilgungsdarlehenUeberblickViewModel)SelectedTeb).FillValues();
            }
            if (SelectedTeb is LebensversicherungUeberblickViewModel)
            {
                ((LebensversicherungUeberblickViewModel)SelectedTeb).FillValues();
            }
            if (SelectedTeb is BsvUebersichtViewModel)
            {
                ((BsvUebersichtViewModel)SelectedTeb).FillValues();
            }
            if (SelectedTeb is BsvVorausdarlehenViewModel)
            {
                ((BsvVorausdarlehenViewModel)SelectedTeb).FillValues();
            }
        }
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Applies only to a plain fixed-rate loan: the view model must be a HypoViewModel with
            // IsVariabel and IsTilgung both false.
            if (e.PropertyName == "AbloesungNachZinsbindung" && ViewModel is HypoViewModel && !((HypoViewModel)ViewModel).IsVariabel && !((HypoViewModel)ViewModel).IsTilgung)
            {
                if (((HypoViewModel)ViewModel).AbloesungNachZinsbindung)
                {
                    // The guard keeps a second early-repayment tab from being added when the flag
                    // is raised again with the same value.
                    if (!Tabs.Any(i => i.GetType() == typeof(HypoVorfälligkeitViewModel)))
                    {
                        // Added at the end of the list, after the overview tab.
                        Tabs.Add(new HypoVorfälligkeitViewModel((HypoViewModel)ViewModel));
                    }
                }
                else
                {
                    if (Tabs.Any(i => i.GetType() == typeof(HypoVorfälligkeitViewModel)))
                    {
                        // FirstOrDefault removes the single instance the guard above allowed in.
                        Tabs.Remove(Tabs.FirstOrDefault(i => i.GetType() == typeof(HypoVorfälligkeitViewModel)));
                    }
                }
                // Returning here keeps this event from also reaching the repayment check below.
                return;
            }
            if (e.PropertyName == "Anfangstilgung")
            {
                // The view model is read as a HypoViewModel here; EqualsWithDelta compares the
                // initial repayment against zero with a tolerance, so a value that is only near
                // zero counts as zero.
                if ((this.ViewModel as HypoViewModel).Anfangstilgung.EqualsWithDelta(0))
                {
                    if (Tabs.Any(i => i.GetType() == typeof(HypoTilgungswechselViewModel)))
                    {
                        Tabs.Remove(Tabs.FirstOrDefault(i => i.GetType() == typeof(HypoTilgungswechselViewModel)));
                    }
                }
                else
                {
                    if (!Tabs.Any(i => i.GetType() == typeof(HypoTilgungswechselViewModel)))
                    {
                        // Index 5 puts the tab back where InitTabs placed it for a plain loan:
                        // Grunddaten 0, Kontofuehrung 1, Gebuehren 2, Sondergebuehren 3,
                        // Teilauszahlungen 4, Tilgungswechsel 5.
                        Tabs.Insert(5, new HypoTilgungswechselViewModel(ViewModel as HypoViewModel));
                    }
                }
            }
        }
        #endregion
        #region public methods
        public override void Ok_Execute(Window obj)
        {
            // The order matters: SetValues and SetKreditObject write the edited values into the
            // loan object before UnitOfWork.Save persists them.
            ViewModel.SetValues();
            ViewModel.SetKreditObject();
            // The notes dialog is closed before the main dialog so it does not stay open on its
            // own.
            _dialogHelper.CloseNotizenDialog();
            UnitOfWork.Save();
            base.Ok_Execute(obj);
        }
        public override void Cancel_Execute(Window obj)
        {
            // CancelEdit discards pending changes in the unit of work, and Baustein.Reset then
            // restores the block's own state, before the window closes.
            UnitOfWork.CancelEdit();
            _dialogHelper.CloseNotizenDialog();
            Baustein.Reset();
            base.Cancel_Execute(obj);
        }
        #endregion
    }
}
