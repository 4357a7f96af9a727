/*
 * Represents one country row with an ID, a short code, a name and a timestamp byte array, and
 * links it to the Wertpapier rows that refer to it by LandID. Rows are read from a DbDataReader
 * through column ordinals that are looked up once and kept in static properties shared by every
 * instance. Property setters act only on a real change and wrap it in BeginEdit and
 * OnPropertyChanged. The string setters also pass the value through CheckStringLength. The
 * Wertpapiers collection is either built lazily from the unit of work's repository or handed in by
 * the static preload, and its CollectionChanged handler keeps each item's Land reference pointing
 * at this instance.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Classes.Extensions;
    using Rendazo.Utils.Interfaces;

    /// <summary>
    /// Under the DataContract serializer only members marked DataMember are written, so the ID,
    /// short code and name travel, but SSMA_TimeStamp and the Wertpapiers set do not.
    /// </summary>
    [DataContract(Namespace = "http://services.meingeld.example/10/2009")]
    public class Land : LandBase, ILandPlain
    {
        #region Initzialization

        public Land()
        {
        }

        #region Fields

        /// <summary>
        /// Zero or less means no ID yet; while the entity is new, the LandID getter replaces such a
        /// value with one from GetNextId.
        /// </summary>
        private int _landID;
        public const int CKuerzelMaxLength = 3;
        private string _kuerzel;
        public const int CNameMaxLength = 30;
        private string _name;
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Each name serves three purposes: the database column passed to GetOrdinal, the key in
        /// CFieldIdxDict, and the property name given to BeginEdit and OnPropertyChanged. It must
        /// therefore match both the column and the property.
        /// </summary>
        public const string CFieldLandID = "LandID";
        public const string CFieldKuerzel = "Kuerzel";
        public const string CFieldName = "Name";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #endregion Initzialization

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field rather than the property, so the check does not trigger ID generation. A
        /// loaded row counts as having an ID whatever its value; a new one counts only after a
        /// positive ID was set, e.g. new with _landID 0 gives false.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _landID > 0;
        }

        /// <summary>
        /// Goes through the LandID getter, so on a new entity without an ID this call itself
        /// assigns one from GetNextId.
        /// </summary>
        public override int GetId()
        {
            return LandID;
        }

        [XmlIgnore, DataMember]
        public virtual int LandID
        {
            get
            {
                // The generated ID is stored, so repeated reads of a new entity return the same
                // value without asking GetNextId again, as long as the stored value is above zero.
                if (_landID <= 0 && IsNew)
                {
                    _landID = GetNextId(_landID);
                }
                return _landID;
            }
            set
            {
                // Assigning the current value is a no-op, so no edit is begun and no change is
                // reported.
                if (_landID != value)
                {
                    BeginEdit<Land>(CFieldLandID);
                    _landID = value;
                    OnPropertyChanged(null, CFieldLandID);
                }
            }
        }

        /// <summary>
        ///Kürzel des Landes, z.B. 'FI' für Finnland
        /// </summary>
        [XmlIgnore, DataMember]
        public virtual string Kuerzel
        {
            get
            {
                return _kuerzel;
            }
            set
            {
                // String != compares content. CheckStringLength takes the value by ref and runs
                // before the field is written, so whatever it leaves in value is what gets stored.
                if (_kuerzel != value)
                {
                    BeginEdit<Land>(CFieldKuerzel);
                    CheckStringLength(KuerzelMaxLength, ref value, CFieldKuerzel);
                    _kuerzel = value;
                    OnPropertyChanged(null, CFieldKuerzel);
                }
            }
        }

        /// <summary>
        ///Länge der Spalte 'Kuerzel'
        /// </summary>
        public int KuerzelMaxLength
        {
            get
            {
                return CKuerzelMaxLength;
            }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kuerzel' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="newContent">Der Text</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        public bool SetKuerzelSafe(string newContent)
        {
            // Does not throw for length: an over-long text is cut and stored, and the return value
            // tells the caller that this happened.
            return SetKuerzelSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Kuerzel' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="newContent">Der Text</param>
        /// <param name="exceptOnCut">Löst eine Execption aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        /// <exception cref="StringPropertyToLongException">Wenn exceptOnCut=true und 'newContent' länger als 'CKuerzelMaxLength' ist.</exception>
        public bool SetKuerzelSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CKuerzelMaxLength, out cut);
            // The exception is raised before Kuerzel is touched, so on failure the old value
            // stays; e.g. a four-character text against CKuerzelMaxLength 3 reports cut and, with
            // exceptOnCut, leaves the entity unchanged.
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKuerzel,
                    MaxLength = CKuerzelMaxLength
                };
            }
            // Assigns through the property, so the change check, BeginEdit and notification still
            // apply to the cut text.
            Kuerzel = t;
            return cut;
        }

        /// <summary>
        ///Bez. Land, z.B. 'Finnland'
        /// </summary>
        [XmlIgnore, DataMember]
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
                    BeginEdit<Land>(CFieldName);
                    // Same pattern as Kuerzel, with NameMaxLength, i.e. CNameMaxLength 30, as the
                    // limit.
                    CheckStringLength(NameMaxLength, ref value, CFieldName);
                    _name = value;
                    OnPropertyChanged(null, CFieldName);
                }
            }
        }

        /// <summary>
        ///Länge der Spalte 'Name'
        /// </summary>
        public int NameMaxLength
        {
            get
            {
                return CNameMaxLength;
            }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="newContent">Der Text</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Name' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="newContent">Der Text</param>
        /// <param name="exceptOnCut">Löst eine Execption aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        /// <remarks>Führt Abschneiden statt Runden aus.</remarks>
        /// <exception cref="StringPropertyToLongException">Wenn exceptOnCut=true und 'newContent' länger als 'CNameMaxLength' ist.</exception>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var t = Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
            // Throws before Name changes, so a 31-character text with exceptOnCut set leaves the
            // old name in place.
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
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares the arrays by content, so assigning a new array with the same bytes
                // counts as no change; the array reference itself is stored, not copied.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Land>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        protected override PocoBase CreatePoco()
        {
            return new Land();
        }

        /// <summary>
        /// Drops the cached Wertpapiers after the base restore, so the next access rebuilds the set
        /// from the repository rather than keeping items from before the restore.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();

            _wertpapiers = null;
        }

        /// <summary>
        /// The row version lives only in SSMA_TimeStamp. SetRowVersion writes it back through the
        /// property, so a new version goes through the content comparison and change tracking.
        /// </summary>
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
        }

        /// <summary>
        /// Copies the fields directly, bypassing the setters, so the destination gets no BeginEdit
        /// or notification and shares the same timestamp array. The Wertpapiers set is not copied.
        /// A null or non-Land destination ends in InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as Land;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._landID = _landID;
            p._kuerzel = _kuerzel;
            p._name = _name;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion PocoBase-Implementierung

        #region Pro Entität-Implementierung

        /// <summary>
        /// These ordinals are static and shared by all Land instances, and they fit only readers
        /// whose column layout matches the one that built CFieldIdxDict.
        /// </summary>
        public static int IdxLandID { get; private set; }
        public static int IdxKuerzel { get; private set; }
        public static int IdxName { get; private set; }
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
            // Only the first reader seen after a cleanup fixes the ordinals; later calls return at
            // once. The registered cleanup sets CFieldIdxDict back to null, so the next load looks
            // the columns up again. GetOrdinal throws when a column is missing from the reader.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            CleanupList.Add(()=>CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();

            IdxLandID = reader.GetOrdinal(CFieldLandID);
            CFieldIdxDict.Add(CFieldLandID, IdxLandID);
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

            // Writes the fields directly, not through the setters, so loading does not begin an
            // edit, raise notifications, check lengths or generate an ID.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _landID, IdxLandID);
            preader.SetValue(ref _kuerzel, IdxKuerzel);
            preader.SetValue(ref _name, IdxName);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Löscht die Menge 'Wertpapiers'. Beim nächsten Zugriff wird automatisch 
        /// eine neue Instanz erstellt.
        /// </summary>
        public void ResetWertpapiers()
        {
            _wertpapiers = null;
        }

        /// <summary>
        /// Lets callers test for a loaded set without triggering the lazy load in the Wertpapiers
        /// getter.
        /// </summary>
        public bool WertpapiersNotNull
        {
            get
            {
                return _wertpapiers != null;
            }
        }
        FixupCollection<Wertpapier> _wertpapiers;
        [IgnoreDataMember, XmlIgnore]
        public virtual FixupCollection<Wertpapier> Wertpapiers
        {
            get
            {
                if (_wertpapiers == null)
                {
                    var list = new FixupCollection<Wertpapier>();
                    // Without a unit of work the set is still created and cached, but empty. It
                    // stays empty until ResetWertpapiers or RestorePocoState clears it.
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Wertpapier>();

                        // HasId is checked first so that GetId does not create an ID here; an
                        // entity with an ID gets every Wertpapier whose LandID equals it.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.LandID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // A new Land without an ID has no key to match, so it takes the items
                            // whose LandID is still 0 and whose Land reference is this very
                            // instance.
                            var listItems = repository.Where(item => item.LandID == 0 && item.Land == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached after loading, so the loaded items do not pass
                    // through FixupWertpapiers.
                    list.CollectionChanged += FixupWertpapiers;
                    _wertpapiers = list;
                }
                return _wertpapiers;
            }
        }

        /// <summary>
        /// Installs a list fetched by the static preload in place of the lazy load, attaching the
        /// same fixup handler afterwards.
        /// </summary>
        private void PreloadWertpapiers(List<Wertpapier> liste)
        {
            var list = new FixupCollection<Wertpapier>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupWertpapiers;
            _wertpapiers = list;
        }

        public static int PreloadWertpapiers(IUnitOfWork unitOfWork)
        {
            // Hands each Land's Wertpapier list to the private PreloadWertpapiers and sets each
            // item's PreloadLand to that Land. Details are related to masters by comparing GetId
            // with the nullable LandID, and the returned int is whatever
            // PreloadNavigationProperties yields.
            return new PreloadDataAndNavProps<Land, Wertpapier, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Land",
                NameDetail = "Wertpapier",
                NameOfSet = "Wertpapiers",
                DetailMasterKey = detail => detail.LandID,
                EqualFunc = (master, detail) => master.GetId() == detail.LandID,
                GreaterFunc = (master, detail) => master.GetId() > detail.LandID,
                DetailMasterKeyNotNull = detail => detail.LandID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadLand = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadWertpapiers(details),
            }.PreloadNavigationProperties();
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadWertpapiers(unitOfWork);
        }

        private void FixupWertpapiers(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Each added item is pointed at this Land, so adding to the set also sets the
                // item's side of the link.
                foreach (Wertpapier item in e.NewItems)
                {
                    item.Land = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Wertpapier item in e.OldItems)
                {
                    // A removed item is detached only if it still points here, so an item already
                    // moved to another Land keeps its new parent.
                    if (item.Land == this)
                    {
                        item.Land = null;
                    }
                }
            }
        }


        public override void AddToRepository()
        {
			if (UnitOfWork != null)
			{
				var repository = GetRepository<Land>();
				if ( repository != null)
				{
					repository.Add(this);
				}
			}
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();

            // Skipped when the set was never loaded, so deleting does not read children from the
            // repository. The ToList snapshot is needed because Remove changes the collection
            // being walked, and each Remove runs FixupWertpapiers, which clears the item's Land.
            if (WertpapiersNotNull)
            {
                foreach (var item in Wertpapiers.ToList())
                {
                    Wertpapiers.Remove(item);
                }
            }
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();

            // Land only reports children: a request for parents alone returns an empty list.
            if ((type == LinkedEntityType.Children) || (type == LinkedEntityType.All))
            {
                // With skipNullSets false, an unloaded set is read through the Wertpapiers getter,
                // which may query the repository.
                if ((_wertpapiers != null) || (!skipNullSets))
                {
                    foreach (var item in Wertpapiers)
                    {
                        result.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "Wertpapiers",
                        });
                    }
                }
            }

            return result;
        }
        #endregion Pro Entität-Implementierung
    }
    #endregion
}
