/*
 * Holds one CarMaWartung row as a change-tracked entity, where the scalar setters ignore an
 * unchanged value (Wartungsdatum aside), call BeginEdit before writing and OnPropertyChanged
 * after. Rows arrive through InternalLoadDataFromReader, which writes the fields directly using
 * column ordinals resolved once per type and kept in static indices. The two foreign keys,
 * RechnungVonAdresseID and VDAutoTypID, are paired with lazily loaded navigation properties. Key
 * setters and navigation setters call each other through the Fixup methods, and _settingFK plus
 * the lock flags stop that loop from clearing keys or reloading parents. The SSMA_TimeStamp bytes
 * serve as the row version, read and written as a ulong.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

#endregion

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Derives from CarMaWartungBase, whose static constructor registers the names of the two
    /// navigation properties declared below.
    /// </summary>
    public class CarMaWartung : CarMaWartungBase, ICarMaWartungPlain
    {
        #region Fields

        private int _wartungID;
        private int? _vDAutoTypID;
        private int? _dokumentID;
        private DateTime? _wartungsdatum;
        private int? _rechnungVonAdresseID;
        private decimal? _kilometerstand;
        private String _kategorie;

        public const int CKategorieMaxLength = 50;

        private decimal? _rechnungsbetrag;
        private String _bezeichnung;

        public const int CBezeichnungMaxLength = 50;

        private String _details;
        private Byte[] _sSMA_TimeStamp;

        /// <summary>
        /// True only while a foreign key setter runs, for either key, and reset in finally blocks.
        /// The Fixup methods read it, so clearing a navigation property from inside a key setter
        /// does not also null the key that the setter is about to write.
        /// </summary>
        private bool _settingFK;

        /// <summary>
        /// Column and field names: InitFieldIdxDict looks up reader ordinals by them, and BeginEdit
        /// and OnPropertyChanged receive them.
        /// </summary>
        public const String CFieldWartungID = "WartungID";
        public const String CFieldVDAutoTypID = "VDAutoTypID";
        public const String CFieldDokumentID = "DokumentID";
        public const String CFieldWartungsdatum = "Wartungsdatum";
        public const String CFieldRechnungVonAdresseID = "RechnungVonAdresseID";
        public const String CFieldKilometerstand = "Kilometerstand";
        public const String CFieldKategorie = "Kategorie";
        public const String CFieldRechnungsbetrag = "Rechnungsbetrag";
        public const String CFieldBezeichnung = "Bezeichnung";
        public const String CFieldDetails = "Details";
        public const String CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion //Fields

        /// <summary>
        /// Reads the field rather than WartungID, so the check itself never triggers the getter's
        /// id assignment: a new entity with id 0 reports false, and a loaded one reports true.
        /// </summary>
        public override bool HasId()
        {
            return IsNew == false || _wartungID > 0;
        }

        /// <summary>
        /// Goes through the property, so on a new entity without an id this call itself assigns one
        /// via GetNextId.
        /// </summary>
        public override int GetId()
        {
            return WartungID;
        }

        public virtual Int32 WartungID
        {
            get
            {
                // For a new entity whose id is still zero or negative, the first read fetches an
                // id from GetNextId and stores it, so reading has a side effect; later reads
                // return the stored value.
                if (_wartungID <= 0 && IsNew)
                    _wartungID = GetNextId(_wartungID);
                return _wartungID;
            }
            set
            {
                if (_wartungID != value)
                {
                    BeginEdit<CarMaWartung>(CFieldWartungID);
                    _wartungID = value;
                    OnPropertyChanged(null, CFieldWartungID);
                }
            }
        }

        public virtual Int32? VDAutoTypID
        {
            get { return _vDAutoTypID; }
            set
            {
                // The try/finally keeps _settingFK raised only for this body, even when BeginEdit
                // or the navigation setter throws.
                try
                {
                    _settingFK = true;
                    if (_vDAutoTypID != value)
                    {
                        BeginEdit<CarMaWartung>(CFieldVDAutoTypID);
                        // Reading VDAutoTyp here can load the entity for the old key through the
                        // repository. A parent that does not match the new key is cleared: its
                        // setter runs FixupVDAutoTyp, which removes this entity from the old
                        // parent's CarMaWartungs and, seeing _settingFK, leaves the key for the
                        // assignment below.
                        if (VDAutoTyp != null && VDAutoTyp.VDAutoTypID != value)
                        {
                            VDAutoTyp = null;
                        }

                        _vDAutoTypID = value;
                        OnPropertyChanged(null, CFieldVDAutoTypID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual Int32? DokumentID
        {
            get { return _dokumentID; }
            set
            {
                if (_dokumentID != value)
                {
                    BeginEdit<CarMaWartung>(CFieldDokumentID);
                    _dokumentID = value;
                    OnPropertyChanged(null, CFieldDokumentID);
                }
            }
        }

        public virtual DateTime? Wartungsdatum
        {
            get { return _wartungsdatum; }
            set
            {
                // The MinValue test sends a stored DateTime.MinValue through the edit path even
                // when the same value is assigned again, so the clamping still runs. Non-null
                // values are clamped into the PocoBase range: a date below MinPocoDate is stored
                // as MinPocoDate and one above MaxPocoDate as MaxPocoDate. Null is stored as it
                // is.
                if (_wartungsdatum == (DateTime.MinValue) ||
                    _wartungsdatum != value)
                {
                    BeginEdit<CarMaWartung>(CFieldWartungsdatum);
                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else
                            if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    _wartungsdatum = value;
                    OnPropertyChanged(null, CFieldWartungsdatum);
                }
            }
        }

        public virtual Int32? RechnungVonAdresseID
        {
            get { return _rechnungVonAdresseID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_rechnungVonAdresseID != value)
                    {
                        BeginEdit<CarMaWartung>(CFieldRechnungVonAdresseID);
                        // Same pattern as VDAutoTypID: a loaded Adresse whose AdresseID differs
                        // from the new key is cleared, and because _settingFK is raised,
                        // FixupAdresse does not null the key.
                        if (Adresse != null && Adresse.AdresseID != value)
                        {
                            Adresse = null;
                        }

                        _rechnungVonAdresseID = value;
                        OnPropertyChanged(null, CFieldRechnungVonAdresseID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual Decimal? Kilometerstand
        {
            get { return _kilometerstand; }
            set
            {
                if (_kilometerstand != value)
                {
                    BeginEdit<CarMaWartung>(CFieldKilometerstand);
                    _kilometerstand = value;
                    OnPropertyChanged(null, CFieldKilometerstand);
                }
            }
        }

        public virtual String Kategorie
        {
            get { return _kategorie; }
            set
            {
                if (_kategorie != value)
                {
                    BeginEdit<CarMaWartung>(CFieldKategorie);
                    // CheckStringLength receives the value by ref before it is stored, together
                    // with the 50-character limit from KategorieMaxLength.
                    CheckStringLength(KategorieMaxLength, ref value, CFieldKategorie);
                    _kategorie = value;
                    OnPropertyChanged(null, CFieldKategorie);
                }
            }
        }

        public int KategorieMaxLength
        {
            get { return CKategorieMaxLength; }
        }

        /// <summary>
        /// Liefert true, wenn gekuerzt wurde.
        /// Setzt false wenn newContent Null ist.
        /// </summary>
        public bool SetKategorieSafe(String newContent)
        {
            return SetKategorieSafe(newContent, false);
        }

        /// <summary>
        /// Liefert true, wenn gekuerzt wurde.
        /// Setzt false wenn newContent Null ist.
        /// </summary>
        public bool SetKategorieSafe(String newContent, bool exceptOnCut)
        {
            Boolean cut;
            // The cut flag comes from CutStringToLength. When exceptOnCut is set and a cut
            // happened, the exception is thrown before the property is touched, so Kategorie keeps
            // its old value. Otherwise the shortened text goes through the normal setter, with its
            // change tracking.
            var hs = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CKategorieMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = CFieldKategorie, MaxLength = CKategorieMaxLength};
            Kategorie = hs;
            return cut;
        }

        public virtual Decimal? Rechnungsbetrag
        {
            get { return _rechnungsbetrag; }
            set
            {
                if (_rechnungsbetrag != value)
                {
                    BeginEdit<CarMaWartung>(CFieldRechnungsbetrag);
                    _rechnungsbetrag = value;
                    OnPropertyChanged(null, CFieldRechnungsbetrag);
                }
            }
        }

        public virtual String Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                if (_bezeichnung != value)
                {
                    BeginEdit<CarMaWartung>(CFieldBezeichnung);
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }

        public int BezeichnungMaxLength
        {
            get { return CBezeichnungMaxLength; }
        }

        /// <summary>
        /// Liefert true, wenn gekuerzt wurde.
        /// Setzt false wenn newContent Null ist.
        /// </summary>
        public bool SetBezeichnungSafe(String newContent)
        {
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Liefert true, wenn gekuerzt wurde.
        /// Setzt false wenn newContent Null ist.
        /// </summary>
        public bool SetBezeichnungSafe(String newContent, bool exceptOnCut)
        {
            Boolean cut;
            // Works like SetKategorieSafe, with the Bezeichnung limit and field name.
            var hs = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = CFieldBezeichnung, MaxLength = CBezeichnungMaxLength};
            Bezeichnung = hs;
            return cut;
        }

        public virtual String Details
        {
            get { return _details; }
            set
            {
                if (_details != value)
                {
                    BeginEdit<CarMaWartung>(CFieldDetails);
                    _details = value;
                    OnPropertyChanged(null, CFieldDetails);
                }
            }
        }

        /// <summary>
        /// Liefert true, wenn gekuerzt wurde.
        /// Setzt false wenn newContent Null ist.
        /// </summary>
        public bool SetDetailsSafe(String newContent)
        {
            return SetDetailsSafe(newContent, false);
        }

        /// <summary>
        /// Liefert true, wenn gekuerzt wurde.
        /// Setzt false wenn newContent Null ist.
        /// </summary>
        public bool SetDetailsSafe(String newContent, bool exceptOnCut)
        {
            // Details has no length limit here, so the text is assigned unchanged, exceptOnCut has
            // no effect and the result is always false.
            Details = newContent;
            return false;
        }

        public virtual Byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares array contents, not references, so a new array holding the same bytes
                // is not treated as a change and does not start an edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<CarMaWartung>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        protected override PocoBase CreatePoco()
        {
            return new CarMaWartung();
        }

        /// <summary>
        /// Drops the cached parents after the base restore. When a unit of work is attached, the
        /// navigation getters then reload them from the restored key values.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _adresse = null;
            _vDAutoTyp = null;
        }

        /// <summary>
        /// The row version is the SSMA_TimeStamp bytes converted by ConvertByteArrayToUInt64.
        /// SetRowVersion writes through the property, so it passes BeginEdit and change
        /// notification like any other edit.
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
            // Reading Adresse and VDAutoTyp here can load them through the repository before their
            // child collections are reset.
            if (Adresse != null)
                Adresse.ResetCarMaWartungSet();
            if (VDAutoTyp != null)
                VDAutoTyp.ResetCarMaWartungs();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // A null destination, or one of another type, fails the cast and raises
            // InvalidCastException. Fields are copied directly, so the destination sees no
            // BeginEdit, no change notification, no date clamping and no length check. The
            // timestamp array reference is shared rather than duplicated, and the cached
            // navigation objects are not copied.
            var dest = destination as CarMaWartung;
            if (dest == null)
                throw new InvalidCastException();

            dest._wartungID = _wartungID;
            dest._vDAutoTypID = _vDAutoTypID;
            dest._dokumentID = _dokumentID;
            dest._wartungsdatum = _wartungsdatum;
            dest._rechnungVonAdresseID = _rechnungVonAdresseID;
            dest._kilometerstand = _kilometerstand;
            dest._kategorie = _kategorie;
            dest._rechnungsbetrag = _rechnungsbetrag;
            dest._bezeichnung = _bezeichnung;
            dest._details = _details;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        #region ColumnIndicies

        /// <summary>
        /// The ordinals are static, so all instances share them, and they hold only for readers
        /// with the same column layout as the one that first set them.
        /// </summary>
        public static int IdxWartungID { get; private set; }

        public static int IdxVDAutoTypID { get; private set; }

        public static int IdxDokumentID { get; private set; }

        public static int IdxWartungsdatum { get; private set; }

        public static int IdxRechnungVonAdresseID { get; private set; }

        public static int IdxKilometerstand { get; private set; }

        public static int IdxKategorie { get; private set; }

        public static int IdxRechnungsbetrag { get; private set; }

        public static int IdxBezeichnung { get; private set; }

        public static int IdxDetails { get; private set; }

        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<String, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<String, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Runs once per type, because a non-null dictionary ends later calls at once. The
        /// registered cleanup sets the dictionary back to null, and the next load then reads the
        /// ordinals again from its own reader. GetOrdinal throws if a named column is missing from
        /// the result set.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            if (CFieldIdxDict != null)
                return;
            if (reader == null)
                throw new ArgumentNullException("reader");

            CleanupList.Add(
                new PocoClassCleanup(() =>
                    {
                        CFieldIdxDict = null;
                    }));

            CFieldIdxDict = new Dictionary<string, int>();

            IdxWartungID = reader.GetOrdinal(CFieldWartungID);
            CFieldIdxDict.Add(CFieldWartungID, IdxWartungID);
            IdxVDAutoTypID = reader.GetOrdinal(CFieldVDAutoTypID);
            CFieldIdxDict.Add(CFieldVDAutoTypID, IdxVDAutoTypID);
            IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
            CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
            IdxWartungsdatum = reader.GetOrdinal(CFieldWartungsdatum);
            CFieldIdxDict.Add(CFieldWartungsdatum, IdxWartungsdatum);
            IdxRechnungVonAdresseID = reader.GetOrdinal(CFieldRechnungVonAdresseID);
            CFieldIdxDict.Add(CFieldRechnungVonAdresseID, IdxRechnungVonAdresseID);
            IdxKilometerstand = reader.GetOrdinal(CFieldKilometerstand);
            CFieldIdxDict.Add(CFieldKilometerstand, IdxKilometerstand);
            IdxKategorie = reader.GetOrdinal(CFieldKategorie);
            CFieldIdxDict.Add(CFieldKategorie, IdxKategorie);
            IdxRechnungsbetrag = reader.GetOrdinal(CFieldRechnungsbetrag);
            CFieldIdxDict.Add(CFieldRechnungsbetrag, IdxRechnungsbetrag);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxDetails = reader.GetOrdinal(CFieldDetails);
            CFieldIdxDict.Add(CFieldDetails, IdxDetails);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first load per type resolves the ordinals from this reader; later loads reuse
            // them.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values go straight into the fields by ref and bypass the setters, so loading neither
            // marks the entity edited nor clamps dates or checks string lengths.
            var dataReader = new PocoDataReader(reader);
            dataReader.SetValue(ref _wartungID, IdxWartungID);
            dataReader.SetValue(ref _vDAutoTypID, IdxVDAutoTypID);
            dataReader.SetValue(ref _dokumentID, IdxDokumentID);
            dataReader.SetValue(ref _wartungsdatum, IdxWartungsdatum);
            dataReader.SetValue(ref _rechnungVonAdresseID, IdxRechnungVonAdresseID);
            dataReader.SetValue(ref _kilometerstand, IdxKilometerstand);
            dataReader.SetValue(ref _kategorie, IdxKategorie);
            dataReader.SetValue(ref _rechnungsbetrag, IdxRechnungsbetrag);
            dataReader.SetValue(ref _bezeichnung, IdxBezeichnung);
            dataReader.SetValue(ref _details, IdxDetails);
            dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion //ColumnIndicies

        #region Navigationproperties

        /// <summary>
        /// While lockAdresse is true, the getter returns the cached _adresse without lazy loading.
        /// The setter raises it so that reads during FixupAdresse see the newly assigned object
        /// instead of reloading by the still-old key.
        /// </summary>
        private bool lockAdresse;
        private Adresse _adresse;

        public virtual Adresse Adresse
        {
            get
            {
                // Without a unit of work, the cached object is returned as it is. With one, the
                // cache is reloaded whenever it is empty or its AdresseID differs from
                // RechnungVonAdresseID, and a null key clears it. For example, with key 3 and a
                // cached Adresse 5, the next read loads Adresse 3 by id.
                if (lockAdresse == false && UnitOfWork != null)
                {
                    if (_adresse == null || _adresse.AdresseID != RechnungVonAdresseID)
                    {
                        if (RechnungVonAdresseID == null)
                            _adresse = null;
                        else
                        {
                            int hsID = RechnungVonAdresseID.GetValueOrDefault();
                            _adresse = GetRepository<Adresse>().GetById(hsID);
                        }
                    }
                }
                return _adresse;
            }
            set
            {
                // previousValue is read through the getter, which may load it, so FixupAdresse can
                // detach the old parent. Assigning an object with AdresseID 7 while the key is 3
                // removes this entity from Adresse 3's set, adds it to Adresse 7's set and sets
                // RechnungVonAdresseID to 7.
                Adresse previousValue = Adresse;
                if (previousValue != value)
                {
                    lockAdresse = true;
                    try
                    {
                        BeginEdit<CarMaWartung>(String.Empty);
                        _adresse = value;
                        FixupAdresse(previousValue);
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
        /// Sets the cache directly, with no edit tracking, no fixup and no key change. If a unit of
        /// work is attached and the object's AdresseID differs from the key, the next Adresse read
        /// replaces it.
        /// </summary>
        public Adresse PreloadAdresse
        {
            get { return _adresse; }
            set { _adresse = value; }
        }


        private bool lockVDAutoTyp;
        private VDAutoTyp _vDAutoTyp;

        public virtual VDAutoTyp VDAutoTyp
        {
            get
            {
                // Lazy loading works as for Adresse, keyed by VDAutoTypID.
                if (lockVDAutoTyp == false && UnitOfWork != null)
                {
                    if (_vDAutoTyp == null || _vDAutoTyp.VDAutoTypID != VDAutoTypID)
                    {
                        if (VDAutoTypID == null)
                            _vDAutoTyp = null;
                        else
                        {
                            int hsID = VDAutoTypID.GetValueOrDefault();
                            _vDAutoTyp = GetRepository<VDAutoTyp>().GetById(hsID);
                        }
                    }
                }
                return _vDAutoTyp;
            }
            set
            {
                // Same order as the Adresse setter: read the old parent, lock, store, fix up the
                // parent collections and the key, then notify.
                VDAutoTyp previousValue = VDAutoTyp;
                if (previousValue != value)
                {
                    lockVDAutoTyp = true;
                    try
                    {
                        BeginEdit<CarMaWartung>(String.Empty);
                        _vDAutoTyp = value;
                        FixupVDAutoTyp(previousValue);
                        OnPropertyChanged(null, "VDAutoTyp");
                    }
                    finally
                    {
                        lockVDAutoTyp = false;
                    }
                }
            }
        }

        /// <summary>
        /// Behaves like PreloadAdresse, for VDAutoTyp.
        /// </summary>
        public VDAutoTyp PreloadVDAutoTyp
        {
            get { return _vDAutoTyp; }
            set { _vDAutoTyp = value; }
        }

        #endregion //Navigationproperties

        #region Referentialintegrity

        protected void FixupAdresse(Adresse previousValue)
        {
            // Removal from the old parent is guarded by CarMaWartungSetNotNull, while the new
            // parent's CarMaWartungSet is accessed without such a check.
            if (previousValue != null && previousValue.CarMaWartungSetNotNull)
            {
                previousValue.CarMaWartungSet.Remove(this);
            }

            if (Adresse != null)
            {
                Adresse.CarMaWartungSet.Add(this);
                // Writing the key here re-enters the RechnungVonAdresseID setter. Because
                // lockAdresse is held, that setter's Adresse check sees the new object with a
                // matching id and does not clear it.
                if (RechnungVonAdresseID != Adresse.AdresseID)
                {
                    RechnungVonAdresseID = Adresse.AdresseID;
                }
            }
            else
                if (!_settingFK)
            {
                RechnungVonAdresseID = null;
            }
        }

        protected void FixupVDAutoTyp(VDAutoTyp previousValue)
        {
            if (previousValue != null && previousValue.CarMaWartungsNotNull)
            {
                previousValue.CarMaWartungs.Remove(this);
            }

            if (VDAutoTyp != null)
            {
                VDAutoTyp.CarMaWartungs.Add(this);
                if (VDAutoTypID != VDAutoTyp.VDAutoTypID)
                {
                    VDAutoTypID = VDAutoTyp.VDAutoTypID;
                }
            }
            else
                if (!_settingFK)
            {
                VDAutoTypID = null;
            }
        }

        /// <summary>
        /// Does nothing when no unit of work is attached or when it yields no repository.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                IEntityRepository<CarMaWartung> repository = GetRepository<CarMaWartung>();
                if (repository != null)
                    repository.Add(this);
            }
        }

        /// <summary>
        /// Nulling both navigation properties through their setters detaches this entity from the
        /// parents' collections. Since _settingFK is false here, it also clears both keys.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            Adresse = null;
            VDAutoTyp = null;
        }

        /// <summary>
        /// Only parent links are produced here, so any type other than All or Parents returns an
        /// empty list. A parent is listed only when its key is non-null, and reading Adresse or
        /// VDAutoTyp for the Entity value may load it.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var ret = new List<ILinkedEntity>();

            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (RechnungVonAdresseID != null)
                {
                    ret.Add(new LinkedEntity
                            {
                                Entity = Adresse, IsSet = false, Name = "Adresse", Id = RechnungVonAdresseID,
                                IdName = CFieldRechnungVonAdresseID
                            });
                }
                if (VDAutoTypID != null)
                {
                    ret.Add(new LinkedEntity
                            {
                                Entity = VDAutoTyp, IsSet = false, Name = "VDAutoTyp", Id = VDAutoTypID,
                                IdName = CFieldVDAutoTypID
                            });
                }
            }

            return ret;
        }



        #endregion //Referentialintegrity
    }
}
