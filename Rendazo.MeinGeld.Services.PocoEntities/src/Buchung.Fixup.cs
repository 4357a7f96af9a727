/*
 * Keeps a booking entity's references and child collections consistent on both sides of each
 * association, and fills those collections lazily or in bulk. A collection getter builds a
 * FixupCollection on first access and caches it. With a unit of work it fills it from the
 * repository by this booking's id, or, when there is no id, by children with key 0 that point at
 * this instance. It then subscribes a handler that sets the back-reference of added children and
 * clears it on removed ones. Reference fixups move this booking between the parents' sets and copy
 * the parent's key into the foreign-key property. Static preload methods fill the sets in bulk,
 * and deletion clears the references and empties the child sets that were already created.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Linq.Expressions;
    
    public partial class Buchung : BuchungBase, IBuchungPlain, IAuswertungBuchung, IAuswertungBuchungNonNullProperties, IMarkablePoco, ISplitablePoco, IPocoWithDocument,IMergeable
    {
        #region Navigation Properties
        /// <summary>
        /// Lazily created on first read and cached in _dokumentZuordnungSet, so the repository is
        /// queried at most once per instance unless the preload setter below replaces the
        /// collection. The first Load flag is true here and false in the preload path; the other
        /// arguments are the same.
        /// </summary>
        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungSet
        {
            get
            {
                if (_dokumentZuordnungSet == null)
                {
                    var newCollection = new FixupCollection<DokumentZuordnung>();
                    // Without a unit of work the empty collection is still cached. A unit of work
                    // attached later will not cause a load, because the field is no longer null.
                    if (this.UnitOfWork != null)
                    {
                        IEntityRepository<DokumentZuordnung> repository = this.GetRepository<DokumentZuordnung>();

                        if (this.HasId())
                        {
                            var id = this.GetId();
                            var liste = repository.Where(item => item.BuchungID == id).ToList();
                            newCollection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            // When HasId reports no id, children cannot be matched by key. This
                            // picks those whose BuchungID is still 0 and whose Buchung reference
                            // is this very instance.
                            var liste = repository.Where(item => (item.BuchungID == 0) && (item.Buchung == this)).ToList();
                            newCollection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // The fixup handler is attached only after the initial Load. From then on,
                    // every add or remove on the collection rewrites the affected child's Buchung
                    // reference.
                    newCollection.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = newCollection;
                }
                return _dokumentZuordnungSet;
            }
        }

        /// <summary>
        /// Installs an already matched list without querying the repository and overwrites any
        /// collection cached before. This is how the static preload hands each booking its details.
        /// </summary>
        private void PreloadDokumentZuordnungSet(System.Collections.Generic.List<DokumentZuordnung> liste)
        {
            var newCollection = new FixupCollection<DokumentZuordnung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = newCollection;
        }

        /// <summary>
        /// Bulk alternative to the lazy getter. It configures PreloadDataAndNavProps with delegates
        /// and returns whatever PreloadNavigationProperties returns. Keys are compared as int?
        /// because DokumentZuordnung.BuchungID is nullable, and DetailMasterKeyNotNull lets details
        /// without a booking key be told apart.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Buchung, DokumentZuordnung, int?> preload = new PreloadDataAndNavProps<Buchung, DokumentZuordnung, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Buchung";
            preload.NameDetail = "DokumentZuordnung";
            preload.NameOfSet = "DokumentZuordnungSet";
            preload.DetailMasterKey = (DokumentZuordnung detail) => detail.BuchungID;
            // Equal and greater comparisons of the master's id against the detail's key are both
            // handed over. The third delegate only tests the detail key for null.
            preload.EqualFunc = (master, detail) => master.GetId() == detail.BuchungID;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.BuchungID;
            preload.DetailMasterKeyNotNull = (detail) => detail.BuchungID != null;
            // Each matched detail gets its back-reference through PreloadBuchung, and each master
            // receives its list of details through the private setter above.
            preload.SetNavPropFunc = (master , detail) => { detail.PreloadBuchung = master; };
            preload.SetNavPropSetFunc = (master , details) => { master.PreloadDokumentZuordnungSet(details); };
            return preload.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether the set already exists without calling the getter, which would trigger a
        /// repository query. UpdateNavPropsOnDelete relies on this.
        /// </summary>
        public bool VDAutoBenzinSetNotNull
        {
            get { return (_vDAutoBenzinSet != null); }
        }
        /// <summary>
        /// Same lazy pattern as DokumentZuordnungSet: cached after the first read, empty but cached
        /// when there is no unit of work, and the fixup handler is attached after loading.
        /// </summary>
        public virtual FixupCollection<VDAutoBenzin> VDAutoBenzinSet
        {
            get
            {
                if (_vDAutoBenzinSet == null)
                {
                    var newCollection = new FixupCollection<VDAutoBenzin>();
                    if (this.UnitOfWork != null)
                    {
                        IEntityRepository<VDAutoBenzin> repository = this.GetRepository<VDAutoBenzin>();

                        if (this.HasId())
                        {
                            var id = this.GetId();
                            var liste = repository.Where(item => item.BuchungID == id).ToList();
                            newCollection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            // No id yet, so children are matched by key 0 plus a reference to this
                            // instance rather than by key.
                            var liste = repository.Where(item => (item.BuchungID == 0) && (item.Buchung == this)).ToList();
                            newCollection.Load(liste, true, true, liste.Count);
                        }
                    }
                    newCollection.CollectionChanged += FixupVDAutoBenzinSet;
                    _vDAutoBenzinSet = newCollection;
                }
                return _vDAutoBenzinSet;
            }
        }

        /// <summary>
        /// Replaces the cached VDAutoBenzin collection with the preloaded list and attaches the
        /// fixup handler. No query is made.
        /// </summary>
        private void PreloadVDAutoBenzinSet(System.Collections.Generic.List<VDAutoBenzin> liste)
        {
            var newCollection = new FixupCollection<VDAutoBenzin>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupVDAutoBenzinSet;
            _vDAutoBenzinSet = newCollection;
        }

        /// <summary>
        /// Same configuration as PreloadDokumentZuordnungSet, applied to VDAutoBenzin details and
        /// their nullable BuchungID key.
        /// </summary>
        public static int PreloadVDAutoBenzinSet(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<Buchung, VDAutoBenzin, int?> preload = new PreloadDataAndNavProps<Buchung, VDAutoBenzin, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Buchung";
            preload.NameDetail = "VDAutoBenzin";
            preload.NameOfSet = "VDAutoBenzinSet";
            preload.DetailMasterKey = (VDAutoBenzin detail) => detail.BuchungID;
            preload.EqualFunc = (master, detail) => master.GetId() == detail.BuchungID;
            preload.GreaterFunc = (master, detail) => master.GetId() > detail.BuchungID;
            preload.DetailMasterKeyNotNull = (detail) => detail.BuchungID != null;
            preload.SetNavPropFunc = (master , detail) => { detail.PreloadBuchung = master; };
            preload.SetNavPropSetFunc = (master , details) => { master.PreloadVDAutoBenzinSet(details); };
            return preload.PreloadNavigationProperties();
        }

        /// <summary>
        /// The counter-booking is held as a cached object plus the GegenBuchungID key. The getter
        /// reloads whenever the two disagree, so changing only the key is enough to switch the
        /// reference on the next read.
        /// </summary>
        public virtual Buchung GegenBuchung
        {
            get
            {
                // While the setter is running, the lock skips the reload and returns the field as
                // it is. Without a unit of work there is no repository, so the cached field is
                // returned unchanged.
                if (!this.lockGegenBuchung && this.UnitOfWork != null)
                {
                    // Reload only when nothing is cached or the cached booking's id differs from
                    // the key. Example: GegenBuchungID is 7 and the cached booking has BuchungID
                    // 5, so GetById(7) replaces it.
                    if (!((this._gegenBuchung != null) && (this._gegenBuchung.BuchungID == this.GegenBuchungID)))
                    {
                        // A null key means no counter-booking. The cache is cleared so that a
                        // stale object is not returned later.
                        if (!this.GegenBuchungID.HasValue)
                        {
                            this._gegenBuchung = null;
                            return null;
                        }
                        var id = this.GegenBuchungID.GetValueOrDefault();
                        this._gegenBuchung = GetRepository<Buchung>().GetById(id);
                    }
                }
                return this._gegenBuchung;
            }
            set
            {
                // The old value is read through the getter, so it may be loaded from the
                // repository before it is compared. Assigning the current value does nothing.
                var oldValue = this.GegenBuchung;
                if (oldValue != value)
                {
                    try
                    {
                        // Locking is needed because FixupGegenBuchung reads GegenBuchung before
                        // the key is updated. Without the lock the getter would see the new
                        // object's id differ from the old key, reload the old booking by that key
                        // and overwrite the value just assigned.
                        this.lockGegenBuchung = true;
                        BeginEdit<Buchung>(string.Empty);
                        this._gegenBuchung = value;
                        this.FixupGegenBuchung(oldValue);
                        OnPropertyChanged(null, "GegenBuchung");
                    }
                    finally
                    {
                        // Released in finally so that an exception from BeginEdit, the fixup or
                        // the change notification cannot leave the getter permanently unable to
                        // reload.
                        this.lockGegenBuchung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Direct access to the cached field for preloading. It does no reload, no fixup, no
        /// BeginEdit and raises no PropertyChanged, and it leaves GegenBuchungID unchanged.
        /// </summary>
        public Buchung PreloadGegenBuchung {
            get { return this._gegenBuchung; }
            set { this._gegenBuchung = value; }
        }

        #endregion
        #region Association Fixup


        /// <summary>
        /// Runs the six set preloads one after another for all bookings in the unit of work. Their
        /// returned counts are discarded.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            Buchung.PreloadAusgangskorbSet(unitOfWork);
            Buchung.PreloadCarMaKostenerfassungSet(unitOfWork);
            Buchung.PreloadSplittBuchungSet(unitOfWork);
            Buchung.PreloadDepotOrderSet(unitOfWork);
            Buchung.PreloadDokumentZuordnungSet(unitOfWork);
            Buchung.PreloadVDAutoBenzinSet(unitOfWork);
        }
        /// <summary>
        /// Pattern shared by the reference fixups. The previous parent's set is touched only if it
        /// already exists, so an unopened set is not loaded just to remove this booking from it.
        /// Reading BuchungSet on the new parent may load it. Example: Adresse changes from one with
        /// AdresseID 3 to one with 9; this booking leaves the first BuchungSet, joins the second,
        /// and AdresseID goes from 3 to 9.
        /// </summary>
        protected void FixupAdresse(Adresse previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungSetNotNull))
            {
                previousValue.BuchungSet.Remove(this);
            }
    
            if (this.Adresse != null)
            {
                this.Adresse.BuchungSet.Add(this);
                // The key is written only when it differs, so an unchanged key is not assigned
                // again.
                if (AdresseID != this.Adresse.AdresseID)
                {
                    AdresseID = this.Adresse.AdresseID;
                }
            }
            else if(!_settingFK)
            {
                AdresseID = null;
            }
        }
    
        /// <summary>
        /// Self-reference: the main booking of a split keeps its parts in SplittBuchungSet, and its
        /// BuchungID becomes this booking's SplittID.
        /// </summary>
        protected void FixupSplittHauptBuchung(Buchung previousValue)
        {
            if ((previousValue != null) && (previousValue.SplittBuchungSetNotNull))
            {
                previousValue.SplittBuchungSet.Remove(this);
            }
    
            if (this.SplittHauptBuchung != null)
            {
                this.SplittHauptBuchung.SplittBuchungSet.Add(this);
                if (SplittID != this.SplittHauptBuchung.BuchungID)
                {
                    SplittID = this.SplittHauptBuchung.BuchungID;
                }
            }
            else if(!_settingFK)
            {
                SplittID = null;
            }
        }
    
        protected void FixupErinnerung(Erinnerung previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungsNotNull))
            {
                previousValue.Buchungs.Remove(this);
            }
    
            if (this.Erinnerung != null)
            {
                this.Erinnerung.Buchungs.Add(this);
                if (ErinnerungID != this.Erinnerung.ErinnerungID)
                {
                    ErinnerungID = this.Erinnerung.ErinnerungID;
                }
            }
            else if(!_settingFK)
            {
                ErinnerungID = null;
            }
        }
    
        /// <summary>
        /// The counter-account uses its own inverse set, BuchungGegenKontoIDSet, separate from the
        /// BuchungKontoIDSet used by FixupKonto. The same Konto can therefore hold this booking in
        /// both roles.
        /// </summary>
        protected void FixupGegenKonto(Konto previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungGegenKontoIDSetNotNull))
            {
                previousValue.BuchungGegenKontoIDSet.Remove(this);
            }
    
            if (this.GegenKonto != null)
            {
                this.GegenKonto.BuchungGegenKontoIDSet.Add(this);
                if (GegenkontoID != this.GegenKonto.KontoID)
                {
                    GegenkontoID = this.GegenKonto.KontoID;
                }
            }
            else if(!_settingFK)
            {
                GegenkontoID = null;
            }
        }
    
        /// <summary>
        /// Unlike the other fixups, the five category fixups reset their key to 0 rather than null
        /// when the reference is removed. Each uses its own inverse set on Kategorie, numbered 1 to
        /// 5.
        /// </summary>
        protected void FixupKategorie1(Kategorie previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungMitKategorie1SetNotNull))
            {
                previousValue.BuchungMitKategorie1Set.Remove(this);
            }
    
            if (this.Kategorie1 != null)
            {
                this.Kategorie1.BuchungMitKategorie1Set.Add(this);
                if (KategorieID1 != this.Kategorie1.KategorieID)
                {
                    KategorieID1 = this.Kategorie1.KategorieID;
                }
            }
            else if(!_settingFK)
            {
                KategorieID1 = 0;
            }
        }
    
        protected void FixupKategorie2(Kategorie previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungMitKategorie2SetNotNull))
            {
                previousValue.BuchungMitKategorie2Set.Remove(this);
            }
    
            if (this.Kategorie2 != null)
            {
                this.Kategorie2.BuchungMitKategorie2Set.Add(this);
                if (KategorieID2 != this.Kategorie2.KategorieID)
                {
                    KategorieID2 = this.Kategorie2.KategorieID;
                }
            }
            else if(!_settingFK)
            {
                KategorieID2 = 0;
            }
        }
    
        protected void FixupKategorie3(Kategorie previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungMitKategorie3SetNotNull))
            {
                previousValue.BuchungMitKategorie3Set.Remove(this);
            }
    
            if (this.Kategorie3 != null)
            {
                this.Kategorie3.BuchungMitKategorie3Set.Add(this);
                if (KategorieID3 != this.Kategorie3.KategorieID)
                {
                    KategorieID3 = this.Kategorie3.KategorieID;
                }
            }
            else if(!_settingFK)
            {
                KategorieID3 = 0;
            }
        }
    
        protected void FixupKategorie4(Kategorie previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungMitKategorie4SetNotNull))
            {
                previousValue.BuchungMitKategorie4Set.Remove(this);
            }
    
            if (this.Kategorie4 != null)
            {
                this.Kategorie4.BuchungMitKategorie4Set.Add(this);
                if (KategorieID4 != this.Kategorie4.KategorieID)
                {
                    KategorieID4 = this.Kategorie4.KategorieID;
                }
            }
            else if(!_settingFK)
            {
                KategorieID4 = 0;
            }
        }
    
        protected void FixupKategorie5(Kategorie previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungMitKategorie5SetNotNull))
            {
                previousValue.BuchungMitKategorie5Set.Remove(this);
            }
    
            if (this.Kategorie5 != null)
            {
                this.Kategorie5.BuchungMitKategorie5Set.Add(this);
                if (KategorieID5 != this.Kategorie5.KategorieID)
                {
                    KategorieID5 = this.Kategorie5.KategorieID;
                }
            }
            else if(!_settingFK)
            {
                KategorieID5 = 0;
            }
        }
    
        protected void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungSetNotNull))
            {
                previousValue.BuchungSet.Remove(this);
            }
    
            if (this.Kennzeichnung != null)
            {
                this.Kennzeichnung.BuchungSet.Add(this);
                if (KennzeichnungID != this.Kennzeichnung.KennzeichnungID)
                {
                    KennzeichnungID = this.Kennzeichnung.KennzeichnungID;
                }
            }
            else if(!_settingFK)
            {
                KennzeichnungID = null;
            }
        }
    
        /// <summary>
        /// Keeps Konto and KontoID in step through BuchungKontoIDSet, following the same steps as
        /// FixupAdresse.
        /// </summary>
        protected void FixupKonto(Konto previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungKontoIDSetNotNull))
            {
                previousValue.BuchungKontoIDSet.Remove(this);
            }
    
            if (this.Konto != null)
            {
                this.Konto.BuchungKontoIDSet.Add(this);
                if (KontoID != this.Konto.KontoID)
                {
                    KontoID = this.Konto.KontoID;
                }
            }
            else if(!_settingFK)
            {
                KontoID = null;
            }
        }
    
        protected void FixupTermin(Termin previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungSetNotNull))
            {
                previousValue.BuchungSet.Remove(this);
            }
    
            if (this.Termin != null)
            {
                this.Termin.BuchungSet.Add(this);
                if (TerminID != this.Termin.TerminID)
                {
                    TerminID = this.Termin.TerminID;
                }
            }
            else if(!_settingFK)
            {
                TerminID = null;
            }
        }
    
        protected void FixupVertrag(Vertrag previousValue)
        {
            if ((previousValue != null) && (previousValue.BuchungSetNotNull))
            {
                previousValue.BuchungSet.Remove(this);
            }
    
            if (this.Vertrag != null)
            {
                this.Vertrag.BuchungSet.Add(this);
                if (VertragID != this.Vertrag.VertragID)
                {
                    VertragID = this.Vertrag.VertragID;
                }
            }
            else if(!_settingFK)
            {
                VertragID = null;
            }
        }

        /// <summary>
        /// Only the key is synchronized here. The counter-booking has no inverse collection, so no
        /// set on the other booking is added to or removed from.
        /// </summary>
        protected void FixupGegenBuchung(Buchung previousValue)
        {
            if (this.GegenBuchung != null)
            {
                if (GegenBuchungID != this.GegenBuchung.BuchungID)
                {
                    GegenBuchungID = this.GegenBuchung.BuchungID;
                }
            }
            else if (!_settingFK)
            {
                GegenBuchungID = null;
            }
        }
    /// <summary>
    /// Collection handlers mirror set changes onto the child. Added items point back to this
    /// booking. Removed items are cleared only if they still point here, so an item already moved
    /// to another booking keeps its new parent. Events without NewItems or OldItems change nothing.
    /// </summary>
    private void FixupAusgangskorbSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Ausgangskorb item in e.NewItems)
                {
                    item.Buchung = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Ausgangskorb item in e.OldItems)
                {
                    if (ReferenceEquals(item.Buchung, this))
                    {
                        item.Buchung = null;
                    }
                }
            }
        }
    private void FixupCarMaKostenerfassungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (CarMaKostenerfassung item in e.NewItems)
                {
                    item.Buchung = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CarMaKostenerfassung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Buchung, this))
                    {
                        item.Buchung = null;
                    }
                }
            }
        }
    /// <summary>
    /// Split parts are bookings themselves, so adding one here makes this booking its
    /// SplittHauptBuchung, and removing one clears that reference if it still points here.
    /// </summary>
    private void FixupSplittBuchungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.SplittHauptBuchung = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.SplittHauptBuchung, this))
                    {
                        item.SplittHauptBuchung = null;
                    }
                }
            }
        }
    /// <summary>
    /// Same mirroring for DepotOrder children through their Buchung reference.
    /// </summary>
    private void FixupDepotOrderSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DepotOrder item in e.NewItems)
                {
                    item.Buchung = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DepotOrder item in e.OldItems)
                {
                    if (ReferenceEquals(item.Buchung, this))
                    {
                        item.Buchung = null;
                    }
                }
            }
        }
    /// <summary>
    /// Mirrors adds and removes on DokumentZuordnungSet onto each item's Buchung reference. This
    /// handler is attached by both the lazy getter and the preload setter.
    /// </summary>
    private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.Buchung = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Buchung, this))
                    {
                        item.Buchung = null;
                    }
                }
            }
        }
    /// <summary>
    /// Same mirroring for VDAutoBenzin children. The ReferenceEquals check keeps an item that was
    /// reassigned elsewhere from being cleared.
    /// </summary>
    private void FixupVDAutoBenzinSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VDAutoBenzin item in e.NewItems)
                {
                    item.Buchung = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (VDAutoBenzin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Buchung, this))
                    {
                        item.Buchung = null;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fügt die Entität in das Repository ein.
        /// </summary>
        public override void AddToRepository()
        {
            // Without a unit of work, or when no repository is returned, the entity is silently
            // not added.
            if (this.UnitOfWork != null)
            {
                var repository = GetRepository<Buchung>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }


        /// <summary>
        /// Detaches the booking from everything before deletion. The base class runs first, then
        /// each reference is set to null through its property.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            this.Adresse = null;
            this.SplittHauptBuchung = null;
            this.Erinnerung = null;
            this.GegenKonto = null;
            this.Kategorie1 = null;
            this.Kategorie2 = null;
            this.Kategorie3 = null;
            this.Kategorie4 = null;
            this.Kategorie5 = null;
            this.Kennzeichnung = null;
            this.Konto = null;
            this.Termin = null;
            this.Vertrag = null;
            this.GegenBuchung = null;
            // Each set is checked with its NotNull flag so that sets never opened are not loaded
            // only to be emptied. Items are removed from a ToList copy so that the collection is
            // not modified while it is being enumerated. Each removal raises the fixup handler,
            // which clears the child's back-reference.
            if (AusgangskorbSetNotNull)
            {
                foreach (Ausgangskorb item in AusgangskorbSet.ToList())
                {
                    AusgangskorbSet.Remove(item);
                }
            }
            if (CarMaKostenerfassungSetNotNull)
            {
                foreach (CarMaKostenerfassung item in CarMaKostenerfassungSet.ToList())
                {
                    CarMaKostenerfassungSet.Remove(item);
                }
            }
            // Removing the split parts clears their SplittHauptBuchung, so they no longer refer to
            // the deleted main booking.
            if (SplittBuchungSetNotNull)
            {
                foreach (Buchung item in SplittBuchungSet.ToList())
                {
                    SplittBuchungSet.Remove(item);
                }
            }
            if (DepotOrderSetNotNull)
            {
                foreach (DepotOrder item in DepotOrderSet.ToList())
                {
                    DepotOrderSet.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                foreach (DokumentZuordnung item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
            // Last set emptied. VDAutoBenzinSetNotNull is defined in this part and only checks the
            // cached field.
            if (VDAutoBenzinSetNotNull)
            {
                foreach (VDAutoBenzin item in VDAutoBenzinSet.ToList())
                {
                    VDAutoBenzinSet.Remove(item);
                }
            }
        }
    }
    
}
