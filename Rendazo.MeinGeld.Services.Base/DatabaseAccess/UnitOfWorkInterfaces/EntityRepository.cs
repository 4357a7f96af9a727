/*
 * Keeps one entity type's objects of a unit of work in memory, loading the table on the first
 * query, add or delete, and answering later queries from copies of that list. Every read or change
 * of the lists happens under the unit of work's SyncRoot. Add and Delete keep the IsNew and
 * IsDeleted flags in step and register the change with the unit of work, which calls back through
 * IRepository. Add and Delete raise their ObjectSetChanged event after the lock is released.
 * ActiveEntities only forwards to a repository.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Was die Arbeitseinheit von einer Menge braucht, unabhängig vom Entitätstyp.
    /// </summary>
    internal interface IRepository
    {
        void Saved(PocoBase entity);

        void Remove(PocoBase entity);

        void Restore(PocoBase entity);

        void RaiseObjectSetChanged(ObjectSetChangedTypes type);
    }

    /// <summary>
    /// Die Entitäten eines Typs in einer Arbeitseinheit: beim ersten Zugriff wird die Tabelle
    /// geladen; Abfragen laufen im Speicher über die geladenen und die hinzugefügten Entitäten.
    /// </summary>
    /// <typeparam name="T">Typ der Entität</typeparam>
    internal class EntityRepository<T> : IEntityRepository<T>, IRepository
        where T : class, IPocoBase
    {
        #region Fields

        private readonly UnitOfWorkBase _unitOfWork;
        /// <summary>
        /// Holds the members in insertion order; _itemSet answers membership for the same entities
        /// in constant time.
        /// </summary>
        private readonly List<T> _items = new List<T>();
        private readonly HashSet<T> _itemSet = new HashSet<T>();
        /// <summary>
        /// Entities that were new when inserted; they have no final key yet, so they are not
        /// indexed in _byId.
        /// </summary>
        private readonly List<T> _newItems = new List<T>();
        /// <summary>
        /// Key index of stored entities; RemoveItem leaves entries in place, so an entry can be
        /// stale and GetById must check it.
        /// </summary>
        private readonly Dictionary<int, T> _byId = new Dictionary<int, T>();
        private bool _loaded;
        /// <summary>
        /// Set while LoadEntities runs, so that re-entrant calls from the load return at once
        /// instead of loading twice.
        /// </summary>
        private bool _loading;

        #endregion Fields

        #region Constructors

        public EntityRepository(UnitOfWorkBase unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        #endregion Constructors

        #region Events

        public event EventHandler<ObjectSetChangedEventArgs> ObjectSetChanged;

        #endregion Events

        #region IEntityRepository

        public IQueryable<T> Where(Expression<Func<T, bool>> predicate)
        {
            // The predicate runs as compiled code over a snapshot, and ToList fixes the result, so
            // the returned IQueryable does not see later adds or deletes.
            var func = predicate.Compile();
            return Snapshot().Where(func).ToList().AsQueryable();
        }

        public T GetById(int id)
        {
            List<T> newItems;
            lock (_unitOfWork.SyncRoot)
            {
                EnsureLoaded();
                // A hit counts only if the entity is still a member and still has that key; after
                // entity 5 is deleted, _byId[5] still points to it, _itemSet no longer does, and
                // the search falls through to the new entities.
                if (_byId.TryGetValue(id, out var entity) && _itemSet.Contains(entity) && entity.GetId() == id)
                {
                    return entity;
                }
                // New entities are copied under the lock and searched outside it by their current
                // GetId.
                newItems = _newItems.ToList();
            }
            return newItems.FirstOrDefault(e => e.GetId() == id);
        }

        public IEnumerable<T> GetAll()
        {
            return Snapshot();
        }

        public void Add(T entity)
        {
            var poco = entity as PocoBase;
            // A null entity, or one not derived from PocoBase, is rejected.
            if (poco == null)
            {
                throw new ArgumentNullException("entity");
            }
            lock (_unitOfWork.SyncRoot)
            {
                EnsureLoaded();
                // Adding an entity twice does nothing and raises no event.
                if (_itemSet.Contains(entity))
                {
                    return;
                }
                if (poco.IsDeleted)
                {
                    // Eine gelöschte Entität kommt wieder: ist das Löschen schon gespeichert, wird
                    // sie neu eingefügt, sonst entfällt das Löschen.
                    poco.IsNew = poco.IsNew || !poco.IsDeletedNotYetSaved;
                    poco.IsDeleted = false;
                    poco.IsDeletedNotYetSaved = false;
                    _unitOfWork.UnregisterDeleted(poco);
                }
                // The entity joins this unit of work before Insert reads IsNew to choose its
                // index.
                poco.UnitOfWork = _unitOfWork;
                Insert(entity);
                // Example: a loaded entity deleted and added back before saving keeps IsNew false
                // and is registered as modified; one whose delete was already saved gets IsNew
                // true and is registered as added.
                if (poco.IsNew)
                {
                    _unitOfWork.RegisterAdded(poco);
                }
                else
                {
                    _unitOfWork.RegisterModified(poco);
                }
            }
            RaiseObjectSetChanged(ObjectSetChangedTypes.Add);
        }

        public void Delete(T entity)
        {
            var poco = entity as PocoBase;
            // The Deleting check stops a second delete of the same entity started from its own
            // hooks.
            if (poco == null || poco.IsDeleted || poco.Deleting)
            {
                return;
            }
            lock (_unitOfWork.SyncRoot)
            {
                EnsureLoaded();
            }
            // The hooks run without the lock because they may delete, load or change other
            // entities.
            poco.Deleting = true;
            try
            {
                poco.DoBeforeDelete();
                // Lädt die Mengen der abhängigen Entitäten, damit UpdateNavPropsOnDelete sie löst.
                poco.GetLinkedEntities(LinkedEntityType.Children, false);
                poco.UpdateNavPropsOnDelete();
            }
            finally
            {
                // If a hook throws, the entity remains a member and is not marked deleted.
                poco.Deleting = false;
            }
            lock (_unitOfWork.SyncRoot)
            {
                RemoveItem(entity);
                poco.IsDeleted = true;
                // An entity that was never saved has no row to delete, so no pending delete is
                // recorded.
                poco.IsDeletedNotYetSaved = !poco.IsNew;
                _unitOfWork.RegisterDeleted(poco);
            }
            RaiseObjectSetChanged(ObjectSetChangedTypes.ObjectSetChanged);
        }

        public T CreateObject()
        {
            // Needs a public parameterless constructor; the object is only registered as created,
            // not added.
            var entity = (T)Activator.CreateInstance(typeof(T));
            if (entity is PocoBase poco)
            {
                _unitOfWork.RegisterCreated(poco);
            }
            return entity;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Snapshot().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEntityRepository

        #region IRepository

        void IRepository.Saved(PocoBase entity)
        {
            // The saved entity now has its key, so it moves from the new list into the key index;
            // this method takes no lock itself.
            var item = (T)(object)entity;
            _newItems.Remove(item);
            _byId[item.GetId()] = item;
        }

        void IRepository.Remove(PocoBase entity)
        {
            lock (_unitOfWork.SyncRoot)
            {
                RemoveItem((T)(object)entity);
            }
        }

        void IRepository.Restore(PocoBase entity)
        {
            lock (_unitOfWork.SyncRoot)
            {
                // Restore skips entities that are still members, so none is listed twice.
                if (!_itemSet.Contains((T)(object)entity))
                {
                    Insert((T)(object)entity);
                }
            }
        }

        public void RaiseObjectSetChanged(ObjectSetChangedTypes type)
        {
            // Handlers run synchronously on the calling thread.
            ObjectSetChanged?.Invoke(this, new ObjectSetChangedEventArgs(type));
        }

        #endregion IRepository

        #region Methods

        private List<T> Snapshot()
        {
            lock (_unitOfWork.SyncRoot)
            {
                EnsureLoaded();
                // The copy lets callers enumerate while the set changes.
                return _items.ToList();
            }
        }

        private void Insert(T entity)
        {
            _items.Add(entity);
            _itemSet.Add(entity);
            if (((PocoBase)(object)entity).IsNew)
            {
                _newItems.Add(entity);
            }
            else
            {
                _byId[entity.GetId()] = entity;
            }
        }

        private void RemoveItem(T entity)
        {
            // List removal happens only for members; _byId keeps its entry.
            if (_itemSet.Remove(entity))
            {
                _items.Remove(entity);
                _newItems.Remove(entity);
            }
        }

        /// <summary>
        /// Lädt die Tabelle beim ersten Zugriff. Die Entitäten stehen in der Menge, bevor ihr
        /// DoAfterLoadFromDb läuft (das wieder auf die Menge zugreifen darf).
        /// </summary>
        private void EnsureLoaded()
        {
            // While the load is running, a nested call returns at once and sees the entities
            // inserted so far.
            if (_loaded || _loading)
            {
                return;
            }
            _loading = true;
            List<PocoBase> loaded;
            try
            {
                loaded = _unitOfWork.LoadEntities(typeof(T));
                foreach (var entity in loaded)
                {
                    Insert((T)(object)entity);
                }
                // If loading throws, _loaded stays false and the next access tries again.
                _loaded = true;
            }
            finally
            {
                _loading = false;
            }
            foreach (var entity in loaded)
            {
                entity.DoAfterLoadFromDb();
            }
            RaiseObjectSetChanged(ObjectSetChangedTypes.DataLoaded);
        }

        #endregion Methods
    }

    /// <summary>
    /// Die aktiven Entitäten eines Typs: die Menge ohne die gelöschten.
    /// </summary>
    internal class ActiveEntities<T> : IActiveEntities<T>
        where T : class, IPocoBase
    {
        private readonly IEntityRepository<T> _repository;

        public ActiveEntities(IUnitOfWork unitOfWork, IEntityRepository<T> repository)
        {
            UnitOfWork = unitOfWork;
            _repository = repository;
        }

        public IUnitOfWork UnitOfWork { get; private set; }

        public void Add(T entity)
        {
            _repository.Add(entity);
        }

        public void Delete(T entity)
        {
            _repository.Delete(entity);
        }

        public T CreateAndAddObject()
        {
            // A new entity has IsNew set, so Add registers it with the unit of work as added.
            var entity = _repository.CreateObject();
            _repository.Add(entity);
            return entity;
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates the repository's snapshot, which leaves out deleted entities.
            return _repository.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
