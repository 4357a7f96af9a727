namespace Rendazo.MeinGeld.Services.Dialogs.GridColumnChooserDialog
{
    /// <summary>
    /// Zeilenhöhe eines Grids: einzeilig oder so hoch, dass mehrzeilige Texte ganz zu sehen sind.
    /// </summary>
    public enum RowHeightMode
    {
        /// <summary>einzeilig</summary>
        SingleLine,

        /// <summary>mehrzeilig (Zeilen wachsen mit dem Text)</summary>
        MultiLine
    }
}
