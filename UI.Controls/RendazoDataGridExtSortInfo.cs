using System.ComponentModel;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Sortierung eines Grids: Spalte (Eigenschaft) und Richtung.
    /// </summary>
    public class RendazoDataGridExtSortInfo
    {
        /// <summary>Eigenschaft, nach der sortiert wird</summary>
        public string Name { get; set; }

        /// <summary>Richtung</summary>
        public ListSortDirection SortDirection { get; set; }
    }
}
