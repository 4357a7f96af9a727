namespace Rendazo.MeinGeld.Services.PocoEntities {
    using Utils = Rendazo.Utils.Classes.Utils;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using System;
    using System.Linq;
    using System.Collections;
    using System.Data.Common;
    using System.Collections.Generic;
    using Rendazo.Utils.Classes;
    
    
    /// <summary>
    /// Data Entity
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    /// <item> Written:
    ///      <list type="bullet">
    ///         <item>2021-03-06 22:59:25 - .NET Framework 4.7.2</item>
    ///      </list>
    ///      </item>
    /// <item> Last modified:
    ///      <list type="bullet">
    ///         <item>2021-03-06 22:59:25 - .NET Framework 4.7.2</item>
    ///      </list>
    ///      </item>
    /// </list>
    /// </remarks>
    public class Branche : BrancheBase, IBranchePlain {
        #region Fields
        
        /// <summary>
        /// Backing field
        /// </summary>
        private int _brancheID;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private string _kuerzel;
        
        /// <summary>
        /// StringPropertyLength for Kuerzel
        /// </summary>
        public const int CKuerzelMaxLength = 3;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private string _name;
        
        /// <summary>
        /// StringPropertyLength for Name
        /// </summary>
        public const int CNameMaxLength = 30;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Field name of BrancheID
        /// </summary>
        public const string CFieldBrancheID = "BrancheID";

        /// <summary>
        /// Field name of Kuerzel
        /// </summary>
        public const string CFieldKuerzel = "Kuerzel";

        /// <summary>
        /// Field name of Name
        /// </summary>
        public const string CFieldName = "Name";

        /// <summary>
        /// Field name of SSMA_TimeStamp
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion
        #region Methods
        
        /// <summary>
        /// Indicates whether an ID has been set
        /// </summary>
        public override bool HasId() {
            // An entity loaded from the database counts as having an ID even if the value is zero;
            // a new one only once a positive ID has been assigned.
            return !IsNew || _brancheID > 0;
        }
        
        /// <summary>
        /// Returns the ID (the primary key value).
        /// </summary>
        public override int GetId() {
            // Goes through the property getter, so calling this on a new entity without an ID
            // assigns one from GetNextId as a side effect.
            return BrancheID;
        }
        #endregion
        #region Properties
        
        /// <summary>
        /// There are no comments for BrancheID in the schema.
        /// </summary>
        public virtual int BrancheID
        {
            get
            {
                // A new entity gets its ID lazily on first read; an entity loaded from the
                // database keeps whatever the reader supplied, including zero or negative values.
                if (_brancheID <= 0 && IsNew)
                    _brancheID = GetNextId(_brancheID);
                return _brancheID;
            }
            set
            {
                // Equal values skip BeginEdit and OnPropertyChanged, so assigning the same ID
                // neither marks the entity as changed nor raises a notification.
                if (_brancheID != value)
                {
                    // BeginEdit runs before the field changes, so any snapshot it takes still
                    // holds the old value.
                    BeginEdit<Branche>(CFieldBrancheID);
                    _brancheID = value;
                    OnPropertyChanged(null, CFieldBrancheID);
                }
            }
        }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual string Kuerzel
        {
            get
            {
                return _kuerzel;
            }
            set
            {
                // Only a real change starts an edit; equal strings, including null to null, are
                // ignored.
                if (_kuerzel != value)
                {
                    BeginEdit<Branche>(CFieldKuerzel);
                    // The length check runs after BeginEdit and before the store; value is passed
                    // by ref, so CheckStringLength may replace it (for example with a shortened
                    // text) before it is kept.
                    CheckStringLength(KuerzelMaxLength, ref value, CFieldKuerzel);
                    _kuerzel = value;
                    OnPropertyChanged(null, CFieldKuerzel);
                }
            }
        }
        
        /// <summary>
        /// Returns CKuerzelMaxLength of this property
        /// </summary>
        public int KuerzelMaxLength { get { return CKuerzelMaxLength; } }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetKuerzelSafe(string newContent)
        {
            return SetKuerzelSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetKuerzelSafe(string newContent, bool exceptOnCut)
        {
            bool hasCutted;
            // Cutting to CKuerzelMaxLength happens here, before the setter, so a four-character
            // input keeps its first three characters and hasCutted comes back true.
            var res = Utils.CutStringToLength(newContent, CKuerzelMaxLength, out hasCutted);
            // The non-short-circuit & is harmless because both operands are plain booleans; the
            // throw happens before Kuerzel is assigned, so the property keeps its old value.
            if (hasCutted & exceptOnCut) { throw new StringPropertyToLongException() { PropertyName = CFieldKuerzel, MaxLength = CKuerzelMaxLength }; }
            Kuerzel = res;
            // True means the stored text is shorter than the input, not that the call failed.
            return hasCutted;
        }
        /// <summary>
        /// Kurze Identifikation
        /// </summary>
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    BeginEdit<Branche>(CFieldName);
                    // Same order as Kuerzel: snapshot first, then length check against
                    // NameMaxLength (30), then store.
                    CheckStringLength(NameMaxLength, ref value, CFieldName);
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }
        
        /// <summary>
        /// Returns CNameMaxLength of this property
        /// </summary>
        public int NameMaxLength { get { return CNameMaxLength; } }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool hasCutted;
            // A 35-character name is stored as its first 30 characters and true is returned unless
            // exceptOnCut is set.
            var res = Utils.CutStringToLength(newContent, CNameMaxLength, out hasCutted);
            if (hasCutted & exceptOnCut) { throw new StringPropertyToLongException() { PropertyName = CFieldName, MaxLength = CNameMaxLength }; }
            Name = res;
            return hasCutted;
        }

        /// <summary>
        /// Timestamp des MS-SQL-Servers
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Byte arrays are compared by content, not by reference, so assigning a new array
                // with the same bytes does not count as an edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Branche>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion
        #region IPOCOBase-Implementation

        /// <summary>
        /// Factory Method (creates a new instance of the business object)
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Branche();
        }

        /// <summary>
        /// Restores the state of this entity to its original from Upcast copy
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached Wertpapiers set is dropped after the restore so the next access rebuilds
            // it instead of showing links from the abandoned state.
            _wertpapiers = null;
        }

        /// <summary>
        /// Getter for the row version
        /// </summary>
        protected override ulong GetRowVersion() { return ConvertByteArrayToUInt64(SSMA_TimeStamp); }

        /// <summary>
        /// Setter for the row version
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion) { SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion); }

        /// <summary>
        /// Resets pointer to dependend Sets. If new instances are requested, they will be renewed or will query the database again
        /// ResetDependendSets will be called after a SaveChanges was made
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }
        #endregion
        #region Copy
        /// <summary>
        /// Copies all properties from one instance to another
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var destCasted = destination as Branche;
            // The type check follows the as-cast, so a wrong or null destination throws
            // InvalidCastException before any field is written.
            if (!(destination is Branche)) { throw new InvalidCastException(); }
            // Backing fields are written directly, so the copy raises no change notifications,
            // records no edit and skips the length checks.
            destCasted._brancheID = this._brancheID;
            destCasted._kuerzel = this._kuerzel;
            destCasted._name = this._name;
            // The timestamp array is shared by reference, not duplicated.
            destCasted._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }
        #endregion
        #region IndexDictionary
        /// <summary>
        /// Gets the index of field BrancheID for the data reader
        /// </summary>
        public static int IdxBrancheID { get; private set; }

        /// <summary>
        /// Gets the index of field Kuerzel for the data reader
        /// </summary>
        public static int IdxKuerzel { get; private set; }

        /// <summary>
        /// Gets the index of field Name for the data reader
        /// </summary>
        public static int IdxName { get; private set; }

        /// <summary>
        /// Gets the index of field SSMA_TimeStamp for the data reader
        /// </summary>
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Static Field Dictionary for FieldNames
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Gets the field - index dictonary for this instance
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Gets the field - index dictonary for a new instance
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The ordinals are static and resolved once per type from the first reader; later
            // readers must return the columns in the same positions.
            if (CFieldIdxDict != null) return;
            if (reader == null) throw new ArgumentNullException("reader");
            // Registers a cleanup that clears the dictionary so the ordinals can be resolved again
            // from a new reader.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if a column is missing from the result set, leaving the dictionary
            // partly filled.
            IdxBrancheID = reader.GetOrdinal(CFieldBrancheID);
            CFieldIdxDict.Add(CFieldBrancheID, IdxBrancheID);
            IdxKuerzel = reader.GetOrdinal(CFieldKuerzel);
            CFieldIdxDict.Add(CFieldKuerzel, IdxKuerzel);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Loads the database record directly into this instance without calling setters
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Lazy initialisation lets the first load resolve the column ordinals from its own
            // reader.
            if (CFieldIdxDict == null) { InitFieldIdxDict(reader); }
            var rdr = new PocoDataReader(reader);
            // Values go straight into backing fields, so loading never marks the entity as edited
            // or raises property changes.
            rdr.SetValue(ref _brancheID, IdxBrancheID);
            rdr.SetValue(ref _kuerzel, IdxKuerzel);
            rdr.SetValue(ref _name, IdxName);
            rdr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion
        #region Sets
        
        /// <summary>
        /// Wertpapiere dieser Branche
        /// </summary>
        private FixupCollection<Wertpapier> _wertpapiers;

        /// <summary>
        /// Resets the Set back to empty. 
        /// If the Set is requested again, the set will be rebuild or requested from the database.
        /// </summary>
        public void ResetWertpapiers()
        {
            // The next access of Wertpapiers rebuilds the set from the repository.
            _wertpapiers = null;
        }

        /// <summary>
        /// Checks if the Set is already initialized and requests from the database. 
        /// If the Set is null, the set will be created on first request with CreateWertpapierSet or Wertpapiers
        /// </summary>
        public bool WertpapiersNotNull { get { return _wertpapiers != null; } }
        
        /// <summary>
        /// Wertpapiere dieser Branche
        /// </summary>
        public virtual FixupCollection<Wertpapier> Wertpapiers
        {
            get
            {
                if (_wertpapiers == null)
                {
                    var set = new FixupCollection<Wertpapier>();
                    if (UnitOfWork != null)
                    {
                        var repo = GetRepository<Wertpapier>();
                        // A persisted or ID-bearing Branche is matched by foreign key; a new one
                        // without an ID is matched by object reference with a zero key.
                        if (HasId())
                        {
                        	var thisId = GetId();
                            var lst = repo.Where(item => item.BrancheID == thisId).ToList();
                            // The loaded items are fed into the set before the CollectionChanged
                            // handler is attached, so loading does not trigger FixupWertpapiers.
                            set.Load(lst, true, true, lst.Count);
                        }
                        else
                        {
                            var lst = repo.Where(item => item.BrancheID == 0 && item.Branche == this).ToList();
                            set.Load(lst, true, true, lst.Count);
                        }
                    }
                    set.CollectionChanged += FixupWertpapiers;
                    _wertpapiers = set;
                }
                return _wertpapiers;
            }
        }
        
        /// <summary>
        /// Preload Wertpapiere dieser Branche
        /// </summary>
        private void PreloadWertpapiers(List<Wertpapier> liste)
        {
            var set = new FixupCollection<Wertpapier>();
            // Unlike the lazy getter, the preload passes false as the second Load argument.
            set.Load(liste, false, true, liste.Count);
            set.CollectionChanged += FixupWertpapiers;
            _wertpapiers = set;
        }

        /// <summary>
        /// Preload SetNavigationProperty Wertpapiers for Branche
        /// </summary>
        public static int PreloadWertpapiers(IUnitOfWork unitOfWork)
        {
            // The key type is int? because Wertpapier.BrancheID is nullable; details with a null
            // key are filtered out by DetailMasterKeyNotNull.
            var preloader = new PreloadDataAndNavProps<Branche, Wertpapier, int?>();
            preloader.UnitOfWork = unitOfWork;
            preloader.NameMaster = "Branche";
            preloader.NameDetail = "Wertpapier";
            preloader.NameOfSet = "Wertpapiers";
            preloader.DetailMasterKey = (detail) => detail.BrancheID;
            preloader.EqualFunc = (master, detail) => master.GetId() == detail.BrancheID;
            // EqualFunc and GreaterFunc compare master and detail keys, which suggests the
            // preloader walks both lists in key order.
            preloader.GreaterFunc = (master, detail) => master.GetId() > detail.BrancheID;
            preloader.DetailMasterKeyNotNull = (detail) => detail.BrancheID != null;
            // Links are set through PreloadBranche and PreloadWertpapiers rather than the public
            // properties, so preloading raises no fixup events.
            preloader.SetNavPropFunc = (master, detail) => detail.PreloadBranche = master;
            preloader.SetNavPropSetFunc = (master, details) => master.PreloadWertpapiers(details);
            return preloader.PreloadNavigationProperties();
        }

        /// <summary>
        /// Preload DataAndNavigationSets for Branche
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Wertpapiers
            PreloadWertpapiers(unitOfWork);
        }

        /// <summary>
        /// Keeps the Wertpapier-to-Branche back reference in step with this set: added items point
        /// here, removed items are unlinked.
        /// </summary>
        private void FixupWertpapiers(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Wertpapier item in e.NewItems)
                {
                    item.Branche = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Wertpapier item in e.OldItems)
                {
                    // Do not unfix if it's property was already changed
                    if (item.Branche == this)
                        item.Branche = null;
                }
            }
        }
        #endregion
        #region IVersionInformation-Implementation

        /// <summary>
        /// Adds the POCO object to the Entity-Repository. 
        /// (Only for POCOs of IVersionInformation)
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                IEntityRepository<Branche> repository = GetRepository<Branche>();
                if (repository != null) { repository.Add(this); }
            }
        }
        #endregion
        #region LinkedEntities
        /// <summary>
        /// Updates all NavigationProperties that are connected with the primary key to zero in case the POCO will be deleted
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // BrancheBase.UpdateNavPropsOnDelete
            base.UpdateNavPropsOnDelete();
            // Set Branche Wertpapiers
            if (WertpapiersNotNull)
            {
                // A copy via ToList is iterated because removing from the live set while
                // enumerating it would throw; each removal clears the item's Branche through
                // FixupWertpapiers.
                foreach (var entity in Wertpapiers.ToList())
                {
                    Wertpapiers.Remove(entity);
                }
            }
        }
        
        // Returns an enumeratable linked Entities. Entities are linked if they will be cascaded on Add, Delete and/or Save
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // With skipNullSets false, reading Wertpapiers forces the set to load (possibly
                // from the database) just to list it.
                if (_wertpapiers != null || !skipNullSets)
                {
                    foreach (var entity in Wertpapiers)
                    {
                        result.Add(new LinkedEntity() { Entity = entity, IsSet = true, Name = "Wertpapiers" });
                    }
                }
            }
            return result;
        }
        
        #endregion
    }
}
