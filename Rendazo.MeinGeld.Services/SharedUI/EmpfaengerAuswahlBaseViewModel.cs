using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Interface;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls.Classes;

namespace Rendazo.MeinGeld.Services.SharedUI.Filter
{
    /// <summary>
    /// Wie die Empfängerauswahl benutzt wird.
    /// </summary>
    public enum EmpfaengerFilterOption
    {
        /// <summary>Suche in der Liste der Empfänger</summary>
        Suche_Liste
    }
}

namespace Rendazo.MeinGeld.Services.SharedUI.ViewModel
{
    using Rendazo.MeinGeld.Services.SharedUI.Filter;

    /// <summary>
    /// Basis der Empfängerauswahl: die Empfänger (nur die aktiven aus <see cref="Empfaenger"/> oder alle aus
    /// <see cref="EmpfaengerAll"/>), gefiltert nach dem Suchtext über die Suchspalten und sortiert; einfache
    /// Auswahl (<see cref="SelectedEmpfaenger"/>) oder Mehrfachauswahl (<see cref="SelectedEntities"/>, mit
    /// Umkehrung <see cref="ContainsEmpfaenger"/>).
    /// </summary>
    public abstract partial class EmpfaengerAuswahlBaseViewModel : DialogBaseViewModel
    {
        #region Fields

        /// <summary>true, solange der Dialog eingerichtet wird (keine Suche)</summary>
        protected bool _load;

        /// <summary>true, wenn Änderungen beim OK gespeichert werden sollen</summary>
        protected bool _plsSave;

        private List<Empfaenger> _displayedItems = new List<Empfaenger>();
        private Empfaenger _selectedEmpfaenger;
        private string _searchText;
        private bool _containsEmpfaenger;
        private RendazoGridColumnSettings _columnSettings;
        private bool _referenzkontenAktualisierenIsEnable;
        private DelegateCommand<object> _referenzkontenAktualisierenCommand;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="filterOption">Art der Auswahl</param>
        protected EmpfaengerAuswahlBaseViewModel(EmpfaengerFilterOption filterOption)
        {
            FilterOption = filterOption;
            AddToActiveTableCommand = new DelegateCommand<Empfaenger>(AddToActiveTable, e => MultiSelect && e != null && !SelectedEntities.Contains(e));
            RemoveFromActiveTableCommand = new DelegateCommand<Empfaenger>(e => SelectedEntities.Remove(e), e => MultiSelect && e != null && SelectedEntities.Contains(e));
        }

        #endregion

        #region Properties

        /// <summary>Art der Auswahl</summary>
        public EmpfaengerFilterOption FilterOption { get; }

        /// <summary>Die aktiven Empfänger</summary>
        public IEnumerable<Empfaenger> Empfaenger { get; set; } = Enumerable.Empty<Empfaenger>();

        /// <summary>Alle Empfänger</summary>
        public List<Empfaenger> EmpfaengerAll { get; set; } = new List<Empfaenger>();

        /// <summary>Die angezeigten Empfänger</summary>
        public List<Empfaenger> DisplayedItems
        {
            get => _displayedItems;
            set => SetProperty(ref _displayedItems, value);
        }

