using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Ein Kategoriebaum, wie ihn die Oberfläche zeigt.
    /// </summary>
    public interface IBaumItem
    {
        /// <summary>Der Baum</summary>
        Baum Baum { get; }

        /// <summary>Bezeichnung des Baums</summary>
        string Bezeichnung { get; }

        /// <summary>Wird der Baum gezeigt?</summary>
        bool Show { get; }
    }

    /// <summary>
    /// Die fünf Kategoriebäume: Kategorien, Steuer und die drei freien Bäume.
    /// </summary>
    public partial interface IBaumManager
    {
        /// <summary>Baum 1: Kategorien</summary>
        IBaumItem KategorieBaum { get; }

        /// <summary>Baum 2: Steuer</summary>
        IBaumItem Baum2 { get; }

        /// <summary>Baum 3: frei</summary>
        IBaumItem Baum3 { get; }

        /// <summary>Baum 4: frei</summary>
        IBaumItem Baum4 { get; }

        /// <summary>Baum 5: frei</summary>
        IBaumItem Baum5 { get; }
    }

    /// <summary>
    /// Legt eine neue Kategorie an (unter einer Kategorie oder in einem Baum).
    /// </summary>
    public interface ICategoryCreator
    {
        /// <summary>
        /// Legt die Kategorie an; null, wenn der Benutzer abbricht.
        /// </summary>
        /// <param name="parentKategorieOrBaumId">übergeordnete Kategorie oder Nummer des Baums</param>
        Kategorie Create(object parentKategorieOrBaumId);
    }

    /// <summary>
    /// Knoten eines Kategoriebaums.
    /// </summary>
    public interface ICategoryTreeNode
    {
        /// <summary>Die Kategorie des Knotens</summary>
        Kategorie Value { get; }
    }
}
