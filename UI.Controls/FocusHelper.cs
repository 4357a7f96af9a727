using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Setzt den Tastaturfokus auf ein Element, auch wenn es noch nicht geladen ist.
    /// </summary>
    public static class FocusHelper
    {
        /// <summary>
        /// Setzt den Fokus auf das Element, sobald es sichtbar und fokussierbar ist.
        /// </summary>
        /// <param name="element">Element, das den Fokus erhält</param>
        public static void Focus(UIElement element)
        {
            if (element == null)
            {
                return;
            }
            // Erst wenn das Layout fertig ist, nimmt ein Element den Fokus an.
            element.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() =>
            {
                element.Focus();
                Keyboard.Focus(element);
            }));
        }
    }
}
