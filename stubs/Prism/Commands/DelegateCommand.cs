// Prism 5 stand-in: Microsoft.Practices.Prism.Commands.DelegateCommand<T> (Prism.Mvvm.dll).
// Only the members the files call: the two constructors, Execute, CanExecute, RaiseCanExecuteChanged
// and ICommand.CanExecuteChanged.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> whose Execute and CanExecute call the given delegates.
    /// </summary>
    /// <typeparam name="T">Type of the command parameter.</typeparam>
    public class DelegateCommand<T> : ICommand
    {
        #region Felder

        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// A command that can always be executed.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, _ => true)
        {
        }

        /// <summary>
        /// A command that can be executed while <paramref name="canExecuteMethod"/> says so.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            if (executeMethod == null || canExecuteMethod == null)
            {
                throw new ArgumentNullException(nameof(executeMethod), "Neither delegate of a DelegateCommand may be null.");
            }

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        }

        #endregion

        #region ICommand

        /// <summary>
        /// Raised by <see cref="RaiseCanExecuteChanged"/>.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Asks the can-execute delegate.
        /// </summary>
        public bool CanExecute(T parameter)
        {
            return _canExecuteMethod(parameter);
        }

        /// <summary>
        /// Calls the execute delegate.
        /// </summary>
        public void Execute(T parameter)
        {
            _executeMethod(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(CastParameter(parameter));
        }

        void ICommand.Execute(object parameter)
        {
            Execute(CastParameter(parameter));
        }

        #endregion

        #region Public Methoden

        /// <summary>
        /// Tells the bound controls to ask <see cref="CanExecute"/> again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Private Methoden

        private static T CastParameter(object parameter)
        {
            // A null parameter stands for the default of T (as with Prism, for value types too).
            return parameter == null ? default : (T)parameter;
        }

        #endregion
    }
}
