/*
 * Holds one yearly record for a Leben, with a year, an optional WohnPraem amount, a comment and a
 * timestamp, linked to its parent through the nullable LebensID. Loading, ID handling and the
 * change-checked setters follow the same pattern as Land, with the year clamped to the allowed
 * date range. The Leben property is resolved lazily from the repository by LebensID. The LebensID
 * setter, the Leben setter and FixupLeben keep the key, the reference and the parent's
 * LebensFoerders set in step, while lockLeben and _settingFK stop them from undoing each other
 * during one assignment.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Classes.Extensions;
    using Rendazo.Utils.Interfaces;

    /// <summary>
    /// Only DataMember members are serialized, so LebensID travels but SSMA_TimeStamp and the Leben
    /// reference do not; the link crosses the wire as a key only.
    /// </summary>
    [DataContract(Namespace = "http://services.meingeld.example/10/2009")]
    public class LebensFoerder : LebensFoerderBase, ILebensFoerderPlain
    {
        #region Initzialization

        public LebensFoerder()
        {
        }

        #region Fields

        private int _lebensFoerderID;
        private int? _lebensID;
        private DateTime? _jahr;
        private decimal? _wohnPraem;
        public const int CsCommentMaxLength = 255;
        private string _sComment;
        private byte[] _sSMA_TimeStamp;

        public const string CFieldLebensFoerderID = "LebensFoerderID";
        public const string CFieldLebensID = "LebensID";
        public const string CFieldJahr = "Jahr";
        public const string CFieldWohnPraem = "WohnPraem";
        public const string CFieldsComment = "sComment";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #endregion Initzialization

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            // Reads the field so the check does not generate an ID; a new record with
            // _lebensFoerderID 0 gives false, any loaded record gives true.
            return !IsNew || _lebensFoerderID > 0;
        }

        public override int GetId()
        {
            return LebensFoerderID;
        }

        [XmlIgnore, DataMember]
        public virtual int LebensFoerderID
        {
            get
            {
                // A new record without a positive ID gets one from GetNextId on first read, and
                // the stored result is returned on later reads.
                if (_lebensFoerderID <= 0 && IsNew)
                {
                    _lebensFoerderID = GetNextId(_lebensFoerderID);
                }
                return _lebensFoerderID;
            }
            set
            {
                if (_lebensFoerderID != value)
                {
                    BeginEdit<LebensFoerder>(CFieldLebensFoerderID);
                    _lebensFoerderID = value;
                    OnPropertyChanged(null, CFieldLebensFoerderID);
                }
            }
        }
        /// <summary>
        /// True while the LebensID setter runs, so FixupLeben, when it is reached because that
        /// setter drops a mismatched Leben, leaves the key alone instead of setting it to null.
        /// </summary>
        private bool _settingFK = false;
        [XmlIgnore, DataMember]
        public virtual int? LebensID
        {
            get
            {
                return _lebensID;
            }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_lebensID != value)
                    {
                        BeginEdit<LebensFoerder>(CFieldLebensID);
                        // E.g. LebensID 5 with Leben 5 cached, set to 7: Leben is cleared first,
                        // which removes this record from the parent's loaded set. Then the field
                        // becomes 7, and the next Leben read loads parent 7. The finally resets
                        // the flag even when a step throws.
                        if (Leben != null && Leben.LebensID != value)
                        {
                            Leben = null;
                        }
                        _lebensID = value;
                        OnPropertyChanged(null, CFieldLebensID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        ///Jahr, für das die Gutschrift ermittelt wurde
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual DateTime? Jahr
        {
            get
            {
                return _jahr;
            }
            set
            {
                // A stored DateTime.MinValue goes through the edit path even when the same value
                // is assigned again.
                if (_jahr == DateTime.MinValue || _jahr != value)
                {
                    BeginEdit<LebensFoerder>(CFieldJahr);
                    // Non-null values are clamped, so a date before MinPocoDate is stored as
                    // MinPocoDate and one after MaxPocoDate as MaxPocoDate; null is kept as null.
                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _jahr = value;
                    OnPropertyChanged(null, CFieldJahr);
                }
            }
        }

        /// <summary>
        ///jährliches Wohnungsbauprämie Guthaben in €
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual decimal? WohnPraem
        {
            get
            {
                return _wohnPraem;
            }
            set
            {
                // Lifted comparison: null and 0 differ, so switching between them counts as a
                // change.
                if (_wohnPraem != value)
                {
                    BeginEdit<LebensFoerder>(CFieldWohnPraem);
                    _wohnPraem = value;
                    OnPropertyChanged(null, CFieldWohnPraem);
                }
            }
        }
        [XmlIgnore, DataMember]
        public virtual string sComment
        {
            get
            {
                return _sComment;
            }
            set
            {
                if (_sComment != value)
                {
                    BeginEdit<LebensFoerder>(CFieldsComment);
                    // Limited to CsCommentMaxLength 255 by CheckStringLength before the field is
                    // written.
                    CheckStringLength(sCommentMaxLength, ref value, CFieldsComment);
                    _sComment = value;
                    OnPropertyChanged(null, CFieldsComment);
                }
            }
        }

        /// <summary>
        ///Länge der Spalte 'sComment'
        /// </summary>
        public int sCommentMaxLength
        {
            get
            {
                return CsCommentMaxLength;
            }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'sComment' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="newContent">Der Text</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        public bool SetsCommentSafe(string newContent)
        {
            return SetsCommentSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'sComment' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="newContent">Der Text</param>
        /// <param name="exceptOnCut">Löst eine Execption aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        /// <exception cref="StringPropertyToLongException">Wenn exceptOnCut=true und 'newContent' länger als 'CsCommentMaxLength' ist.</exception>
        public bool SetsCommentSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CsCommentMaxLength, out cut);
            // Throws before sComment changes; without exceptOnCut, a text over 255 characters is
            // cut and then stored.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldsComment,
                    MaxLength = CsCommentMaxLength
                };
            }
            sComment = t;
            return cut;
        }
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares by content, so an equal byte array is no change; the reference is
                // stored as given.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<LebensFoerder>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        protected override PocoBase CreatePoco()
        {
            return new LebensFoerder();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();

            // Drops the cached parent so the next Leben read resolves it from the repository by
            // the restored LebensID.
            _leben = null;
        }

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

            // Reading Leben may load the parent from the repository; its LebensFoerders set is
            // then reset so it is rebuilt on next access.
            var p = Leben;
            if (p != null)
            {
                p.ResetLebensFoerders();
            }
        }

        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as LebensFoerder;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Copies the key LebensID but not the cached Leben, so the copy resolves its parent
            // anew; fields are written without change tracking.
            p._lebensFoerderID = _lebensFoerderID;
            p._lebensID = _lebensID;
            p._jahr = _jahr;
            p._wohnPraem = _wohnPraem;
            p._sComment = _sComment;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion PocoBase-Implementierung

        #region Pro Entität-Implementierung

        public static int IdxLebensFoerderID { get; private set; }
        public static int IdxLebensID { get; private set; }
        public static int IdxJahr { get; private set; }
        public static int IdxWohnPraem { get; private set; }
        public static int IdxsComment { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict
        {
            get; private set;
        }
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The cleanup sets CFieldIdxDict to null, so the next load looks the ordinals up again
            // from its reader.
            CleanupList.Add(()=>CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();

            IdxLebensFoerderID = reader.GetOrdinal(CFieldLebensFoerderID);
            CFieldIdxDict.Add(CFieldLebensFoerderID, IdxLebensFoerderID);
            IdxLebensID = reader.GetOrdinal(CFieldLebensID);
            CFieldIdxDict.Add(CFieldLebensID, IdxLebensID);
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

            // Fields are set directly, so loading records no edits, does not clamp Jahr and does
            // not check the comment length.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _lebensFoerderID, IdxLebensFoerderID);
            preader.SetValue(ref _lebensID, IdxLebensID);
            preader.SetValue(ref _jahr, IdxJahr);
            preader.SetValue(ref _wohnPraem, IdxWohnPraem);
            preader.SetValue(ref _sComment, IdxsComment);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// While the Leben setter runs, this makes the getter return the cached reference. Without
        /// it, assigning parent 9 while LebensID is still 5 would make FixupLeben read Leben, see
        /// the mismatch and reload parent 5 over the new value.
        /// </summary>
        private bool lockLeben;

        Leben _leben;
        [IgnoreDataMember, XmlIgnore]
        public virtual Leben Leben
        {
            get
            {
                if (lockLeben == false)
                {
                    // Reloads only when a unit of work exists and either nothing is cached or the
                    // cached parent's ID differs from LebensID. Otherwise the cached reference,
                    // possibly null, is returned.
                    if (UnitOfWork != null
                    && (_leben == null || _leben.LebensID != LebensID))
                    {
                        if (LebensID == null)
                        {
                            _leben = null;
                        }
                        else
                        {
                            var lebensID = (int)LebensID;
                            _leben = GetRepository<Leben>().GetById(lebensID);
                        }
                    }
                }
                return _leben;
            }
            set
            {
                // previous comes through the getter and may be loaded here. Reference equality
                // means a different instance with the same ID still counts as a change.
                var previous = Leben;
                if (!ReferenceEquals(previous, value))
                {
                    lockLeben = true;
                    try
                    {
                        BeginEdit<LebensFoerder>("");
                        _leben = value;
                        FixupLeben(previous);
                        OnPropertyChanged(null, "Leben");
                    }
                    finally
                    {
                        lockLeben = false;
                    }
                }
            }
        }

        /// <summary>
        /// Dies ist eine Hilfsfunktion für die Erstellung.
        /// </summary>
        public Leben PreloadLeben
        {
            // Sets the reference without FixupLeben, notification or key update, so the parent's
            // set and LebensID are left as they are.
            get
            {
                return _leben;
            }
            set
            {
                _leben = value;
            }
        }

        protected void FixupLeben(Leben previousValue)
        {
            if (previousValue != null)
            {
                // The old parent's set is touched only if it is already loaded, so unlinking does
                // not read it from the repository.
                if (previousValue.LebensFoerdersNotNull)
                {
                    previousValue.LebensFoerders.Remove(this);
                }
            }

            if (Leben != null)
            {
                // Reading LebensFoerders may load the parent's set. The key is then copied from
                // the parent through the LebensID setter, whose own check passes because Leben
                // already carries that ID.
                Leben.LebensFoerders.Add(this);
                if (LebensID != Leben.LebensID)
                {
                    LebensID = Leben.LebensID;
                }
            }
            else if (!_settingFK)
            {
                // Clearing the reference clears the key too, except when the LebensID setter
                // itself caused the clearing.
                LebensID = null;
            }
        }


        public override void AddToRepository()
        {
			if (UnitOfWork != null)
			{
				var repository = GetRepository<LebensFoerder>();
				if ( repository != null)
				{
					repository.Add(this);
				}
			}
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();

            {
                // Clearing through the setter removes this record from the parent's loaded set and
                // sets LebensID to null.
                Leben = null;
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();

            if ((type == LinkedEntityType.All) || (type == LinkedEntityType.Parents))
            {
                // Only the parent is reported, and only when LebensID is set. Entity comes from
                // the Leben getter and can still be null when no unit of work is attached and
                // nothing is cached.
                if (LebensID != null)
                {
                    result.Add(new LinkedEntity
                    {
                        Entity = Leben,
                        IsSet = false,
                        Name = "Leben",
                        Id = LebensID,
                        IdName = CFieldLebensID
                    });
                }
            }

            return result;
        }
        #endregion Pro Entität-Implementierung
    }
    #endregion
}
