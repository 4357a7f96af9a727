using System.Windows;
using Rendazo.ApplicationModel.Services;

namespace Rendazo.ApplicationModel.Controls
{
    /// <summary>
    /// View of a <see cref="DialogBoxViewModel"/>: the question and one button per answer; a click
    /// chooses the answer and closes the dialog.
    /// </summary>
    public partial class DialogBoxView : WindowExtHost
    {
        public DialogBoxView()
        {
            InitializeComponent();
        }

        private void OnOptionClick(object sender, RoutedEventArgs e)
        {
            if (DataContext is DialogBoxViewModel viewModel && sender is FrameworkElement element)
            {
                viewModel.SelectedOption = element.DataContext as DialogBoxOption;
                var window = Window.GetWindow(this);
                if (window != null)
                {
                    window.DialogResult = true;
                }
            }
        }
    }
}
