/*
 * Holds one fuel receipt row as a change-tracked entity built on PocoBase. Each stored property's
 * setter skips equal values, calls BeginEdit before storing and OnPropertyChanged after. The
 * string setters also pass the value through CheckStringLength, and the Set...Safe methods cut it
 * to its maximum length first. Rows are loaded by InternalLoadDataFromReader, which fills the
 * private fields directly from column ordinals cached once in the static Idx properties and
 * CFieldIdxDict, so loading makes no edit or change calls. CopyTo also copies raw fields, and
 * GetRowVersion and SetRowVersion map SSMA_TimeStamp to a 64-bit row version.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.ComponentModel.DataAnnotations;

	using Rendazo.Utils.Classes;
	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

	#region Poco

	public class BSETankQuittung : BSETankQuittungBase, IBSETankQuittungPlain, ITankbeleg
	{
		#region private Felder

		/// <summary>
		/// InternalLoadDataFromReader and CopyTo write these backing fields directly and bypass the
		/// setters' edit and change calls.
		/// </summary>
		int					_bSETankQuittungID;
		int?				_fahrzeugID;
		string				_fahrzeug;
		/// <summary>
		/// These max lengths are used both by the setters' CheckStringLength calls and by the
		/// Set...Safe cut. For example, a 130-character Fahrzeug is cut to 100, and SetFahrzeugSafe
		/// returns true.
		/// </summary>
		public const int	CFahrzeugMaxLength = 100;
		DateTime?			_datum;
		decimal?			_kilometerGesamt;
		decimal?			_tageskilometer;
		decimal?			_liter;
		decimal?			_gesamtPreis;
		decimal?			_literPreis;
		bool?				_vollgetankt;
		string				_notiz;
		public const int	CNotizMaxLength = 255;
		int?				_kraftstoff;
		string				_tankstelle;
		public const int	CTankstelleMaxLength = 100;
		int?				_tankstelleID;
		byte[]				_sSMA_TimeStamp;

		#endregion private Felder

		#region FieldNames

		/// <summary>
		/// These names serve as the column names for GetOrdinal and as the property names passed to
		/// BeginEdit and OnPropertyChanged.
		/// </summary>
		public const string CFieldBSETankQuittungID = "BSETankQuittungID";
		public const string CFieldFahrzeugID = "FahrzeugID";
		public const string CFieldFahrzeug = "Fahrzeug";
		public const string CFieldDatum = "Datum";
		public const string CFieldKilometerGesamt = "KilometerGesamt";
		public const string CFieldTageskilometer = "Tageskilometer";
		public const string CFieldLiter = "Liter";
		public const string CFieldGesamtPreis = "GesamtPreis";
		public const string CFieldLiterPreis = "LiterPreis";
		public const string CFieldVollgetankt = "Vollgetankt";
		public const string CFieldNotiz = "Notiz";
		public const string CFieldKraftstoff = "Kraftstoff";
		public const string CFieldTankstelle = "Tankstelle";
		public const string CFieldTankstelleID = "TankstelleID";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		#endregion FieldNames

		#region public Properties / Reference

		/// <summary>
		/// Reads the field rather than the property, so the check never draws a new id. A row that
		/// is not new counts as having an id even if the id is 0 or less.
		/// </summary>
		public override bool HasId()
		{
			return ((!IsNew) || (_bSETankQuittungID > 0));
		}

		#endregion public Properties / Reference

		#region IBSEMerkzettelClient Members

		/// <summary>
		/// Goes through the BSETankQuittungID getter, so on a new entity this call may assign an
		/// id.
		/// </summary>
		public override int GetId()
		{
			return BSETankQuittungID;
		}

		#endregion IBSEMerkzettelClient Members

		#region ITankBeleg Members

		public virtual int BSETankQuittungID
		{
			// The first read of a new entity whose id is 0 or less assigns an id from GetNextId,
			// so a plain read can change state.
			get { if (_bSETankQuittungID <= 0 && IsNew) _bSETankQuittungID = GetNextId(_bSETankQuittungID); return _bSETankQuittungID; }
			// The same pattern holds for every setter here: nothing happens when the value is
			// unchanged, BeginEdit runs before the field changes, and OnPropertyChanged runs
			// after.
			set { if (_bSETankQuittungID != value) { BeginEdit<BSETankQuittung>(CFieldBSETankQuittungID); _bSETankQuittungID = value; OnPropertyChanged(null, CFieldBSETankQuittungID); } } }
		public virtual int? FahrzeugID
		{
			get { return _fahrzeugID; }
			set { if (_fahrzeugID != value) { BeginEdit<BSETankQuittung>(CFieldFahrzeugID); _fahrzeugID = value; OnPropertyChanged(null, CFieldFahrzeugID); } } }
		public virtual string Fahrzeug
		{
			get { return _fahrzeug; }
			// The inequality test uses the incoming value. CheckStringLength receives value by ref
			// and can replace it before it is stored.
			set { if (_fahrzeug != value) { BeginEdit<BSETankQuittung>(CFieldFahrzeug); CheckStringLength(FahrzeugMaxLength, ref value, CFieldFahrzeug); _fahrzeug = value; OnPropertyChanged(null, CFieldFahrzeug); } } }
		public int FahrzeugMaxLength { get { return CFahrzeugMaxLength; } }
		public bool SetFahrzeugSafe(string newContent) { return SetFahrzeugSafe(newContent, false); }
		public bool SetFahrzeugSafe(string newContent, bool exceptOnCut)
			{
				bool wasCut;
				// Cuts the text to CFahrzeugMaxLength. With exceptOnCut true, an overlong text
				// throws before Fahrzeug is touched. Otherwise the cut text goes through the
				// normal setter, and the return value tells whether anything was lost.
				string workString = Utils.CutStringToLength(newContent, CFahrzeugMaxLength, out wasCut);
				if (wasCut && exceptOnCut)
				{
					throw new StringPropertyToLongException { PropertyName = CFieldFahrzeug, MaxLength = CFahrzeugMaxLength };
				}
				Fahrzeug = workString;
				return wasCut;
			}
		public virtual DateTime? Datum
		{
			get { return _datum; }
			// Because && binds tighter than ||, a stored DateTime.MinValue always passes the test
			// and is clamped again even when value is equal; any other stored value must differ.
			// Clamping runs after the test, so a value outside MinPocoDate..MaxPocoDate is stored
			// as the nearest bound. This still counts as an edit even when that bound was already
			// stored.
			set { if (_datum.HasValue && _datum.Value == DateTime.MinValue || _datum != value) { BeginEdit<BSETankQuittung>(CFieldDatum); if (value.HasValue) { if (value < MinPocoDate) { value = MinPocoDate; } else if (value > MaxPocoDate) { value = MaxPocoDate; } } _datum = value; OnPropertyChanged(null, CFieldDatum); } } }
		public virtual decimal? KilometerGesamt
		{
			get { return _kilometerGesamt; }
			set { if (_kilometerGesamt != value) { BeginEdit<BSETankQuittung>(CFieldKilometerGesamt); _kilometerGesamt = value; OnPropertyChanged(null, CFieldKilometerGesamt); } } }
		public virtual decimal? Tageskilometer
		{
			get { return _tageskilometer; }
			set { if (_tageskilometer != value) { BeginEdit<BSETankQuittung>(CFieldTageskilometer); _tageskilometer = value; OnPropertyChanged(null, CFieldTageskilometer); } } }
		public virtual decimal? Liter
		{
			get { return _liter; }
			set { if (_liter != value) { BeginEdit<BSETankQuittung>(CFieldLiter); _liter = value; OnPropertyChanged(null, CFieldLiter); } } }
		public virtual decimal? GesamtPreis
		{
			get { return _gesamtPreis; }
			set { if (_gesamtPreis != value) { BeginEdit<BSETankQuittung>(CFieldGesamtPreis); _gesamtPreis = value; OnPropertyChanged(null, CFieldGesamtPreis); } } }
		public virtual decimal? LiterPreis
		{
			get { return _literPreis; }
			set { if (_literPreis != value) { BeginEdit<BSETankQuittung>(CFieldLiterPreis); _literPreis = value; OnPropertyChanged(null, CFieldLiterPreis); } } }
		public virtual bool? Vollgetankt
		{
			get { return _vollgetankt; }
			set { if (_vollgetankt != value) { BeginEdit<BSETankQuittung>(CFieldVollgetankt); _vollgetankt = value; OnPropertyChanged(null, CFieldVollgetankt); } } }
		public virtual string Notiz
		{
			get { return _notiz; }
			set { if (_notiz != value) { BeginEdit<BSETankQuittung>(CFieldNotiz); CheckStringLength(NotizMaxLength, ref value, CFieldNotiz); _notiz = value; OnPropertyChanged(null, CFieldNotiz); } } }
		public int NotizMaxLength { get { return CNotizMaxLength; } }
		public bool SetNotizSafe(string newContent) { return SetNotizSafe(newContent, false); }
		/// <summary>
		/// Follows the same cut rule as SetFahrzeugSafe, using the 255-character note limit.
		/// </summary>
		public bool SetNotizSafe(string newContent, bool exceptOnCut)
			{
				bool wasCut;
				string workString = Utils.CutStringToLength(newContent, CNotizMaxLength, out wasCut);
				if (wasCut && exceptOnCut)
				{
					throw new StringPropertyToLongException { PropertyName = CFieldNotiz, MaxLength = CNotizMaxLength };
				}
				Notiz = workString;
				return wasCut;
			}
		public virtual int? Kraftstoff
		{
			get { return _kraftstoff; }
			set { if (_kraftstoff != value) { BeginEdit<BSETankQuittung>(CFieldKraftstoff); _kraftstoff = value; OnPropertyChanged(null, CFieldKraftstoff); } } }
		public virtual string Tankstelle
		{
			get { return _tankstelle; }
			set { if (_tankstelle != value) { BeginEdit<BSETankQuittung>(CFieldTankstelle); CheckStringLength(TankstelleMaxLength, ref value, CFieldTankstelle); _tankstelle = value; OnPropertyChanged(null, CFieldTankstelle); } } }
		public int TankstelleMaxLength { get { return CTankstelleMaxLength; } }
		public bool SetTankstelleSafe(string newContent) { return SetTankstelleSafe(newContent, false); }
		/// <summary>
		/// Follows the same cut rule as SetFahrzeugSafe, using the 100-character station limit.
		/// </summary>
		public bool SetTankstelleSafe(string newContent, bool exceptOnCut)
			{
				bool wasCut;
				string workString = Utils.CutStringToLength(newContent, CTankstelleMaxLength, out wasCut);
				if (wasCut && exceptOnCut)
				{
					throw new StringPropertyToLongException { PropertyName = CFieldTankstelle, MaxLength = CTankstelleMaxLength };
				}
				Tankstelle = workString;
				return wasCut;
			}
		public virtual int? TankstelleID
		{
			get { return _tankstelleID; }
			set { if (_tankstelleID != value) { BeginEdit<BSETankQuittung>(CFieldTankstelleID); _tankstelleID = value; OnPropertyChanged(null, CFieldTankstelleID); } } }
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			// Compares the byte arrays element by element, so assigning a new array with the same
			// bytes is not an edit. Two nulls also count as equal.
			set { if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value)) { BeginEdit<BSETankQuittung>(CFieldSSMA_TimeStamp); _sSMA_TimeStamp = value; OnPropertyChanged(null, CFieldSSMA_TimeStamp); } } }

		#endregion ITankBeleg Members

		#region Poco Methoden

		/// <summary>
		/// Lets PocoBase code obtain an empty instance of this exact type.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			return new BSETankQuittung();
		}

		public override void RestorePocoState()
		{
			base.RestorePocoState();
		}

		protected override UInt64 GetRowVersion()
		{
			// The row version is held only in SSMA_TimeStamp, converted to and from its 64-bit
			// form.
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		protected override void SetRowVersion(UInt64 rowVersion)
		{
			// Writes through the tracked SSMA_TimeStamp setter, so a changed version makes edit
			// and change calls.
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}

		/// <summary>
		/// This entity has no dependent sets of its own, so only the base reset runs.
		/// BSETankQuittungPlain.Copy calls this on an IPocoBase destination.
		/// </summary>
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}

		/// <summary>
		/// Copies every backing field straight across. The destination gets no BeginEdit,
		/// OnPropertyChanged, length check or date clamp, and it shares the timestamp array. A null
		/// or differently typed destination throws InvalidCastException, because as yields null in
		/// both cases.
		/// </summary>
		public override void CopyTo(IPocoBase destination)
		{
			// ReSharper disable once UseNullPropagation
			var destinationPocoClient = destination as BSETankQuittung;
			if (destinationPocoClient == null)
			{
				throw new InvalidCastException();
			}
			destinationPocoClient._bSETankQuittungID = _bSETankQuittungID;
			destinationPocoClient._fahrzeugID = _fahrzeugID;
			destinationPocoClient._fahrzeug = _fahrzeug;
			destinationPocoClient._datum = _datum;
			destinationPocoClient._kilometerGesamt = _kilometerGesamt;
			destinationPocoClient._tageskilometer = _tageskilometer;
			destinationPocoClient._liter = _liter;
			destinationPocoClient._gesamtPreis = _gesamtPreis;
			destinationPocoClient._literPreis = _literPreis;
			destinationPocoClient._vollgetankt = _vollgetankt;
			destinationPocoClient._notiz = _notiz;
			destinationPocoClient._kraftstoff = _kraftstoff;
			destinationPocoClient._tankstelle = _tankstelle;
			destinationPocoClient._tankstelleID = _tankstelleID;
			destinationPocoClient._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		#endregion Poco Methoden

		#region Fast Data Reader

		/// <summary>
		/// These column ordinals are static and shared by all instances. They are set once, from
		/// the first reader that loads a row.
		/// </summary>
		public static int IdxBSETankQuittungID { get; private set; }
		public static int IdxFahrzeugID { get; private set; }
		public static int IdxFahrzeug { get; private set; }
		public static int IdxDatum { get; private set; }
		public static int IdxKilometerGesamt { get; private set; }
		public static int IdxTageskilometer { get; private set; }
		public static int IdxLiter { get; private set; }
		public static int IdxGesamtPreis { get; private set; }
		public static int IdxLiterPreis { get; private set; }
		public static int IdxVollgetankt { get; private set; }
		public static int IdxNotiz { get; private set; }
		public static int IdxKraftstoff { get; private set; }
		public static int IdxTankstelle { get; private set; }
		public static int IdxTankstelleID { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }

		/// <summary>
		/// Maps each field name to its ordinal. Null means the ordinals have not been looked up
		/// yet.
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Returns early once the dictionary is set, so later readers reuse the first reader's
			// ordinals and must return the same column layout. A null reader is rejected only on
			// the first call.
			if (CFieldIdxDict != null)
			{
				return;
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// The registered cleanup sets the dictionary to null, so the next load looks up the
			// ordinals again.
			CleanupList.Add(() => { CFieldIdxDict = null; });
			CFieldIdxDict = new Dictionary<string, int>();
			// GetOrdinal finds columns by name, so the query's column order does not matter as
			// long as every name is present.
			IdxBSETankQuittungID = reader.GetOrdinal(CFieldBSETankQuittungID);
			CFieldIdxDict.Add(CFieldBSETankQuittungID, IdxBSETankQuittungID);
			IdxFahrzeugID = reader.GetOrdinal(CFieldFahrzeugID);
			CFieldIdxDict.Add(CFieldFahrzeugID, IdxFahrzeugID);
			IdxFahrzeug = reader.GetOrdinal(CFieldFahrzeug);
			CFieldIdxDict.Add(CFieldFahrzeug, IdxFahrzeug);
			IdxDatum = reader.GetOrdinal(CFieldDatum);
			CFieldIdxDict.Add(CFieldDatum, IdxDatum);
			IdxKilometerGesamt = reader.GetOrdinal(CFieldKilometerGesamt);
			CFieldIdxDict.Add(CFieldKilometerGesamt, IdxKilometerGesamt);
			IdxTageskilometer = reader.GetOrdinal(CFieldTageskilometer);
			CFieldIdxDict.Add(CFieldTageskilometer, IdxTageskilometer);
			IdxLiter = reader.GetOrdinal(CFieldLiter);
			CFieldIdxDict.Add(CFieldLiter, IdxLiter);
			IdxGesamtPreis = reader.GetOrdinal(CFieldGesamtPreis);
			CFieldIdxDict.Add(CFieldGesamtPreis, IdxGesamtPreis);
			IdxLiterPreis = reader.GetOrdinal(CFieldLiterPreis);
			CFieldIdxDict.Add(CFieldLiterPreis, IdxLiterPreis);
			IdxVollgetankt = reader.GetOrdinal(CFieldVollgetankt);
			CFieldIdxDict.Add(CFieldVollgetankt, IdxVollgetankt);
			IdxNotiz = reader.GetOrdinal(CFieldNotiz);
			CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
			IdxKraftstoff = reader.GetOrdinal(CFieldKraftstoff);
			CFieldIdxDict.Add(CFieldKraftstoff, IdxKraftstoff);
			IdxTankstelle = reader.GetOrdinal(CFieldTankstelle);
			CFieldIdxDict.Add(CFieldTankstelle, IdxTankstelle);
			IdxTankstelleID = reader.GetOrdinal(CFieldTankstelleID);
			CFieldIdxDict.Add(CFieldTankstelleID, IdxTankstelleID);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			// Initializes the ordinals on first use; after that, the static Idx values are used as
			// they stand.
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}
			// Each SetValue fills a backing field through ref. Loading a row therefore makes no
			// edit or change calls and skips length checks and date clamping.
			var datareader = new PocoDataReader(reader);
			datareader.SetValue(ref _bSETankQuittungID, IdxBSETankQuittungID);
			datareader.SetValue(ref _fahrzeugID, IdxFahrzeugID);
			datareader.SetValue(ref _fahrzeug, IdxFahrzeug);
			datareader.SetValue(ref _datum, IdxDatum);
			datareader.SetValue(ref _kilometerGesamt, IdxKilometerGesamt);
			datareader.SetValue(ref _tageskilometer, IdxTageskilometer);
			datareader.SetValue(ref _liter, IdxLiter);
			datareader.SetValue(ref _gesamtPreis, IdxGesamtPreis);
			datareader.SetValue(ref _literPreis, IdxLiterPreis);
			datareader.SetValue(ref _vollgetankt, IdxVollgetankt);
			datareader.SetValue(ref _notiz, IdxNotiz);
			datareader.SetValue(ref _kraftstoff, IdxKraftstoff);
			datareader.SetValue(ref _tankstelle, IdxTankstelle);
			datareader.SetValue(ref _tankstelleID, IdxTankstelleID);
            datareader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		#endregion Fast Data Reader

		#region GeneratedCode

		/// <summary>
		/// Does nothing when there is no UnitOfWork or it yields no repository, so a detached
		/// entity is silently not added.
		/// </summary>
		public override void AddToRepository()
		{
			if (UnitOfWork != null)
			{
				var repository = GetRepository<BSETankQuittung>();
				if (repository != null)
				{
					repository.Add(this);
				}
			}
		}

		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
		}

		#endregion GeneratedCode

        #region Wrapper

        ///<inheritdoc cref="Datum"/>
        public DateTime? Tankdatum
        {
            // Forwards to Datum, so clamping and change calls apply. The change is reported under
            // the Datum field name, not Tankdatum.
            get => Datum;
            set => Datum = value;
        }

        ///<inheritdoc cref="Tageskilometer"/>
        public decimal? Trip
        {
            // Works as an alias for Tageskilometer; edits report the Tageskilometer field name.
            get => Tageskilometer;
            set => Tageskilometer = value;
        }

		///<inheritdoc cref="Kraftstoff"/>
        public int? KraftstoffArt
		{
			// Works as an alias for Kraftstoff; edits report the Kraftstoff field name.
			get => Kraftstoff;
            set => Kraftstoff = value;
		}
        #endregion Wrapper
	}

	#endregion
}
