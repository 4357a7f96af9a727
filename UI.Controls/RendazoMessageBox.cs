using System.Windows;

namespace Rendazo.UI.Controls
{
    /// <summary>Schaltflächen einer <see cref="RendazoMessageBox"/></summary>
    public enum RendazoMessageBoxButtons
    {
        OK = MessageBoxButton.OK,
        OKCancel = MessageBoxButton.OKCancel,
        YesNoCancel = MessageBoxButton.YesNoCancel,
        YesNo = MessageBoxButton.YesNo
    }

    /// <summary>Symbol einer <see cref="RendazoMessageBox"/></summary>
    public enum RendazoMessageBoxIcon
    {
        None = MessageBoxImage.None,
        Error = MessageBoxImage.Error,
        Question = MessageBoxImage.Question,
        Warning = MessageBoxImage.Warning,
        Information = MessageBoxImage.Information
    }

    /// <summary>
    /// Meldungsfenster des Programms.
    /// </summary>
    public static class RendazoMessageBox
    {
        /// <summary>
        /// Zeigt die Meldung und gibt die gewählte Schaltfläche zurück.
        /// </summary>
        public static MessageBoxResult Show(string text, string caption, RendazoMessageBoxButtons buttons, RendazoMessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, (MessageBoxButton)buttons, (MessageBoxImage)icon);
        }
    }
}
