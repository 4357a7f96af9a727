/*
 * Represents one marking record with an id, an optional area id and graphic id, a label and a
 * row-version timestamp, plus nine child collections of records that point back to it through
 * their own KennzeichnungID. Property setters report each real change through the base class's
 * BeginEdit and OnPropertyChanged, while loading from a DbDataReader and CopyTo write the backing
 * fields directly. Column ordinals are resolved from the first reader and kept in static state
 * until a registered cleanup clears it. Each child collection is either loaded lazily on first
 * access from the unit of work's repository or filled in bulk by the static Preload methods, and a
 * CollectionChanged handler keeps each child's back reference in step with membership.
 * GetByBereich returns the markings of an area and seeds five default markings when the area has
 * none.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Each CField constant below serves both as the column name looked up in InitFieldIdxDict and
    /// as the name passed to BeginEdit and OnPropertyChanged, so renaming one changes both uses at
    /// once.
    /// </summary>
    public class Kennzeichnung : KennzeichnungBase, IKennzeichnungPlain
    {
        public const string CFieldKennzeichnungID = "KennzeichnungID";
        public const string CFieldBereichID = "BereichID";
        public const string CFieldGrafikID = "GrafikID";
        public const string CFieldBezeichnung = "Bezeichnung";
        /// <summary>
        /// Limit used by the Bezeichnung setter through BezeichnungMaxLength and by
        /// SetBezeichnungSafe when it shortens input.
        /// </summary>
        public const int CBezeichnungMaxLength = 255;
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// These fields are written directly by InternalLoadDataFromReader and CopyTo, which skips
        /// the edit tracking and change notification that the property setters perform.
        /// </summary>
        private int _kennzeichnungID;
        private int? _bereichID;
        private int? _grafikID;
        private string _bezeichnung;
        private byte[] _sSMA_TimeStamp;

        #region DefaultKennzeichnung

        /// <summary>
        /// Creates five entries through the repository's factory, labelled red, blue, yellow, green
        /// and white with GrafikID 1 to 5, all assigned to the given area, and adds each one to the
        /// repository before returning.
        /// </summary>
        private static IEnumerable<Kennzeichnung> GetDefaultKennzeichnungen(IEntityRepository<Kennzeichnung> kennzeichnungen, BereichKennzeichnung bereich)
        {
            // The enum is cast to int? once so that every default entry gets the same area id that
            // GetByBereich later compares against.
            var bereichId = (int?)bereich;
            Kennzeichnung defaultKennzeichnung;

            defaultKennzeichnung = kennzeichnungen.CreateObject();
            defaultKennzeichnung.Bezeichnung = "Rote Kennzeichnung";
            defaultKennzeichnung.GrafikID = 1;
            defaultKennzeichnung.BereichID = bereichId;
            kennzeichnungen.Add(defaultKennzeichnung);

            defaultKennzeichnung = kennzeichnungen.CreateObject();
            defaultKennzeichnung.Bezeichnung = "Blaue Kennzeichnung";
            defaultKennzeichnung.GrafikID = 2;
            defaultKennzeichnung.BereichID = bereichId;
            kennzeichnungen.Add(defaultKennzeichnung);

            defaultKennzeichnung = kennzeichnungen.CreateObject();
            defaultKennzeichnung.Bezeichnung = "Gelbe Kennzeichnung";
            defaultKennzeichnung.GrafikID = 3;
            defaultKennzeichnung.BereichID = bereichId;
            kennzeichnungen.Add(defaultKennzeichnung);

            defaultKennzeichnung = kennzeichnungen.CreateObject();
            defaultKennzeichnung.Bezeichnung = "Grüne Kennzeichnung";
            defaultKennzeichnung.GrafikID = 4;
            defaultKennzeichnung.BereichID = bereichId;
            kennzeichnungen.Add(defaultKennzeichnung);

            defaultKennzeichnung = kennzeichnungen.CreateObject();
            defaultKennzeichnung.Bezeichnung = "Weiße Kennzeichnung";
            defaultKennzeichnung.GrafikID = 5;
            defaultKennzeichnung.BereichID = bereichId;
            kennzeichnungen.Add(defaultKennzeichnung);

            // GetAll is not limited to the given area, so the caller has to filter the result
            // again by BereichID.
            return kennzeichnungen.GetAll();
        }
        /// <summary>
        /// Gibt alle Kennzeichnungen zu einem gegebenen <paramref name="bereich"/> zurück. Legt Standard-Kennzeichnung falls keine Kennzeichnung zum gewünschten Bereich gefunden wurde
        /// </summary>
        /// <param name="bereich">Bereich für den die Kennzeichnungen gesucht und gegebenenfalls hinzugefügt werden sollen</param>
        public static List<Kennzeichnung> GetByBereich(IUnitOfWork unitOfWork, BereichKennzeichnung bereich)
        {
            // A null unit of work is rejected before any repository is requested or queried.
            if(unitOfWork == null)
            {
                throw new ValueNullException(@"unitOfWork");
            }
            var repository = unitOfWork.GetRepository<Kennzeichnung>();
            // The nullable BereichID is compared with the enum's int value; entries whose
            // BereichID is null never match, because a lifted comparison with null yields false.
            IEnumerable<Kennzeichnung> list = repository.Where(k => k.BereichID == (int) bereich);

            // The defaults are created only when the area has no entries at all, and the second
            // filter keeps entries of other areas out of the result. Example: for an area with no
            // entries, the five new entries with GrafikID 1 to 5 are added and returned; for an
            // area with one entry, that single entry is returned and nothing is added.
            if (!list.Any()) list = GetDefaultKennzeichnungen(repository, bereich).Where(k => k.BereichID == (int)bereich);
            // ToList copies the matches into a new list, so the caller receives a list rather than
            // a query.
            return list.ToList();
        }
        /// <summary>
        /// Gibt alle Kennzeichnungen zu einem gegebenen <paramref name="bereich"/> zurück. Legt Standard-Kennzeichnung falls keine Kennzeichnung zum gewünschten Bereich gefunden wurde
        /// </summary>
        /// <param name="bereich">Bereich für den die Kennzeichnungen gesucht und gegebenenfalls hinzugefügt werden sollen</param>
        public static List<Kennzeichnung> GetByBereich(BereichKennzeichnung bereich)
        {
            // Runs the same lookup and seeding against DataProviderContainer.DefaultUnitOfWork; if
            // that is null, the overload above throws ValueNullException.
            return GetByBereich(DataProviderContainer.DefaultUnitOfWork, bereich);
        }

        #endregion

        /// <summary>
        /// Liefert ImageSource für die Grafik.
        /// </summary>
        public string ImageSource
        {
            get
            {
                // WPF pack URI pointing into the resources assembly's Images folder, to which the
                // file name is appended.
                string imagePack = @"pack://application:,,,/Rendazo.Shared.UI.Resources;component/Images/";

                // The file name is GrafikID minus one, so GrafikID 1 maps to 0.png and GrafikID 5
                // to 4.png under the Images folder.
                return imagePack + (GrafikID - 1) + ".png";
            }
        }

        /// <summary>
        /// Liefert, ob die Id bekannt ist
        /// </summary>
        public override bool HasId()
        {
            // Reads the field rather than the KennzeichnungID property so that asking never
            // triggers GetNextId. Any entity that is not new counts as having an id; a new one
            // only once a positive id has been set or assigned. Example: a new entity with
            // _kennzeichnungID 0 gives false, a new one with 7 gives true.
            return !IsNew || (_kennzeichnungID > 0);
        }

        /// <summary>
        /// Liefert die Id, ist die Id nicht bekannt wird 0 oder int.MinValue geliefert
        /// </summary>
        public override int GetId()
        {
            // Goes through the property, so for a new entity without a positive id this stores and
            // returns whatever GetNextId yields, unlike HasId, which never assigns.
            return KennzeichnungID;
        }
        #region PublicProperties
        public virtual int KennzeichnungID
        {
            get
            {
                // For a new entity without a positive id, GetNextId receives the current value and
                // its result is stored, so later reads return that same id instead of asking
                // again. An entity that is not new returns the stored value unchanged, even when
                // it is zero or negative.
                if (_kennzeichnungID <= 0 && IsNew)
                {
                    _kennzeichnungID = GetNextId(_kennzeichnungID);
                }

                return _kennzeichnungID;
            }
            set
            {
                // Assigning the current value does nothing, so no edit is started and no change is
                // reported.
                if (_kennzeichnungID != value)
                {
                    // BeginEdit is called before the field is overwritten and OnPropertyChanged
                    // after it, both with the column name constant as property name.
                    BeginEdit<Kennzeichnung>(CFieldKennzeichnungID);
                    _kennzeichnungID = value;
                    OnPropertyChanged(null, CFieldKennzeichnungID);
                }
            }
        }

        /// <summary>
        /// Nullable area id; GetByBereich compares it with the int value of a BereichKennzeichnung.
        /// </summary>
        public virtual int? BereichID
        {
            get
            {
                return _bereichID;
            }
            set
            {
                if (_bereichID != value)
                {
                    BeginEdit<Kennzeichnung>(CFieldBereichID);
                    _bereichID = value;
                    OnPropertyChanged(null, CFieldBereichID);
                }
            }
        }

        /// <summary>
        /// Nullable graphic id that ImageSource turns into an image file name by subtracting one.
        /// </summary>
        public virtual int? GrafikID
        {
            get
            {
                return _grafikID;
            }
            set
            {
                if (_grafikID != value)
                {
                    BeginEdit<Kennzeichnung>(CFieldGrafikID);
                    _grafikID = value;
                    OnPropertyChanged(null, CFieldGrafikID);
                }
            }
        }

        public virtual string Bezeichnung
        {
            get
            {
                return _bezeichnung;
            }
            set
            {
                // String inequality compares content, so assigning an equal string held in a
                // different instance counts as no change.
                if (_bezeichnung != value)
                {
                    BeginEdit<Kennzeichnung>(CFieldBezeichnung);
                    // CheckStringLength receives value by ref after BeginEdit has run, so whatever
                    // it leaves in value is what gets stored in the field.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }

        /// <summary>
        /// Liefert die maximale erlaubte Länge des Feldes Bezeichnung in Anzahl Zeichen
        /// </summary>
        public int BezeichnungMaxLength
        {
            get
            {
                return Kennzeichnung.CBezeichnungMaxLength;
            }
        }

        /// <summary>
        /// Setzt den Wert des Feldes und schneidet bei bedarf den Wert ab, so dass nicht 
        /// <see cref="BezeichnungMaxLength"/> überschritten wird.
        /// </summary>
        /// <param name="newContent">Neues Wert</param>
        /// <returns>Wenn wahr wurde der Wert gekürzt sonst nicht</returns>
        /// <exception cref="ArgumentNullException"><paramref name="newContent"/> ist <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">Die zugehörige Instanz des Contextes ist nicht mehr verfügbar.</exception>
        public bool SetBezeichnungSafe(string newContent)
        {
            // Same as passing exceptOnCut false: a value beyond the limit is shortened and stored
            // rather than rejected, and the return value tells whether that happened.
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Setzt den Wert des Feldes und schneidet bei bedarf den Wert ab oder löst eine
        /// <see cref="StringPropertyToLongException"/> aus, wenn <paramref name="exceptOnCut"/> wahr ist oder  <see cref="BezeichnungMaxLength"/> überschritten wird.
        /// </summary>
        /// <param name="newContent">Neues Wert</param>
        /// <returns>Wenn wahr wurde der Wert gekürzt sonst nicht</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="newContent"/> ist <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">Die zugehörige Instanz des Contextes ist nicht mehr verfügbar.</exception>
        /// <exception cref="StringPropertyToLongException">
        /// <paramref name="newContent"/> ist länger als <see cref="BezeichnungMaxLength"/> und <paramref name="exceptOnCut"/> ist wahr.
        /// Die Parameter <see cref="StringPropertyToLongException.PropertyName"/> und <see cref="StringPropertyToLongException.MaxLength"/> sind gesetzt</exception>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool cutted;

            // Uses the constant limit directly and reports through cutted whether the input had to
            // be changed.
            var content = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cutted);

            // The throw happens before Bezeichnung is assigned, so with exceptOnCut true an
            // over-long value leaves the stored label untouched. A value that needs no cutting is
            // stored in both modes.
            if(cutted && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }

            // Assigning through the property keeps edit tracking and change notification, and the
            // setter then runs CheckStringLength on the already processed content as well.
            Bezeichnung = content;
            return cutted;
        }

        /// <summary>
        /// Row-version bytes of the record; GetRowVersion and SetRowVersion convert them to and
        /// from ulong.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // StructuralEqualityComparer compares arrays element by element, so a new array
                // with the same bytes counts as no change, and null against null also counts as
                // equal.
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Kennzeichnung>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }


        #endregion

        /// <summary>
        /// Erzeugt eine instanzierte Ausprägung der Klasse.
        /// </summary>	
        /// <returns>Neue instanzierte Ausprägung</returns>
        protected override PocoBase CreatePoco()
        {
            // Lets the base class create fresh instances of this exact type.
            return new Kennzeichnung();
        }

        /// <summary>
        /// Stellt den von der Poco Basisklasse benötigten Zustand zur Verfügung.
        /// </summary>
        /// <remarks>Diese Methode wird von dem von den generierten Klassen genutzten Zustandsobjekt aufgerufen.</remarks>
        public override void RestorePocoState()
        {
            // Base state is restored first; then every cached child collection is dropped, so the
            // next access to its property builds it again from the repository.
            base.RestorePocoState();
            // navigation Collections
            _adresseSet = null;
            _buchungSet = null;
            _depotOrderSet = null;
            _kontoSet = null;
            _vDAutoBenzinSet = null;
            _vdSwhDatenSet = null;
            _dokumentSet = null;
            _terminSet = null;
            _vertraege = null;
        }

        /// <summary>
        /// Liefert die Zeilenversion aus dem Zeitstempel.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            // The row version is derived only from SSMA_TimeStamp, so it follows whatever was last
            // loaded, copied or set there.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Belegt den Wert welcher für die Prüfung auf ungeänderte Datensätze beim Update benötigt wird..
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            // Writes through the property, so a different value starts an edit and raises a change
            // for SSMA_TimeStamp, while an identical byte sequence is ignored.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Resetet die Instanzen der abhängigen Felder. Durch null setzen.
        /// </summary>
        public override void ResetDependendSets()
        {
            // Only delegates; the nine child collection fields are cleared elsewhere, by
            // RestorePocoState and the individual Reset methods.
            base.ResetDependendSets();
        }

        /// <summary>
        /// Aktualisiert das Zieloebjekt mit den Daten der Datensatzinstanz.
        /// </summary>
        /// <param name="destination">Das zu aktualisierende Zielobjekt</param>
        public override void CopyTo(IPocoBase destination)
        {
            // The as cast yields null both for a null destination and for one of another type, and
            // both cases end in InvalidCastException before anything is written.
            var castedDestination = destination as Kennzeichnung;

            if (castedDestination == null)
            {
                throw new InvalidCastException();
            }

            // Fields are copied directly, so the destination starts no edit and raises no change
            // notification; its child collections stay as they were, and the timestamp array ends
            // up shared by reference between source and destination.
            castedDestination._kennzeichnungID = _kennzeichnungID;
            castedDestination._bereichID = _bereichID;
            castedDestination._grafikID = _grafikID;
            castedDestination._bezeichnung = _bezeichnung;
            castedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #region static DataReaderInformation

        /// <summary>
        /// The ordinal properties are static, so every instance shares them; only InitFieldIdxDict
        /// sets them, and they hold 0 until it has run.
        /// </summary>
        public static int IdxKennzeichnungID
        {
            get;
            private set;
        }

        public static int IdxBereichID
        {
            get;
            private set;
        }

        public static int IdxGrafikID
        {
            get;
            private set;
        }

        public static int IdxBezeichnung
        {
            get;
            private set;
        }

        public static int IdxSSMA_TimeStamp
        {
            get;
            private set;
        }


        /// <summary>
        /// Maps each column name to its ordinal, with null meaning not yet resolved. Being static,
        /// it takes the layout of the first reader for every later reader of this type.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Hands the shared dictionary to the base class; it is null until InitFieldIdxDict has
        /// run.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // This check comes before the reader null check, so once the ordinals are resolved a
            // null reader is accepted here without error.
            if(CFieldIdxDict != null)
            {
                return;
            }

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The registered cleanup sets the dictionary back to null, so the ordinals are
            // resolved again on the next load after cleanup; a new entry is registered each time
            // initialisation actually runs.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

            CFieldIdxDict = new Dictionary<string, int>();

            // Each ordinal is stored both in its Idx property, which InternalLoadDataFromReader
            // reads, and in the dictionary handed out by GetFieldIdxDict.
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID);
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);

            IdxBereichID = reader.GetOrdinal(CFieldBereichID);
            CFieldIdxDict.Add(CFieldBereichID, IdxBereichID);

            IdxGrafikID = reader.GetOrdinal(CFieldGrafikID);
            CFieldIdxDict.Add(CFieldGrafikID, IdxGrafikID);

            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);

            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion

        ///<exception cref="PocoPropertyException">Wird ausgelöst wenn beim Auslesen ein Fehler auftritt</exception>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The ordinals must exist before the SetValue calls below read the Idx properties.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }
            // The wrapper writes each column into its backing field by ref, which bypasses the
            // setters, so loading starts no edit, raises no property change and never calls
            // GetNextId.
            var dataReader = new PocoDataReader(reader);
            // column Property Name=KennzeichnungID
            dataReader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
            // column Property Name=BereichID
            dataReader.SetValue(ref _bereichID, IdxBereichID);
            // column Property Name=GrafikID
            dataReader.SetValue(ref _grafikID, IdxGrafikID);
            // column Property Name=Bezeichnung
            dataReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            // column Property Name=SSMA_TimeStamp
            dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #region Navigations
        /// <summary>
        /// Each Reset method drops one cached collection, so the next access to its property builds
        /// it again from the repository; the old instance is no longer reachable through this
        /// entity.
        /// </summary>
        public void ResetAdresseSet()
        {
            _adresseSet = null;
        }

        public void ResetBuchungSet()
        {
            _buchungSet = null;
        }

        public void ResetDepotOrderSet()
        {
            _depotOrderSet = null;
        }

        public void ResetKontoSet()
        {
            _kontoSet = null;
        }

        public void ResetVDAutoBenzinSet()
        {
            _vDAutoBenzinSet = null;
        }

        public void ResetVdSwhDatenSet()
        {
            _vdSwhDatenSet = null;
        }

        public void ResetDokumentSet()
        {
            _dokumentSet = null;
        }

        public void ResetTerminSet()
        {
            _terminSet = null;
        }

        public void ResetVertraege()
        {
            _vertraege = null;
        }


        /// <summary>
        /// The NotNull properties report whether a collection is already loaded without triggering
        /// the lazy load; UpdateNavPropsOnDelete uses them to skip collections never loaded.
        /// </summary>
        public bool AdresseSetNotNull
        {
            get
            {
                return _adresseSet != null;
            }
        }

        /// <summary>
        /// Cache for AdresseSet; null means not loaded yet, and the preload or the getter replaces
        /// it.
        /// </summary>
        private FixupCollection<Adresse> _adresseSet;

        public virtual FixupCollection<Adresse> AdresseSet
        {
            get
            {
                // Loads only once; the collection is then cached until a Reset method or
                // RestorePocoState sets the field back to null.
                if (_adresseSet == null)
                {
                    var collection = new FixupCollection<Adresse>();

                    // Without a unit of work an empty collection is still created and cached, so a
                    // later access does not query even if a unit of work becomes available, until
                    // the cache is reset.
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Adresse> repository = GetRepository<Adresse>();

                        // With a known id, every Adresse whose nullable KennzeichnungID equals it
                        // is loaded. Example: id 4 loads each Adresse with KennzeichnungID 4 and
                        // none with null.
                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<Adresse> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            // Without a known id, only entries that still have KennzeichnungID 0
                            // and reference this very object are loaded, which is how children
                            // attached to an unsaved parent are found.
                            List<Adresse> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // The handler is attached after Load, so any notification raised while loading
                    // does not reach FixupAdresseSet; later adds and removes keep each Adresse's
                    // back reference in step.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupAdresseSet);

                    _adresseSet = collection;
                }

                return _adresseSet;
            }
        }

        /// <summary>
        /// Replaces any cached collection with one built from the supplied list, passing false as
        /// the first Load flag where the lazy getter passes true; the fixup handler is attached
        /// afterwards, as in the getter.
        /// </summary>
        private void PreloadAdresseSet(List<Adresse> liste)
        {
            var collection = new FixupCollection<Adresse>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupAdresseSet);

            _adresseSet = collection;
        }

        /// <summary>
        /// Configures a PreloadDataAndNavProps run that fills AdresseSet for the Kennzeichnung
        /// entries of the given unit of work in one pass, and returns the count that
        /// PreloadNavigationProperties reports.
        /// </summary>
        public static Int32 PreloadAdresseSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, Adresse, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "Adresse";
            preloadData.NameOfSet = "AdresseSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            // EqualFunc and GreaterFunc compare a parent id with a child's nullable key; for a
            // child with a null key both are false, since lifted comparisons with null yield
            // false.
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            // For each match the child gets its parent through PreloadKennzeichnung, and each
            // parent receives its list of children through the private PreloadAdresseSet.
            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadAdresseSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether BuchungSet is loaded without triggering the query.
        /// </summary>
        public bool BuchungSetNotNull
        {
            get
            {
                return _buchungSet != null;
            }
        }

        private FixupCollection<Buchung> _buchungSet;

        /// <summary>
        /// Built like AdresseSet: cached after the first access, queried only when a unit of work
        /// exists, by id when HasId is true and otherwise by KennzeichnungID 0 plus reference to
        /// this object.
        /// </summary>
        public virtual FixupCollection<Buchung> BuchungSet
        {
            get
            {
                if (_buchungSet == null)
                {
                    var collection = new FixupCollection<Buchung>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Buchung> repository = GetRepository<Buchung>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            // Example: an existing entity with id 9 loads each Buchung whose
                            // KennzeichnungID is 9.
                            List<Buchung> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<Buchung> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, as for AdresseSet, so FixupBuchungSet only sees later
                    // changes to the collection.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupBuchungSet);

                    _buchungSet = collection;
                }

                return _buchungSet;
            }
        }

        /// <summary>
        /// Installs a collection from an already loaded list without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadBuchungSet(List<Buchung> liste)
        {
            var collection = new FixupCollection<Buchung>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupBuchungSet);

            _buchungSet = collection;
        }

        /// <summary>
        /// Preloads BuchungSet for the whole unit of work with the same comparison and assignment
        /// scheme as PreloadAdresseSet, returning the reported count.
        /// </summary>
        public static Int32 PreloadBuchungSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, Buchung, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "Buchung";
            preloadData.NameOfSet = "BuchungSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            // Sets the child's parent through PreloadKennzeichnung and hands each parent its list
            // through the private PreloadBuchungSet.
            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadBuchungSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether DepotOrderSet is loaded without triggering the query.
        /// </summary>
        public bool DepotOrderSetNotNull
        {
            get
            {
                return _depotOrderSet != null;
            }
        }

        private FixupCollection<DepotOrder> _depotOrderSet;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for DepotOrder entries that point to this
        /// Kennzeichnung.
        /// </summary>
        public virtual FixupCollection<DepotOrder> DepotOrderSet
        {
            get
            {
                if (_depotOrderSet == null)
                {
                    var collection = new FixupCollection<DepotOrder>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<DepotOrder> repository = GetRepository<DepotOrder>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<DepotOrder> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            // An unsaved parent finds only DepotOrder entries with KennzeichnungID
                            // 0 that reference this object in memory.
                            List<DepotOrder> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupDepotOrderSet reacts only to later adds and
                    // removes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupDepotOrderSet);

                    _depotOrderSet = collection;
                }

                return _depotOrderSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the DepotOrder collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadDepotOrderSet(List<DepotOrder> liste)
        {
            var collection = new FixupCollection<DepotOrder>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupDepotOrderSet);

            _depotOrderSet = collection;
        }

        /// <summary>
        /// Preloads DepotOrderSet for the whole unit of work with the same scheme as
        /// PreloadAdresseSet, returning the reported count.
        /// </summary>
        public static Int32 PreloadDepotOrderSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, DepotOrder, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "DepotOrder";
            preloadData.NameOfSet = "DepotOrderSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadDepotOrderSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether KontoSet is loaded without triggering the query.
        /// </summary>
        public bool KontoSetNotNull
        {
            get
            {
                return _kontoSet != null;
            }
        }

        private FixupCollection<Konto> _kontoSet;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for Konto entries; without a unit of work it caches an
        /// empty collection.
        /// </summary>
        public virtual FixupCollection<Konto> KontoSet
        {
            get
            {
                if (_kontoSet == null)
                {
                    var collection = new FixupCollection<Konto>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Konto> repository = GetRepository<Konto>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            // Example: an existing entity with id 2 loads each Konto whose
                            // KennzeichnungID is 2.
                            List<Konto> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<Konto> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupKontoSet reacts only to later changes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupKontoSet);

                    _kontoSet = collection;
                }

                return _kontoSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the Konto collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadKontoSet(List<Konto> liste)
        {
            var collection = new FixupCollection<Konto>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupKontoSet);

            _kontoSet = collection;
        }

        /// <summary>
        /// Preloads KontoSet for the whole unit of work with the same scheme as PreloadAdresseSet,
        /// returning the reported count.
        /// </summary>
        public static Int32 PreloadKontoSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, Konto, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "Konto";
            preloadData.NameOfSet = "KontoSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadKontoSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether VDAutoBenzinSet is loaded without triggering the query.
        /// </summary>
        public bool VDAutoBenzinSetNotNull
        {
            get
            {
                return _vDAutoBenzinSet != null;
            }
        }

        private FixupCollection<VDAutoBenzin> _vDAutoBenzinSet;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for VDAutoBenzin entries that point to this
        /// Kennzeichnung.
        /// </summary>
        public virtual FixupCollection<VDAutoBenzin> VDAutoBenzinSet
        {
            get
            {
                if (_vDAutoBenzinSet == null)
                {
                    var collection = new FixupCollection<VDAutoBenzin>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<VDAutoBenzin> repository = GetRepository<VDAutoBenzin>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<VDAutoBenzin> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<VDAutoBenzin> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupVDAutoBenzinSet reacts only to later changes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupVDAutoBenzinSet);

                    _vDAutoBenzinSet = collection;
                }

                return _vDAutoBenzinSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the VDAutoBenzin collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadVDAutoBenzinSet(List<VDAutoBenzin> liste)
        {
            var collection = new FixupCollection<VDAutoBenzin>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupVDAutoBenzinSet);

            _vDAutoBenzinSet = collection;
        }

        /// <summary>
        /// Preloads VDAutoBenzinSet for the whole unit of work with the same scheme as
        /// PreloadAdresseSet, returning the reported count.
        /// </summary>
        public static Int32 PreloadVDAutoBenzinSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, VDAutoBenzin, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "VDAutoBenzin";
            preloadData.NameOfSet = "VDAutoBenzinSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadVDAutoBenzinSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether VdSwhDatenSet is loaded without triggering the query.
        /// </summary>
        public bool VdSwhDatenSetNotNull
        {
            get
            {
                return _vdSwhDatenSet != null;
            }
        }

        private FixupCollection<VdSwhDaten> _vdSwhDatenSet;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for VdSwhDaten entries that point to this
        /// Kennzeichnung.
        /// </summary>
        public virtual FixupCollection<VdSwhDaten> VdSwhDatenSet
        {
            get
            {
                if (_vdSwhDatenSet == null)
                {
                    var collection = new FixupCollection<VdSwhDaten>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<VdSwhDaten> repository = GetRepository<VdSwhDaten>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<VdSwhDaten> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<VdSwhDaten> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupVdSwhDatenSet reacts only to later changes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupVdSwhDatenSet);

                    _vdSwhDatenSet = collection;
                }

                return _vdSwhDatenSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the VdSwhDaten collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadVdSwhDatenSet(List<VdSwhDaten> liste)
        {
            var collection = new FixupCollection<VdSwhDaten>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupVdSwhDatenSet);

            _vdSwhDatenSet = collection;
        }

        /// <summary>
        /// Preloads VdSwhDatenSet for the whole unit of work with the same scheme as
        /// PreloadAdresseSet, returning the reported count.
        /// </summary>
        public static Int32 PreloadVdSwhDatenSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, VdSwhDaten, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "VdSwhDaten";
            preloadData.NameOfSet = "VdSwhDatenSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadVdSwhDatenSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether DokumentSet is loaded without triggering the query.
        /// </summary>
        public bool DokumentSetNotNull
        {
            get
            {
                return _dokumentSet != null;
            }
        }

        private FixupCollection<Dokument> _dokumentSet;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for Dokument entries that point to this Kennzeichnung.
        /// </summary>
        public virtual FixupCollection<Dokument> DokumentSet
        {
            get
            {
                if (_dokumentSet == null)
                {
                    var collection = new FixupCollection<Dokument>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Dokument> repository = GetRepository<Dokument>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<Dokument> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<Dokument> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupDokumentSet reacts only to later changes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupDokumentSet);

                    _dokumentSet = collection;
                }

                return _dokumentSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the Dokument collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadDokumentSet(List<Dokument> liste)
        {
            var collection = new FixupCollection<Dokument>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupDokumentSet);

            _dokumentSet = collection;
        }

        /// <summary>
        /// Preloads DokumentSet for the whole unit of work with the same scheme as
        /// PreloadAdresseSet, returning the reported count.
        /// </summary>
        public static Int32 PreloadDokumentSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, Dokument, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "Dokument";
            preloadData.NameOfSet = "DokumentSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadDokumentSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether TerminSet is loaded without triggering the query.
        /// </summary>
        public bool TerminSetNotNull
        {
            get
            {
                return _terminSet != null;
            }
        }

        private FixupCollection<Termin> _terminSet;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for Termin entries that point to this Kennzeichnung.
        /// </summary>
        public virtual FixupCollection<Termin> TerminSet
        {
            get
            {
                if (_terminSet == null)
                {
                    var collection = new FixupCollection<Termin>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Termin> repository = GetRepository<Termin>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<Termin> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<Termin> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupTerminSet reacts only to later changes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupTerminSet);

                    _terminSet = collection;
                }

                return _terminSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the Termin collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadTerminSet(List<Termin> liste)
        {
            var collection = new FixupCollection<Termin>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupTerminSet);

            _terminSet = collection;
        }

        /// <summary>
        /// Preloads TerminSet for the whole unit of work with the same scheme as PreloadAdresseSet,
        /// returning the reported count.
        /// </summary>
        public static Int32 PreloadTerminSet(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, Termin, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "Termin";
            preloadData.NameOfSet = "TerminSet";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadTerminSet(details);

            return preloadData.PreloadNavigationProperties();
        }
        /// <summary>
        /// Reports whether Vertraege is loaded without triggering the query.
        /// </summary>
        public bool VertraegeNotNull
        {
            get
            {
                return _vertraege != null;
            }
        }

        private FixupCollection<Vertrag> _vertraege;

        /// <summary>
        /// Same lazy pattern as AdresseSet, for Vertrag entries; this collection is named Vertraege
        /// rather than following the Set suffix of the others.
        /// </summary>
        public virtual FixupCollection<Vertrag> Vertraege
        {
            get
            {
                if (_vertraege == null)
                {
                    var collection = new FixupCollection<Vertrag>();

                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Vertrag> repository = GetRepository<Vertrag>();

                        if (HasId())
                        {
                            Int32 id = GetId();
                            List<Vertrag> liste = repository.Where(item => (Int32?)item.KennzeichnungID == id).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                        else
                        {
                            List<Vertrag> liste = repository.Where(item => item.KennzeichnungID == 0 && item.Kennzeichnung == this).ToList();
                            collection.Load(liste, true, true, liste.Count);
                        }
                    }
                    // Attached after Load, so FixupVertraege reacts only to later changes.
                    collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupVertraege);

                    _vertraege = collection;
                }

                return _vertraege;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the Vertrag collection without querying, replacing any
        /// earlier cache.
        /// </summary>
        private void PreloadVertraege(List<Vertrag> liste)
        {
            var collection = new FixupCollection<Vertrag>();
            collection.Load(liste, false, true, liste.Count);
            collection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FixupVertraege);

            _vertraege = collection;
        }

        /// <summary>
        /// Preloads Vertraege for the whole unit of work; NameOfSet carries the property name
        /// Vertraege while NameDetail carries the entity name Vertrag.
        /// </summary>
        public static Int32 PreloadVertraege(IUnitOfWork unitOfWork)
        {
            var preloadData = new PreloadDataAndNavProps<Kennzeichnung, Vertrag, Int32?>();
            preloadData.UnitOfWork = unitOfWork;
            preloadData.NameMaster = "Kennzeichnung";
            preloadData.NameDetail = "Vertrag";
            preloadData.NameOfSet = "Vertraege";

            preloadData.DetailMasterKey = (master) => master.KennzeichnungID;
            preloadData.EqualFunc = (master, detail) => (Int32?)master.GetId() == detail.KennzeichnungID;
		    preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.KennzeichnungID;

            preloadData.DetailMasterKeyNotNull = (master) => master.KennzeichnungID != null;

            preloadData.SetNavPropFunc = (master, detail) => detail.PreloadKennzeichnung = master;
            preloadData.SetNavPropSetFunc = (master, details) => master.PreloadVertraege(details);

            return preloadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// Runs the nine preloads one after another against the same unit of work and discards the
        /// count each one returns.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadAdresseSet(unitOfWork);
            PreloadBuchungSet(unitOfWork);
            PreloadDepotOrderSet(unitOfWork);
            PreloadKontoSet(unitOfWork);
            PreloadVDAutoBenzinSet(unitOfWork);
            PreloadVdSwhDatenSet(unitOfWork);
            PreloadDokumentSet(unitOfWork);
            PreloadTerminSet(unitOfWork);
            PreloadVertraege(unitOfWork);
        }

        /// <summary>
        /// Keeps each child's back reference in step with membership: added items get this entity
        /// as parent, removed items are detached only if they still point here, so an item already
        /// moved to another Kennzeichnung keeps its new parent.
        /// </summary>
        private void FixupAdresseSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // The typed foreach casts each entry of NewItems to Adresse, so an entry of
                // another type would throw InvalidCastException.
                foreach (Adresse item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Adresse item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for Buchung entries.
        /// </summary>
        private void FixupBuchungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    // The reference check leaves a Buchung alone that was already given another
                    // parent before its removal from this set.
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for DepotOrder entries.
        /// </summary>
        private void FixupDepotOrderSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DepotOrder item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (DepotOrder item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for Konto entries.
        /// </summary>
        private void FixupKontoSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Konto item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for VDAutoBenzin entries.
        /// </summary>
        private void FixupVDAutoBenzinSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VDAutoBenzin item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (VDAutoBenzin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for VdSwhDaten entries.
        /// </summary>
        private void FixupVdSwhDatenSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VdSwhDaten item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (VdSwhDaten item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for Dokument entries.
        /// </summary>
        private void FixupDokumentSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Dokument item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Dokument item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for Termin entries.
        /// </summary>
        private void FixupTerminSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupAdresseSet, for Vertrag entries in Vertraege.
        /// </summary>
        private void FixupVertraege(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Vertrag item in e.NewItems)
                {
                    item.Kennzeichnung = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Vertrag item in e.OldItems)
                {
                    if (ReferenceEquals(item.Kennzeichnung, this))
                    {
                        item.Kennzeichnung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Adds this entity to the unit of work's repository; without a unit of work or repository
        /// it does nothing and reports nothing.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Kennzeichnung>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Base cleanup runs first; then each already loaded collection is emptied, while
        /// collections never loaded are skipped, so deleting sends no repository queries for them.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            if (AdresseSetNotNull)
            {
                foreach (var item in AdresseSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // Each Remove raises CollectionChanged, and FixupAdresseSet then clears the
                    // Adresse's Kennzeichnung if it still points to this entity.
                    AdresseSet.Remove(item);
                }
            }
            if (BuchungSetNotNull)
            {
                foreach (var item in BuchungSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // Removing through the collection lets FixupBuchungSet detach each Buchung
                    // from this entity.
                    BuchungSet.Remove(item);
                }
            }
            if (DepotOrderSetNotNull)
            {
                foreach (var item in DepotOrderSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupDepotOrderSet detaches each removed DepotOrder that still points here.
                    DepotOrderSet.Remove(item);
                }
            }
            if (KontoSetNotNull)
            {
                foreach (var item in KontoSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupKontoSet detaches each removed Konto that still points here.
                    KontoSet.Remove(item);
                }
            }
            if (VDAutoBenzinSetNotNull)
            {
                foreach (var item in VDAutoBenzinSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupVDAutoBenzinSet detaches each removed VDAutoBenzin that still points
                    // here.
                    VDAutoBenzinSet.Remove(item);
                }
            }
            if (VdSwhDatenSetNotNull)
            {
                foreach (var item in VdSwhDatenSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupVdSwhDatenSet detaches each removed VdSwhDaten that still points here.
                    VdSwhDatenSet.Remove(item);
                }
            }
            if (DokumentSetNotNull)
            {
                foreach (var item in DokumentSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupDokumentSet detaches each removed Dokument that still points here.
                    DokumentSet.Remove(item);
                }
            }
            if (TerminSetNotNull)
            {
                foreach (var item in TerminSet.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupTerminSet detaches each removed Termin that still points here.
                    TerminSet.Remove(item);
                }
            }
            if (VertraegeNotNull)
            {
                foreach (var item in Vertraege.ToList()) // ToList, damit Funktionen, wie GroupBy ausgeführt werden können obwohl sich die Datensätze im obigen Enumerator ändern
                {
                    // FixupVertraege detaches each removed Vertrag that still points here.
                    Vertraege.Remove(item);
                }
            }

        }

        /// <summary>
        /// With skipNullSets false, every set is read through its property, which loads any set not
        /// yet loaded from the repository. With true, only sets already loaded are listed. Any type
        /// other than All or Children yields an empty list.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Collections are visited in a fixed order from AdresseSet to Vertraege, and each
            // entry carries its collection's property name with IsSet true.
            List<ILinkedEntity> list = new List<ILinkedEntity>();

            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // Reading the property here loads the collection when skipNullSets is false and it
                // was not loaded yet, which can query the repository and leaves the result cached.
                if (_adresseSet != null || !skipNullSets)
                {
                    foreach (var entity in AdresseSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "AdresseSet",
                        });
                    }
                }
                // Same check for BuchungSet: the cached field decides whether skipNullSets skips
                // it.
                if (_buchungSet != null || !skipNullSets)
                {
                    foreach (var entity in BuchungSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "BuchungSet",
                        });
                    }
                }
                // Same check for DepotOrderSet.
                if (_depotOrderSet != null || !skipNullSets)
                {
                    foreach (var entity in DepotOrderSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "DepotOrderSet",
                        });
                    }
                }
                // Same check for KontoSet.
                if (_kontoSet != null || !skipNullSets)
                {
                    foreach (var entity in KontoSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "KontoSet",
                        });
                    }
                }
                // Same check for VDAutoBenzinSet.
                if (_vDAutoBenzinSet != null || !skipNullSets)
                {
                    foreach (var entity in VDAutoBenzinSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "VDAutoBenzinSet",
                        });
                    }
                }
                // Same check for VdSwhDatenSet.
                if (_vdSwhDatenSet != null || !skipNullSets)
                {
                    foreach (var entity in VdSwhDatenSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "VdSwhDatenSet",
                        });
                    }
                }
                // Same check for DokumentSet.
                if (_dokumentSet != null || !skipNullSets)
                {
                    foreach (var entity in DokumentSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "DokumentSet",
                        });
                    }
                }
                // Same check for TerminSet.
                if (_terminSet != null || !skipNullSets)
                {
                    foreach (var entity in TerminSet)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "TerminSet",
                        });
                    }
                }
                // Same check for Vertraege, whose entries are named Vertraege to match the
                // property.
                if (_vertraege != null || !skipNullSets)
                {
                    foreach (var entity in Vertraege)
                    {
                        list.Add(new LinkedEntity
                        {
                            Entity = entity,
                            IsSet = true,
                            Name = "Vertraege",
                        });
                    }
                }
            }

            // For a type other than All or Children this is still the empty list created at the
            // start.
            return list;
        }
        #endregion
    }
}
