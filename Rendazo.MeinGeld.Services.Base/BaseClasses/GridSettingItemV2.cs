using DevExpress.Data;
using Rendazo.MeinGeld.Services.Interface;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Spalte eines Grids mit Einstellungen des Benutzers (Sichtbarkeit, Position, Sortierung, Breite),
    /// die <see cref="SettingsBaseV2"/> speichert.
    /// </summary>
    public partial class GridSettingItemV2 : CustomizableBaseItem, ISearchableGridItem, IPrintableGridItem
    {
        #region Fields

        private string _displayHeader;
        private string _propertyName;
        private ColumnSortOrder _sortOrder;
        private int _sortIndex = -1;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="header">Überschrift</param>
        /// <param name="isVisible">standardmäßig sichtbar?</param>
        /// <param name="displayIndex">Standardposition</param>
        public GridSettingItemV2(string header, bool isVisible, int displayIndex)
            : base(header)
        {
            IsVisible = isVisible;
            DisplayIndex = displayIndex;
            DefaultIsVisible = isVisible;
            DefaultDisplayIndex = displayIndex;
        }

        #endregion

        #region Properties

        /// <summary>Kennung der Spalte (unter ihr werden die Einstellungen gespeichert)</summary>
        public int ColumnId { get; set; }

        /// <summary>Eigenschaft der Zeile, die die Spalte zeigt (Standard: die Überschrift)</summary>
        public string PropertyName
        {
            get => _propertyName ?? Header;
            set => _propertyName = value;
        }

        /// <summary>Überschrift im Grid (Standard: die Überschrift)</summary>
        public string DisplayHeader
        {
            get => _displayHeader ?? Header;
            set => SetProperty(ref _displayHeader, value);
        }

        /// <summary>Formatierung des Werts beim Drucken</summary>
        public string StringFormat { get; set; }

        /// <summary>Kann nach der Spalte sortiert werden?</summary>
        public bool CanSort { get; set; } = true;

        /// <summary>Breite (0 = automatisch)</summary>
        public double Width { get; set; }

        /// <summary>Standardmäßig sichtbar?</summary>
        public bool DefaultIsVisible { get; }

        /// <summary>Standardposition</summary>
        public int DefaultDisplayIndex { get; }

        /// <summary>Rang in der Standardsortierung (-1 = nicht sortiert)</summary>
        public int DefaultSortIndex { get; set; } = -1;

        /// <summary>Standardsortierrichtung</summary>
        public ColumnSortOrder DefaultSortOrder { get; set; }

        /// <summary>Rang in der Sortierung (-1 = nicht sortiert)</summary>
        public int SortIndex
        {
            get => _sortIndex;
            set => SetProperty(ref _sortIndex, value);
        }

        /// <summary>Sortierrichtung</summary>
        public ColumnSortOrder SortOrder
        {
            get => _sortOrder;
            set => SetProperty(ref _sortOrder, value);
        }

        #endregion
    }
}