        /// <summary>Der gewählte Empfänger</summary>
        public Empfaenger SelectedEmpfaenger
        {
            get => _selectedEmpfaenger;
            set
            {
                if (SetProperty(ref _selectedEmpfaenger, value))
                {
                    AddToActiveTableCommand.RaiseCanExecuteChanged();
                    RemoveFromActiveTableCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>Die bei Mehrfachauswahl gewählten Empfänger</summary>
        public ObservableCollection<Empfaenger> SelectedEntities { get; } = new ObservableCollection<Empfaenger>();

        /// <summary>Suchtext</summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                if (SetProperty(ref _searchText, value))
                {
                    SearchAndSelect();
                }
            }
        }

        /// <summary>Mehrfachauswahl?</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Spalten Kontonummer/BLZ zeigen?</summary>
        public bool ShowDefaultColumns { get; set; }

        /// <summary>Spalten IBAN/BIC zeigen?</summary>
        public bool ShowIbanColumns { get; set; }

        /// <summary>Zusammengefasste Spalten zeigen?</summary>
        public bool ShowMergedColumns { get; set; }

        /// <summary>Spalte Vorlage zeigen?</summary>
        public bool ShowVorlage { get; set; }

        /// <summary>Spalte Bank zeigen?</summary>
        public bool ShowBankColumn { get; set; }

        /// <summary>Option "Auswahl umkehren" zeigen?</summary>
        public bool ShowInversOption { get; set; }

        /// <summary>Spalte Kontoname zeigen?</summary>
        public bool ShowKontoname { get; set; } = true;

        /// <summary>Auswahl umkehren (alle außer den gewählten)?</summary>
        public bool ContainsEmpfaenger
        {
            get => _containsEmpfaenger;
            set => SetProperty(ref _containsEmpfaenger, value);
        }

        /// <summary>Spalteneinstellungen des Grids</summary>
        public RendazoGridColumnSettings ColumnSettings
        {
            get => _columnSettings;
            set => SetProperty(ref _columnSettings, value);
        }

        /// <summary>Filter, die über der Liste stehen</summary>
        public ObservableCollection<string> FilterBarItems { get; } = new ObservableCollection<string>();

        /// <summary>Kann die Liste der Referenzkonten von der Bank geholt werden?</summary>
        public bool ReferenzkontenAktualisierenIsEnable
        {
            get => _referenzkontenAktualisierenIsEnable;
            set => SetProperty(ref _referenzkontenAktualisierenIsEnable, value);
        }

        /// <summary>Holt die Referenzkonten von der Bank</summary>
        public DelegateCommand<object> ReferenzkontenAktualisierenCommand
        {
            get => _referenzkontenAktualisierenCommand;
            set => SetProperty(ref _referenzkontenAktualisierenCommand, value);
        }

        /// <summary>Nimmt den Empfänger in die Auswahl auf (Mehrfachauswahl)</summary>
        public DelegateCommand<Empfaenger> AddToActiveTableCommand { get; }

        /// <summary>Nimmt den Empfänger aus der Auswahl (Mehrfachauswahl)</summary>
        public DelegateCommand<Empfaenger> RemoveFromActiveTableCommand { get; }

        /// <summary>Nur die aktiven Empfänger zeigen?</summary>
        public virtual bool NurAktiveEmpfaenger { get; set; } = true;

        /// <summary>Spalte, nach der sortiert wird</summary>
        public virtual string SortName { get; set; } = "Name";

        /// <summary>Sortierrichtung (0 aufsteigend, 1 absteigend)</summary>
        public virtual int SortDirection { get; set; }

        /// <summary>Spalten, in denen gesucht wird</summary>
        protected virtual IEnumerable<ISearchableGridItem> SearchFilterColumns => Enumerable.Empty<ISearchableGridItem>();

        #endregion

        #region Methoden

        /// <summary>
        /// Sucht in den aktiven bzw. allen Empfängern und zeigt die Treffer.
        /// </summary>
        public void SearchAndSelect()
        {
            if (_load)
            {
                return;
            }
            SearchAndSelect(NurAktiveEmpfaenger ? Empfaenger : EmpfaengerAll);
        }

        /// <summary>
        /// Zeigt die Empfänger aus <paramref name="quelle"/>, die den Suchtext enthalten, sortiert; der gewählte
        /// Empfänger bleibt gewählt, wenn er darunter ist, sonst wird der erste gewählt.
        /// </summary>
        public void SearchAndSelect(IEnumerable<Empfaenger> quelle)
        {
            var items = (quelle ?? Enumerable.Empty<Empfaenger>()).ToList();
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                var filter = SearchEngine.BuildSearchExpression<Empfaenger>(SearchText, SearchFilterColumns).Compile();
                items = items.Where(filter).ToList();
            }
            var property = typeof(Empfaenger).GetProperty(SortName ?? "Name") ?? typeof(Empfaenger).GetProperty("Name");
            items = SortDirection == 1
                ? items.OrderByDescending(e => property.GetValue(e, null) as string).ToList()
                : items.OrderBy(e => property.GetValue(e, null) as string).ToList();
            DisplayedItems = items;
            if (SelectedEmpfaenger == null || !items.Contains(SelectedEmpfaenger))
            {
                SelectedEmpfaenger = items.FirstOrDefault();
            }
        }

        /// <summary>
        /// Wählt (Mehrfachauswahl) die Empfänger der Adressen mit den Nummern <paramref name="ids"/>.
        /// </summary>
        public void SetChoosenItems(IEnumerable<int> ids)
        {
            var set = new HashSet<int>(ids ?? Enumerable.Empty<int>());
            SelectedEntities.Clear();
            foreach (var empfaenger in EmpfaengerAll.Where(e => e.Adresse != null && set.Contains(e.Adresse.AdresseID)))
            {
                SelectedEntities.Add(empfaenger);
            }
        }

        private void AddToActiveTable(Empfaenger empfaenger)
        {
            SelectedEntities.Add(empfaenger);
            AddToActiveTableCommand.RaiseCanExecuteChanged();
            RemoveFromActiveTableCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
