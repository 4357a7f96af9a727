namespace Rendazo.ApplicationModel.Controls
{
    /// <summary>
    /// View-Model eines Dialogs, das ein <see cref="WindowExt"/> beim Schließen fragt und benachrichtigt.
    /// </summary>
    public interface IDialogViewModel
    {
        /// <summary>
        /// Wird vor dem Schließen aufgerufen; false hält den Dialog offen.
        /// </summary>
        /// <param name="result">DialogResult des Fensters</param>
        bool OnClosing(bool? result);

        /// <summary>
        /// Wird nach dem Schließen aufgerufen.
        /// </summary>
        /// <param name="result">DialogResult des Fensters</param>
        void OnClosed(bool? result);
    }
}
