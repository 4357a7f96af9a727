using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain
    {
        #region Navigation Properties

        /// <summary>
        /// Ermöglicht es m Set <see cref="KategorieMitBaum4Set"/> gleich ein paar Datensätze mit zu laden.
        /// <para />Hierzu sollte die statische Methode <see cref="PreloadKategorieMitBaum4Set(IUnitOfWork)"/> ausgeführt werden, bevor irgendein Datensatz dieses Typs geladen wird.
        /// <para />Die Methode setzt also einen Lese-Auftrag in die Warteschlange der auszuführenden Befehle.
        /// <para />Es werden nicht nur die direkte Navigationsproperty <see cref="KategorieMitBaum4Set"/> mit allen zugehörigen Rückwärts-Werten (also die Set in der anderen Richtung aber 
        /// auch Setzwerte über zusammengesetzte Schlüssel gefixed.
        /// </summary>
        public static int PreloadKategorieMitBaum4Set(IUnitOfWork unitOfWork)
        {
            // Master and detail are both Kategorie here because this is a self-reference over
            // KategorieIDBaum4. Each detail gets its parent via PreloadKategorieBaum4, and each
            // master gets its child list via the private PreloadKategorieMitBaum4Set.
            return new PreloadDataAndNavProps<Kategorie, Kategorie, int?>()
                    {
                        UnitOfWork = unitOfWork,
                        NameMaster = "Kategorie",
                        NameDetail = "Kategorie",
                        NameOfSet = "KategorieMitBaum4Set",
                        DetailMasterKey = detail => detail.KategorieIDBaum4,
                        EqualFunc = (master, detail) => master.GetId() == detail.KategorieIDBaum4,
                        GreaterFunc = (master, detail) => master.GetId() >  detail.KategorieIDBaum4,
                        DetailMasterKeyNotNull = detail => detail.KategorieIDBaum4 != null,
                        SetNavPropFunc = (master, detail) => detail.PreloadKategorieBaum4 = master,
                        SetNavPropSetFunc = (master, details) => master.PreloadKategorieMitBaum4Set(details),
                    }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Parent <see cref="Kategorie"/> wenn es diese gibt sonst null
        /// </summary>        
        public virtual Kategorie KategorieBaum4
        {
            get
            {
                // While the setter holds the lock, or when no UnitOfWork is attached, the cached
                // field is returned unchanged. A detached instance therefore keeps whatever was
                // set or preloaded and never queries the repository.
                if (!lockKategorieBaum4 && UnitOfWork != null)
                    if (_kategorieBaum4 == null || _kategorieBaum4.KategorieID != KategorieIDBaum4)
                        if (KategorieIDBaum4.HasValue)
                        { int pk = KategorieIDBaum4.Value; _kategorieBaum4 = GetRepository<Kategorie>().GetById(pk); }
                        else
                            _kategorieBaum4 = null;
                return _kategorieBaum4;
            }
            set
            {
                // Reading the current value goes through the getter, so a parent not loaded yet is
                // fetched from the repository first. That way FixupKategorieBaum4 receives the
                // real previous parent, not null, and can detach this record from it.
                var oldValue = this.KategorieBaum4;
                if (oldValue != value)
                {
                    try
                    {
                        // The lock stays set until the finally block. While the fixup runs,
                        // _kategorieBaum4 and KategorieIDBaum4 may briefly disagree, and without
                        // the lock a read of KategorieBaum4 inside the fixup would reload the old
                        // parent by its key and overwrite the new value.
                        this.lockKategorieBaum4 = true;
                        // BeginEdit comes before the field is assigned so the edit covers the
                        // change. The fixup runs before OnPropertyChanged so listeners never see a
                        // half-updated relation.
                        BeginEdit(); _kategorieBaum4 = value; FixupKategorieBaum4(oldValue); OnPropertyChanged(null, fieldName: "KategorieBaum4");
                    }
                    finally
                    {
                        this.lockKategorieBaum4 = false;
                    }
                }
            }
        }       
        /// <summary>
        /// Writes the backing field directly, with no lock, fixup, BeginEdit or change
        /// notification. The static preload uses this to wire many records cheaply, and ordinary
        /// code must use KategorieBaum4 instead so both sides of the relation stay consistent.
        /// </summary>
        public Kategorie PreloadKategorieBaum4 { get => _kategorieBaum4; set => _kategorieBaum4 = value; }  
        /// <summary>
        /// Reports whether the set is already materialised without triggering the lazy query that
        /// reading KategorieMitBaum5Set would start.
        /// </summary>
        public bool KategorieMitBaum5SetNotNull { get => _kategorieMitBaum5Set != null; }
        /// <summary>
        /// Collection-Property um alle <see cref="Kategorie"/> im <see cref="KategorieMitBaum5Set"/> aufzulisten.
        /// <para />Hiermit wird die andere Seite der 1:m Beziehung aus <see cref="Kategorie"/> auf <see cref="Kategorie"/> gepflegt.
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieMitBaum5Set
        {
            get
            {
                // The collection is built once and cached. If UnitOfWork is null at first access,
                // an empty collection is cached and later accesses do not query again, even after
                // a UnitOfWork is attached.
                if (_kategorieMitBaum5Set == null)
                {
                    var loader = new FixupCollection<Kategorie>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Kategorie>();
                        // A record with an id finds its children by foreign key. markAsFixedUp is
                        // true here because the loaded rows are already consistent with this
                        // instance.
                        if (HasId()) { var pk = GetId(); var liste = repo.Where(item => item.KategorieIDBaum5 == pk).ToList(); loader.Load(liste, true, true, liste.Count); }
                        else { var liste = repo.Where(item => item.KategorieIDBaum5 == 0 /* Ziel ist New-Datensatz ; Navigationsproperty greift aber noch nicht,weil PK-Wert nicht gesetzt */ && item.KategorieBaum5 == this).ToList(); loader.Load(liste, true, true, liste.Count); }
                    }
                    // The handler is attached only after Load. Only changes made after the initial
                    // fill reach FixupKategorieMitBaum5Set, so loading does not rewrite the
                    // children's keys.
                    loader.CollectionChanged += FixupKategorieMitBaum5Set;
                    _kategorieMitBaum5Set = loader;                   
                }
                return _kategorieMitBaum5Set;
            }
        }
        /// <summary>
        /// Called only by the static preload. It replaces any existing collection without raising
        /// change events.
        /// </summary>
        private void PreloadKategorieMitBaum5Set(List<Kategorie> liste)
        {
            var loader = new FixupCollection<Kategorie>();
            // Unlike the lazy getter, this uses markAsFixedUp false because the list comes from
            // the bulk preload. The child-side reference is set separately through
            // PreloadKategorieBaum5.
            loader.Load(liste, false, true, liste.Count);
            loader.CollectionChanged += FixupKategorieMitBaum5Set;
            _kategorieMitBaum5Set = loader;  
        }
        /// <summary>
        /// Ermöglicht es m Set <see cref="KategorieMitBaum5Set"/> gleich ein paar Datensätze mit zu laden.
        /// <para />Hierzu sollte die statische Methode <see cref="PreloadKategorieMitBaum5Set(IUnitOfWork)"/> ausgeführt werden, bevor irgendein Datensatz dieses Typs geladen wird.
        /// <para />Die Methode setzt also einen Lese-Auftrag in die Warteschlange der auszuführenden Befehle.
        /// <para />Es werden nicht nur die direkte Navigationsproperty <see cref="KategorieMitBaum5Set"/> mit allen zugehörigen Rückwärts-Werten (also die Set in der anderen Richtung aber 
        /// auch Setzwerte über zusammengesetzte Schlüssel gefixed.
        /// </summary>
        public static int PreloadKategorieMitBaum5Set(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Kategorie, Kategorie, int?>()
                    {
                        UnitOfWork = unitOfWork,
                        NameMaster = "Kategorie",
                        NameDetail = "Kategorie",
                        NameOfSet = "KategorieMitBaum5Set",
                        DetailMasterKey = detail => detail.KategorieIDBaum5,
                        EqualFunc = (master, detail) => master.GetId() == detail.KategorieIDBaum5,
                        GreaterFunc = (master, detail) => master.GetId() >  detail.KategorieIDBaum5,
                        DetailMasterKeyNotNull = detail => detail.KategorieIDBaum5 != null,
                        SetNavPropFunc = (master, detail) => detail.PreloadKategorieBaum5 = master,
                        SetNavPropSetFunc = (master, details) => master.PreloadKategorieMitBaum5Set(details),
                    }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Parent <see cref="Kategorie"/> wenn es diese gibt sonst null
        /// </summary>        
        public virtual Kategorie KategorieBaum5
        {
            get
            {
                // Same rule as KategorieBaum4. The lock and a missing UnitOfWork both prevent a
                // reload from the repository.
                if (!lockKategorieBaum5 && UnitOfWork != null)
                    if (_kategorieBaum5 == null || _kategorieBaum5.KategorieID != KategorieIDBaum5)
                        if (KategorieIDBaum5.HasValue)
                        { int pk = KategorieIDBaum5.Value; _kategorieBaum5 = GetRepository<Kategorie>().GetById(pk); }
                        else
                            _kategorieBaum5 = null;
                return _kategorieBaum5;
            }
            set
            {
                // Loads the old parent first so FixupKategorieBaum5 can remove this record from
                // that parent's KategorieMitBaum5Set.
                var oldValue = this.KategorieBaum5;
                if (oldValue != value)
                {
                    try
                    {
                        // The lock prevents the getter from resolving KategorieIDBaum5 again while
                        // the fixup runs. The finally block releases it even if the fixup or a
                        // change handler throws.
                        this.lockKategorieBaum5 = true;
                        BeginEdit(); _kategorieBaum5 = value; FixupKategorieBaum5(oldValue); OnPropertyChanged(null, fieldName: "KategorieBaum5");
                    }
                    finally
                    {
                        this.lockKategorieBaum5 = false;
                    }
                }
            }
        }       
        /// <summary>
        /// Bypasses the lock and the fixup. It is intended only for the bulk preload.
        /// </summary>
        public Kategorie PreloadKategorieBaum5 { get => _kategorieBaum5; set => _kategorieBaum5 = value; }  
        public bool ChildKategorieSetNotNull { get => _childKategorieSet != null; }
        /// <summary>
        /// Collection-Property um alle <see cref="Kategorie"/> im <see cref="ChildKategorieSet"/> aufzulisten.
        /// <para />Hiermit wird die andere Seite der 1:m Beziehung aus <see cref="Kategorie"/> auf <see cref="Kategorie"/> gepflegt.
        /// </summary>
        public virtual FixupCollection<Kategorie> ChildKategorieSet
        {
            get
            {
                if (_childKategorieSet == null)
                {
                    var loader = new FixupCollection<Kategorie>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Kategorie>();
                        // The parent relation of ChildKategorieSet is keyed by SortierID, matching
                        // ParentKategorie.
                        if (HasId()) { var pk = GetId(); var liste = repo.Where(item => item.SortierID == pk).ToList(); loader.Load(liste, true, true, liste.Count); }
                        else { var liste = repo.Where(item => item.SortierID == 0 /* Ziel ist New-Datensatz ; Navigationsproperty greift aber noch nicht,weil PK-Wert nicht gesetzt */ && item.ParentKategorie == this).ToList(); loader.Load(liste, true, true, liste.Count); }
                    }
                    // Subscribing after Load keeps the initial fill away from
                    // FixupChildKategorieSet.
                    loader.CollectionChanged += FixupChildKategorieSet;
                    _childKategorieSet = loader;                   
                }
                return _childKategorieSet;
            }
        }
        private void PreloadChildKategorieSet(List<Kategorie> liste)
        {
            var loader = new FixupCollection<Kategorie>();
            loader.Load(liste, false, true, liste.Count);
            loader.CollectionChanged += FixupChildKategorieSet;
            _childKategorieSet = loader;  
        }
        /// <summary>
        /// Ermöglicht es m Set <see cref="ChildKategorieSet"/> gleich ein paar Datensätze mit zu laden.
        /// <para />Hierzu sollte die statische Methode <see cref="PreloadChildKategorieSet(IUnitOfWork)"/> ausgeführt werden, bevor irgendein Datensatz dieses Typs geladen wird.
        /// <para />Die Methode setzt also einen Lese-Auftrag in die Warteschlange der auszuführenden Befehle.
        /// <para />Es werden nicht nur die direkte Navigationsproperty <see cref="ChildKategorieSet"/> mit allen zugehörigen Rückwärts-Werten (also die Set in der anderen Richtung aber 
        /// auch Setzwerte über zusammengesetzte Schlüssel gefixed.
        /// </summary>
        public static int PreloadChildKategorieSet(IUnitOfWork unitOfWork)
        {
            // Wires ParentKategorie and ChildKategorieSet in one pass using SortierID as the key.
            return new PreloadDataAndNavProps<Kategorie, Kategorie, int?>()
                    {
                        UnitOfWork = unitOfWork,
                        NameMaster = "Kategorie",
                        NameDetail = "Kategorie",
                        NameOfSet = "ChildKategorieSet",
                        DetailMasterKey = detail => detail.SortierID,
                        EqualFunc = (master, detail) => master.GetId() == detail.SortierID,
                        GreaterFunc = (master, detail) => master.GetId() >  detail.SortierID,
                        DetailMasterKeyNotNull = detail => detail.SortierID != null,
                        SetNavPropFunc = (master, detail) => detail.PreloadParentKategorie = master,
                        SetNavPropSetFunc = (master, details) => master.PreloadChildKategorieSet(details),
                    }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Parent <see cref="Kategorie"/> wenn es diese gibt sonst null
        /// </summary>        
        public virtual Kategorie ParentKategorie
        {
            get
            {
                // ParentKategorie is resolved from SortierID, not from a field named after the
                // parent. Any change to SortierID changes the parent that the next read returns.
                if (!lockParentKategorie && UnitOfWork != null)
                    if (_parentKategorie == null || _parentKategorie.KategorieID != SortierID)
                        if (SortierID.HasValue)
                        { int pk = SortierID.Value; _parentKategorie = GetRepository<Kategorie>().GetById(pk); }
                        else
                            _parentKategorie = null;
                return _parentKategorie;
            }
            set
            {
                // Reading through the getter gives the fixup the actual former parent.
                var oldValue = this.ParentKategorie;
                if (oldValue != value)
                {
                    try
                    {
                        // Same guard as in the other navigation setters. The getter must not
                        // re-resolve SortierID while the fixup runs.
                        this.lockParentKategorie = true;
                        BeginEdit(); _parentKategorie = value; FixupParentKategorie(oldValue); OnPropertyChanged(null, fieldName: "ParentKategorie");
                    }
                    finally
                    {
                        this.lockParentKategorie = false;
                    }
                }
            }
        }       
        /// <summary>
        /// Raw field access for the preload. It skips fixup and notification.
        /// </summary>
        public Kategorie PreloadParentKategorie { get => _parentKategorie; set => _parentKategorie = value; }  
        public bool KontoTilgungskategorieSetNotNull { get => _kontoTilgungskategorieSet != null; }
        /// <summary>
        /// Collection-Property um alle <see cref="Konto"/> im <see cref="KontoTilgungskategorieSet"/> aufzulisten.
        /// <para />Hiermit wird die andere Seite der 1:m Beziehung aus <see cref="Konto"/> auf <see cref="Kategorie"/> gepflegt.
        /// </summary>
        public virtual FixupCollection<Konto> KontoTilgungskategorieSet
        {
            get
            {
                if (_kontoTilgungskategorieSet == null)
                {
                    var loader = new FixupCollection<Konto>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Konto>();
                        // Accounts reference this category through TilgungskategorieID.
                        if (HasId()) { var pk = GetId(); var liste = repo.Where(item => item.TilgungskategorieID == pk).ToList(); loader.Load(liste, true, true, liste.Count); }
                        else { var liste = repo.Where(item => item.TilgungskategorieID == 0 /* Ziel ist New-Datensatz ; Navigationsproperty greift aber noch nicht,weil PK-Wert nicht gesetzt */ && item.TilgungsKategorie == this).ToList(); loader.Load(liste, true, true, liste.Count); }
                    }
                    // The handler is attached after the initial fill so that only later additions
                    // and removals update TilgungskategorieID on the accounts.
                    loader.CollectionChanged += FixupKontoTilgungskategorieSet;
                    _kontoTilgungskategorieSet = loader;                   
                }
                return _kontoTilgungskategorieSet;
            }
        }
        private void PreloadKontoTilgungskategorieSet(List<Konto> liste)
        {
            var loader = new FixupCollection<Konto>();
            loader.Load(liste, false, true, liste.Count);
            loader.CollectionChanged += FixupKontoTilgungskategorieSet;
            _kontoTilgungskategorieSet = loader;  
        }
        /// <summary>
        /// Ermöglicht es m Set <see cref="KontoTilgungskategorieSet"/> gleich ein paar Datensätze mit zu laden.
        /// <para />Hierzu sollte die statische Methode <see cref="PreloadKontoTilgungskategorieSet(IUnitOfWork)"/> ausgeführt werden, bevor irgendein Datensatz dieses Typs geladen wird.
        /// <para />Die Methode setzt also einen Lese-Auftrag in die Warteschlange der auszuführenden Befehle.
        /// <para />Es werden nicht nur die direkte Navigationsproperty <see cref="KontoTilgungskategorieSet"/> mit allen zugehörigen Rückwärts-Werten (also die Set in der anderen Richtung aber 
        /// auch Setzwerte über zusammengesetzte Schlüssel gefixed.
        /// </summary>
        public static int PreloadKontoTilgungskategorieSet(IUnitOfWork unitOfWork)
        {
            // The detail type is Konto here. Each account gets its TilgungsKategorie set directly,
            // and each category receives its account list without change events.
            return new PreloadDataAndNavProps<Kategorie, Konto, int?>()
                    {
                        UnitOfWork = unitOfWork,
                        NameMaster = "Kategorie",
                        NameDetail = "Konto",
                        NameOfSet = "KontoTilgungskategorieSet",
                        DetailMasterKey = detail => detail.TilgungskategorieID,
                        EqualFunc = (master, detail) => master.GetId() == detail.TilgungskategorieID,
                        GreaterFunc = (master, detail) => master.GetId() >  detail.TilgungskategorieID,
                        DetailMasterKeyNotNull = detail => detail.TilgungskategorieID != null,
                        SetNavPropFunc = (master, detail) => detail.PreloadTilgungsKategorie = master,
                        SetNavPropSetFunc = (master, details) => master.PreloadKontoTilgungskategorieSet(details),
                    }.PreloadNavigationProperties();
        }
        public bool KontoZinskategorieSetNotNull { get => _kontoZinskategorieSet != null; }
        /// <summary>
        /// Collection-Property um alle <see cref="Konto"/> im <see cref="KontoZinskategorieSet"/> aufzulisten.
        /// <para />Hiermit wird die andere Seite der 1:m Beziehung aus <see cref="Konto"/> auf <see cref="Kategorie"/> gepflegt.
        /// </summary>
        public virtual FixupCollection<Konto> KontoZinskategorieSet
        {
            get
            {
                if (_kontoZinskategorieSet == null)
                {
                    var loader = new FixupCollection<Konto>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Konto>();
                        // A second, independent relation from Konto to Kategorie over
                        // ZinskategorieID. An account may appear both here and in
                        // KontoTilgungskategorieSet of the same or another category.
                        if (HasId()) { var pk = GetId(); var liste = repo.Where(item => item.ZinskategorieID == pk).ToList(); loader.Load(liste, true, true, liste.Count); }
                        else { var liste = repo.Where(item => item.ZinskategorieID == 0 /* Ziel ist New-Datensatz ; Navigationsproperty greift aber noch nicht,weil PK-Wert nicht gesetzt */ && item.ZinsKategorie == this).ToList(); loader.Load(liste, true, true, liste.Count); }
                    }
                    // Subscribed after Load for the same reason as in the other sets.
                    loader.CollectionChanged += FixupKontoZinskategorieSet;
                    _kontoZinskategorieSet = loader;                   
                }
                return _kontoZinskategorieSet;
            }
        }
        private void PreloadKontoZinskategorieSet(List<Konto> liste)
        {
            var loader = new FixupCollection<Konto>();
            loader.Load(liste, false, true, liste.Count);
            loader.CollectionChanged += FixupKontoZinskategorieSet;
            _kontoZinskategorieSet = loader;  
        }
        /// <summary>
        /// Ermöglicht es m Set <see cref="KontoZinskategorieSet"/> gleich ein paar Datensätze mit zu laden.
        /// <para />Hierzu sollte die statische Methode <see cref="PreloadKontoZinskategorieSet(IUnitOfWork)"/> ausgeführt werden, bevor irgendein Datensatz dieses Typs geladen wird.
        /// <para />Die Methode setzt also einen Lese-Auftrag in die Warteschlange der auszuführenden Befehle.
        /// <para />Es werden nicht nur die direkte Navigationsproperty <see cref="KontoZinskategorieSet"/> mit allen zugehörigen Rückwärts-Werten (also die Set in der anderen Richtung aber 
        /// auch Setzwerte über zusammengesetzte Schlüssel gefixed.
        /// </summary>
        public static int PreloadKontoZinskategorieSet(IUnitOfWork unitOfWork)
        {
            // Same scheme as the Tilgung preload, keyed by ZinskategorieID and setting
            // PreloadZinsKategorie.
            return new PreloadDataAndNavProps<Kategorie, Konto, int?>()
                    {
                        UnitOfWork = unitOfWork,
                        NameMaster = "Kategorie",
                        NameDetail = "Konto",
                        NameOfSet = "KontoZinskategorieSet",
                        DetailMasterKey = detail => detail.ZinskategorieID,
                        EqualFunc = (master, detail) => master.GetId() == detail.ZinskategorieID,
                        GreaterFunc = (master, detail) => master.GetId() >  detail.ZinskategorieID,
                        DetailMasterKeyNotNull = detail => detail.ZinskategorieID != null,
                        SetNavPropFunc = (master, detail) => detail.PreloadZinsKategorie = master,
                        SetNavPropSetFunc = (master, details) => master.PreloadKontoZinskategorieSet(details),
                    }.PreloadNavigationProperties();
        }
        /// <summary>
        /// Checks whether the set is loaded without triggering the lazy query.
        /// </summary>
        public bool TerminMitKategorie1SetNotNull { get => _terminMitKategorie1Set != null; }
        /// <summary>
        /// Collection-Property um alle <see cref="Termin"/> im <see cref="TerminMitKategorie1Set"/> aufzulisten.
        /// <para />Hiermit wird die andere Seite der 1:m Beziehung aus <see cref="Termin"/> auf <see cref="Kategorie"/> gepflegt.
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie1Set
        {
            get
            {
                if (_terminMitKategorie1Set == null)
                {
                    var loader = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Termin>();
                        // Termin has two category keys. This set follows KategorieID1 only, so a
                        // Termin using this category as KategorieID2 appears in
                        // TerminMitKategorie2Set instead.
                        if (HasId()) { var pk = GetId(); var liste = repo.Where(item => item.KategorieID1 == pk).ToList(); loader.Load(liste, true, true, liste.Count); }
                        else { var liste = repo.Where(item => item.KategorieID1 == 0 /* Ziel ist New-Datensatz ; Navigationsproperty greift aber noch nicht,weil PK-Wert nicht gesetzt */ && item.Kategorie1 == this).ToList(); loader.Load(liste, true, true, liste.Count); }
                    }
                    loader.CollectionChanged += FixupTerminMitKategorie1Set;
                    _terminMitKategorie1Set = loader;                   
                }
                return _terminMitKategorie1Set;
            }
        }
        private void PreloadTerminMitKategorie1Set(List<Termin> liste)
        {
            var loader = new FixupCollection<Termin>();
            loader.Load(liste, false, true, liste.Count);
            loader.CollectionChanged += FixupTerminMitKategorie1Set;
            _terminMitKategorie1Set = loader;  
        }
        /// <summary>
        /// Ermöglicht es m Set <see cref="TerminMitKategorie1Set"/> gleich ein paar Datensätze mit zu laden.
        /// <para />Hierzu sollte die statische Methode <see cref="PreloadTerminMitKategorie1Set(IUnitOfWork)"/> ausgeführt werden, bevor irgendein Datensatz dieses Typs geladen wird.
        /// <para />Die Methode setzt also einen Lese-Auftrag in die Warteschlange der auszuführenden Befehle.
        /// <para />Es werden nicht nur die direkte Navigationsproperty <see cref="TerminMitKategorie1Set"/> mit allen zugehörigen Rückwärts-Werten (also die Set in der anderen Richtung aber 
        /// auch Setzwerte über zusammengesetzte Schlüssel gefixed.
        /// </summary>
        public static int PreloadTerminMitKategorie1Set(IUnitOfWork unitOfWork)
        {
            // Wires Kategorie1 on each Termin and TerminMitKategorie1Set on each category in one
            // bulk pass.
            return new PreloadDataAndNavProps<Kategorie, Termin, int?>()
                    {
                        UnitOfWork = unitOfWork,
                        NameMaster = "Kategorie",
                        NameDetail = "Termin",
                        NameOfSet = "TerminMitKategorie1Set",
                        DetailMasterKey = detail => detail.KategorieID1,
                        EqualFunc = (master, detail) => master.GetId() == detail.KategorieID1,
                        GreaterFunc = (master, detail) => master.GetId() >  detail.KategorieID1,
                        DetailMasterKeyNotNull = detail => detail.KategorieID1 != null,
                        SetNavPropFunc = (master, detail) => detail.PreloadKategorie1 = master,
                        SetNavPropSetFunc = (master, details) => master.PreloadTerminMitKategorie1Set(details),
                    }.PreloadNavigationProperties();
        }
        /// <summary>
        /// Checks whether the set is loaded without triggering the lazy query.
        /// </summary>
        public bool TerminMitKategorie2SetNotNull { get => _terminMitKategorie2Set != null; }
        /// <summary>
        /// Collection-Property um alle <see cref="Termin"/> im <see cref="TerminMitKategorie2Set"/> aufzulisten.
        /// <para />Hiermit wird die andere Seite der 1:m Beziehung aus <see cref="Termin"/> auf <see cref="Kategorie"/> gepflegt.
        /// </summary>
        public virtual FixupCollection<Termin> TerminMitKategorie2Set
        {
            get
            {
                if (_terminMitKategorie2Set == null)
                {
                    var loader = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Termin>();
                        // Follows KategorieID2. A Termin whose two keys both point at this
                        // category is listed in both sets.
                        if (HasId()) { var pk = GetId(); var liste = repo.Where(item => item.KategorieID2 == pk).ToList(); loader.Load(liste, true, true, liste.Count); }
                        else { var liste = repo.Where(item => item.KategorieID2 == 0 /* Ziel ist New-Datensatz ; Navigationsproperty greift aber noch nicht,weil PK-Wert nicht gesetzt */ && item.Kategorie2 == this).ToList(); loader.Load(liste, true, true, liste.Count); }
                    }
                    // Attached after the initial fill so loading does not trigger
                    // FixupTerminMitKategorie2Set.
                    loader.CollectionChanged += FixupTerminMitKategorie2Set;
                    _terminMitKategorie2Set = loader;                   
                }
                return _terminMitKategorie2Set;
            }
        }
        #endregion
    }
}
