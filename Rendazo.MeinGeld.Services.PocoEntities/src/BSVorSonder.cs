/*
 * Holds one row of the BSVorSonder data and tracks edits to it. Each setter calls BeginEdit with
 * its field name before it assigns and calls OnPropertyChanged after, and only does so when the
 * value really changes. Rows are loaded from a DbDataReader through column ordinals that are
 * cached in static fields and shared by every instance. The parent BSVor is reached through the
 * HypothID foreign key: the navigation property, the key setter and FixupBSVor keep the key, the
 * cached parent and the parent's BSVorSonders set in step. BSVorSonderPlain is the reference-free
 * twin, and its static Copy moves values between any two IBSVorSonderPlain objects through their
 * setters.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class BSVorSonder : BSVorSonderBase, IBSVorSonderPlain
    {

        /// <summary>
        /// Reads the field, not the property, so the check never allocates a key. A new entity
        /// whose key is still 0 reports false; any loaded entity reports true.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _hypoSonderID > 0;
        }

        /// <summary>
        /// Goes through the property getter, so on a new entity without a key this call assigns
        /// one.
        /// </summary>
        public override int GetId()
        {
            return HypoSonderID;
        }

        #region Fields


        /// <summary>
        /// A value of zero or below on a new entity means no key has been allocated yet.
        /// </summary>
        private int _hypoSonderID;

        public virtual int HypoSonderID
        {
            // The first read of a new, unkeyed entity stores the result of GetNextId, so this
            // getter can change state.
            get { if (_hypoSonderID <= 0 && IsNew) { _hypoSonderID = GetNextId(_hypoSonderID); } return _hypoSonderID; }
            set
            {
                if (_hypoSonderID != value)
                {
                    BeginEdit<BSVorSonder>(CFieldHypoSonderID);
                    _hypoSonderID = value;
                    OnPropertyChanged(null, CFieldHypoSonderID);
                }
            }

        }

        private int? _hypothID;
 
        /// <summary>
        /// True only while the HypothID setter runs. FixupBSVor checks it so that dropping the
        /// parent from inside that setter does not write null back into the key being set.
        /// </summary>
        private bool _settingFK = false;

        public virtual int? HypothID
        {
            get { return _hypothID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_hypothID != value)
                    {
                        BeginEdit<BSVorSonder>(CFieldHypothID);                        
                        // The old parent no longer matches the new key, so it is detached here.
                        // This goes through the BSVor setter, which removes this entity from the
                        // old parent's set. The HypothID field still holds the old key at this
                        // point, so the getter returns the loaded parent rather than reloading it.
                        if(BSVor != null && BSVor.HypoID != value)
                        {
                            BSVor = null; // must reset ref to parent                                
                        }
                        _hypothID = value;
                        OnPropertyChanged(null, CFieldHypothID);
                    }
                }
                finally
                {
                    // Cleared in finally so an exception during the change cannot leave FixupBSVor
                    // skipping its key reset later.
                    _settingFK = false;
                }
            }
        }


        private DateTime? _datum;

        public virtual DateTime? Datum
        {
            get { return _datum; }
            set
            {
                // A stored DateTime.MinValue is always re-processed, even when the same value is
                // assigned again. Non-null values are clamped into the MinPocoDate to MaxPocoDate
                // range, so a date earlier than MinPocoDate is stored as MinPocoDate; null is
                // stored unchanged.
                if(_datum == DateTime.MinValue || _datum != value)
                {
                    BeginEdit<BSVorSonder>(CFieldDatum);
                    
                    if (value != null)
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
                    
                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        private decimal? _betrag;

        public virtual decimal? Betrag
        {
            get { return _betrag; }
            set
            {
                if (_betrag != value)
                {
                    BeginEdit<BSVorSonder>(CFieldBetrag);
                    _betrag = value;
                    OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }

        private int? _periode;

        public virtual int? Periode
        {
            get { return _periode; }
            set
            {
                if (_periode != value)
                {
                    BeginEdit<BSVorSonder>(CFieldPeriode);
                    _periode = value;
                    OnPropertyChanged(null, CFieldPeriode);
                }
            }
        }

        private int? _anzahl;

        public virtual int? Anzahl
        {
            get { return _anzahl; }
            set
            {
                if (_anzahl != value)
                {
                    BeginEdit<BSVorSonder>(CFieldAnzahl);
                    _anzahl = value;
                    OnPropertyChanged(null, CFieldAnzahl);
                }
            }
        }

        private string _sComment;
        public const int CsCommentMaxLength = 255;

        public virtual string sComment
        {
            get { return _sComment; }
            set
            {
                if (_sComment != value)
                {
                    BeginEdit<BSVorSonder>(CFieldsComment);
                    // The value is passed by ref, so it can be altered against the 255 limit
                    // before it is stored.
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

        /// <summary>
        /// Cuts the text with CutStringToLength at CsCommentMaxLength and returns whether a cut
        /// happened. When exceptOnCut is true and a cut occurred, it throws instead and leaves
        /// sComment untouched. The cut result still passes through the sComment setter, so edit
        /// tracking and notification apply.
        /// </summary>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string res = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CsCommentMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldsComment, MaxLength = CsCommentMaxLength };
            }
            sComment = res;
            return cut;
        }

        private byte[] _sSMA_TimeStamp;

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares array contents, so assigning a new array holding the same bytes does
                // not count as an edit.
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<BSVorSonder>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        public const string CFieldHypoSonderID = "HypoSonderID";
        public const string CFieldHypothID = "HypothID";
        public const string CFieldDatum = "Datum";
        public const string CFieldBetrag = "Betrag";
        public const string CFieldPeriode = "Periode";
        public const string CFieldAnzahl = "Anzahl";
        public const string CFieldsComment = "sComment";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion


        #region PocoBase implementation

        protected override PocoBase CreatePoco()
        {
            return new BSVorSonder();
        }

        /// <summary>
        /// Drops the cached parent so the next read of BSVor resolves it again from the restored
        /// HypothID.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _bSVor = null; 
        }

        protected override ulong GetRowVersion()
        {
            // The row version is the SSMA_TimeStamp bytes read as a ulong; SetRowVersion writes
            // the reverse conversion back through the property setter.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void  ResetDependendSets()
        {
 	         base.ResetDependendSets();
             // Reading BSVor here may load the parent from the repository. That parent's child set
             // is reset too, so it does not keep stale membership.
             if (BSVor != null)
             {
                 BSVor.ResetBSVorSonders();
             }
        }


        /// <summary>
        /// Copies the backing fields directly and bypasses the setters. That means no BeginEdit, no
        /// notifications, no date clamping and no length check. The cached parent reference is not
        /// copied. A null or foreign destination fails the type test and throws
        /// InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            BSVorSonder dest = destination as BSVorSonder;
            if (!(destination is BSVorSonder))
            {
                throw new InvalidCastException();
            }
            dest._hypoSonderID = _hypoSonderID;
            dest._hypothID = _hypothID;
            dest._datum = _datum;
            dest._betrag = _betrag;
            dest._periode = _periode;
            dest._anzahl = _anzahl;
            dest._sComment = _sComment;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion

        #region Reader support

        /// <summary>
        /// Ordinals are static and shared by all instances. They are filled once by
        /// InitFieldIdxDict and overwritten if the dictionary is rebuilt after cleanup.
        /// </summary>
        public static int IdxHypoSonderID { get; private set; }

        public static int IdxHypothID { get; private set; }

        public static int IdxDatum { get; private set; }

        public static int IdxBetrag { get; private set; }

        public static int IdxPeriode { get; private set; }

        public static int IdxAnzahl { get; private set; }

        public static int IdxsComment { get; private set; }

        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Runs once per type. After the cleanup delegate sets the dictionary to null, the next
            // load builds it again from that reader.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

			// ReSharper disable once PossibleNullReferenceException
			// ReSharper disable once AssignNullToNotNullAttribute
			PocoBase.CleanupList.Add(new PocoClassCleanup(delegate()
			    {
			        CFieldIdxDict = null;
			    }));

            CFieldIdxDict = new Dictionary<string, int>();

            // GetOrdinal throws when the reader lacks a column, so every query feeding this class
            // must return all eight named columns.
            IdxHypoSonderID = reader.GetOrdinal(CFieldHypoSonderID);
            CFieldIdxDict.Add(CFieldHypoSonderID, IdxHypoSonderID);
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

        /// <summary>
        /// Fills the backing fields directly, so a load records no edit, raises no change
        /// notification and skips date clamping and comment length checks.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // ReSharper disable once UseObjectOrCollectionInitializer
            PocoDataReader pdr = new PocoDataReader(reader);
            pdr.SetValue(ref _hypoSonderID, IdxHypoSonderID);
            pdr.SetValue(ref _hypothID, IdxHypothID);
            pdr.SetValue(ref _datum, IdxDatum);
            pdr.SetValue(ref _betrag, IdxBetrag);
            pdr.SetValue(ref _periode, IdxPeriode);
            pdr.SetValue(ref _anzahl, IdxAnzahl);
            pdr.SetValue(ref _sComment, IdxsComment);
            pdr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// While true, the BSVor getter returns the cached field without asking the repository, so
        /// reads inside the setter and FixupBSVor see the newly assigned parent.
        /// </summary>
        private bool lockBSVor;
        
        private BSVor _bSVor;

        public virtual BSVor BSVor
        {
            get
            {
                // Without a UnitOfWork only the cached field is returned. With one, the cache is
                // reused when its HypoID matches HypothID, cleared when there is no key, and
                // otherwise replaced by a repository lookup by id.
                if (!lockBSVor && UnitOfWork != null)
                {
                    if (_bSVor != null && _bSVor.HypoID == HypothID) { return _bSVor; }
                    if (!HypothID.HasValue) { _bSVor = null; return null; }
					// ReSharper disable once PossibleInvalidOperationException
					_bSVor = GetRepository<BSVor>().GetById(HypothID.Value);
                }
                return _bSVor;
            }
            set
            {
                // This comparison reads the getter, which may trigger a repository load before the
                // change is judged.
                if (BSVor != value)
                {
                    try
                    {
                        // Read before the lock is taken, so this is the resolved current parent
                        // and FixupBSVor can detach from it.
                        var previousValue = BSVor;
                        lockBSVor = true;
                        BeginEdit<BSVorSonder>("");  // create a new copy of the POCO to store the original values if we're not already in an EntityEditContext.BeginEdit environment. A Call to BeginEdit within this lock have no effect then.
                        _bSVor = value;
                        // Runs with the lock held, so the BSVor reads inside FixupBSVor return the
                        // new value.
                        FixupBSVor(previousValue);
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
        /// this method is only valid during inserting new POCO and related data to the database. It should called by
        /// BSVor.AddToRepository only.
        /// It is necessary because of the circular FKs between BSVor and BSVorSonder and the missing IDs of new pocoes. 
        /// No existing ids could be retrieved in AddToRepository before inserting it in the database. 
        /// </summary>
        public BSVor PreloadBSVor
        {
            set { _bSVor = value; }
            get { return _bSVor; }
        }

        /// <summary>
        /// When moving from parent A with HypoID 5 to parent B with HypoID 8, the entity is removed
        /// from A's set if that set exists, added to B's set, and HypothID becomes 8. The HypothID
        /// setter then sees matching keys and keeps the parent. With a null parent, the key is
        /// cleared unless the change started in the HypothID setter.
        /// </summary>
        protected void FixupBSVor(BSVor previousValue)
        {
            if (previousValue != null && previousValue.BSVorSondersNotNull)
            {
                previousValue.BSVorSonders.Remove(this);
            }

            if (BSVor != null)
            {
                BSVor.BSVorSonders.Add(this);
                if (HypothID != BSVor.HypoID)
                {
                    HypothID = BSVor.HypoID;
                }
            }
            else
            {
                if (!_settingFK)
                {
                    HypothID = null;
                }
            }
        }
        #endregion


        #region Database methods

        public override void AddToRepository()
        {
            // Does nothing when there is no UnitOfWork or no repository for this type.
            if (UnitOfWork != null)
            {
                IEntityRepository<BSVorSonder> repo = GetRepository<BSVorSonder>();
                if (repo != null)
                {
                    repo.Add(this);
                }
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Detaches from the parent's set, and because _settingFK is false here, also clears
            // HypothID.
            BSVor = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var res = new List<ILinkedEntity>();
            
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // Only the parent link is reported, and only when a key exists. Reading BSVor for
                // Entity may load the parent from the repository.
                if(HypothID.HasValue)
                {
					res.Add(new LinkedEntity { Entity = BSVor, IsSet = false, Name = "BSVor", Id = HypothID, IdName = CFieldHypothID });
                }
            }

            return res;
        }
        #endregion
    }

    public class BSVorSonderBase : PocoBase
    {
        static BSVorSonderBase()
        {
			// Runs once when the type is initialised and registers the navigation property name
			// with AddNavProp.
			AddNavProp("BSVor");
        }
    }

    /// <summary>
	/// Plain Old Class für BSVorSonder Ohne Verweise und mit Defaultkonstruktoren für serialisierungen.
	/// </summary>
	public class BSVorSonderPlain : IBSVorSonderPlain
	{
		public virtual int HypoSonderID { get; set; }
		public virtual int? HypothID { get; set; }
		public virtual DateTime? Datum { get; set; }
		public virtual decimal? Betrag { get; set; }
		public virtual int? Periode { get; set; }
		public virtual int? Anzahl { get; set; }
        public virtual string sComment { get; set; }
		public bool SetsCommentSafe(string newContent)
        {
            return SetsCommentSafe(newContent, false);
        }

        /// <summary>
        /// This class has no length limit: the text is stored unchanged, false is returned, and
        /// exceptOnCut has no effect.
        /// </summary>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            sComment = newContent;
            return false;
        }
        public virtual byte[] SSMA_TimeStamp { get; set; }

        /// <summary>
        /// Kopiert alle Werte von Source nach Destination.
        /// </summary>
        /// <param name="source"> zu kopierende BSVorSonder.</param>
        /// <param name="destination">Ziel BSVorSonder.</param>
        public static void Copy(IBSVorSonderPlain source, IBSVorSonderPlain destination)
        {
            Copy(source, destination, false);
        }

        /// <summary>
        /// Values go through the destination's setters, so a BSVorSonder destination records edits,
        /// clamps Datum and may drop its cached parent when HypothID changes. With exceptOnCut true
        /// and a comment that is too long for the destination, the throw happens after the earlier
        /// fields are already written and before SSMA_TimeStamp is copied.
        /// </summary>
        public static void Copy(IBSVorSonderPlain source, IBSVorSonderPlain destination, bool exceptOnCut)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            
            destination.HypoSonderID = source.HypoSonderID;
            destination.HypothID = source.HypothID;
            destination.Datum = source.Datum;
            destination.Betrag = source.Betrag;
            destination.Periode = source.Periode;
            destination.Anzahl = source.Anzahl;
            destination.SetsCommentSafe(source.sComment, exceptOnCut);
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
			// ReSharper disable once InvertIf
			if (destination is IPocoBase poco) {
				poco.ResetDependendSets();
			}
        }
    }
}
