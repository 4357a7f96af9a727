/*
 * Holds one error report row as a change-tracked entity: each setter that sees a new value calls
 * BeginEdit before storing it and OnPropertyChanged after. Rows are read by
 * InternalLoadDataFromReader, which resolves column ordinals once into static indexes and writes
 * the fields directly, skipping change tracking. The SSMA_TimeStamp bytes carry the row version
 * through GetRowVersion and SetRowVersion. A new report gets its key lazily the first time
 * ReportID is read. It has no navigation properties, so the delete and reset hooks only defer to
 * the base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class ErrorReport : ErrorReportBase, IErrorReportPlain
    {
        #region Members
        #region Top
        /// <summary>
        /// Key backing field; HasId reads it directly, so checking for an id never triggers the
        /// allocation done in the ReportID getter.
        /// </summary>
        private int _reportID;
        private string _trackingID;
        private bool? _loesungVorhanden;
        private DateTime? _datum;
        private int? _vorgang;
        private string _loesung;
        private byte[] _sSMA_TimeStamp;
        #endregion Top

        #region Names
        /// <summary>
        /// These names serve both as change-tracking names and, in InitFieldIdxDict, as the column
        /// names looked up in the reader, so each must match a result-set column.
        /// </summary>
        public const string CFieldReportID = "ReportID";
        public const string CFieldTrackingID = "TrackingID";
        public const string CFieldLoesungVorhanden = "LoesungVorhanden";
        public const string CFieldDatum = "Datum";
        public const string CFieldvorgang = "vorgang";
        public const string CFieldLoesung = "Loesung";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Names
        #endregion Members

        #region IdField

        /// <summary>
        /// True for any entity that is not new, or for a new one whose key is already positive;
        /// e.g. a new report with _reportID 0 gives false.
        /// </summary>
        public override bool HasId() { return IsNew == false || _reportID > 0; }

        public override int GetId()
        {
            return ReportID;
        }

        #endregion IdField

        #region Getter/Setter
        public virtual int ReportID 
        {
            get
            {
                // Reading the key of a new entity with no positive id assigns one from GetNextId
                // and keeps it, so this getter has a side effect, and so does GetId, which reads
                // it.
                if (_reportID <= 0 && IsNew) { _reportID = GetNextId(_reportID); }
                return _reportID;
            }
            set
            {
                // Only a differing value starts an edit and raises the notification; assigning the
                // current key changes nothing.
                if (_reportID != value)
                {
                    BeginEdit<ErrorReport>(CFieldReportID);
                    _reportID = value;
                    OnPropertyChanged(null, CFieldReportID);
                }
            }
        }

        public virtual string TrackingID
        {
            get { return _trackingID; }
            set
            {
                if (_trackingID != value)
                {
                    BeginEdit<ErrorReport>(CFieldTrackingID);
                    _trackingID = value;
                    OnPropertyChanged(null, CFieldTrackingID);
                }
            }
        }

        public bool SetTrackingIDSafe(string newContent)
        {
            return SetTrackingIDSafe(newContent, false);
        }

        /// <summary>
        /// Stores the value unchanged and returns false; TrackingID has no length limit here,
        /// whereas the length-limited SetsCommentSafe returns whether the text was cut.
        /// </summary>
        public bool SetTrackingIDSafe(string newContent, bool exceptOnCut)
        {
            TrackingID = newContent;
            return false;
        }

        public virtual bool? LoesungVorhanden
        {
            get { return _loesungVorhanden; }
            set
            {
                if (_loesungVorhanden != value)
                {
                    BeginEdit<ErrorReport>(CFieldLoesungVorhanden);
                    _loesungVorhanden = value;
                    OnPropertyChanged(null, CFieldLoesungVorhanden);
                }
            }
        }

        public virtual DateTime? Datum
        {
            get { return _datum; }
            set
            {
                // Also runs when the stored date is DateTime.MinValue, even if the new value
                // equals it, so a stored MinValue is replaced and passed through the clamp below.
                if (_datum == DateTime.MinValue || _datum != value)
                {
                    BeginEdit<ErrorReport>(CFieldDatum);
                    if (value != null)
                    {
                        // Non-null dates are clamped into MinPocoDate..MaxPocoDate; e.g. a date
                        // earlier than MinPocoDate is stored as MinPocoDate. Null is stored as is.
                        if (value < MinPocoDate) { value = MinPocoDate; }
                        else if (value > MaxPocoDate) { value = MaxPocoDate; }
                    }

                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        public virtual int? vorgang
        {
            get { return _vorgang; }
            set
            {
                if (_vorgang != value)
                {
                    BeginEdit<ErrorReport>(CFieldvorgang);
                    _vorgang = value;
                    OnPropertyChanged(null, CFieldvorgang);
                }
            }
        }

        public virtual string Loesung
        {
            get { return _loesung; }
            set
            {
                if (_loesung != value)
                {
                    BeginEdit<ErrorReport>(CFieldLoesung);
                    _loesung = value;
                    OnPropertyChanged(null, CFieldLoesung);
                }
            }
        }

        public bool SetLoesungSafe(string newContent)
        {
            return SetLoesungSafe(newContent, false);
        }

        /// <summary>
        /// Works like SetTrackingIDSafe: Loesung has no length limit, so the value is stored as
        /// given and false is returned.
        /// </summary>
        public bool SetLoesungSafe(string newContent, bool exceptOnCut)
        {
            Loesung = newContent;
            return false;
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares array contents, so a new array with the same bytes starts no edit; two
                // nulls also count as equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<ErrorReport>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Getter/Setter

        protected override PocoBase CreatePoco()
        {
            return new ErrorReport();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// The row version round-trips through the timestamp bytes via the base conversion helpers;
        /// SetRowVersion goes through the property setter, so a changed version is change-tracked.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // Any other type throws InvalidCastException, and so does null, because a null
            // destination fails the pattern test.
            if ((destination is ErrorReport destPoco) == false) { throw new InvalidCastException(); }
            // Fields are copied directly, skipping the setters, so the destination records no edit
            // or notification; the timestamp array is shared by reference, not cloned.
            destPoco._reportID = _reportID;
            destPoco._trackingID = _trackingID;
            destPoco._loesungVorhanden = _loesungVorhanden;
            destPoco._datum = _datum;
            destPoco._vorgang = _vorgang;
            destPoco._loesung = _loesung;
            destPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #region DB

        /// <summary>
        /// Column ordinals are static and shared by every ErrorReport, so each reader that loads
        /// this type must return the same column layout.
        /// </summary>
        public static int IdxReportID { get; private set; }
        public static int IdxTrackingID { get; private set; }
        public static int IdxLoesungVorhanden { get; private set; }
        public static int IdxDatum { get; private set; }
        public static int Idxvorgang { get; private set; }
        public static int IdxLoesung { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
        protected override Dictionary<string, int> GetFieldIdxDict() { return CFieldIdxDict; }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built at most once, until the cleanup queued below clears it; the cleanup is queued
            // before any ordinal is read.
            if (CFieldIdxDict != null) { return; }
            if (reader == null) { throw new ArgumentNullException(nameof(reader)); }
            CleanupList.Add(() => { CFieldIdxDict = null; });

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal fails if a column is missing, so the query must return all seven named
            // columns.
            IdxReportID = reader.GetOrdinal(CFieldReportID);
            CFieldIdxDict.Add(CFieldReportID, IdxReportID);
            IdxTrackingID = reader.GetOrdinal(CFieldTrackingID);
            CFieldIdxDict.Add(CFieldTrackingID, IdxTrackingID);
            IdxLoesungVorhanden = reader.GetOrdinal(CFieldLoesungVorhanden);
            CFieldIdxDict.Add(CFieldLoesungVorhanden, IdxLoesungVorhanden);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            Idxvorgang = reader.GetOrdinal(CFieldvorgang);
            CFieldIdxDict.Add(CFieldvorgang, Idxvorgang);
            IdxLoesung = reader.GetOrdinal(CFieldLoesung);
            CFieldIdxDict.Add(CFieldLoesung, IdxLoesung);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Builds the ordinal cache lazily on the first row read.
            if (CFieldIdxDict == null) { InitFieldIdxDict(reader); }
            // Values go straight into the backing fields by ref, so loading starts no edits,
            // raises no notifications and does not apply the Datum clamp.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _reportID, IdxReportID);
            preader.SetValue(ref _trackingID, IdxTrackingID);
            preader.SetValue(ref _loesungVorhanden, IdxLoesungVorhanden);
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _vorgang, Idxvorgang);
            preader.SetValue(ref _loesung, IdxLoesung);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion DB

        #region AddToRepository
        public override void AddToRepository()
        {
            // Without a unit of work, or when no repository comes back, the entity is not added
            // and no error is raised.
            if (UnitOfWork != null)
            {
                var entityRepository = GetRepository<ErrorReport>();
                entityRepository?.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
        #endregion AddToRepository
    }
}
