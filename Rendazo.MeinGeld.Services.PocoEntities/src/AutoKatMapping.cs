/*
 * Represents one row of the AutoKatMapping table as an editable object. Each scalar setter runs
 * only when the value changes: it calls BeginEdit before writing and OnPropertyChanged after. Rows
 * are read from a DbDataReader through column ordinals that are cached in static members on first
 * load and shared by every instance until a registered cleanup clears them. The optional Kategorie
 * parent is loaded lazily from KategorieID through the unit of work's repository. The setters for
 * KategorieID and Kategorie keep the id, the cached reference and the parent's AutoKatMappingSet
 * in step, with two flags stopping them from undoing each other.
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
    /// POCO-Klasse der Tabelle AutoKatMapping.
    /// </summary>
    public partial class AutoKatMapping : AutoKatMappingBase, IAutoKatMappingPlain
    {
        #region Fields

        /// <summary>
        /// Stays zero or negative on a new entity until the AutoKatMappingID getter assigns one via
        /// GetNextId.
        /// </summary>
        private int _autoKatMappingID;
        /// <summary>
        /// The 255-character limits are applied by CheckStringLength in the setters and by the
        /// Set...Safe methods, which cut the text before it reaches the setter.
        /// </summary>
        public const int CBezeichnungMaxLength = 255;
        private string _bezeichnung;
        public const int CKurzBezeichnungMaxLength = 255;
        private string _kurzBezeichnung;
        private int? _parentID;
        private int? _fixkosten;
        private int? _kategorieID;
        private int? _autoKatID;
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// The column names are used three ways: for reader.GetOrdinal, as keys of CFieldIdxDict,
        /// and as the field names passed to BeginEdit and OnPropertyChanged.
        /// </summary>
        public const string CFieldAutoKatMappingID = "AutoKatMappingID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldKurzBezeichnung = "KurzBezeichnung";
        public const string CFieldParentID = "ParentID";
        public const string CFieldFixkosten = "Fixkosten";
        public const string CFieldKategorieID = "KategorieID";
        public const string CFieldAutoKatID = "AutoKatID";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        /// <summary>
        /// Reads the field, not the property, so asking a new entity with id 0 returns false
        /// without allocating an id; any entity that is not new counts as having one.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _autoKatMappingID > 0;
        }

        /// <summary>
        /// Goes through the property, so on a new entity without an id this call allocates one as a
        /// side effect.
        /// </summary>
        public override int GetId()
        {
            return AutoKatMappingID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int AutoKatMappingID
        {
            get
            {
                // On a new entity, the first read with an id of zero or less replaces it with
                // GetNextId(current value) and keeps it, so later reads return that same id.
                if (_autoKatMappingID <= 0 && IsNew)
                {
                    _autoKatMappingID = GetNextId(_autoKatMappingID);
                }
                return _autoKatMappingID;
            }
            set
            {
                // BeginEdit runs while the old value is still in the field, and OnPropertyChanged
                // runs only after the new value is stored.
                if (_autoKatMappingID != value)
                {
                    BeginEdit<AutoKatMapping>(CFieldAutoKatMappingID);
                    _autoKatMappingID = value;
                    OnPropertyChanged(null, CFieldAutoKatMappingID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit<AutoKatMapping>(CFieldBezeichnung);
                    // The value goes by ref, so CheckStringLength can replace it before it is
                    // stored; this happens after BeginEdit has been called.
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
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'Bezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            // Example: a 300-character text becomes its first 255 characters with cut true. If
            // exceptOnCut is also true, the method throws before anything is assigned, so the
            // property keeps its old value. Otherwise the text goes through the normal setter,
            // with its edit tracking and notification.
            bool cut;
            var t = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            Bezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual string KurzBezeichnung
        {
            get { return _kurzBezeichnung; }
            set
            {
                if (_kurzBezeichnung != value)
                {
                    BeginEdit<AutoKatMapping>(CFieldKurzBezeichnung);
                    CheckStringLength(CKurzBezeichnungMaxLength, ref value, CFieldKurzBezeichnung);
                    _kurzBezeichnung = value;
                    OnPropertyChanged(null, CFieldKurzBezeichnung);
                }
            }
        }

        /// <summary>
        /// Länge der Spalte 'KurzBezeichnung'
        /// </summary>
        public int KurzBezeichnungMaxLength
        {
            get { return CKurzBezeichnungMaxLength; }
        }

        /// <summary>
        /// Versucht, den Inhalt von 'KurzBezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKurzBezeichnungSafe(string newContent)
        {
            return SetKurzBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Versucht, den Inhalt von 'KurzBezeichnung' auf die erlaubte Länge zu begrenzen.
        /// </summary>
        /// <param name="exceptOnCut">Löst eine Exception aus, wenn der Text verkürzt wurde.</param>
        /// <returns>True, wenn der Text verkürzt werden musste, sonst false.</returns>
        public bool SetKurzBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            // Same flow as SetBezeichnungSafe, with the KurzBezeichnung limit and setter.
            var t = Utils.CutStringToLength(newContent, CKurzBezeichnungMaxLength, out cut);
            if (cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldKurzBezeichnung,
                    MaxLength = CKurzBezeichnungMaxLength
                };
            }
            KurzBezeichnung = t;
            return cut;
        }

        [XmlIgnore, DataMember]
        public virtual int? ParentID
        {
            get { return _parentID; }
            set
            {
                if (_parentID != value)
                {
                    BeginEdit<AutoKatMapping>(CFieldParentID);
                    _parentID = value;
                    OnPropertyChanged(null, CFieldParentID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Fixkosten
        {
            get { return _fixkosten; }
            set
            {
                // The lifted != on int? treats null to null as no change, and null to 0 as a
                // change.
                if (_fixkosten != value)
                {
                    BeginEdit<AutoKatMapping>(CFieldFixkosten);
                    _fixkosten = value;
                    OnPropertyChanged(null, CFieldFixkosten);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? KategorieID
        {
            get { return _kategorieID; }
            set
            {
                try
                {
                    // While this flag is set, FixupKategorie leaves KategorieID alone when
                    // Kategorie is cleared below. Example: KategorieID is set to 5 while the
                    // cached Kategorie has id 3; Kategorie becomes null, FixupKategorie sees
                    // _settingFK and skips its KategorieID = null, and then 5 is stored.
                    _settingFK = true;
                    if (_kategorieID != value)
                    {
                        BeginEdit<AutoKatMapping>(CFieldKategorieID);
                        // Reading Kategorie here can load the parent from the repository using the
                        // old KategorieID, because lockKategorie is only set inside the Kategorie
                        // setter.
                        if (Kategorie != null && Kategorie.GetId() != value)
                        {
                            Kategorie = null;
                        }
                        _kategorieID = value;
                        OnPropertyChanged(null, CFieldKategorieID);
                    }
                }
                finally
                {
                    // In finally so the flag is cleared even if BeginEdit or a change handler
                    // throws.
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? AutoKatID
        {
            get { return _autoKatID; }
            set
            {
                if (_autoKatID != value)
                {
                    BeginEdit<AutoKatMapping>(CFieldAutoKatID);
                    _autoKatID = value;
                    OnPropertyChanged(null, CFieldAutoKatID);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so a new array holding the same bytes does not
                // count as an edit; a reference comparison would always differ.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<AutoKatMapping>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// True only while the KategorieID setter runs; FixupKategorie reads it.
        /// </summary>
        private bool _settingFK;

        #region Kategorie
        /// <summary>
        /// True only while the Kategorie setter runs.
        /// </summary>
        private bool lockKategorie;
        private Kategorie _kategorie;

        public virtual Kategorie Kategorie
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupKategorie sees the new value.
                if (!lockKategorie && UnitOfWork != null)
                {
                    // With a unit of work, a null KategorieID clears the cache, and an id that
                    // differs from the cached entity's id reloads it. Example: cache holds
                    // Kategorie 3 and KategorieID is 7, so entity 7 is fetched. Without a unit of
                    // work, the cached field is returned unchanged.
                    if (!KategorieID.HasValue)
                    {
                        _kategorie = null;
                    }
                    else if (_kategorie == null || _kategorie.GetId() != KategorieID.Value)
                    {
                        _kategorie = GetRepository<Kategorie>().GetById(KategorieID.Value);
                    }
                }
                return _kategorie;
            }
            set
            {
                // Read through the getter so the previous parent is the resolved one;
                // FixupKategorie needs it to unlink this entity.
                var currentValue = Kategorie;
                if (currentValue != value)
                {
                    try
                    {
                        lockKategorie = true;
                        // Called with an empty field name, not a column constant.
                        BeginEdit<AutoKatMapping>(string.Empty);
                        _kategorie = value;
                        FixupKategorie(currentValue);
                        OnPropertyChanged(null, "Kategorie");
                    }
                    finally
                    {
                        lockKategorie = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Kategorie PreloadKategorie
        {
            get { return _kategorie; }
            set { _kategorie = value; }
        }

        /// <summary>
        /// Unlinks this entity from the previous parent's set, but only if that set is loaded. It
        /// then adds this entity to the new parent's set if missing and copies the parent's id into
        /// KategorieID through its setter. Because lockKategorie is set, the KategorieID setter
        /// sees the new parent with a matching id and does not clear it. Clearing the parent also
        /// nulls KategorieID, unless the KategorieID setter started this call.
        /// </summary>
        private void FixupKategorie(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.AutoKatMappingSetNotNull)
            {
                previousValue.AutoKatMappingSet.Remove(this);
            }
            if (Kategorie != null)
            {
                if (!Kategorie.AutoKatMappingSet.Contains(this))
                {
                    Kategorie.AutoKatMappingSet.Add(this);
                }
                if (KategorieID != Kategorie.GetId())
                {
                    KategorieID = Kategorie.GetId();
                }
            }
            else if (!_settingFK)
            {
                KategorieID = null;
            }
        }
        #endregion Kategorie
        #endregion Navigation Properties

        #region Methods

        /// <summary>
        /// Returns a fresh, empty instance of this same type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new AutoKatMapping();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Dropping the cached parent makes the next Kategorie read resolve it again from
            // KategorieID.
            _kategorie = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is the timestamp bytes converted to a ulong; writing it back goes
            // through the property, so a changed value is edit-tracked.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Uses the getter, so the parent can be loaded from the repository before its set is
            // reset.
            if (Kategorie != null) Kategorie.ResetAutoKatMappingSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than AutoKatMapping throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // Writes the backing fields directly, so the destination gets no edit tracking, length
            // checks or change notifications. The timestamp array is shared by reference, and the
            // cached Kategorie is not copied.
            var p = destination as AutoKatMapping;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            p._autoKatMappingID = _autoKatMappingID;
            p._bezeichnung = _bezeichnung;
            p._kurzBezeichnung = _kurzBezeichnung;
            p._parentID = _parentID;
            p._fixkosten = _fixkosten;
            p._kategorieID = _kategorieID;
            p._autoKatID = _autoKatID;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// Static, so one set of ordinals serves all instances; they are assigned together with
        /// CFieldIdxDict.
        /// </summary>
        public static int IdxAutoKatMappingID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxKurzBezeichnung { get; private set; }
        public static int IdxParentID { get; private set; }
        public static int IdxFixkosten { get; private set; }
        public static int IdxKategorieID { get; private set; }
        public static int IdxAutoKatID { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the dictionary exists, later readers are not checked, so the first reader's
            // column layout applies until the cleanup resets it. A null reader only throws when
            // the dictionary still has to be built.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers the reset before building, so the next load after cleanup reads the
            // ordinals again.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            // DbDataReader.GetOrdinal throws IndexOutOfRangeException if a column is missing,
            // which leaves a partly filled dictionary behind.
            IdxAutoKatMappingID = reader.GetOrdinal(CFieldAutoKatMappingID);
            CFieldIdxDict.Add(CFieldAutoKatMappingID, IdxAutoKatMappingID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxKurzBezeichnung = reader.GetOrdinal(CFieldKurzBezeichnung);
            CFieldIdxDict.Add(CFieldKurzBezeichnung, IdxKurzBezeichnung);
            IdxParentID = reader.GetOrdinal(CFieldParentID);
            CFieldIdxDict.Add(CFieldParentID, IdxParentID);
            IdxFixkosten = reader.GetOrdinal(CFieldFixkosten);
            CFieldIdxDict.Add(CFieldFixkosten, IdxFixkosten);
            IdxKategorieID = reader.GetOrdinal(CFieldKategorieID);
            CFieldIdxDict.Add(CFieldKategorieID, IdxKategorieID);
            IdxAutoKatID = reader.GetOrdinal(CFieldAutoKatID);
            CFieldIdxDict.Add(CFieldAutoKatID, IdxAutoKatID);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Fills the backing fields straight from the current row, so loading bypasses edit
            // tracking, length checks and notifications.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _autoKatMappingID, IdxAutoKatMappingID);
            preader.SetValue(ref _bezeichnung, IdxBezeichnung);
            preader.SetValue(ref _kurzBezeichnung, IdxKurzBezeichnung);
            preader.SetValue(ref _parentID, IdxParentID);
            preader.SetValue(ref _fixkosten, IdxFixkosten);
            preader.SetValue(ref _kategorieID, IdxKategorieID);
            preader.SetValue(ref _autoKatID, IdxAutoKatID);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a unit of work or a repository for this type, the entity is not added and
            // nothing is reported.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<AutoKatMapping>();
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
            // Clearing Kategorie runs FixupKategorie, which removes this entity from the parent's
            // loaded set and sets KategorieID to null.
            Kategorie = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            // Kategorie is the only link; it is reported only for Parents or All and only when
            // KategorieID has a value, so other type values give an empty list. Reading Kategorie
            // here may load it from the repository.
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (KategorieID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Kategorie, IsSet = false, Name = "Kategorie", Id = KategorieID, IdName = CFieldKategorieID });
                }
            }
            return result;
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
        }

        #endregion Methods
    }
    #endregion
}
