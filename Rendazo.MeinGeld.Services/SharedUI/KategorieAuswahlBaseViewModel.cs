using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.SharedUI.ViewModel
{
    /// <summary>
    /// Eine Kategorie der Kategorieauswahl mit ihrem Haken.
    /// </summary>
    public class KategorieAuswahlItem : NotifyPropertyChanged
    {
        private bool? _isChecked = false;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public KategorieAuswahlItem(Kategorie kategorie)
        {
            Kategorie = kategorie;
        }

        /// <summary>Die Kategorie</summary>
        public Kategorie Kategorie { get; }

        /// <summary>Name der Kategorie</summary>
        public string Name => Kategorie?.Kategoriename;

        /// <summary>Angehakt?</summary>
        public bool? IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }

    /// <summary>
    /// Basis der Kategorieauswahl: die Kategorien eines Baums (<see cref="BaumId"/>), die
    /// <see cref="GetKategorien"/> liefert, mit Haken für die gewählten (<see cref="Ids"/>); einfache oder
    /// mehrfache Auswahl, Umkehrung der Auswahl, neue Kategorie anlegen.
    /// </summary>
    public abstract partial class KategorieAuswahlBaseViewModel : DialogBaseViewModel
    {
        #region Fields

        private List<KategorieAuswahlItem> _kategorieList = new List<KategorieAuswahlItem>();
        private KategorieAuswahlItem _focusedRow;
        private bool _containsKategorie;
        private RendazoDataGridExtSortInfo _treeViewsortInfo;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        protected KategorieAuswahlBaseViewModel()
        {
            NewCategoryCommand = new DelegateCommand<object>(ShowNewCategoryWizard, CanShowNewCategoryWizard);
        }

        #endregion

        #region Properties

        /// <summary>Die Kategorien des Baums</summary>
        public List<KategorieAuswahlItem> KategorieList
        {
            get => _kategorieList;
            private set => SetProperty(ref _kategorieList, value);
        }

        /// <summary>Die Zeile mit dem Fokus</summary>
        public KategorieAuswahlItem FocusedRow
        {
            get => _focusedRow;
            set => SetProperty(ref _focusedRow, value);
        }

        /// <summary>Die vorgewählten Kategorien</summary>
        public IEnumerable<int> Ids { get; set; }

        /// <summary>Nummer des Baums</summary>
        public int BaumId { get; set; }

        /// <summary>Knoten aufgeklappt zeigen?</summary>
        public bool ExpandNodes { get; set; }

        /// <summary>Mehrfachauswahl?</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Option "Auswahl umkehren" zeigen?</summary>
        public bool ShowInvertOption { get; set; }

        /// <summary>Auswahl umkehren (alle außer den angehakten)?</summary>
        public bool ContainsKategorie
        {
            get => _containsKategorie;
            set => SetProperty(ref _containsKategorie, value);
        }

        /// <summary>Kann eine neue Kategorie angelegt werden?</summary>
        public bool CanCreateNewCategory { get; set; }

        /// <summary>Sortierung der Liste</summary>
        public RendazoDataGridExtSortInfo TreeViewsortInfo
        {
            get => _treeViewsortInfo;
            set => SetProperty(ref _treeViewsortInfo, value);
        }

        /// <summary>Neue Kategorie anlegen</summary>
        public DelegateCommand<object> NewCategoryCommand { get; }

        #endregion

        #region Methoden

        /// <summary>
        /// Füllt die Liste mit den Kategorien des Baums (inaktive nur mit <paramref name="showInaktiv"/>) und hakt die
        /// in <see cref="Ids"/> an.
        /// </summary>
        public void SetCategories(bool showInaktiv)
        {
            var ids = new HashSet<int>(Ids ?? Enumerable.Empty<int>());
            KategorieList = (GetKategorien() ?? Enumerable.Empty<Kategorie>())
                .Where(k => k.BaumID == BaumId && (showInaktiv || k.Aktiv))
                .OrderBy(k => k.Kategoriename)
                .Select(k => new KategorieAuswahlItem(k) { IsChecked = ids.Contains(k.KategorieID) })
                .ToList();
            FocusedRow = KategorieList.FirstOrDefault(k => k.IsChecked == true) ?? KategorieList.FirstOrDefault();
        }

        /// <summary>Die Kategorien, aus denen gewählt wird.</summary>
        protected abstract IEnumerable<Kategorie> GetKategorien();

        /// <summary>Kann eine neue Kategorie angelegt werden?</summary>
        protected virtual bool CanShowNewCategoryWizard(object obj)
        {
            return CanCreateNewCategory;
        }

        /// <summary>Legt eine neue Kategorie an.</summary>
        protected virtual void ShowNewCategoryWizard(object obj)
        {
        }

        /// <summary>
        /// Bei einfacher Auswahl gilt die Zeile mit dem Fokus als gewählt.
        /// </summary>
        public override void Ok_Execute(Window obj)
        {
            if (!MultiSelect && FocusedRow != null)
            {
                foreach (var item in KategorieList)
                {
                    item.IsChecked = item == FocusedRow;
                }
            }
            base.Ok_Execute(obj);
        }

        #endregion
    }
}
