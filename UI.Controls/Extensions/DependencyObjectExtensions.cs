using System.Windows;
using System.Windows.Media;

namespace Rendazo.UI.Controls.Extensions
{
    /// <summary>
    /// Erweiterungen für Elemente des Visual Tree.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Der nächste Vorfahre vom Typ <typeparamref name="T"/> (im Visual Tree, sonst im Logical Tree); null, wenn keiner.
        /// </summary>
        public static T GetParent<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = element;
            while (current != null)
            {
                DependencyObject parent = current is Visual || current is System.Windows.Media.Media3D.Visual3D
                    ? VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current)
                    : LogicalTreeHelper.GetParent(current);
                if (parent is T found)
                {
                    return found;
                }
                current = parent;
            }
            return null;
        }
    }
}
