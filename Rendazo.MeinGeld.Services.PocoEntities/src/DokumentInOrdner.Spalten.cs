/*
 * Links one Dokument to one DokumentOrdner through an own ID, two nullable foreign keys and a
 * row-version byte array. Loading fills the backing fields from a DbDataReader using column
 * ordinals cached once per type. Setters bracket changes with BeginEdit and OnPropertyChanged. The
 * navigation properties load lazily through the unit of work's repositories, and their Fixup
 * methods keep the foreign key and both parents' DokumentInOrdners collections in step with each
 * other. The flags _settingFK, lockDokument and lockDokumentOrdner stop the foreign-key setters,
 * navigation setters and getters from undoing each other's work when they call one another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Helper;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class DokumentInOrdner
    {
        #region IdField

        /// <summary>
        /// Zero or negative while the object is new means no ID has been assigned yet.
        /// </summary>
        private int _dokumentInOrdnerID;

        public virtual int DokumentInOrdnerID
        {
            get
            {
                // Reading the property can change state: a new object with no positive ID gets one
                // from GetNextId on first read.
                if (_dokumentInOrdnerID <= 0 && IsNew)
                    _dokumentInOrdnerID = GetNextId(_dokumentInOrdnerID);
                return _dokumentInOrdnerID;
            }
            set
            {
                // BeginEdit runs before the field changes and OnPropertyChanged after it;
                // assigning the same value does neither.
                if (_dokumentInOrdnerID != value)
                {
                    BeginEdit<DokumentInOrdner>(CFieldDokumentInOrdnerID);
                    _dokumentInOrdnerID = value;
                    OnPropertyChanged(null, CFieldDokumentInOrdnerID);
                }
            }
        }

        public override bool HasId()
        {
            // Reads the field rather than the property, so asking never triggers GetNextId; a new
            // object only counts as having an ID once a positive one is set.
            return !IsNew || _dokumentInOrdnerID > 0;
        }

        public override int GetId()
        {
            // Goes through the property, so for a new object this may assign an ID.
            return DokumentInOrdnerID;
        }

        #endregion IdField

        #region scalar fields

        private int? _dokumentOrdnerID;
        private int? _dokumentID;
        private byte[] _sSMA_TimeStamp;
        /// <summary>
        /// True while either foreign-key setter runs; the Fixup methods check it so that clearing a
        /// navigation property from inside such a setter does not reset the key to null.
        /// </summary>
        private bool _settingFK;
        public const string CFieldDokumentInOrdnerID = "DokumentInOrdnerID";
        public const string CFieldDokumentOrdnerID = "DokumentOrdnerID";
        public const string CFieldDokumentID = "DokumentID";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        public virtual int? DokumentOrdnerID
        {
            get { return _dokumentOrdnerID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_dokumentOrdnerID != value)
                    {
                        BeginEdit<DokumentInOrdner>(CFieldDokumentOrdnerID);
                        // Example: DokumentOrdnerID is set to 5 while the loaded DokumentOrdner
                        // has ID 3. The folder is set to null, FixupDokumentOrdner removes this
                        // object from the old collection and, because _settingFK is true, leaves
                        // the key alone; then the field becomes 5.
                        if (DokumentOrdner != null && DokumentOrdner.DokumentOrdnerID != value)
                        {
                            DokumentOrdner = null;
                        }
                        _dokumentOrdnerID = value;
                        OnPropertyChanged(null, CFieldDokumentOrdnerID);
                    }
                }
                finally
                {
                    // Reset in finally so the flag is cleared even if BeginEdit or the lazy load
                    // throws.
                    _settingFK = false;
                }
            }
        }

        public virtual int? DokumentID
        {
            get { return _dokumentID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_dokumentID != value)
                    {
                        BeginEdit<DokumentInOrdner>(CFieldDokumentID);
                        // Same sequence as for DokumentOrdnerID: a loaded Dokument with a
                        // different ID is dropped before the key changes.
                        if (Dokument != null && Dokument.DokumentID != value)
                        {
                            Dokument = null;
                        }
                        _dokumentID = value;
                        OnPropertyChanged(null, CFieldDokumentID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so assigning an equal copy is not counted as an
                // edit; two nulls count as equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<DokumentInOrdner>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        #endregion scalar fields

        #region ipoco support

        protected override PocoBase CreatePoco()
        {
            return new DokumentInOrdner();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // After the base restore, the cached parents are dropped so the getters fetch the
            // objects matching the restored keys on next access.
            _dokument = null;
            _dokumentOrdner = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is kept as the SSMA_TimeStamp bytes and only converted to and from
            // ulong here.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property, so a changed version is tracked like any other edit.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading the navigation properties here may load the parents from the repository
            // before their collections are reset.
            var navProp1 = Dokument;
            if (navProp1 != null)
                navProp1.ResetDokumentInOrdners();
            var navProp2 = DokumentOrdner;
            if (navProp2 != null)
                navProp2.ResetDokumentInOrdners();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // Copies only the backing fields, bypassing setters, so the destination records no
            // edit, raises no change and keeps its own navigation caches; the timestamp array
            // reference is shared.
            var dest = destination as DokumentInOrdner;
            if (dest == null)
                throw new InvalidCastException();
            dest._dokumentInOrdnerID = _dokumentInOrdnerID;
            dest._dokumentOrdnerID = _dokumentOrdnerID;
            dest._dokumentID = _dokumentID;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion ipoco support

        #region FieldIndexDict

        /// <summary>
        /// Static ordinals shared by every instance, filled from the first reader that loads this
        /// type.
        /// </summary>
        public static int IdxDokumentInOrdnerID { get; private set; }
        public static int IdxDokumentOrdnerID { get; private set; }
        public static int IdxDokumentID { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static Dictionary<String, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<String, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, the first reader's ordinals serve all later readers, so later queries
            // must return the same column layout.
            if (CFieldIdxDict != null)
                return;
            if (reader == null)
                throw new ArgumentNullException("reader");
            // Registers a reset so a later cleanup run forces the ordinals to be read again on the
            // next load.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
    CFieldIdxDict = new Dictionary<String, int>();
            IdxDokumentInOrdnerID = reader.GetOrdinal(CFieldDokumentInOrdnerID);
            CFieldIdxDict.Add(CFieldDokumentInOrdnerID, IdxDokumentInOrdnerID);
            IdxDokumentOrdnerID = reader.GetOrdinal(CFieldDokumentOrdnerID);
            CFieldIdxDict.Add(CFieldDokumentOrdnerID, IdxDokumentOrdnerID);
            IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
            CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion FieldIndexDict

        #region datahandling methods

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);
            // Values go straight into the backing fields, so loading is not tracked as an edit;
            // cached parents stay, and the getters replace them if their IDs no longer match.
            var pocoReader = new PocoDataReader(reader);
            pocoReader.SetValue(ref _dokumentInOrdnerID, IdxDokumentInOrdnerID);
            pocoReader.SetValue(ref _dokumentOrdnerID, IdxDokumentOrdnerID);
            pocoReader.SetValue(ref _dokumentID, IdxDokumentID);
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion datahandling methods

        #region fk props

        /// <summary>
        /// Held true during the setter so that the getter, called from FixupDokument, returns the
        /// newly assigned object instead of reloading by the old key.
        /// </summary>
        private bool lockDokument = false;
        private Dokument _dokument;
        public virtual Dokument Dokument
        {
            get
            {
                if (lockDokument)
                    return _dokument;
                // Loads only with a unit of work and when the cache is empty or stale. Example:
                // DokumentID 7 with a cached Dokument 4 calls GetById(7). Without a unit of work
                // the cache is returned as is.
                if (UnitOfWork != null 
                    && !(_dokument != null && _dokument.DokumentID == DokumentID))
                {
                    if (DokumentID.HasValue)
                        _dokument = GetRepository<Dokument>()
                            .GetById(DokumentID.Value);
                    else
                        _dokument = null;
                }
                return _dokument;
            }
            set
            {
                // Read through the getter, so the old parent may be loaded first; it is compared
                // by reference.
                var oldValue = Dokument;
                if (oldValue != value)
                {
                    try
                    {
                        lockDokument = true;
                        BeginEdit<DokumentInOrdner>(null);
                        _dokument = value;
                        // Runs after the field is set: moves this object between the parents'
                        // collections and syncs DokumentID.
                        FixupDokument(oldValue);
                        OnPropertyChanged(null, "Dokument");
                    }
                    finally
                    {
                        lockDokument = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the cache directly, with no loading, edit tracking or fixup; the getter keeps the
        /// object only while its ID matches DokumentID.
        /// </summary>
        public Dokument PreloadDokument
        { 
            get { return _dokument; } 
            set { _dokument = value; } 
        } 

        private bool lockDokumentOrdner = false;
        private DokumentOrdner _dokumentOrdner;
        public virtual DokumentOrdner DokumentOrdner
        {
            get
            {
                if (lockDokumentOrdner)
                    return _dokumentOrdner;
                // Same lazy-load rule as Dokument, keyed on DokumentOrdnerID.
                if (UnitOfWork != null 
                    && !(_dokumentOrdner != null && _dokumentOrdner.DokumentOrdnerID == DokumentOrdnerID))
                {
                    if (DokumentOrdnerID.HasValue)
                        _dokumentOrdner = GetRepository<DokumentOrdner>()
                            .GetById(DokumentOrdnerID.Value);
                    else
                        _dokumentOrdner = null;
                }
                return _dokumentOrdner;
            }
            set
            {
                var oldValue = DokumentOrdner;
                if (oldValue != value)
                {
                    try
                    {
                        lockDokumentOrdner = true;
                        BeginEdit<DokumentInOrdner>(null);
                        _dokumentOrdner = value;
                        FixupDokumentOrdner(oldValue);
                        OnPropertyChanged(null, "DokumentOrdner");
                    }
                    finally
                    {
                        lockDokumentOrdner = false;
                    }
                }
            }
        }

        public DokumentOrdner PreloadDokumentOrdner
        { 
            get { return _dokumentOrdner; } 
            set { _dokumentOrdner = value; } 
        } 

        protected void FixupDokument(Dokument previousValue)
        {
            // The old collection is touched only if it already exists, so removing never forces it
            // to be created.
            if (previousValue != null && previousValue.DokumentInOrdnersNotNull)
                previousValue.DokumentInOrdners.Remove(this);

            if (Dokument != null)
            {
                Dokument.DokumentInOrdners.Add(this);
                // Re-enters the DokumentID setter. That setter keeps the Dokument because the IDs
                // now match, and its getter returns the cache because lockDokument is set.
                if (DokumentID != Dokument.DokumentID)
                    DokumentID = Dokument.DokumentID;
            }
            else if(!_settingFK)
            {
                // Reached when the navigation property is cleared directly, so the key is cleared
                // with it.
                DokumentID = default(int?);
            }
        }

        protected void FixupDokumentOrdner(DokumentOrdner previousValue)
        {
            if (previousValue != null && previousValue.DokumentInOrdnersNotNull)
                previousValue.DokumentInOrdners.Remove(this);

            if (DokumentOrdner != null)
            {
                // Adds this object to the new folder's collection before copying the folder's ID
                // into the key.
                DokumentOrdner.DokumentInOrdners.Add(this);
                if (DokumentOrdnerID != DokumentOrdner.DokumentOrdnerID)
                    DokumentOrdnerID = DokumentOrdner.DokumentOrdnerID;
            }
            else if(!_settingFK)
            {
                DokumentOrdnerID = default(int?);
            }
        }
        #endregion fk props

        public override void AddToRepository()
        {
            // Without a unit of work nothing is added.
            if (UnitOfWork != null)
            {
                var navRepository = GetRepository<DokumentInOrdner>();
                if (navRepository != null)
                    navRepository.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            // Clearing both navigation properties runs the fixups, which remove this object from
            // the parents' collections and set both keys to null.
            base.UpdateNavPropsOnDelete();
            Dokument = null;
            DokumentOrdner = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Only parent links are produced, and only for keys that have a value; reading
            // Dokument or DokumentOrdner for Entity may load the object.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (DokumentID.HasValue)
                {
                    result.Add(new LinkedEntity()
                    {
                        Entity = Dokument,
                        IsSet = false,
                        Name = "Dokument",
                        Id = DokumentID,
                        IdName = CFieldDokumentID
                    });
                }
                if (DokumentOrdnerID.HasValue)
                {
                    result.Add(new LinkedEntity()
                    {
                        Entity = DokumentOrdner,
                        IsSet = false,
                        Name = "DokumentOrdner",
                        Id = DokumentOrdnerID,
                        IdName = CFieldDokumentOrdnerID
                    });
                }
            }
            return result;
        }

    }
}
