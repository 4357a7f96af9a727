/*
 * Gives each Kategorie its related Gehaltsrechner and Kategorie records as navigation collections
 * and references, loading them either lazily from the unit of work or in bulk. On first read, each
 * collection property queries the repository for details whose foreign key matches this category,
 * caches the result and attaches a fixup handler. The static Preload methods set up a
 * PreloadDataAndNavProps with key selectors, comparisons and callbacks for one relation and run it
 * over many categories at once. Those callbacks hand each master its list through the private
 * Preload method and set the detail's reference through its Preload property, bypassing the lazy
 * getters. The KategorieBaum2 and KategorieBaum3 references reload by key on read and use lock
 * flags so a setter's fixup is not undone by that reload.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using System.Linq.Expressions;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain
    {
        #region Navigation Properties

        /// <summary>
        /// Built once and then cached, so later reads never query again. With no UnitOfWork the
        /// empty collection is still cached, and attaching a unit of work afterwards does not
        /// trigger a load.
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerPVKatSet
        {
            get
            {
                if (_gehaltsrechnerPVKatSet == null)
                {
                    var tempSet = new FixupCollection<Gehaltsrechner>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Gehaltsrechner>();
                        // A saved category is matched by key. An unsaved one has no id yet, so its
                        // details are found by their PVKatID of 0 together with a KategoriePV
                        // reference to this very instance.
                        if (HasId())
                        {
                            int id = GetId();
                            // ToList runs the query once, so the list's Count can be passed to
                            // Load.
                            var querySet = repository.Where(item => item.PVKatID == id).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                        else
                        {
                            var querySet = repository.Where(item => item.PVKatID == 0 && item.KategoriePV == this).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                    }
                    // The handler is attached only after the initial fill, so
                    // FixupGehaltsrechnerPVKatSet sees only changes made afterwards.
                    tempSet.CollectionChanged += FixupGehaltsrechnerPVKatSet;
                    _gehaltsrechnerPVKatSet = tempSet;
                }
                return _gehaltsrechnerPVKatSet;
            }
        }
        /// <summary>
        /// Installs a list the preloader has already matched, with no query, and replaces any
        /// collection already cached. It differs from the lazy path only in passing false as Load's
        /// first flag.
        /// </summary>
        private void PreloadGehaltsrechnerPVKatSet(List<Gehaltsrechner> liste)
        {
            var tempSet = new FixupCollection<Gehaltsrechner>();
            tempSet.Load(liste, false, true, liste.Count);
            tempSet.CollectionChanged += FixupGehaltsrechnerPVKatSet;
            _gehaltsrechnerPVKatSet = tempSet;
        }

        /// <summary>
        /// Runs the bulk preload for the PVKatID relation and returns whatever count
        /// PreloadNavigationProperties produces.
        /// </summary>
        public static int PreloadGehaltsrechnerPVKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Kategorie";
            preload.NameDetail = "Gehaltsrechner";
            preload.NameOfSet = "GehaltsrechnerPVKatSet";
            preload.DetailMasterKey = detail => detail.PVKatID;
            // EqualFunc and GreaterFunc compare the master id with the nullable detail key, giving
            // the preloader both a match test and an order. For example, master 5 and detail key 5
            // match, and master 5 is greater than detail key 3. A null key makes both comparisons
            // false under lifted operators, which is why DetailMasterKeyNotNull is supplied as
            // well.
            preload.EqualFunc = (master, detail) => master.GetId() == detail.PVKatID;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.PVKatID;
            preload.DetailMasterKeyNotNull = detail => detail.PVKatID != null;
            // The callbacks write through PreloadKategoriePV and the private Preload method rather
            // than through the public properties. This avoids triggering lazy loads or fixup
            // events while the preload runs.
            preload.SetNavPropFunc = (master, detail) => { detail.PreloadKategoriePV = master; };
            preload.SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerPVKatSet(details); };

            return preload.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether the collection has been materialized without reading
        /// GehaltsrechnerRVKatSet, because reading that property would itself trigger the load.
        /// </summary>
        public bool GehaltsrechnerRVKatSetNotNull { get { return _gehaltsrechnerRVKatSet != null; } }
        /// <summary>
        /// Follows the same lazy pattern as GehaltsrechnerPVKatSet, keyed on RVKatID. For an
        /// unsaved category it matches details by their KategorieRV reference.
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerRVKatSet
        {
            get
            {
                if (_gehaltsrechnerRVKatSet == null)
                {
                    var tempSet = new FixupCollection<Gehaltsrechner>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Gehaltsrechner>();
                        if (HasId())
                        {
                            int id = GetId();
                            var querySet = repository.Where(item => item.RVKatID == id).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                        else
                        {
                            // A detail counts here only if its key is still 0 and its reference
                            // points to this instance. A detail with key 0 that references another
                            // unsaved category is left out.
                            var querySet = repository.Where(item => item.RVKatID == 0 && item.KategorieRV == this).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                    }
                    tempSet.CollectionChanged += FixupGehaltsrechnerRVKatSet;
                    _gehaltsrechnerRVKatSet = tempSet;
                }
                return _gehaltsrechnerRVKatSet;
            }
        }
        private void PreloadGehaltsrechnerRVKatSet(List<Gehaltsrechner> liste)
        {
            var tempSet = new FixupCollection<Gehaltsrechner>();
            tempSet.Load(liste, false, true, liste.Count);
            tempSet.CollectionChanged += FixupGehaltsrechnerRVKatSet;
            _gehaltsrechnerRVKatSet = tempSet;
        }

        /// <summary>
        /// Bulk preload for the RVKatID relation. It pairs each matched detail with its master
        /// through PreloadKategorieRV and PreloadGehaltsrechnerRVKatSet.
        /// </summary>
        public static int PreloadGehaltsrechnerRVKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Kategorie";
            preload.NameDetail = "Gehaltsrechner";
            preload.NameOfSet = "GehaltsrechnerRVKatSet";
            preload.DetailMasterKey = detail => detail.RVKatID;
            preload.EqualFunc = (master, detail) => master.GetId() == detail.RVKatID;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.RVKatID;
            preload.DetailMasterKeyNotNull = detail => detail.RVKatID != null;
            preload.SetNavPropFunc = (master, detail) => { detail.PreloadKategorieRV = master; };
            preload.SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerRVKatSet(details); };

            return preload.PreloadNavigationProperties();
        }

        public bool GehaltsrechnerSoliZuschlagKatSetNotNull { get { return _gehaltsrechnerSoliZuschlagKatSet != null; } }
        /// <summary>
        /// Lazy collection of Gehaltsrechner keyed on SoliZuschlagKatID. For an unsaved category it
        /// falls back to matching the KategorieSoliZuschlag reference.
        /// </summary>
        public virtual FixupCollection<Gehaltsrechner> GehaltsrechnerSoliZuschlagKatSet
        {
            get
            {
                if (_gehaltsrechnerSoliZuschlagKatSet == null)
                {
                    var tempSet = new FixupCollection<Gehaltsrechner>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Gehaltsrechner>();
                        if (HasId())
                        {
                            int id = GetId();
                            var querySet = repository.Where(item => item.SoliZuschlagKatID == id).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                        else
                        {
                            var querySet = repository.Where(item => item.SoliZuschlagKatID == 0 && item.KategorieSoliZuschlag == this).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                    }
                    tempSet.CollectionChanged += FixupGehaltsrechnerSoliZuschlagKatSet;
                    _gehaltsrechnerSoliZuschlagKatSet = tempSet;
                }
                return _gehaltsrechnerSoliZuschlagKatSet;
            }
        }
        /// <summary>
        /// Sets up the SoliZuschlag collection from a supplied list and attaches its fixup handler,
        /// the same way the other private Preload methods do.
        /// </summary>
        private void PreloadGehaltsrechnerSoliZuschlagKatSet(List<Gehaltsrechner> liste)
        {
            var tempSet = new FixupCollection<Gehaltsrechner>();
            tempSet.Load(liste, false, true, liste.Count);
            tempSet.CollectionChanged += FixupGehaltsrechnerSoliZuschlagKatSet;
            _gehaltsrechnerSoliZuschlagKatSet = tempSet;
        }
        /// <summary>
        /// Bulk preload for the SoliZuschlagKatID relation, with the same comparison semantics as
        /// the PVKatID version.
        /// </summary>
        public static int PreloadGehaltsrechnerSoliZuschlagKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Kategorie";
            preload.NameDetail = "Gehaltsrechner";
            preload.NameOfSet = "GehaltsrechnerSoliZuschlagKatSet";
            preload.DetailMasterKey = detail => detail.SoliZuschlagKatID;
            preload.EqualFunc = (master, detail) => master.GetId() == detail.SoliZuschlagKatID;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.SoliZuschlagKatID;
            preload.DetailMasterKeyNotNull = detail => detail.SoliZuschlagKatID != null;
            preload.SetNavPropFunc = (master, detail) => { detail.PreloadKategorieSoliZuschlag = master; };
            preload.SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerSoliZuschlagKatSet(details); };

            return preload.PreloadNavigationProperties();
        }

        public bool KategorieMitBaum2SetNotNull { get { return _kategorieMitBaum2Set != null; } }
        /// <summary>
        /// Self-relation: the child categories whose KategorieIDBaum2 points at this category.
        /// These are the same records that expose this instance through their KategorieBaum2
        /// reference.
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum2Set
        {
            get
            {
                if (_kategorieMitBaum2Set == null)
                {
                    var tempSet = new FixupCollection<Kategorie>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Kategorie>();
                        if (HasId())
                        {
                            int id = GetId();
                            var querySet = repository.Where(item => item.KategorieIDBaum2 == id).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                        else
                        {
                            // An unsaved parent is matched by reference on KategorieBaum2. Reading
                            // KategorieBaum2 here may itself load from the repository when the
                            // child is not locked.
                            var querySet = repository.Where(item => item.KategorieIDBaum2 == 0 && item.KategorieBaum2 == this).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                    }
                    tempSet.CollectionChanged += FixupKategorieMitBaum2Set;
                    _kategorieMitBaum2Set = tempSet;
                }
                return _kategorieMitBaum2Set;
            }
        }
        /// <summary>
        /// Installs the preloaded children of the Baum2 relation and replaces any collection
        /// already cached.
        /// </summary>
        private void PreloadKategorieMitBaum2Set(List<Kategorie> liste)
        {
            var tempSet = new FixupCollection<Kategorie>();
            tempSet.Load(liste, false, true, liste.Count);
            tempSet.CollectionChanged += FixupKategorieMitBaum2Set;
            _kategorieMitBaum2Set = tempSet;
        }
        public static int PreloadKategorieMitBaum2Set(IUnitOfWork unitOfWork)
        {
            // Master and detail are both Kategorie, so the same set of loaded categories plays
            // both roles in this preload.
            var preload = new PreloadDataAndNavProps<Kategorie, Kategorie, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Kategorie";
            preload.NameDetail = "Kategorie";
            preload.NameOfSet = "KategorieMitBaum2Set";
            preload.DetailMasterKey = detail => detail.KategorieIDBaum2;
            preload.EqualFunc = (master, detail) => master.GetId() == detail.KategorieIDBaum2;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieIDBaum2;
            preload.DetailMasterKeyNotNull = detail => detail.KategorieIDBaum2 != null;
            // Sets the child's _kategorieBaum2 directly, so no BeginEdit, fixup or change
            // notification takes place.
            preload.SetNavPropFunc = (master, detail) => { detail.PreloadKategorieBaum2 = master; };
            preload.SetNavPropSetFunc = (master, details) => { master.PreloadKategorieMitBaum2Set(details); };

            return preload.PreloadNavigationProperties();
        }

        /// <summary>
        /// When not locked and a unit of work is present, the getter reloads whenever the cache is
        /// empty or its KategorieID differs from KategorieIDBaum2. For example, with key 7 and a
        /// cached category of id 4 it calls GetById(7). A null key clears the cache. Without a unit
        /// of work the cached value is returned unchecked.
        /// </summary>
        public virtual Kategorie KategorieBaum2
        {
            get
            {
                if (lockKategorieBaum2 == false && UnitOfWork != null)
                {
                    // If KategorieIDBaum2 is null this comparison is true, so the HasValue check
                    // below still runs for a stale cached value.
                    if (_kategorieBaum2 == null || _kategorieBaum2.KategorieID != KategorieIDBaum2)
                    {
                        if (!KategorieIDBaum2.HasValue)
                        {
                            _kategorieBaum2 = null;
                            return null;
                        }
                        int id = KategorieIDBaum2.GetValueOrDefault();
                        _kategorieBaum2 = GetRepository<Kategorie>().GetById(id);
                    }
                }
                return _kategorieBaum2;
            }
            set
            {
                // The previous value is read through the getter, so a stale or empty cache is
                // refreshed from the repository before the comparison.
                var previousValue = KategorieBaum2;
                // When the value is unchanged the setter does nothing: there is no BeginEdit, no
                // fixup and no notification.
                if (previousValue != value)
                {
                    try
                    {
                        // The lock stops the getter from replacing the new value by key while
                        // KategorieIDBaum2 may still hold the old id during FixupKategorieBaum2.
                        lockKategorieBaum2 = true;

                        // Edit tracking starts before the field changes.
                        BeginEdit<Kategorie>("");

                        _kategorieBaum2 = value;
                        // The fixup receives the old value, which the field no longer holds at
                        // this point.
                        FixupKategorieBaum2(previousValue);

                        OnPropertyChanged(null, "KategorieBaum2");
                    }
                    finally
                    {
                        // Released in finally so that an exception in the fixup or the
                        // notification cannot leave the reference permanently frozen.
                        lockKategorieBaum2 = false;
                    }
                }
            }
        }
        /// <summary>
        /// Raw access to the backing field without lock, edit tracking or fixup. The preloader
        /// assigns through it.
        /// </summary>
        public Kategorie PreloadKategorieBaum2 { get { return _kategorieBaum2; } set { _kategorieBaum2 = value; } }


        public bool KategorieMitBaum3SetNotNull { get { return _kategorieMitBaum3Set != null; } }
        /// <summary>
        /// Children whose KategorieIDBaum3 points at this category, loaded lazily and cached like
        /// KategorieMitBaum2Set.
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum3Set
        {
            get
            {
                if (_kategorieMitBaum3Set == null)
                {
                    var tempSet = new FixupCollection<Kategorie>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Kategorie>();
                        if (HasId())
                        {
                            int id = GetId();
                            var querySet = repository.Where(item => item.KategorieIDBaum3 == id).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                        else
                        {
                            var querySet = repository.Where(item => item.KategorieIDBaum3 == 0 && item.KategorieBaum3 == this).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                    }
                    tempSet.CollectionChanged += FixupKategorieMitBaum3Set;
                    _kategorieMitBaum3Set = tempSet;
                }
                return _kategorieMitBaum3Set;
            }
        }
        /// <summary>
        /// Installs the preloaded children of the Baum3 relation with their fixup handler attached.
        /// </summary>
        private void PreloadKategorieMitBaum3Set(List<Kategorie> liste)
        {
            var tempSet = new FixupCollection<Kategorie>();
            tempSet.Load(liste, false, true, liste.Count);
            tempSet.CollectionChanged += FixupKategorieMitBaum3Set;
            _kategorieMitBaum3Set = tempSet;
        }

        /// <summary>
        /// Bulk preload for the Baum3 self-relation. Through PreloadKategorieBaum3 each child also
        /// learns its parent.
        /// </summary>
        public static int PreloadKategorieMitBaum3Set(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Kategorie, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Kategorie";
            preload.NameDetail = "Kategorie";
            preload.NameOfSet = "KategorieMitBaum3Set";
            preload.DetailMasterKey = detail => detail.KategorieIDBaum3;
            preload.EqualFunc = (master, detail) => master.GetId() == detail.KategorieIDBaum3;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.KategorieIDBaum3;
            preload.DetailMasterKeyNotNull = detail => detail.KategorieIDBaum3 != null;
            preload.SetNavPropFunc = (master, detail) => { detail.PreloadKategorieBaum3 = master; };
            preload.SetNavPropSetFunc = (master, details) => { master.PreloadKategorieMitBaum3Set(details); };

            return preload.PreloadNavigationProperties();
        }

        /// <summary>
        /// Same reload rules as KategorieBaum2 but on KategorieIDBaum3: reload when the cached id
        /// and the key disagree, clear when the key is null, and skip both while locked.
        /// </summary>
        public virtual Kategorie KategorieBaum3
        {
            get
            {
                if (lockKategorieBaum3 == false && UnitOfWork != null)
                {
                    if (_kategorieBaum3 == null || _kategorieBaum3.KategorieID != KategorieIDBaum3)
                    {
                        if (!KategorieIDBaum3.HasValue)
                        {
                            _kategorieBaum3 = null;
                            return null;
                        }
                        int id = KategorieIDBaum3.GetValueOrDefault();
                        _kategorieBaum3 = GetRepository<Kategorie>().GetById(id);
                    }
                }
                return _kategorieBaum3;
            }
            set
            {
                // Reading through the getter can hit the repository before the comparison takes
                // place.
                var previousValue = KategorieBaum3;
                if (previousValue != value)
                {
                    try
                    {
                        // Keeps the getter from reloading by the old KategorieIDBaum3 until
                        // FixupKategorieBaum3 and the notification have run.
                        lockKategorieBaum3 = true;

                        BeginEdit<Kategorie>("");

                        _kategorieBaum3 = value;
                        FixupKategorieBaum3(previousValue);

                        OnPropertyChanged(null, "KategorieBaum3");
                    }
                    finally
                    {
                        // Always released, even if the fixup or the notification throws.
                        lockKategorieBaum3 = false;
                    }
                }
            }
        }
        /// <summary>
        /// Used by the Baum3 preload to set the parent without triggering the getter's reload or
        /// the setter's side effects.
        /// </summary>
        public Kategorie PreloadKategorieBaum3 { get { return _kategorieBaum3; } set { _kategorieBaum3 = value; } }

        public bool KategorieMitBaum4SetNotNull { get { return _kategorieMitBaum4Set != null; } }
        /// <summary>
        /// Children whose KategorieIDBaum4 points at this category. They are loaded once on first
        /// read and then kept, including an empty result when no unit of work is set.
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum4Set
        {
            get
            {
                if (_kategorieMitBaum4Set == null)
                {
                    var tempSet = new FixupCollection<Kategorie>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Kategorie>();
                        if (HasId())
                        {
                            int id = GetId();
                            var querySet = repository.Where(item => item.KategorieIDBaum4 == id).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                        else
                        {
                            // An unsaved parent is matched through the child's KategorieBaum4
                            // reference, since the child's key is still 0.
                            var querySet = repository.Where(item => item.KategorieIDBaum4 == 0 && item.KategorieBaum4 == this).ToList();
                            tempSet.Load(querySet, true, true, querySet.Count);
                        }
                    }
                    tempSet.CollectionChanged += FixupKategorieMitBaum4Set;
                    _kategorieMitBaum4Set = tempSet;
                }
                return _kategorieMitBaum4Set;
            }
        }
        /// <summary>
        /// Replaces the Baum4 child collection with a supplied list and attaches
        /// FixupKategorieMitBaum4Set after loading it.
        /// </summary>
        private void PreloadKategorieMitBaum4Set(List<Kategorie> liste)
        {
            var tempSet = new FixupCollection<Kategorie>();
            tempSet.Load(liste, false, true, liste.Count);
            tempSet.CollectionChanged += FixupKategorieMitBaum4Set;
            _kategorieMitBaum4Set = tempSet;
        }
        #endregion
    }
}
