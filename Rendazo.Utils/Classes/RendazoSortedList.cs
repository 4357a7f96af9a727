using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Eine nach einem Comparer sortierte Menge, die Änderungen über
    /// <see cref="INotifyCollectionChanged"/> meldet.
    /// </summary>
    /// <typeparam name="T">Typ der Elemente</typeparam>
    public class RendazoSortedList<T> : ICollection<T>, INotifyCollectionChanged
    {
        #region Fields

        private List<T> _items = new List<T>();
        private readonly Duplicates _duplicates;
        private readonly IComparer<T> _comparer;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Erzeugt eine leere Liste.
        /// </summary>
        /// <param name="duplicates">Umgang mit Elementen, die gleich einem vorhandenen sind.</param>
        /// <param name="comparer">Bestimmt die Reihenfolge und die Gleichheit der Elemente.</param>
        public RendazoSortedList(Duplicates duplicates, IComparer<T> comparer)
        {
            _duplicates = duplicates;
            _comparer = comparer ?? Comparer<T>.Default;
        }

        #endregion Constructors

        #region Events

        /// <inheritdoc />
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion Events

        #region Properties

        /// <inheritdoc />
        public int Count
        {
            get { return _items.Count; }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Füllt die Liste mit den gegebenen Elementen, ohne für jedes einzelne Element
        /// CollectionChanged auszulösen.
        /// </summary>
        /// <param name="items">Die Elemente</param>
        /// <param name="isLazyLoading">True, wenn die Elemente beim ersten Zugriff einzeln geladen wurden,
        /// false, wenn sie aus dem Vorabladen (Preload) stammen.</param>
        /// <param name="raiseRefresh">Meldet danach ein Reset über CollectionChanged.</param>
        /// <param name="estimatedCount">Erwartete Anzahl (Kapazität)</param>
        public void Load(IEnumerable<T> items, bool isLazyLoading, bool raiseRefresh = true, int estimatedCount = 0)
        {
            var list = new List<T>(Math.Max(estimatedCount, 0));
            list.AddRange(_items);
            foreach (var item in items)
            {
                list.Insert(FindInsertIndex(list, item), item);
            }
            _items = list;
            if (raiseRefresh)
            {
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Fügt ein Element an seiner Sortierposition ein; ist es schon enthalten, geschieht nichts.
        /// </summary>
        /// <exception cref="InvalidOperationException">Bei <see cref="Duplicates.Throw"/>, wenn ein anderes,
        /// gleiches Element schon enthalten ist.</exception>
        public void Add(T item)
        {
            if (Contains(item))
            {
                return;
            }
            var index = FindInsertIndex(_items, item);
            _items.Insert(index, item);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        /// <inheritdoc />
        public bool Remove(T item)
        {
            var index = IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            _items.RemoveAt(index);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            return true;
        }

        /// <inheritdoc />
        public void Clear()
        {
            _items.Clear();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <inheritdoc />
        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        /// <inheritdoc />
        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Sucht das Element über den Comparer; bei gleichen Schlüsseln zählt nur dieselbe Instanz.
        /// </summary>
        private int IndexOf(T item)
        {
            var index = BinarySearch(_items, item);
            if (index >= 0)
            {
                for (var i = index; i < _items.Count && _comparer.Compare(_items[i], item) == 0; i++)
                {
                    if (Equals(_items[i], item))
                    {
                        return i;
                    }
                }
                for (var i = index - 1; i >= 0 && _comparer.Compare(_items[i], item) == 0; i--)
                {
                    if (Equals(_items[i], item))
                    {
                        return i;
                    }
                }
            }
            // Der Sortierschlüssel eines Elements kann sich nach dem Einfügen geändert haben.
            return _items.IndexOf(item);
        }

        private int FindInsertIndex(List<T> list, T item)
        {
            var index = BinarySearch(list, item);
            if (index >= 0)
            {
                if (_duplicates == Duplicates.Throw)
                {
                    throw new InvalidOperationException("Die Liste enthält bereits ein anderes, gleiches Element.");
                }
                return index + 1;
            }
            return ~index;
        }

        private int BinarySearch(List<T> list, T item)
        {
            return list.BinarySearch(item, _comparer);
        }

        #endregion Methods
    }
}
