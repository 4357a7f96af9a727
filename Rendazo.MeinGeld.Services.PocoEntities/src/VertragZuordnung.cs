/*
 * Represents one assignment row that links to up to ten optional parent records, each through a
 * nullable foreign-key id paired with a lazily loaded navigation property. Rows are read from a
 * DbDataReader by column ordinals that are looked up once per class and cached in static
 * properties and a dictionary. Setting an id drops a cached parent whose id no longer matches.
 * Setting a parent calls its Fixup method, which moves this entry between the parents' collections
 * and writes the parent's id back into the foreign key. The shared _settingFK flag and the
 * per-parent lock flags keep these two paths from undoing each other while a setter runs.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.Common;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.Services.PocoEntities.Interface;



	/// <summary>
	/// Entity with ten foreign-key ids, ten matching navigation properties and a row-version
	/// timestamp. Scalar values live in private fields that the reader fills directly. Public
	/// setters go through BeginEdit and raise property-change notifications.
	/// </summary>
	public class VertragZuordnung : VertragZuordnungBase, IAssignmentValueProvider, IVertragZuordnungPlain
	{
		/// <summary>
		/// Primary key. For a new entity it stays zero or negative until the VertragZuordnungID
		/// getter assigns one.
		/// </summary>
		Int32 _vertragZuordnungID;
		Int32? _vertragID;
		Int32? _adresseID;
		Int32? _kontoID;
		Int32? _verbraucherID;
		Int32? _fahrzeugID;
		Int32? _wertpapierID;
		Int32? _wertpapierOrderID;
		Int32? _finanzplanID;
		Int32? _terminID;
		Int32? _vertragFKID;
		/// <summary>
		/// Row-version bytes. GetRowVersion and SetRowVersion convert them to and from UInt64.
		/// </summary>
		Byte[] _sSMA_TimeStamp;

		/// <summary>
		/// These column names serve three purposes: ordinal lookups on the reader, keys in
		/// CFieldIdxDict, and the property names passed to BeginEdit and OnPropertyChanged.
		/// </summary>
		public const string CFieldVertragZuordnungID = "VertragZuordnungID";
		public const string CFieldVertragID = "VertragID";
		public const string CFieldAdresseID = "AdresseID";
		public const string CFieldKontoID = "KontoID";
		public const string CFieldVerbraucherID = "VerbraucherID";
		public const string CFieldFahrzeugID = "FahrzeugID";
		public const string CFieldWertpapierID = "WertpapierID";
		public const string CFieldWertpapierOrderID = "WertpapierOrderID";
		public const string CFieldFinanzplanID = "FinanzplanID";
		public const string CFieldTerminID = "TerminID";
		public const string CFieldVertragFKID = "VertragFKID";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		/// <summary>
		/// This and the next two properties are plain auto-properties. The reader does not load
		/// them, CopyTo does not copy them, RestorePocoState does not clear them, and they raise no
		/// change notification.
		/// </summary>
		public Dokument DokumentVerknuepfung { get; set; }

		public Buchung Buchung { get; set; }

		public Dokument Dokument { get; set; }

		/// <summary>
		/// Cache for DisplayedText. The getter fills it only while it is null or empty.
		/// </summary>
		string _displayedText;
		public string DisplayedText
		{
			get
			{
				// The first non-null parent in this fixed order supplies the text. For example, if
				// Adresse is null and Konto is set, the text is Konto.Kontoname. Each check uses
				// the navigation getter, which may load the parent from its repository. Once the
				// cache holds a non-empty text, later changes to the ids do not refresh it. If the
				// chosen source text is empty, the getter evaluates again on the next read.
				if(string.IsNullOrEmpty(_displayedText))
				{
					if(Adresse != null)
						_displayedText = Adresse.SpeichernUnter;
					else if(Konto != null)
						_displayedText = Konto.Kontoname;
					else if(Termin != null)
						_displayedText = Termin.Empfaenger;
					else if(VDAutoTyp != null)
						_displayedText = VDAutoTyp.Name;
					else if(VdSwhZaehler != null)
						_displayedText = VdSwhZaehler.Beschreibung;
					else if(FPlanMaster != null)
						_displayedText = FPlanMaster.Bezeichnung;
					else if(DepotOrder != null)
						_displayedText = DepotOrder.Bemerkung;
				}
				return _displayedText;
			}
			set
			{
				// Assigning null or an empty string makes the getter rebuild the text from the
				// parents on the next read.
				_displayedText = value;
				OnPropertyChanged(null, "DisplayedText");
			}
		}
		


		public override Boolean HasId()
		{
			// A loaded entity always counts as having an id. A new one counts only once a positive
			// id is stored. The check reads the field, not the property, so it never triggers id
			// assignment.
			return !IsNew || _vertragZuordnungID > 0;
		}

		public override Int32 GetId()
		{
			// Goes through the property, so for a new entity without an id this call assigns one
			// through GetNextId.
			return VertragZuordnungID;
		}

		public virtual Int32 VertragZuordnungID
		{
			get
			{
				// Lazy id assignment for new entities only. The first read with a value of zero or
				// below asks GetNextId, passing the current value, and keeps the result.
				if(_vertragZuordnungID <= 0 && IsNew)
					_vertragZuordnungID = GetNextId(_vertragZuordnungID);
				return _vertragZuordnungID;
			}
			set
			{
				// If the value is unchanged, BeginEdit and the notification are skipped.
				if(_vertragZuordnungID != value)
				{
					BeginEdit<VertragZuordnung>(CFieldVertragZuordnungID);
					_vertragZuordnungID = value;
					OnPropertyChanged(null, CFieldVertragZuordnungID);
				}
			}
		}

		public virtual Int32? VertragID
		{
			get
			{
				return _vertragID;
			}
			set
			{
				// The flag stays true while the cached parent is cleared below. The resulting
				// FixupVertrag(null) then skips its branch that would set VertragID to null again.
				// The finally block resets the flag even if a step throws.
				try
				{
					_settingFK = true;
					if(_vertragID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldVertragID);
						// Reading Vertrag here may first load the parent for the old id. Clearing
						// it runs FixupVertrag, which removes this entry from that parent's
						// VertragZuordnungSet. When FixupVertrag itself calls this setter with
						// Vertrag.VertragID, the ids match, so nothing is cleared.
						if(Vertrag != null && Vertrag.VertragID != value)
							Vertrag = null;
						_vertragID = value;
						OnPropertyChanged(null, CFieldVertragID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? AdresseID
		{
			get
			{
				return _adresseID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_adresseID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldAdresseID);
						if(Adresse != null && Adresse.AdresseID != value)
							Adresse = null;
						_adresseID = value;
						OnPropertyChanged(null, CFieldAdresseID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? KontoID
		{
			get
			{
				return _kontoID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_kontoID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldKontoID);
						if(Konto != null && Konto.KontoID != value)
							Konto = null;
						_kontoID = value;
						OnPropertyChanged(null, CFieldKontoID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? VerbraucherID
		{
			get
			{
				return _verbraucherID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_verbraucherID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldVerbraucherID);
						// VerbraucherID pairs with the VdSwhZaehler parent and is compared against
						// its ZaehlerId.
						if(VdSwhZaehler != null && VdSwhZaehler.ZaehlerId != value)
							VdSwhZaehler = null;
						_verbraucherID = value;
						OnPropertyChanged(null, CFieldVerbraucherID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? FahrzeugID
		{
			get
			{
				return _fahrzeugID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_fahrzeugID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldFahrzeugID);
						// FahrzeugID pairs with VDAutoTyp and is compared against VDAutoTypID.
						if(VDAutoTyp != null && VDAutoTyp.VDAutoTypID != value)
							VDAutoTyp = null;
						_fahrzeugID = value;
						OnPropertyChanged(null, CFieldFahrzeugID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? WertpapierID
		{
			get
			{
				return _wertpapierID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_wertpapierID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldWertpapierID);
						if(Wertpapier != null && Wertpapier.WertpapierID != value)
							Wertpapier = null;
						_wertpapierID = value;
						OnPropertyChanged(null, CFieldWertpapierID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? WertpapierOrderID
		{
			get
			{
				return _wertpapierOrderID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_wertpapierOrderID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldWertpapierOrderID);
						// WertpapierOrderID pairs with DepotOrder and is compared against
						// DepotOrderID.
						if(DepotOrder != null && DepotOrder.DepotOrderID != value)
							DepotOrder = null;
						_wertpapierOrderID = value;
						OnPropertyChanged(null, CFieldWertpapierOrderID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? FinanzplanID
		{
			get
			{
				return _finanzplanID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_finanzplanID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldFinanzplanID);
						// FinanzplanID pairs with FPlanMaster and is compared against
						// FPlanMasterID.
						if(FPlanMaster != null && FPlanMaster.FPlanMasterID != value)
							FPlanMaster = null;
						_finanzplanID = value;
						OnPropertyChanged(null, CFieldFinanzplanID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? TerminID
		{
			get
			{
				return _terminID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_terminID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldTerminID);
						if(Termin != null && Termin.TerminID != value)
							Termin = null;
						_terminID = value;
						OnPropertyChanged(null, CFieldTerminID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Int32? VertragFKID
		{
			get
			{
				return _vertragFKID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if(_vertragFKID != value)
					{
						BeginEdit<VertragZuordnung>(CFieldVertragFKID);
						// VertragFKID pairs with the second Vertrag link, VertragVerknuepfung.
						if(VertragVerknuepfung != null && VertragVerknuepfung.VertragID != value)
							VertragVerknuepfung = null;
						_vertragFKID = value;
						OnPropertyChanged(null, CFieldVertragFKID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual Byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// Arrays are compared byte by byte rather than by reference. Two distinct arrays
				// with the same bytes count as equal and cause no edit.
				if(!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<VertragZuordnung>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		
		/// <summary>
		/// Factory used by the base class to get a fresh instance of this concrete type.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			return new VertragZuordnung();
		}

		public override void RestorePocoState()
		{
			// Only the ten cached parents are dropped. Each navigation getter then reloads by the
			// current id on its next read, as long as a UnitOfWork is present.
			base.RestorePocoState();

			_vertrag = null;
			_adresse = null;
			_fPlanMaster = null;
			_konto = null;
			_termin = null;
			_wertpapier = null;
			_vdSwhZaehler = null;
			_vDAutoTyp = null;
			_depotOrder = null;
			_vertragVerknuepfung = null;
		}

		protected override UInt64 GetRowVersion()
		{
			// Converts the timestamp bytes with the shared PocoBase helper.
			return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		protected override void SetRowVersion(UInt64 rowVersion)
		{
			// Goes through the property, so a different value triggers BeginEdit and a change
			// notification.
			SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
		}

		public override void ResetDependendSets()
		{
			// Each non-null parent is asked to reset its collection of these entries. Reading each
			// parent may load it from its repository. VertragVerknuepfung is not visited; its
			// Fixup method keeps no collection on the linked Vertrag.
			base.ResetDependendSets();

			if (this.Vertrag != null)
				this.Vertrag.ResetVertragZuordnungSet();
			
			if (this.Adresse != null)
				this.Adresse.ResetVertragZuordnungSet();
			
			if (this.FPlanMaster != null)
				this.FPlanMaster.ResetVertragZuordnungs();
			
			if (this.Konto != null)
				this.Konto.ResetVertragZuordnungSet();
			
			if (this.Termin != null)
				this.Termin.ResetVertragZuordnungSet();
			
			if (this.Wertpapier != null)
				this.Wertpapier.ResetVertragZuordnungs();
			
			if (this.VdSwhZaehler != null)
				this.VdSwhZaehler.ResetVertragZuordnungSet();
			
			if (this.VDAutoTyp != null)
				this.VDAutoTyp.ResetVertragZuordnungSet();
			
			if (this.DepotOrder != null)
				this.DepotOrder.ResetVertragZuordnungSet();
		}

		public override void CopyTo(IPocoBase destination)
		{
			// A destination of any other type, including null, throws InvalidCastException before
			// any field is written.
			VertragZuordnung poco = destination as VertragZuordnung;
			if(destination is VertragZuordnung == false)
				throw new InvalidCastException();

			// Copies the raw fields and bypasses the setters, so no BeginEdit, notifications or
			// parent fixups run. The cached parents, DisplayedText and the three auto-properties
			// are not copied. The timestamp array is shared by reference.
			poco._vertragZuordnungID = _vertragZuordnungID;
			poco._vertragID = _vertragID;
			poco._adresseID = _adresseID;
			poco._kontoID = _kontoID;
			poco._verbraucherID = _verbraucherID;
			poco._fahrzeugID = _fahrzeugID;
			poco._wertpapierID = _wertpapierID;
			poco._wertpapierOrderID = _wertpapierOrderID;
			poco._finanzplanID = _finanzplanID;
			poco._terminID = _terminID;
			poco._vertragFKID = _vertragFKID;
			poco._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		/// <summary>
		/// These static ordinals are shared by every instance. InitFieldIdxDict sets them from the
		/// first reader it sees.
		/// </summary>
		public static int IdxVertragZuordnungID { get; private set; }

		public static int IdxVertragID { get; private set; }

		public static int IdxAdresseID { get; private set; }

		public static int IdxKontoID { get; private set; }

		public static int IdxVerbraucherID { get; private set; }

		public static int IdxFahrzeugID { get; private set; }

		public static int IdxWertpapierID { get; private set; }

		public static int IdxWertpapierOrderID { get; private set; }

		public static int IdxFinanzplanID { get; private set; }

		public static int IdxTerminID { get; private set; }

		public static int IdxVertragFKID { get; private set; }

		public static int IdxSSMA_TimeStamp { get; private set; }

		/// <summary>
		/// Column-name-to-ordinal map. It stays null until InitFieldIdxDict runs, and is reset to
		/// null by the cleanup entry registered there.
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Once the map exists, ordinals from the first reader are reused for all later
			// readers. Later result sets must therefore keep the same column order.
			if(CFieldIdxDict != null)
				return;
			if(reader == null)
				throw new ArgumentNullException("reader");

			// The registered cleanup sets the map back to null, so the next load looks the
			// ordinals up again. The Idx properties keep their old values until that lookup
			// overwrites them.
			PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));

			CFieldIdxDict = new Dictionary<string, int>();

			// GetOrdinal throws if the reader has no column with this name.
			IdxVertragZuordnungID = reader.GetOrdinal(CFieldVertragZuordnungID);
			CFieldIdxDict.Add(CFieldVertragZuordnungID, IdxVertragZuordnungID);

			IdxVertragID = reader.GetOrdinal(CFieldVertragID);
			CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);

			IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
			CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);

			IdxKontoID = reader.GetOrdinal(CFieldKontoID);
			CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);

			IdxVerbraucherID = reader.GetOrdinal(CFieldVerbraucherID);
			CFieldIdxDict.Add(CFieldVerbraucherID, IdxVerbraucherID);

			IdxFahrzeugID = reader.GetOrdinal(CFieldFahrzeugID);
			CFieldIdxDict.Add(CFieldFahrzeugID, IdxFahrzeugID);

			IdxWertpapierID = reader.GetOrdinal(CFieldWertpapierID);
			CFieldIdxDict.Add(CFieldWertpapierID, IdxWertpapierID);

			IdxWertpapierOrderID = reader.GetOrdinal(CFieldWertpapierOrderID);
			CFieldIdxDict.Add(CFieldWertpapierOrderID, IdxWertpapierOrderID);

			IdxFinanzplanID = reader.GetOrdinal(CFieldFinanzplanID);
			CFieldIdxDict.Add(CFieldFinanzplanID, IdxFinanzplanID);

			IdxTerminID = reader.GetOrdinal(CFieldTerminID);
			CFieldIdxDict.Add(CFieldTerminID, IdxTerminID);

			IdxVertragFKID = reader.GetOrdinal(CFieldVertragFKID);
			CFieldIdxDict.Add(CFieldVertragFKID, IdxVertragFKID);

			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			// Makes sure the ordinals exist before any column is read.
			if(CFieldIdxDict == null)
				InitFieldIdxDict(reader);

			// SetValue writes straight into the backing fields by reference. Loading therefore
			// bypasses BeginEdit, change notifications and the clearing of cached parents.
			var preader = new PocoDataReader(reader);

			preader.SetValue(ref _vertragZuordnungID, IdxVertragZuordnungID);
			preader.SetValue(ref _vertragID, IdxVertragID);
			preader.SetValue(ref _adresseID, IdxAdresseID);
			preader.SetValue(ref _kontoID, IdxKontoID);
			preader.SetValue(ref _verbraucherID, IdxVerbraucherID);
			preader.SetValue(ref _fahrzeugID, IdxFahrzeugID);
			preader.SetValue(ref _wertpapierID, IdxWertpapierID);
			preader.SetValue(ref _wertpapierOrderID, IdxWertpapierOrderID);
			preader.SetValue(ref _finanzplanID, IdxFinanzplanID);
			preader.SetValue(ref _terminID, IdxTerminID);
			preader.SetValue(ref _vertragFKID, IdxVertragFKID);
			preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		public virtual Vertrag Vertrag
		{
			get
			{
				// The getter reloads only when no setter holds the lock, a UnitOfWork is present,
				// and the cached parent is missing or has another id. A null id is compared as 0.
				// For example, with VertragID 5 and a cached Vertrag with id 3, it fetches
				// GetById(5). Without a UnitOfWork, the cached or preloaded value is returned
				// unchanged.
				if(!lockVertrag && UnitOfWork != null && !(_vertrag != null && _vertrag.VertragID == ((VertragID.HasValue)?VertragID.Value:0)))
				{
					if(VertragID == null)
					{
						_vertrag = null;
					}
					else
					{
						var id = VertragID.GetValueOrDefault();
						_vertrag = GetRepository<Vertrag>().GetById(id);
					}
				}
				return _vertrag;
			}
			set
			{
				// The comparison uses the getter, which may load the current parent first. oldVal
				// is captured before the field changes so FixupVertrag can remove this entry from
				// the old parent. While lockVertrag is set, getter calls inside the fixup return
				// the new value instead of reloading by the old id.
				if(Vertrag != value)
				{
					var oldVal = Vertrag;
					try
					{
						lockVertrag = true;
						BeginEdit<VertragZuordnung>("");
						_vertrag = value;
						FixupVertrag(oldVal);
						OnPropertyChanged(null, "Vertrag");
					}
					finally
					{
						lockVertrag = false;
					}
				}
			}
		}

		/// <summary>
		/// Writes the cache directly, with no BeginEdit, fixup or notification. The getter still
		/// replaces the value later if its id differs from VertragID and a UnitOfWork is present.
		/// </summary>
		public Vertrag PreloadVertrag
		{
			set { _vertrag = value; }
			get { return _vertrag; }
		}
		
		public virtual Adresse Adresse
		{
			get
			{
				if(!lockAdresse && UnitOfWork != null && !(_adresse != null && _adresse.AdresseID == ((AdresseID.HasValue)?AdresseID.Value:0)))
				{
					if(AdresseID == null)
					{
						_adresse = null;
					}
					else
					{
						var id = AdresseID.GetValueOrDefault();
						_adresse = GetRepository<Adresse>().GetById(id);
					}
				}
				return _adresse;
			}
			set
			{
				if(Adresse != value)
				{
					var oldVal = Adresse;
					try
					{
						lockAdresse = true;
						BeginEdit<VertragZuordnung>("");
						_adresse = value;
						FixupAdresse(oldVal);
						OnPropertyChanged(null, "Adresse");
					}
					finally
					{
						lockAdresse = false;
					}
				}
			}
		}

		public Adresse PreloadAdresse
		{
			set { _adresse = value; }
			get { return _adresse; }
		}
		
		public virtual FPlanMaster FPlanMaster
		{
			get
			{
				if(!lockFPlanMaster && UnitOfWork != null && !(_fPlanMaster != null && _fPlanMaster.FPlanMasterID == ((FinanzplanID.HasValue)?FinanzplanID.Value:0)))
				{
					if(FinanzplanID == null)
					{
						_fPlanMaster = null;
					}
					else
					{
						var id = FinanzplanID.GetValueOrDefault();
						_fPlanMaster = GetRepository<FPlanMaster>().GetById(id);
					}
				}
				return _fPlanMaster;
			}
			set
			{
				if(FPlanMaster != value)
				{
					var oldVal = FPlanMaster;
					try
					{
						lockFPlanMaster = true;
						BeginEdit<VertragZuordnung>("");
						_fPlanMaster = value;
						FixupFPlanMaster(oldVal);
						OnPropertyChanged(null, "FPlanMaster");
					}
					finally
					{
						lockFPlanMaster = false;
					}
				}
			}
		}

		public FPlanMaster PreloadFPlanMaster
		{
			set { _fPlanMaster = value; }
			get { return _fPlanMaster; }
		}
		
		public virtual Konto Konto
		{
			get
			{
				if(!lockKonto && UnitOfWork != null && !(_konto != null && _konto.KontoID == ((KontoID.HasValue)?KontoID.Value:0)))
				{
					if(KontoID == null)
					{
						_konto = null;
					}
					else
					{
						var id = KontoID.GetValueOrDefault();
						_konto = GetRepository<Konto>().GetById(id);
					}
				}
				return _konto;
			}
			set
			{
				if(Konto != value)
				{
					var oldVal = Konto;
					try
					{
						lockKonto = true;
						BeginEdit<VertragZuordnung>("");
						_konto = value;
						FixupKonto(oldVal);
						OnPropertyChanged(null, "Konto");
					}
					finally
					{
						lockKonto = false;
					}
				}
			}
		}

		public Konto PreloadKonto
		{
			set { _konto = value; }
			get { return _konto; }
		}
		
		public virtual Termin Termin
		{
			get
			{
				if(!lockTermin && UnitOfWork != null && !(_termin != null && _termin.TerminID == ((TerminID.HasValue)?TerminID.Value:0)))
				{
					if(TerminID == null)
					{
						_termin = null;
					}
					else
					{
						var id = TerminID.GetValueOrDefault();
						_termin = GetRepository<Termin>().GetById(id);
					}
				}
				return _termin;
			}
			set
			{
				if(Termin != value)
				{
					var oldVal = Termin;
					try
					{
						lockTermin = true;
						BeginEdit<VertragZuordnung>("");
						_termin = value;
						FixupTermin(oldVal);
						OnPropertyChanged(null, "Termin");
					}
					finally
					{
						lockTermin = false;
					}
				}
			}
		}

		public Termin PreloadTermin
		{
			set { _termin = value; }
			get { return _termin; }
		}
		
		public virtual Wertpapier Wertpapier
		{
			get
			{
				if(!lockWertpapier && UnitOfWork != null && !(_wertpapier != null && _wertpapier.WertpapierID == ((WertpapierID.HasValue)?WertpapierID.Value:0)))
				{
					if(WertpapierID == null)
					{
						_wertpapier = null;
					}
					else
					{
						var id = WertpapierID.GetValueOrDefault();
						_wertpapier = GetRepository<Wertpapier>().GetById(id);
					}
				}
				return _wertpapier;
			}
			set
			{
				if(Wertpapier != value)
				{
					var oldVal = Wertpapier;
					try
					{
						lockWertpapier = true;
						BeginEdit<VertragZuordnung>("");
						_wertpapier = value;
						FixupWertpapier(oldVal);
						OnPropertyChanged(null, "Wertpapier");
					}
					finally
					{
						lockWertpapier = false;
					}
				}
			}
		}

		public Wertpapier PreloadWertpapier
		{
			set { _wertpapier = value; }
			get { return _wertpapier; }
		}
		
		public virtual VdSwhZaehler VdSwhZaehler
		{
			get
			{
				if(!lockVdSwhZaehler && UnitOfWork != null && !(_vdSwhZaehler != null && _vdSwhZaehler.ZaehlerId == ((VerbraucherID.HasValue)?VerbraucherID.Value:0)))
				{
					if(VerbraucherID == null)
					{
						_vdSwhZaehler = null;
					}
					else
					{
						var id = VerbraucherID.GetValueOrDefault();
						_vdSwhZaehler = GetRepository<VdSwhZaehler>().GetById(id);
					}
				}
				return _vdSwhZaehler;
			}
			set
			{
				if(VdSwhZaehler != value)
				{
					var oldVal = VdSwhZaehler;
					try
					{
						lockVdSwhZaehler = true;
						BeginEdit<VertragZuordnung>("");
						_vdSwhZaehler = value;
						FixupVdSwhZaehler(oldVal);
						OnPropertyChanged(null, "VdSwhZaehler");
					}
					finally
					{
						lockVdSwhZaehler = false;
					}
				}
			}
		}

		public VdSwhZaehler PreloadVdSwhZaehler
		{
			set { _vdSwhZaehler = value; }
			get { return _vdSwhZaehler; }
		}
		
		public virtual VDAutoTyp VDAutoTyp
		{
			get
			{
				if(!lockVDAutoTyp && UnitOfWork != null && !(_vDAutoTyp != null && _vDAutoTyp.VDAutoTypID == ((FahrzeugID.HasValue)?FahrzeugID.Value:0)))
				{
					if(FahrzeugID == null)
					{
						_vDAutoTyp = null;
					}
					else
					{
						var id = FahrzeugID.GetValueOrDefault();
						_vDAutoTyp = GetRepository<VDAutoTyp>().GetById(id);
					}
				}
				return _vDAutoTyp;
			}
			set
			{
				if(VDAutoTyp != value)
				{
					var oldVal = VDAutoTyp;
					try
					{
						lockVDAutoTyp = true;
						BeginEdit<VertragZuordnung>("");
						_vDAutoTyp = value;
						FixupVDAutoTyp(oldVal);
						OnPropertyChanged(null, "VDAutoTyp");
					}
					finally
					{
						lockVDAutoTyp = false;
					}
				}
			}
		}

		public VDAutoTyp PreloadVDAutoTyp
		{
			set { _vDAutoTyp = value; }
			get { return _vDAutoTyp; }
		}
		
		public virtual DepotOrder DepotOrder
		{
			get
			{
				if(!lockDepotOrder && UnitOfWork != null && !(_depotOrder != null && _depotOrder.DepotOrderID == ((WertpapierOrderID.HasValue)?WertpapierOrderID.Value:0)))
				{
					if(WertpapierOrderID == null)
					{
						_depotOrder = null;
					}
					else
					{
						var id = WertpapierOrderID.GetValueOrDefault();
						_depotOrder = GetRepository<DepotOrder>().GetById(id);
					}
				}
				return _depotOrder;
			}
			set
			{
				if(DepotOrder != value)
				{
					var oldVal = DepotOrder;
					try
					{
						lockDepotOrder = true;
						BeginEdit<VertragZuordnung>("");
						_depotOrder = value;
						FixupDepotOrder(oldVal);
						OnPropertyChanged(null, "DepotOrder");
					}
					finally
					{
						lockDepotOrder = false;
					}
				}
			}
		}

		public DepotOrder PreloadDepotOrder
		{
			set { _depotOrder = value; }
			get { return _depotOrder; }
		}
		
		public virtual Vertrag VertragVerknuepfung
		{
			get
			{
				if(!lockVertragVerknuepfung && UnitOfWork != null && !(_vertragVerknuepfung != null && _vertragVerknuepfung.VertragID == ((VertragFKID.HasValue)?VertragFKID.Value:0)))
				{
					if(VertragFKID == null)
					{
						_vertragVerknuepfung = null;
					}
					else
					{
						var id = VertragFKID.GetValueOrDefault();
						_vertragVerknuepfung = GetRepository<Vertrag>().GetById(id);
					}
				}
				return _vertragVerknuepfung;
			}
			set
			{
				if(VertragVerknuepfung != value)
				{
					var oldVal = VertragVerknuepfung;
					try
					{
						lockVertragVerknuepfung = true;
						BeginEdit<VertragZuordnung>("");
						_vertragVerknuepfung = value;
						FixupVertragVerknuepfung(oldVal);
						OnPropertyChanged(null, "VertragVerknuepfung");
					}
					finally
					{
						lockVertragVerknuepfung = false;
					}
				}
			}
		}

		public Vertrag PreloadVertragVerknuepfung
		{
			set { _vertragVerknuepfung = value; }
			get { return _vertragVerknuepfung; }
		}
		
		/// <summary>
		/// Set only while the Vertrag setter runs, so the getter does not reload during the fixup.
		/// </summary>
		bool lockVertrag;
		Vertrag _vertrag;
		
		/// <summary>
		/// Three steps: remove this entry from the previous parent's set if that set has been
		/// created, add it to the new parent's set, then copy the parent's id into VertragID.
		/// Assigning VertragID re-enters its setter. That setter finds the ids equal and keeps the
		/// new parent. With a null parent, VertragID is set to null unless the call came from the
		/// VertragID setter itself.
		/// </summary>
		protected void FixupVertrag(Vertrag previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(Vertrag != null)
			{
				Vertrag.VertragZuordnungSet.Add(this);
				
				if(VertragID != Vertrag.VertragID)
					VertragID = Vertrag.VertragID;
			}
			else if(!_settingFK)
				VertragID = null;
		}

		bool lockAdresse;
		Adresse _adresse;
		
		protected void FixupAdresse(Adresse previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(Adresse != null)
			{
				Adresse.VertragZuordnungSet.Add(this);
				
				if(AdresseID != Adresse.AdresseID)
					AdresseID = Adresse.AdresseID;
			}
			else if(!_settingFK)
				AdresseID = null;
		}

		bool lockFPlanMaster;
		FPlanMaster _fPlanMaster;
		
		/// <summary>
		/// Same pattern as FixupVertrag, but this parent keeps its entries in a collection named
		/// VertragZuordnungs.
		/// </summary>
		protected void FixupFPlanMaster(FPlanMaster previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungsNotNull == true)
				previousValue.VertragZuordnungs.Remove(this);
			
			if(FPlanMaster != null)
			{
				FPlanMaster.VertragZuordnungs.Add(this);
				
				if(FinanzplanID != FPlanMaster.FPlanMasterID)
					FinanzplanID = FPlanMaster.FPlanMasterID;
			}
			else if(!_settingFK)
				FinanzplanID = null;
		}

		bool lockKonto;
		Konto _konto;
		
		protected void FixupKonto(Konto previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(Konto != null)
			{
				Konto.VertragZuordnungSet.Add(this);
				
				if(KontoID != Konto.KontoID)
					KontoID = Konto.KontoID;
			}
			else if(!_settingFK)
				KontoID = null;
		}

		bool lockTermin;
		Termin _termin;
		
		protected void FixupTermin(Termin previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(Termin != null)
			{
				Termin.VertragZuordnungSet.Add(this);
				
				if(TerminID != Termin.TerminID)
					TerminID = Termin.TerminID;
			}
			else if(!_settingFK)
				TerminID = null;
		}

		bool lockWertpapier;
		Wertpapier _wertpapier;
		
		/// <summary>
		/// Like FixupFPlanMaster, this one uses the VertragZuordnungs collection name.
		/// </summary>
		protected void FixupWertpapier(Wertpapier previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungsNotNull == true)
				previousValue.VertragZuordnungs.Remove(this);
			
			if(Wertpapier != null)
			{
				Wertpapier.VertragZuordnungs.Add(this);
				
				if(WertpapierID != Wertpapier.WertpapierID)
					WertpapierID = Wertpapier.WertpapierID;
			}
			else if(!_settingFK)
				WertpapierID = null;
		}

		bool lockVdSwhZaehler;
		VdSwhZaehler _vdSwhZaehler;
		
		protected void FixupVdSwhZaehler(VdSwhZaehler previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(VdSwhZaehler != null)
			{
				VdSwhZaehler.VertragZuordnungSet.Add(this);
				
				if(VerbraucherID != VdSwhZaehler.ZaehlerId)
					VerbraucherID = VdSwhZaehler.ZaehlerId;
			}
			else if(!_settingFK)
				VerbraucherID = null;
		}

		bool lockVDAutoTyp;
		VDAutoTyp _vDAutoTyp;
		
		protected void FixupVDAutoTyp(VDAutoTyp previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(VDAutoTyp != null)
			{
				VDAutoTyp.VertragZuordnungSet.Add(this);
				
				if(FahrzeugID != VDAutoTyp.VDAutoTypID)
					FahrzeugID = VDAutoTyp.VDAutoTypID;
			}
			else if(!_settingFK)
				FahrzeugID = null;
		}

		bool lockDepotOrder;
		DepotOrder _depotOrder;
		
		protected void FixupDepotOrder(DepotOrder previousValue)
		{
			if(previousValue != null && previousValue.VertragZuordnungSetNotNull == true)
				previousValue.VertragZuordnungSet.Remove(this);
			
			if(DepotOrder != null)
			{
				DepotOrder.VertragZuordnungSet.Add(this);
				
				if(WertpapierOrderID != DepotOrder.DepotOrderID)
					WertpapierOrderID = DepotOrder.DepotOrderID;
			}
			else if(!_settingFK)
				WertpapierOrderID = null;
		}

		bool lockVertragVerknuepfung;
		Vertrag _vertragVerknuepfung;
		/// <summary>
		/// One flag shared by all ten foreign-key setters. It is true only inside a setter's try
		/// block.
		/// </summary>
		bool _settingFK;
		
		/// <summary>
		/// Only VertragFKID is synchronised here. No collection on the linked Vertrag is touched,
		/// so that link is one-way.
		/// </summary>
		protected void FixupVertragVerknuepfung(Vertrag previousValue)
		{
			if(VertragVerknuepfung != null)
			{
				if(VertragFKID != VertragVerknuepfung.VertragID)
					VertragFKID = VertragVerknuepfung.VertragID;
			}
			else if(!_settingFK)
				VertragFKID = null;
		}

		public override void AddToRepository()
		{
			// Does nothing when there is no UnitOfWork or the repository lookup returns null.
			if(UnitOfWork != null)
			{
				var repo = GetRepository<VertragZuordnung>();
				if(repo != null)
					repo.Add(this);
			}
		}

		public override void UpdateNavPropsOnDelete()
		{
			// Setting each parent to null runs its fixup. This removes the entry from the parent's
			// collection and nulls the matching id, because _settingFK is false here. Each setter
			// first reads the getter, which may load a parent that is not yet cached, so that
			// parent's collection is updated too.
			base.UpdateNavPropsOnDelete();

			Vertrag = null;
			
			Adresse = null;
			
			FPlanMaster = null;
			
			Konto = null;
			
			Termin = null;
			
			Wertpapier = null;
			
			VdSwhZaehler = null;
			
			VDAutoTyp = null;
			
			DepotOrder = null;
			
			VertragVerknuepfung = null;
		}

        /// <summary>
        /// Only Parents and All return entries. Any other type returns an empty list.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets = true)
        {
            // Entries follow a fixed order, one for each non-null id. Entity comes from the
            // navigation getter and may trigger a repository load; it can be null when no
            // UnitOfWork is present and nothing is cached.
            var res = new List<ILinkedEntity>();

            if(type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if(VertragID != null)
                {
                    res.Add(new LinkedEntity { Entity = Vertrag, IsSet = false, Name = "Vertrag", Id = VertragID, IdName = CFieldVertragID });
                }
                if(AdresseID != null)
                {
                    res.Add(new LinkedEntity { Entity = Adresse, IsSet = false, Name = "Adresse", Id = AdresseID, IdName = CFieldAdresseID });
                }
                if(FinanzplanID != null)
                {
                    res.Add(new LinkedEntity { Entity = FPlanMaster, IsSet = false, Name = "FPlanMaster", Id = FinanzplanID, IdName = CFieldFinanzplanID });
                }
                if(KontoID != null)
                {
                    res.Add(new LinkedEntity { Entity = Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID });
                }
                if(TerminID != null)
                {
                    res.Add(new LinkedEntity { Entity = Termin, IsSet = false, Name = "Termin", Id = TerminID, IdName = CFieldTerminID });
                }
                if(WertpapierID != null)
                {
                    res.Add(new LinkedEntity { Entity = Wertpapier, IsSet = false, Name = "Wertpapier", Id = WertpapierID, IdName = CFieldWertpapierID });
                }
                if(VerbraucherID != null)
                {
                    res.Add(new LinkedEntity { Entity = VdSwhZaehler, IsSet = false, Name = "VdSwhZaehler", Id = VerbraucherID, IdName = CFieldVerbraucherID });
                }
                if(FahrzeugID != null)
                {
                    res.Add(new LinkedEntity { Entity = VDAutoTyp, IsSet = false, Name = "VDAutoTyp", Id = FahrzeugID, IdName = CFieldFahrzeugID });
                }
                if(WertpapierOrderID != null)
                {
                    res.Add(new LinkedEntity { Entity = DepotOrder, IsSet = false, Name = "DepotOrder", Id = WertpapierOrderID, IdName = CFieldWertpapierOrderID });
                }
                if(VertragFKID != null)
                {
                    res.Add(new LinkedEntity { Entity = VertragVerknuepfung, IsSet = false, Name = "VertragVerknuepfung", Id = VertragFKID, IdName = CFieldVertragFKID });
                }
            }

            // For any type other than Parents or All, this list is empty.
            return res;
        }
	}
}
