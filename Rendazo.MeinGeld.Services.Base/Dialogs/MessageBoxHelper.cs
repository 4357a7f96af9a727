using System.Windows;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    /// <summary>
    /// Einfache Meldungsfenster.
    /// </summary>
    public static class MessageBoxHelper
    {
        /// <summary>
        /// Zeigt eine Fehlermeldung.
        /// </summary>
        public static void Error(string text)
        {
            MessageBox.Show(text, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
