// ReSharper disable All

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Represents the "KeywordVertragstyp" class.
    ///
    /// The base class of this class can be used in project code so that customizations of this
    /// class are not affected by a re-creation of the Poco classes
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class KeywordVertragstyp : KeywordVertragstypBase, IKeywordVertragstypPlain
    {
        #region constructors
        public KeywordVertragstyp()
               {}
        #endregion

        #region fields
        // the fields that match the table field names
        private int _keywordVertragstypID;
        private int? _keywordID;
        private int? _vertragstypID;
        private int? _sysFlags;
        private byte[] _sSMA_TimeStamp;
        private bool _settingFK;
        #endregion

        #region field names
        public const string CFieldKeywordVertragstypID = "KeywordVertragstypID";
        public const string CFieldKeywordID = "KeywordID";
        public const string CFieldVertragstypID = "VertragstypID";
        public const string CFieldSysFlags = "SysFlags";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
         #endregion

        #region poco data reader class field handling
        /// <summary>
        /// Index of column "KeywordVertragstypID"
        /// </summary>
        public static int IdxKeywordVertragstypID { get; private set; }

        /// <summary>
        /// Index of column "KeywordID"
        /// </summary>
        public static int IdxKeywordID { get; private set; }

        /// <summary>
        /// Index of column "VertragstypID"
        /// </summary>
        public static int IdxVertragstypID { get; private set; }

        /// <summary>
        /// Index of column "SysFlags"
        /// </summary>
        public static int IdxSysFlags { get; private set; }

        /// <summary>
        /// Index of column "SSMA_TimeStamp"
        /// </summary>
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Dictionary that maps the table's field name to its index in the select statement built
        /// up by the KeywordVertragstypDao class
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
         #endregion

        #region Field properties

        /// <summary>
        /// [Primary Key]
        /// Basic property: KeywordVertragstypID
        /// </summary>
        public virtual int KeywordVertragstypID
        {
            // Reading the key of a new row with no key assigns one on first access, so merely
            // reading it fixes the id.
            get
            {
                // if the field value is not supplied and we have an insert
                // command then supply a new int value
                if (_keywordVertragstypID <= 0 && IsNew)
                {
                    _keywordVertragstypID = GetNextId(_keywordVertragstypID);
                }

                return _keywordVertragstypID;
            }
            set
            {
                if (_keywordVertragstypID != value)
                {
                    BeginEdit<KeywordVertragstyp>(CFieldKeywordVertragstypID);
                    _keywordVertragstypID = value;
                    OnPropertyChanged(null, CFieldKeywordVertragstypID);
                }
            }
        }

        /// <summary>
        /// (reference) Basic property: KeywordID
        /// </summary>
        public virtual int? KeywordID
        {
            get
            {
                return _keywordID;
            }
            set
            {
                // The try/finally clears _settingFK even if BeginEdit or the navigation setter
                // throws, so later fixups do not skip nulling the key.
                try
                {
                    _settingFK = true;
                    if (_keywordID != value)
                    {
                        BeginEdit<KeywordVertragstyp>(CFieldKeywordID);
                        // A cached Keyword with a different id is dropped first; its setter's
                        // fixup removes this row from that Keyword's collection but leaves the key
                        // alone because _settingFK is true.
                        if (Keyword != null && Keyword.KeywordID != value)
                        {
                            Keyword = null;
                        }

                        _keywordID = value;
                        OnPropertyChanged(null, CFieldKeywordID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// (reference) Basic property: VertragstypID
        /// </summary>
        public virtual int? VertragstypID
        {
            get
            {
                return _vertragstypID;
            }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_vertragstypID != value)
                    {
                        BeginEdit<KeywordVertragstyp>(CFieldVertragstypID);
                        // A cached Vertragstyp with a different id is dropped first; its setter's
                        // fixup removes this row from that Vertragstyp's collection but leaves the
                        // key alone because _settingFK is true.
                        if (Vertragstyp != null && Vertragstyp.VertragstypID != value)
                        {
                            Vertragstyp = null;
                        }

                        _vertragstypID = value;
                        OnPropertyChanged(null, CFieldVertragstypID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual int? SysFlags
        {
            get
            {
                return _sysFlags;
            }
            set
            {
                if (_sysFlags != value)
                {
                    BeginEdit<KeywordVertragstyp>(CFieldSysFlags);
                    _sysFlags = value;
                    OnPropertyChanged(null, CFieldSysFlags);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Arrays are compared by content, so assigning an equal timestamp copy does not
                // start an edit or raise a change.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<KeywordVertragstyp>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        #endregion

        #region methods

        public override bool HasId()
        {
            // A loaded row always has an id; a new row has one only once a positive key is set,
            // and this check reads the field so it does not trigger id generation.
            return !IsNew || _keywordVertragstypID > 0;
        }

        public override int GetId()
        {
            return KeywordVertragstypID;
        }

        //Creates a new Poco instance
        protected override PocoBase CreatePoco()
        {
            return new KeywordVertragstyp();
        }

        /// <summary>
        /// Navigation caches are cleared after the field state is restored, so the next access
        /// reloads them to match the restored keys.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();

            // reset references
            _vertragstyp = null;
            _keyword = null;
        }

        /// <summary>
        /// The row version is the timestamp bytes turned into a number, so concurrency checks
        /// depend on this column being loaded.
        /// </summary>
        protected override UInt64 GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }
        /// <summary>
        /// calls ResetDependendSets() on all navigation entities or collections
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            Vertragstyp?.ResetKeywordVertragstyps();
            Keyword?.ResetKeywordVertragstyps();
        }

        /// <summary>
        /// Copies the data of <c>this</c> instance to <paramref name="destination"/>
        /// </summary>
        /// <param name="destination">The target object instance of which to modify the data</param>
        public override void CopyTo(IPocoBase destination)
        {
            // Only the column fields are copied; cached navigation objects stay as they were on
            // the destination, and the timestamp array is shared, not duplicated.
            var lDestination = destination as KeywordVertragstyp;
            if (lDestination == null)
            {
                throw new InvalidCastException();
            }

            lDestination._keywordVertragstypID = _keywordVertragstypID;
            lDestination._keywordID = _keywordID;
            lDestination._vertragstypID = _vertragstypID;
            lDestination._sysFlags = _sysFlags;
            lDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Returns the dictionary to be used to map a field name to an index
        /// </summary>
        /// <returns>the dictionary to use</returns>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Initializes the field to index of select list mapping dictionary
        /// </summary>
        /// <param name="reader">a reader pointing to the result of the select statement issued for a KeywordVertragstyp instance</param>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The index map is static and built once per type from the first reader; every later
            // select must return these columns in the same order.
            if (CFieldIdxDict != null)
            {
                return;
            }

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset so a shared cleanup can force the map to be rebuilt against a new
            // select layout.
            PocoBase.CleanupList.Add(() => CFieldIdxDict = null);
            CFieldIdxDict = new Dictionary<string, int>();
      
            // GetOrdinal throws if a column is missing from the select, so a missing column fails
            // here rather than loading wrong data.
            IdxKeywordVertragstypID = reader.GetOrdinal(CFieldKeywordVertragstypID);
            CFieldIdxDict.Add(CFieldKeywordVertragstypID, IdxKeywordVertragstypID);
            
            IdxKeywordID = reader.GetOrdinal(CFieldKeywordID);
            CFieldIdxDict.Add(CFieldKeywordID, IdxKeywordID);
            
            IdxVertragstypID = reader.GetOrdinal(CFieldVertragstypID);
            CFieldIdxDict.Add(CFieldVertragstypID, IdxVertragstypID);
            
            IdxSysFlags = reader.GetOrdinal(CFieldSysFlags);
            CFieldIdxDict.Add(CFieldSysFlags, IdxSysFlags);
            
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
               }

        /// <summary>
        /// Initializes the field values of this instance from the passed in reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Fields are written directly, bypassing the setters, so loading a row starts no edit,
            // raises no change and fires no fixup.
            PocoDataReader lPocoReader = new PocoDataReader(reader);

            lPocoReader.SetValue(ref _keywordVertragstypID, IdxKeywordVertragstypID);
            lPocoReader.SetValue(ref _keywordID, IdxKeywordID);
            lPocoReader.SetValue(ref _vertragstypID, IdxVertragstypID);
            lPocoReader.SetValue(ref _sysFlags, IdxSysFlags);
            lPocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion
    }
}
