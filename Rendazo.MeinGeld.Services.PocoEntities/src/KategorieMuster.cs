/*
 * Represents a category row that can name a parent category of the same type, so categories form a
 * tree through ParentId. Values arrive through InternalLoadDataFromReader, which reads column
 * ordinals cached in static fields on first use. Values change through property setters that call
 * BeginEdit before and OnPropertyChanged after an actual change. The parent reference
 * ParentKategorie and the child collection ChildKategorieSet are loaded lazily from the unit of
 * work's repository. FixupParentKategorie and FixupChildKategorieSet keep both sides and ParentId
 * in step, while bulk preloading fills both sides without those fixups. KategorieMusterPlain is an
 * untracked property bag on the same interface, with a Copy helper that works between either kind.
 */
using System;

using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq.Expressions;

using System.Xml.Serialization;
using System.Xml.Schema;

using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Utils = Rendazo.Utils.Classes.Utils;

    /// <summary>
    /// Each setter returns early when the new value equals the stored one, so reassigning a value
    /// begins no edit and raises no notification.
    /// </summary>
    [Serializable()]
    public class KategorieMuster : KategorieMusterBase, IKategorieMusterPlain
    {
        #region SimpleProps

        /// <summary>
        /// Column names: InitFieldIdxDict looks up reader ordinals by them, and the setters pass
        /// them to BeginEdit and OnPropertyChanged.
        /// </summary>
        public const string CFieldId = "Id";
        public const string CFieldParentId = "ParentId";
        public const string CFieldTyp = "Typ";
        public const string CFieldKategoriename = "Kategoriename";
        public const string CFieldKennzahl = "Kennzahl";
        public const string CFieldFolge = "Folge";
        public const string CFieldIdent = "Ident";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldSteuerRelevant = "SteuerRelevant";

        private int _id;
        private int? _parentId;
        private int? _typ;
        private string _kategoriename;
        /// <summary>
        /// Limit for Kategoriename, enforced by the setter through CheckStringLength and by
        /// SetKategorienameSafe through cutting.
        /// </summary>
        public const Int32 CKategorienameMaxLength = 70;
        private string _kennzahl;
        public const Int32 CKennzahlMaxLength = 24;
        private int? _folge;
        private int? _ident;
        /// <summary>
        /// Row version bytes; GetRowVersion and SetRowVersion translate them to and from a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        private bool? _steuerRelevant;

        public override bool HasId()
        {
            // Reads the field rather than Id, so asking does not trigger id assignment. A loaded
            // entity counts as having an id whatever its value; a new one only once a positive id
            // is stored.
            return (!IsNew || _id > 0);
        }

        public override int GetId()
        {
            return Id;
        }

        public virtual int Id
        {
            get
            {
                // A new entity without a positive id gets one from GetNextId on its first read, so
                // reading Id, including through GetId, changes state; later reads return the
                // stored value.
                if (_id <= 0 && IsNew)
                {
                    _id = GetNextId(_id);
                }
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    BeginEdit<KategorieMuster>(CFieldId);
                    _id = value;
                    OnPropertyChanged(null, CFieldId);
                }
            }
        }

        public virtual int? ParentId
        {
            get
            {
                return _parentId;
            }
            set
            {
                try
                {
                    // _settingFK stays true for the whole set, including any fixup started by
                    // clearing ParentKategorie below. It tells FixupParentKategorie not to null
                    // ParentId, which would overwrite the value being stored; finally resets it
                    // even if a step throws.
                    _settingFK = true;
                    if (_parentId != value)
                    {
                        BeginEdit<KategorieMuster>(CFieldParentId);
                        // Example: the cached parent has Id 3 and ParentId is set to 7.
                        // ParentKategorie becomes null, this entity leaves parent 3's loaded child
                        // set, then _parentId becomes 7. Setting null also detaches, since Id !=
                        // null is true. Reading ParentKategorie here may query the repository,
                        // still by the old key.
                        if (ParentKategorie != null && ParentKategorie.Id != value)
                        {
                            ParentKategorie = null;
                        }
                        _parentId = value;
                        OnPropertyChanged(null, CFieldParentId);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual int? Typ
        {
            get
            {
                return _typ;
            }
            set
            {
                if (_typ != value)
                {
                    BeginEdit<KategorieMuster>(CFieldTyp);
                    _typ = value;
                    OnPropertyChanged(null, CFieldTyp);
                }
            }
        }

        public virtual string Kategoriename
        {
            get
            {
                return _kategoriename;
            }
            set
            {
                if (_kategoriename != value)
                {
                    BeginEdit<KategorieMuster>(CFieldKategoriename);
                    // value is passed by ref, so the stored string is whatever CheckStringLength
                    // leaves in it.
                    CheckStringLength(CKategorienameMaxLength, ref value, CFieldKategoriename);
                    _kategoriename = value;
                    OnPropertyChanged(null, CFieldKategoriename);
                }
            }
        }

        public Int32 KategorienameMaxLength
        {
            get { return CKategorienameMaxLength; }
        }

        public Boolean SetKategorienameSafe(String newContent)
        {
            return SetKategorienameSafe(newContent, false);
        }

        public Boolean SetKategorienameSafe(String newContent, Boolean exceptOnCut)
        {
            Boolean cutted;
            // cutted reports whether the text exceeded 70 characters. With exceptOnCut an overlong
            // value throws and the property stays unchanged; otherwise the shortened text is
            // stored and true is returned.
            String contentAfterCut = Utils.CutStringToLength(newContent, CKategorienameMaxLength, out cutted);
            if (cutted && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldKategoriename, MaxLength = CKategorienameMaxLength };
            }
            this.Kategoriename = contentAfterCut;
            return cutted;
        }

        public virtual string Kennzahl
        {
            get
            {
                return _kennzahl;
            }
            set
            {
                if (_kennzahl != value)
                {
                    BeginEdit<KategorieMuster>(CFieldKennzahl);
                    CheckStringLength(CKennzahlMaxLength, ref value, CFieldKennzahl);
                    _kennzahl = value;
                    OnPropertyChanged(null, CFieldKennzahl);
                }
            }
        }

        public Int32 KennzahlMaxLength
        {
            get { return CKennzahlMaxLength; }
        }

        public Boolean SetKennzahlSafe(String newContent)
        {
            return SetKennzahlSafe(newContent, false);
        }

        public Boolean SetKennzahlSafe(String newContent, Boolean exceptOnCut)
        {
            Boolean cutted;
            // Same scheme as SetKategorienameSafe, with the limit of 24.
            String contentAfterCut = Utils.CutStringToLength(newContent, CKennzahlMaxLength, out cutted);
            if (cutted && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldKennzahl, MaxLength = CKennzahlMaxLength };
            }
            this.Kennzahl = contentAfterCut;
            return cutted;
        }

        public virtual int? Folge
        {
            get
            {
                return _folge;
            }
            set
            {
                if (_folge != value)
                {
                    BeginEdit<KategorieMuster>(CFieldFolge);
                    _folge = value;
                    OnPropertyChanged(null, CFieldFolge);
                }
            }
        }

        public virtual int? Ident
        {
            get
            {
                return _ident;
            }
            set
            {
                if (_ident != value)
                {
                    BeginEdit<KategorieMuster>(CFieldIdent);
                    _ident = value;
                    OnPropertyChanged(null, CFieldIdent);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Arrays are compared by content, so a new array with the same bytes is not a
                // change; null and a non-null array differ.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<KategorieMuster>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        public virtual bool? SteuerRelevant
        {
            get
            {
                return _steuerRelevant;
            }
            set
            {
                if (_steuerRelevant != value)
                {
                    BeginEdit<KategorieMuster>(CFieldSteuerRelevant);
                    _steuerRelevant = value;
                    OnPropertyChanged(null, CFieldSteuerRelevant);
                }
            }
        }

        #endregion

        #region Methods

        #region Helpers
        protected override PocoBase CreatePoco()
        {
            // Gives the base class a fresh instance of this concrete type.
            return new KategorieMuster();
        }

        public override void RestorePocoState()
        {
            // After the base restore, both cached navigation values are dropped so their next
            // reads fetch them again.
            base.RestorePocoState();
            _childKategorieSet = null;
            _parentKategorie = null;
        }

        protected override ulong GetRowVersion()
        {
            // The concurrency version lives in SSMA_TimeStamp; the byte conversion is done by base
            // helpers.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the property setter, so a changed version is recorded like any other
            // edit.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();

            KategorieMuster master;
            // Reading ParentKategorie may fetch the parent from the repository. Its cached child
            // set is dropped so it is rebuilt on next access instead of keeping a list that no
            // longer matches this entity's ParentId.
            master = this.ParentKategorie;
            if (master != null)
            {
                master.ResetChildKategorieSet();
            }
            
        }

        public override void CopyTo(IPocoBase destination)
        {
            KategorieMuster destinationPoco;
            destinationPoco = destination as KategorieMuster;
            // Any other type, and null, throws InvalidCastException.
            if (!(destination is KategorieMuster))
            {
                throw new System.InvalidCastException();
            }

            // Fields are written directly, bypassing the setters: no BeginEdit, no length check,
            // no notification. The timestamp array reference is shared, and cached navigation
            // values are not copied.
            destinationPoco._id = _id;
            destinationPoco._parentId = _parentId;
            destinationPoco._typ = _typ;
            destinationPoco._kategoriename = _kategoriename;
            destinationPoco._kennzahl = _kennzahl;
            destinationPoco._folge = _folge;
            destinationPoco._ident = _ident;
            destinationPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
            destinationPoco._steuerRelevant = _steuerRelevant;
        }
        #endregion

        #region Initialisation

        /// <summary>
        /// Ordinals are cached statically from the first reader and shared by every instance; all
        /// later readers are read at these positions.
        /// </summary>
        public static int IdxId { get; private set; }
        public static int IdxParentId { get; private set; }
        public static int IdxTyp { get; private set; }
        public static int IdxKategoriename { get; private set; }
        public static int IdxKennzahl { get; private set; }
        public static int IdxFolge { get; private set; }
        public static int IdxIdent { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxSteuerRelevant { get; private set; }
        public static Dictionary<String, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<String, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(System.Data.Common.DbDataReader reader)
        {
            // Once built, the first reader's ordinals stay in use until a cleanup action nulls the
            // dictionary.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset so a cleanup run forces a rebuild from the next reader.
            CleanupList.Add(() => CFieldIdxDict = null);
            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if the reader's result lacks a column of this name.
            IdxId = reader.GetOrdinal(CFieldId);
            CFieldIdxDict.Add(CFieldId, IdxId);
            IdxParentId = reader.GetOrdinal(CFieldParentId);
            CFieldIdxDict.Add(CFieldParentId, IdxParentId);
            IdxTyp = reader.GetOrdinal(CFieldTyp);
            CFieldIdxDict.Add(CFieldTyp, IdxTyp);
            IdxKategoriename = reader.GetOrdinal(CFieldKategoriename);
            CFieldIdxDict.Add(CFieldKategoriename, IdxKategoriename);
            IdxKennzahl = reader.GetOrdinal(CFieldKennzahl);
            CFieldIdxDict.Add(CFieldKennzahl, IdxKennzahl);
            IdxFolge = reader.GetOrdinal(CFieldFolge);
            CFieldIdxDict.Add(CFieldFolge, IdxFolge);
            IdxIdent = reader.GetOrdinal(CFieldIdent);
            CFieldIdxDict.Add(CFieldIdent, IdxIdent);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxSteuerRelevant = reader.GetOrdinal(CFieldSteuerRelevant);
            CFieldIdxDict.Add(CFieldSteuerRelevant, IdxSteuerRelevant);
        }

        protected override void InternalLoadDataFromReader(System.Data.Common.DbDataReader reader)
        {

            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            // Values go straight into the fields by ref, so loading begins no edit, raises no
            // notification and skips the string length checks.
            var dataReader = new PocoDataReader(reader);
            dataReader.SetValue(ref _id, IdxId);
            dataReader.SetValue(ref _parentId, IdxParentId);
            dataReader.SetValue(ref _typ, IdxTyp);
            dataReader.SetValue(ref _kategoriename, IdxKategoriename);
            dataReader.SetValue(ref _kennzahl, IdxKennzahl);
            dataReader.SetValue(ref _folge, IdxFolge);
            dataReader.SetValue(ref _ident, IdxIdent);
            dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            dataReader.SetValue(ref _steuerRelevant, IdxSteuerRelevant);

        }
        #endregion

        #region Navigationsetvorgabe, fixup und preload

        // ReSharper disable InconsistentNaming
        private FixupCollection<KategorieMuster> _childKategorieSet = null;
        // ReSharper restore InconsistentNaming

        public void ResetChildKategorieSet()
        {
            // The next ChildKategorieSet read builds a new collection, querying the repository if
            // a unit of work is set.
            _childKategorieSet = null;
        }

        public bool ChildKategorieSetNotNull
        {
            get
            {
                // Tells whether the set is loaded without loading it; the fixups, delete handling
                // and GetLinkedEntities use it to avoid repository queries.
                return _childKategorieSet != null;
            }
        }

        public virtual FixupCollection<KategorieMuster> ChildKategorieSet
        {
            get
            {
                // Built on first read. Without a unit of work the result is an empty collection,
                // which is still cached.
                if (_childKategorieSet == null)
                {
                    var childKategorieSet = new FixupCollection<KategorieMuster>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<KategorieMuster> childKategorieSetRepository = GetRepository<KategorieMuster>();
                        // A parent with an id matches children by ParentId. Otherwise children are
                        // matched by ParentId 0 and by their ParentKategorie reference being this
                        // object.
                        if (HasId())
                        {
                            int id = GetId();
                            List<KategorieMuster> list = childKategorieSetRepository.Where(item => (item.ParentId == id)).ToList();
                            childKategorieSet.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            List<KategorieMuster> list = childKategorieSetRepository.Where(item => (item.ParentId == 0 && item.ParentKategorie == this)).ToList();
                            childKategorieSet.Load(list, true, true, list.Count);
                        }
                    }
                    // Subscribed after Load, so only later adds and removes reach
                    // FixupChildKategorieSet.
                    childKategorieSet.CollectionChanged += FixupChildKategorieSet;
                    _childKategorieSet = childKategorieSet;
                }
                return _childKategorieSet;
            }
        }

        private void PreloadChildKategorieSet(List<KategorieMuster> liste)
        {
            var childKategorieSet = new FixupCollection<KategorieMuster>();
            // Installs a preloaded list without a repository query, replacing any cached set.
            childKategorieSet.Load(liste, false, true, liste.Count);
            childKategorieSet.CollectionChanged += FixupChildKategorieSet;
            _childKategorieSet = childKategorieSet;
        }
        
        public static int PreloadChildKategorieSet(IUnitOfWork unitOfWork)
        {
            // Configures a generic loader for this self-reference: master and detail are both
            // KategorieMuster, keyed by the detail's nullable ParentId. Details with a null
            // ParentId are excluded by DetailMasterKeyNotNull. Parents are set through
            // PreloadParentKategorie and child lists through the private overload, so neither path
            // runs fixups or begins edits.
            var loader = new PreloadDataAndNavProps<KategorieMuster, KategorieMuster, int?>();
            loader.UnitOfWork = unitOfWork;
            loader.NameMaster = "KategorieMuster";
            loader.NameDetail = "KategorieMuster";
            loader.NameOfSet = "ChildKategorieSet";
            loader.DetailMasterKey = (detail => detail.ParentId);
            // Lifted int? comparisons: a null ParentId makes both == and > false.
            loader.EqualFunc = PreloadDataAndNavProps<KategorieMuster, KategorieMuster, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() == detail.ParentId);
            loader.GreaterFunc = PreloadDataAndNavProps<KategorieMuster, KategorieMuster, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() > detail.ParentId);
            loader.DetailMasterKeyNotNull = (detail => detail.ParentId != null);
            loader.SetNavPropFunc = PreloadDataAndNavProps<KategorieMuster, KategorieMuster, int?>.SetNavProp((master, detail) => detail.PreloadParentKategorie = master);
            loader.SetNavPropSetFunc = PreloadDataAndNavProps<KategorieMuster, KategorieMuster, int?>.SetNavPropSet((master, details) => master.PreloadChildKategorieSet(details));
            return loader.PreloadNavigationProperties();
        }

        // ReSharper disable InconsistentNaming
        private KategorieMuster _parentKategorie;
        // ReSharper restore InconsistentNaming
        private bool lockParentKategorie = false;

        public virtual KategorieMuster ParentKategorie
        {
            get
            {
                // While the setter holds lockParentKategorie, or without a unit of work, the
                // cached reference is returned as is. This keeps a value just assigned from being
                // replaced by a lookup on the not yet updated ParentId.
                if (!lockParentKategorie && UnitOfWork != null)
                {
                    // Otherwise the cache is refreshed when it is empty or no longer matches
                    // ParentId. Example: cached parent Id 3, ParentId now 7, so GetById(7) is
                    // loaded; ParentId null clears the cache.
                    if (_parentKategorie == null || _parentKategorie.Id != ParentId)
                    {
                        if (ParentId == null)
                        {
                            _parentKategorie = null;
                            return null;
                        }
                        else
                        {
                            int id = (int)ParentId;
                            _parentKategorie = GetRepository<KategorieMuster>().GetById(id);
                        }
                    }
                }
                return _parentKategorie;
            }
            set
            {
                // The previous value is read through the getter, so it may come from the
                // repository. Assigning the current value does nothing, which ends the mutual
                // calls between this setter and FixupChildKategorieSet.
                var previousValue = this.ParentKategorie;
                if (previousValue != value)
                {
                    try
                    {
                        // The lock is held through the fixup so nested reads of this entity's
                        // ParentKategorie return the new value.
                        lockParentKategorie = true;
                        BeginEdit<KategorieMuster>("");
                        _parentKategorie = value;
                        FixupParentKategorie(previousValue);
                        OnPropertyChanged(null, "ParentKategorie");
                    }
                    finally
                    {
                        lockParentKategorie = false;
                    }
                }
            }
        }

        public KategorieMuster PreloadParentKategorie
        {
            get
            {
                // Direct access to the cached field: no lookup, no edit, no fixup and no ParentId
                // change; the preload path uses it.
                return _parentKategorie;
            }
            set
            {
                _parentKategorie = value;
            }
        }
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // ChildKategorieSet is this type's only navigation set, so preloading all sets means
            // preloading that one.
            PreloadChildKategorieSet(unitOfWork);
        }

        // ReSharper disable InconsistentNaming
        private bool _settingFK = false;
        // ReSharper restore InconsistentNaming

        protected void FixupParentKategorie(KategorieMuster previousValue)
        {
            // The old parent's set is changed only when already loaded, avoiding a query just to
            // remove an item.
            if (previousValue != null && previousValue.ChildKategorieSetNotNull)
            {
                previousValue.ChildKategorieSet.Remove(this);
            }

            // Under the setter's lock this reads the newly assigned parent. Adding to its set,
            // which may load it, lets FixupChildKategorieSet assign this parent again; the setter
            // finds no change and returns.
            if (ParentKategorie != null)
            {
                ParentKategorie.ChildKategorieSet.Add(this);

                // Brings the key in line with the parent; the ParentId setter keeps the parent
                // because the ids then match.
                if (ParentId != ParentKategorie.Id)
                {
                    ParentId = ParentKategorie.Id;
                }
            }
            else if (!_settingFK)
            {
                // A null parent clears ParentId, except when the ParentId setter started the
                // clearing and is about to store its own value.
                ParentId = null;
            }
        }

        private void FixupChildKategorieSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added children are pointed at this parent.
            if (e.NewItems != null)
            {
                foreach (KategorieMuster item in e.NewItems)
                {
                    item.ParentKategorie = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (KategorieMuster item in e.OldItems)
                {
                    // A removed child is cleared only if it still points here. On a move,
                    // FixupParentKategorie removes the child from this set after its new parent is
                    // assigned, and that move must not be undone.
                    if (item.ParentKategorie == this)
                    {
                        item.ParentKategorie = null;
                    }
                }
            }
        }

        #endregion

        #region Repository Add Delete

        public override void AddToRepository()
        {
            // Without a unit of work or a repository the call does nothing.
            if (UnitOfWork != null)
            {
                IEntityRepository<KategorieMuster> repository = GetRepository<KategorieMuster>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Detaches from the parent; when one was set, the fixup also nulls ParentId.
            ParentKategorie = null;
            if (ChildKategorieSetNotNull)
            {
                // Only a loaded set is emptied, so no query runs. The ToList snapshot allows
                // removing while iterating, and each removal reaching FixupChildKategorieSet
                // clears that child's parent and ParentId.
                foreach (var child in ChildKategorieSet.ToList())
                {
                    ChildKategorieSet.Remove(child);
                }
            }
        }

        #endregion

        #region GetLinkedEntities

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                // One parent entry when ParentId has a value; its Entity comes through the getter
                // and may be fetched from the repository.
                if (ParentId.HasValue)
                {
                    result.Add(new LinkedEntity() { Entity = ParentKategorie, IsSet = false, Name = "ParentKategorie", Id = ParentId, IdName = CFieldParentId });
                }
            }
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // With skipNullSets an unloaded child set is skipped; otherwise reading
                // ChildKategorieSet loads it. Child entries carry no Id.
                if (_childKategorieSet != null || !skipNullSets)
                {
                    foreach (KategorieMuster item in ChildKategorieSet)
                    {
                        result.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "ChildKategorieSet" });
                    }
                }
            }
            return result;
        }
        #endregion

        #endregion
    }

    //Base Klasse für POCO Generierung: 
    [Serializable()]
    public class KategorieMusterBase : PocoBase
    {
        public KategorieMusterBase()
        {
        }

        /// <summary>
        /// Passes both navigation property names to the base registration helpers; a static
        /// constructor runs once before the type is first used.
        /// </summary>
        static KategorieMusterBase()
        {
            //Navigations Properties registrieren:
            AddNavProp("ParentKategorie");
            //Navigations Set Properties registrieren:
            AddSetNavProp("ChildKategorieSet");
        }
    }

    #region IKategorieMusterPlain - Interface for plain ("dumb") object

    /// <summary>
    /// Holds the same values as KategorieMuster without change tracking, navigation or length
    /// limits.
    /// </summary>
    public class KategorieMusterPlain : IKategorieMusterPlain
    {
        #region IKategorieMusterPlain
        public virtual int Id { get; set; }

        public virtual int? ParentId { get; set; }

        public virtual int? Typ { get; set; }

        public virtual string Kategoriename { get; set; }

        public Boolean SetKategorienameSafe(String newContent)
        {
            return SetKategorienameSafe(newContent, false);
        }

        /// <summary>
        /// Stores the text unchanged and returns false, so exceptOnCut never throws here.
        /// </summary>
        public Boolean SetKategorienameSafe(String newContent, Boolean exceptOnCut)
        {
            this.Kategoriename = newContent;
            return false;
        }

        public virtual string Kennzahl { get; set; }

        public Boolean SetKennzahlSafe(String newContent)
        {
            return SetKennzahlSafe(newContent, false);
        }

        public Boolean SetKennzahlSafe(String newContent, Boolean exceptOnCut)
        {
            this.Kennzahl = newContent;
            return false;
        }

        public virtual int? Folge { get; set; }

        public virtual int? Ident { get; set; }

        public virtual byte[] SSMA_TimeStamp { get; set; }

        public virtual bool? SteuerRelevant { get; set; }

        #endregion

        #region Copy

        public static void Copy(IKategorieMusterPlain source, IKategorieMusterPlain destination)
        {
            Copy(source, destination, false);
        }

        public static void Copy(IKategorieMusterPlain source, IKategorieMusterPlain destination, Boolean exceptOnCut)
        {
            // Both arguments are checked before any property is written.
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException("destination");
            }
            destination.Id = source.Id;
            destination.ParentId = source.ParentId;
            destination.Typ = source.Typ;
            // Strings go through the destination's Safe setters, so a KategorieMuster destination
            // cuts them or, with exceptOnCut, throws; the properties above are already copied when
            // that happens.
            destination.SetKategorienameSafe(source.Kategoriename, exceptOnCut);
            destination.SetKennzahlSafe(source.Kennzahl, exceptOnCut);
            destination.Folge = source.Folge;
            destination.Ident = source.Ident;
            // The array reference is shared, not cloned.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            destination.SteuerRelevant = source.SteuerRelevant;
            // A destination that is also IPocoBase drops its dependent cached sets, since ParentId
            // may have changed.
            var pocoDestination = destination as IPocoBase;
            if (pocoDestination != null)
            {
                pocoDestination.ResetDependendSets();
            }
        }

        #endregion
    }

    #endregion
}
