using System.Windows.Controls;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Baumliste des Programms (Ansicht eines Tree-List-Grids): blättert zeilen- und seitenweise.
    /// </summary>
    public class RendazoTreeListViewExt : DevExpress.Xpf.Grid.TreeListView
    {
    }

    /// <summary>
    /// Baum, dessen Einträge <see cref="TreeViewItem"/>s sind (Quelle über ItemsSource).
    /// </summary>
    public class TreeListView : TreeView
    {
    }
}
