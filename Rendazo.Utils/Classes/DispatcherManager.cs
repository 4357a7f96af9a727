using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Stellt Aktionen in die Warteschlange des Dispatchers und merkt sie sich, damit eine noch nicht
    /// ausgeführte Aktion abgebrochen oder durch eine neue ersetzt werden kann.
    /// </summary>
    public class DispatcherManager
    {
        private readonly Dictionary<Delegate, DispatcherOperation> _pending = new Dictionary<Delegate, DispatcherOperation>();
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        /// <summary>
        /// Führt die Aktion mit der Priorität aus.
        /// </summary>
        /// <param name="action">Aktion</param>
        /// <param name="priority">Priorität im Dispatcher</param>
        /// <param name="abortPending">eine noch ausstehende Ausführung derselben Aktion abbrechen?</param>
        public void BeginExecute(Action action, DispatcherPriority priority, bool abortPending)
        {
            Queue(action, priority, abortPending, () => action());
        }

        /// <summary>
        /// Führt die Aktion mit dem Parameter und der Priorität aus.
        /// </summary>
        /// <param name="action">Aktion</param>
        /// <param name="parameter">Parameter der Aktion</param>
        /// <param name="priority">Priorität im Dispatcher</param>
        /// <param name="abortPending">eine noch ausstehende Ausführung derselben Aktion abbrechen?</param>
        public void BeginExecute<T>(Action<T> action, T parameter, DispatcherPriority priority, bool abortPending)
        {
            Queue(action, priority, abortPending, () => action(parameter));
        }

        /// <summary>
        /// Bricht die noch ausstehende Ausführung der Aktion ab.
        /// </summary>
        public void AbortExecute(Delegate action)
        {
            lock (_pending)
            {
                if (_pending.TryGetValue(action, out var operation))
                {
                    operation.Abort();
                    _pending.Remove(action);
                }
            }
        }

        private void Queue(Delegate key, DispatcherPriority priority, bool abortPending, Action run)
        {
            if (abortPending)
            {
                AbortExecute(key);
            }
            DispatcherOperation operation = null;
            operation = _dispatcher.BeginInvoke(priority, new Action(() =>
            {
                lock (_pending)
                {
                    if (_pending.TryGetValue(key, out var current) && current == operation)
                    {
                        _pending.Remove(key);
                    }
                }
                run();
            }));
            lock (_pending)
            {
                _pending[key] = operation;
            }
        }
    }
}
