/*
 * A persistable entity that links a Vertrag to a Keyword, with an optional Adresse, and carries a
 * value as text (Wert), date (Datum), amount (Betrag) and currency (Waehrung). Every scalar setter
 * calls BeginEdit before writing the field and OnPropertyChanged after it. Rows are read from a
 * DbDataReader through column ordinals cached once per class. Each parent reference pairs a
 * nullable id with a lazily loaded object, and the Fixup methods keep the two in step and update
 * the parents' VertragKeywords sets. The shared _settingFK flag stops these property and fixup
 * paths from undoing each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;
using IKeywordValueProvider = Rendazo.MeinGeld.Services.PocoEntities.Interface.IKeywordValueProvider;
using IKeywordTarget = Rendazo.MeinGeld.Services.PocoEntities.Interface.IKeywordTarget;
using StringPropertyToLongException = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.StringPropertyToLongException;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Implements IKeywordValueProvider, whose Target is exposed here as the owning Vertrag.
    /// </summary>
    public class VertragKeyword : VertragKeywordBase, IKeywordValueProvider, IVertragKeywordPlain
    {
        #region Primitive Properties

        private int _vertragKeywordID;

        private int? _keywordID;

        private int? _vertragID;

        private string _wert;
        public const int CWertMaxLength = 255;

        private DateTime? _datum;

        private decimal? _betrag;

        private string _waehrung;
        public const int CWaehrungMaxLength = 10;

        private int? _adresseID;

        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// True only while a foreign-key setter (KeywordID, VertragID or AdresseID) runs, so that a
        /// fixup it triggers by clearing the navigation object does not set that same id back to
        /// null. One flag is shared by all three keys.
        /// </summary>
        private bool _settingFK;

        public IKeywordTarget Target
        {
            // Goes through the Vertrag getter, so reading Target may load the contract from the
            // repository.
            get { return Vertrag;
                
            }
            set
            {
                // The explicit cast throws InvalidCastException for any non-null target that is
                // not a Vertrag, and null clears the link through the Vertrag setter's fixup.
                Vertrag = (Vertrag)value;
            }
        }

        /// <summary>
        /// Returns true, if Id is set.
        /// </summary>
        public override bool HasId()
        {
            // A persisted entity always counts as having an id. A new one counts only after a
            // positive id has been assigned or drawn, for example by reading VertragKeywordID.
            return !IsNew || _vertragKeywordID > 0;
        }

        /// <summary>
        /// Returns Id, if Id is set.
        /// </summary>
        public override int GetId()
        {
            // For a new entity with no positive id, the getter below draws one through GetNextId,
            // so calling GetId can assign the id as a side effect.
            return VertragKeywordID;
        }

        // <copydoc cref="VertragKeyword.VertragKeywordID" />
        public virtual int VertragKeywordID
        {
            get
            {
                // The id is allocated lazily on first read and only for new entities. A persisted
                // row keeps whatever value it was loaded with, even zero.
                if (_vertragKeywordID <= 0 && IsNew)
                {
                    _vertragKeywordID = GetNextId(_vertragKeywordID);
                }
                return _vertragKeywordID;
            }
            set
            {
                // Assigning the value it already holds does nothing, so no edit is opened and no
                // change event fires.
                if (_vertragKeywordID != value)
                {
                    BeginEdit<VertragKeyword>(CFieldVertragKeywordID);
                    _vertragKeywordID = value;
                    OnPropertyChanged(null, CFieldVertragKeywordID);
                }
            }
        }
        public const string CFieldVertragKeywordID = "VertragKeywordID";

        // <copydoc cref="VertragKeyword.KeywordID" />
        public virtual int? KeywordID
        {
            get { return _keywordID; }
            set
            {
                try
                {
                    // Raised before the comparison and cleared in finally, so it is reset even if
                    // BeginEdit or a change handler throws.
                    _settingFK = true;
                    if (_keywordID != value)
                    {
                        BeginEdit<VertragKeyword>(CFieldKeywordID);
                        // A loaded Keyword with a different id is stale. Setting it to null runs
                        // FixupKeyword, which removes this entity from the old keyword's
                        // VertragKeywords but leaves the id alone because _settingFK is set. For
                        // example, changing 5 to 7 drops the keyword-5 object, and the next
                        // Keyword read loads keyword 7.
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
        public const string CFieldKeywordID = "KeywordID";

        // <copydoc cref="VertragKeyword.VertragID" />
        public virtual int? VertragID
        {
            get { return _vertragID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_vertragID != value)
                    {
                        BeginEdit<VertragKeyword>(CFieldVertragID);
                        // Same pattern as KeywordID: clearing a mismatched Vertrag removes this
                        // entity from that contract's VertragKeywords before the new id is stored.
                        if (Vertrag != null && Vertrag.VertragID != value)
                        {
                            Vertrag = null;
                        }
                        _vertragID = value;
                        OnPropertyChanged(null, CFieldVertragID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        public const string CFieldVertragID = "VertragID";

        // <copydoc cref="VertragKeyword.Wert" />
        public virtual string Wert
        {
            get { return _wert; }
            set
            {
                // The comparison uses the incoming text before CheckStringLength gets it by ref,
                // so what is stored is whatever CheckStringLength leaves in value.
                if (_wert != value)
                {
                    BeginEdit<VertragKeyword>(CFieldWert);
                    CheckStringLength(WertMaxLength, ref value, CFieldWert);
                    _wert = value;
                    OnPropertyChanged(null, CFieldWert);
                }
            }
        }
        public const string CFieldWert = "Wert";

        // <copydoc cref="VertragKeyword.Wert" />
        public int WertMaxLength
        {
            get { return CWertMaxLength; }
        }
        // <copydoc cref="VertragKeyword.SetWertSafe(string)" />
        public bool SetWertSafe(string newContent)
        {
            return SetWertSafe(newContent, false);
        }

        // <copydoc cref="VertragKeyword.SetWertSafe(string, bool)" />
        public bool SetWertSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Returns whether CutStringToLength reported cutting the text for the 255-character
            // limit of the column.
            var cutText = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CWertMaxLength, out wasCut);
            // With exceptOnCut set, the exception is thrown before anything is assigned, so Wert
            // keeps its old value. Otherwise the cut text is stored and the caller learns from the
            // return value that it was shortened.
            if (wasCut && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = Wert, MaxLength = CWertMaxLength };

            Wert = cutText;

            return wasCut;
        }

        // <copydoc cref="VertragKeyword.Datum" />
        public virtual DateTime? Datum
        {
            get { return _datum; }
            set
            {
                // Also writes when the stored date equals DateTime.MinValue, even if the new value
                // is the same, so the clamping below is applied to such a value.
                if (_datum == DateTime.MinValue || _datum != value)
                {
                    BeginEdit<VertragKeyword>(CFieldDatum);

                    // Null is stored as is. Any other date is clamped to the range
                    // PocoBase.MinPocoDate to PocoBase.MaxPocoDate, so a date before the minimum
                    // is saved as the minimum instead of being rejected.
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
        public const string CFieldDatum = "Datum";

        // <copydoc cref="VertragKeyword.Betrag" />
        public virtual decimal? Betrag
        {
            get { return _betrag; }
            set
            {
                if (_betrag != value)
                {
                    BeginEdit<VertragKeyword>(CFieldBetrag);
                    _betrag = value;
                    OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }
        public const string CFieldBetrag = "Betrag";

        // <copydoc cref="VertragKeyword.Waehrung" />
        public virtual string Waehrung
        {
            get { return _waehrung; }
            set
            {
                // Same flow as Wert, with a limit of CWaehrungMaxLength (10) characters.
                if (_waehrung != value)
                {
                    BeginEdit<VertragKeyword>(CFieldWaehrung);
                    CheckStringLength(WaehrungMaxLength, ref value, CFieldWaehrung);
                    _waehrung = value;
                    OnPropertyChanged(null, CFieldWaehrung);
                }
            }
        }
        public const string CFieldWaehrung = "Waehrung";

        // <copydoc cref="VertragKeyword.Waehrung" />
        public int WaehrungMaxLength
        {
            get { return CWaehrungMaxLength; }
        }
        // <copydoc cref="VertragKeyword.SetWaehrungSafe(string)" />
        public bool SetWaehrungSafe(string newContent)
        {
            return SetWaehrungSafe(newContent, false);
        }

        // <copydoc cref="VertragKeyword.SetWaehrungSafe(string, bool)" />
        public bool SetWaehrungSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // Same contract as SetWertSafe, against the 10-character currency limit: it throws
            // before assigning only when exceptOnCut is set, and otherwise stores the cut text and
            // returns whether it was cut.
            var cutText = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CWaehrungMaxLength, out wasCut);
            if (wasCut && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = Waehrung, MaxLength = CWaehrungMaxLength };

            Waehrung = cutText;

            return wasCut;
        }

        // <copydoc cref="VertragKeyword.AdresseID" />
        public virtual int? AdresseID
        {
            get { return _adresseID; }
            set
            {
                try
                {
                    _settingFK = true;
                    // Same pattern as KeywordID. Adresse is cleared when its id differs from the
                    // new one, but FixupAdresse touches no collection on Adresse.
                    if (_adresseID != value)
                    {
                        BeginEdit<VertragKeyword>(CFieldAdresseID);
                        if (Adresse != null && Adresse.AdresseID != value)
                        {
                            Adresse = null;
                        }
                        _adresseID = value;
                        OnPropertyChanged(null, CFieldAdresseID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        public const string CFieldAdresseID = "AdresseID";

        // <copydoc cref="VertragKeyword.SSMA_TimeStamp" />
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares the arrays by content, not by reference, so assigning a new array with
                // the same bytes is not counted as a change.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<VertragKeyword>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion Primitive Properties

        #region Internal Stuff

        /// <summary>
        /// Lets the base class create a new instance of this concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new VertragKeyword();
        }

        /// <summary>
        /// Undo changes and restore POCO to persisted state.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached parent objects are dropped after the base restores the fields, so the
            // navigation getters reload them against the restored ids.
            _vertrag = null;
            _keyword = null;
            _adresse = null;
        }

        protected override ulong GetRowVersion()
        {
            // The timestamp column is used as the row version, converted from its byte form to a
            // 64-bit number and back.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property setter, so a row version that differs changes
            // SSMA_TimeStamp via BeginEdit and raises a change event.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Resets the dependent sets only on the Vertrag and Keyword parents, not on Adresse.
            // Reading these properties may load the parent from the repository.
            Vertrag?.ResetVertragKeywords();
            Keyword?.ResetVertragKeywords();
        }

        public override void CopyTo(IPocoBase destination)
        {
            var typedDestination = destination as VertragKeyword;
            // A null or wrongly typed destination throws InvalidCastException before any field is
            // written.
            if (!(destination is VertragKeyword))
            {
                throw new InvalidCastException();
            }

            // Copies the backing fields directly, skipping setters, BeginEdit and change events.
            // Cached parent objects are not copied, and the timestamp array reference is shared
            // rather than duplicated.
            typedDestination._vertragKeywordID = _vertragKeywordID;
            typedDestination._keywordID = _keywordID;
            typedDestination._vertragID = _vertragID;
            typedDestination._wert = _wert;
            typedDestination._datum = _datum;
            typedDestination._betrag = _betrag;
            typedDestination._waehrung = _waehrung;
            typedDestination._adresseID = _adresseID;
            typedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        #endregion Internal Stuff

        #region Load

        /// <summary>
        /// Ordinals are static, so they are shared by every instance and hold for every reader
        /// whose columns come in the same order as the first one read.
        /// </summary>
        public static int IdxVertragKeywordID { get; private set; }

        public static int IdxKeywordID { get; private set; }

        public static int IdxVertragID { get; private set; }

        public static int IdxWert { get; private set; }

        public static int IdxDatum { get; private set; }

        public static int IdxBetrag { get; private set; }

        public static int IdxWaehrung { get; private set; }

        public static int IdxAdresseID { get; private set; }

        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Only the first call after start-up or after a cleanup reads the ordinals, and later
            // calls return at once whatever reader is passed.
            if(CFieldIdxDict != null)
            {
                return;
            }

            if(reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers an action that sets the dictionary back to null when PocoBase runs its
            // cleanup list, so the next load reads the ordinals again.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() =>
                {
                    CFieldIdxDict = null;
                }));


            CFieldIdxDict = new Dictionary<string, int>();

            
            // GetOrdinal looks each column up by the same name as its CField constant, and a
            // missing column makes GetOrdinal throw.
            IdxVertragKeywordID = reader.GetOrdinal(CFieldVertragKeywordID);
            CFieldIdxDict.Add(CFieldVertragKeywordID, IdxVertragKeywordID);
            
            IdxKeywordID = reader.GetOrdinal(CFieldKeywordID);
            CFieldIdxDict.Add(CFieldKeywordID, IdxKeywordID);
            
            IdxVertragID = reader.GetOrdinal(CFieldVertragID);
            CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);
            
            IdxWert = reader.GetOrdinal(CFieldWert);
            CFieldIdxDict.Add(CFieldWert, IdxWert);
            
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            
            IdxBetrag = reader.GetOrdinal(CFieldBetrag);
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
            
            IdxWaehrung = reader.GetOrdinal(CFieldWaehrung);
            CFieldIdxDict.Add(CFieldWaehrung, IdxWaehrung);
            
            IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
            CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
            
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Load entity data without null checks.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The ordinal cache is filled from the first reader that loads a row of this type.
            if(CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values are written by ref straight into the backing fields, so loaded data skips
            // BeginEdit, change events, string length checks and the Datum clamping of the
            // setters.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _vertragKeywordID, IdxVertragKeywordID);
            preader.SetValue(ref _keywordID, IdxKeywordID);
            preader.SetValue(ref _vertragID, IdxVertragID);
            preader.SetValue(ref _wert, IdxWert);
            preader.SetValue(ref _datum, IdxDatum);
            preader.SetValue(ref _betrag, IdxBetrag);
            preader.SetValue(ref _waehrung, IdxWaehrung);
            preader.SetValue(ref _adresseID, IdxAdresseID);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion Load

        #region Navigation

        /// <summary>
        /// Set while the Vertrag setter runs, so the getter returns the field as is and does not
        /// reload the contract during the fixup.
        /// </summary>
        private bool lockVertrag;
        private Vertrag _vertrag;

        public virtual Vertrag Vertrag
        {
            get
            {
                // Without a UnitOfWork, the cached object is returned unchanged whatever VertragID
                // holds.
                if (!lockVertrag && UnitOfWork != null)
                {
                    // The cache is reloaded when it is empty or points to a different id, so
                    // changing VertragID invalidates it. A null id clears the cache and returns
                    // null.
                    if(_vertrag == null || _vertrag.VertragID != VertragID)
                    {
                        if(!VertragID.HasValue)
                        {
                            _vertrag = null;
                            return null;
                        }
                        else
                        {
                            _vertrag = GetRepository<Rendazo.MeinGeld.Services.PocoEntities.Vertrag>().GetById((int)VertragID);
                        }
                    }
                }
                return _vertrag;
            }
            set
            {
                // Reading the getter first may load the current parent, so the fixup can remove
                // this entity from its set.
                var oldValue = Vertrag;
                if(oldValue != value)
                {
                    lockVertrag = true;
                    try
                    {
                        // An empty field name is passed to BeginEdit for changes to a navigation
                        // property.
                        BeginEdit<VertragKeyword>("");
                        _vertrag = value;
                        FixupVertrag(oldValue);
                        OnPropertyChanged(null, "Vertrag");
                    }
                    finally
                    {
                        lockVertrag = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads or writes the cached contract directly, with no loading, fixup, VertragID sync or
        /// change event, so the caller must supply a matching object.
        /// </summary>
        public Vertrag PreloadVertrag
        {
            get { return _vertrag; }
            set { _vertrag = value; }
        }

        private bool lockKeyword;
        private Keyword _keyword;

        public virtual Keyword Keyword
        {
            get
            {
                // Same lazy load as Vertrag, keyed by KeywordID.
                if (!lockKeyword && UnitOfWork != null)
                {
                    if(_keyword == null || _keyword.KeywordID != KeywordID)
                    {
                        if(!KeywordID.HasValue)
                        {
                            _keyword = null;
                            return null;
                        }
                        else
                        {
                            _keyword = GetRepository<Rendazo.MeinGeld.Services.PocoEntities.Keyword>().GetById((int)KeywordID);
                        }
                    }
                }
                return _keyword;
            }
            set
            {
                // Same flow as the Vertrag setter, using FixupKeyword.
                var oldValue = Keyword;
                if(oldValue != value)
                {
                    lockKeyword = true;
                    try
                    {
                        BeginEdit<VertragKeyword>("");
                        _keyword = value;
                        FixupKeyword(oldValue);
                        OnPropertyChanged(null, "Keyword");
                    }
                    finally
                    {
                        lockKeyword = false;
                    }
                }
            }
        }

        /// <summary>
        /// Direct access to the cached keyword, with the same limits as PreloadVertrag.
        /// </summary>
        public Keyword PreloadKeyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        private bool lockAdresse;
        private Adresse _adresse;

        public virtual Adresse Adresse
        {
            get
            {
                // Same lazy load as Vertrag, keyed by AdresseID.
                if (!lockAdresse && UnitOfWork != null)
                {
                    if(_adresse == null || _adresse.AdresseID != AdresseID)
                    {
                        if(!AdresseID.HasValue)
                        {
                            _adresse = null;
                            return null;
                        }
                        else
                        {
                            _adresse = GetRepository<Rendazo.MeinGeld.Services.PocoEntities.Adresse>().GetById((int)AdresseID);
                        }
                    }
                }
                return _adresse;
            }
            set
            {
                // Same flow as the Vertrag setter, using FixupAdresse.
                var oldValue = Adresse;
                if(oldValue != value)
                {
                    lockAdresse = true;
                    try
                    {
                        BeginEdit<VertragKeyword>("");
                        _adresse = value;
                        FixupAdresse(oldValue);
                        OnPropertyChanged(null, "Adresse");
                    }
                    finally
                    {
                        lockAdresse = false;
                    }
                }
            }
        }

        /// <summary>
        /// Direct access to the cached address, with the same limits as PreloadVertrag.
        /// </summary>
        public Adresse PreloadAdresse
        {
            get { return _adresse; }
            set { _adresse = value; }
        }

        protected void FixupVertrag(Vertrag previousValue)
        {
            // Removes this entity from the old contract's set only when VertragKeywordsNotNull is
            // true.
            if (previousValue != null && previousValue.VertragKeywordsNotNull)
            {
                previousValue.VertragKeywords.Remove(this);
            }

            // The getter returns _vertrag without reloading because lockVertrag is held by the
            // setter calling this method.
            if (Vertrag != null)
            {

                Vertrag.VertragKeywords.Add(this);

                if (VertragID != Vertrag.VertragID)
                {
                    // This runs the VertragID setter. Its stale check finds the ids already equal,
                    // so the new contract is kept.
                    VertragID = (int)Vertrag.VertragID;
                }
            }
            else if (!_settingFK)
            {
                VertragID = null;
            }
        }

        protected void FixupKeyword(Keyword previousValue)
        {
            // Mirror of FixupVertrag for the keyword side: this entity leaves the old keyword's
            // set.
            if (previousValue != null && previousValue.VertragKeywordsNotNull)
            {
                previousValue.VertragKeywords.Remove(this);
            }

            if (Keyword != null)
            {

                Keyword.VertragKeywords.Add(this);

                // Syncing the id runs the KeywordID setter, whose stale check sees matching ids
                // and keeps the new keyword.
                if (KeywordID != Keyword.KeywordID)
                {
                    KeywordID = (int)Keyword.KeywordID;
                }
            }
            else if (!_settingFK)
            {
                KeywordID = null;
            }
        }

        protected void FixupAdresse(Adresse previousValue)
        {
            // Only the id is kept in step, and no collection on Adresse is updated.
            if (Adresse != null)
            {

                if (AdresseID != Adresse.AdresseID)
                {
                    AdresseID = (int)Adresse.AdresseID;
                }
            }
            else if (!_settingFK)
            {
                AdresseID = null;
            }
        }

        public override void AddToRepository()
        {
            // Does nothing when there is no UnitOfWork or no repository for this type.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Rendazo.MeinGeld.Services.PocoEntities.VertragKeyword>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Releases references to parent object(s).
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // Setting each parent to null runs its fixup: this entity is removed from the Vertrag
            // and Keyword sets, and all three foreign ids are cleared because _settingFK is false.
            base.UpdateNavPropsOnDelete();
            Vertrag = null;
            Keyword = null;
            Adresse = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            List<ILinkedEntity> linkedEntities = new List<ILinkedEntity>();
            // Only parent links are listed, so asking for children alone returns an empty list.
            if(type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if(VertragID.HasValue)
                {
                    // An entry is added only when the foreign id has a value. Reading Entity
                    // through the getter may load the parent, and without a UnitOfWork it gives
                    // whatever object is cached, which may be null.
                    linkedEntities.Add(new LinkedEntity { Entity = Vertrag, IsSet = false, Name = "Vertrag", Id = VertragID, IdName = CFieldVertragID });
                }
                if(KeywordID.HasValue)
                {
                    linkedEntities.Add(new LinkedEntity { Entity = Keyword, IsSet = false, Name = "Keyword", Id = KeywordID, IdName = CFieldKeywordID });
                }
                if(AdresseID.HasValue)
                {
                    linkedEntities.Add(new LinkedEntity { Entity = Adresse, IsSet = false, Name = "Adresse", Id = AdresseID, IdName = CFieldAdresseID });
                }
            }
            return linkedEntities;
        }

        #endregion Navigation
    }
}
