using System.Windows;

namespace Rendazo.ApplicationModel.Services
{
    /// <summary>
    /// Shows a view model in a window of its own. Each service shows one view type; the container
    /// holds one service per dialog, under the dialog's name.
    /// </summary>
    public interface IPopupService
    {
        /// <summary>
        /// Shows the view model as a modal dialog and returns its dialog result.
        /// </summary>
        bool? ShowViewModelInDialog(object viewModel, PopupArgs popupArgs);

        /// <summary>
        /// Shows the view model in a window that does not block the program (modeless).
        /// </summary>
        void ShowViewModelInPopup(object viewModel, PopupArgs popupArgs);

        /// <summary>
        /// Shows a <see cref="DialogBoxViewModel"/> and returns the option the user chose, or null.
        /// </summary>
        DialogBoxOption ShowDialogBox(DialogBoxViewModel dialogBoxViewModel);

        /// <summary>
        /// Closes the open window; a dialog returns <paramref name="dialogResult"/>.
        /// </summary>
        void ClosePopupService(bool dialogResult);

        /// <summary>
        /// The size of the open window, or the size it had when it was last closed.
        /// </summary>
        Size GetActualWindowSize();
    }
}
