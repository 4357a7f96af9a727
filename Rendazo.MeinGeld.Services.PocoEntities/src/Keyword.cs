/*
 * Keyword maps one row of the Keyword table to an in-memory entity with eight scalar fields and
 * four child sets (DokumentKeywords, KeywordDokumentArts, VertragKeywords, KeywordVertragstyps),
 * each linked by the child's KeywordID. Rows are filled either by InternalLoadDataFromReader,
 * which resolves column ordinals once into static indexes, or by the static Preload methods, which
 * load masters and details together and hand each Keyword a ready list. Each scalar setter skips
 * equal values and wraps the assignment between BeginEdit and OnPropertyChanged. The child sets
 * are cached in fields, built on first access or by a Preload call, and dropped again by their
 * Reset methods or RestorePocoState. A CollectionChanged handler on each set keeps the child's
 * Keyword reference in step with membership.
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
    /// POCO-Klasse der Tabelle Keyword.
    /// </summary>
    public partial class Keyword : KeywordBase, IKeywordPlain
    {
        #region Fields

        /// <summary>
        /// Backing field of the key; on a new entity it stays zero or less until the KeywordID
        /// getter asks GetNextId for a value.
        /// </summary>
        private int _keywordID;
        private int? _datentyp;
        /// <summary>
        /// Shared by the length check in the Name setter and by CutStringToLength in SetNameSafe,
        /// so both apply the same limit.
        /// </summary>
        public const int CNameMaxLength = 255;
        private string _name;
        private int? _sysFlags;
        /// <summary>
        /// Raw row version bytes; GetRowVersion and SetRowVersion convert between this array and a
        /// ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private int? _sysID;
        public const int CListeMaxLength = 4000;
        private string _liste;
        private int _bereich;

        /// <summary>
        /// These names are used twice: as the property keys passed to BeginEdit and
        /// OnPropertyChanged, and as the column names looked up with GetOrdinal in
        /// InitFieldIdxDict, so renaming one affects both.
        /// </summary>
        public const string CFieldKeywordID = "KeywordID";
        public const string CFieldDatentyp = "Datentyp";
        public const string CFieldName = "Name";
        public const string CFieldSysFlags = "SysFlags";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldSysID = "SysID";
        public const string CFieldListe = "Liste";
        public const string CFieldBereich = "Bereich";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// A stored entity (not IsNew) counts as having an id even if _keywordID is zero; a new one
        /// only once a positive id has been stored, e.g. after the KeywordID getter has run. The
        /// navigation getters use this to pick an id query or a reference match.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _keywordID > 0;
        }

        /// <summary>
        /// Goes through the KeywordID getter rather than the field, so on a new entity without an
        /// id this call itself assigns one from GetNextId.
        /// </summary>
        public override int GetId()
        {
            return KeywordID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int KeywordID
        {
            // Reading has a side effect: on a new entity with _keywordID 0 the first read stores
            // GetNextId(0) and later reads return that stored value; a stored entity returns the
            // field as it is, even if zero.
            get
            {
                if (_keywordID <= 0 && IsNew)
                {
                    _keywordID = GetNextId(_keywordID);
                }
                return _keywordID;
            }
            set
            {
                // Each setter keeps the same order: compare, BeginEdit, assign, OnPropertyChanged;
                // writing the current value again triggers neither the edit nor a notification.
                if (_keywordID != value)
                {
                    BeginEdit<Keyword>(CFieldKeywordID);
                    _keywordID = value;
                    OnPropertyChanged(null, CFieldKeywordID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Datentyp
        {
            get { return _datentyp; }
            set
            {
                // Lifted comparison on int?: null against null counts as equal, null against 5 as
                // different, so clearing or setting a value both register as changes.
                if (_datentyp != value)
                {
                    BeginEdit<Keyword>(CFieldDatentyp);
                    _datentyp = value;
                    OnPropertyChanged(null, CFieldDatentyp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // String != compares content, so assigning an equal but distinct string instance
                // is not an edit.
                if (_name != value)
                {
                    BeginEdit<Keyword>(CFieldName);
                    // Runs after BeginEdit and receives value by ref, so whatever it leaves in
                    // value is what gets stored and reported.
                    CheckStringLength(CNameMaxLength, ref value, CFieldName);
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Name'
        /// </summary>
        public int NameMaxLength
        {
            // Instance access to the column limit, for callers that hold an entity rather than the
            // type.
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent)
        {
            // Same as the two-argument overload with exceptOnCut false: an overlong text is
            // shortened and stored, never rejected.
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            // The text is shortened first and the throw happens before Name is touched, so with
            // exceptOnCut true and a text that CutStringToLength reports as cut, Name keeps its
            // old value and no edit is begun.
            bool cut;
            var t = Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldName,
                    MaxLength = CNameMaxLength
                };
            }
            // Goes through the Name setter, so the shortened text still passes BeginEdit, the
            // length check and the notification; the return value only reports whether shortening
            // happened.
            Name = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? SysFlags
        {
            get { return _sysFlags; }
            set
            {
                if (_sysFlags != value)
                {
                    BeginEdit<Keyword>(CFieldSysFlags);
                    _sysFlags = value;
                    OnPropertyChanged(null, CFieldSysFlags);
                }
            }
        }

        /// <summary>
        /// The only scalar without XmlIgnore and DataMember, so serializers that honour those
        /// attributes treat it differently from the other columns.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, not reference: a new array with the same bytes
                // counts as unchanged; on change the caller's array itself is stored, not a copy.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Keyword>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? SysID
        {
            get { return _sysID; }
            set
            {
                // Same nullable comparison as Datentyp: null to value and value to null both count
                // as a change.
                if (_sysID != value)
                {
                    BeginEdit<Keyword>(CFieldSysID);
                    _sysID = value;
                    OnPropertyChanged(null, CFieldSysID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Liste
        {
            get { return _liste; }
            set
            {
                if (_liste != value)
                {
                    BeginEdit<Keyword>(CFieldListe);
                    // As with Name, the check sees value after BeginEdit and may alter it through
                    // ref before it is stored.
                    CheckStringLength(CListeMaxLength, ref value, CFieldListe);
                    _liste = value;
                    OnPropertyChanged(null, CFieldListe);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Liste'
        /// </summary>
        public int ListeMaxLength
        {
            // Instance access to the 4000-character limit of Liste.
            get { return CListeMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Liste' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetListeSafe(string newContent)
        {
            // Delegates with exceptOnCut false, so overlong text is shortened rather than
            // rejected.
            return SetListeSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Liste' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetListeSafe(string newContent, bool exceptOnCut)
        {
            // Shortening is computed before any change; when it cut the text and exceptOnCut is
            // true, the exception leaves Liste untouched.
            bool cut;
            var t = Utils.CutStringToLength(newContent, CListeMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldListe,
                    MaxLength = CListeMaxLength
                };
            }
            // Assigned through the Liste setter, so the usual edit tracking and notification apply
            // to the shortened text.
            Liste = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int Bereich
        {
            get { return _bereich; }
            set
            {
                // Non-nullable, so a default entity holds 0 here until a value is set or read from
                // the database.
                if (_bereich != value)
                {
                    BeginEdit<Keyword>(CFieldBereich);
                    _bereich = value;
                    OnPropertyChanged(null, CFieldBereich);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        #region DokumentKeywords
        /// <summary>
        /// Cached child set; null means it has not been built yet, not that there are no children.
        /// </summary>
        private FixupCollection<DokumentKeyword> _dokumentKeywords;

        /// <summary>
        /// Lets callers test whether the set has been built without running the getter, which would
        /// query the repository.
        /// </summary>
        public bool DokumentKeywordsNotNull
        {
            get { return _dokumentKeywords != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentKeywords'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentKeywords()
        {
            // The next read of DokumentKeywords queries the repository again; the old list keeps
            // its own handler subscription.
            _dokumentKeywords = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<DokumentKeyword> DokumentKeywords
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                // With no UnitOfWork the empty list is still cached, so attaching a unit of work
                // later does not load rows until the set is reset.
                if (_dokumentKeywords == null)
                {
                    var list = new FixupCollection<DokumentKeyword>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentKeyword>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The id is read into a local before the query, so the lambda compares
                            // against a fixed value rather than calling GetId per row.
                            var listItems = repository.Where(item => item.KeywordID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new entity without an id cannot be matched by key, so rows are
                            // matched by reference to this instance.
                            var listItems = repository.Where(item => item.Keyword == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed only after Load, so the loaded rows are not passed through the
                    // fixup handler by this subscription; only later adds and removes are.
                    list.CollectionChanged += FixupDokumentKeywords;
                    _dokumentKeywords = list;
                }
                return _dokumentKeywords;
            }
        }

        /// <summary>
        /// Replaces any cached set with the given rows without a query; liste must not be null,
        /// since its Count is read directly.
        /// </summary>
        public void PreloadDokumentKeywords(List<DokumentKeyword> liste)
        {
            var list = new FixupCollection<DokumentKeyword>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentKeywords;
            _dokumentKeywords = list;
        }

        /// <summary>
        /// Added items are pointed at this Keyword; a removed item is unlinked only if it still
        /// points here, so an item already moved to another Keyword keeps its new parent.
        /// </summary>
        private void FixupDokumentKeywords(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentKeyword item in e.NewItems)
                {
                    item.Keyword = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentKeyword item in e.OldItems)
                {
                    if (item.Keyword == this)
                    {
                        item.Keyword = null;
                    }
                }
            }
        }
        #endregion DokumentKeywords

        #region KeywordDokumentArts
        /// <summary>
        /// Cached KeywordDokumentArt children; null until first read, a Preload call, or after a
        /// reset.
        /// </summary>
        private FixupCollection<KeywordDokumentArt> _keywordDokumentArts;

        /// <summary>
        /// True once the set exists; used by UpdateNavPropsOnDelete and GetLinkedEntities to avoid
        /// triggering a load.
        /// </summary>
        public bool KeywordDokumentArtsNotNull
        {
            get { return _keywordDokumentArts != null; }
        }

        /// <summary>
        /// Löscht die Menge 'KeywordDokumentArts'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetKeywordDokumentArts()
        {
            // Forces a fresh repository query on the next read of KeywordDokumentArts.
            _keywordDokumentArts = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<KeywordDokumentArt> KeywordDokumentArts
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_keywordDokumentArts == null)
                {
                    var list = new FixupCollection<KeywordDokumentArt>();
                    // Without a unit of work no query runs and an empty list is cached.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<KeywordDokumentArt>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.KeywordID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Keyword == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Handler attached after loading, so only later membership changes adjust the
                    // children's Keyword reference.
                    list.CollectionChanged += FixupKeywordDokumentArts;
                    _keywordDokumentArts = list;
                }
                return _keywordDokumentArts;
            }
        }

        /// <summary>
        /// Installs a preloaded list in place of the cached set; the getter's query is skipped
        /// entirely.
        /// </summary>
        public void PreloadKeywordDokumentArts(List<KeywordDokumentArt> liste)
        {
            var list = new FixupCollection<KeywordDokumentArt>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupKeywordDokumentArts;
            _keywordDokumentArts = list;
        }

        /// <summary>
        /// Keeps KeywordDokumentArt.Keyword in step with membership; a removed item pointing
        /// elsewhere is left as it is.
        /// </summary>
        private void FixupKeywordDokumentArts(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (KeywordDokumentArt item in e.NewItems)
                {
                    item.Keyword = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (KeywordDokumentArt item in e.OldItems)
                {
                    if (item.Keyword == this)
                    {
                        item.Keyword = null;
                    }
                }
            }
        }
        #endregion KeywordDokumentArts

        #region VertragKeywords
        /// <summary>
        /// Cached VertragKeyword children; null means not yet built.
        /// </summary>
        private FixupCollection<VertragKeyword> _vertragKeywords;

        public bool VertragKeywordsNotNull
        {
            get { return _vertragKeywords != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragKeywords'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragKeywords()
        {
            // Dropping the cache makes the next getter call reload from the repository.
            _vertragKeywords = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<VertragKeyword> VertragKeywords
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_vertragKeywords == null)
                {
                    var list = new FixupCollection<VertragKeyword>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragKeyword>();
                        // Id lookup for stored or id-bearing entities; otherwise the reference
                        // match below is used.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.KeywordID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Keyword == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Only changes after this point reach the fixup handler through this
                    // subscription.
                    list.CollectionChanged += FixupVertragKeywords;
                    _vertragKeywords = list;
                }
                return _vertragKeywords;
            }
        }

        /// <summary>
        /// Takes over the given list as the set, as used by PreloadVertragKeywords; the list must
        /// not be null.
        /// </summary>
        public void PreloadVertragKeywords(List<VertragKeyword> liste)
        {
            var list = new FixupCollection<VertragKeyword>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragKeywords;
            _vertragKeywords = list;
        }

        /// <summary>
        /// Adding sets the child's Keyword to this instance; removing clears it only when it still
        /// refers to this instance.
        /// </summary>
        private void FixupVertragKeywords(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragKeyword item in e.NewItems)
                {
                    item.Keyword = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragKeyword item in e.OldItems)
                {
                    if (item.Keyword == this)
                    {
                        item.Keyword = null;
                    }
                }
            }
        }
        #endregion VertragKeywords

        #region KeywordVertragstyps
        /// <summary>
        /// Cached KeywordVertragstyp children; built lazily like the other sets.
        /// </summary>
        private FixupCollection<KeywordVertragstyp> _keywordVertragstyps;

        public bool KeywordVertragstypsNotNull
        {
            get { return _keywordVertragstyps != null; }
        }

        /// <summary>
        /// Löscht die Menge 'KeywordVertragstyps'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetKeywordVertragstyps()
        {
            // The next read of KeywordVertragstyps rebuilds the set from the repository.
            _keywordVertragstyps = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<KeywordVertragstyp> KeywordVertragstyps
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_keywordVertragstyps == null)
                {
                    var list = new FixupCollection<KeywordVertragstyp>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<KeywordVertragstyp>();
                        // Same choice as the other sets: query by KeywordID when an id exists,
                        // otherwise match unsaved rows by reference.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.KeywordID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Keyword == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so loaded rows are not re-linked by the fixup handler
                    // through this subscription.
                    list.CollectionChanged += FixupKeywordVertragstyps;
                    _keywordVertragstyps = list;
                }
                return _keywordVertragstyps;
            }
        }

        /// <summary>
        /// Sets a ready list without querying; it replaces any set built earlier.
        /// </summary>
        public void PreloadKeywordVertragstyps(List<KeywordVertragstyp> liste)
        {
            var list = new FixupCollection<KeywordVertragstyp>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupKeywordVertragstyps;
            _keywordVertragstyps = list;
        }

        /// <summary>
        /// Mirrors membership onto KeywordVertragstyp.Keyword; removal leaves items already
        /// pointing to another Keyword alone.
        /// </summary>
        private void FixupKeywordVertragstyps(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (KeywordVertragstyp item in e.NewItems)
                {
                    item.Keyword = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (KeywordVertragstyp item in e.OldItems)
                {
                    if (item.Keyword == this)
                    {
                        item.Keyword = null;
                    }
                }
            }
        }
        #endregion KeywordVertragstyps
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Supplies the concrete type when the base class needs a new instance of this entity.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Keyword();
        }

        /// <summary>
        /// After the base restores state, all four cached sets are dropped so the next access
        /// rebuilds them instead of keeping lists built before the restore.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _dokumentKeywords = null;
            _keywordDokumentArts = null;
            _vertragKeywords = null;
            _keywordVertragstyps = null;
        }

        /// <summary>
        /// The row version is derived from the SSMA_TimeStamp bytes; a null or empty array goes
        /// into ConvertByteArrayToUInt64 as it is.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Written through the SSMA_TimeStamp setter, so a changed version is edit-tracked and
        /// notified like any other column.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // No sets of its own are reset here; only the base behaviour runs.
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Keyword throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Fields are copied directly, bypassing the setters: the destination gets no BeginEdit
            // or notifications, shares the same SSMA_TimeStamp array, and keeps its own child
            // sets.
            var p = destination as Keyword;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._keywordID = _keywordID;
            p._datentyp = _datentyp;
            p._name = _name;
            p._sysFlags = _sysFlags;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
            p._sysID = _sysID;
            p._liste = _liste;
            p._bereich = _bereich;
        }

        /// <summary>
        /// Column ordinals are static, so every Keyword instance reads with the positions found in
        /// the first reader passed to InitFieldIdxDict.
        /// </summary>
        public static int IdxKeywordID { get; private set; }
        public static int IdxDatentyp { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxSysFlags { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxSysID { get; private set; }
        public static int IdxListe { get; private set; }
        public static int IdxBereich { get; private set; }

        /// <summary>
        /// Null until the first reader is processed; the cleanup action registered in
        /// InitFieldIdxDict sets it back to null.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Returns before the null check, so once the indexes exist a null reader is accepted
            // and ignored.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registered before the dictionary is built, so the cleanup can later force ordinals
            // to be resolved again from a new reader.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // Each column's ordinal goes into both its Idx property and the dictionary; all later
            // readers are assumed to have these columns at the same positions.
            IdxKeywordID = reader.GetOrdinal(CFieldKeywordID);
            CFieldIdxDict.Add(CFieldKeywordID, IdxKeywordID);
            IdxDatentyp = reader.GetOrdinal(CFieldDatentyp);
            CFieldIdxDict.Add(CFieldDatentyp, IdxDatentyp);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxSysFlags = reader.GetOrdinal(CFieldSysFlags);
            CFieldIdxDict.Add(CFieldSysFlags, IdxSysFlags);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxSysID = reader.GetOrdinal(CFieldSysID);
            CFieldIdxDict.Add(CFieldSysID, IdxSysID);
            IdxListe = reader.GetOrdinal(CFieldListe);
            CFieldIdxDict.Add(CFieldListe, IdxListe);
            IdxBereich = reader.GetOrdinal(CFieldBereich);
            CFieldIdxDict.Add(CFieldBereich, IdxBereich);
        }

        /// <summary>
        /// Fields are filled through ref directly from the reader, bypassing the setters, so
        /// loading begins no edit, raises no notification and never calls GetNextId.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Lazy ordinal setup on the first row; afterwards the cached indexes are used
            // unchanged.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _keywordID, IdxKeywordID);
            preader.SetValue(ref _datentyp, IdxDatentyp);
            preader.SetValue(ref _name, IdxName);
            preader.SetValue(ref _sysFlags, IdxSysFlags);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            preader.SetValue(ref _sysID, IdxSysID);
            preader.SetValue(ref _liste, IdxListe);
            preader.SetValue(ref _bereich, IdxBereich);
        }

        public override void AddToRepository()
        {
            // Without a unit of work or repository the entity is not added and no error is raised.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Keyword>();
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
            // Only sets already built are emptied, so deleting does not trigger loads; each loop
            // walks a ToList snapshot because Remove changes the collection being iterated.
            base.UpdateNavPropsOnDelete();
            if (DokumentKeywordsNotNull)
            {
                foreach (var item in DokumentKeywords.ToList())
                {
                    DokumentKeywords.Remove(item);
                }
            }
            if (KeywordDokumentArtsNotNull)
            {
                foreach (var item in KeywordDokumentArts.ToList())
                {
                    KeywordDokumentArts.Remove(item);
                }
            }
            if (VertragKeywordsNotNull)
            {
                foreach (var item in VertragKeywords.ToList())
                {
                    VertragKeywords.Remove(item);
                }
            }
            if (KeywordVertragstypsNotNull)
            {
                foreach (var item in KeywordVertragstyps.ToList())
                {
                    KeywordVertragstyps.Remove(item);
                }
            }
        }

        /// <summary>
        /// Only child sets are reported; a request for any type other than Children or All returns
        /// an empty list. With skipNullSets false, unbuilt sets are loaded through their getters
        /// first.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Example: type All, skipNullSets true and only DokumentKeywords built with two items
            // gives two entries, both named DokumentKeywords.
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                if (_dokumentKeywords != null || !skipNullSets)
                {
                    foreach (var item in DokumentKeywords)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentKeywords" });
                    }
                }
                if (_keywordDokumentArts != null || !skipNullSets)
                {
                    foreach (var item in KeywordDokumentArts)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "KeywordDokumentArts" });
                    }
                }
                if (_vertragKeywords != null || !skipNullSets)
                {
                    foreach (var item in VertragKeywords)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragKeywords" });
                    }
                }
                if (_keywordVertragstyps != null || !skipNullSets)
                {
                    foreach (var item in KeywordVertragstyps)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "KeywordVertragstyps" });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all Keyword and DokumentKeyword rows once and links both sides of 'DokumentKeywords' without further queries.
        /// </summary>
        public static int PreloadDokumentKeywords(IUnitOfWork unitOfWork)
        {
            // The detail key is int?, so a detail without KeywordID fails DetailMasterKeyNotNull,
            // and with a null key both the equality and the greater-than comparisons evaluate to
            // false.
            return new PreloadDataAndNavProps<Keyword, DokumentKeyword, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Keyword",
                NameDetail = "DokumentKeyword",
                NameOfSet = "DokumentKeywords",
                DetailMasterKey = detail => detail.KeywordID,
                EqualFunc = (master, detail) => master.GetId() == detail.KeywordID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KeywordID,
                DetailMasterKeyNotNull = detail => detail.KeywordID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKeyword = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentKeywords(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Keyword and KeywordDokumentArt rows once and links both sides of 'KeywordDokumentArts' without further queries.
        /// </summary>
        public static int PreloadKeywordDokumentArts(IUnitOfWork unitOfWork)
        {
            // Same setup for KeywordDokumentArt; masters are compared by GetId against the
            // nullable KeywordID of each detail.
            return new PreloadDataAndNavProps<Keyword, KeywordDokumentArt, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Keyword",
                NameDetail = "KeywordDokumentArt",
                NameOfSet = "KeywordDokumentArts",
                DetailMasterKey = detail => detail.KeywordID,
                EqualFunc = (master, detail) => master.GetId() == detail.KeywordID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KeywordID,
                DetailMasterKeyNotNull = detail => detail.KeywordID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKeyword = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadKeywordDokumentArts(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Keyword and VertragKeyword rows once and links both sides of 'VertragKeywords' without further queries.
        /// </summary>
        public static int PreloadVertragKeywords(IUnitOfWork unitOfWork)
        {
            // Same setup for VertragKeyword; the list handed to each master replaces its cached
            // VertragKeywords.
            return new PreloadDataAndNavProps<Keyword, VertragKeyword, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Keyword",
                NameDetail = "VertragKeyword",
                NameOfSet = "VertragKeywords",
                DetailMasterKey = detail => detail.KeywordID,
                EqualFunc = (master, detail) => master.GetId() == detail.KeywordID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KeywordID,
                DetailMasterKeyNotNull = detail => detail.KeywordID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKeyword = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragKeywords(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Loads all Keyword and KeywordVertragstyp rows once and links both sides of 'KeywordVertragstyps' without further queries.
        /// </summary>
        public static int PreloadKeywordVertragstyps(IUnitOfWork unitOfWork)
        {
            // Same setup for KeywordVertragstyp, linking details through PreloadKeyword and
            // masters through PreloadKeywordVertragstyps.
            return new PreloadDataAndNavProps<Keyword, KeywordVertragstyp, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Keyword",
                NameDetail = "KeywordVertragstyp",
                NameOfSet = "KeywordVertragstyps",
                DetailMasterKey = detail => detail.KeywordID,
                EqualFunc = (master, detail) => master.GetId() == detail.KeywordID,
                GreaterFunc = (master, detail) => master.GetId() > detail.KeywordID,
                DetailMasterKeyNotNull = detail => detail.KeywordID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadKeyword = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadKeywordVertragstyps(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs the four preloads one after another with the same unit of work and discards their
        /// return values.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadDokumentKeywords(unitOfWork);
            PreloadKeywordDokumentArts(unitOfWork);
            PreloadVertragKeywords(unitOfWork);
            PreloadKeywordVertragstyps(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
