/*
 * Supplies the navigation properties of Kategorie: a lazily loaded single reference to Baum,
 * lazily built detail collections of BSEBuchung and of Buchung over five separate foreign keys,
 * and methods that set cached collection fields back to null. Each collection getter creates its
 * FixupCollection on first read. It fills the collection from the unit of work's repository,
 * either by foreign key or, for an entity without an id, by finding unsaved details that reference
 * this instance, and then hooks the matching Fixup handler. The static Preload methods take the
 * other path: they configure a PreloadDataAndNavProps loader for one relation, which sets
 * back-references on the details and hands each master its detail list through the private Preload
 * overloads, so later reads find the field filled and skip the query. The NotNull properties
 * report whether a collection field exists without triggering that load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System.Windows;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using System.Linq.Expressions;
using System.Linq;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities {
    public partial class Kategorie: KategorieBase, ITrieCodeNode, IKategoriePlain {



        #region Navigationseigenschaften


        #region Kategorie

        /// <summary>
        /// Ruft das genau eine zugeordnete Baum-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public virtual Baum Baum
        {
            // The getter goes to the repository only when both apply: lockBaum is clear and a
            // UnitOfWork is present. Otherwise it returns the cached field as is, so a detached
            // entity, or a read made while the setter runs, never queries.
            get
            {
                if (!lockBaum && UnitOfWork != null)
                {
                    // The cache counts as valid only while the cached tree's BaumID equals this
                    // category's BaumID. For example, a cached Baum 7 with BaumID now 9 triggers a
                    // fetch of 9.
                    if (_baum != null && _baum.BaumID == BaumID)
                    {
                        // Entity was already set and needs no further processing
                    }
                    else
                    {
                        // A null foreign key clears the cache and yields null, so an old reference
                        // is not returned after the key has been removed.
                        if (BaumID == null)
                        {
                            _baum = null;
                            return null;
                        }
                        // BaumID is non-null at this point because the null case returned above,
                        // so the cast cannot throw.
                        int id = (int) BaumID;
                        // Whatever GetById returns replaces the cache, and that value is returned
                        // below.
                        _baum = GetRepository<Baum>().GetById(id);
                    }
                }
                return _baum;
            }
            set
            {
                // Reading the previous value through the getter rather than the field may load the
                // old tree from the repository first, so FixupBaum receives the actual prior
                // reference.
                Baum previousValue = Baum;

                // Assigning the same instance does nothing: there is no edit, fixup or
                // notification.
                if (!ReferenceEquals(previousValue, value))
                {
                    try
                    {
                        // While lockBaum is set, reads of Baum during the fixup and the
                        // notification return the new field value instead of re-fetching by a
                        // BaumID that may not match it yet. The finally clears the flag even if a
                        // step throws.
                        lockBaum = true;
                        // The edit is begun while the field still holds the old value.
                        BeginEdit<Kategorie>("");

                        _baum = value;

                        // FixupBaum is called with the old value after the field already holds the
                        // new one.
                        FixupBaum(previousValue);
                        // Listeners are notified last, once the field and the fixup are done.
                        OnPropertyChanged(propertyName: "Baum");
                    }
                    finally { lockBaum = false; }
                }
            }
        }


        /// <summary>
        /// Reads and writes the field directly, with no lock, repository lookup, BeginEdit, fixup
        /// or notification. With a UnitOfWork present, the Baum getter still replaces a value set
        /// here on its next read if that value's BaumID differs from BaumID.
        /// </summary>
        public Baum PreloadBaum
        {
            get { return _baum;  }
            set { _baum = value; }
        }


        #endregion

        #region BSEBuchungSet

        /// <summary>
        /// Ruft das optionale BSEBuchungSet-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool BSEBuchungSetNotNull
        {
            // Lets callers check whether the collection exists without reading BSEBuchungSet,
            // which would create it and may query the repository.
            get { return _bSEBuchungSet != null; }
        }

        public virtual FixupCollection<BSEBuchung> BSEBuchungSet
        {
            get
            {
                // The collection is created once. While the field is non-null it is returned
                // unchanged and no query runs.
                if (_bSEBuchungSet == null)
                {
                    // Without a UnitOfWork the empty collection is still cached, so a UnitOfWork
                    // attached later does not cause this getter to load it.
                    FixupCollection<BSEBuchung> newCollection = new FixupCollection<BSEBuchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<BSEBuchung> bSEBuchungRepository = GetRepository<BSEBuchung>();

                        // A category with an id finds its details by foreign key. One without an
                        // id has no key yet for details to point at, so it is matched by object
                        // reference instead.
                        if (HasId())
                        {
                            int id = GetId();
                            // All BSEBuchung whose KategorieID equals this id, materialized into a
                            // list before loading.
                            List<BSEBuchung> fkScan =
                                bSEBuchungRepository.Where(item => item.KategorieID == id).ToList();
                            // Passes true, true and the count. The private Preload overload passes
                            // false as its first argument instead.
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                        else
                        {
                            // Matches unsaved details: those whose KategorieID is still 0 and
                            // whose Kategorie reference is this very instance.
                            List<BSEBuchung> fkScan = bSEBuchungRepository
                                .Where(item => item.KategorieID == 0 && item.Kategorie == this).ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                    }

                    // The handler is attached after Load, so whatever Load does to the collection
                    // happens before FixupBSEBuchungSet is subscribed.
                    newCollection.CollectionChanged += FixupBSEBuchungSet;
                    // The field is assigned last. If the query throws, the field stays null and
                    // the next read tries again.
                    _bSEBuchungSet = newCollection;
                }
                return _bSEBuchungSet;
            }
        }

        /// <summary>
        /// Builds the collection from a supplied list without querying and replaces any collection
        /// already cached. Like the getter, it subscribes the fixup handler after loading. A null
        /// list throws at liste.Count.
        /// </summary>
        private void PreloadBSEBuchungSet(List<BSEBuchung> liste)
        {
            FixupCollection<BSEBuchung> newCollection = new FixupCollection<BSEBuchung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupBSEBuchungSet;
            _bSEBuchungSet = newCollection;
        }

        /// <summary>
        /// Configures one loader for the Kategorie-to-BSEBuchung relation and returns the loader's
        /// result unchanged.
        /// </summary>
        public static int PreloadBSEBuchungSet(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Kategorie, BSEBuchung, int?> loader = new PreloadDataAndNavProps<Kategorie, BSEBuchung, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "Kategorie"; loader.NameDetail = "BSEBuchung"; loader.NameOfSet = "BSEBuchungSet"; 
            // The detail's foreign key, KategorieID, is the value the loader groups details by.
            loader.DetailMasterKey = detail => detail.KategorieID;
            // EqualFunc and GreaterFunc compare the master's id with the nullable key using lifted
            // operators. For a master with id 5 and a detail with a null key, both 5 == null and 5
            // > null are false.
            loader.EqualFunc = (master, detail) => master.GetId() == detail.KategorieID;
            loader.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieID;
            // Only details with a non-null KategorieID pass this filter.
            loader.DetailMasterKeyNotNull = detail => detail.KategorieID != null;
            // Each detail gets its back-reference through PreloadKategorie, and each master gets
            // its list through the private overload, which hooks the fixup handler.
            loader.SetNavPropFunc = (master, detail) => { detail.PreloadKategorie = master;};
            loader.SetNavPropSetFunc = (master, details) => { master.PreloadBSEBuchungSet(details);};
            return loader.PreloadNavigationProperties();
        }
        #endregion

        #region BuchungMitKategorie1Set

        /// <summary>
        /// Ruft das optionale BuchungMitKategorie1Set-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool BuchungMitKategorie1SetNotNull
        {
            // Reports whether the collection exists without triggering the lazy query.
            get { return _buchungMitKategorie1Set != null; }
        }

        public virtual FixupCollection<Buchung> BuchungMitKategorie1Set
        {
            get
            {
                // Same lazy pattern as BSEBuchungSet, but over the foreign key KategorieID1 and,
                // for unsaved categories, the reference Kategorie1.
                if (_buchungMitKategorie1Set == null)
                {
                    FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Buchung> buchungRepository = GetRepository<Buchung>();

                        if (HasId())
                        {
                            int id = GetId();
                            // Saved category: every Buchung whose KategorieID1 equals this id.
                            List<Buchung> fkScan = buchungRepository.Where(item => item.KategorieID1 == id)
                                                                    .ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                        else
                        {
                            // Unsaved category: Buchung with KategorieID1 still 0 whose Kategorie1
                            // is this instance.
                            List<Buchung> fkScan = buchungRepository
                                .Where(item => item.KategorieID1 == 0 && item.Kategorie1 == this).ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                    }

                    // The handler is subscribed after loading and the field is set last, so a
                    // failed query leaves the field null.
                    newCollection.CollectionChanged += FixupBuchungMitKategorie1Set;
                    _buchungMitKategorie1Set = newCollection;
                }
                return _buchungMitKategorie1Set;
            }
        }

        /// <summary>
        /// Installs a supplied list as this collection without querying, replacing any cached one.
        /// </summary>
        private void PreloadBuchungMitKategorie1Set(List<Buchung> liste)
        {
            FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupBuchungMitKategorie1Set;
            _buchungMitKategorie1Set = newCollection;
        }

        /// <summary>
        /// Configures the loader for the first of the five Buchung relations, keyed by
        /// KategorieID1.
        /// </summary>
        public static int PreloadBuchungMitKategorie1Set(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Kategorie, Buchung, int?> loader = new PreloadDataAndNavProps<Kategorie, Buchung, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "Kategorie"; loader.NameDetail = "Buchung"; loader.NameOfSet = "BuchungMitKategorie1Set"; 
            loader.DetailMasterKey = detail => detail.KategorieID1;
            loader.EqualFunc = (master, detail) => master.GetId() == detail.KategorieID1;
            loader.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieID1;
            // Unlike the BSEBuchung relation, this filter accepts every Buchung.
            loader.DetailMasterKeyNotNull = detail => true;
            // The back-reference is written through PreloadKategorie1, and the list is installed
            // through the private overload.
            loader.SetNavPropFunc = (master, detail) => { detail.PreloadKategorie1 = master;};
            loader.SetNavPropSetFunc = (master, details) => { master.PreloadBuchungMitKategorie1Set(details);};
            return loader.PreloadNavigationProperties();
        }
        #endregion

        #region BuchungMitKategorie2Set

        /// <summary>
        /// Ruft das optionale BuchungMitKategorie2Set-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool BuchungMitKategorie2SetNotNull
        {
            // Reports whether the collection exists without loading it.
            get { return _buchungMitKategorie2Set != null; }
        }

        public virtual FixupCollection<Buchung> BuchungMitKategorie2Set
        {
            get
            {
                // Lazy load over KategorieID2 and, for unsaved categories, Kategorie2.
                if (_buchungMitKategorie2Set == null)
                {
                    FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Buchung> buchungRepository = GetRepository<Buchung>();

                        if (HasId())
                        {
                            int id = GetId();
                            List<Buchung> fkScan = buchungRepository.Where(item => item.KategorieID2 == id)
                                                                    .ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                        else
                        {
                            // Unsaved category: matches Buchung with KategorieID2 equal to 0 that
                            // reference this instance through Kategorie2.
                            List<Buchung> fkScan = buchungRepository
                                .Where(item => item.KategorieID2 == 0 && item.Kategorie2 == this).ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                    }

                    // Hooks the fixup handler after Load, then caches the collection.
                    newCollection.CollectionChanged += FixupBuchungMitKategorie2Set;
                    _buchungMitKategorie2Set = newCollection;
                }
                return _buchungMitKategorie2Set;
            }
        }

        /// <summary>
        /// Installs a preloaded list without querying.
        /// </summary>
        private void PreloadBuchungMitKategorie2Set(List<Buchung> liste)
        {
            FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupBuchungMitKategorie2Set;
            _buchungMitKategorie2Set = newCollection;
        }

        /// <summary>
        /// Loader for the KategorieID2 relation. It differs from the other Buchung relations only
        /// in the key, the back-reference property and the set name.
        /// </summary>
        public static int PreloadBuchungMitKategorie2Set(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Kategorie, Buchung, int?> loader = new PreloadDataAndNavProps<Kategorie, Buchung, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "Kategorie"; loader.NameDetail = "Buchung"; loader.NameOfSet = "BuchungMitKategorie2Set"; 
            loader.DetailMasterKey = detail => detail.KategorieID2;
            loader.EqualFunc = (master, detail) => master.GetId() == detail.KategorieID2;
            loader.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieID2;
            // No detail is filtered out by key.
            loader.DetailMasterKeyNotNull = detail => true;
            loader.SetNavPropFunc = (master, detail) => { detail.PreloadKategorie2 = master;};
            loader.SetNavPropSetFunc = (master, details) => { master.PreloadBuchungMitKategorie2Set(details);};
            return loader.PreloadNavigationProperties();
        }
        #endregion

        #region BuchungMitKategorie3Set

        /// <summary>
        /// Ruft das optionale BuchungMitKategorie3Set-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool BuchungMitKategorie3SetNotNull
        {
            // Reports whether the collection exists without loading it.
            get { return _buchungMitKategorie3Set != null; }
        }

        public virtual FixupCollection<Buchung> BuchungMitKategorie3Set
        {
            get
            {
                // Lazy load over KategorieID3 and, for unsaved categories, Kategorie3.
                if (_buchungMitKategorie3Set == null)
                {
                    FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Buchung> buchungRepository = GetRepository<Buchung>();

                        if (HasId())
                        {
                            int id = GetId();
                            List<Buchung> fkScan = buchungRepository.Where(item => item.KategorieID3 == id)
                                                                    .ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                        else
                        {
                            // Unsaved category: matches Buchung with KategorieID3 of 0 whose
                            // Kategorie3 is this instance.
                            List<Buchung> fkScan = buchungRepository
                                .Where(item => item.KategorieID3 == 0 && item.Kategorie3 == this).ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                    }

                    // Handler subscribed after Load, and the field is set last.
                    newCollection.CollectionChanged += FixupBuchungMitKategorie3Set;
                    _buchungMitKategorie3Set = newCollection;
                }
                return _buchungMitKategorie3Set;
            }
        }

        /// <summary>
        /// Installs a preloaded list without querying.
        /// </summary>
        private void PreloadBuchungMitKategorie3Set(List<Buchung> liste)
        {
            FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupBuchungMitKategorie3Set;
            _buchungMitKategorie3Set = newCollection;
        }

        /// <summary>
        /// Loader for the KategorieID3 relation, writing back-references through PreloadKategorie3.
        /// </summary>
        public static int PreloadBuchungMitKategorie3Set(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Kategorie, Buchung, int?> loader = new PreloadDataAndNavProps<Kategorie, Buchung, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "Kategorie"; loader.NameDetail = "Buchung"; loader.NameOfSet = "BuchungMitKategorie3Set"; 
            loader.DetailMasterKey = detail => detail.KategorieID3;
            loader.EqualFunc = (master, detail) => master.GetId() == detail.KategorieID3;
            loader.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieID3;
            loader.DetailMasterKeyNotNull = detail => true;
            loader.SetNavPropFunc = (master, detail) => { detail.PreloadKategorie3 = master;};
            loader.SetNavPropSetFunc = (master, details) => { master.PreloadBuchungMitKategorie3Set(details);};
            return loader.PreloadNavigationProperties();
        }
        #endregion

        #region BuchungMitKategorie4Set

        /// <summary>
        /// Ruft das optionale BuchungMitKategorie4Set-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool BuchungMitKategorie4SetNotNull
        {
            get { return _buchungMitKategorie4Set != null; }
        }

        public virtual FixupCollection<Buchung> BuchungMitKategorie4Set
        {
            get
            {
                // Lazy load over KategorieID4 and, for unsaved categories, Kategorie4.
                if (_buchungMitKategorie4Set == null)
                {
                    FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Buchung> buchungRepository = GetRepository<Buchung>();

                        if (HasId())
                        {
                            int id = GetId();
                            List<Buchung> fkScan = buchungRepository.Where(item => item.KategorieID4 == id)
                                                                    .ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                        else
                        {
                            // Unsaved category: matches Buchung with KategorieID4 of 0 whose
                            // Kategorie4 is this instance.
                            List<Buchung> fkScan = buchungRepository
                                .Where(item => item.KategorieID4 == 0 && item.Kategorie4 == this).ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                    }

                    newCollection.CollectionChanged += FixupBuchungMitKategorie4Set;
                    _buchungMitKategorie4Set = newCollection;
                }
                return _buchungMitKategorie4Set;
            }
        }

        /// <summary>
        /// Installs a preloaded list without querying.
        /// </summary>
        private void PreloadBuchungMitKategorie4Set(List<Buchung> liste)
        {
            FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupBuchungMitKategorie4Set;
            _buchungMitKategorie4Set = newCollection;
        }

        /// <summary>
        /// Loader for the KategorieID4 relation, writing back-references through PreloadKategorie4.
        /// </summary>
        public static int PreloadBuchungMitKategorie4Set(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Kategorie, Buchung, int?> loader = new PreloadDataAndNavProps<Kategorie, Buchung, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "Kategorie"; loader.NameDetail = "Buchung"; loader.NameOfSet = "BuchungMitKategorie4Set"; 
            loader.DetailMasterKey = detail => detail.KategorieID4;
            loader.EqualFunc = (master, detail) => master.GetId() == detail.KategorieID4;
            loader.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieID4;
            loader.DetailMasterKeyNotNull = detail => true;
            loader.SetNavPropFunc = (master, detail) => { detail.PreloadKategorie4 = master;};
            loader.SetNavPropSetFunc = (master, details) => { master.PreloadBuchungMitKategorie4Set(details);};
            return loader.PreloadNavigationProperties();
        }
        #endregion

        #region BuchungMitKategorie5Set

        /// <summary>
        /// Ruft das optionale BuchungMitKategorie5Set-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool BuchungMitKategorie5SetNotNull
        {
            get { return _buchungMitKategorie5Set != null; }
        }

        public virtual FixupCollection<Buchung> BuchungMitKategorie5Set
        {
            get
            {
                // Lazy load over KategorieID5 and, for unsaved categories, Kategorie5.
                if (_buchungMitKategorie5Set == null)
                {
                    FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Buchung> buchungRepository = GetRepository<Buchung>();

                        if (HasId())
                        {
                            int id = GetId();
                            List<Buchung> fkScan = buchungRepository.Where(item => item.KategorieID5 == id)
                                                                    .ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                        else
                        {
                            // Unsaved category: matches Buchung with KategorieID5 of 0 whose
                            // Kategorie5 is this instance.
                            List<Buchung> fkScan = buchungRepository
                                .Where(item => item.KategorieID5 == 0 && item.Kategorie5 == this).ToList();
                            newCollection.Load(fkScan, true, true,
                                               fkScan.Count);
                        }
                    }

                    newCollection.CollectionChanged += FixupBuchungMitKategorie5Set;
                    _buchungMitKategorie5Set = newCollection;
                }
                return _buchungMitKategorie5Set;
            }
        }

        /// <summary>
        /// Installs a preloaded list without querying.
        /// </summary>
        private void PreloadBuchungMitKategorie5Set(List<Buchung> liste)
        {
            FixupCollection<Buchung> newCollection = new FixupCollection<Buchung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupBuchungMitKategorie5Set;
            _buchungMitKategorie5Set = newCollection;
        }

        /// <summary>
        /// Loader for the KategorieID5 relation, writing back-references through PreloadKategorie5.
        /// </summary>
        public static int PreloadBuchungMitKategorie5Set(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Kategorie, Buchung, int?> loader = new PreloadDataAndNavProps<Kategorie, Buchung, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "Kategorie"; loader.NameDetail = "Buchung"; loader.NameOfSet = "BuchungMitKategorie5Set"; 
            loader.DetailMasterKey = detail => detail.KategorieID5;
            loader.EqualFunc = (master, detail) => master.GetId() == detail.KategorieID5;
            loader.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieID5;
            loader.DetailMasterKeyNotNull = detail => true;
            loader.SetNavPropFunc = (master, detail) => { detail.PreloadKategorie5 = master;};
            loader.SetNavPropSetFunc = (master, details) => { master.PreloadBuchungMitKategorie5Set(details);};
            return loader.PreloadNavigationProperties();
        }
        #endregion

        #region GehaltsrechnerAVKatSet

        /// <summary>
        /// Ruft das optionale GehaltsrechnerAVKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        /// 
        public bool GehaltsrechnerAVKatSetNotNull
        {
            // True once the cached field holds a collection. Reading it does not create or load
            // anything.
            get { return _gehaltsrechnerAVKatSet != null; }
        }

        #endregion

        #region GehaltsrechnerBruttoKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerBruttoKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerBruttoKatSet()
        {
            // Only sets the cached field to null. It raises no change notification and leaves
            // every other field as it is.
            _gehaltsrechnerBruttoKatSet = null;
        }

        #endregion

        #region GehaltsrechnerKirchenSteuerKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerKirchenSteuerKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerKirchenSteuerKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerKirchenSteuerKatSet = null;
        }

        #endregion

        #region GehaltsrechnerKVKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerKVKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerKVKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerKVKatSet = null;
        }

        #endregion

        #region GehaltsrechnerLohnsteuerKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerLohnsteuerKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerLohnsteuerKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerLohnsteuerKatSet = null;
        }

        #endregion

        #region GehaltsrechnerNettoKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerNettoKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerNettoKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerNettoKatSet = null;
        }

        #endregion

        #region GehaltsrechnerPVKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerPVKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerPVKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerPVKatSet = null;
        }

        #endregion

        #region GehaltsrechnerRVKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerRVKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerRVKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerRVKatSet = null;
        }

        #endregion

        #region GehaltsrechnerSoliZuschlagKatSet


        /// <summary>
        /// Ruft das optionale GehaltsrechnerSoliZuschlagKatSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetGehaltsrechnerSoliZuschlagKatSet()
        {
            // Sets this cached field to null, with no notification.
            _gehaltsrechnerSoliZuschlagKatSet = null;
        }

        #endregion

        #region KategorieMitBaum2Set


        /// <summary>
        /// Ruft das optionale KategorieMitBaum2Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetKategorieMitBaum2Set()
        {
            // Sets the cached field to null; the other KategorieMitBaum fields are not touched.
            _kategorieMitBaum2Set = null;
        }

        #endregion

        #region KategorieMitBaum3Set


        /// <summary>
        /// Ruft das optionale KategorieMitBaum3Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetKategorieMitBaum3Set()
        {
            // Sets only this cached field to null.
            _kategorieMitBaum3Set = null;
        }

        #endregion

        #region KategorieMitBaum4Set


        /// <summary>
        /// Ruft das optionale KategorieMitBaum4Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetKategorieMitBaum4Set()
        {
            // Sets only this cached field to null.
            _kategorieMitBaum4Set = null;
        }

        #endregion

        #region KategorieMitBaum5Set


        /// <summary>
        /// Ruft das optionale KategorieMitBaum5Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetKategorieMitBaum5Set()
        {
            // Sets only this cached field to null.
            _kategorieMitBaum5Set = null;
        }

        #endregion

        #region ChildKategorieSet


        /// <summary>
        /// Ruft das optionale ChildKategorieSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetChildKategorieSet()
        {
            // Sets the cached child collection field to null. The Baum cache and the other
            // collection fields are left unchanged.
            _childKategorieSet = null;
        }

        #endregion

        #region KontoTilgungskategorieSet


        /// <summary>
        /// Ruft das optionale KontoTilgungskategorieSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetKontoTilgungskategorieSet()
        {
            // Sets this cached field to null, with no notification.
            _kontoTilgungskategorieSet = null;
        }

        #endregion

        #region KontoZinskategorieSet


        /// <summary>
        /// Ruft das optionale KontoZinskategorieSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetKontoZinskategorieSet()
        {
            // Sets this cached field to null, with no notification.
            _kontoZinskategorieSet = null;
        }

        #endregion

        #region TerminMitKategorie1Set


        /// <summary>
        /// Ruft das optionale TerminMitKategorie1Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetTerminMitKategorie1Set()
        {
            // Sets the cached field to null; the other TerminMitKategorie fields are not touched.
            _terminMitKategorie1Set = null;
        }

        #endregion

        #region TerminMitKategorie2Set


        /// <summary>
        /// Ruft das optionale TerminMitKategorie2Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetTerminMitKategorie2Set()
        {
            // Sets only this cached field to null.
            _terminMitKategorie2Set = null;
        }

        #endregion

        #region TerminMitKategorie3Set


        /// <summary>
        /// Ruft das optionale TerminMitKategorie3Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetTerminMitKategorie3Set()
        {
            // Sets only this cached field to null.
            _terminMitKategorie3Set = null;
        }

        #endregion

        #region TerminMitKategorie4Set


        /// <summary>
        /// Ruft das optionale TerminMitKategorie4Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetTerminMitKategorie4Set()
        {
            // Sets only this cached field to null.
            _terminMitKategorie4Set = null;
        }

        #endregion

        #region TerminMitKategorie5Set


        /// <summary>
        /// Ruft das optionale TerminMitKategorie5Set-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetTerminMitKategorie5Set()
        {
            // Sets only this cached field to null.
            _terminMitKategorie5Set = null;
        }

        #endregion


        #region BudgetZuordnungSet


        /// <summary>
        /// Ruft das optionale BudgetZuordnungSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetBudgetZuordnungSet()
        {
            // Sets this cached field to null, with no notification.
            _budgetZuordnungSet = null;
        }

        #endregion


        #region AutoKatMappingSet


        /// <summary>
        /// Ruft das optionale AutoKatMappingSet-Objekt ab oder legt dieses fest.
        /// </summary>
        public void ResetAutoKatMappingSet()
        {
            // Sets this cached field to null, with no notification.
            _autoKatMappingSet = null;
        }

        #endregion

        #endregion


    }
}
