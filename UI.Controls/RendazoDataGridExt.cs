using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using Rendazo.UI.Controls.Classes;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Grid des Programms: baut seine Spalten aus <see cref="ColumnSettings"/> und schreibt Änderungen der
    /// Reihenfolge und Sortierung dorthin zurück; sortiert nach <see cref="SortInfo"/>.
    /// </summary>
    public class RendazoDataGridExt : GridControl
    {
        #region Dependency Properties

        /// <summary>
        /// Assigning a new settings object rebuilds the columns; changes inside the same object do
        /// not.
        /// </summary>
        public static readonly DependencyProperty ColumnSettingsProperty = DependencyProperty.Register(
            nameof(ColumnSettings), typeof(RendazoGridColumnSettings), typeof(RendazoDataGridExt),
            new PropertyMetadata(null, (d, e) => ((RendazoDataGridExt)d).BuildColumns()));

        /// <summary>
        /// A new SortInfo object replaces the current sort. Changing its properties does nothing
        /// until it is assigned again.
        /// </summary>
        public static readonly DependencyProperty SortInfoProperty = DependencyProperty.Register(
            nameof(SortInfo), typeof(RendazoDataGridExtSortInfo), typeof(RendazoDataGridExt),
            new PropertyMetadata(null, (d, e) => ((RendazoDataGridExt)d).ApplySortInfo()));

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RendazoDataGridExt()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            CanUserAddRows = false;
            // The user's changes to order and sorting are written back into ColumnSettings.
            ColumnReordered += (s, e) => StoreColumns();
            // Sorting is raised before the column's SortDirection changes, so storing waits for
            // the dispatcher and sees the new direction.
            Sorting += (s, e) => Dispatcher.BeginInvoke(new System.Action(StoreColumns));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Spalteneinstellungen
        /// </summary>
        public RendazoGridColumnSettings ColumnSettings
        {
            get => (RendazoGridColumnSettings)GetValue(ColumnSettingsProperty);
            set => SetValue(ColumnSettingsProperty, value);
        }

        /// <summary>
        /// Sortierung
        /// </summary>
        public RendazoDataGridExtSortInfo SortInfo
        {
            get => (RendazoDataGridExtSortInfo)GetValue(SortInfoProperty);
            set => SetValue(SortInfoProperty, value);
        }

        #endregion

        #region Overrides

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // The sort from SortInfo is applied again for each new source.
            ApplySortInfo();
        }

        #endregion

        #region Private Methoden

        private void BuildColumns()
        {
            var settings = ColumnSettings;
            if (settings == null)
            {
                return;
            }
            // Only columns made from settings, which carry the attached setting, are removed.
            // Other columns stay.
            foreach (var column in Columns.Where(c => c.GetValue(SettingProperty) != null).ToList())
            {
                Columns.Remove(column);
            }
            // Hidden settings get no column; the rest are added in VisibleIndex order.
            foreach (var setting in settings.Columns.Where(c => c.IsVisible).OrderBy(c => c.VisibleIndex))
            {
                var column = new RendazoGridColumn
                {
                    Header = setting.Header,
                    Binding = new Binding(setting.FieldName),
                    SortMemberPath = setting.FieldName,
                    CanUserSort = setting.CanSort
                };
                // A width of 0 or less keeps the default width.
                if (setting.Width > 0)
                {
                    column.Width = setting.Width;
                }
                if (setting.SortIndex >= 0)
                {
                    column.SortDirection = setting.SortDirection;
                    Items.SortDescriptions.Add(new SortDescription(setting.FieldName, setting.SortDirection));
                }
                // Links the column to its setting so StoreColumns writes back into the same
                // object.
                column.SetValue(SettingProperty, setting);
                Columns.Add(column);
            }
        }

        private static readonly DependencyProperty SettingProperty = DependencyProperty.RegisterAttached(
            "Setting", typeof(RendazoGridColumnSetting), typeof(RendazoDataGridExt), new PropertyMetadata(null));

        private void StoreColumns()
        {
            var settings = ColumnSettings;
            if (settings == null)
            {
                return;
            }
            // Sort ranks count up in column collection order, not in the order the user sorted.
            int sortIndex = 0;
            foreach (var column in Columns)
            {
                if (column.GetValue(SettingProperty) is RendazoGridColumnSetting setting)
                {
                    setting.VisibleIndex = column.DisplayIndex;
                    // The actual width is stored, so a column that was automatic gets a fixed
                    // width on the next build.
                    setting.Width = column.ActualWidth;
                    setting.SortIndex = column.SortDirection.HasValue ? sortIndex++ : -1;
                    // Unsorted columns get SortIndex -1 and direction Ascending.
                    setting.SortDirection = column.SortDirection ?? ListSortDirection.Ascending;
                }
            }
            settings.OnColumnSettingChanged();
        }

        private void ApplySortInfo()
        {
            var info = SortInfo;
            // With no SortInfo or an empty name, the current sort stays untouched.
            if (info == null || string.IsNullOrEmpty(info.Name))
            {
                return;
            }
            // Replaces every sort description, including those added from the column settings.
            Items.SortDescriptions.Clear();
            Items.SortDescriptions.Add(new SortDescription(info.Name, info.SortDirection));
        }

        #endregion
    }
}
