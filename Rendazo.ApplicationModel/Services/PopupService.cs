/*
 * Builds a WindowExt that holds a new TView with the view model as DataContext, and shows it modal
 * or modeless. The most recent window stays in one field, so ClosePopupService and
 * GetActualWindowSize act on that window. The Closing handler stores the size and calls
 * ClosingAction, and the Closed handler clears the field. ShowDialogBox builds on
 * ShowViewModelInDialog.
 */
using System.Windows;
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.ApplicationModel.Services
{
    /// <summary>
    /// Shows view models in a <see cref="WindowExt"/> that holds a new <typeparamref name="TView"/>
    /// with the view model as DataContext.
    /// </summary>
    /// <typeparam name="TView">The view (as a rule a <see cref="WindowExtHost"/>).</typeparam>
    public class PopupService<TView> : IPopupService where TView : FrameworkElement, new()
    {
        #region Felder

        /// <summary>
        /// The window created last, null once it has closed; _isModal tells ClosePopupService
        /// whether to set DialogResult or call Close.
        /// </summary>
        private WindowExt _window;
        private bool _isModal;
        /// <summary>
        /// Size at the last close that went ahead; Empty until a window has closed.
        /// </summary>
        private Size _lastWindowSize = Size.Empty;

        #endregion

        #region IPopupService

        /// <inheritdoc />
        public bool? ShowViewModelInDialog(object viewModel, PopupArgs popupArgs)
        {
            var window = CreateWindow(viewModel, popupArgs);
            // This is set before ShowDialog because ShowDialog blocks until the window closes, and
            // a ClosePopupService call during that time needs it.
            _isModal = true;
            return window.ShowDialog();
        }

        /// <inheritdoc />
        public void ShowViewModelInPopup(object viewModel, PopupArgs popupArgs)
        {
            var window = CreateWindow(viewModel, popupArgs);
            _isModal = false;
            window.Show();
        }

        /// <inheritdoc />
        public DialogBoxOption ShowDialogBox(DialogBoxViewModel dialogBoxViewModel)
        {
            dialogBoxViewModel.SelectedOption = null;
            var result = ShowViewModelInDialog(dialogBoxViewModel, new PopupArgs(dialogBoxViewModel.Title)
            {
                CanResize = false,
                ShowInTaskbar = false
            });

            // DialogBoxView sets SelectedOption before it sets DialogResult to true; any other way
            // of closing gives false or null, and so null here.
            return result == true ? dialogBoxViewModel.SelectedOption : null;
        }

        /// <inheritdoc />
        public void ClosePopupService(bool dialogResult)
        {
            var window = _window;
            if (window == null)
            {
                return;
            }

            // The flag lets WindowExt.OnClosing pass even when CanClose is false; in the modal
            // case, setting DialogResult closes the window and becomes ShowDialog's return value.
            window.IsClosingByService = true;
            if (_isModal)
            {
                window.DialogResult = dialogResult;
            }
            else
            {
                // A modeless window is closed directly, and dialogResult is not used.
                window.Close();
            }
        }

        /// <inheritdoc />
        public Size GetActualWindowSize()
        {
            var window = _window;
            return window != null ? new Size(window.ActualWidth, window.ActualHeight) : _lastWindowSize;
        }

        #endregion

        #region Private Methoden

        private WindowExt CreateWindow(object viewModel, PopupArgs popupArgs)
        {
            // Null popupArgs gives default settings; ClosingAction is then read from the null
            // argument, so there is none.
            var window = new WindowExt(popupArgs ?? new PopupArgs())
            {
                Content = new TView(),
                DataContext = viewModel
            };

            var owner = Application.Current?.MainWindow;
            // The window gets the main window as its owner only when the main window exists, is
            // visible and is another window; otherwise it opens centred on the screen.
            if (owner != null && !ReferenceEquals(owner, window) && owner.IsVisible)
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            window.Closing += (sender, e) =>
            {
                // A cancelled close stores no size and does not call ClosingAction.
                if (e.Cancel)
                {
                    return;
                }

                _lastWindowSize = new Size(window.ActualWidth, window.ActualHeight);
                // ClosingAction gets this service while _window still points to the open window,
                // so GetActualWindowSize returns its live size.
                popupArgs?.ClosingAction?.Invoke(this);
            };
            window.Closed += (sender, e) =>
            {
                // If a newer window has replaced this one in the field, closing the older one
                // leaves the field alone.
                if (ReferenceEquals(_window, window))
                {
                    _window = null;
                }
            };

            // Any earlier window stays open, but from now on ClosePopupService and
            // GetActualWindowSize act on this one.
            _window = window;
            return window;
        }

        #endregion
    }
}
