/*
 * Gives Kategorie lazily loaded and bulk-preloaded collections of the Termin, BudgetZuordnung and
 * AutoKatMapping rows that point at it through a foreign key, and keeps parent references, foreign
 * keys and parent sets in step. Each set has a getter that queries the unit of work's repository
 * on first access and caches the result, a NotNull check that reports whether that cache exists
 * without loading it, a private installer for an already matched list, and a static method that
 * fills the set for every Kategorie in one run. The static methods hand key selectors, comparisons
 * and two callbacks to PreloadDataAndNavProps: one sets the detail's Preload reference, the other
 * passes the master's list to the installer. Every collection is wired to a Fixup handler through
 * CollectionChanged. The Fixup methods read the NotNull checks, so detaching from an old parent
 * does not load that parent's set.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// <para>
    /// Die Klasse Kategorie stellt eine Kategorie (z.B. "Urlaub") im Baumkategoriesystem dar.
    /// Die Kategorien sind in der Oberfläche normalerweise in einem Baum angeordnet (siehe auch
    /// Klasse Baum), der durch die einzelnen Instanzen der Kategorie-Klasse aufgefüllt wird.
    /// </para>
    /// <para>
    /// Die Rolle von Kategorien erfahren sie erst dadurch, dass sie in einer Beziehung zu Buchungen,
    /// Konten, Budgets, Terminen, Gehaltsrechnern und Umlagen stehen.
    /// </para>
    /// </summary>
    public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain
    {
        #region Navigation Properties

        /// <summary>
        /// Installs a list already matched to this Kategorie as the cached TerminMitKategorie2Set,
        /// so the lazy getter finds a non-null field and runs no query. The list is loaded with
        /// isLazyLoading false, and the handler is attached only after Load, so nothing Load raises
        /// reaches FixupTerminMitKategorie2Set. A collection cached earlier is simply replaced.
        /// </summary>
        private void PreloadTerminMitKategorie2Set(System.Collections.Generic.List<Termin> liste)
        {
            var newCollection = new FixupCollection<Termin>();
            newCollection.Load(liste, isLazyLoading: false);
            newCollection.CollectionChanged += FixupTerminMitKategorie2Set;
            _terminMitKategorie2Set = newCollection;
        }

        /// <summary>
        /// Preload all elements of the navigation set of the master type (Kategorie) for each item in the repository of the related class (Termin). DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static int PreloadTerminMitKategorie2Set(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Sets up one preload run for the KategorieID2 link; the three names are the entity
            // and set names passed as plain strings.
            var preloadScheme = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Kategorie, Termin, System.Nullable<int>>();
            preloadScheme.UnitOfWork = unitOfWork;
            preloadScheme.NameMaster = "Kategorie";
            preloadScheme.NameDetail = "Termin";
            preloadScheme.NameOfSet = "TerminMitKategorie2Set";
            preloadScheme.DetailMasterKey = (detail => detail.KategorieID2);
            // The keys are nullable ints, so lifted comparison applies: for master id 5 and a
            // Termin with KategorieID2 null, both EqualFunc and GreaterFunc give false, while with
            // key 3 GreaterFunc is true and with key 5 EqualFunc is true. DetailMasterKeyNotNull
            // singles out the Termin rows that have a parent at all.
            preloadScheme.EqualFunc = ((master, detail) => master.GetId() == detail.KategorieID2);
            preloadScheme.GreaterFunc = ((master, detail) => master.GetId() > detail.KategorieID2);
            preloadScheme.DetailMasterKeyNotNull = (detail => detail.KategorieID2 != null);
            // Each matched Termin gets its parent through PreloadKategorie2, and each Kategorie
            // receives its whole list through the private installer above.
            preloadScheme.SetNavPropFunc = ((master, detail) => detail.PreloadKategorie2 = master);
            preloadScheme.SetNavPropSetFunc = ((master, details) => master.PreloadTerminMitKategorie2Set(details));
            // The returned int is the value PreloadNavigationProperties reports for this run.
            return preloadScheme.PreloadNavigationProperties();
        }

        /// <summary>
        /// Tells whether TerminMitKategorie3Set has been created, without running the repository
        /// query that reading the property itself would trigger. Code that only needs to remove an
        /// item can check this first and skip loading the set.
        /// </summary>
        public bool TerminMitKategorie3SetNotNull
        {
            get { return _terminMitKategorie3Set != null; }
        }


        public virtual FixupCollection<Termin> TerminMitKategorie3Set
        {
            get
            {
                // First access builds and caches the collection; later reads return the same
                // instance until a preload installer replaces it.
                if (_terminMitKategorie3Set == null)
                {
                    var newCollection = new FixupCollection<Termin>();
                    // Without a unit of work the collection stays empty. Because it is cached
                    // anyway, the getter does not query again even if a unit of work is assigned
                    // later.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();

                        // A saved Kategorie is matched by key, for example id 12 selects every
                        // Termin whose KategorieID3 is 12.
                        if (HasId())
                        {
                            var id = GetId();
                            var list = repository.Where(item => item.KategorieID3 == id).ToList();
                            // isLazyLoading true marks this query-driven fill; the preload
                            // installer passes false.
                            newCollection.Load(list, isLazyLoading: true);
                        }
                        else
                        {
                            // An unsaved Kategorie has no key yet, so its related Termin rows
                            // still carry KategorieID3 0 and are recognised by their Kategorie3
                            // reference pointing at this very instance.
                            var list = repository
                                .Where(item => item.KategorieID3 == 0 && item.Kategorie3 == this).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                    }

                    // The handler is attached after Load, so the initial fill bypasses fixup.
                    // Later adds and removes on the set go through FixupTerminMitKategorie3Set.
                    newCollection.CollectionChanged += FixupTerminMitKategorie3Set;
                    _terminMitKategorie3Set = newCollection;
                }

                return _terminMitKategorie3Set;
            }
        }

        /// <summary>
        /// Preload counterpart of the TerminMitKategorie3Set getter: installs a ready list with
        /// isLazyLoading false and attaches the same fixup handler after Load.
        /// </summary>
        private void PreloadTerminMitKategorie3Set(System.Collections.Generic.List<Termin> liste)
        {
            var newCollection = new FixupCollection<Termin>();
            newCollection.Load(liste, isLazyLoading: false);
            newCollection.CollectionChanged += FixupTerminMitKategorie3Set;
            _terminMitKategorie3Set = newCollection;
        }

        /// <summary>
        /// Preload all elements of the navigation set of the master type (Kategorie) for each item in the repository of the related class (Termin). DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static int PreloadTerminMitKategorie3Set(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Same preload scheme as for KategorieID2, applied to KategorieID3 and the
            // PreloadKategorie3 reference; null keys again compare false both ways.
            var preloadScheme = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Kategorie, Termin, System.Nullable<int>>();
            preloadScheme.UnitOfWork = unitOfWork;
            preloadScheme.NameMaster = "Kategorie";
            preloadScheme.NameDetail = "Termin";
            preloadScheme.NameOfSet = "TerminMitKategorie3Set";
            preloadScheme.DetailMasterKey = (detail => detail.KategorieID3);
            preloadScheme.EqualFunc = ((master, detail) => master.GetId() == detail.KategorieID3);
            preloadScheme.GreaterFunc = ((master, detail) => master.GetId() > detail.KategorieID3);
            preloadScheme.DetailMasterKeyNotNull = (detail => detail.KategorieID3 != null);
            preloadScheme.SetNavPropFunc = ((master, detail) => detail.PreloadKategorie3 = master);
            preloadScheme.SetNavPropSetFunc = ((master, details) => master.PreloadTerminMitKategorie3Set(details));
            return preloadScheme.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether TerminMitKategorie4Set exists without triggering its repository query.
        /// </summary>
        public bool TerminMitKategorie4SetNotNull
        {
            get { return _terminMitKategorie4Set != null; }
        }


        /// <summary>
        /// Same lazy pattern as TerminMitKategorie3Set, keyed on KategorieID4 and, for an unsaved
        /// Kategorie, on the Kategorie4 reference.
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie4Set
        {
            get
            {
                if (_terminMitKategorie4Set == null)
                {
                    var newCollection = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();

                        if (HasId())
                        {
                            var id = GetId();
                            var list = repository.Where(item => item.KategorieID4 == id).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                        else
                        {
                            // Unsaved case: KategorieID4 is still 0, so identity of the Kategorie4
                            // reference decides membership.
                            var list = repository
                                .Where(item => item.KategorieID4 == 0 && item.Kategorie4 == this).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                    }

                    newCollection.CollectionChanged += FixupTerminMitKategorie4Set;
                    _terminMitKategorie4Set = newCollection;
                }

                return _terminMitKategorie4Set;
            }
        }

        /// <summary>
        /// Installs a preloaded list as TerminMitKategorie4Set, replacing any cached collection.
        /// </summary>
        private void PreloadTerminMitKategorie4Set(System.Collections.Generic.List<Termin> liste)
        {
            var newCollection = new FixupCollection<Termin>();
            newCollection.Load(liste, isLazyLoading: false);
            newCollection.CollectionChanged += FixupTerminMitKategorie4Set;
            _terminMitKategorie4Set = newCollection;
        }

        /// <summary>
        /// Preload all elements of the navigation set of the master type (Kategorie) for each item in the repository of the related class (Termin). DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static int PreloadTerminMitKategorie4Set(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Preload run for KategorieID4, with PreloadKategorie4 as the detail-side reference.
            var preloadScheme = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Kategorie, Termin, System.Nullable<int>>();
            preloadScheme.UnitOfWork = unitOfWork;
            preloadScheme.NameMaster = "Kategorie";
            preloadScheme.NameDetail = "Termin";
            preloadScheme.NameOfSet = "TerminMitKategorie4Set";
            preloadScheme.DetailMasterKey = (detail => detail.KategorieID4);
            preloadScheme.EqualFunc = ((master, detail) => master.GetId() == detail.KategorieID4);
            preloadScheme.GreaterFunc = ((master, detail) => master.GetId() > detail.KategorieID4);
            preloadScheme.DetailMasterKeyNotNull = (detail => detail.KategorieID4 != null);
            preloadScheme.SetNavPropFunc = ((master, detail) => detail.PreloadKategorie4 = master);
            preloadScheme.SetNavPropSetFunc = ((master, details) => master.PreloadTerminMitKategorie4Set(details));
            return preloadScheme.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether TerminMitKategorie5Set exists without triggering its repository query.
        /// </summary>
        public bool TerminMitKategorie5SetNotNull
        {
            get { return _terminMitKategorie5Set != null; }
        }


        /// <summary>
        /// Same lazy pattern, keyed on KategorieID5 and the Kategorie5 reference.
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie5Set
        {
            get
            {
                if (_terminMitKategorie5Set == null)
                {
                    var newCollection = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();

                        if (HasId())
                        {
                            var id = GetId();
                            var list = repository.Where(item => item.KategorieID5 == id).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                        else
                        {
                            // Unsaved case: rows with KategorieID5 0 whose Kategorie5 is this
                            // instance.
                            var list = repository
                                .Where(item => item.KategorieID5 == 0 && item.Kategorie5 == this).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                    }

                    newCollection.CollectionChanged += FixupTerminMitKategorie5Set;
                    _terminMitKategorie5Set = newCollection;
                }

                return _terminMitKategorie5Set;
            }
        }

        /// <summary>
        /// Installs a preloaded list as TerminMitKategorie5Set, replacing any cached collection.
        /// </summary>
        private void PreloadTerminMitKategorie5Set(System.Collections.Generic.List<Termin> liste)
        {
            var newCollection = new FixupCollection<Termin>();
            newCollection.Load(liste, isLazyLoading: false);
            newCollection.CollectionChanged += FixupTerminMitKategorie5Set;
            _terminMitKategorie5Set = newCollection;
        }

        /// <summary>
        /// Preload all elements of the navigation set of the master type (Kategorie) for each item in the repository of the related class (Termin). DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static int PreloadTerminMitKategorie5Set(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Preload run for KategorieID5, with PreloadKategorie5 as the detail-side reference.
            var preloadScheme = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Kategorie, Termin, System.Nullable<int>>();
            preloadScheme.UnitOfWork = unitOfWork;
            preloadScheme.NameMaster = "Kategorie";
            preloadScheme.NameDetail = "Termin";
            preloadScheme.NameOfSet = "TerminMitKategorie5Set";
            preloadScheme.DetailMasterKey = (detail => detail.KategorieID5);
            preloadScheme.EqualFunc = ((master, detail) => master.GetId() == detail.KategorieID5);
            preloadScheme.GreaterFunc = ((master, detail) => master.GetId() > detail.KategorieID5);
            preloadScheme.DetailMasterKeyNotNull = (detail => detail.KategorieID5 != null);
            preloadScheme.SetNavPropFunc = ((master, detail) => detail.PreloadKategorie5 = master);
            preloadScheme.SetNavPropSetFunc = ((master, details) => master.PreloadTerminMitKategorie5Set(details));
            return preloadScheme.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether BudgetZuordnungSet exists without triggering its repository query.
        /// </summary>
        public bool BudgetZuordnungSetNotNull
        {
            get { return _budgetZuordnungSet != null; }
        }


        /// <summary>
        /// Same lazy pattern for BudgetZuordnung rows; here the link is the single KategorieID
        /// column and the Kategorie reference.
        /// </summary>
        public virtual FixupCollection<BudgetZuordnung> BudgetZuordnungSet
        {
            get
            {
                if (_budgetZuordnungSet == null)
                {
                    var newCollection = new FixupCollection<BudgetZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<BudgetZuordnung>();

                        if (HasId())
                        {
                            var id = GetId();
                            var list = repository.Where(item => item.KategorieID == id).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                        else
                        {
                            // Unsaved case: BudgetZuordnung rows with KategorieID 0 whose
                            // Kategorie is this instance.
                            var list = repository
                                .Where(item => item.KategorieID == 0 && item.Kategorie == this).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                    }

                    newCollection.CollectionChanged += FixupBudgetZuordnungSet;
                    _budgetZuordnungSet = newCollection;
                }

                return _budgetZuordnungSet;
            }
        }

        /// <summary>
        /// Installs a preloaded BudgetZuordnung list, attaching FixupBudgetZuordnungSet only after
        /// Load.
        /// </summary>
        private void PreloadBudgetZuordnungSet(System.Collections.Generic.List<BudgetZuordnung> liste)
        {
            var newCollection = new FixupCollection<BudgetZuordnung>();
            newCollection.Load(liste, isLazyLoading: false);
            newCollection.CollectionChanged += FixupBudgetZuordnungSet;
            _budgetZuordnungSet = newCollection;
        }

        /// <summary>
        /// Preload all elements of the navigation set of the master type (Kategorie) for each item in the repository of the related class (BudgetZuordnung). DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static int PreloadBudgetZuordnungSet(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Preload run for BudgetZuordnung over KategorieID, setting PreloadKategorie on each
            // detail.
            var preloadScheme = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Kategorie, BudgetZuordnung, System.Nullable<int>>();
            preloadScheme.UnitOfWork = unitOfWork;
            preloadScheme.NameMaster = "Kategorie";
            preloadScheme.NameDetail = "BudgetZuordnung";
            preloadScheme.NameOfSet = "BudgetZuordnungSet";
            preloadScheme.DetailMasterKey = (detail => detail.KategorieID);
            preloadScheme.EqualFunc = ((master, detail) => master.GetId() == detail.KategorieID);
            preloadScheme.GreaterFunc = ((master, detail) => master.GetId() > detail.KategorieID);
            preloadScheme.DetailMasterKeyNotNull = (detail => detail.KategorieID != null);
            preloadScheme.SetNavPropFunc = ((master, detail) => detail.PreloadKategorie = master);
            preloadScheme.SetNavPropSetFunc = ((master, details) => master.PreloadBudgetZuordnungSet(details));
            return preloadScheme.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether AutoKatMappingSet exists without triggering its repository query.
        /// </summary>
        public bool AutoKatMappingSetNotNull
        {
            get { return _autoKatMappingSet != null; }
        }


        /// <summary>
        /// Same lazy pattern for AutoKatMapping rows linked through KategorieID and the Kategorie
        /// reference.
        /// </summary>
        public virtual FixupCollection<AutoKatMapping> AutoKatMappingSet
        {
            get
            {
                if (_autoKatMappingSet == null)
                {
                    var newCollection = new FixupCollection<AutoKatMapping>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<AutoKatMapping>();

                        if (HasId())
                        {
                            var id = GetId();
                            var list = repository.Where(item => item.KategorieID == id).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                        else
                        {
                            // Unsaved case: AutoKatMapping rows with KategorieID 0 whose Kategorie
                            // is this instance.
                            var list = repository
                                .Where(item => item.KategorieID == 0 && item.Kategorie == this).ToList();
                            newCollection.Load(list, isLazyLoading: true);
                        }
                    }

                    newCollection.CollectionChanged += FixupAutoKatMappingSet;
                    _autoKatMappingSet = newCollection;
                }

                return _autoKatMappingSet;
            }
        }

        /// <summary>
        /// Installs a preloaded AutoKatMapping list, attaching FixupAutoKatMappingSet only after
        /// Load.
        /// </summary>
        private void PreloadAutoKatMappingSet(System.Collections.Generic.List<AutoKatMapping> liste)
        {
            var newCollection = new FixupCollection<AutoKatMapping>();
            newCollection.Load(liste, isLazyLoading: false);
            newCollection.CollectionChanged += FixupAutoKatMappingSet;
            _autoKatMappingSet = newCollection;
        }

        /// <summary>
        /// Preload all elements of the navigation set of the master type (Kategorie) for each item in the repository of the related class (AutoKatMapping). DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static int PreloadAutoKatMappingSet(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Preload run for AutoKatMapping over KategorieID, setting PreloadKategorie on each
            // detail.
            var preloadScheme = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Kategorie, AutoKatMapping, System.Nullable<int>>();
            preloadScheme.UnitOfWork = unitOfWork;
            preloadScheme.NameMaster = "Kategorie";
            preloadScheme.NameDetail = "AutoKatMapping";
            preloadScheme.NameOfSet = "AutoKatMappingSet";
            preloadScheme.DetailMasterKey = (detail => detail.KategorieID);
            preloadScheme.EqualFunc = ((master, detail) => master.GetId() == detail.KategorieID);
            preloadScheme.GreaterFunc = ((master, detail) => master.GetId() > detail.KategorieID);
            preloadScheme.DetailMasterKeyNotNull = (detail => detail.KategorieID != null);
            preloadScheme.SetNavPropFunc = ((master, detail) => detail.PreloadKategorie = master);
            preloadScheme.SetNavPropSetFunc = ((master, details) => master.PreloadAutoKatMappingSet(details));
            return preloadScheme.PreloadNavigationProperties();
        }

        /// <summary>
        /// This method accepts an IUnitOfWork, uses the BulkLoad-Functions to preload all items in the DB of the related entities
        /// to total RAM!!!
        /// For each item, the correspondent navigation properties are loaded.
        /// After this, the DB of the related entity can be accessed without further SQL queries.
        /// The entire object graph, which is easily embraced, should be existing in RAM after executing this method.
        /// DANGER: This all items in the DB of the entities to total RAM!!!
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            // Runs one preload per navigation set of Kategorie, one after another on the same unit
            // of work; the int each call returns is discarded.
            PreloadBSEBuchungSet(unitOfWork);
            PreloadBuchungMitKategorie1Set(unitOfWork);
            PreloadBuchungMitKategorie2Set(unitOfWork);
            PreloadBuchungMitKategorie3Set(unitOfWork);
            PreloadBuchungMitKategorie4Set(unitOfWork);
            PreloadBuchungMitKategorie5Set(unitOfWork);
            PreloadGehaltsrechnerAVKatSet(unitOfWork);
            PreloadGehaltsrechnerBruttoKatSet(unitOfWork);
            PreloadGehaltsrechnerKirchenSteuerKatSet(unitOfWork);
            PreloadGehaltsrechnerKVKatSet(unitOfWork);
            PreloadGehaltsrechnerLohnsteuerKatSet(unitOfWork);
            PreloadGehaltsrechnerNettoKatSet(unitOfWork);
            PreloadGehaltsrechnerPVKatSet(unitOfWork);
            PreloadGehaltsrechnerRVKatSet(unitOfWork);
            PreloadGehaltsrechnerSoliZuschlagKatSet(unitOfWork);
            PreloadKategorieMitBaum2Set(unitOfWork);
            PreloadKategorieMitBaum3Set(unitOfWork);
            PreloadKategorieMitBaum4Set(unitOfWork);
            PreloadKategorieMitBaum5Set(unitOfWork);
            PreloadChildKategorieSet(unitOfWork);
            PreloadKontoTilgungskategorieSet(unitOfWork);
            PreloadKontoZinskategorieSet(unitOfWork);
            PreloadTerminMitKategorie1Set(unitOfWork);
            PreloadTerminMitKategorie2Set(unitOfWork);
            PreloadTerminMitKategorie3Set(unitOfWork);
            PreloadTerminMitKategorie4Set(unitOfWork);
            PreloadTerminMitKategorie5Set(unitOfWork);
            PreloadBudgetZuordnungSet(unitOfWork);
            PreloadAutoKatMappingSet(unitOfWork);
        }

        #endregion

        #region Association Fixup

        /// <summary>
        /// Keeps the Baum link consistent after the Baum reference changes; previousValue is the
        /// tree this Kategorie belonged to before.
        /// </summary>
        protected void FixupBaum(Baum previousValue)
        {
            // The old tree's set is touched only if it is already loaded, so the detach does not
            // start a query.
            if (previousValue != null && previousValue.KategorieSetNotNull)
            {
                previousValue.KategorieSet.Remove(this);
            }

            // Adding to the new tree's KategorieSet reads that property and can therefore load it.
            if (Baum != null)
            {
                Baum.KategorieSet.Add(this);
                // The foreign key follows the reference, for example a BaumID of 7 becomes 9 when
                // a tree with BaumID 9 is assigned; it is written only if it differs.
                if (BaumID != Baum.BaumID)
                {
                    BaumID = Baum.BaumID;
                }
            }
            else if (!_settingFK)
            {
                // A null reference clears BaumID, except while _settingFK is set, so clearing the
                // reference during a key assignment does not wipe the key being set.
                BaumID = null;
            }
        }

        /// <summary>
        /// Same fixup as FixupBaum for the KategorieBaum2 parent, keeping KategorieMitBaum2Set and
        /// KategorieIDBaum2 in step.
        /// </summary>
        protected void FixupKategorieBaum2(Kategorie previousValue)
        {
            // The previous parent's set is touched only if already loaded.
            if (previousValue != null && previousValue.KategorieMitBaum2SetNotNull)
            {
                previousValue.KategorieMitBaum2Set.Remove(this);
            }

            if (KategorieBaum2 != null)
            {
                KategorieBaum2.KategorieMitBaum2Set.Add(this);
                // KategorieIDBaum2 is taken from the parent's KategorieID and written only if it
                // differs.
                if (KategorieIDBaum2 != KategorieBaum2.KategorieID)
                {
                    KategorieIDBaum2 = KategorieBaum2.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                // Cleared only when the change does not come from a foreign-key assignment in
                // progress.
                KategorieIDBaum2 = null;
            }
        }

        /// <summary>
        /// Same fixup for the KategorieBaum3 parent, keeping KategorieMitBaum3Set and
        /// KategorieIDBaum3 in step.
        /// </summary>
        protected void FixupKategorieBaum3(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.KategorieMitBaum3SetNotNull)
            {
                previousValue.KategorieMitBaum3Set.Remove(this);
            }

            // The new parent's KategorieMitBaum3Set is read here and may be loaded by that read.
            if (KategorieBaum3 != null)
            {
                KategorieBaum3.KategorieMitBaum3Set.Add(this);
                if (KategorieIDBaum3 != KategorieBaum3.KategorieID)
                {
                    KategorieIDBaum3 = KategorieBaum3.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                // Cleared only when _settingFK is false, as in the other fixups.
                KategorieIDBaum3 = null;
            }
        }

        #endregion
    }
}
