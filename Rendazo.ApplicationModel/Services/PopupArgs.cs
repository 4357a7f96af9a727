using System;
using System.Windows;
using System.Windows.Media;

namespace Rendazo.ApplicationModel.Services
{
    /// <summary>
    /// How an <see cref="IPopupService"/> shows its window.
    /// </summary>
    public class PopupArgs
    {
        #region Konstruktoren

        public PopupArgs()
            : this(string.Empty)
        {
        }

        public PopupArgs(string title)
        {
            Title = title;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Window title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// False: the user cannot close the window; only the view model (dialog result) or
        /// <see cref="IPopupService.ClosePopupService"/> closes it.
        /// </summary>
        public bool CanClose { get; set; } = true;

        /// <summary>
        /// False: the window keeps its size.
        /// </summary>
        public bool CanResize { get; set; } = true;

        /// <summary>
        /// False: the window stays where it opened.
        /// </summary>
        public bool CanMove { get; set; } = true;

        /// <summary>
        /// True: the window has a footer with the resize grip (when it can be resized).
        /// </summary>
        public bool HasFooter { get; set; } = true;

        /// <summary>
        /// Window icon; none if null.
        /// </summary>
        public ImageSource Icon { get; set; }

        /// <summary>
        /// True: the window stays above the others.
        /// </summary>
        public bool TopMost { get; set; }

        /// <summary>
        /// True: the window shows in the task bar.
        /// </summary>
        public bool ShowInTaskbar { get; set; } = true;

        /// <summary>
        /// Size of the window; empty: the window takes the size of its content.
        /// </summary>
        public Size WindowSize { get; set; } = Size.Empty;

        /// <summary>
        /// Minimum size of the window; empty: none.
        /// </summary>
        public Size MinSize { get; set; } = Size.Empty;

        /// <summary>
        /// State the window opens in.
        /// </summary>
        public WindowState WindowState { get; set; } = WindowState.Normal;

        /// <summary>
        /// Called with the service when the window closes (for example to store its size).
        /// </summary>
        public Action<IPopupService> ClosingAction { get; set; }

        #endregion
    }
}
