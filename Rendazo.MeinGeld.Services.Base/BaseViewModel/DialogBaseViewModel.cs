using System;
using System.Windows;
using Rendazo.ApplicationModel.Commands;
using Rendazo.ApplicationModel.Controls;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.Base.BaseViewModel
{
    /// <summary>
    /// Basis der View-Models von Dialogen: OK und Abbrechen als Commands (Parameter: das Fenster des
    /// Dialogs), die das Fenster mit dem Ergebnis true bzw. false schließen. Das Fenster fragt vor dem
    /// Schließen <see cref="OnClosing"/> und meldet danach <see cref="OnClosed"/>.
    /// </summary>
    public partial class DialogBaseViewModel : NotifyPropertyChanged, IDialogViewModel, IDisposable
    {
        #region Fields

        // Als object gehalten: die Commands werden erst beim ersten Zugriff angelegt.
        private object _okCommand;
        private object _cancelCommand;
        private bool _disposed;

        #endregion

        #region Commands

        /// <summary>
        /// OK: schließt den Dialog mit dem Ergebnis true.
        /// </summary>
        public DelegateCommandReplacement<Window> OkCommand
        {
            get => (DelegateCommandReplacement<Window>)(_okCommand ??= new DelegateCommandReplacement<Window>(Ok_Execute, Ok_CanExecute));
            set => _okCommand = value;
        }

        /// <summary>
        /// Abbrechen: schließt den Dialog mit dem Ergebnis false.
        /// </summary>
        public DelegateCommandReplacement<Window> CancelCommand
        {
            get => (DelegateCommandReplacement<Window>)(_cancelCommand ??= new DelegateCommandReplacement<Window>(Cancel_Execute, Cancel_CanExecute));
            set => _cancelCommand = value;
        }

        /// <summary>
        /// Schließt das Fenster mit dem Ergebnis true.
        /// </summary>
        /// <param name="obj">Fenster des Dialogs</param>
        public virtual void Ok_Execute(Window obj)
        {
            CloseWindow(obj, true);
        }

        /// <summary>
        /// Kann OK ausgeführt werden?
        /// </summary>
        /// <param name="arg">Fenster des Dialogs</param>
        public virtual bool Ok_CanExecute(Window arg)
        {
            return true;
        }

        /// <summary>
        /// Schließt das Fenster mit dem Ergebnis false.
        /// </summary>
        /// <param name="obj">Fenster des Dialogs</param>
        public virtual void Cancel_Execute(Window obj)
        {
            CloseWindow(obj, false);
        }

        /// <summary>
        /// Kann abgebrochen werden?
        /// </summary>
        /// <param name="arg">Fenster des Dialogs</param>
        public virtual bool Cancel_CanExecute(Window arg)
        {
            return true;
        }

        #endregion

        #region Closing

        /// <summary>
        /// Vor dem Schließen: false hält den Dialog offen.
        /// </summary>
        /// <param name="result">Ergebnis des Dialogs</param>
        public virtual bool OnClosing(bool? result)
        {
            return true;
        }

        /// <summary>
        /// Nach dem Schließen.
        /// </summary>
        /// <param name="result">Ergebnis des Dialogs</param>
        public virtual void OnClosed(bool? result)
        {
        }

        private static void CloseWindow(Window window, bool result)
        {
            if (window == null)
            {
                return;
            }
            try
            {
                // Nur ein modal gezeigtes Fenster nimmt ein DialogResult an (es schließt sich dann selbst).
                window.DialogResult = result;
            }
            catch (InvalidOperationException)
            {
                window.Close();
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Gibt die Ressourcen des View-Models frei.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gibt die Ressourcen frei (überschreiben, um eigene freizugeben).
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
