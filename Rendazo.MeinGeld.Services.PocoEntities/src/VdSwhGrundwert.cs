using System;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using System.Runtime.Serialization;
using System.Collections;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  
  /// <summary>
  /// Defines the poco class <see cref="VdSwhGrundwert"/>
  /// </summary>
  [DataContract(Name = @"VdSwhGrundwert")]
  public class VdSwhGrundwert : VdSwhGrundwertBase, IVdSwhGrundwertPlain
  {

        public VdSwhGrundwert()
        {
            // New entries start with a factor of 1 rather than null; loading from the reader
            // overwrites it with the stored value.
            _faktor = 1;
        }
        #region Properties


        #region Property HasId
        /// <summary>
        /// Gibt an, ob das Objektat einem Datenbankeintrag zugeordnet ist (IsNew = false) oder 
        /// ob es neu vorbereitet wurde, aber noch nicht in die Datenbank eingefügt wurde (IsNew = true, HasId = true) oder
        /// ob es noch in die Datenbank eingefügt wurde (IsNew = true, HasId = false).
        /// </summary>
        public override bool HasId()
        {
            // Uses the field, not the property, so asking HasId never assigns a key itself.
            return !IsNew || _grundwertID > 0;
        }
        #endregion
        #region Property Id
        /// <summary>
        /// Gibt den Schlüssel des Objektes zurück.
        /// Diese Methode gibt immer eine Schlüsselnummer zurück.
        /// Sollte die Instanz noch nicht in die Datenbank eingefügt worden sein (IsNew = true, HasId() == false) hat sie suggerierte Schlüsselnummer.
        /// Diese stimmt möglicherweise mit der tatsächlich zugeordneten nicht überein.
        /// </summary>
        public override int GetId()
        {
            return GrundwertID;
        }
        #endregion
        #region Property GrundwertID


        private int _grundwertID;

        /// <summary>
        /// Gets or sets the grundwert id
        /// </summary>
        /// <value>
        /// Primärschlüssel (int)
        /// </value>
        [DataMember(Name = @"GrundwertID", IsRequired = true)]
        public virtual int GrundwertID
        {
            get
            {
                // A new entity with no positive key gets one from GetNextId on first read and
                // keeps it. Because of this, HasId and GetId can differ for new entities: GetId
                // always returns a number, and HasId is true for a new entry once that number is
                // positive.
                if (_grundwertID <= 0 && IsNew)
                {
                    _grundwertID = GetNextId(_grundwertID);
                }
                return _grundwertID;
            }
            set
            {
                if (_grundwertID != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldGrundwertID);
                    _grundwertID = value;
                    OnPropertyChanged(null, CFieldGrundwertID);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldGrundwertID 
        /// </summary>        
        public const string CFieldGrundwertID = "GrundwertID";

        #endregion

        #region Property ZaehlerID
        /// <summary>
        /// Set only while the ZaehlerID setter runs, so that clearing the navigation property from
        /// there does not reset the key back to null.
        /// </summary>
        private bool _settingFK;

        private int? _zaehlerID;
        /// <summary>
        /// Gets or sets the zaehler id
        /// </summary>
        /// <value>
        /// FK
        /// </value>
        [DataMember(Name = @"ZaehlerID", IsRequired = true)]
        public virtual int? ZaehlerID
        {
            get
            {
                return _zaehlerID;
            }
            set
            {
                try
                {
                  
                    // Cleared in the finally block, so an exception inside the setter cannot leave
                    // FixupVdSwhZaehler suppressing key resets.
                    _settingFK = true;
                    if (_zaehlerID != value)
                    {
                        BeginEdit<VdSwhGrundwert>(CFieldZaehlerID);
                                                // A cached meter with another key would stay stale,
                                                // so it is dropped here; the getter can then load
                                                // the meter for the new key.
                                                if (VdSwhZaehler != null && VdSwhZaehler.ZaehlerId != value)
                        {
                            VdSwhZaehler = null;
                        }
                        _zaehlerID = value;
                        OnPropertyChanged(null, CFieldZaehlerID);
                    }
                }
                  finally
                {
                  
                    _settingFK = false;
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldZaehlerID 
        /// </summary>        
        public const string CFieldZaehlerID = "ZaehlerID";

        #endregion

        #region Property Datum
        private DateTime _datum;
        /// <summary>
        /// Gets or sets the datum
        /// </summary>
        [DataMember(Name = @"Datum", IsRequired = true)]
        public virtual DateTime Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                // Treats DateTime.MinValue as unset, so the first assignment always records an
                // edit and a change notification, even when the value matches. Values are clamped
                // to the MinPocoDate..MaxPocoDate range before they are stored.
                if (_datum == DateTime.MinValue || _datum != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldDatum);
                    // set min max date lokal
                    if (value < MinPocoDate)
                        value = MinPocoDate;
                    else if (value > MaxPocoDate)
                        value = MaxPocoDate;
                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldDatum 
        /// </summary>        
        public const string CFieldDatum = "Datum";

        #endregion

        #region Property PreisProJahr
        private decimal? _preisProJahr;
        /// <summary>
        /// Gets or sets the preis pro jahr
        /// </summary>
        [DataMember(Name = @"PreisProJahr", IsRequired = false)]
        public virtual decimal? PreisProJahr
        {
            get
            {
                return _preisProJahr;
            }
            set
            {
                if (_preisProJahr != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldPreisProJahr);
                    _preisProJahr = value;
                    OnPropertyChanged(null, CFieldPreisProJahr);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldPreisProJahr 
        /// </summary>        
        public const string CFieldPreisProJahr = "PreisProJahr";

        #endregion

        #region Property AbschlagProMonat
        private decimal? _abschlagProMonat;
        /// <summary>
        /// Gets or sets the abschlag pro monat
        /// </summary>
        [DataMember(Name = @"AbschlagProMonat", IsRequired = false)]
        public virtual decimal? AbschlagProMonat
        {
            get
            {
                return _abschlagProMonat;
            }
            set
            {
                if (_abschlagProMonat != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldAbschlagProMonat);
                    _abschlagProMonat = value;
                    OnPropertyChanged(null, CFieldAbschlagProMonat);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldAbschlagProMonat 
        /// </summary>        
        public const string CFieldAbschlagProMonat = "AbschlagProMonat";

        #endregion

        #region Property PreisProEinheit
        private decimal? _preisProEinheit;
        /// <summary>
        /// Gets or sets the preis pro einheit
        /// </summary>
        [DataMember(Name = @"PreisProEinheit", IsRequired = false)]
        public virtual decimal? PreisProEinheit
        {
            get
            {
                return _preisProEinheit;
            }
            set
            {
                if (_preisProEinheit != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldPreisProEinheit);
                    _preisProEinheit = value;
                    OnPropertyChanged(null, CFieldPreisProEinheit);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldPreisProEinheit 
        /// </summary>        
        public const string CFieldPreisProEinheit = "PreisProEinheit";

        #endregion

        #region Property MwST
        private decimal? _mwST;
        /// <summary>
        /// Gets or sets the mw s t
        /// </summary>
        [DataMember(Name = @"MwST", IsRequired = false)]
        public virtual decimal? MwST
        {
            get
            {
                return _mwST;
            }
            set
            {
                if (_mwST != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldMwST);
                    _mwST = value;
                    OnPropertyChanged(null, CFieldMwST);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldMwST 
        /// </summary>        
        public const string CFieldMwST = "MwST";

        #endregion

        #region Property Faktor
        private decimal? _faktor;
        /// <summary>
        /// Gets or sets the faktor
        /// </summary>
        [DataMember(Name = @"Faktor", IsRequired = false)]
        public virtual decimal? Faktor
        {
            get
            {
                return _faktor;
            }
            set
            {
                if (_faktor != value)
                {
                    BeginEdit<VdSwhGrundwert>(CFieldFaktor);
                    _faktor = value;
                    OnPropertyChanged(null, CFieldFaktor);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldFaktor 
        /// </summary>        
        public const string CFieldFaktor = "Faktor";

        #endregion

        #region Property SSMA_TimeStamp
        private byte[] _sSMA_TimeStamp;
        /// <summary>
        /// Gets or sets the s s m a time stamp
        /// </summary>
        [DataMember(Name = @"SSMA_TimeStamp", IsRequired = false)]
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Compares array contents, not references, so assigning an equal row version copy
                // does not mark the entity as edited.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<VdSwhGrundwert>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        /// <summary>
        /// Defines the fieldname CFieldSSMA_TimeStamp 
        /// </summary>        
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion

        #region Property VdSwhZaehler
        private bool lockVdSwhZaehler;

        private VdSwhZaehler _vdSwhZaehler;

        /// <summary>
        /// Returns the linked meter, reloading it through the repository while a unit of work
        /// exists and the cached meter is missing or its ZaehlerId no longer matches ZaehlerID.
        /// While lockVdSwhZaehler is set, the cached value is returned as is, so the setter and the
        /// fixup see the value just assigned and do not trigger a reload.
        /// </summary>
        public virtual VdSwhZaehler VdSwhZaehler
        {
            get
            {
                if (!lockVdSwhZaehler)
                    if (UnitOfWork != null && 
                    (_vdSwhZaehler == null || _vdSwhZaehler.ZaehlerId != ZaehlerID)
                )
                {
                    if(ZaehlerID != null)
                    {
                         int loadValue = ZaehlerID.GetValueOrDefault();               
                        _vdSwhZaehler = GetRepository<VdSwhZaehler>().GetById(loadValue);
                    }
                    else
                    {
                        _vdSwhZaehler = null;
                    }
                }        
                return _vdSwhZaehler;
            }
            set
            {
                // Reading through the getter, not the field, so the previous meter may be loaded
                // first; FixupVdSwhZaehler needs it to remove this entry from its old collection.
                var old_VdSwhZaehler = VdSwhZaehler;
                if (!Object.ReferenceEquals(old_VdSwhZaehler,value))
                {
                    // Locks the getter for the whole assignment; otherwise reading VdSwhZaehler
                    // inside the fixup would replace the new value with the meter still named by
                    // the old ZaehlerID.
                    lockVdSwhZaehler = true;
                    try
                    {
                        BeginEdit<VdSwhGrundwert>("");
                        _vdSwhZaehler = value;
                        FixupVdSwhZaehler(old_VdSwhZaehler);
                        OnPropertyChanged(null, "VdSwhZaehler");
                    }
                    finally
                    {
                        lockVdSwhZaehler = false;
                    }
                }
                
            }
        }
        
        /// <summary>
        /// Reads or writes the cached meter directly, with no repository load, no edit tracking and
        /// no collection fixup; this is for filling the link from data already loaded.
        /// </summary>
        public VdSwhZaehler PreloadVdSwhZaehler
        {
            get { return _vdSwhZaehler; }
            set { _vdSwhZaehler = value; }
        }
        
        /// <summary>
        /// Keeps both sides of the link consistent: the entry leaves the previous meter's
        /// VdSwhGrundwerts, joins the new one's, and ZaehlerID follows the new meter's key. If the
        /// meter is cleared, the key is cleared too, except while the ZaehlerID setter is running,
        /// where the new key value must survive.
        /// </summary>
        protected void FixupVdSwhZaehler(VdSwhZaehler previousValue)
        {
            if (previousValue != null && previousValue.VdSwhGrundwertsNotNull)
            {
                previousValue.VdSwhGrundwerts.Remove(this);
            }                        

            if (VdSwhZaehler != null)
            {
                VdSwhZaehler.VdSwhGrundwerts.Add(this);
                if(ZaehlerID != VdSwhZaehler.ZaehlerId)
                {
                    ZaehlerID = VdSwhZaehler.ZaehlerId;
                }
            }
            else if (!_settingFK)
            {
                ZaehlerID = null;
            }
        }
        #endregion
        #endregion

        #region Methods

        /// <inheritdoc/>
        protected override PocoBase CreatePoco()
        {
            return new VdSwhGrundwert();
        }

        /// <inheritdoc/>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Drops the cached meter after restoring fields, since the restored ZaehlerID may
            // point to a different meter; the next read reloads it.
            _vdSwhZaehler = null;
        }
        /// <inheritdoc/>
        protected override UInt64 GetRowVersion()
        {
            // The row version is kept as a byte array, matching the timestamp column, and
            // converted to UInt64 for the base class comparison.
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }
        /// <inheritdoc/>
        protected override void SetRowVersion(UInt64 rowVersion)
        {
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }
        /// <inheritdoc/>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Resetting the meter's collection makes it reflect this entry's current state again.
            // Reading the property may load the meter first.
            var _lVdSwhZaehler = VdSwhZaehler;
            if (_lVdSwhZaehler != null)
            {
                _lVdSwhZaehler.ResetVdSwhGrundwerts();
            }
        }
        /// <inheritdoc/>
        public override void CopyTo(IPocoBase destination)
        {
            // Copies fields directly, bypassing the setters, so the destination gets no edit
            // tracking, no change events and no date clamping. The navigation property is not
            // copied.
            var dest = destination as VdSwhGrundwert;
            if (!(destination is VdSwhGrundwert))
                throw new InvalidCastException();

            dest._grundwertID = _grundwertID;
            dest._zaehlerID = _zaehlerID;
            dest._datum = _datum;
            dest._preisProJahr = _preisProJahr;
            dest._abschlagProMonat = _abschlagProMonat;
            dest._preisProEinheit = _preisProEinheit;
            dest._mwST = _mwST;
            dest._faktor = _faktor;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        #region DbDataReader to Poco Mapping

        /// <summary>
        /// Gets the idx grundwert id.
        /// </summary>
        /// <value>The idx grundwert id.</value>
        public static int IdxGrundwertID { get; private set; }

        /// <summary>
        /// Gets the idx zaehler id.
        /// </summary>
        /// <value>The idx zaehler id.</value>
        public static int IdxZaehlerID { get; private set; }

        /// <summary>
        /// Gets the idx datum.
        /// </summary>
        /// <value>The idx datum.</value>
        public static int IdxDatum { get; private set; }

        /// <summary>
        /// Gets the idx preis pro jahr.
        /// </summary>
        /// <value>The idx preis pro jahr.</value>
        public static int IdxPreisProJahr { get; private set; }

        /// <summary>
        /// Gets the idx abschlag pro monat.
        /// </summary>
        /// <value>The idx abschlag pro monat.</value>
        public static int IdxAbschlagProMonat { get; private set; }

        /// <summary>
        /// Gets the idx preis pro einheit.
        /// </summary>
        /// <value>The idx preis pro einheit.</value>
        public static int IdxPreisProEinheit { get; private set; }

        /// <summary>
        /// Gets the idx m w s t.
        /// </summary>
        /// <value>The idx m w s t.</value>
        public static int IdxMwST { get; private set; }

        /// <summary>
        /// Gets the idx faktor.
        /// </summary>
        /// <value>The idx faktor.</value>
        public static int IdxFaktor { get; private set; }

        /// <summary>
        /// Gets the idx s s m a time stamp.
        /// </summary>
        /// <value>The idx s s m a time stamp.</value>
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Gets the field idx dictionary.
        /// </summary>
        /// <value>The field idx dict.</value>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }


        /// <inheritdoc/>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <inheritdoc/>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The ordinal map is static and built once from the first reader; every later reader
            // must return the same column layout.
            if (CFieldIdxDict != null)
                return;

            if (reader == null)
                throw new ArgumentNullException("reader");

            // Manual unload in Test Clean Up necessary
			CleanupList.Add(new PocoClassCleanup(() =>
            {
                CFieldIdxDict = null;
            }));

            CFieldIdxDict = new Dictionary<string, int>();

            // GetOrdinal throws if a column is missing, which leaves CFieldIdxDict partly filled
            // and non-null, so later calls skip initialisation.
            IdxGrundwertID = reader.GetOrdinal(CFieldGrundwertID);
            CFieldIdxDict.Add(CFieldGrundwertID, IdxGrundwertID);
            IdxZaehlerID = reader.GetOrdinal(CFieldZaehlerID);
            CFieldIdxDict.Add(CFieldZaehlerID, IdxZaehlerID);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxPreisProJahr = reader.GetOrdinal(CFieldPreisProJahr);
            CFieldIdxDict.Add(CFieldPreisProJahr, IdxPreisProJahr);
            IdxAbschlagProMonat = reader.GetOrdinal(CFieldAbschlagProMonat);
            CFieldIdxDict.Add(CFieldAbschlagProMonat, IdxAbschlagProMonat);
            IdxPreisProEinheit = reader.GetOrdinal(CFieldPreisProEinheit);
            CFieldIdxDict.Add(CFieldPreisProEinheit, IdxPreisProEinheit);
            IdxMwST = reader.GetOrdinal(CFieldMwST);
            CFieldIdxDict.Add(CFieldMwST, IdxMwST);
            IdxFaktor = reader.GetOrdinal(CFieldFaktor);
            CFieldIdxDict.Add(CFieldFaktor, IdxFaktor);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <inheritdoc/>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Test if Mapping offline created and index values must initialized
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);

            var readerAccess = new PocoDataReader(reader);

            // Writes straight into the fields, so loading raises no change events and does not go
            // through the date range or GetNextId logic.
            readerAccess.SetValue(ref  _grundwertID, IdxGrundwertID); // PK int not null
            readerAccess.SetValue(ref  _zaehlerID, IdxZaehlerID); // FK int null
            readerAccess.SetValue(ref  _datum, IdxDatum); // datetime not null
            readerAccess.SetValue(ref  _preisProJahr, IdxPreisProJahr); // money null
            readerAccess.SetValue(ref  _abschlagProMonat, IdxAbschlagProMonat); // money null
            readerAccess.SetValue(ref  _preisProEinheit, IdxPreisProEinheit); // money null
            readerAccess.SetValue(ref  _mwST, IdxMwST); // real null
            readerAccess.SetValue(ref  _faktor, IdxFaktor); // float null
            readerAccess.SetValue(ref  _sSMA_TimeStamp, IdxSSMA_TimeStamp); // timestamp not null
        }
        #endregion

        /// <inheritdoc/>
        public override void AddToRepository()
        {
            // Without a unit of work or repository this does nothing and raises no error.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<VdSwhGrundwert>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <inheritdoc/>
        public override void  UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Setting the meter to null also removes this entry from the meter's collection and
            // clears ZaehlerID through the fixup.
            VdSwhZaehler = null;
        }

        /// <inheritdoc/>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                // The parent link is reported only when a key is set; reading VdSwhZaehler here
                // can load the meter from the repository.
                if (ZaehlerID != null)
                    result.Add(new LinkedEntity()
                    {
                        Entity = VdSwhZaehler, IsSet = false, Name = "VdSwhZaehler", Id = ZaehlerID, IdName = CFieldZaehlerID
                    });
            }
            return result;
        }
        #endregion
  }
}
