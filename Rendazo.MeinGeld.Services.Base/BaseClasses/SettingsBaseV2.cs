using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.UI.Controls.Classes;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Spalteneinstellungen eines Grids: die Unterklasse legt die Spalten in <see cref="InitColumns"/> an,
    /// die Basis liest die gespeicherten Einstellungen des Benutzers dazu (Abschnitt = Modul, Schlüssel
    /// = ColumnId) und speichert Änderungen mit <see cref="CheckSaveSettings"/>.
    /// </summary>
    public abstract partial class SettingsBaseV2 : NotifyPropertyChanged
    {
        #region Fields

        private readonly Dictionary<int, string> _saved = new Dictionary<int, string>();

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor: legt die Spalten an und liest ihre Einstellungen.
        /// </summary>
        /// <param name="module">Name, unter dem die Einstellungen gespeichert werden</param>
        protected SettingsBaseV2(string module)
        {
            Module = module;
            InitColumns();
            LoadSettings();
        }

        #endregion

        #region Properties

        /// <summary>Name, unter dem die Einstellungen gespeichert werden</summary>
        public string Module { get; }

        /// <summary>Die Spalten</summary>
        public List<GridSettingItemV2> Columns { get; } = new List<GridSettingItemV2>();

        #endregion

        #region Public Methoden

        /// <summary>
        /// Die Einstellungen für das Grid; Änderungen im Grid werden in die Spalten übernommen.
        /// </summary>
        public RendazoGridColumnSettings GetColumnSettings()
        {
            var pairs = Columns.Select(c => new
            {
                Column = c,
                Setting = new RendazoGridColumnSetting
                {
                    ColumnId = c.ColumnId,
                    FieldName = c.PropertyName,
                    Header = c.DisplayHeader,
                    IsVisible = c.IsVisible,
                    VisibleIndex = c.DisplayIndex,
                    Width = c.Width,
                    CanSort = c.CanSort,
                    SortIndex = c.SortOrder == ColumnSortOrder.None ? -1 : c.SortIndex,
                    SortDirection = c.SortOrder == ColumnSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending
                }
            }).ToList();
            var settings = new RendazoGridColumnSettings(pairs.Select(p => p.Setting));
            settings.ColumnSettingChanged += (s, e) =>
            {
                foreach (var pair in pairs)
                {
                    pair.Column.DisplayIndex = pair.Setting.VisibleIndex;
                    pair.Column.Width = pair.Setting.Width;
                    pair.Column.SortIndex = pair.Setting.SortIndex;
                    pair.Column.SortOrder = pair.Setting.SortIndex < 0 ? ColumnSortOrder.None
                        : pair.Setting.SortDirection == ListSortDirection.Descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                }
            };
            return settings;
        }

        /// <summary>
        /// Speichert die Einstellungen der Spalten, die sich seit dem Lesen oder letzten Speichern geändert haben.
        /// </summary>
        public void CheckSaveSettings()
        {
            foreach (var column in Columns)
            {
                string value = Serialize(column);
                if (!_saved.TryGetValue(column.ColumnId, out var saved) || saved != value)
                {
                    Config.SetProperty(Config.Scope.User, Module, Key(column), value);
                    _saved[column.ColumnId] = value;
                }
            }
        }

        #endregion

        #region Protected Methoden

        /// <summary>
        /// Legt die Spalten an (Unterklassen); wird vom Konstruktor gerufen.
        /// </summary>
        protected virtual void InitColumns()
        {
        }

        #endregion

        #region Private Methoden

        private static string Key(GridSettingItemV2 column) => "Column" + column.ColumnId.ToString(CultureInfo.InvariantCulture);

        private static string Serialize(GridSettingItemV2 column)
        {
            return string.Join(";", column.IsVisible, column.DisplayIndex.ToString(CultureInfo.InvariantCulture),
                column.SortIndex.ToString(CultureInfo.InvariantCulture), column.SortOrder,
                column.Width.ToString(CultureInfo.InvariantCulture));
        }

        private void LoadSettings()
        {
            foreach (var column in Columns)
            {
                column.SortIndex = column.DefaultSortOrder == ColumnSortOrder.None ? -1 : column.DefaultSortIndex;
                column.SortOrder = column.DefaultSortOrder;
                string value = Config.GetStringProperty(Module, Key(column), null);
                if (value != null)
                {
                    try
                    {
                        var parts = value.Split(';');
                        column.IsVisible = bool.Parse(parts[0]);
                        column.DisplayIndex = int.Parse(parts[1], CultureInfo.InvariantCulture);
                        column.SortIndex = int.Parse(parts[2], CultureInfo.InvariantCulture);
                        column.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), parts[3]);
                        column.Width = double.Parse(parts[4], CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        // Unlesbare Einstellungen: die Standardwerte bleiben.
                    }
                }
                _saved[column.ColumnId] = Serialize(column);
            }
        }

        #endregion
    }
}
