using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Rendazo.UI.Controls.Classes
{
    /// <summary>
    /// Einstellung einer Spalte eines Grids: Feld, Überschrift, Sichtbarkeit, Reihenfolge, Breite, Sortierung.
    /// </summary>
    public class RendazoGridColumnSetting
    {
        /// <summary>Kennung der Spalte</summary>
        public int ColumnId { get; set; }

        /// <summary>Eigenschaft der Zeile, die die Spalte zeigt</summary>
        public string FieldName { get; set; }

        /// <summary>Überschrift</summary>
        public string Header { get; set; }

        /// <summary>Sichtbar?</summary>
        public bool IsVisible { get; set; } = true;

        /// <summary>Position unter den sichtbaren Spalten</summary>
        public int VisibleIndex { get; set; }

        /// <summary>Breite (0 = automatisch)</summary>
        public double Width { get; set; }

        /// <summary>Kann nach der Spalte sortiert werden?</summary>
        public bool CanSort { get; set; } = true;

        /// <summary>Rang in der Sortierung (-1 = nicht sortiert)</summary>
        public int SortIndex { get; set; } = -1;

        /// <summary>Sortierrichtung</summary>
        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>
    /// Die Spalteneinstellungen eines Grids. Das Grid meldet jede Änderung durch den Benutzer über
    /// <see cref="ColumnSettingChanged"/>, damit der Besitzer sie speichern kann.
    /// </summary>
    public class RendazoGridColumnSettings
    {
        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="columns">Einstellungen der Spalten</param>
        public RendazoGridColumnSettings(IEnumerable<RendazoGridColumnSetting> columns)
        {
            Columns = (columns ?? Enumerable.Empty<RendazoGridColumnSetting>()).ToList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Einstellungen der Spalten
        /// </summary>
        public IList<RendazoGridColumnSetting> Columns { get; }

        #endregion

        #region Events

        /// <summary>
        /// Eine Spalteneinstellung wurde geändert.
        /// </summary>
        public event EventHandler ColumnSettingChanged;

        /// <summary>
        /// Meldet eine geänderte Spalteneinstellung.
        /// </summary>
        public void OnColumnSettingChanged()
        {
            ColumnSettingChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
