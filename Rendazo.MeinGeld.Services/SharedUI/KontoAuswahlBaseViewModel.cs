using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls.Classes;

namespace Rendazo.MeinGeld.Services.SharedUI.ViewModel
{
    /// <summary>
    /// Spalten der Kontenauswahl.
    /// </summary>
    public class KontoAuswahlSettings : SettingsBaseV2
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public KontoAuswahlSettings()
            : base("KontoAuswahl")
        {
        }

        /// <inheritdoc />
        protected override void InitColumns()
        {
            Columns.Add(new GridSettingItemV2("Kontoname", true, 0) { ColumnId = 1, PropertyName = "Kontoname", DefaultSortIndex = 0, DefaultSortOrder = DevExpress.Data.ColumnSortOrder.Ascending });
            Columns.Add(new GridSettingItemV2("Kontonummer", true, 1) { ColumnId = 2, PropertyName = "Kontonummer" });
            Columns.Add(new GridSettingItemV2("BLZ", true, 2) { ColumnId = 3, PropertyName = "BLZ" });
            Columns.Add(new GridSettingItemV2("Währung", true, 3) { ColumnId = 4, PropertyName = "Kontowaehrung" });
        }
    }

    /// <summary>
    /// Basis der Kontenauswahl: die Konten, die <see cref="GetAccounts"/> anbietet, gefiltert nach dem
    /// Suchtext und nach Namen sortiert; OK verlangt ein gewähltes Konto.
    /// </summary>
    public abstract partial class KontoAuswahlBaseViewModel : DialogBaseViewModel
    {
        #region Fields

        private List<Konto> _konten = new List<Konto>();
        private Konto _selectedKonto;
        private string _searchText;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        protected KontoAuswahlBaseViewModel()
        {
            Settings = new KontoAuswahlSettings();
            ColumnSettings = Settings.GetColumnSettings();
        }

        #endregion

        #region Properties

        /// <summary>Spalten</summary>
        public SettingsBaseV2 Settings { get; }

        /// <summary>Spalteneinstellungen des Grids</summary>
        public RendazoGridColumnSettings ColumnSettings { get; }

        /// <summary>Die angebotenen Konten</summary>
        public List<Konto> Konten
        {
            get => _konten;
            private set => SetProperty(ref _konten, value);
        }

        /// <summary>Das gewählte Konto</summary>
        public Konto SelectedKonto
        {
            get => _selectedKonto;
            set
            {
                if (SetProperty(ref _selectedKonto, value))
                {
                    OkCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>Suchtext</summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                if (SetProperty(ref _searchText, value))
                {
                    FilterCollection();
                }
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Die Konten, aus denen gewählt wird (Standard: alle Konten der Arbeitseinheit des Programms).
        /// </summary>
        protected virtual IEnumerable<Konto> GetAccounts()
        {
            return DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>().GetAll();
        }

        /// <summary>
        /// Stellt die angebotenen Konten neu zusammen; ein gewähltes Konto, das nicht mehr darunter ist, wird abgewählt.
        /// </summary>
        public void FilterCollection()
        {
            var konten = (GetAccounts() ?? Enumerable.Empty<Konto>()).ToList();
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                var filter = SearchEngine.BuildSearchExpression<Konto>(SearchText, Settings.Columns).Compile();
                konten = konten.Where(filter).ToList();
            }
            Konten = konten.OrderBy(k => k.Kontoname).ToList();
            if (SelectedKonto != null && !Konten.Contains(SelectedKonto))
            {
                SelectedKonto = null;
            }
        }

        /// <summary>
        /// OK nur mit gewähltem Konto.
        /// </summary>
        public override bool Ok_CanExecute(Window arg)
        {
            return SelectedKonto != null;
        }

        #endregion
    }
}
