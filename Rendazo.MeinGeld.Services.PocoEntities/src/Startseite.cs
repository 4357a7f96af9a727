/*
 * Maps one row of the Startseite table to an entity with change tracking, plus a lazily built set
 * of StartseitenBlock children that keeps both sides linked. Scalar setters ignore unchanged
 * values, call BeginEdit before writing the field and OnPropertyChanged after it, so changes made
 * through the properties pass through the base class's edit handling. Loading from a DbDataReader
 * looks up the column ordinals once per type, stores them in static indexes and copies each column
 * straight into the backing fields. The child set fixes up its blocks on Add and Remove, and the
 * static preload fills the sets of all pages from one bulk load instead of one query per page.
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
    /// POCO-Klasse der Tabelle Startseite.
    /// </summary>
    public partial class Startseite : StartseiteBase, IStartseitePlain
    {
        #region Fields

        /// <summary>
        /// Key backing field; while it is 0 or below on a new entity, the first read of
        /// StartseiteID fills it through GetNextId.
        /// </summary>
        private int _startseiteID;
        /// <summary>
        /// Width of the Bezeichnung column, used by the setter's length check, by
        /// SetBezeichnungSafe and by BezeichnungMaxLength.
        /// </summary>
        public const int CBezeichnungMaxLength = 255;
        private string _bezeichnung;
        private int? _anzahlSpalten;
        private int? _reihenfolge;
        /// <summary>
        /// Row version kept as raw bytes; GetRowVersion and SetRowVersion convert it to and from a
        /// ulong for the base class.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Column names, used as change-notification names and as keys of CFieldIdxDict when the
        /// reader ordinals are resolved.
        /// </summary>
        public const string CFieldStartseiteID = "StartseiteID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldAnzahlSpalten = "AnzahlSpalten";
        public const string CFieldReihenfolge = "Reihenfolge";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field, not the property, because the StartseiteID getter would hand a new
        /// entity an id as a side effect; a saved entity always counts as having one, a new one
        /// only once its id is positive.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _startseiteID > 0;
        }

        /// <summary>
        /// Goes through the property, so calling this on a new entity without an id assigns one via
        /// GetNextId.
        /// </summary>
        public override int GetId()
        {
            return StartseiteID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        /// <summary>
        /// DataMember keeps the value in data-contract serialization, while XmlIgnore leaves it out
        /// of XML serialization.
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual int StartseiteID
        {
            get
            {
                // Only a new entity with no positive id draws one; e.g. a fresh page holding 0
                // calls GetNextId(0) once, and later reads return the stored result.
                if (_startseiteID <= 0 && IsNew)
                {
                    _startseiteID = GetNextId(_startseiteID);
                }
                return _startseiteID;
            }
            set
            {
                // An equal value returns early, so assigning the same id raises neither an edit
                // nor a change notification.
                if (_startseiteID != value)
                {
                    // BeginEdit is called while the field still holds the old value; the
                    // notification follows after the write.
                    BeginEdit<Startseite>(CFieldStartseiteID);
                    _startseiteID = value;
                    OnPropertyChanged(null, CFieldStartseiteID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                // String != compares content, so assigning an equal text is not treated as a
                // change.
                if (_bezeichnung != value)
                {
                    BeginEdit<Startseite>(CFieldBezeichnung);
                    // The check receives value by ref after BeginEdit and before the write, so the
                    // stored text is whatever it leaves in value.
                    CheckStringLength(CBezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Bezeichnung'
        /// </summary>
        public int BezeichnungMaxLength
        {
            get { return CBezeichnungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBezeichnungSafe(string newContent)
        {
            // Shorthand that shortens without throwing.
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // cut is both the result returned to the caller and the trigger for the exception
            // below.
            var t = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                // Throws before Bezeichnung is touched, so with exceptOnCut an over-long text
                // leaves the entity unchanged.
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            // Goes through the property setter, so edit tracking and notification apply as for any
            // other assignment.
            Bezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? AnzahlSpalten
        {
            get { return _anzahlSpalten; }
            set
            {
                // Nullable comparison: null to 3 or 3 to null counts as a change, null to null
                // does not.
                if (_anzahlSpalten != value)
                {
                    BeginEdit<Startseite>(CFieldAnzahlSpalten);
                    _anzahlSpalten = value;
                    OnPropertyChanged(null, CFieldAnzahlSpalten);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Reihenfolge
        {
            get { return _reihenfolge; }
            set
            {
                if (_reihenfolge != value)
                {
                    BeginEdit<Startseite>(CFieldReihenfolge);
                    _reihenfolge = value;
                    OnPropertyChanged(null, CFieldReihenfolge);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared element by element; a new array with the same bytes is not a
                // change, whereas != would only compare references.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Startseite>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        #region StartseitenBloecke
        /// <summary>
        /// Null means not built yet; the getter fills it on first access, and
        /// ResetStartseitenBloecke and RestorePocoState set it back to null.
        /// </summary>
        private FixupCollection<StartseitenBlock> _startseitenBloecke;

        /// <summary>
        /// Lets callers test for a built set without triggering the query in the getter, as
        /// UpdateNavPropsOnDelete and GetLinkedEntities do.
        /// </summary>
        public bool StartseitenBloeckeNotNull
        {
            get { return _startseitenBloecke != null; }
        }

        /// <summary>
        /// Löscht die Menge 'StartseitenBloecke'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetStartseitenBloecke()
        {
            _startseitenBloecke = null;
        }

        /// <summary>
        /// The set is excluded from both data-contract and XML serialization.
        /// </summary>
        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<StartseitenBlock> StartseitenBloecke
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_startseitenBloecke == null)
                {
                    var list = new FixupCollection<StartseitenBlock>();
                    // Without a unit of work the set starts empty, and because the field is then
                    // no longer null it is not queried again until it is reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<StartseitenBlock>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The id is copied into a local so the filter compares against a fixed
                            // value.
                            var listItems = repository.Where(item => item.StartseiteID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new page has no stored key yet, so blocks are matched by their
                            // object reference to this instance.
                            var listItems = repository.Where(item => item.Startseite == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached only after Load, so the loaded blocks are not
                    // re-pointed; only later Add and Remove calls run the fixup.
                    list.CollectionChanged += FixupStartseitenBloecke;
                    _startseitenBloecke = list;
                }
                return _startseitenBloecke;
            }
        }

        /// <summary>
        /// Bulk-preload path: installs the given list without querying and replaces any set already
        /// built.
        /// </summary>
        public void PreloadStartseitenBloecke(List<StartseitenBlock> liste)
        {
            var list = new FixupCollection<StartseitenBlock>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupStartseitenBloecke;
            _startseitenBloecke = list;
        }

        /// <summary>
        /// Adding a block sets its Startseite to this page; removing clears it only if the block
        /// still points here, so a block already moved to another page keeps its new owner.
        /// </summary>
        private void FixupStartseitenBloecke(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (StartseitenBlock item in e.NewItems)
                {
                    item.Startseite = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (StartseitenBlock item in e.OldItems)
                {
                    if (item.Startseite == this)
                    {
                        item.Startseite = null;
                    }
                }
            }
        }
        #endregion StartseitenBloecke
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Overrides the base factory so it yields a Startseite.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Startseite();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // The cached child set is dropped as well, so the next access rebuilds it from the
            // restored state.
            _startseitenBloecke = null;
        }

        protected override ulong GetRowVersion()
        {
            // Converts the byte timestamp into the number the base class works with.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Adds nothing of its own; only the base reset runs.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Startseite throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Fields are copied directly, past the setters: no edit tracking, notification or
            // length check, and the timestamp array reference is shared between both objects; the
            // child set is not copied.
            var p = destination as Startseite;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._startseiteID = _startseiteID;
            p._bezeichnung = _bezeichnung;
            p._anzahlSpalten = _anzahlSpalten;
            p._reihenfolge = _reihenfolge;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Column ordinals in the reader, set once by InitFieldIdxDict and shared by all instances
        /// of the type.
        /// </summary>
        public static int IdxStartseiteID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxAnzahlSpalten { get; private set; }
        public static int IdxReihenfolge { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Column name to ordinal map; null until the first reader arrives, and set back to null
        /// through the action registered in CleanupList.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Built once per type; later readers reuse these ordinals unchanged, so every query
            // must return the columns in the same positions.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The registered action sets the map back to null, so the next load reads the ordinals
            // afresh.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            IdxStartseiteID = reader.GetOrdinal(CFieldStartseiteID);
            CFieldIdxDict.Add(CFieldStartseiteID, IdxStartseiteID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxAnzahlSpalten = reader.GetOrdinal(CFieldAnzahlSpalten);
            CFieldIdxDict.Add(CFieldAnzahlSpalten, IdxAnzahlSpalten);
            IdxReihenfolge = reader.GetOrdinal(CFieldReihenfolge);
            CFieldIdxDict.Add(CFieldReihenfolge, IdxReihenfolge);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Only the first load of the type gets here; InitFieldIdxDict repeats the null test
            // itself.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values go straight into the backing fields, bypassing the setters, so loading raises
            // no edits or notifications.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _startseiteID, IdxStartseiteID);
            preader.SetValue(ref _bezeichnung, IdxBezeichnung);
            preader.SetValue(ref _anzahlSpalten, IdxAnzahlSpalten);
            preader.SetValue(ref _reihenfolge, IdxReihenfolge);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a unit of work or without a repository the call does nothing.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Startseite>();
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
            // An unbuilt set is left alone rather than queried just to be emptied.
            if (StartseitenBloeckeNotNull)
            {
                // ToList takes a copy so Remove can change the set during the loop; each Remove
                // runs FixupStartseitenBloecke, which sets that block's Startseite to null.
                foreach (var item in StartseitenBloecke.ToList())
                {
                    StartseitenBloecke.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Only Children and All yield the blocks; any other type returns an empty list.
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets an unbuilt set is skipped; without it, reading
                // StartseitenBloecke loads the set first.
                if (_startseitenBloecke != null || !skipNullSets)
                {
                    foreach (var item in StartseitenBloecke)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "StartseitenBloecke" });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all Startseite and StartseitenBlock rows once and links both sides of 'StartseitenBloecke' without further queries.
        /// </summary>
        public static int PreloadStartseitenBloecke(IUnitOfWork unitOfWork)
        {
            // Blocks are keyed by nullable StartseiteID and rows with a null key are sorted out by
            // DetailMasterKeyNotNull; EqualFunc and GreaterFunc supply the id comparisons,
            // SetNavPropFunc writes PreloadStartseite on each block and SetNavPropSetFunc hands
            // each page its list through PreloadStartseitenBloecke.
            return new PreloadDataAndNavProps<Startseite, StartseitenBlock, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Startseite",
                NameDetail = "StartseitenBlock",
                NameOfSet = "StartseitenBloecke",
                DetailMasterKey = detail => detail.StartseiteID,
                EqualFunc = (master, detail) => master.GetId() == detail.StartseiteID,
                GreaterFunc = (master, detail) => master.GetId() > detail.StartseiteID,
                DetailMasterKeyNotNull = detail => detail.StartseiteID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadStartseite = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadStartseitenBloecke(details),
            }.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Startseite has a single child set, so only that one preload runs.
            PreloadStartseitenBloecke(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
