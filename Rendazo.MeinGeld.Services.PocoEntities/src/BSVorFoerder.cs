/*
 * Keeps one row of the BSVorFoerder table in memory, tracks edits to it and keeps it linked to its
 * parent BSVor. Each scalar setter does nothing when the value is unchanged; otherwise it calls
 * BeginEdit before writing the field and OnPropertyChanged after it. The HypothID key and the
 * BSVor property keep each other in step: assigning a parent writes the key through FixupBSVor,
 * and changing the key drops a cached parent whose id no longer matches. Rows are read from a
 * DbDataReader by column ordinals that are looked up once per type and then shared by all
 * instances, and the SSMA_TimeStamp bytes serve as the row version.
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
    /// POCO-Klasse der Tabelle BSVorFoerder.
    /// </summary>
    public partial class BSVorFoerder : BSVorFoerderBase, IBSVorFoerderPlain
    {
        #region Fields

        /// <summary>
        /// Zero or less on a new object means no id has been assigned yet; the HypoFoerderID getter
        /// then asks GetNextId for one.
        /// </summary>
        private int _hypoFoerderID;
        private int? _hypothID;
        private int? _posten;
        private DateTime? _jahr;
        private decimal? _wohnPraem;
        /// <summary>
        /// Shared limit for the sComment setter, sCommentMaxLength and both SetsCommentSafe
        /// overloads.
        /// </summary>
        public const int CsCommentMaxLength = 255;
        private string _sComment;
        private byte[] _sSMA_TimeStamp;

        public const string CFieldHypoFoerderID = "HypoFoerderID";
        public const string CFieldHypothID = "HypothID";
        public const string CFieldPosten = "Posten";
        public const string CFieldJahr = "Jahr";
        public const string CFieldWohnPraem = "WohnPraem";
        public const string CFieldsComment = "sComment";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            // Reads the field, not the property, so asking whether an id exists never assigns one.
            // A loaded object always counts as having an id; a new one does only once a positive
            // id is stored.
            return !IsNew || _hypoFoerderID > 0;
        }

        public override int GetId()
        {
            return HypoFoerderID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int HypoFoerderID
        {
            get
            {
                // Lazy assignment: the first read of the id on a new object without a positive id,
                // including through GetId, stores the value from GetNextId, and later reads return
                // that same value.
                if (_hypoFoerderID <= 0 && IsNew)
                {
                    _hypoFoerderID = GetNextId(_hypoFoerderID);
                }
                return _hypoFoerderID;
            }
            set
            {
                if (_hypoFoerderID != value)
                {
                    BeginEdit<BSVorFoerder>(CFieldHypoFoerderID);
                    _hypoFoerderID = value;
                    OnPropertyChanged(null, CFieldHypoFoerderID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? HypothID
        {
            get { return _hypothID; }
            set
            {
                try
                {
                    // Stays true for the whole setter, so the nested BSVor = null below reaches
                    // FixupBSVor with the flag set and does not write HypothID = null back into
                    // this setter; finally clears it even if BeginEdit or the fixup throws.
                    _settingFK = true;
                    if (_hypothID != value)
                    {
                        BeginEdit<BSVorFoerder>(CFieldHypothID);
                        // Example: the key is 3 and the parent with id 3 is cached, then HypothID
                        // = 5 is set. The parent's id differs, so it is unlinked and loses this
                        // entry from its set; the flag keeps the key from being nulled, and then 5
                        // is stored. A null value also differs from any parent id, so it unlinks
                        // the parent as well.
                        if (BSVor != null && BSVor.GetId() != value)
                        {
                            BSVor = null;
                        }
                        _hypothID = value;
                        OnPropertyChanged(null, CFieldHypothID);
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
                    BeginEdit<BSVorFoerder>(CFieldPosten);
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
                    BeginEdit<BSVorFoerder>(CFieldJahr);
                    // Dates are clamped to the MinPocoDate..MaxPocoDate range. The comparison with
                    // the old value above runs on the unclamped value.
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
                    BeginEdit<BSVorFoerder>(CFieldWohnPraem);
                    _wohnPraem = value;
                    OnPropertyChanged(null, CFieldWohnPraem);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string sComment
        {
            get { return _sComment; }
            set
            {
                if (_sComment != value)
                {
                    BeginEdit<BSVorFoerder>(CFieldsComment);
                    // The value is passed by ref, so the stored text is whatever CheckStringLength
                    // leaves in it.
                    CheckStringLength(CsCommentMaxLength, ref value, CFieldsComment);
                    _sComment = value;
                    OnPropertyChanged(null, CFieldsComment);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'sComment'
        /// </summary>
        public int sCommentMaxLength
        {
            get { return CsCommentMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'sComment' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetsCommentSafe(string newContent)
        {
            return SetsCommentSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'sComment' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut reports whether CutStringToLength had to shorten the text. When exceptOnCut is
            // set and a cut happened, the exception is thrown before anything is assigned, so
            // sComment keeps its old value.
            var t = Utils.CutStringToLength(newContent, CsCommentMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldsComment,
                    MaxLength = CsCommentMaxLength
                };
            }
            // Assigns through the property, so the setter's edit tracking and change notification
            // still apply.
            sComment = t;
            return cut;
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Byte arrays are compared element by element, so assigning a new array with the
                // same bytes is not counted as an edit. Null on either side is handled by the
                // comparer.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<BSVorFoerder>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// Shared by the HypothID setter and FixupBSVor so the two can tell whether a parent is
        /// being cleared because of a key change.
        /// </summary>
        private bool _settingFK;

        #region BSVor
        /// <summary>
        /// While true, the BSVor getter returns the cached field without resyncing it against the
        /// key.
        /// </summary>
        private bool lockBSVor;
        private BSVor _bSVor;

        public virtual BSVor BSVor
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupBSVor sees the new value.
                if (!lockBSVor && UnitOfWork != null)
                {
                    // With a unit of work, the cache follows the key: no key gives null, and a key
                    // that differs from the cached parent's id fetches the parent by id from the
                    // repository. Without a unit of work the cached field is returned as is.
                    if (!HypothID.HasValue)
                    {
                        _bSVor = null;
                    }
                    else if (_bSVor == null || _bSVor.GetId() != HypothID.Value)
                    {
                        _bSVor = GetRepository<BSVor>().GetById(HypothID.Value);
                    }
                }
                return _bSVor;
            }
            set
            {
                // The old value is read through the getter, so it is first resynced with the key;
                // the comparison is by reference.
                var currentValue = BSVor;
                if (currentValue != value)
                {
                    try
                    {
                        lockBSVor = true;
                        BeginEdit<BSVorFoerder>(string.Empty);
                        _bSVor = value;
                        // Runs with the lock held and the new parent already in the field, and
                        // receives the previous parent so that it can be unlinked.
                        FixupBSVor(currentValue);
                        OnPropertyChanged(null, "BSVor");
                    }
                    finally
                    {
                        lockBSVor = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public BSVor PreloadBSVor
        {
            get { return _bSVor; }
            set { _bSVor = value; }
        }

        private void FixupBSVor(BSVor previousValue)
        {
            // The old parent is only touched when it reports its BSVorFoerders set as not null.
            if (previousValue != null && previousValue.BSVorFoerdersNotNull)
            {
                previousValue.BSVorFoerders.Remove(this);
            }
            if (BSVor != null)
            {
                // The Contains check keeps the same entry from being added to the parent's set
                // twice.
                if (!BSVor.BSVorFoerders.Contains(this))
                {
                    BSVor.BSVorFoerders.Add(this);
                }
                if (HypothID != BSVor.GetId())
                {
                    // Copies the parent's id into the key. Inside that setter the locked getter
                    // returns the new parent, whose id now equals the key, so it is not cleared
                    // again.
                    HypothID = BSVor.GetId();
                }
            }
            else if (!_settingFK)
            {
                // A parent cleared directly also clears the key. This is skipped when the clearing
                // came from the HypothID setter, which stores the new key itself.
                HypothID = null;
            }
        }
        #endregion BSVor
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new BSVorFoerder();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Drops the cached parent so that the next read of BSVor reloads it from the restored
            // key when a unit of work is present.
            _bSVor = null;
        }

        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property, so a changed row version is tracked as an edit.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading BSVor here can fetch the parent from the repository before its set is reset.
            if (BSVor != null) BSVor.ResetBSVorFoerders();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than BSVorFoerder throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Writes backing fields directly: no BeginEdit, notification, clamping or length
            // check, and no cached parent. The timestamp array is shared by reference, not
            // duplicated.
            var p = destination as BSVorFoerder;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._hypoFoerderID = _hypoFoerderID;
            p._hypothID = _hypothID;
            p._posten = _posten;
            p._jahr = _jahr;
            p._wohnPraem = _wohnPraem;
            p._sComment = _sComment;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Static, so every instance uses the ordinals from the first reader seen; they only fit
        /// readers that have the columns at the same positions.
        /// </summary>
        public static int IdxHypoFoerderID { get; private set; }
        public static int IdxHypothID { get; private set; }
        public static int IdxPosten { get; private set; }
        public static int IdxJahr { get; private set; }
        public static int IdxWohnPraem { get; private set; }
        public static int IdxsComment { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Returns at once once the dictionary exists, so later readers are never checked; a
            // null reader throws only before the first build.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset, so running the cleanup list makes the next load look up the
            // ordinals again.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            IdxHypoFoerderID = reader.GetOrdinal(CFieldHypoFoerderID);
            CFieldIdxDict.Add(CFieldHypoFoerderID, IdxHypoFoerderID);
            IdxHypothID = reader.GetOrdinal(CFieldHypothID);
            CFieldIdxDict.Add(CFieldHypothID, IdxHypothID);
            IdxPosten = reader.GetOrdinal(CFieldPosten);
            CFieldIdxDict.Add(CFieldPosten, IdxPosten);
            IdxJahr = reader.GetOrdinal(CFieldJahr);
            CFieldIdxDict.Add(CFieldJahr, IdxJahr);
            IdxWohnPraem = reader.GetOrdinal(CFieldWohnPraem);
            CFieldIdxDict.Add(CFieldWohnPraem, IdxWohnPraem);
            IdxsComment = reader.GetOrdinal(CFieldsComment);
            CFieldIdxDict.Add(CFieldsComment, IdxsComment);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Fills the backing fields by ref, bypassing the setters, so loading is not tracked as
            // an edit and the cached parent stays as it was; the BSVor getter resyncs it from the
            // new key.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _hypoFoerderID, IdxHypoFoerderID);
            preader.SetValue(ref _hypothID, IdxHypothID);
            preader.SetValue(ref _posten, IdxPosten);
            preader.SetValue(ref _jahr, IdxJahr);
            preader.SetValue(ref _wohnPraem, IdxWohnPraem);
            preader.SetValue(ref _sComment, IdxsComment);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Does nothing when there is no unit of work or no repository for this type.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<BSVorFoerder>();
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
            // Goes through the setter while _settingFK is false, so FixupBSVor removes this entry
            // from the parent's set and sets HypothID to null.
            BSVor = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // Reports the parent only when a key is present; reading BSVor may load it from
                // the repository.
                if (HypothID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = BSVor, IsSet = false, Name = "BSVor", Id = HypothID, IdName = CFieldHypothID });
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
