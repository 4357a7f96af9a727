/*
 * Maps one database row with six columns onto private fields of a document-type entity, lazily
 * loads its three child sets (BSEDokument, Dokument, KeywordDokumentArt) by foreign key, and keeps
 * each child's back-reference in step when those sets change. Column ordinals are looked up from
 * the first reader and cached in static members that every instance shares, until a registered
 * cleanup clears the dictionary. Scalar setters route each real change through BeginEdit and
 * OnPropertyChanged, while reader loading and CopyTo write fields directly and skip both. Before
 * deletion, dependent BSEDokument and KeywordDokumentArt rows are removed through the unit of
 * work, and static preload methods fill the child sets of many masters in bulk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using System.Data.Common;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Serves as a keyword definition: KeywordCollection, ID and Targets expose the keyword links,
    /// the key and the attached documents through IKeywordDefinition.
    /// </summary>
    public class DokumentArt : DokumentArtBase, IKeywordDefinition, IDokumentArtPlain
    {
        /// <summary>
        /// A value of zero or less on a new entity means no key has been assigned yet; the
        /// DokumentArtID getter then fills it in on first read.
        /// </summary>
        private int _dokumentArtID;
        private string _name;
        public const int CNameMaxLength = 50;
        private string _beschreibung;
        public const int CBeschreibungMaxLength = 255;
        private int? _sysFlags;
        /// <summary>
        /// Raw row-version bytes; GetRowVersion and SetRowVersion convert them to and from a ulong.
        /// </summary>
        private Byte[] _sSMA_TimeStamp;
        private int? _sysID;
        /// <summary>
        /// These constants serve both as column names for GetOrdinal and as property names passed
        /// to BeginEdit and OnPropertyChanged, so renaming one affects reading and change tracking
        /// alike.
        /// </summary>
        public const string CFieldDokumentArtID = "DokumentArtID";
        public const string CFieldName = "Name";
        public const string CFieldBeschreibung = "Beschreibung";
        public const string CFieldSysFlags = "SysFlags";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldSysID = "SysID";
        /// <summary>
        /// Null means the set has not been loaded; the matching property getter loads it on first
        /// access, and the Reset methods and RestorePocoState put it back to null.
        /// </summary>
        private FixupCollection<BSEDokument> _bSEDokuments;
        private FixupCollection<Dokument> _dokuments;
        private FixupCollection<KeywordDokumentArt> _keywordDokumentArts;

        /// <summary>
        /// Runs the base hook first, then deletes only BSEDokument and KeywordDokumentArt rows
        /// whose foreign key matches this key.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            base.DoBeforeDelete();
            IEntityRepository<BSEDokument> bseRepository = UnitOfWork.GetRepository<BSEDokument>();
            // ToList takes a snapshot of the matches, so the repository is not changed while the
            // query result is still being enumerated.
            foreach (BSEDokument bse in bseRepository.Where(bse => bse.DokumentArtID == DokumentArtID).ToList())
            {
                bseRepository.Delete(bse);
            }

            IEntityRepository<KeywordDokumentArt> keywordRepository = UnitOfWork.GetRepository<KeywordDokumentArt>();
            foreach (KeywordDokumentArt k in keywordRepository.Where(k => k.DokumentArtID == DokumentArtID).ToList())
            {
                keywordRepository.Delete(k);
            }
        }


        /// <summary>
        /// Sammlung von Keywort-Connector
        /// </summary>
        public IEnumerable<IKeywordDefinitionConnector> KeywordCollection
        {
            // Reading this property triggers the lazy load of KeywordDokumentArts if it has not
            // happened yet.
            get { return KeywordDokumentArts; }
        }

        /// <summary>
        /// ID der Keyword-Definition
        /// </summary>
        public int ID
        {
            get { return DokumentArtID; }
        }

        /// <summary>
        /// Sammlung der Keyword-Targets
        /// </summary>
        public IEnumerable<IKeywordTarget> Targets
        {
            // Keyword targets are the Dokument children; reading this property loads them lazily.
            get { return Dokuments; }
        }

        
        /// <summary>
        /// True for any entity that is not new, whatever its key; for a new entity only once a
        /// positive key is stored. Example: a new instance with key 0 gives false, and a loaded
        /// instance with key 0 gives true.
        /// </summary>
        public override bool HasId()
        {
            // Reads the field, not the property, so asking the question never triggers GetNextId.
            return !IsNew || _dokumentArtID > 0;
        }

        /// <summary>
        /// Goes through the property, so on a new entity without a key this call can assign one via
        /// GetNextId.
        /// </summary>
        public override int GetId()
        {
            return DokumentArtID;
        }

        public virtual int DokumentArtID
        {
            get
            {
                // Assignment is lazy: only a new entity with a non-positive key calls GetNextId,
                // and once a positive value is stored, later reads return it unchanged.
                if (_dokumentArtID <= 0 && IsNew)
                {
                    _dokumentArtID = GetNextId(_dokumentArtID);
                }
                return _dokumentArtID;
            }
            set
            {
                // Like every scalar setter here, it does nothing when the value is equal;
                // otherwise BeginEdit runs before the field changes and OnPropertyChanged after,
                // so tracking sees the old value first.
                if (_dokumentArtID != value)
                {
                    BeginEdit<DokumentArt>(CFieldDokumentArtID);
                    _dokumentArtID = value;
                    OnPropertyChanged(null, CFieldDokumentArtID);
                }
            }
        }
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    BeginEdit<DokumentArt>(CFieldName);
                    // The value is passed by ref, so CheckStringLength may replace it before it is
                    // stored; the limit is 50 characters.
                    CheckStringLength(NameMaxLength, ref value, CFieldName);
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }
        public int NameMaxLength
        {
            get { return CNameMaxLength; }
        }
        /// <summary>
        /// Variant that never throws: an overlong name is cut and stored.
        /// </summary>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool changed;
            // changed reports whether the input had to be shortened to 50 characters; for example,
            // a 60-character input gives changed true.
            string newValue = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNameMaxLength, out changed);
            // With exceptOnCut the exception is thrown before any assignment, so Name keeps its
            // old value.
            if (changed && exceptOnCut)
            {
                throw new StringPropertyToLongException { PropertyName = CFieldName, MaxLength = CNameMaxLength };
            }
            // Assigns through the setter, so edit tracking and change notification still apply to
            // the cut value.
            Name = newValue;
            // The result says whether the text was cut, not whether Name actually changed.
            return changed;
        }
        public virtual string Beschreibung
        {
            get
            {
                return _beschreibung;
            }
            set
            {
                if (_beschreibung != value)
                {
                    BeginEdit<DokumentArt>(CFieldBeschreibung);
                    // Same path as Name, with a limit of 255 characters.
                    CheckStringLength(BeschreibungMaxLength, ref value, CFieldBeschreibung);
                    _beschreibung = value;
                    OnPropertyChanged(null, CFieldBeschreibung);
                }
            }
        }
        public int BeschreibungMaxLength
        {
            get { return CBeschreibungMaxLength; }
        }
        /// <summary>
        /// Variant that never throws: an overlong description is cut and stored.
        /// </summary>
        public bool SetBeschreibungSafe(string newContent)
        {
            return SetBeschreibungSafe(newContent, false);
        }
        public bool SetBeschreibungSafe(string newContent, bool exceptOnCut)
        {
            bool changed;
            // changed is true only when the input exceeded 255 characters.
            string newValue = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBeschreibungMaxLength, out changed);
            // With exceptOnCut the exception is thrown before assignment, so Beschreibung keeps
            // its old value.
            if (changed && exceptOnCut)
            {
                throw new StringPropertyToLongException { PropertyName = CFieldBeschreibung, MaxLength = CBeschreibungMaxLength };
            }
            // Goes through the setter, so edit tracking and notification apply; the return value
            // again reports only the cut.
            Beschreibung = newValue;
            return changed;
        }
        public virtual int? SysFlags
        {
            get
            {
                return _sysFlags;
            }
            set
            {
                if (_sysFlags != value)
                {
                    BeginEdit<DokumentArt>(CFieldSysFlags);
                    _sysFlags = value;
                    OnPropertyChanged(null, CFieldSysFlags);
                }
            }
        }
        public virtual Byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Byte arrays are compared by content, so assigning a new array with the same
                // bytes is not treated as a change; a reference comparison would flag it.
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<DokumentArt>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        public virtual int? SysID
        {
            get
            {
                return _sysID;
            }
            set
            {
                if (_sysID != value)
                {
                    BeginEdit<DokumentArt>(CFieldSysID);
                    _sysID = value;
                    OnPropertyChanged(null, CFieldSysID);
                }
            }
        }
        /// <summary>
        /// Gives the base class a fresh, empty instance of this concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new DokumentArt();
        }

        /// <summary>
        /// Dropping the three child sets makes the next access to each property reload it from the
        /// repository.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _bSEDokuments = null;
            _dokuments = null;
            _keywordDokumentArts = null;
        }
        
        protected override ulong GetRowVersion()
        {
            // The optimistic-concurrency version is the timestamp bytes read as an unsigned 64-bit
            // number.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Goes through the SSMA_TimeStamp setter, so a changed version is tracked and
            // announced.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }
        
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }
        
        /// <summary>
        /// Copies only the six scalar fields, bypassing setters: no edit record, no notification
        /// and no length check. Child sets are not copied, and the timestamp array reference is
        /// shared, not duplicated.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            DokumentArt target = destination as DokumentArt;
            // A null destination or one of another type ends in InvalidCastException.
            if(target == null)
            {
                throw new InvalidCastException();
            }

            target._dokumentArtID = _dokumentArtID;
            target._name = _name;
            target._beschreibung = _beschreibung;
            target._sysFlags = _sysFlags;
            target._sSMA_TimeStamp = _sSMA_TimeStamp;
            target._sysID = _sysID;
        }
        /// <summary>
        /// Column ordinals shared by all instances; they are written only while InitFieldIdxDict
        /// builds a new dictionary.
        /// </summary>
        public static int IdxDokumentArtID { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxBeschreibung { get; private set; }
        public static int IdxSysFlags { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static int IdxSysID { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Builds the shared name-to-ordinal map once. While it exists, the column layout of the
        /// first reader is used for every later read.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The early return comes before the null check, so a null reader throws only when the
            // map still has to be built.
            if (CFieldIdxDict != null)
                return;

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            
            // Registers the cleanup before building, so clearing the dictionary forces a rebuild
            // from the next reader; the Idx properties keep their values until that rebuild
            // overwrites them.
            CleanupList.Add(new PocoClassCleanup(() =>
            {
                CFieldIdxDict = null;
            }));
            CFieldIdxDict = new Dictionary<string, int>();
                        
            // GetOrdinal fails when the reader lacks the column, and that happens before the map
            // is complete.
            IdxDokumentArtID = reader.GetOrdinal(CFieldDokumentArtID);
            CFieldIdxDict.Add(CFieldDokumentArtID, IdxDokumentArtID);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
            CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);
            IdxSysFlags = reader.GetOrdinal(CFieldSysFlags);
            CFieldIdxDict.Add(CFieldSysFlags, IdxSysFlags);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxSysID = reader.GetOrdinal(CFieldSysID);
            CFieldIdxDict.Add(CFieldSysID, IdxSysID);
        }
        
        /// <summary>
        /// Marks the entity as not loaded, makes sure ordinals exist, then writes every field
        /// directly by cached ordinal, with no edit tracking or notifications.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            SetIsLoaded(false);

            if(CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            // PocoDataReader writes through ref parameters straight into the private fields.
            PocoDataReader readerHelper = new PocoDataReader(reader);

            readerHelper.SetValue(ref _dokumentArtID, IdxDokumentArtID);
            readerHelper.SetValue(ref _name, IdxName);
            readerHelper.SetValue(ref _beschreibung, IdxBeschreibung);
            readerHelper.SetValue(ref _sysFlags, IdxSysFlags);
            readerHelper.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            readerHelper.SetValue(ref _sysID, IdxSysID);
        }
        
        #region BSEDokuments
        /// <summary>
        /// Setting the field to null forces a fresh repository query on the next access to
        /// BSEDokuments.
        /// </summary>
        public void ResetBSEDokuments()
        {
            _bSEDokuments = null;
        }
        /// <summary>
        /// Forces Dokuments to reload on its next access.
        /// </summary>
        public void ResetDokuments()
        {
            _dokuments = null;
        }

        /// <summary>
        /// Forces KeywordDokumentArts to reload on its next access.
        /// </summary>
        public void ResetKeywordDokumentArts()
        {
            _keywordDokumentArts = null;
        }
        
        /// <summary>
        /// True wenn die Menge schon mal geladen wurde
        /// </summary>
        public bool BSEDokumentsNotNull
        {
            // Lets callers test whether the set is loaded without triggering the load that the
            // property getter would start.
            get { return _bSEDokuments != null; }
        }

        /// <summary>
        /// Loads on first access and caches the result. Without a UnitOfWork an empty collection is
        /// cached and stays empty until reset.
        /// </summary>
        public virtual FixupCollection<BSEDokument> BSEDokuments
        {
            get
            {
                //Set ist no initialized so without any description
                //load the necessary data.
                if (_bSEDokuments == null)
                {
                    FixupCollection<BSEDokument> fixupCollection = new FixupCollection<BSEDokument>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<BSEDokument> rep = GetRepository<BSEDokument>();
                        // Checked before GetId because calling GetId on a new entity without a key
                        // would assign one through GetNextId.
                        if (HasId())
                        {
                            int id = GetId();
                            //Wir checken hier nicht, ob eine BSEDokument im Sichtbarkeitsbereich ist, da diese dadurch
                            //nie gelöscht werden könnten!!!!
                            var liste = rep.Where(item => item.DokumentArtID == id).ToList();
                            // The handler is attached only after Load, so the fixup applies to
                            // later adds and removes, not to the initial fill.
                            fixupCollection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            //Wir checken hier nicht, ob eine BSEDokument im Sichtbarkeitsbereich ist, da diese dadurch
                            //nie gelöscht werden könnten!!!!
                            var liste = rep.Where(item => item.DokumentArtID == 0 && item.DokumentArt == this).ToList();
                            fixupCollection.Load(liste,true, true, liste.Count);
                        }
                    }
                    fixupCollection.CollectionChanged += FixupBSEDokuments;
                    _bSEDokuments = fixupCollection;
                }
                return _bSEDokuments;
            }
        }

        /// <summary>
        /// Called by the bulk preloader with the details it matched to this master; it replaces any
        /// set already cached, and Load gets false as its second argument, where the lazy path
        /// passes true.
        /// </summary>
        private void PreloadBSEDokuments(List<BSEDokument> liste)
        {
            FixupCollection<BSEDokument> fixupCollection = new FixupCollection<BSEDokument>();
            fixupCollection.Load(liste, false, true, liste.Count);
            fixupCollection.CollectionChanged += FixupBSEDokuments;
            _bSEDokuments = fixupCollection;
        }
        /// <summary>
        /// Sets up a bulk join of every DokumentArt with its BSEDokument rows by nullable foreign
        /// key and returns the count from PreloadNavigationProperties.
        /// </summary>
        public static int PreloadBSEDokuments(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<DokumentArt, BSEDokument, int?> preloader = new PreloadDataAndNavProps<DokumentArt, BSEDokument, int?>();
            preloader.UnitOfWork = unitOfWork;
            preloader.NameMaster = "DokumentArt";
            preloader.NameDetail = "BSEDokument";
            preloader.NameOfSet = "BSEDokuments";
            preloader.DetailMasterKey = detail => detail.DokumentArtID;
            // With an int? key, a null detail key makes both comparisons false, so such details
            // never match a master; DetailMasterKeyNotNull filters them as well.
            preloader.EqualFunc = (master, detail) => master.GetId() == detail.DokumentArtID;
            preloader.GreaterFunc = (master, detail) => master.GetId() > detail.DokumentArtID;
            preloader.DetailMasterKeyNotNull = detail => detail.DokumentArtID != null;
            // Each detail gets its master through PreloadDokumentArt, and each master then
            // receives its list through the private preload method.
            preloader.SetNavPropFunc = (master, detail) => detail.PreloadDokumentArt = master;
            preloader.SetNavPropSetFunc = (master, details) => master.PreloadBSEDokuments(details);
            return preloader.PreloadNavigationProperties();
        }
        /// <summary>
        /// True wenn die Menge schon mal geladen wurde
        /// </summary>
        public bool DokumentsNotNull
        {
            get { return _dokuments != null; }
        }

        /// <summary>
        /// Same lazy pattern as BSEDokuments: filter by key when there is one, else by a zero key
        /// plus a reference to this object, and cache an empty set if there is no UnitOfWork.
        /// </summary>
        public virtual FixupCollection<Dokument> Dokuments
        {
            get
            {
                //Set ist no initialized so without any description
                //load the necessary data.
                if (_dokuments == null)
                {
                    FixupCollection<Dokument> fixupCollection = new FixupCollection<Dokument>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Dokument> rep = GetRepository<Dokument>();
                        // Checked first so reading the key does not assign a new one to a new
                        // entity.
                        if (HasId())
                        {
                            int id = GetId();
                            //Wir checken hier nicht, ob eine Dokument im Sichtbarkeitsbereich ist, da diese dadurch
                            //nie gelöscht werden könnten!!!!
                            var liste = rep.Where(item => item.DokumentArtID == id).ToList();
                            fixupCollection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            //Wir checken hier nicht, ob eine Dokument im Sichtbarkeitsbereich ist, da diese dadurch
                            //nie gelöscht werden könnten!!!!
                            var liste = rep.Where(item => item.DokumentArtID == 0 && item.DokumentArt == this).ToList();
                            fixupCollection.Load(liste,true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so only later changes set or clear the children's
                    // DokumentArt.
                    fixupCollection.CollectionChanged += FixupDokuments;
                    _dokuments = fixupCollection;
                }
                return _dokuments;
            }
        }

        /// <summary>
        /// Target of the preloader's SetNavPropSetFunc; overwrites any cached Dokuments set.
        /// </summary>
        private void PreloadDokuments(List<Dokument> liste)
        {
            FixupCollection<Dokument> fixupCollection = new FixupCollection<Dokument>();
            fixupCollection.Load(liste, false, true, liste.Count);
            fixupCollection.CollectionChanged += FixupDokuments;
            _dokuments = fixupCollection;
        }
        /// <summary>
        /// Bulk preload of Dokument children, set up like the BSEDokument one; details with a null
        /// key match no master.
        /// </summary>
        public static int PreloadDokuments(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<DokumentArt, Dokument, int?> preloader = new PreloadDataAndNavProps<DokumentArt, Dokument, int?>();
            preloader.UnitOfWork = unitOfWork;
            preloader.NameMaster = "DokumentArt";
            preloader.NameDetail = "Dokument";
            preloader.NameOfSet = "Dokuments";
            preloader.DetailMasterKey = detail => detail.DokumentArtID;
            preloader.EqualFunc = (master, detail) => master.GetId() == detail.DokumentArtID;
            preloader.GreaterFunc = (master, detail) => master.GetId() > detail.DokumentArtID;
            preloader.DetailMasterKeyNotNull = detail => detail.DokumentArtID != null;
            preloader.SetNavPropFunc = (master, detail) => detail.PreloadDokumentArt = master;
            preloader.SetNavPropSetFunc = (master, details) => master.PreloadDokuments(details);
            return preloader.PreloadNavigationProperties();
        }
        /// <summary>
        /// True wenn die Menge schon mal geladen wurde
        /// </summary>
        public bool KeywordDokumentArtsNotNull
        {
            get { return _keywordDokumentArts != null; }
        }

        /// <summary>
        /// Same lazy pattern for the keyword link rows that KeywordCollection exposes.
        /// </summary>
        public virtual FixupCollection<KeywordDokumentArt> KeywordDokumentArts
        {
            get
            {
                //Set ist no initialized so without any description
                //load the necessary data.
                if (_keywordDokumentArts == null)
                {
                    FixupCollection<KeywordDokumentArt> fixupCollection = new FixupCollection<KeywordDokumentArt>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<KeywordDokumentArt> rep = GetRepository<KeywordDokumentArt>();
                        // Checked first so reading the key does not assign a new one to a new
                        // entity.
                        if (HasId())
                        {
                            int id = GetId();
                            //Wir checken hier nicht, ob eine KeywordDokumentArt im Sichtbarkeitsbereich ist, da diese dadurch
                            //nie gelöscht werden könnten!!!!
                            var liste = rep.Where(item => item.DokumentArtID == id).ToList();
                            fixupCollection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            //Wir checken hier nicht, ob eine KeywordDokumentArt im Sichtbarkeitsbereich ist, da diese dadurch
                            //nie gelöscht werden könnten!!!!
                            var liste = rep.Where(item => item.DokumentArtID == 0 && item.DokumentArt == this).ToList();
                            fixupCollection.Load(liste,true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so the fixup covers only later additions and removals.
                    fixupCollection.CollectionChanged += FixupKeywordDokumentArts;
                    _keywordDokumentArts = fixupCollection;
                }
                return _keywordDokumentArts;
            }
        }

        /// <summary>
        /// Target of the preloader's SetNavPropSetFunc; replaces any cached link set.
        /// </summary>
        private void PreloadKeywordDokumentArts(List<KeywordDokumentArt> liste)
        {
            FixupCollection<KeywordDokumentArt> fixupCollection = new FixupCollection<KeywordDokumentArt>();
            fixupCollection.Load(liste, false, true, liste.Count);
            fixupCollection.CollectionChanged += FixupKeywordDokumentArts;
            _keywordDokumentArts = fixupCollection;
        }
        /// <summary>
        /// Bulk preload of KeywordDokumentArt rows, set up like the other two.
        /// </summary>
        public static int PreloadKeywordDokumentArts(IUnitOfWork unitOfWork)
        {
            PreloadDataAndNavProps<DokumentArt, KeywordDokumentArt, int?> preloader = new PreloadDataAndNavProps<DokumentArt, KeywordDokumentArt, int?>();
            preloader.UnitOfWork = unitOfWork;
            preloader.NameMaster = "DokumentArt";
            preloader.NameDetail = "KeywordDokumentArt";
            preloader.NameOfSet = "KeywordDokumentArts";
            preloader.DetailMasterKey = detail => detail.DokumentArtID;
            preloader.EqualFunc = (master, detail) => master.GetId() == detail.DokumentArtID;
            preloader.GreaterFunc = (master, detail) => master.GetId() > detail.DokumentArtID;
            preloader.DetailMasterKeyNotNull = detail => detail.DokumentArtID != null;
            preloader.SetNavPropFunc = (master, detail) => detail.PreloadDokumentArt = master;
            preloader.SetNavPropSetFunc = (master, details) => master.PreloadKeywordDokumentArts(details);
            return preloader.PreloadNavigationProperties();
        }
        /// <summary>
        /// Laden alle Datensätze auf einmal (Preload native EF Stil)
        /// </summary>
        /// <remarks>
        /// Im Besonderen auch vor einem Projektions-Select verwenden, wenn die Ergebnis 
        /// irgendwie auf SubPocos zugreifen sollen.
        /// 
        /// z.B.    var query = UnitOfWork.GetRepository<Transaction>().All().Select(x => new { p1 = x.P1, p2 = x.P2}); 
        /// ==>     PreloadDataAndAllNavigationSets(unitOfWork);
        /// ==>     foreach(var row in query)
        /// ==>     {
        /// ==>         Console.Write(\"P1: \" + row.P1.Name);      //ohne PreloadDataAndAllNavigationSets crash bei NullReferenceException
        /// ==>                                                     // da der Zugriff auf row.P1 sonst null liefert ==> row.P1.Name crash
        /// ==>     }
        /// </remarks>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Runs the three set preloads one after another and discards their returned counts.
            PreloadBSEDokuments(unitOfWork);
            PreloadDokuments(unitOfWork);
            PreloadKeywordDokumentArts(unitOfWork);
        }
        /// <summary>
        /// Keeps the children's back-references in step: added items point to this entity, and
        /// removed items are cleared only if they still point here.
        /// </summary>
        private void FixupBSEDokuments(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (BSEDokument newItem in e.NewItems)
                {
                    newItem.DokumentArt = this; 
                }
            }
            if (e.OldItems != null)
            {
                foreach (BSEDokument oldItem in e.OldItems)
                {
                    // The check keeps an item that has already moved to another DokumentArt from
                    // losing its new owner when it leaves this set.
                    if (oldItem.DokumentArt == this)
                    {
                        oldItem.DokumentArt = null;
                    }
                }
            }
        }
        /// <summary>
        /// Same fixup for Dokument children.
        /// </summary>
        private void FixupDokuments(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Dokument newItem in e.NewItems)
                {
                    newItem.DokumentArt = this; 
                }
            }
            if (e.OldItems != null)
            {
                foreach (Dokument oldItem in e.OldItems)
                {
                    // Clears only a reference that still points to this entity, so an item moved
                    // elsewhere keeps its new owner.
                    if (oldItem.DokumentArt == this)
                    {
                        oldItem.DokumentArt = null;
                    }
                }
            }
        }
        /// <summary>
        /// Same fixup for KeywordDokumentArt links.
        /// </summary>
        private void FixupKeywordDokumentArts(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (KeywordDokumentArt newItem in e.NewItems)
                {
                    newItem.DokumentArt = this; 
                }
            }
            if (e.OldItems != null)
            {
                foreach (KeywordDokumentArt oldItem in e.OldItems)
                {
                    // Clears only a reference that still points to this entity, so a link moved
                    // elsewhere keeps its new owner.
                    if (oldItem.DokumentArt == this)
                    {
                        oldItem.DokumentArt = null;
                    }
                }
            }
        }


        #endregion
        /// <summary>
        /// Registers this entity with its repository; without a UnitOfWork or a repository it
        /// silently does nothing.
        /// </summary>
        public override void AddToRepository()
        {
            if(UnitOfWork != null)
            {
                IEntityRepository<DokumentArt> rep = GetRepository<DokumentArt>();
                if (rep != null)
                {
                    rep.Add(this);
                }
            }
        }
        /// <summary>
        /// Detaches the children of every set that is already loaded; the NotNull checks avoid
        /// loading a set just to empty it.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            if(BSEDokumentsNotNull)
            {
                // ToList takes a snapshot because Remove changes the collection being iterated;
                // each Remove goes through the collection whose fixup handler can clear the
                // child's back-reference.
                foreach(var item in BSEDokuments.ToList())
                {
                    BSEDokuments.Remove(item);
                }
            }
            if(DokumentsNotNull)
            {
                foreach(var item in Dokuments.ToList())
                {
                    Dokuments.Remove(item);
                }
            }
            if(KeywordDokumentArtsNotNull)
            {
                foreach(var item in KeywordDokumentArts.ToList())
                {
                    KeywordDokumentArts.Remove(item);
                }
            }
        }
        /// <summary>
        /// Lists the children of the three sets, each tagged with its set name; any type other than
        /// All or Children yields an empty list.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            List<ILinkedEntity> linkedEntities = new List<ILinkedEntity>();

            if(type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // With skipNullSets, unloaded sets are left out; without it, the property access
                // loads the set from the repository first.
                if(_bSEDokuments != null || !skipNullSets)
                {
                    foreach(var item in BSEDokuments)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item, 
                            IsSet = true, 
                            Name = "BSEDokuments"
                        });
                    }
                }
                // Same rule for Dokuments: skipped if unloaded and skipNullSets is set, otherwise
                // loaded on access.
                if(_dokuments != null || !skipNullSets)
                {
                    foreach(var item in Dokuments)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item, 
                            IsSet = true, 
                            Name = "Dokuments"
                        });
                    }
                }
                // Same rule for the keyword link set.
                if(_keywordDokumentArts != null || !skipNullSets)
                {
                    foreach(var item in KeywordDokumentArts)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item, 
                            IsSet = true, 
                            Name = "KeywordDokumentArts"
                        });
                    }
                }
            }
            // Entries follow the set order BSEDokuments, Dokuments, KeywordDokumentArts.
            return linkedEntities;
        }
    }
}
