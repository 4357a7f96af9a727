/*
 * Maps one row of the Segment table onto an object with change-tracked scalar properties and a
 * lazily built set of the Wertpapier rows that point to it. Each setter acts only when the value
 * really changes: it calls BeginEdit, writes the field, then calls OnPropertyChanged. Rows are
 * read through a column-ordinal dictionary that is built once per type from the first reader and
 * then shared by every instance. The Wertpapiers set keeps both sides in step through its
 * CollectionChanged handler, and the static preload methods fill the sets of many segments
 * together instead of querying once per segment.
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
    /// POCO-Klasse der Tabelle Segment.
    /// </summary>
    public partial class Segment : SegmentBase, ISegmentPlain
    {
        #region Fields

        /// <summary>
        /// A value of zero or less on a new entity means no id has been assigned yet, which the
        /// SegmentID getter and HasId both test.
        /// </summary>
        private int _segmentID;
        public const int CKuerzelMaxLength = 255;
        private string _kuerzel;
        public const int CNameMaxLength = 255;
        private string _name;
        private byte[] _sSMA_TimeStamp;

        public const string CFieldSegmentID = "SegmentID";
        public const string CFieldKuerzel = "Kuerzel";
        public const string CFieldName = "Name";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            // An entity that is not new counts as having an id even when the field is zero, while
            // a new one needs a positive id; this choice makes the Wertpapiers getter query either
            // by SegmentID or by object reference.
            return !IsNew || _segmentID > 0;
        }

        public override int GetId()
        {
            // Goes through the property, not the field, so on a new entity without an id this call
            // can draw an id through GetNextId.
            return SegmentID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int SegmentID
        {
            get
            {
                // A new entity draws its id on first read, and the result is stored so later reads
                // reuse it as long as it is positive.
                if (_segmentID <= 0 && IsNew)
                {
                    _segmentID = GetNextId(_segmentID);
                }
                return _segmentID;
            }
            set
            {
                // Equal values return early, so no edit is begun and no change is reported.
                if (_segmentID != value)
                {
                    // BeginEdit runs while the field still holds the old value.
                    BeginEdit<Segment>(CFieldSegmentID);
                    _segmentID = value;
                    OnPropertyChanged(null, CFieldSegmentID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Kuerzel
        {
            get { return _kuerzel; }
            set
            {
                if (_kuerzel != value)
                {
                    BeginEdit<Segment>(CFieldKuerzel);
                    // CheckStringLength receives the value by ref, so the text that gets stored
                    // can differ from what the caller passed in.
                    CheckStringLength(CKuerzelMaxLength, ref value, CFieldKuerzel);
                    _kuerzel = value;
                    OnPropertyChanged(null, CFieldKuerzel);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'Kuerzel'
        /// </summary>
        public int KuerzelMaxLength
        {
            get { return CKuerzelMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kuerzel' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKuerzelSafe(string newContent)
        {
            return SetKuerzelSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kuerzel' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKuerzelSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Shortens the text to at most 255 characters and reports through cut whether it had
            // to; for example, 300 characters become 255 with cut true, and with exceptOnCut true
            // the exception is thrown before Kuerzel is touched.
            var t = Utils.CutStringToLength(newContent, CKuerzelMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKuerzel,
                    MaxLength = CKuerzelMaxLength
                };
            }
            // Assigning through the property keeps the change tracking and the length check of the
            // setter.
            Kuerzel = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    BeginEdit<Segment>(CFieldName);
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
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Same steps as SetKuerzelSafe, with the limit of the Name column.
            var t = Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldName,
                    MaxLength = CNameMaxLength
                };
            }
            Name = t;
            return cut;
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares the arrays by content, so a new array holding the same bytes as the
                // current timestamp is not treated as a change; two nulls also count as equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Segment>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        #region Wertpapiers
        /// <summary>
        /// Null means the set is not built yet; ResetWertpapiers and RestorePocoState set it back
        /// to null so the next read rebuilds it.
        /// </summary>
        private FixupCollection<Wertpapier> _wertpapiers;

        public bool WertpapiersNotNull
        {
            get { return _wertpapiers != null; }
        }

        /// <summary>
        /// Löscht die Menge 'Wertpapiers'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetWertpapiers()
        {
            _wertpapiers = null;
        }

        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Wertpapier> Wertpapiers
        {
            // Built lazily. An entity with an id loads the rows pointing to it; a new entity matches unsaved rows
            // that already point to this instance.
            get
            {
                if (_wertpapiers == null)
                {
                    var list = new FixupCollection<Wertpapier>();
                    // Without a unit of work the set stays empty but is still cached, so later
                    // reads do not try again until it is reset.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Wertpapier>();
                        if (HasId())
                        {
                            var id = GetId();
                            // The id is read once into a local, so the query compares against a
                            // fixed value.
                            var listItems = repository.Where(item => item.SegmentID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Segment == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached after Load, so only changes made from here on reach
                    // FixupWertpapiers.
                    list.CollectionChanged += FixupWertpapiers;
                    _wertpapiers = list;
                }
                return _wertpapiers;
            }
        }

        /// <summary>
        /// Replaces the set with the given list without any query; a null list throws when its
        /// Count is read.
        /// </summary>
        public void PreloadWertpapiers(List<Wertpapier> liste)
        {
            var list = new FixupCollection<Wertpapier>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupWertpapiers;
            _wertpapiers = list;
        }

        /// <summary>
        /// Keeps the Segment reference of each Wertpapier in step with the set it is added to or
        /// removed from.
        /// </summary>
        private void FixupWertpapiers(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Wertpapier item in e.NewItems)
                {
                    item.Segment = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Wertpapier item in e.OldItems)
                {
                    // A removed item loses its parent only if it still points here, so an item
                    // already moved to another segment keeps its new Segment.
                    if (item.Segment == this)
                    {
                        item.Segment = null;
                    }
                }
            }
        }
        #endregion Wertpapiers
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new Segment();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Drops the cached set after the base restore, so the next access loads it again
            // instead of showing the pre-restore contents.
            _wertpapiers = null;
        }

        protected override ulong GetRowVersion()
        {
            // The timestamp bytes serve as the row version; SetRowVersion writes back through the
            // property, so a new version counts as a change.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than Segment throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Writes the fields directly, so the copy begins no edit, skips the length checks and
            // raises no change; the timestamp array is shared by reference and the Wertpapiers set
            // is not copied.
            var p = destination as Segment;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._segmentID = _segmentID;
            p._kuerzel = _kuerzel;
            p._name = _name;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        public static int IdxSegmentID { get; private set; }
        public static int IdxKuerzel { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once built, the dictionary is reused for every later reader, so all loads assume the
            // ordinals of the first reader; the null check only applies to that first build.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Adds a reset of the dictionary to CleanupList, so running that list forces the next
            // load to look the ordinals up again.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // Ordinals are looked up by column name, so the column order of the query does not
            // matter.
            IdxSegmentID = reader.GetOrdinal(CFieldSegmentID);
            CFieldIdxDict.Add(CFieldSegmentID, IdxSegmentID);
            IdxKuerzel = reader.GetOrdinal(CFieldKuerzel);
            CFieldIdxDict.Add(CFieldKuerzel, IdxKuerzel);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values go straight into the backing fields, so loading a row neither begins an edit
            // nor reports a change nor runs the length checks.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _segmentID, IdxSegmentID);
            preader.SetValue(ref _kuerzel, IdxKuerzel);
            preader.SetValue(ref _name, IdxName);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Segment>();
                // Without a repository for Segment the entity is not added and no error is raised.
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
            // Only a set that is already loaded is emptied; an unloaded one is not fetched just to
            // clear it.
            if (WertpapiersNotNull)
            {
                // Enumerates a copy, because removing from the set while iterating it would change
                // the collection under the loop; each Remove clears the item's Segment through
                // FixupWertpapiers.
                foreach (var item in Wertpapiers.ToList())
                {
                    Wertpapiers.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets false an unloaded set is built through the getter, which can
                // query the repository.
                if (_wertpapiers != null || !skipNullSets)
                {
                    foreach (var item in Wertpapiers)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "Wertpapiers" });
                    }
                }
            }
            // Segment lists no parents, so a request for parents alone returns an empty list.
            return result;
        }

        /// <summary>
        /// Loads all Segment and Wertpapier rows once and links both sides of 'Wertpapiers' without further queries.
        /// </summary>
        public static int PreloadWertpapiers(IUnitOfWork unitOfWork)
        {
            // The key of each Wertpapier is its nullable SegmentID, and DetailMasterKeyNotNull
            // marks the details that have one. A matched detail gets its parent through
            // PreloadSegment, and each segment receives its list through PreloadWertpapiers(List),
            // which sets the field without querying. The count returned is whatever
            // PreloadNavigationProperties returns.
            return new PreloadDataAndNavProps<Segment, Wertpapier, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Segment",
                NameDetail = "Wertpapier",
                NameOfSet = "Wertpapiers",
                DetailMasterKey = detail => detail.SegmentID,
                EqualFunc = (master, detail) => master.GetId() == detail.SegmentID,
                GreaterFunc = (master, detail) => master.GetId() > detail.SegmentID,
                DetailMasterKeyNotNull = detail => detail.SegmentID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadSegment = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadWertpapiers(details),
            }.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // Wertpapiers is the only set of Segment, so preloading it covers every set.
            PreloadWertpapiers(unitOfWork);
        }

        #endregion Methods
    }
    #endregion
}
