using System.Windows;
using System.Windows.Media;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Suche im Visual Tree von WPF-Elementen.
    /// </summary>
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// Das erste Kind (in der Tiefe zuerst) vom Typ <typeparamref name="T"/> mit dem Namen <paramref name="name"/>
        /// (ohne Namen: das erste Kind des Typs); null, wenn keines.
        /// </summary>
        public static T FindFirstVisualChild<T>(this DependencyObject parent, string name = null) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found && (name == null || (child as FrameworkElement)?.Name == name))
                {
                    return found;
                }
                var below = child.FindFirstVisualChild<T>(name);
                if (below != null)
                {
                    return below;
                }
            }
            return null;
        }
    }
}
