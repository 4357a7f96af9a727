/*
 * Holds one depot order row with change-tracked fields, a lazily loaded Konto and loading from a
 * data reader. Each setter compares the old and new value, calls BeginEdit before storing and
 * OnPropertyChanged after, so equal assignments record nothing. KontoID and Konto keep each other
 * in step: a new ID drops a loaded Konto that no longer matches, and a new Konto moves this order
 * between Konto sets and copies its ID back. Rows are read through static column ordinals built
 * from the first reader and cleared through CleanupList. CopyTo and reader loading write backing
 * fields directly and skip all setter logic.
 */
using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs;
using Rendazo.MeinGeld.Services.PocoEntities.PocoChangesCenter;
using Rendazo.Utils.Classes;
using System.Data.Common;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class BestandsdepotOrder : BestandsdepotOrderBase, IBestandsdepotOrderPlain
    {
        #region Construction
		#endregion
        #region Id
        public override bool HasId()
        {
            // Reads the field rather than the property, so asking whether an ID exists never
            // triggers GetNextId; any entity that is not new counts as having one.
            return !IsNew || m_bestandsdepotOrderID > 0;
        }
        
        public override int GetId()
        {
            return BestandsdepotOrderID;
        }
        #endregion // Id

        #region SimpleProperties

        #region BestandsdepotOrderID
        int m_bestandsdepotOrderID;
        public virtual int BestandsdepotOrderID
        {
            get
            {
                // Reading the ID of a new entity without a positive ID assigns one from GetNextId,
                // so GetId and every read of this property can change state.
                if (m_bestandsdepotOrderID <= 0 &&
                    IsNew)
                {
                    m_bestandsdepotOrderID = GetNextId(m_bestandsdepotOrderID);
                }
                return m_bestandsdepotOrderID;
            }

            set
            {
                // BeginEdit runs only when the value differs and before the field is overwritten,
                // so assigning an equal ID records no edit and raises no notification.
                if (m_bestandsdepotOrderID != value)
                {
                    BeginEdit<BestandsdepotOrder>(CFieldBestandsdepotOrderID);
                    this.m_bestandsdepotOrderID = value;
                    OnPropertyChanged(null, CFieldBestandsdepotOrderID);
                }
            }
        }
        public const string CFieldBestandsdepotOrderID = "BestandsdepotOrderID";
        #endregion // BestandsdepotOrderID

        #region KontoID
        int? m_kontoID;
        /// <summary>
        /// True only while the KontoID setter runs; FixupKonto checks it so that clearing Konto
        /// from inside this setter does not write KontoID = null back over the ID being set.
        /// </summary>
        bool _settingFK;
        public virtual int? KontoID
        {
            get
            {
                return this.m_kontoID;
            }

            set
            {
                try
                {
                    _settingFK = true;
                    if (this.m_kontoID != value)
                    {
                        BeginEdit<BestandsdepotOrder>(CFieldKontoID);
                        // Reading Konto here may load it from the repository for the old ID. A
                        // null value compares as 0, so setting KontoID to null drops any loaded
                        // Konto whose ID is not 0; with m_kontoID 3, Konto 3 loaded and value 5,
                        // Konto is cleared before 5 is stored.
                        if (Konto != null && 
                            Konto.KontoID != value.GetValueOrDefault())
                        {
                            Konto = null;
                        }
                        this.m_kontoID = value;
                        OnPropertyChanged(null, CFieldKontoID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        public const string CFieldKontoID = "KontoID";
        #endregion // KontoID

        #region Objektbezeichnung
        string m_objektbezeichnung;
        public const int CObjektbezeichnungMaxLength = 50;
        public virtual string Objektbezeichnung
        {
            get
            {
                return this.m_objektbezeichnung;
            }

            set
            {
                if (this.m_objektbezeichnung != value)
                {
                    BeginEdit<BestandsdepotOrder>(CFieldObjektbezeichnung);
                    // The value is passed by ref, so the length check can replace it before it is
                    // stored.
                    CheckStringLength(ObjektbezeichnungMaxLength, ref value, CFieldObjektbezeichnung);
                    this.m_objektbezeichnung = value;
                    OnPropertyChanged(null, CFieldObjektbezeichnung);
                }
            }
        }
        public int ObjektbezeichnungMaxLength { get { return CObjektbezeichnungMaxLength; } }
        public bool SetObjektbezeichnungSafe(string newContent)
        {
            return SetObjektbezeichnungSafe(newContent, false);
        }
        public bool SetObjektbezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool hasBeenCut;
            // With exceptOnCut, an over-long text throws before anything is assigned; otherwise
            // the text returned for the 50-character limit goes through the normal setter, and the
            // result reports whether it was shortened.
            string cutContent = Utils.Classes.Utils.CutStringToLength(newContent, CObjektbezeichnungMaxLength, out hasBeenCut);
            if (hasBeenCut &&
                exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldObjektbezeichnung, MaxLength = CObjektbezeichnungMaxLength };
            }
            this.Objektbezeichnung = cutContent;
            return hasBeenCut;
        }
        public const string CFieldObjektbezeichnung = "Objektbezeichnung";
        #endregion // Objektbezeichnung

        #region Bemerkung
        string m_bemerkung;
        public const int CBemerkungMaxLength = 255;
        public virtual string Bemerkung
        {
            get
            {
                return this.m_bemerkung;
            }

            set
            {
                if (this.m_bemerkung != value)
                {
                    BeginEdit<BestandsdepotOrder>(CFieldBemerkung);
                    CheckStringLength(BemerkungMaxLength, ref value, CFieldBemerkung);
                    this.m_bemerkung = value;
                    OnPropertyChanged(null, CFieldBemerkung);
                }
            }
        }
        public int BemerkungMaxLength { get { return CBemerkungMaxLength; } }
        public bool SetBemerkungSafe(string newContent)
        {
            return SetBemerkungSafe(newContent, false);
        }
        public bool SetBemerkungSafe(string newContent, bool exceptOnCut)
        {
            bool hasBeenCut;
            // Same flow as SetObjektbezeichnungSafe, with the 255-character limit.
            string cutContent = Utils.Classes.Utils.CutStringToLength(newContent, CBemerkungMaxLength, out hasBeenCut);
            if (hasBeenCut &&
                exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldBemerkung, MaxLength = CBemerkungMaxLength };
            }
            this.Bemerkung = cutContent;
            return hasBeenCut;
        }
        public const string CFieldBemerkung = "Bemerkung";
        #endregion // Bemerkung

        #region Datum
        DateTime? m_datum;
        public virtual DateTime? Datum
        {
            get
            {
                return this.m_datum;
            }

            set
            {
                // A stored DateTime.MinValue (for example from reader loading, which bypasses this
                // setter) forces the setter to run even for an equal value, so it is clamped
                // again. Non-null dates are clamped into [MinPocoDate, MaxPocoDate]; a date below
                // MinPocoDate is stored as MinPocoDate, and null passes through unchanged.
                if ((this.m_datum.HasValue && this.m_datum == DateTime.MinValue) ||
                    (this.m_datum != value))
                {
                    BeginEdit<BestandsdepotOrder>(CFieldDatum);
					if (value != null)
					{
					    if (value < PocoBase.MinPocoDate)
					    {
					        value = PocoBase.MinPocoDate;
					    }
					    else if (value > PocoBase.MaxPocoDate)
					    {
					        value = PocoBase.MaxPocoDate;
					    }
					}
                    this.m_datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }
        public const string CFieldDatum = "Datum";
        #endregion // Datum

        #region Bestand
        decimal? m_bestand;
        public virtual decimal? Bestand
        {
            get
            {
                return this.m_bestand;
            }

            set
            {
                if (this.m_bestand != value)
                {
                    BeginEdit<BestandsdepotOrder>(CFieldBestand);
                    this.m_bestand = value;
                    OnPropertyChanged(null, CFieldBestand);
                }
            }
        }
        public const string CFieldBestand = "Bestand";
        #endregion // Bestand

        #region Einzelwert
        decimal? m_einzelwert;
        public virtual decimal? Einzelwert
        {
            get
            {
                return this.m_einzelwert;
            }

            set
            {
                if (this.m_einzelwert != value)
                {
                    BeginEdit<BestandsdepotOrder>(CFieldEinzelwert);
                    this.m_einzelwert = value;
                    OnPropertyChanged(null, CFieldEinzelwert);
                }
            }
        }
        public const string CFieldEinzelwert = "Einzelwert";
        #endregion // Einzelwert

        #region Gesamtwert
        decimal? m_gesamtwert;
        public virtual decimal? Gesamtwert
        {
            get
            {
                return this.m_gesamtwert;
            }

            set
            {
                if (this.m_gesamtwert != value)
                {
                    BeginEdit<BestandsdepotOrder>(CFieldGesamtwert);
                    this.m_gesamtwert = value;
                    OnPropertyChanged(null, CFieldGesamtwert);
                }
            }
        }
        public const string CFieldGesamtwert = "Gesamtwert";
        #endregion // Gesamtwert

        #region SSMA_TimeStamp
        byte[] m_sSMA_TimeStamp;
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return this.m_sSMA_TimeStamp;
            }

            set
            {
                // Arrays are compared by content, so assigning a new array with the same bytes
                // records no edit; a reference comparison would treat every new array as a change.
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(this.m_sSMA_TimeStamp, value))
                {
                    BeginEdit<BestandsdepotOrder>(CFieldSSMA_TimeStamp);
                    this.m_sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion // SSMA_TimeStamp

        #endregion // SimpleProperties

        #region PocoState
        protected override PocoBase CreatePoco()
        {
            return new BestandsdepotOrder();
        }

        public override void RestorePocoState()
        {
            // Drops the cached Konto after the base restore, so the next read resolves it again
            // from the restored KontoID instead of keeping the object held before.
            base.RestorePocoState();
            _konto = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version lives in the SSMA_TimeStamp bytes; setting it goes through the
            // property setter and is therefore change-tracked.
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }
        #endregion // PocoState

        #region NavigationProperties

        #region Konto
        /// <summary>
        /// Set while the Konto setter runs so the getter returns _konto as assigned. Without it,
        /// FixupKonto would see the new Konto (ID 7) against the still-old KontoID (3) and reload
        /// Konto 3 from the repository.
        /// </summary>
        bool lockKonto = false;
        Konto _konto;
     
        public virtual Konto Konto
        {
            get
            {
		        // Loads lazily only when a UnitOfWork exists and the cache is empty or its ID
		        // differs from KontoID; without a UnitOfWork the cached value is returned as is. A
		        // null KontoID clears the cache.
		        if (!lockKonto &&
                    UnitOfWork != null &&
		            (_konto == null ||
                    _konto.KontoID != KontoID))
		        {
			        if (!KontoID.HasValue)
			        {
				        _konto = null;
			        }
			        else
			        {
				        int numKontoID = KontoID.GetValueOrDefault();
				        _konto = GetRepository<Konto>().GetById(numKontoID);
			        }
		        }
                return _konto;
            }

            set
            {
                // The old value comes through the getter, so it may be loaded first and is the
                // Konto matching the current KontoID; assigning the same instance does nothing.
                var _oldKonto = Konto;
                if (!ReferenceEquals(_oldKonto, value))
                {
                    try
                    {
                        lockKonto = true;
                        BeginEdit<BestandsdepotOrder>("");
                        this._konto = value;
                        FixupKonto(_oldKonto);

                        OnPropertyChanged(null, "Konto");
                    }
                    finally
                    {
                        lockKonto = false;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the cache directly with no edit, fixup or notification; the getter still replaces
        /// it on the next read if its ID differs from KontoID and a UnitOfWork exists.
        /// </summary>
        public Konto PreloadKonto
        {
            get { return _konto; }
            set { _konto = value; }
        }
        protected void FixupKonto(Konto previousValue)
        {
            // Removes this order from the previous Konto's set only when
            // BestandsdepotOrderSetNotNull is true.
            if (previousValue != null &&
                previousValue.BestandsdepotOrderSetNotNull == true)
            {
                previousValue.BestandsdepotOrderSet.Remove(this);
            }
            
            // Adds this order to the new Konto's set and copies its ID. The nested KontoID setter
            // then finds Konto matching the new ID and keeps it. A null Konto clears KontoID
            // unless the call came from the KontoID setter.
            if (Konto != null)
            {
                Konto.BestandsdepotOrderSet.Add(this);
                if (KontoID != Konto.KontoID)
                {
                    KontoID = Konto.KontoID;
                }
            }
            else if (!_settingFK)
            {
                KontoID = null;
            }
        }
        #endregion // Konto
        #endregion // NavigationProperties

        #region Repository
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                IEntityRepository<BestandsdepotOrder> rep = GetRepository<BestandsdepotOrder>();
                if (rep != null)
                {
                    rep.Add(this);
                }
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Assigning null removes this order from its Konto's set and, through FixupKonto, sets
            // KontoID to null.
            this.Konto = null;
        }
        #endregion
        #region NullableProperties

        #region Datum
            /// <summary>
            /// SetDatumNull
            /// </summary>        
            public void SetDatumNull()
            {
                   // Goes through the setter, so clearing is change-tracked like any other
                   // assignment.
                   Datum = null;
            }   
        #endregion //Datum

        #region Bestand
            /// <summary>
            /// SetBestandNull
            /// </summary>        
            public void SetBestandNull()
            {
                   Bestand = null;
            }   
        #endregion //Bestand

        #region Einzelwert
            /// <summary>
            /// SetEinzelwertNull
            /// </summary>        
            public void SetEinzelwertNull()
            {
                   Einzelwert = null;
            }   
        #endregion //Einzelwert

        #region Gesamtwert
            /// <summary>
            /// SetGesamtwertNull
            /// </summary>        
            public void SetGesamtwertNull()
            {
                   Gesamtwert = null;
            }   
        #endregion //Gesamtwert
            
        #region KontoID
            /// <summary>
            /// SetKontoIDNull
            /// </summary>        
            public void SetKontoIDNull()
            {
                   // Through the KontoID setter this also drops a loaded Konto whose ID is not 0.
                   KontoID = null;
            }   
        #endregion //KontoID
        #endregion //NullableProperties

        #region ResetDependendSets
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reading Konto here may load it from the repository before its order set is reset.
            var navProp0 = this.Konto;
            if (navProp0 != null)
    		{
    			navProp0.ResetBestandsdepotOrderSet();
            }
        }
        #endregion
        #region CopyTo
        public override void CopyTo(IPocoBase destination)
        {
            BestandsdepotOrder dest = destination as BestandsdepotOrder;;
            // Because of this check, a null destination or one of another type throws
            // InvalidCastException rather than failing on dest.
            if (!(destination is BestandsdepotOrder))
            {
                throw new InvalidCastException();
            }
            // Fields are copied directly, so the destination gets no BeginEdit, notifications,
            // date clamping or Konto fixup, and its cached Konto stays as it was. The timestamp
            // array reference is shared, not duplicated.
            dest.m_bestandsdepotOrderID = m_bestandsdepotOrderID;
            dest.m_kontoID = m_kontoID;
            dest.m_objektbezeichnung = m_objektbezeichnung;
            dest.m_bemerkung = m_bemerkung;
            dest.m_datum = m_datum;
            dest.m_bestand = m_bestand;
            dest.m_einzelwert = m_einzelwert;
            dest.m_gesamtwert = m_gesamtwert;
            dest.m_sSMA_TimeStamp = m_sSMA_TimeStamp;
        }
        #endregion
        #region InternalLoadingDataReader
        /// <summary>
        /// Static column ordinals shared by every instance, set once from the first reader passed
        /// to InitFieldIdxDict.
        /// </summary>
        public static int IdxBestandsdepotOrderID { get; private set; }
        public static int IdxKontoID { get; private set; }
        public static int IdxObjektbezeichnung { get; private set; }
        public static int IdxBemerkung { get; private set; }
        public static int IdxDatum { get; private set; }
        public static int IdxBestand { get; private set; }
        public static int IdxEinzelwert { get; private set; }
        public static int IdxGesamtwert { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        #region Init/Get FieldIndexDictionary

		public static Dictionary<string, int> CFieldIdxDict {get; private set;}

		/// <summary>
		/// Konkrete Liste mit den Indizes in den DataReader:  
		/// </summary>
		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Built once for the type: later readers reuse the first reader's ordinals, so every
			// reader must return these columns at the same positions. A null reader only throws
			// while the dictionary is not yet built.
			if (CFieldIdxDict != null)
			{
				return;
			}
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a reset of the dictionary to null so it is rebuilt on the next load; the
            // Idx properties keep their values until that rebuild overwrites them.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));

		    CFieldIdxDict = new Dictionary<string, int>();
            
            // GetOrdinal throws if the reader lacks a column, leaving CFieldIdxDict partly filled
            // and non-null, so later calls return early.
            IdxBestandsdepotOrderID = reader.GetOrdinal(CFieldBestandsdepotOrderID);
            CFieldIdxDict.Add(CFieldBestandsdepotOrderID, IdxBestandsdepotOrderID);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxObjektbezeichnung = reader.GetOrdinal(CFieldObjektbezeichnung);
            CFieldIdxDict.Add(CFieldObjektbezeichnung, IdxObjektbezeichnung);
            IdxBemerkung = reader.GetOrdinal(CFieldBemerkung);
            CFieldIdxDict.Add(CFieldBemerkung, IdxBemerkung);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxBestand = reader.GetOrdinal(CFieldBestand);
            CFieldIdxDict.Add(CFieldBestand, IdxBestand);
            IdxEinzelwert = reader.GetOrdinal(CFieldEinzelwert);
            CFieldIdxDict.Add(CFieldEinzelwert, IdxEinzelwert);
            IdxGesamtwert = reader.GetOrdinal(CFieldGesamtwert);
            CFieldIdxDict.Add(CFieldGesamtwert, IdxGesamtwert);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}
        #endregion // Init/Get FieldIndexDictionary

        protected override void InternalLoadDataFromReader(DbDataReader reader)
	    {
	        // Ensures the ordinals exist before any value is read.
	        if (CFieldIdxDict == null)
	        {
	            InitFieldIdxDict(reader);
	        }
		    PocoDataReader dr = new PocoDataReader(reader);

			// Values go straight into the backing fields, so loading records no edits, raises no
			// notifications, skips the ID side effect and does not clamp Datum.
			dr.SetValue(ref m_bestandsdepotOrderID, IdxBestandsdepotOrderID);
			dr.SetValue(ref m_kontoID, IdxKontoID);
			dr.SetValue(ref m_objektbezeichnung, IdxObjektbezeichnung);
			dr.SetValue(ref m_bemerkung, IdxBemerkung);
			dr.SetValue(ref m_datum, IdxDatum);
			dr.SetValue(ref m_bestand, IdxBestand);
			dr.SetValue(ref m_einzelwert, IdxEinzelwert);
			dr.SetValue(ref m_gesamtwert, IdxGesamtwert);
			dr.SetValue(ref m_sSMA_TimeStamp, IdxSSMA_TimeStamp);

				}
        #endregion // InternalLoadingDataReader

        #region GetLinkedEntities
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets = false)
        {
            List<ILinkedEntity> list = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // A parent link is listed only when KontoID has a value. Its Entity comes from the
                // Konto getter, so it may be loaded from the repository or be null.
                if (this.KontoID.HasValue)
                {
                    list.Add(new LinkedEntity() { Entity = this.Konto, IsSet = false, Name = "Konto", Id = this.KontoID, IdName = BestandsdepotOrder.CFieldKontoID });
                }
            }
            return list;
        }

        #endregion
        #region Methods
		/// <summary>
        /// Damit im Grid die Spalte dynamisch aktualisiert wird.
        /// </summary>
        public void CalcGesamtwert()
        {
            // Nullable multiplication gives null if either operand is null; Bestand 10 and
            // Einzelwert 2.5 give 25. Gesamtwert is not recalculated automatically when those
            // fields change, so this must be called. GesamtwertHauswaehung is then announced
            // because it is derived from Gesamtwert.
            Gesamtwert = Bestand * Einzelwert;
            DoOnPropertyChanged("GesamtwertHauswaehung");

        }


		#endregion
		#region Properties

        public decimal GesamtwertHauswaehung
        {
            get
            {
                decimal convertedValue;
                // A null Gesamtwert counts as 0 and a null Datum as today. Konto.Waehrung is read
                // unguarded, so Konto must resolve to an object.
                return WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(Gesamtwert ?? 0, Datum ?? DateTime.Today, Konto.Waehrung, out convertedValue, true);
            }
        }
		#endregion
    }
}
