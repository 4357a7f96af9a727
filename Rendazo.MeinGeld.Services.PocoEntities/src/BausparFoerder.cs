/*
 * Keeps one row of the BausparFoerder table in memory, tracks edits to it and keeps it linked to
 * its parent Bauspar. Changed values go through BeginEdit, then the field is written, then
 * OnPropertyChanged is raised; assigning an equal value does nothing. The BausparID key and the
 * Bauspar property keep each other consistent through FixupBauspar and the _settingFK flag, and
 * the parent's BausparFoerders set gains or loses this entry to match. Loading uses static column
 * ordinals taken once from the first reader, and the SSMA_TimeStamp bytes serve as the row
 * version.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// POCO-Klasse der Tabelle BausparFoerder.
    /// </summary>
    public partial class BausparFoerder : BausparFoerderBase, IBausparFoerderPlain
    {
        #region Fields

        /// <summary>
        /// Zero or less on a new object marks a missing id; the BausparFoerderID getter fills it
        /// lazily.
        /// </summary>
        private int _bausparFoerderID;
        private int? _bausparID;
        private int? _posten;
        private DateTime? _jahr;
        private decimal? _wohnPraem;
        private byte[] _sSMA_TimeStamp;

        public const string CFieldBausparFoerderID = "BausparFoerderID";
        public const string CFieldBausparID = "BausparID";
        public const string CFieldPosten = "Posten";
        public const string CFieldJahr = "Jahr";
        public const string CFieldWohnPraem = "WohnPraem";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            // Uses the field, so checking never triggers id assignment; any loaded object counts
            // as having an id.
            return !IsNew || _bausparFoerderID > 0;
        }

        public override int GetId()
        {
            return BausparFoerderID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int BausparFoerderID
        {
            get
            {
                // A new object without a positive id gets one from GetNextId on first read,
                // including through GetId, and then keeps it.
                if (_bausparFoerderID <= 0 && IsNew)
                {
                    _bausparFoerderID = GetNextId(_bausparFoerderID);
                }
                return _bausparFoerderID;
            }
            set
            {
                if (_bausparFoerderID != value)
                {
                    BeginEdit<BausparFoerder>(CFieldBausparFoerderID);
                    _bausparFoerderID = value;
                    OnPropertyChanged(null, CFieldBausparFoerderID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? BausparID
        {
            get { return _bausparID; }
            set
            {
                try
                {
                    // Set for the whole setter so that clearing the parent below does not make
                    // FixupBauspar write BausparID = null back into this setter; reset in finally.
                    _settingFK = true;
                    if (_bausparID != value)
                    {
                        BeginEdit<BausparFoerder>(CFieldBausparID);
                        // Example: the key is 7 and a parent with id 7 is cached, then null is
                        // assigned. The parent's id differs from null, so it is unlinked and drops
                        // this entry from its set, and then the key becomes null.
                        if (Bauspar != null && Bauspar.GetId() != value)
                        {
                            Bauspar = null;
                        }
                        _bausparID = value;
                        OnPropertyChanged(null, CFieldBausparID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Posten
        {
            get { return _posten; }
            set
            {
                if (_posten != value)
                {
                    BeginEdit<BausparFoerder>(CFieldPosten);
                    _posten = value;
                    OnPropertyChanged(null, CFieldPosten);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? Jahr
        {
            get { return _jahr; }
            set
            {
                if (_jahr != value)
                {
                    BeginEdit<BausparFoerder>(CFieldJahr);
                    // Out-of-range dates are stored as the nearest bound, MinPocoDate or
                    // MaxPocoDate; the check for a change runs before this clamp.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _jahr = value;
                    OnPropertyChanged(null, CFieldJahr);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? WohnPraem
        {
            get { return _wohnPraem; }
            set
            {
                if (_wohnPraem != value)
                {
                    BeginEdit<BausparFoerder>(CFieldWohnPraem);
                    _wohnPraem = value;
                    OnPropertyChanged(null, CFieldWohnPraem);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays with equal bytes count as unchanged, so a reloaded timestamp with the
                // same content is not an edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<BausparFoerder>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// Lets FixupBauspar tell that a parent is being cleared from inside the BausparID setter.
        /// </summary>
        private bool _settingFK;

        #region Bauspar
        /// <summary>
        /// Held while the Bauspar setter runs, so the getter then returns the new field value
        /// without reloading it.
        /// </summary>
        private bool lockBauspar;
        private Bauspar _bauspar;

        public virtual Bauspar Bauspar
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupBauspar sees the new value.
                if (!lockBauspar && UnitOfWork != null)
                {
                    // With a unit of work, a missing key clears the cache and a key that differs
                    // from the cached parent's id loads the parent by id; otherwise the field is
                    // returned unchanged.
                    if (!BausparID.HasValue)
                    {
                        _bauspar = null;
                    }
                    else if (_bauspar == null || _bauspar.GetId() != BausparID.Value)
                    {
                        _bauspar = GetRepository<Bauspar>().GetById(BausparID.Value);
                    }
                }
                return _bauspar;
            }
            set
            {
                // The getter resyncs before the by-reference comparison with the new value.
                var currentValue = Bauspar;
                if (currentValue != value)
                {
                    try
                    {
                        lockBauspar = true;
                        BeginEdit<BausparFoerder>(string.Empty);
                        _bauspar = value;
                        FixupBauspar(currentValue);
                        OnPropertyChanged(null, "Bauspar");
                    }
                    finally
                    {
                        lockBauspar = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Bauspar PreloadBauspar
        {
            get { return _bauspar; }
            set { _bauspar = value; }
        }

        private void FixupBauspar(Bauspar previousValue)
        {
            // The old parent's set is changed only when it reports BausparFoerdersNotNull.
            if (previousValue != null && previousValue.BausparFoerdersNotNull)
            {
                previousValue.BausparFoerders.Remove(this);
            }
            if (Bauspar != null)
            {
                // Adds this entry once only; a later call with the same parent finds it already
                // present.
                if (!Bauspar.BausparFoerders.Contains(this))
                {
                    Bauspar.BausparFoerders.Add(this);
                }
                if (BausparID != Bauspar.GetId())
                {
                    // Writes the parent's id into the key. The nested setter sees a matching id
                    // under the lock and leaves the parent in place.
                    BausparID = Bauspar.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Unlinking the parent directly also clears the key, but not when the unlinking
                // came from a key change.
                BausparID = null;
            }
        }
        #endregion Bauspar
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new BausparFoerder();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Forgets the cached parent so that it is looked up again from the restored key.
            _bauspar = null;
        }

        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Uses the property setter, so the new row version goes through edit tracking.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // The Bauspar getter may fetch the parent from the repository here.
            if (Bauspar != null) Bauspar.ResetBausparFoerders();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than BausparFoerder throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Field-level copy with no edit tracking, notification or clamping; the cached parent
            // is not copied, and both objects share the same timestamp array.
            var p = destination as BausparFoerder;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._bausparFoerderID = _bausparFoerderID;
            p._bausparID = _bausparID;
            p._posten = _posten;
            p._jahr = _jahr;
            p._wohnPraem = _wohnPraem;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// One ordinal per column, shared by all instances and filled by InitFieldIdxDict from the
        /// first reader.
        /// </summary>
        public static int IdxBausparFoerderID { get; private set; }
        public static int IdxBausparID { get; private set; }
        public static int IdxPosten { get; private set; }
        public static int IdxJahr { get; private set; }
        public static int IdxWohnPraem { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, the dictionary is reused for every later reader without checking it.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Running the cleanup list nulls the dictionary, so the next load takes the ordinals
            // again.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            IdxBausparFoerderID = reader.GetOrdinal(CFieldBausparFoerderID);
            CFieldIdxDict.Add(CFieldBausparFoerderID, IdxBausparFoerderID);
            IdxBausparID = reader.GetOrdinal(CFieldBausparID);
            CFieldIdxDict.Add(CFieldBausparID, IdxBausparID);
            IdxPosten = reader.GetOrdinal(CFieldPosten);
            CFieldIdxDict.Add(CFieldPosten, IdxPosten);
            IdxJahr = reader.GetOrdinal(CFieldJahr);
            CFieldIdxDict.Add(CFieldJahr, IdxJahr);
            IdxWohnPraem = reader.GetOrdinal(CFieldWohnPraem);
            CFieldIdxDict.Add(CFieldWohnPraem, IdxWohnPraem);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Assigns fields by ref, bypassing the setters: no edit tracking and no change to the
            // cached parent, which the getter resyncs from the loaded key.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _bausparFoerderID, IdxBausparFoerderID);
            preader.SetValue(ref _bausparID, IdxBausparID);
            preader.SetValue(ref _posten, IdxPosten);
            preader.SetValue(ref _jahr, IdxJahr);
            preader.SetValue(ref _wohnPraem, IdxWohnPraem);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Silently skipped when no unit of work or repository is available.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<BausparFoerder>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Unlinks the parents and empties the loaded sets; each removal clears the link on the other side.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // The setter unlinks the parent, removes this entry from its set and nulls BausparID.
            Bauspar = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // Lists the parent only when a key exists; Bauspar may load it from the
                // repository.
                if (BausparID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Bauspar, IsSet = false, Name = "Bauspar", Id = BausparID, IdName = CFieldBausparID });
                }
            }
            return result;
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
        }

        #endregion Methods
    }
    #endregion
}
