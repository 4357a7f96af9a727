/*
 * Keeps an in-memory unit of work: entities made by CreateObject wait in a created list until
 * DetectChanges attaches them through their links, and register calls coming from the entities
 * fill the added, modified and deleted lists. A shared tracked set stops an entity from being
 * listed twice. Save runs DetectChanges, then calls DoBeforeSave until no unprepared entity is
 * left, turns deletes, inserts and updates into RowChange records for the subclass's WriteChanges,
 * and puts row versions back if the write throws. After a successful write it clears tracking,
 * calls DoAfterSave and raises repository events. CancelEdit undoes the pending changes, SyncRoot
 * guards the lists, and static tables share key numbering and column metadata.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Arbeitseinheit im Speicher: hält je Tabelle die geladenen und hinzugefügten Entitäten und die
    /// Änderungen (neu, geändert, gelöscht). Das Lesen und Schreiben der Zeilen übernimmt die
    /// abgeleitete Klasse für ihre Datenbank.
    /// </summary>
    public abstract class UnitOfWorkBase : IUnitOfWork
    {
        #region Fields

        /// <summary>
        /// Static and keyed by "DatabaseKey|TableName", so every unit of work on the same database
        /// continues one counter per table; ReadMaxKey seeds each counter on first use.
        /// </summary>
        private static readonly Dictionary<string, int> LastKeys = new Dictionary<string, int>();
        /// <summary>
        /// Column lists are built once per entity type by reflection and guarded by locking this
        /// dictionary itself.
        /// </summary>
        private static readonly Dictionary<Type, IReadOnlyList<ColumnInfo>> ColumnCache = new Dictionary<Type, IReadOnlyList<ColumnInfo>>();

        /// <summary>
        /// Maps each model entity type to its table; GetModelSetInfo walks base types against this
        /// map.
        /// </summary>
        private readonly Dictionary<Type, IModelSetInfo> _infoByType = new Dictionary<Type, IModelSetInfo>();
        /// <summary>
        /// Holds one repository per exact runtime type, created lazily by GetRepository(Type).
        /// </summary>
        private readonly Dictionary<Type, IRepository> _repositories = new Dictionary<Type, IRepository>();
        /// <summary>
        /// Holds new entities that will become inserts.
        /// </summary>
        private readonly List<PocoBase> _added = new List<PocoBase>();
        /// <summary>
        /// Holds loaded entities with edits that will become updates.
        /// </summary>
        private readonly List<PocoBase> _modified = new List<PocoBase>();
        /// <summary>
        /// Holds loaded entities that will become deletes.
        /// </summary>
        private readonly List<PocoBase> _deleted = new List<PocoBase>();
        /// <summary>
        /// Records membership of the three change lists; the register methods keep each entity in
        /// at most one of them.
        /// </summary>
        private readonly HashSet<PocoBase> _tracked = new HashSet<PocoBase>();
        /// <summary>
        /// Holds entities from CreateObject that are not yet added; DetectChanges prunes this list
        /// and promotes entries from it.
        /// </summary>
        private readonly List<PocoBase> _created = new List<PocoBase>();
        /// <summary>
        /// Is non-null only while CancelEdit restores state, and collects entities whose edits fire
        /// during the restore so they get a second restore pass.
        /// </summary>
        private List<PocoBase> _touchedWhileCancelling;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Eine Arbeitseinheit über den Tabellen des Datenmodells.
        /// </summary>
        protected UnitOfWorkBase(IModelSetInfos modelSetInfos)
        {
            // If two table infos name the same entity type, the later one overwrites the earlier.
            ModelSetInfos = modelSetInfos ?? throw new ArgumentNullException("modelSetInfos");
            foreach (var info in modelSetInfos)
            {
                _infoByType[info.EntityType] = info;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Die Tabellen des Datenmodells.
        /// </summary>
        protected IModelSetInfos ModelSetInfos { get; private set; }

        /// <inheritdoc />
        /// <remarks>Vorgabe true: eine noch nicht geladene Menge kann keine ungespeicherte Entität
        /// enthalten, die nicht schon in ihrer Menge (Repository) steht.</remarks>
        public bool GetLinkedEntitiesSkipsNullSets { get; set; } = true;

        /// <summary>
        /// Sperre für Laden und Änderungslisten (Hintergrundberechnungen lesen mit).
        /// </summary>
        internal object SyncRoot { get; } = new object();

        /// <summary>
        /// Kennzeichnet die Datenbank; Arbeitseinheiten derselben Datenbank teilen sich die
        /// Schlüsselvergabe.
        /// </summary>
        protected abstract string DatabaseKey { get; }

        #endregion Properties

        #region Abstract Methods

        /// <summary>
        /// Liest alle Zeilen der Tabelle; für jede Zeile wird <paramref name="readRow"/> aufgerufen.
        /// </summary>
        protected abstract void ReadRows(IModelSetInfo info, IReadOnlyList<ColumnInfo> columns, Action<DbDataReader> readRow);

        /// <summary>
        /// Der größte Schlüssel der Tabelle (0 bei leerer Tabelle).
        /// </summary>
        protected abstract int ReadMaxKey(IModelSetInfo info);

        /// <summary>
        /// Schreibt die Änderungen in einer Transaktion (alle oder keine).
        /// </summary>
        /// <exception cref="System.Data.DBConcurrencyException">Wenn eine Zeile seit dem Laden
        /// geändert oder gelöscht wurde.</exception>
        protected abstract void WriteChanges(IList<RowChange> changes);

        #endregion Abstract Methods

        #region IUnitOfWork

        /// <inheritdoc />
        public IEntityRepository<T> GetRepository<T>() where T : class, IPocoBase
        {
            return (IEntityRepository<T>)GetRepository(typeof(T));
        }

        /// <inheritdoc />
        public T CreateObject<T>() where T : class, IPocoBase, new()
        {
            var entity = new T();
            // Only PocoBase entities are registered; any other IPocoBase implementation is
            // returned untracked.
            if (entity is PocoBase poco)
            {
                RegisterCreated(poco);
            }
            return entity;
        }

        /// <inheritdoc />
        public IActiveEntities<T> CreateActiveEntities<T>() where T : class, IPocoBase
        {
            return new ActiveEntities<T>(this, GetRepository<T>());
        }

        /// <inheritdoc />
        public IEnumerable<T> GetAddedEntities<T>() where T : class, IPocoBase
        {
            // Returns a copy taken under the lock, so the caller can iterate it while the lists
            // change.
            lock (SyncRoot)
            {
                return _added.OfType<T>().ToList();
            }
        }

        /// <inheritdoc />
        public bool Changed()
        {
            // Runs detection first, so entities attached only through navigation also count as
            // changes.
            DetectChanges();
            lock (SyncRoot)
            {
                return _added.Count > 0 || _modified.Count > 0 || _deleted.Count > 0;
            }
        }

        /// <inheritdoc />
        public void DetectChanges()
        {
            // Von CreateObject erzeugte Entitäten, die nur über eine Navigationseigenschaft an eine
            // Entität dieser Arbeitseinheit gehängt wurden, werden hinzugefügt.
            bool added;
            // Repeats until a pass adds nothing, because adding one created entity can make it the
            // tracked parent of another; a created child whose parent is also only created may
            // join only on a later pass.
            do
            {
                added = false;
                List<PocoBase> created;
                lock (SyncRoot)
                {
                    // Drops entries that are already tracked, deleted, or no longer new, then
                    // copies the list, because AddToRepository changes the lists again.
                    _created.RemoveAll(e => _tracked.Contains(e) || e.IsDeleted || !e.IsNew);
                    created = _created.ToList();
                }
                foreach (var entity in created)
                {
                    // A parent qualifies when it belongs to this unit and is either loaded or
                    // already added.
                    if (entity.GetLinkedEntities(LinkedEntityType.Parents, true)
                        .Any(link => link.Entity is PocoBase parent && parent.UnitOfWork == this && (!parent.IsNew || _tracked.Contains(parent))))
                    {
                        entity.AddToRepository();
                        added = true;
                    }
                }
            }
            while (added);

            // Neue Entitäten, die in den Mengen neuer oder geänderter Entitäten stehen.
            List<PocoBase> start;
            lock (SyncRoot)
            {
                // Starts a breadth-first walk from every added and modified entity over all of its
                // links.
                start = _added.Concat(_modified).ToList();
            }
            // Includes the start entities so they are neither re-added nor revisited; the seen set
            // also stops cycles.
            var seen = new HashSet<PocoBase>(start);
            var queue = new Queue<PocoBase>(start);
            while (queue.Count > 0)
            {
                var entity = queue.Dequeue();
                foreach (var link in entity.GetLinkedEntities(LinkedEntityType.All, GetLinkedEntitiesSkipsNullSets))
                {
                    if (link.Entity is PocoBase linked && linked.IsNew && !linked.IsDeleted && seen.Add(linked))
                    {
                        // A new entity that has no unit is adopted here; one that belongs to
                        // another unit is still walked but is not added.
                        if (linked.UnitOfWork == null)
                        {
                            linked.UnitOfWork = this;
                        }
                        if (linked.UnitOfWork == this && !_tracked.Contains(linked))
                        {
                            // The entity is queued either way, so its own links are searched too.
                            linked.AddToRepository();
                        }
                        queue.Enqueue(linked);
                    }
                }
            }
        }

        /// <inheritdoc />
        public void Save()
        {
            DetectChanges();

            // DoBeforeSave kann weitere Entitäten ändern; jede kommt genau einmal dran.
            var prepared = new HashSet<PocoBase>();
            // DoBeforeSave can add or change further entities, so passes repeat until one finds no
            // entity that has not yet been prepared.
            while (true)
            {
                List<PocoBase> open;
                lock (SyncRoot)
                {
                    open = _added.Concat(_modified).Where(e => !e.IsDeleted && !prepared.Contains(e)).ToList();
                }
                if (open.Count == 0)
                {
                    break;
                }
                foreach (var entity in open)
                {
                    prepared.Add(entity);
                    entity.DoBeforeSave();
                }
            }

            List<PocoBase> inserts, updates, deletes;
            lock (SyncRoot)
            {
                // An entity that was added and later deleted is not inserted; updates skip new and
                // deleted entities.
                inserts = _added.Where(e => !e.IsDeleted).ToList();
                updates = _modified.Where(e => !e.IsNew && !e.IsDeleted).ToList();
                deletes = _deleted.ToList();
            }
            // With nothing to write, Save returns before WriteChanges and raises no events.
            if (inserts.Count + updates.Count + deletes.Count == 0)
            {
                return;
            }

            // Modified property names are copied before the write and AcceptChanges, and go into
            // each entity's StateInfo.
            var modifiedProperties = inserts.Concat(updates).ToDictionary(e => e, e => e.ModifiedProperties.ToList());
            var oldVersions = new Dictionary<PocoBase, ulong>();
            // WriteChanges receives all deletes first, then inserts, then updates.
            var changes = new List<RowChange>();
            try
            {
                foreach (var entity in deletes)
                {
                    changes.Add(CreateChange(RowChangeKind.Delete, entity, null));
                }
                foreach (var entity in inserts)
                {
                    changes.Add(CreateChange(RowChangeKind.Insert, entity, oldVersions));
                }
                foreach (var entity in updates)
                {
                    changes.Add(CreateChange(RowChangeKind.Update, entity, oldVersions));
                }
                WriteChanges(changes);
            }
            catch
            {
                // CreateChange already raised the row versions, so they are restored and the
                // exception is rethrown; the change lists stay untouched, so Save can run again.
                foreach (var pair in oldVersions)
                {
                    pair.Key.SetRowVersion(pair.Value);
                }
                throw;
            }

            var stateInfos = new List<StateInfo>();
            lock (SyncRoot)
            {
                foreach (var entity in inserts)
                {
                    // Inserted entities now count as loaded rows, and their repository is told
                    // they were saved.
                    entity.IsNew = false;
                    GetRepository(entity.GetType()).Saved(entity);
                    stateInfos.Add(new StateInfo(EntityState.Added, entity, modifiedProperties[entity]));
                }
                foreach (var entity in updates)
                {
                    stateInfos.Add(new StateInfo(EntityState.Modified, entity, modifiedProperties[entity]));
                }
                foreach (var entity in deletes)
                {
                    entity.IsDeletedNotYetSaved = false;
                    stateInfos.Add(new StateInfo(EntityState.Deleted, entity, new List<string>()));
                }
                // Each written entity leaves every change list and accepts its changes, all under
                // the same lock.
                foreach (var entity in inserts.Concat(updates).Concat(deletes))
                {
                    Untrack(entity);
                    entity.AcceptChanges();
                }
            }

            // DoAfterSave runs outside the lock, once per written entity with its StateInfo.
            foreach (var stateInfo in stateInfos)
            {
                ((PocoBase)stateInfo.Entity).DoAfterSave(stateInfo);
            }
            foreach (var entity in inserts.Concat(updates))
            {
                entity.ResetDependendSets();
            }
            // Each affected repository raises Update if any of its entities was modified, and
            // always raises ObjectSetChanged.
            foreach (var group in stateInfos.GroupBy(s => GetRepository(s.Entity.GetType())))
            {
                if (group.Any(s => s.State == EntityState.Modified))
                {
                    group.Key.RaiseObjectSetChanged(ObjectSetChangedTypes.Update);
                }
                group.Key.RaiseObjectSetChanged(ObjectSetChangedTypes.ObjectSetChanged);
            }
        }

        /// <inheritdoc />
        public void CancelEdit()
        {
            List<PocoBase> added, modified, deleted;
            // The lists are copied and cleared under the lock first, so tracking starts empty even
            // if restoring throws.
            lock (SyncRoot)
            {
                added = _added.ToList();
                modified = _modified.ToList();
                deleted = _deleted.ToList();
                _added.Clear();
                _modified.Clear();
                _deleted.Clear();
                _tracked.Clear();
                _created.Clear();
            }
            // While this list exists, RegisterModified records restored entities here instead of
            // tracking them as changes.
            _touchedWhileCancelling = new List<PocoBase>();
            try
            {
                foreach (var entity in added)
                {
                    // Added entities leave their repository and their dependent sets are reset.
                    GetRepository(entity.GetType()).Remove(entity);
                    entity.ResetDependendSets();
                }
                foreach (var entity in deleted)
                {
                    // Deleted entities lose both delete flags and return to their repository.
                    entity.IsDeleted = false;
                    entity.IsDeletedNotYetSaved = false;
                    GetRepository(entity.GetType()).Restore(entity);
                }
                // Vor und nach dem Wiederherstellen: die Mengen der bisherigen und der
                // ursprünglichen Hauptentitäten werden neu geladen.
                foreach (var entity in deleted.Concat(modified))
                {
                    entity.ResetDependendSets();
                    entity.RestorePocoState();
                    entity.ResetDependendSets();
                }
                // Entities that are touched during this pass are not restored again, because the
                // loop works on a copy of the list.
                foreach (var entity in _touchedWhileCancelling.Distinct().ToList())
                {
                    entity.RestorePocoState();
                    entity.ResetDependendSets();
                }
            }
            finally
            {
                // Clearing it in finally restores normal change tracking even when a restore
                // throws.
                _touchedWhileCancelling = null;
            }
            // Raises one ObjectSetChanged per distinct repository of an added, deleted or modified
            // entity.
            foreach (var repository in added.Concat(deleted).Concat(modified).Select(e => GetRepository(e.GetType())).Distinct())
            {
                repository.RaiseObjectSetChanged(ObjectSetChangedTypes.ObjectSetChanged);
            }
        }

        /// <summary>
        /// Gibt die geladenen Entitäten und die ungespeicherten Änderungen frei.
        /// </summary>
        public void Dispose()
        {
            // Clears only this instance; the static key counters and column cache stay as they
            // are.
            lock (SyncRoot)
            {
                _repositories.Clear();
                _added.Clear();
                _modified.Clear();
                _deleted.Clear();
                _tracked.Clear();
                _created.Clear();
            }
        }

        #endregion IUnitOfWork

        #region Tracking

        /// <summary>
        /// Von BeginEdit: die Entität wurde geändert.
        /// </summary>
        internal void RegisterModified(PocoBase entity)
        {
            // During CancelEdit, only loaded entities are collected, and nothing is tracked.
            if (_touchedWhileCancelling != null)
            {
                if (!entity.IsNew)
                {
                    _touchedWhileCancelling.Add(entity);
                }
                return;
            }
            // New entities are inserted anyway and deleted ones are already in the deleted list,
            // so neither goes into the modified list.
            if (entity.IsNew || entity.IsDeleted)
            {
                return;
            }
            lock (SyncRoot)
            {
                // If the entity is already added, modified or deleted, the set rejects it and
                // nothing is duplicated.
                if (_tracked.Add(entity))
                {
                    _modified.Add(entity);
                }
            }
        }

        /// <summary>
        /// Von CreateObject: die Entität gehört zu dieser Arbeitseinheit, ist aber noch nicht
        /// hinzugefügt.
        /// </summary>
        internal void RegisterCreated(PocoBase entity)
        {
            entity.UnitOfWork = this;
            lock (SyncRoot)
            {
                _created.Add(entity);
            }
        }

        /// <summary>
        /// Adds the entity unless it is already in any change list.
        /// </summary>
        internal void RegisterAdded(PocoBase entity)
        {
            lock (SyncRoot)
            {
                if (_tracked.Add(entity))
                {
                    _added.Add(entity);
                }
            }
        }

        /// <summary>
        /// Removes the entity from any list; a new entity is simply forgotten, while a loaded one
        /// moves to the deleted list, so adding and then deleting before Save writes no row.
        /// </summary>
        internal void RegisterDeleted(PocoBase entity)
        {
            lock (SyncRoot)
            {
                _added.Remove(entity);
                _modified.Remove(entity);
                _tracked.Remove(entity);
                if (!entity.IsNew)
                {
                    _deleted.Add(entity);
                    _tracked.Add(entity);
                }
            }
        }

        /// <summary>
        /// Undoes a delete only if one is pending; the entity is not put back into the modified
        /// list.
        /// </summary>
        internal void UnregisterDeleted(PocoBase entity)
        {
            lock (SyncRoot)
            {
                if (_deleted.Remove(entity))
                {
                    _tracked.Remove(entity);
                }
            }
        }

        /// <summary>
        /// The caller must hold SyncRoot.
        /// </summary>
        private void Untrack(PocoBase entity)
        {
            _added.Remove(entity);
            _modified.Remove(entity);
            _deleted.Remove(entity);
            _tracked.Remove(entity);
        }

        /// <summary>
        /// Ein noch nicht vergebener Schlüssel der Tabelle des Typs.
        /// </summary>
        internal int GetNextId(Type type)
        {
            // Table 'Konto' with a maximum key of 41 makes the first call return 42 and the next
            // 43; ReadMaxKey is queried once per key under the static lock.
            var info = GetModelSetInfo(type);
            var key = DatabaseKey + "|" + info.TableName;
            lock (LastKeys)
            {
                if (!LastKeys.TryGetValue(key, out var last))
                {
                    last = ReadMaxKey(info);
                }
                LastKeys[key] = ++last;
                return last;
            }
        }

        #endregion Tracking

        #region Load and Write

        /// <summary>
        /// Die Tabelle der Entitätsklasse (oder ihrer nächsten Basisklasse im Datenmodell).
        /// </summary>
        private IModelSetInfo GetModelSetInfo(Type type)
        {
            // A class derived from a model type maps to its nearest mapped base type's table.
            for (var t = type; t != null; t = t.BaseType)
            {
                if (_infoByType.TryGetValue(t, out var info))
                {
                    return info;
                }
            }
            throw new InvalidOperationException(string.Format("Für {0} gibt es keine Tabelle im Datenmodell.", type.Name));
        }

        internal IRepository GetRepository(Type type)
        {
            lock (SyncRoot)
            {
                if (!_repositories.TryGetValue(type, out var repository))
                {
                    // Creates EntityRepository<type> by reflection with this unit as the
                    // constructor argument; the lock ensures one repository per type.
                    repository = (IRepository)Activator.CreateInstance(typeof(EntityRepository<>).MakeGenericType(type), this);
                    _repositories[type] = repository;
                }
                return repository;
            }
        }

        /// <summary>
        /// Lädt alle Zeilen der Tabelle der Entitätsklasse.
        /// </summary>
        internal List<PocoBase> LoadEntities(Type type)
        {
            var info = GetModelSetInfo(type);
            var result = new List<PocoBase>();
            // The columns come from the table's entity type, while each row becomes an instance of
            // the requested type.
            ReadRows(info, GetColumns(info.EntityType), reader =>
            {
                var entity = (PocoBase)Activator.CreateInstance(type);
                entity.UnitOfWork = this;
                // IsNew is false because the row already exists; LoadingFromDatabase is true only
                // while the reader fills the entity.
                entity.IsNew = false;
                entity.LoadingFromDatabase = true;
                entity.InternalLoadDataFromReader(reader);
                entity.LoadingFromDatabase = false;
                result.Add(entity);
            });
            return result;
        }

        /// <summary>
        /// Die Spalten der Tabelle einer Entitätsklasse: ihre Konstanten CField…, ohne
        /// Navigationseigenschaften.
        /// </summary>
        protected internal static IReadOnlyList<ColumnInfo> GetColumns(Type entityType)
        {
            lock (ColumnCache)
            {
                if (!ColumnCache.TryGetValue(entityType, out var columns))
                {
                    ColumnCache[entityType] = columns = BuildColumns(entityType);
                }
                return columns;
            }
        }

        private static IReadOnlyList<ColumnInfo> BuildColumns(Type entityType)
        {
            // Column names are the values of public static string constants whose names start with
            // CField, inherited ones included. Empty values are dropped, names that differ only in
            // case collapse to one, and the ordinal sort fixes the column order.
            var names = entityType.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string) && f.Name.StartsWith("CField", StringComparison.Ordinal))
                .Select(f => (string)f.GetRawConstantValue())
                .Where(n => !string.IsNullOrEmpty(n))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(n => n, StringComparer.Ordinal);
            var result = new List<ColumnInfo>();
            foreach (var name in names)
            {
                // A property with the column's name comes first; navigation properties and
                // collections other than string and byte[] are not columns.
                var property = FindProperty(entityType, name);
                if (property != null)
                {
                    var type = property.PropertyType;
                    if (typeof(IPocoBase).IsAssignableFrom(type)
                        || (type != typeof(string) && type != typeof(byte[]) && typeof(IEnumerable).IsAssignableFrom(type)))
                    {
                        continue;
                    }
                    result.Add(new ColumnInfo(name, type, property.GetValue));
                    continue;
                }
                // Without a property, a backing field is tried, e.g. "_amount" and then "_Amount"
                // for "Amount"; if neither exists, the column stays with type object and a getter
                // that returns null.
                var field = FindField(entityType, name);
                result.Add(field != null
                    ? new ColumnInfo(name, field.FieldType, field.GetValue)
                    : new ColumnInfo(name, typeof(object), e => null));
            }
            return result;
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            // Searches declared members level by level, so the most-derived readable, non-indexed
            // property wins; object is not searched.
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var property = t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0 && p.CanRead);
                if (property != null)
                {
                    return property;
                }
            }
            return null;
        }

        private static FieldInfo FindField(Type type, string name)
        {
            // name is never empty here, because BuildColumns drops empty names.
            var candidates = new[] { "_" + char.ToLowerInvariant(name[0]) + name.Substring(1), "_" + name };
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var candidate in candidates)
                {
                    var field = t.GetField(candidate, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (field != null)
                    {
                        return field;
                    }
                }
            }
            return null;
        }

        private RowChange CreateChange(RowChangeKind kind, PocoBase entity, Dictionary<PocoBase, ulong> oldVersions)
        {
            var info = GetModelSetInfo(entity.GetType());
            var columns = GetColumns(info.EntityType);
            // The table has a row version exactly when its column list contains the version
            // column.
            var hasVersion = columns.Any(c => c.Name == RowChange.RowVersionColumn);
            var keyColumn = columns.FirstOrDefault(c => c.Name == info.PKColumnName);
            // Schlüssel und Version der Zeile in der Datenbank: aus dem Ursprung, wenn es einen gibt.
            var stored = entity.OriginalState ?? entity;
            // The key and old version come from the loaded original state when there is one, so an
            // update or delete addresses the row as it was read.
            var change = new RowChange
            {
                Kind = kind,
                Info = info,
                KeyValue = keyColumn != null ? keyColumn.Getter(stored) : null,
                HasRowVersion = hasVersion,
                OldRowVersion = stored.GetRowVersion(),
            };
            // A delete carries only the key and version, and the entity's version is left
            // unchanged.
            if (kind == RowChangeKind.Delete)
            {
                return change;
            }
            // The version is raised before the values are read, so the new one is written: an
            // insert writes 1, and an update of version 5 writes 6. The old value is kept for
            // rollback.
            if (hasVersion)
            {
                oldVersions[entity] = entity.GetRowVersion();
                entity.SetRowVersion(kind == RowChangeKind.Insert ? 1 : change.OldRowVersion + 1);
            }
            // Values are read from the entity's current state in column order.
            change.Values = columns.Select(c => new KeyValuePair<ColumnInfo, object>(c, c.Getter(entity))).ToList();
            if (kind == RowChangeKind.Insert && keyColumn != null)
            {
                // An insert's key comes from the entity itself, since it has no stored row yet.
                change.KeyValue = keyColumn.Getter(entity);
            }
            return change;
        }

        #endregion Load and Write

        #region Nested Types

        /// <summary>
        /// Eine Spalte einer Tabelle und wie ihr Wert aus der Entität gelesen wird.
        /// </summary>
        protected internal class ColumnInfo
        {
            internal ColumnInfo(string name, Type clrType, Func<object, object> getter)
            {
                Name = name;
                // A column of type int? is stored as int.
                ClrType = Nullable.GetUnderlyingType(clrType) ?? clrType;
                Getter = getter;
            }

            /// <summary>Name der Spalte</summary>
            public string Name { get; private set; }

            /// <summary>Typ des Wertes (ohne Nullable)</summary>
            public Type ClrType { get; private set; }

            /// <summary>Liest den Wert aus der Entität</summary>
            public Func<object, object> Getter { get; private set; }
        }

        /// <summary>
        /// Art einer Zeilenänderung.
        /// </summary>
        protected internal enum RowChangeKind
        {
            /// <summary>Einfügen</summary>
            Insert,

            /// <summary>Ändern</summary>
            Update,

            /// <summary>Löschen</summary>
            Delete
        }

        /// <summary>
        /// Eine zu schreibende Zeilenänderung.
        /// </summary>
        protected internal class RowChange
        {
            /// <summary>Spalte der Zeilenversion</summary>
            public const string RowVersionColumn = PocoBase.RowVersionField;

            /// <summary>Art der Änderung</summary>
            public RowChangeKind Kind { get; set; }

            /// <summary>Die Tabelle</summary>
            public IModelSetInfo Info { get; set; }

            /// <summary>Schlüssel der Zeile in der Datenbank</summary>
            public object KeyValue { get; set; }

            /// <summary>True, wenn die Tabelle eine Zeilenversion hat</summary>
            public bool HasRowVersion { get; set; }

            /// <summary>Zeilenversion beim Laden</summary>
            public ulong OldRowVersion { get; set; }

            /// <summary>Die Werte der Spalten (Einfügen, Ändern)</summary>
            public IList<KeyValuePair<ColumnInfo, object>> Values { get; set; }
        }

        /// <summary>
        /// Was Save mit einer Entität getan hat.
        /// </summary>
        private class StateInfo : IStateInfo
        {
            public StateInfo(EntityState state, IPocoBase entity, List<string> modifiedProperties)
            {
                State = state;
                Entity = entity;
                ModifiedProperties = modifiedProperties;
            }

            public EntityState State { get; private set; }

            public IPocoBase Entity { get; private set; }

            public List<string> ModifiedProperties { get; private set; }
        }

        #endregion Nested Types
    }
}
