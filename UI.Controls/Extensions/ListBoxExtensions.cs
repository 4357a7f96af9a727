using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Erweiterungen der <see cref="ListBox"/>.
    /// </summary>
    public static class ListBoxExtensions
    {
        /// <summary>
        /// Rollt die Liste so, dass der Eintrag in der Mitte der sichtbaren Fläche steht.
        /// </summary>
        public static void ScrollToCenterOfView(this ListBox listBox, object item)
        {
            if (listBox == null || item == null)
            {
                return;
            }

            // Brings the item into view so a virtualizing panel can create its container. Without
            // a container nothing more is scrolled.
            listBox.ScrollIntoView(item);
            var container = listBox.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
            var scrollViewer = FindScrollViewer(listBox);
            if (container == null || scrollViewer == null)
            {
                return;
            }

            // This is the top of the item relative to the scroll viewer. Example: top 300, height
            // 20 and viewport 200 give 300 + 10 - 100 = 210 pixels to scroll further.
            var position = container.TransformToAncestor(scrollViewer).Transform(new Point(0, 0));
            var mitte = position.Y + (container.ActualHeight / 2) - (scrollViewer.ViewportHeight / 2);
            if (scrollViewer.CanContentScroll)
            {
                // Bei logischem Rollen zählt der Versatz in Einträgen statt in Pixeln.
                var index = listBox.ItemContainerGenerator.IndexFromContainer(container);
                // ViewportHeight also counts items here. Example: index 50 with 10 visible items
                // gives offset 45.
                scrollViewer.ScrollToVerticalOffset(index - (scrollViewer.ViewportHeight / 2));
            }
            else
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + mitte);
            }
        }

        /// <summary>
        /// Searches depth-first. Returns the element itself if it is a ScrollViewer, otherwise the
        /// first one found below it.
        /// </summary>
        private static ScrollViewer FindScrollViewer(DependencyObject element)
        {
            if (element is ScrollViewer scrollViewer)
            {
                return scrollViewer;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var gefunden = FindScrollViewer(VisualTreeHelper.GetChild(element, i));
                if (gefunden != null)
                {
                    return gefunden;
                }
            }

            return null;
        }
    }
}
