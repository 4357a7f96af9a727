/*
 * Holds a document folder's stored column values and moves them between the database reader, the
 * change-tracked properties and copies of the entity. Each property setter acts only when the
 * value really differs: it calls BeginEdit before writing the backing field and OnPropertyChanged
 * after. InternalLoadDataFromReader builds a static map of column ordinals on its first call,
 * shared by every instance. It then writes each column straight into the backing fields, so
 * loading triggers no edit tracking or notification. GetRowVersion and SetRowVersion map the
 * timestamp bytes to and from a ulong.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq.Expressions;
    
    public partial class DokumentOrdner : IDokumentOrdnerPlain
    {
        
        #region private fields
        /// <summary>
        /// These backing fields are also written directly by CopyTo and InternalLoadDataFromReader,
        /// which skip BeginEdit and OnPropertyChanged. Only the property setters track changes.
        /// </summary>
        private int _dokumentOrdnerID;
        private string _name;
        private bool? _systemOrdner;
        private int? _sysFlags;
        private int? _leftID;
        private int? _rightID;
        private int? _parentFolder;
        private string _columnSettings;
        /// <summary>
        /// Compared by content in its setter and converted to and from a ulong for the row version.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        #endregion

        #region public fields
        /// <summary>
        /// The single limit for Name. NameMaxLength hands it to CheckStringLength in the setter,
        /// and SetNameSafe uses it for cutting and in its exception.
        /// </summary>
        public const int CNameMaxLength = 50;
        #endregion

        #region id methods
        public override bool HasId()
        {
            // Reads the field, not the property, so it never triggers GetNextId. Any loaded entity
            // counts as having an id. A new one counts only once the field holds a value above
            // zero. Example: a new folder with field 0 gives false.
            return !this.IsNew || _dokumentOrdnerID > 0;
        }

        public override int GetId()
        {
            // Goes through the DokumentOrdnerID getter. On a new entity whose field is still 0 or
            // less, this calls GetNextId and stores the result, so GetId can change state.
            return this.DokumentOrdnerID;
        }
        #endregion

        #region public properties        
        public virtual int DokumentOrdnerID
        {
            get
            { //DokumentOrdnerID - Unerwünschte Standardbehandlung entfernt.
                // The id is assigned lazily, only for new entities without a positive id. The
                // current field value is passed to GetNextId, and the result is kept for later
                // reads.
                if (_dokumentOrdnerID <= 0 && this.IsNew)
                {
                    _dokumentOrdnerID = this.GetNextId(_dokumentOrdnerID);
                }
                return _dokumentOrdnerID;
            } 
            set
            {
                if (_dokumentOrdnerID != value)
                {
                        // BeginEdit runs while the old value is still in the field, before it is
                        // overwritten.
                        this.BeginEdit<DokumentOrdner>(nameof(DokumentOrdnerID));
                    _dokumentOrdnerID = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(DokumentOrdnerID));
                }
            }
        }
        
        public virtual string Name
        {
            get 
            { //Name - Unerwünschte Standardbehandlung entfernt.
                return _name;
            } 
            set
            {
                if (_name != value)
                {
                        this.BeginEdit<DokumentOrdner>(nameof(Name));
                    // The value is passed by ref, so whatever CheckStringLength leaves in it is
                    // what gets stored. The inequality test above compares the uncut input, so a
                    // too-long text still enters this branch even if its cut form equals the
                    // current name.
                    this.CheckStringLength(this.NameMaxLength, ref value, nameof(this.Name));
                    _name = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(Name));
                }
            }
        }
        
        
        /// <summary>
        /// Erlaubte Länge: 50 Zeichen
        /// </summary>
        /// <value>
        /// Maximal zulässige Länge in Zeichen = 50 Zeichen
        /// </value>
        public int NameMaxLength {
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Setzt den neuen Wert für Name.                
        /// Erlaubte Länge: 50 Zeichen
        /// Bei einem ungültigen Wert wird die Operation abgebrochen und false zurück geliefert. 
        /// Bei zu langem Text wird der Inhalt auf die zulässige Länge gekürzt und true zurück geliefert.
        /// </summary>                
        public bool SetNameSafe(string newContent)
        {
            // With exceptOnCut false this overload never throws for overlong text.
            return this.SetNameSafe(newContent, false);
        }
        
        
        /// <summary>
        /// Setzt den neuen Wert für Name.                
        /// Erlaubte Länge: 50 Zeichen
        /// Bei einem ungültigen Wert wird die Operation abgebrochen und false zurück geliefert. 
        /// Bei zu langem Text wird der Inhalt auf die zulässige Länge gekürzt und true zurück geliefert.
        /// </summary>                
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool toLong;
            // toLong reports whether the input exceeded CNameMaxLength. Result is the text to
            // store.
            string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNameMaxLength, out toLong);

            // Throws only when the text was too long and the caller asked for an exception. In
            // that case Name is left unchanged.
            if (toLong && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(this.Name),
                    MaxLength = CNameMaxLength
                };
            }

            // Assigns through the Name setter, so edit tracking, the length check and change
            // notification still apply. The return value is true exactly when the text had to be
            // cut.
            this.Name = result;
            return toLong;
        }
        
        public virtual bool? SystemOrdner
        {
            get 
            { //SystemOrdner - Unerwünschte Standardbehandlung entfernt.
                return _systemOrdner;
            } 
            set
            {
                //SystemOrdner - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_systemOrdner != value) 
                {
                        this.BeginEdit<DokumentOrdner>(nameof(SystemOrdner));
                    _systemOrdner = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(SystemOrdner));
                }
            }
        }
        
        public virtual int? SysFlags
        {
            get 
            { //SysFlags - Unerwünschte Standardbehandlung entfernt.
                return _sysFlags;
            } 
            set
            {
                //SysFlags - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_sysFlags != value) 
                {
                        this.BeginEdit<DokumentOrdner>(nameof(SysFlags));
                    _sysFlags = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(SysFlags));
                }
            }
        }
        
        public virtual int? LeftID
        {
            get 
            { //LeftID - Unerwünschte Standardbehandlung entfernt.
                return _leftID;
            } 
            set
            {
                //LeftID - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_leftID != value) 
                {
                        this.BeginEdit<DokumentOrdner>(nameof(LeftID));
                    _leftID = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(LeftID));
                }
            }
        }
        
        public virtual int? RightID
        {
            get 
            { //RightID - Unerwünschte Standardbehandlung entfernt.
                return _rightID;
            } 
            set
            {
                //RightID - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_rightID != value) 
                {
                        this.BeginEdit<DokumentOrdner>(nameof(RightID));
                    _rightID = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(RightID));
                }
            }
        }
        
        public virtual int? ParentFolder
        {
            get 
            { //ParentFolder - Unerwünschte Standardbehandlung entfernt.
                return _parentFolder;
            } 
            set
            {
                //ParentFolder - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_parentFolder != value) 
                {
                        this.BeginEdit<DokumentOrdner>(nameof(ParentFolder));
                    _parentFolder = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(ParentFolder));
                }
            }
        }
        
        public virtual string ColumnSettings
        {
            get 
            { //ColumnSettings - Unerwünschte Standardbehandlung entfernt.
                return _columnSettings;
            } 
            set
            {
                //ColumnSettings - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_columnSettings != value) 
                {
                        this.BeginEdit<DokumentOrdner>(nameof(ColumnSettings));
                    _columnSettings = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(ColumnSettings));
                }
            }
        }


        /// <summary>
        /// Setzt den neuen Wert für ColumnSettings.                        
        /// Bei einem ungültigen Wert wird die Operation abgebrochen und false zurück geliefert. 
        /// </summary>                
        public bool SetColumnSettingsSafe(string newContent)
        {
            return this.SetColumnSettingsSafe(newContent, false);
        }
        
        
        /// <summary>
        /// Setzt den neuen Wert für ColumnSettings.                        
        /// Bei einem ungültigen Wert wird die Operation abgebrochen und false zurück geliefert. 
        /// </summary>                
        public bool SetColumnSettingsSafe(string newContent, bool exceptOnCut)
        {
            // ColumnSettings has no length limit here. exceptOnCut is not used, and the method
            // always returns false after assigning through the setter.
            this.ColumnSettings = newContent;

            return false;
        }        
        
        
        public virtual byte[] SSMA_TimeStamp
        {
            get 
            { //SSMA_TimeStamp - Unerwünschte Standardbehandlung entfernt.
                return _sSMA_TimeStamp;
            } 
            // Skips the update when both references are the same (including both null), or when
            // both arrays are non-null with equal content. Example: a new array {1,2} replacing a
            // different array {1,2} changes nothing. Null replacing {1,2} counts as a change.
            set
            {
                //SSMA_TimeStamp - Unerwünschte Standardbehandlung mit C# verglichen.
                if(_sSMA_TimeStamp != value && (this._sSMA_TimeStamp == null || value == null || StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value) == false))
                {
                        this.BeginEdit<DokumentOrdner>(nameof(SSMA_TimeStamp));
                    _sSMA_TimeStamp = value;
                    this.OnPropertyChanged(propertyName: null, fieldName: nameof(SSMA_TimeStamp));
                }
            }
        }
        
        #endregion

        #region public methods
        /// <summary>
        /// Erstellt eine neue Instanz.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            // Returns a fresh, empty DokumentOrdner for the base class to fill.
            return new DokumentOrdner();
        }
                
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Drops the cached DokumentInOrdners collection, so the next access rebuilds it from
            // the repository in the navigation getter.
            _dokumentInOrdners = null;
        }                    
        
        protected override ulong GetRowVersion()
        {
            // Converts the timestamp bytes into the ulong row version that the base class works
            // with.
            return ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Assigns through the property setter, so identical bytes cause no edit. Differing
            // bytes are tracked and notified.
            this.SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }
        
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }
             
        public override void CopyTo(IPocoBase destination)
        {
            DokumentOrdner poco = destination as DokumentOrdner;
            // A null destination also fails the is-check, so null throws InvalidCastException too.
            if (!(destination is DokumentOrdner)) throw new System.InvalidCastException();

            // Copies only the stored columns. The loaded DokumentInOrdners collection and the
            // non-persisted counts and flags of the partial class are not copied. The timestamp
            // array reference is shared with the destination, not duplicated.
            poco._dokumentOrdnerID = _dokumentOrdnerID;
            poco._name = _name;
            poco._systemOrdner = _systemOrdner;
            poco._sysFlags = _sysFlags;
            poco._leftID = _leftID;
            poco._rightID = _rightID;
            poco._parentFolder = _parentFolder;
            poco._columnSettings = _columnSettings;
            poco._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion        
        
        #region public properties for fieldnames and fielddindexes
        /// <summary>
        /// These names must match the reader's column names, because InitFieldIdxDict resolves them
        /// with GetOrdinal.
        /// </summary>
        public const string CFieldDokumentOrdnerID = "DokumentOrdnerID";
        public const string CFieldName = "Name";
        public const string CFieldSystemOrdner = "SystemOrdner";
        public const string CFieldSysFlags = "SysFlags";
        public const string CFieldLeftID = "LeftID";
        public const string CFieldRightID = "RightID";
        public const string CFieldParentFolder = "ParentFolder";
        public const string CFieldColumnSettings = "ColumnSettings";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// Static, so every instance uses the ordinals found in the first reader. They are
        /// meaningful only after InitFieldIdxDict has run.
        /// </summary>
        public static int IdxDokumentOrdnerID { get; private set;}
        public static int IdxName { get; private set;}
        public static int IdxSystemOrdner { get; private set;}
        public static int IdxSysFlags { get; private set;}
        public static int IdxLeftID { get; private set;}
        public static int IdxRightID { get; private set;}
        public static int IdxParentFolder { get; private set;}
        public static int IdxColumnSettings { get; private set;}
        public static int IdxSSMA_TimeStamp { get; private set;}
        
        /// <summary>
        /// Stays null until the first load. GetFieldIdxDict then returns null, as its summary says.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; } = null;

         /// <summary>
         /// is IdxDict not initialized returns null
         /// </summary>
         protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Returns early once the map exists, so initialization happens once per class. The
            // null check on the reader is reached only before that.
            if (CFieldIdxDict != null) return;
            if (reader == null) throw new ArgumentNullException("reader");

            // Adds a cleanup action that sets the map back to null. The next load then builds it
            // again from its reader, overwriting the Idx properties.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();
            // DbDataReader.GetOrdinal throws IndexOutOfRangeException for a missing column. Since
            // the map was assigned just above, it is already non-null at that point, and later
            // calls skip initialization.
            IdxDokumentOrdnerID = reader.GetOrdinal(CFieldDokumentOrdnerID);
            CFieldIdxDict.Add(CFieldDokumentOrdnerID, IdxDokumentOrdnerID);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxSystemOrdner = reader.GetOrdinal(CFieldSystemOrdner);
            CFieldIdxDict.Add(CFieldSystemOrdner, IdxSystemOrdner);
            IdxSysFlags = reader.GetOrdinal(CFieldSysFlags);
            CFieldIdxDict.Add(CFieldSysFlags, IdxSysFlags);
            IdxLeftID = reader.GetOrdinal(CFieldLeftID);
            CFieldIdxDict.Add(CFieldLeftID, IdxLeftID);
            IdxRightID = reader.GetOrdinal(CFieldRightID);
            CFieldIdxDict.Add(CFieldRightID, IdxRightID);
            IdxParentFolder = reader.GetOrdinal(CFieldParentFolder);
            CFieldIdxDict.Add(CFieldParentFolder, IdxParentFolder);
            IdxColumnSettings = reader.GetOrdinal(CFieldColumnSettings);
            CFieldIdxDict.Add(CFieldColumnSettings, IdxColumnSettings);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);

        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Ordinals come from the first reader only, so every later reader must deliver the
            // same column order.
            if (CFieldIdxDict == null) InitFieldIdxDict(reader);
            PocoDataReader pocoReader = new PocoDataReader(reader);
            // Writes straight into the fields by ref. This bypasses the setters, BeginEdit, change
            // notification and the lazy id logic of the DokumentOrdnerID getter.
            pocoReader.SetValue(ref this._dokumentOrdnerID, IdxDokumentOrdnerID);
            pocoReader.SetValue(ref this._name, IdxName);
            pocoReader.SetValue(ref this._systemOrdner, IdxSystemOrdner);
            pocoReader.SetValue(ref this._sysFlags, IdxSysFlags);
            pocoReader.SetValue(ref this._leftID, IdxLeftID);
            pocoReader.SetValue(ref this._rightID, IdxRightID);
            pocoReader.SetValue(ref this._parentFolder, IdxParentFolder);
            pocoReader.SetValue(ref this._columnSettings, IdxColumnSettings);
            pocoReader.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

    }
}
