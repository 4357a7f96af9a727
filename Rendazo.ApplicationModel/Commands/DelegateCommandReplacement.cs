using System;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.ApplicationModel.Commands
{
    /// <summary>
    /// The program's delegate command: Execute and CanExecute call the given delegates,
    /// RaiseCanExecuteChanged makes the bound controls ask again.
    /// </summary>
    public class DelegateCommandReplacement<T> : DelegateCommand<T>
    {
        public DelegateCommandReplacement(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
