namespace Rendazo.MeinGeld.Services.Interface
{
    /// <summary>
    /// Spalte eines Grids, in deren Werten die Suche sucht.
    /// </summary>
    public interface ISearchableGridItem
    {
        /// <summary>Eigenschaft der Zeile, die die Spalte zeigt</summary>
        string PropertyName { get; }

        /// <summary>Wird die Spalte gezeigt (nur gezeigte Spalten werden durchsucht)?</summary>
        bool IsVisible { get; }
    }

    /// <summary>
    /// Spalte eines Grids, wie sie gedruckt wird.
    /// </summary>
    public interface IPrintableGridItem
    {
        /// <summary>Überschrift</summary>
        string Header { get; }

        /// <summary>Eigenschaft der Zeile, die die Spalte zeigt</summary>
        string PropertyName { get; }

        /// <summary>Formatierung des Werts (z. B. "{0:N2}"), leer = unformatiert</summary>
        string StringFormat { get; }
    }
}
