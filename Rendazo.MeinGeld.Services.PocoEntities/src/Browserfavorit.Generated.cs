namespace Rendazo.MeinGeld.Services.PocoEntities {
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using System;
    using System.Collections;
    using System.Data.Common;
    using System.Collections.Generic;
    
    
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
    public class Browserfavorit : BrowserfavoritBase, IBrowserfavoritPlain {
        #region Fields
        
        /// <summary>
        /// Backing field
        /// </summary>
        private int _browserfavoritID;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private string _url;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private bool? _favorit;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private string _title;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private byte[] _icon;
        
        /// <summary>
        /// Backing field
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Field name of BrowserfavoritID
        /// </summary>
        public const string CFieldBrowserfavoritID = "BrowserfavoritID";

        /// <summary>
        /// Field name of Url
        /// </summary>
        public const string CFieldUrl = "Url";

        /// <summary>
        /// Field name of Favorit
        /// </summary>
        public const string CFieldFavorit = "Favorit";

        /// <summary>
        /// Field name of Title
        /// </summary>
        public const string CFieldTitle = "Title";

        /// <summary>
        /// Field name of Icon
        /// </summary>
        public const string CFieldIcon = "Icon";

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
            // As with Branche, a loaded record always counts as having an ID; a new one only after
            // a positive ID is assigned.
            return !IsNew || _browserfavoritID > 0;
        }
        
        /// <summary>
        /// Returns the ID (the primary key value).
        /// </summary>
        public override int GetId() {
            return BrowserfavoritID;
        }
        #endregion
        #region Properties
        
        /// <summary>
        /// There are no comments for BrowserfavoritID in the schema.
        /// </summary>
        public virtual int BrowserfavoritID
        {
            get
            {
                // A new bookmark draws its ID from GetNextId on first read; reading the ID
                // therefore changes state.
                if (_browserfavoritID <= 0 && IsNew)
                    _browserfavoritID = GetNextId(_browserfavoritID);
                return _browserfavoritID;
            }
            set
            {
                if (_browserfavoritID != value)
                {
                    BeginEdit<Browserfavorit>(CFieldBrowserfavoritID);
                    _browserfavoritID = value;
                    OnPropertyChanged(null, CFieldBrowserfavoritID);
                }
            }
        }
        
        public virtual string Url
        {
            get
            {
                return _url;
            }
            set
            {
                // Url has no declared maximum length, so no length check runs in this setter.
                if (_url != value)
                {
                    BeginEdit<Browserfavorit>(CFieldUrl);
                    _url = value;
                    OnPropertyChanged(null, CFieldUrl);
                }
            }
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetUrlSafe(string newContent)
        {
            return SetUrlSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetUrlSafe(string newContent, bool exceptOnCut)
        {
            // No cutting is done; the value is passed through unchanged and false is always
            // returned regardless of exceptOnCut.
            Url = newContent;
            return false;
        }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual bool? Favorit
        {
            get
            {
                return _favorit;
            }
            set
            {
                var oldVal = _favorit;
                var newVal = value;
                // Lifted nullable equality: null and null are equal, null and false are not, so a
                // change from null to false is recorded.
                if (!(oldVal == newVal))
                {
                    BeginEdit<Browserfavorit>(CFieldFavorit);
                    _favorit = value;
                    OnPropertyChanged(null, CFieldFavorit);
                }
            }
        }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title != value)
                {
                    BeginEdit<Browserfavorit>(CFieldTitle);
                    _title = value;
                    OnPropertyChanged(null, CFieldTitle);
                }
            }
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetTitleSafe(string newContent)
        {
            return SetTitleSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetTitleSafe(string newContent, bool exceptOnCut)
        {
            // Title is stored unchanged; exceptOnCut has no effect.
            Title = newContent;
            return false;
        }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual byte[] Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                // Icon bytes are compared by content, so reassigning an equal image does not mark
                // the entity edited.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_icon, value))
                {
                    BeginEdit<Browserfavorit>(CFieldIcon);
                    _icon = value;
                    OnPropertyChanged(null, CFieldIcon);
                }
            }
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
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Browserfavorit>(CFieldSSMA_TimeStamp);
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
            return new Browserfavorit();
        }

        /// <summary>
        /// Restores the state of this entity to its original from Upcast copy
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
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
            var destCasted = destination as Browserfavorit;
            // A null or different-typed destination throws before any field is written.
            if (!(destination is Browserfavorit)) { throw new InvalidCastException(); }
            destCasted._browserfavoritID = this._browserfavoritID;
            destCasted._url = this._url;
            destCasted._favorit = this._favorit;
            destCasted._title = this._title;
            // Icon and timestamp arrays are shared by reference with the destination.
            destCasted._icon = this._icon;
            destCasted._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }
        #endregion
        #region IndexDictionary
        /// <summary>
        /// Gets the index of field BrowserfavoritID for the data reader
        /// </summary>
        public static int IdxBrowserfavoritID { get; private set; }

        /// <summary>
        /// Gets the index of field URL for the data reader
        /// </summary>
        public static int IdxUrl { get; private set; }

        /// <summary>
        /// Gets the index of field Favorit for the data reader
        /// </summary>
        public static int IdxFavorit { get; private set; }

        /// <summary>
        /// Gets the index of field Title for the data reader
        /// </summary>
        public static int IdxTitle { get; private set; }

        /// <summary>
        /// Gets the index of field Icon for the data reader
        /// </summary>
        public static int IdxIcon { get; private set; }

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
            // Column ordinals are resolved once per type and reused for every later reader.
            if (CFieldIdxDict != null) return;
            if (reader == null) throw new ArgumentNullException("reader");
            // The cleanup clears the dictionary so a later reader can resolve the ordinals again.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();
            IdxBrowserfavoritID = reader.GetOrdinal(CFieldBrowserfavoritID);
            CFieldIdxDict.Add(CFieldBrowserfavoritID, IdxBrowserfavoritID);
            IdxUrl = reader.GetOrdinal(CFieldUrl);
            CFieldIdxDict.Add(CFieldUrl, IdxUrl);
            IdxFavorit = reader.GetOrdinal(CFieldFavorit);
            CFieldIdxDict.Add(CFieldFavorit, IdxFavorit);
            IdxTitle = reader.GetOrdinal(CFieldTitle);
            CFieldIdxDict.Add(CFieldTitle, IdxTitle);
            IdxIcon = reader.GetOrdinal(CFieldIcon);
            CFieldIdxDict.Add(CFieldIcon, IdxIcon);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Loads the database record directly into this instance without calling setters
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load initialises the ordinals from the current reader.
            if (CFieldIdxDict == null) { InitFieldIdxDict(reader); }
            var rdr = new PocoDataReader(reader);
            // Fields are filled without setters, so loading neither starts an edit nor raises
            // notifications.
            rdr.SetValue(ref _browserfavoritID, IdxBrowserfavoritID);
            rdr.SetValue(ref _url, IdxUrl);
            rdr.SetValue(ref _favorit, IdxFavorit);
            rdr.SetValue(ref _title, IdxTitle);
            rdr.SetValue(ref _icon, IdxIcon);
            rdr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion
        #region IVersionInformation-Implementation

        /// <summary>
        /// Adds the POCO object to the Entity-Repository. 
        /// (Only for POCOs of IVersionInformation)
        /// </summary>
        public override void AddToRepository()
        {
            // Without a unit of work or repository the call does nothing.
            if (UnitOfWork != null)
            {
                IEntityRepository<Browserfavorit> repository = GetRepository<Browserfavorit>();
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
            // BrowserfavoritBase.UpdateNavPropsOnDelete
            base.UpdateNavPropsOnDelete();
        }
        #endregion
    }
}
