using System.Windows;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.TextEingabeDialog
{
    /// <summary>
    /// View des Dialogs <see cref="TextEingabeDialogViewModel"/>: ein Eingabefeld mit OK und Abbrechen.
    /// </summary>
    public partial class TextEingabeDialogView
    {
        public TextEingabeDialogView()
        {
            InitializeComponent();
        }

        private void TextEingabeDialogView_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusHelper.Focus(_eingabe);
            _eingabe.SelectAll();
        }
    }
}
