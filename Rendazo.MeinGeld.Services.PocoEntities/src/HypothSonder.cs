/*
 * A change-tracked record with ID, date, amount, period, count, comment and row-version fields,
 * plus a link to one parent Hypoth. Each setter calls BeginEdit before it assigns a value and
 * OnPropertyChanged after it, and only does so when the value really changes. Rows are read
 * through column ordinals that are resolved once per type and shared by all instances. The Hypoth
 * reference and the HypothID foreign key keep each other in step through FixupHypoth. The
 * lockHypoth and _settingFK flags stop the two setters from undoing each other while that happens.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// The class extends HypothSonderBase, whose static constructor registers "Hypoth" as a
    /// navigation property.
    /// </summary>
    public class HypothSonder : HypothSonderBase, IHypothSonderPlain
    {
        private String _sComment;
        /// <summary>
        /// This is the upper bound used both by the sComment setter check and by SetsCommentSafe.
        /// </summary>
        public  const Int32 CsCommentMaxLength = 255;

        #region Enums & Constants

        /// <summary>
        /// These column names are used to resolve reader ordinals, as BeginEdit keys, and as
        /// OnPropertyChanged names, so they must match the database columns exactly.
        /// </summary>
        public const String CFieldHypothSonderID = "HypothSonderID";
        public const String CFieldHypothID = "HypothID";
        public const String CFieldDatum = "Datum";
        public const String CFieldBetrag = "Betrag";
        public const String CFieldPeriode = "Periode";
        public const String CFieldAnzahl = "Anzahl";
        public const String CFieldsComment = "sComment";
        public const String CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// This reads the field rather than the property, so calling it never triggers ID
        /// allocation. A new entity counts as having an ID only once a positive value has been set
        /// or allocated.
        /// </summary>
        public override Boolean HasId()
        {
            return !IsNew || _hypothSonderID > 0;
        }

        /// <summary>
        /// This goes through the property, so on a new entity with no positive ID it allocates one
        /// through GetNextId.
        /// </summary>
        public override Int32 GetId()
        {
            return HypothSonderID;
        }

        #region Properties

        #region HypothSonderID

        private Int32 _hypothSonderID;

        public virtual Int32 HypothSonderID
        {
            get
            {
                // IDs are assigned lazily: the first read on a new entity with an ID of zero or
                // less stores the value from GetNextId, and later reads return that stored value.
                if (_hypothSonderID <= 0 && IsNew)
                {
                    _hypothSonderID = GetNextId(_hypothSonderID);
                }

                return _hypothSonderID;
            }
            set
            {
                if (_hypothSonderID != value)
                {
                    BeginEdit<HypothSonder>(CFieldHypothSonderID);

                    _hypothSonderID = value;
                    OnPropertyChanged(null, CFieldHypothSonderID);
                }
            }
        }

        #endregion

        #region HypothID

        private Int32? _hypothID;

        public virtual Int32? HypothID
        {
            get
            {
                return _hypothID;
            }
            set
            {
                try
                {
                    // The flag stays set while the parent is cleared below. That keeps FixupHypoth
                    // from nulling the key that is about to be assigned. The finally block resets
                    // the flag even if an edit call throws.
                    _settingFK = true;
                    if (_hypothID != value)
                    {
                        BeginEdit<HypothSonder>(CFieldHypothID);

                        // A cached parent whose ID no longer matches is dropped through the Hypoth
                        // setter, which removes this record from that parent's HypothSonders.
                        // Reading Hypoth here can load the parent from the repository.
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

        #endregion

        #region Datum

        private DateTime? _datum;

        public virtual DateTime? Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                // An existing DateTime.MinValue is always treated as a change, even when the same
                // value is assigned again, so it is rerun through the clamp below.
                if ((_datum.HasValue ? (_datum ?? DateTime.MinValue) == DateTime.MinValue : false) || _datum != value)
                {
                    BeginEdit<HypothSonder>(CFieldDatum);

                    // Dates are clamped into the range from PocoBase.MinPocoDate to
                    // PocoBase.MaxPocoDate. For example, a value below MinPocoDate is stored as
                    // MinPocoDate. Null passes through unchanged.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                        value = PocoBase.MinPocoDate;
                    else
                        if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                        value = PocoBase.MaxPocoDate;

                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        #endregion

        #region Betrag

        private Decimal? _betrag;

        public virtual Decimal? Betrag
        {
            get
            {
                return _betrag;
            }
            set
            {
                if (_betrag != value)
                {
                    BeginEdit<HypothSonder>(CFieldBetrag);

                    _betrag = value;
                    OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }
        #endregion

        #region Periode

        private Int32? _periode;

        public virtual Int32? Periode
        {
            get
            {
                return _periode;
            }
            set
            {
                if (_periode != value)
                {
                    BeginEdit<HypothSonder>(CFieldPeriode);

                    _periode = value;
                    OnPropertyChanged(null, CFieldPeriode);
                }
            }
        }
        #endregion

        #region Anzahl

        private Int32? _anzahl;

        public virtual Int32? Anzahl
        {
            get
            {
                return _anzahl;
            }
            set
            {
                if (_anzahl != value)
                {
                    BeginEdit<HypothSonder>(CFieldAnzahl);

                    _anzahl = value;
                    OnPropertyChanged(null, CFieldAnzahl);
                }
            }
        }
        #endregion

        #region sComment

        public virtual String sComment
        {
            get
            {
                return _sComment;
            }
            set
            {
                if (_sComment != value)
                {
                    BeginEdit<HypothSonder>(CFieldsComment);
                    // The value is passed by ref, so this check can replace it before it is
                    // stored. The check runs after BeginEdit has already been called.
                    CheckStringLength(sCommentMaxLength, ref value, CFieldsComment);

                    _sComment = value;
                    OnPropertyChanged(null, CFieldsComment);
                }
            }
        }

        public Int32 sCommentMaxLength
        {
            get { return CsCommentMaxLength; }
        }

        /// <summary>
        /// This overload cuts long input without throwing and returns whether it was cut.
        /// </summary>
        public bool SetsCommentSafe(String newContent)
        {
            return SetsCommentSafe(newContent, false);
        }

        public bool SetsCommentSafe(String newContent, bool exceptOnCut)
        {
            bool hasBeenCut;
            // The content is cut to CsCommentMaxLength before assignment, and hasBeenCut reports
            // whether that happened. For example, a 300-character input would come back cut and
            // would return true.
            String tmpString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CsCommentMaxLength, out hasBeenCut);

            // With exceptOnCut set, over-long input throws and sComment is left unchanged.
            if (hasBeenCut && exceptOnCut)
            {
                throw new StringPropertyToLongException { PropertyName = CFieldsComment, MaxLength = CsCommentMaxLength };
            }

            // The value goes through the normal setter, so edit tracking and change notification
            // still apply.
            sComment = tmpString;
            return hasBeenCut;
        }
        #endregion

        #region TS

        private Byte[] _sSMA_TimeStamp;

        public virtual Byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // The arrays are compared by content, not by reference, so assigning a new array
                // with the same bytes does not start an edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<HypothSonder>(CFieldSSMA_TimeStamp);

                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }


        #endregion

        #endregion
        #endregion


        #region Overrides of PocoBase
        /// <summary>
        /// This supplies a fresh instance of this exact type to PocoBase.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new HypothSonder();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Clearing the cached parent makes the next Hypoth read reload it by the restored
            // HypothID.
            _hypoth = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is stored as the SSMA_TimeStamp byte array and converted to and from
            // a 64-bit number on each access.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading Hypoth here can load the parent from the repository before its HypothSonders
            // set is reset.
            if (Hypoth != null) Hypoth.ResetHypothSonders();
        }

        public override void CopyTo(IPocoBase destination)
        {
            var dest = destination as HypothSonder;
            // The type is checked after the as cast, so a null destination or one of another type
            // throws InvalidCastException.
            if (!(destination is HypothSonder)) { throw new InvalidCastException(); }
            // Fields are copied directly, bypassing the setters, so the destination gets no
            // BeginEdit or change notifications. The cached parent is not copied, and the
            // timestamp array reference is shared rather than duplicated.
            dest._hypothSonderID = _hypothSonderID;
            dest._hypothID = _hypothID;
            dest._datum = _datum;
            dest._betrag = _betrag;
            dest._periode = _periode;
            dest._anzahl = _anzahl;
            dest._sComment = _sComment;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion

        #region Datenleser
        /// <summary>
        /// These static ordinals are shared by all instances and are filled once by
        /// InitFieldIdxDict.
        /// </summary>
        public static Int32 IdxHypothSonderID { get; private set; }
        public static Int32 IdxHypothID { get; private set; }
        public static Int32 IdxDatum { get; private set; }
        public static Int32 IdxBetrag { get; private set; }
        public static Int32 IdxPeriode { get; private set; }
        public static Int32 IdxAnzahl { get; private set; }
        public static Int32 IdxsComment { get; private set; }
        public static Int32 IdxSSMA_TimeStamp { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// This runs once per type until the cleanup entry resets CFieldIdxDict. It assumes that
        /// every later reader has the same column layout as the first one.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The null check on the reader comes after this early return, so once the dictionary
            // exists a null reader is accepted here.
            if (CFieldIdxDict != null)
                return;

            if (reader == null)
                throw new ArgumentNullException("reader");

            // The registered cleanup only sets the dictionary to null. The next load then resolves
            // the ordinals again, while the Idx values keep their old numbers until then.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));

            CFieldIdxDict = new Dictionary<string, int>();

            // GetOrdinal throws if a column is missing, which leaves a partly filled dictionary
            // behind.
            IdxHypothSonderID = reader.GetOrdinal(CFieldHypothSonderID);
            CFieldIdxDict.Add(CFieldHypothSonderID, IdxHypothSonderID);

            IdxHypothID = reader.GetOrdinal(CFieldHypothID);
            CFieldIdxDict.Add(CFieldHypothID, IdxHypothID);

            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);

            IdxBetrag = reader.GetOrdinal(CFieldBetrag);
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);

            IdxPeriode = reader.GetOrdinal(CFieldPeriode);
            CFieldIdxDict.Add(CFieldPeriode, IdxPeriode);

            IdxAnzahl = reader.GetOrdinal(CFieldAnzahl);
            CFieldIdxDict.Add(CFieldAnzahl, IdxAnzahl);

            IdxsComment = reader.GetOrdinal(CFieldsComment);
            CFieldIdxDict.Add(CFieldsComment, IdxsComment);

            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);

        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The ordinals are resolved lazily on the first load.
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);

            // Values are written straight into the fields by ref, so a load causes no BeginEdit,
            // no change notification, no date clamping and no length check.
            var rdr = new PocoDataReader(reader);
            rdr.SetValue(ref _hypothSonderID, IdxHypothSonderID);
            rdr.SetValue(ref _hypothID, IdxHypothID);
            rdr.SetValue(ref _datum, IdxDatum);
            rdr.SetValue(ref _betrag, IdxBetrag);
            rdr.SetValue(ref _periode, IdxPeriode);
            rdr.SetValue(ref _anzahl, IdxAnzahl);
            rdr.SetValue(ref _sComment, IdxsComment);
            rdr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region Relations

        private Hypoth _hypoth;

        public virtual Hypoth Hypoth
        {
            get
            {
                // Lookup is skipped while the setter holds lockHypoth or when no UnitOfWork
                // exists; in those cases the cached field is returned as it stands.
                if (!lockHypoth && UnitOfWork != null)
                {
                    // The parent is reloaded when nothing is cached or when the cached parent's ID
                    // differs from HypothID. This keeps the reference in step after the key
                    // changes.
                    if (_hypoth == null || _hypoth.HypothID != HypothID)
                    {
                        if (HypothID == null)
                        {
                            _hypoth = null;
                            return null;
                        }
                        var id = (int)HypothID;
                        _hypoth = GetRepository<Hypoth>().GetById(id);
                    }
                }

                return _hypoth;
            }
            set
            {
                // The current parent is read first, which may load it, so that FixupHypoth knows
                // which parent's set to remove this record from.
                var rv = Hypoth;
                if (rv != value)
                {
                    // While locked, the getter returns the newly assigned parent instead of
                    // reloading the old one by the not-yet-updated HypothID.
                    lockHypoth = true;
                    try
                    {
                        BeginEdit<HypothSonder>("");
                        _hypoth = value;
                        // The fixup must run after the field is assigned, because it reads Hypoth
                        // to add this record and to copy the parent's ID into HypothID.
                        FixupHypoth(rv);
                        OnPropertyChanged(null, "Hypoth");
                    }
                    finally
                    {
                        lockHypoth = false;
                    }
                }
            }
        }

        /// <summary>
        /// This writes the cache directly, with no edit tracking, no fixup and no change to
        /// HypothID.
        /// </summary>
        public Hypoth PreloadHypoth
        {
            get { return _hypoth; }
            set { _hypoth = value; }
        }

        private bool lockHypoth;

        private bool _settingFK;

        /// <summary>
        /// The previous parent is only touched when its HypothSonders set already exists, so an
        /// unloaded set is not built just to remove this record from it.
        /// </summary>
        protected void FixupHypoth(Hypoth previousValue)
        {
            if (previousValue != null && previousValue.HypothSondersNotNull)
            {
                previousValue.HypothSonders.Remove(this);
            }

            // A non-null parent gets this record added to its set, and its ID is copied into the
            // foreign key. Setting HypothID there does not clear the parent again, because the
            // locked getter returns the new parent, whose ID matches.
            if (Hypoth != null)
            {
                Hypoth.HypothSonders.Add(this);
                if (HypothID != Hypoth.HypothID)
                {
                    HypothID = Hypoth.HypothID;
                }
            }
            else if (!_settingFK)
            {
                // Clearing the parent also clears the key, unless the HypothID setter started this
                // call and is about to assign the key itself.
                HypothID = null;
            }
        }

        #endregion

        #region Overrides of ModifyEntityBase

        /// <summary>
        /// This does nothing when there is no UnitOfWork or no repository for this type.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork == null)
                return;

            var repo = GetRepository<HypothSonder>();
            if (repo != null) { repo.Add(this); }
        }

        #endregion

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Going through the setter runs FixupHypoth, which removes this record from the
            // parent's set and sets HypothID to null.
            Hypoth = null;
        }

        /// <summary>
        /// Only the parent link is reported. Any other type returns an empty list, and Parents or
        /// All yields at most one entry.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();

            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // The entry is added whenever a key exists. Its Entity comes from the Hypoth
                // getter and can still be null if no UnitOfWork is set or the lookup finds
                // nothing.
                if (HypothID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Hypoth, IsSet = false, Name = "Hypoth", Id = HypothID, IdName = CFieldHypothID });
                }
            }

            return result;
        }
    }
}
