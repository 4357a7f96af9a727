using System.ComponentModel;
using System.Windows;
using Rendazo.ApplicationModel.Services;

namespace Rendazo.ApplicationModel.Controls
{
    /// <summary>
    /// The window of a popup: it shows a view (<see cref="WindowExtHost"/>) as the
    /// <see cref="PopupArgs"/> say.
    /// </summary>
    public class WindowExt : Window
    {
        #region Felder

        private readonly PopupArgs _popupArgs;

        #endregion

        #region Konstruktor

        public WindowExt(PopupArgs popupArgs)
        {
            _popupArgs = popupArgs;

            Title = popupArgs.Title ?? string.Empty;
            ShowInTaskbar = popupArgs.ShowInTaskbar;
            Topmost = popupArgs.TopMost;
            WindowState = popupArgs.WindowState;
            ResizeMode = !popupArgs.CanResize
                             ? ResizeMode.NoResize
                             : popupArgs.HasFooter ? ResizeMode.CanResizeWithGrip : ResizeMode.CanResize;

            if (popupArgs.Icon != null)
            {
                Icon = popupArgs.Icon;
            }

            if (!popupArgs.WindowSize.IsEmpty && popupArgs.WindowSize.Width > 0 && popupArgs.WindowSize.Height > 0)
            {
                Width = popupArgs.WindowSize.Width;
                Height = popupArgs.WindowSize.Height;
            }
            else
            {
                SizeToContent = SizeToContent.WidthAndHeight;
            }

            if (!popupArgs.MinSize.IsEmpty)
            {
                MinWidth = popupArgs.MinSize.Width;
                MinHeight = popupArgs.MinSize.Height;
            }

            if (!popupArgs.CanMove)
            {
                Loaded += (sender, e) => KeepPosition(Left, Top);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set by the popup service before it closes the window itself.
        /// </summary>
        internal bool IsClosingByService { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// A window that the user may not close stays open unless its view model gave a dialog result
        /// or the popup service closes it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!_popupArgs.CanClose && !IsClosingByService && DialogResult == null)
            {
                e.Cancel = true;
                return;
            }

            // The view model may keep the dialog open (IDialogViewModel.OnClosing returns false).
            if (DataContext is IDialogViewModel dialog && !dialog.OnClosing(DialogResult))
            {
                e.Cancel = true;
                return;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Tells the view model that the dialog is closed, with its result.
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            (DataContext as IDialogViewModel)?.OnClosed(DialogResult);
        }

        #endregion

        #region Private Methoden

        private void KeepPosition(double left, double top)
        {
            LocationChanged += (sender, e) =>
            {
                if (Left != left || Top != top)
                {
                    Left = left;
                    Top = top;
                }
            };
        }

        #endregion
    }
}
