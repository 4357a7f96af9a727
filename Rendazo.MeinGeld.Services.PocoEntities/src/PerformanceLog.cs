/*
 * Represents one performance log row as a change-tracked entity. Each setter compares the new
 * value with its backing field, and only when they differ does it call BeginEdit before the write
 * and OnPropertyChanged after it. Rows are read from a DbDataReader through column ordinals that
 * are looked up once and kept in static members shared by every instance, until a cleanup entry
 * registered on CleanupList clears them. The ID is assigned lazily through GetNextId for new
 * objects, and the timestamp bytes serve as the row version. CopyTo and loading write the backing
 * fields directly and bypass tracking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class PerformanceLog : PerformanceLogBase, IPerformanceLogPlain
    {
   /// <summary>
   /// CopyTo and InternalLoadDataFromReader write these fields directly. Each paired constant is
   /// the column name used for the ordinal lookup and also the name passed to BeginEdit and
   /// OnPropertyChanged.
   /// </summary>
   private int _performanceLogID;
        public const string CFieldPerformanceLogID = "PerformanceLogID";
        private DateTime? _datum;
        public const string CFieldDatum = "Datum";
        private string _key;
        public const string CFieldKey = "Key";
        private decimal? _seconds;
        public const string CFieldSeconds = "Seconds";
        private byte[] _sSMA_TimeStamp;
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        
        /// <summary>
        /// Reads the field, not the property, so no ID is assigned here. A loaded row always counts
        /// as having an ID, and a new one only once it holds a value above zero: IsNew with 0 gives
        /// false, IsNew with 5 gives true.
        /// </summary>
        public override bool HasId()
        {
            return !this.IsNew || _performanceLogID > 0;
        }

        /// <summary>
        /// Goes through the property, so for a new object without an ID this call assigns one via
        /// GetNextId, unlike HasId.
        /// </summary>
        public override int GetId()
        {
            return PerformanceLogID;
        }

        public virtual int PerformanceLogID
        {
            get
            {
                // Reading has a side effect: a new object holding 0 or less stores GetNextId's
                // result and keeps it, so later reads return the same number. This write raises no
                // BeginEdit and no notification.
                if (_performanceLogID <= 0 && IsNew)
                {
                    _performanceLogID = GetNextId(_performanceLogID);
                }
                return _performanceLogID;
            }
            set
            {
                // An equal value is skipped, so assigning the current ID starts no edit and raises
                // no notification.
                if (_performanceLogID !=  value)
                {
                    BeginEdit<PerformanceLog>(CFieldPerformanceLogID);
                    _performanceLogID = value;
                    OnPropertyChanged(null, CFieldPerformanceLogID);
                }
            }
        }
                
        
        public virtual DateTime? Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                var oldValue = _datum;
                // A stored DateTime.MinValue counts as a change even when the new value is equal,
                // so it is always rewritten and clamped. Otherwise an equal value, including null
                // over null, is skipped.
                if (oldValue == DateTime.MinValue || oldValue != value)
                {
                    BeginEdit<PerformanceLog>(CFieldDatum);
                    // Only non-null values are clamped: below PocoBase.MinPocoDate the minimum is
                    // stored, and above PocoBase.MaxPocoDate the maximum is stored. Null is stored
                    // as null, and BeginEdit has already run with the unclamped value.
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _datum =  value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }
        
        public virtual string Key
        {
            get
            {
                return _key;
            }
            set
            {
                if (_key !=  value)
                {
                    BeginEdit<PerformanceLog>(CFieldKey);
                    _key = value;
                    OnPropertyChanged(null, CFieldKey);
                }
            }
        }
        
        
        public bool SetKeySafe(string newContent)
        {
            return SetKeySafe(newContent, false);
        }


        /// <summary>
        /// Assigns through the Key property, so change tracking applies, and returns false whatever
        /// exceptOnCut is.
        /// </summary>
        public bool SetKeySafe(string newContent, bool exceptOnCut)
        {
            Key = newContent; return false;
        }
        
        public virtual decimal? Seconds
        {
            get
            {
                return _seconds;
            }
            set
            {
                // Nullable comparison: null over null is no change, while null to a number or a
                // number to null is.
                if (_seconds != value)
                {
                    BeginEdit<PerformanceLog>(CFieldSeconds);
                    _seconds =  value;
                    OnPropertyChanged(null, CFieldSeconds);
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
                // Compares array contents rather than references, so a new array holding the same
                // bytes as the current one starts no edit. Null against null also counts as equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<PerformanceLog>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        protected override PocoBase CreatePoco()
        {
            var result = new PerformanceLog();
            return result;
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// Derived from the SSMA_TimeStamp bytes on every call, so it always follows the current
        /// property value.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }


        /// <summary>
        /// Writes through the property setter, so storing a different row version is tracked as an
        /// edit of SSMA_TimeStamp.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// The type test runs before any write, so a null or foreign destination throws
        /// InvalidCastException and is left as it was. Fields are copied raw: the destination runs
        /// no BeginEdit, notification, date clamp or ID assignment, and it shares the same
        /// timestamp array instead of getting its own copy.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var destinationPoco = destination as PerformanceLog;
            if (!(destination is PerformanceLog))
                throw new InvalidCastException();
            destinationPoco._performanceLogID = _performanceLogID;
            destinationPoco._datum = _datum;
            destinationPoco._key = _key;
            destinationPoco._seconds = _seconds;
            destinationPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        //Indexe der Felder für schnelleren Zugriff
        public static int IdxPerformanceLogID { get; private set; }
        public static int IdxDatum { get; private set; }
        public static int IdxKey { get; private set; }
        public static int IdxSeconds { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
 
        /// <summary>
        /// Null until the first load. Null is the signal for InternalLoadDataFromReader to call
        /// InitFieldIdxDict and for InitFieldIdxDict to build the indexes.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; } = null;


        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Builds the indexes once per class: later calls return at once and reuse the first
            // reader's ordinals, so later readers must return the columns in the same positions.
            if (CFieldIdxDict != null) return;
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }
            // The cleanup is registered before the dictionary is built. When it runs it only sets
            // the dictionary back to null, so the next load looks up all ordinals again.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();

            // Each column is found by its name constant and recorded both in its Idx property, for
            // fast loading, and in the dictionary, which GetFieldIdxDict hands to PocoBase.
            IdxPerformanceLogID = reader.GetOrdinal(CFieldPerformanceLogID);
            CFieldIdxDict.Add(CFieldPerformanceLogID, IdxPerformanceLogID);

            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);

            IdxKey = reader.GetOrdinal(CFieldKey);
            CFieldIdxDict.Add(CFieldKey, IdxKey);

            IdxSeconds = reader.GetOrdinal(CFieldSeconds);
            CFieldIdxDict.Add(CFieldSeconds, IdxSeconds);

            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            // Values go straight into the backing fields by reference, so loading starts no edit,
            // raises no notifications and skips the Datum range clamp.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _performanceLogID, IdxPerformanceLogID);
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _key, IdxKey);
            preader.SetValue(ref _seconds, IdxSeconds);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        public override void AddToRepository()
        {
            // Returns silently when there is no unit of work or no repository for PerformanceLog,
            // so the caller gets no sign that the object was not added.
            if (UnitOfWork == null) return;
            var rep = GetRepository<PerformanceLog>();
            if (rep == null) return;
            rep.Add(this);
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
    }
}
