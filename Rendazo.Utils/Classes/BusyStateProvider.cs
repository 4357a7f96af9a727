/*
 * Keeps a stack of busy states that several threads can share. Push appends a state, Pop removes
 * its most recent occurrence, and CurrentState reads the top. Each successful change raises
 * StateChanged after the lock has been released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rendazo.Utils.Interfaces;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Stapel der Beschäftigt-Zustände; meldet jede Änderung des obersten Zustands.
    /// </summary>
    public class BusyStateProvider : IBusyStateProvider
    {
        private readonly List<BusyState> _states = new List<BusyState>();
        private readonly object _lock = new object();

        /// <summary>Der oberste Zustand hat sich geändert.</summary>
        public event EventHandler StateChanged;

        /// <inheritdoc />
        public BusyState CurrentState
        {
            get
            {
                lock (_lock)
                {
                    // An empty stack reports Normal, so once every Push has been matched by a Pop
                    // the provider is idle again.
                    return _states.Count == 0 ? BusyState.Normal : _states[_states.Count - 1];
                }
            }
        }

        /// <inheritdoc />
        public void Push(BusyState state, [CallerMemberName] string methodName = null)
        {
            lock (_lock)
            {
                _states.Add(state);
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc />
        public void Pop(BusyState state, [CallerMemberName] string methodName = null)
        {
            lock (_lock)
            {
                // Removes the last matching entry, which need not be the top: pushing A, then B,
                // then popping A leaves B current and still raises StateChanged.
                int index = _states.LastIndexOf(state);
                if (index < 0)
                {
                    // A Pop with no matching entry only logs the state and the caller's name, and
                    // raises no event.
                    DefaultLogging.Log(RendazoLoggingCategory.Warning, "Pop ohne Push: " + state + " (" + methodName + ")");
                    return;
                }
                _states.RemoveAt(index);
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
