/*
 * Holds one row linked to a parent Hypoth and keeps both sides of that link consistent. HypothID
 * is the stored foreign key and Hypoth the lazily loaded parent; setting either one updates the
 * other, and FixupHypoth moves this entity between the parents' HypothFoerders collections. The
 * lockHypoth and _settingFK flags stop the two setters from undoing each other while they call
 * back into one another. Loading, change tracking, row version and copying follow the same pattern
 * as ErrorReport, and sComment is capped at CsCommentMaxLength characters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class HypothFoerder : HypothFoerderBase, IHypothFoerderPlain
    {
        #region Members
        #region Top
        /// <summary>
        /// Key backing field; HasId reads it directly, so checking for an id never allocates one.
        /// </summary>
        private int _hypothFoerderID;
        private int? _hypothID;
        private int? _posten;
        private DateTime? _jahr;
        private decimal? _wohnPraem;
        private string _sComment;
        /// <summary>
        /// Maximum length of sComment, used both by the setter's length check and by
        /// SetsCommentSafe.
        /// </summary>
        public const int CsCommentMaxLength = 255;
        private byte[] _sSMA_TimeStamp;
        #endregion Top

        #region Names
        public const string CFieldHypothFoerderID = "HypothFoerderID";
        public const string CFieldHypothID = "HypothID";
        public const string CFieldPosten = "Posten";
        public const string CFieldJahr = "Jahr";
        public const string CFieldWohnPraem = "WohnPraem";
        public const string CFieldsComment = "sComment";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Names
        #endregion Members

        #region IdField

        /// <summary>
        /// A new entity counts as having an id only once its key is positive; e.g. a new row with
        /// _hypothFoerderID 0 gives false.
        /// </summary>
        public override bool HasId() { return IsNew == false || _hypothFoerderID > 0; }

        public override int GetId()
        {
            return HypothFoerderID;
        }

        #endregion IdField

        #region Getter/Setter
        public virtual int HypothFoerderID 
        {
            get
            {
                // Reading the key of a new entity with no positive id assigns one from GetNextId
                // and keeps it, so GetId can allocate a key too.
                if (_hypothFoerderID <= 0 && IsNew) { _hypothFoerderID = GetNextId(_hypothFoerderID); }
                return _hypothFoerderID;
            }
            set
            {
                if (_hypothFoerderID != value)
                {
                    BeginEdit<HypothFoerder>(CFieldHypothFoerderID);
                    _hypothFoerderID = value;
                    OnPropertyChanged(null, CFieldHypothFoerderID);
                }
            }
        }

        public virtual int? HypothID
        {
            get { return _hypothID; }
            set
            {
                try
                {
                    // Stays true for the whole setter, including the nested Hypoth = null below,
                    // so FixupHypoth does not clear the key being assigned; the finally block
                    // resets it even when a call throws.
                    _settingFK = true;
                    if (_hypothID != value)
                    {
                        BeginEdit<HypothFoerder>(CFieldHypothID);
                        // A loaded parent with a different id is dropped, which also removes this
                        // entity from its HypothFoerders. E.g. with Hypoth id 5 and HypothID set
                        // to 7: Hypoth becomes null, FixupHypoth sees _settingFK and leaves the
                        // key alone, then 7 is stored. Reading Hypoth here may first load the
                        // current parent.
                        if (Hypoth != null && Hypoth.HypothID != value) { Hypoth = null; }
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

        public virtual int? Posten
        {
            get { return _posten; }
            set
            {
                if (_posten != value)
                {
                    BeginEdit<HypothFoerder>(CFieldPosten);
                    _posten = value;
                    OnPropertyChanged(null, CFieldPosten);
                }
            }
        }

        public virtual DateTime? Jahr
        {
            get { return _jahr; }
            set
            {
                // Also runs when the stored year is DateTime.MinValue, even if the new value
                // equals it; non-null values are clamped into MinPocoDate..MaxPocoDate, e.g. a
                // date beyond MaxPocoDate is stored as MaxPocoDate.
                if (_jahr == DateTime.MinValue || _jahr != value)
                {
                    BeginEdit<HypothFoerder>(CFieldJahr);
                    if (value != null)
                    {
                        if (value < MinPocoDate) { value = MinPocoDate; }
                        else if (value > MaxPocoDate) { value = MaxPocoDate; }
                    }

                    _jahr = value;
                    OnPropertyChanged(null, CFieldJahr);
                }
            }
        }

        public virtual decimal? WohnPraem
        {
            get { return _wohnPraem; }
            set
            {
                if (_wohnPraem != value)
                {
                    BeginEdit<HypothFoerder>(CFieldWohnPraem);
                    _wohnPraem = value;
                    OnPropertyChanged(null, CFieldWohnPraem);
                }
            }
        }

        public virtual string sComment
        {
            get { return _sComment; }
            set
            {
                if (_sComment != value)
                {
                    BeginEdit<HypothFoerder>(CFieldsComment);
                    // The value is passed by ref, so CheckStringLength can change it against
                    // sCommentMaxLength before it is stored.
                    CheckStringLength(sCommentMaxLength, ref value, CFieldsComment);
                    _sComment = value;
                    OnPropertyChanged(null, CFieldsComment);
                }
            }
        }

        public int sCommentMaxLength
        {
            get { return CsCommentMaxLength; }
        }

        public bool SetsCommentSafe(string newContent)
        {
            return SetsCommentSafe(newContent, false);
        }

        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            // Cuts the text to 255 characters and reports whether it had to. With exceptOnCut set,
            // a cut throws StringPropertyToLongException and nothing is assigned. E.g. a
            // 300-character comment with exceptOnCut false stores the cut text and returns true.
            var orig = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CsCommentMaxLength, out var isCut);
            if ((isCut) && (exceptOnCut))
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldsComment, MaxLength = CsCommentMaxLength };
            }
            sComment = orig;
            return isCut;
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
                    BeginEdit<HypothFoerder>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Getter/Setter

        protected override PocoBase CreatePoco()
        {
            return new HypothFoerder();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Drops the cached parent, so the next Hypoth read reloads it for the restored
            // HypothID.
            _hypoth = null;
        }

        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        private Hypoth _hypoth;
        /// <summary>
        /// True only while the HypothID setter runs; FixupHypoth reads it to decide whether a
        /// missing parent should clear the key.
        /// </summary>
        private bool _settingFK;

        #region Fixup
        /// <summary>
        /// While true, the Hypoth getter returns the cached field without reloading; the setter
        /// needs this because _hypoth and HypothID disagree until FixupHypoth has brought them in
        /// line.
        /// </summary>
        private bool lockHypoth;
        public virtual Hypoth Hypoth
        {
            get
            {
                // Loads only when a unit of work exists and either nothing is cached or the cached
                // parent's id no longer matches HypothID; a null key yields null.
                if (lockHypoth == false && UnitOfWork != null
                    && (_hypoth == null || _hypoth.HypothID != HypothID))
                {
                    if (HypothID == null) { _hypoth = null; }
                    else
                    {
                        var repo = GetRepository<Hypoth>();
                        // The getter can therefore query the repository, and every setter or
                        // method here that reads Hypoth may trigger that load.
                        _hypoth = repo.GetById((int)HypothID);
                    }
                }
                return _hypoth;
            }
            set
            {
                // Compares against the getter, so the current parent is loaded before deciding;
                // assigning the same parent does nothing.
                if (Hypoth != value)
                {
                    lockHypoth = true;
                    try
                    {
                        var previousValue = Hypoth;
                        // Starts the edit with an empty field name, unlike the column setters.
                        BeginEdit<HypothFoerder>("");
                        _hypoth = value;
                        // Without lockHypoth, the reads of Hypoth inside FixupHypoth would still
                        // see the old HypothID and reload the old parent over the value just
                        // assigned.
                        FixupHypoth(previousValue);

                        OnPropertyChanged(null, nameof(Hypoth));
                    }
                    finally
                    {
                        lockHypoth = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the cached parent directly, with no fixup, change tracking or key update; its
        /// getter returns the field without loading.
        /// </summary>
        public Hypoth PreloadHypoth
        {
            set
            {
                _hypoth = value;
            }
            get
            {
                return _hypoth;
            }

        }

        protected void FixupHypoth(Hypoth previousValue)
        {
            // Removal from the old parent is skipped when its HypothFoerdersNotNull is false.
            if (previousValue != null && previousValue.HypothFoerdersNotNull)
            {
                previousValue.HypothFoerders.Remove(this);
            }

            // With no new parent, the key is cleared, unless the HypothID setter is the caller.
            if (Hypoth != null)
            {
                // The new parent's HypothFoerders is used without a null check, and the key
                // follows the parent. E.g. assigning a parent with id 9 while HypothID is 4 adds
                // this entity and sets HypothID to 9; the HypothID setter then finds the parent's
                // id equal to 9 and keeps it.
                Hypoth.HypothFoerders.Add(this);
                if (HypothID != Hypoth.HypothID) { HypothID = Hypoth.HypothID; }
            }
            else if (!_settingFK) { HypothID = null; }
        }
        #endregion Fixup

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Also resets the parent's HypothFoerders; reading Hypoth here may load the parent
            // first.
            Hypoth?.ResetHypothFoerders();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // Any other type throws InvalidCastException, and so does null, because a null
            // destination fails the pattern test.
            if ((destination is HypothFoerder destPoco) == false) { throw new InvalidCastException(); }
            // Fields are copied directly, without setters or fixup, so the destination records no
            // edit and its cached parent is left as it was; the timestamp array is shared by
            // reference.
            destPoco._hypothFoerderID = _hypothFoerderID;
            destPoco._hypothID = _hypothID;
            destPoco._posten = _posten;
            destPoco._jahr = _jahr;
            destPoco._wohnPraem = _wohnPraem;
            destPoco._sComment = _sComment;
            destPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #region DB

        /// <summary>
        /// Column ordinals are static and shared by every HypothFoerder, so each reader that loads
        /// this type must return the same column layout.
        /// </summary>
        public static int IdxHypothFoerderID { get; private set; }
        public static int IdxHypothID { get; private set; }
        public static int IdxPosten { get; private set; }
        public static int IdxJahr { get; private set; }
        public static int IdxWohnPraem { get; private set; }
        public static int IdxsComment { get; private set; }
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
            IdxHypothFoerderID = reader.GetOrdinal(CFieldHypothFoerderID);
            CFieldIdxDict.Add(CFieldHypothFoerderID, IdxHypothFoerderID);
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
            if (CFieldIdxDict == null) { InitFieldIdxDict(reader); }
            var preader = new PocoDataReader(reader);
            // Values go straight into the fields by ref, skipping the setters, the Jahr clamp and
            // the comment length check. The loaded HypothID is not matched against the cached
            // _hypoth here; the Hypoth getter reloads when their ids differ.
            preader.SetValue(ref _hypothFoerderID, IdxHypothFoerderID);
            preader.SetValue(ref _hypothID, IdxHypothID);
            preader.SetValue(ref _posten, IdxPosten);
            preader.SetValue(ref _jahr, IdxJahr);
            preader.SetValue(ref _wohnPraem, IdxWohnPraem);
            preader.SetValue(ref _sComment, IdxsComment);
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
                var entityRepository = GetRepository<HypothFoerder>();
                entityRepository?.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Clearing Hypoth removes this entity from the parent's HypothFoerders and, because
            // _settingFK is false here, also sets HypothID to null.
            Hypoth = null;
        }


        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var res = new List<ILinkedEntity>();
            // Only parent links are reported; for any other type the list is empty. The single
            // entry is added only when HypothID has a value, and reading Hypoth for it may load
            // the parent.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (HypothID != null)
                {
                    res.Add(new LinkedEntity() { Entity = Hypoth, IsSet = false, Name = nameof(Hypoth), Id = HypothID, IdName = CFieldHypothID });
                }
            }

            return res;
        }

        #endregion AddToRepository
    }
}
