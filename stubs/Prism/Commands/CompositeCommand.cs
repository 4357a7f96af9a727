// Prism 5 stand-in: Microsoft.Practices.Prism.Commands.CompositeCommand (Prism.Mvvm.dll).
// Only the members the files call: RegisterCommand, UnregisterCommand and ICommand.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// A command that hands Execute on to every registered command. It can be executed when at least
    /// one command is registered and all registered commands can be executed.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        #region Felder

        private readonly List<ICommand> _registeredCommands = new List<ICommand>();

        #endregion

        #region ICommand

        /// <summary>
        /// Raised when a command is registered or unregistered, or a registered command changes its state.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// True when at least one command is registered and all of them can be executed.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            ICommand[] commands;
            lock (_registeredCommands)
            {
                commands = _registeredCommands.ToArray();
            }

            return commands.Length > 0 && commands.All(c => c.CanExecute(parameter));
        }

        /// <summary>
        /// Executes every registered command with the parameter.
        /// </summary>
        public virtual void Execute(object parameter)
        {
            ICommand[] commands;
            lock (_registeredCommands)
            {
                commands = _registeredCommands.ToArray();
            }

            foreach (var command in commands)
            {
                command.Execute(parameter);
            }
        }

        #endregion

        #region Public Methoden

        /// <summary>
        /// Adds a command that <see cref="Execute"/> hands on to.
        /// </summary>
        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            if (command == this)
            {
                throw new ArgumentException("A CompositeCommand cannot be registered with itself.");
            }

            lock (_registeredCommands)
            {
                if (_registeredCommands.Contains(command))
                {
                    throw new InvalidOperationException("The command is already registered.");
                }

                _registeredCommands.Add(command);
            }

            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        /// <summary>
        /// Takes a registered command out again.
        /// </summary>
        public virtual void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_registeredCommands)
            {
                removed = _registeredCommands.Remove(command);
            }

            if (removed)
            {
                command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
                OnCanExecuteChanged();
            }
        }

        #endregion

        #region Private Methoden

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }

        private void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
