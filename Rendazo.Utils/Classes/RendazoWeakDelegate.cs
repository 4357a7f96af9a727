/*
 * Keeps event handlers without keeping their targets alive. Each element of an added delegate's
 * invocation list becomes one entry that holds its method and a weak reference to its target, or
 * the delegate itself when it has no target. Target rebuilds one combined delegate from the
 * entries whose targets still live, and it prunes the dead ones. Add, Remove and Target share the
 * entry list under one lock.
 */
namespace Rendazo.Utils.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Hält Ereignisbehandler schwach: ein Abonnent wird nicht am Leben gehalten, nur weil er sich
    /// eingetragen hat.
    /// </summary>
    /// <typeparam name="T">Der Delegattyp.</typeparam>
    public class RendazoWeakDelegate<T>
        where T : class
    {
        #region Felder

        /// <summary>
        /// Entries are kept in adding order, one per invocation-list element, so a handler added
        /// twice appears twice.
        /// </summary>
        private readonly List<Eintrag> _eintraege = new List<Eintrag>();
        private readonly object _lock = new object();

        #endregion Felder

        #region Methoden

        /// <summary>
        /// Trägt einen Behandler ein.
        /// </summary>
        public void Add(T handler)
        {
            var d = handler as Delegate;
            if (d == null)
            {
                return;
            }
            lock (_lock)
            {
                foreach (var einzel in d.GetInvocationList())
                {
                    _eintraege.Add(new Eintrag(einzel));
                }
            }
        }

        /// <summary>
        /// Trägt einen Behandler aus.
        /// </summary>
        public void Remove(T handler)
        {
            var d = handler as Delegate;
            if (d == null)
            {
                return;
            }
            lock (_lock)
            {
                foreach (var einzel in d.GetInvocationList())
                {
                    // Takes the last matching entry, so removing a handler that was added twice
                    // drops only its most recent registration.
                    var eintrag = _eintraege.LastOrDefault(e => e.Passt(einzel));
                    if (eintrag != null)
                    {
                        _eintraege.Remove(eintrag);
                    }
                }
                // Entries whose targets were collected are pruned here as a side effect.
                _eintraege.RemoveAll(e => !e.IsAlive);
            }
        }

        /// <summary>
        /// Ein Delegat, der alle noch lebenden Behandler aufruft; null, wenn keiner mehr eingetragen ist.
        /// </summary>
        public T Target
        {
            get
            {
                List<Delegate> lebende;
                lock (_lock)
                {
                    _eintraege.RemoveAll(e => !e.IsAlive);
                    // Erzeuge can still return null if a target is collected between the prune and
                    // this call, hence the filter.
                    lebende = _eintraege.Select(e => e.Erzeuge()).Where(e => e != null).ToList();
                }
                // The live delegates are combined in adding order. With none left the result is
                // null, so callers must check before invoking.
                return lebende.Count == 0 ? null : Delegate.Combine(lebende.ToArray()) as T;
            }
        }

        #endregion Methoden

        #region Eintrag

        private sealed class Eintrag
        {
            private readonly WeakReference _ziel;
            private readonly MethodInfo _methode;
            private readonly Delegate _statisch;

            public Eintrag(Delegate d)
            {
                _methode = d.Method;
                // A delegate without a target (a static method) is stored strongly and _ziel stays
                // null for it.
                if (d.Target == null)
                {
                    _statisch = d;
                }
                else
                {
                    _ziel = new WeakReference(d.Target);
                }
            }

            public bool IsAlive
            {
                get { return _statisch != null || _ziel.IsAlive; }
            }

            public bool Passt(Delegate d)
            {
                if (_statisch != null)
                {
                    return _statisch.Equals(d);
                }
                // An instance entry matches only the same method on the identical target object; a
                // collected target reads as null here.
                return d.Method == _methode && ReferenceEquals(d.Target, _ziel.Target);
            }

            public Delegate Erzeuge()
            {
                if (_statisch != null)
                {
                    return _statisch;
                }
                var ziel = _ziel.Target;
                // Binds a new delegate of type T to the still-living target; returns null once the
                // target was collected.
                return ziel == null ? null : Delegate.CreateDelegate(typeof(T), ziel, _methode);
            }
        }

        #endregion Eintrag
    }
}
