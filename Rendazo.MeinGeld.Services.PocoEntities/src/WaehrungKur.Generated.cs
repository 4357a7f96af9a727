/*
 * Holds one currency rate row (key, currency key, date, rate, a second rate and a byte-array row
 * version) and tracks edits to it. Every setter acts only when the value really changes: it calls
 * BeginEdit before writing and OnPropertyChanged after. Rows load from a DbDataReader through
 * column ordinals that are cached statically for all instances and built once on the first load.
 * The Waehrung navigation property loads lazily through the repository and is kept in step with
 * WaehrungID by FixupWaehrung. The lockWaehrung and _settingFK flags stop the property and the key
 * from resetting each other.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

#pragma warning disable 1591

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	[System.Diagnostics.DebuggerDisplay("ID {WaehrungKursID} ({Waehrung.Kuerzel}) {Datum} {Kurs}")]
	public class WaehrungKur : WaehrungKurBase, IWaehrungKurPlain {
		private Int32 _waehrungKursID;
		private Nullable<Int32> _waehrungID;
		private Nullable<DateTime> _datum;
		private Nullable<decimal> _kurs;
		private Nullable<decimal> _dSV_Kurs;
		private byte[] _sSMA_TimeStamp;
		/// <summary>
		/// True while the Waehrung setter runs, so the getter returns the cached field instead of
		/// reloading by the old key.
		/// </summary>
		private bool lockWaehrung;
		private Waehrung _waehrung;
		/// <summary>
		/// True while the WaehrungID setter runs, so FixupWaehrung does not null the key that is
		/// being set.
		/// </summary>
		private bool _settingFK;

		/// <summary>
		/// Berechneter Tendenzwert
		/// </summary>
		public Base.Enums.KursTendenz Tendenz { get; set; }

		public override bool HasId()
		{
			// A loaded entity always counts as having an id; a new one counts only once a positive
			// key has been assigned.
			return !IsNew || _waehrungKursID > 0;
		}

		public override int GetId() {
			return WaehrungKursID;
		}

		#region Properties

		public const String CFieldWaehrungKursID = "WaehrungKursID";
		public virtual Int32 WaehrungKursID
		{
			get
			{
				// Reading the key on a new entity with no positive key draws one from GetNextId
				// and stores it, so a getter call can change the field.
				if (_waehrungKursID <= 0 && IsNew)
				{
					_waehrungKursID = GetNextId(_waehrungKursID);
				}

				return _waehrungKursID;
			}
			set
			{
				if (_waehrungKursID != value)
				{
					BeginEdit<WaehrungKur>(WaehrungKur.CFieldWaehrungKursID);
					_waehrungKursID = value;
					OnPropertyChanged(null, CFieldWaehrungKursID);
				}
			}
		}

		public const String CFieldWaehrungID = "WaehrungID";
		public virtual Nullable<Int32> WaehrungID
		{
			get
			{
				return _waehrungID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (_waehrungID != value)
					{
						BeginEdit<WaehrungKur>(WaehrungKur.CFieldWaehrungID);
						// When the key moves to a different currency, the stale navigation object
						// is dropped. Because _settingFK is true, FixupWaehrung does not clear the
						// key, and the new value is written right after.
						if (Waehrung != null && Waehrung.WaehrungID != value)
						{
							Waehrung = null;
						}
						_waehrungID = value;
						OnPropertyChanged(null, CFieldWaehrungID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		public const String CFieldDatum = "Datum";
		public virtual Nullable<DateTime> Datum
		{
			get
			{
				return _datum;
			}
			set
			{
				// A stored DateTime.MinValue is always treated as a change. A non-null value is
				// clamped into the PocoBase.MinPocoDate to MaxPocoDate range, while null is stored
				// as is.
				if (_datum == DateTime.MinValue || _datum != value)
				{
					BeginEdit<WaehrungKur>(WaehrungKur.CFieldDatum);
					if (value.HasValue)
					{
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_datum = value;
					OnPropertyChanged(null, CFieldDatum);
				}
			}
		}

		public const String CFieldKurs = "Kurs";
		public virtual Nullable<decimal> Kurs
		{
			get
			{
				return _kurs;
			}
			set
			{
				if (_kurs != value)
				{
					BeginEdit<WaehrungKur>(WaehrungKur.CFieldKurs);
					_kurs = value;
					OnPropertyChanged(null, CFieldKurs);
				}
			}
		}

		public const String CFieldDSV_Kurs = "DSV_Kurs";
		public virtual Nullable<decimal> DSV_Kurs
		{
			get
			{
				return _dSV_Kurs;
			}
			set
			{
				if (_dSV_Kurs != value)
				{
					BeginEdit<WaehrungKur>(WaehrungKur.CFieldDSV_Kurs);
					_dSV_Kurs = value;
					OnPropertyChanged(null, CFieldDSV_Kurs);
				}
			}
		}

		public const String CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		public virtual byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// Arrays are compared by content, so a new array with the same bytes does not
				// count as an edit.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<WaehrungKur>(WaehrungKur.CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}

		#endregion

		#region Methods

		protected override PocoBase CreatePoco() {
			return new WaehrungKur();
		}

		public override void RestorePocoState()
		{
			base.RestorePocoState();
			this._waehrung = null;
		}

		protected override ulong GetRowVersion()
		{
		    // The row version is exchanged with the base class as a ulong, converted from and to
		    // the timestamp bytes.
		    return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

	    protected override void SetRowVersion(ulong rowVersion)
		{
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}

		public override void ResetDependendSets() {
			base.ResetDependendSets();
		}

		///<summary>
		/// Copy all values to the destination object
		///</summary>
		public override void CopyTo(IPocoBase destination) {
			WaehrungKur dest = destination as WaehrungKur;
		    // Any other type throws InvalidCastException. Fields are copied directly, bypassing
		    // edit tracking and notifications; the timestamp array reference is shared and the
		    // cached Waehrung is not copied.
		    if (!(destination is WaehrungKur)) {
				throw new InvalidCastException();
			}
			dest._waehrungKursID = _waehrungKursID; 
			dest._waehrungID = _waehrungID; 
			dest._datum = _datum; 
			dest._kurs = _kurs; 
			dest._dSV_Kurs = _dSV_Kurs; 
			dest._sSMA_TimeStamp = _sSMA_TimeStamp; 
		}

		#endregion

		#region FieldIdx

		public static Int32 IdxWaehrungKursID { get; private set; }
		public static Int32 IdxWaehrungID { get; private set; }
		public static Int32 IdxDatum { get; private set; }
		public static Int32 IdxKurs { get; private set; }
		public static Int32 IdxDSV_Kurs { get; private set; }
		public static Int32 IdxSSMA_TimeStamp { get; private set; }

		public static Dictionary<String, Int32> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict() {
			return CFieldIdxDict;
		}

		protected override void InitFieldIdxDict(DbDataReader reader) {
			// The ordinal cache is static, so the first reader's column layout is used by all
			// later loads until the cleanup resets it.
			if (CFieldIdxDict != null) {
				return;
			}

		    if (reader == null)
		    {
		        throw new System.ArgumentNullException(nameof(reader));
		    }

			// The registered cleanup sets the dictionary back to null, so the next load rebuilds
			// it from a fresh reader.
			PocoBase.CleanupList.Add(new PocoClassCleanup(() => {
				CFieldIdxDict = null;
			}));

			CFieldIdxDict = new Dictionary<string, int>();
			// Each named column must exist in the reader's result set, or GetOrdinal fails.
			IdxWaehrungKursID = reader.GetOrdinal(WaehrungKur.CFieldWaehrungKursID);
			CFieldIdxDict.Add(WaehrungKur.CFieldWaehrungKursID, IdxWaehrungKursID);
			IdxWaehrungID = reader.GetOrdinal(WaehrungKur.CFieldWaehrungID);
			CFieldIdxDict.Add(WaehrungKur.CFieldWaehrungID, IdxWaehrungID);
			IdxDatum = reader.GetOrdinal(WaehrungKur.CFieldDatum);
			CFieldIdxDict.Add(WaehrungKur.CFieldDatum, IdxDatum);
			IdxKurs = reader.GetOrdinal(WaehrungKur.CFieldKurs);
			CFieldIdxDict.Add(WaehrungKur.CFieldKurs, IdxKurs);
			IdxDSV_Kurs = reader.GetOrdinal(WaehrungKur.CFieldDSV_Kurs);
			CFieldIdxDict.Add(WaehrungKur.CFieldDSV_Kurs, IdxDSV_Kurs);
			IdxSSMA_TimeStamp = reader.GetOrdinal(WaehrungKur.CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(WaehrungKur.CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		protected override void InternalLoadDataFromReader(DbDataReader reader) {
			// The indices are ensured first, then fields are filled directly, without BeginEdit or
			// change notifications.
			if (CFieldIdxDict == null) {
				InitFieldIdxDict(reader);
			}
			PocoDataReader pocoReader = new PocoDataReader(reader);
			pocoReader.SetValue(ref _waehrungKursID, IdxWaehrungKursID); 
			pocoReader.SetValue(ref _waehrungID, IdxWaehrungID); 
			pocoReader.SetValue(ref _datum, IdxDatum); 
			pocoReader.SetValue(ref _kurs, IdxKurs); 
			pocoReader.SetValue(ref _dSV_Kurs, IdxDSV_Kurs); 
			pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp); 
		}

		#endregion

		#region Navigation properties

		public virtual Waehrung Waehrung
		{
			get
			{
                // The getter reloads only when it is not locked, a unit of work exists, and the
                // cache is empty or points elsewhere. For example, with WaehrungID 5 and a cached
                // currency 3, it fetches GetById(5); a null key clears the cache.
                if (!lockWaehrung && UnitOfWork != null && !(_waehrung != null && _waehrung.WaehrungID == WaehrungID))
                {
                    if (WaehrungID == null)
                    {
                        _waehrung = null;
                    }
                    else
                    {
                        Int32 id = WaehrungID ?? default(Int32);
                        _waehrung = GetRepository<Waehrung>().GetById(id);
                    }
                }
			    return _waehrung;
			}
			set
			{
				// Reading through the getter may load the current currency; the result is both the
				// change test and the previous value for the fixup.
				var localValue = Waehrung;
				if (localValue != value) {
					// The lock keeps the getter inside FixupWaehrung from reloading by the old key
					// and overwriting the object just assigned.
					lockWaehrung = true;
					try {
						BeginEdit<WaehrungKur>("");
						_waehrung = value;
						FixupWaehrung(localValue);
						OnPropertyChanged(null, "Waehrung");
					}
					finally {
						lockWaehrung = false;
					}
				}
			}
		}
		/// <summary>
		/// Sets the cache without edit tracking or key sync, for example to attach an already
		/// loaded currency.
		/// </summary>
		public Waehrung PreloadWaehrung
		{
			get { return _waehrung; }
			set { _waehrung = value;
			}
		}
		protected void FixupWaehrung(Waehrung previousValue)
		{
		    // A non-null currency pushes its ID into the key. A null currency clears the key
		    // unless the key setter caused the change.
		    if (Waehrung != null)
		    {
		        if (WaehrungID != Waehrung.WaehrungID)
		        {
		            WaehrungID = Waehrung.WaehrungID;
		        }
		    }
			else if (!_settingFK) {
				WaehrungID = null;
			}
		}

		/// <summary>
		/// Dieses Objekt zum Repository hinzufügen,
		/// damit es persistiert wird
		/// </summary>
		public override void AddToRepository()
		{
			// Without a unit of work or a repository the call does nothing.
			if (UnitOfWork != null) {
				IEntityRepository<WaehrungKur> repository = GetRepository<WaehrungKur>();
				if (repository != null) {
					repository.Add(this); 
				}
			}
		}

		public override void UpdateNavPropsOnDelete() {
			base.UpdateNavPropsOnDelete();

			// Assigning null through the setter also clears WaehrungID via the fixup.
			this.Waehrung = null;
		}

		public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets) {
			List<ILinkedEntity> ret = new List<ILinkedEntity>();

			if (type == LinkedEntityType.All || type == LinkedEntityType.Parents) {
			    // Only a parent link is reported, and only when a key is set. Reading Waehrung
			    // here can trigger a repository load; a request for other types returns an empty
			    // list.
			    if (WaehrungID != null) {
			        ret.Add(new LinkedEntity() {Entity = this.Waehrung, IsSet = false, Name = "Waehrung", Id = WaehrungID, IdName = CFieldWaehrungID});
			    }
			}
			return ret;
		}

		#endregion
	}
}
