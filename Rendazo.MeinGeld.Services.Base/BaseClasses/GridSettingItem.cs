using Rendazo.MeinGeld.Services.Interface;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Einfache Spalte eines Grids (Suche und Druck): Überschrift, Eigenschaft, Formatierung.
    /// </summary>
    public class GridSettingItem : ISearchableGridItem, IPrintableGridItem
    {
        /// <summary>Überschrift</summary>
        public string Header { get; set; }

        /// <summary>Eigenschaft der Zeile</summary>
        public string PropertyName { get; set; }

        /// <summary>Formatierung des Werts</summary>
        public string StringFormat { get; set; }

        /// <summary>Sichtbar?</summary>
        public bool IsVisible { get; set; } = true;
    }
}
