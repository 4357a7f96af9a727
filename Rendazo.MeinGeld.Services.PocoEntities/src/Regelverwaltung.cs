/*
 * Holds one rule record whose fields mirror database columns, with change tracking, a
 * column-ordinal cache and a lazily loaded list of linked DokumentZuordnung rows. Every mapped
 * setter returns early when the value is unchanged, and otherwise calls BeginEdit before storing
 * and OnPropertyChanged after. Rows are read by InternalLoadDataFromReader, which builds a static
 * column-ordinal map on first use and then writes straight into the backing fields. The
 * SSMA_TimeStamp bytes supply the row version. Children are fetched on first access of
 * DokumentZuordnungs or in bulk by the static preloader, and a collection-changed handler keeps
 * each child's back reference pointing at this rule.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class Regelverwaltung : RegelverwaltungBase, IRegelverwaltungPlain
	{
		private bool _isEnable;
		private int _regelverwaltungID;
		private string _bezeichnung;
		private string _kontenliste;
		private DateTime? _zuletztAngewendet;
		private bool? _aktiv;
		private bool? _nurBeiUmsatzabfrage;
		private int? _regelIndex;
		private bool? _nurWennKeineAndere;
		private bool? _systemregel;
		private bool? _keineWeiteren;
		private bool? _vorgemerkteAusschliessen;
		private string _ausnahmen;
		private short? _regelart;
		/// <summary>
		/// Raw timestamp bytes; GetRowVersion and SetRowVersion convert them to and from a ulong
		/// row version.
		/// </summary>
		private byte[] _sSMA_TimeStamp;
		private byte[] _data;
		/// <summary>
		/// Null means the child collection has not been built yet; the lazy getter,
		/// RestorePocoState and ResetDokumentZuordnungs rely on that.
		/// </summary>
		private FixupCollection<DokumentZuordnung> _dokumentZuordnungs;

		/// <summary>
		/// Not a mapped column: it is absent from CopyTo, the ordinal map and the reader load, and
		/// its setter raises a change notification without calling BeginEdit.
		/// </summary>
		public bool IsEnable { 
			get { return _isEnable; }
			set
			{
				if (value != _isEnable)
				{
					_isEnable = value;
					OnPropertyChanged(null, "IsEnable");
				}
			}
		}

		/// <summary>
		/// Reads the field rather than the property, so asking never triggers ID assignment; a
		/// loaded entity always counts as having an ID, a new one only once it holds an ID above
		/// zero.
		/// </summary>
		public override bool HasId()
		{
			return !IsNew || _regelverwaltungID > 0;
		}

		public override int GetId()
		{
			return RegelverwaltungID;
		}

		public virtual int RegelverwaltungID
		{
			get
			{
				// A new entity without a positive ID draws one from GetNextId on its first read,
				// so merely reading this property changes state, with no BeginEdit or
				// notification.
				if (_regelverwaltungID <= 0 && IsNew)
				{
					_regelverwaltungID = GetNextId(_regelverwaltungID);
				}

				return _regelverwaltungID;
			}
			set
			{
				if (_regelverwaltungID != value)
				{
					BeginEdit<Regelverwaltung>(CFieldRegelverwaltungID);
					_regelverwaltungID = value;
					OnPropertyChanged(null, CFieldRegelverwaltungID);
				}
			}
		}

		public virtual string Bezeichnung
		{
			get { return _bezeichnung; }
			set
			{
				if (_bezeichnung != value)
				{
					BeginEdit<Regelverwaltung>(CFieldBezeichnung);
					// The value is passed by ref, so CheckStringLength may change it before it is
					// stored; the limit is 255.
					CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
					_bezeichnung = value;
					OnPropertyChanged(null, CFieldBezeichnung);
				}
			}
		}
		/// <summary>
		/// The constant and the instance property both state 255 and must be changed together.
		/// </summary>
		public const int CBezeichnungMaxLength = 255;
		public int BezeichnungMaxLength { get { return 255;} }
		public bool SetBezeichnungSafe(string newContent)
		{
			return SetBezeichnungSafe(newContent, false);
		}

		/// <summary>
		/// Shortens the input to 255 characters with CutStringToLength and returns whether it was
		/// cut. With exceptOnCut set, a cut input throws before assignment, so the property keeps
		/// its old value; a 300-character string then throws, while without the flag it is stored
		/// shortened and true is returned.
		/// </summary>
		public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
		{
			bool isCut;
			var contentValid = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out isCut);
			if (isCut && exceptOnCut)
			{
				throw new StringPropertyToLongException
				{
					PropertyName = CFieldBezeichnung,
					MaxLength = CBezeichnungMaxLength
				};
			}
			Bezeichnung = contentValid;
			return isCut;
		}
		public virtual string Kontenliste
		{
			get { return _kontenliste; }
			set
			{
				if (_kontenliste != value)
				{
					BeginEdit<Regelverwaltung>(CFieldKontenliste);
					CheckStringLength(KontenlisteMaxLength, ref value, CFieldKontenliste);
					_kontenliste = value;
					OnPropertyChanged(null, CFieldKontenliste);
				}
			}
		}
		public const int CKontenlisteMaxLength = 255;
		public int KontenlisteMaxLength { get { return 255;} }
		public bool SetKontenlisteSafe(string newContent)
		{
			return SetKontenlisteSafe(newContent, false);
		}

		/// <summary>
		/// Same cut-or-throw scheme as SetBezeichnungSafe, with the 255 limit of Kontenliste.
		/// </summary>
		public bool SetKontenlisteSafe(string newContent, bool exceptOnCut)
		{
			bool isCut;
			var contentValid = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CKontenlisteMaxLength, out isCut);
			if (isCut && exceptOnCut)
			{
				throw new StringPropertyToLongException
				{
					PropertyName = CFieldKontenliste,
					MaxLength = CKontenlisteMaxLength
				};
			}
			Kontenliste = contentValid;
			return isCut;
		}
		public virtual DateTime? ZuletztAngewendet
		{
			get { return _zuletztAngewendet; }
			set
			{
				// A stored DateTime.MinValue always enters the branch, even when the same value is
				// assigned again, so it is replaced by a clamped value. The unchanged check runs
				// before clamping, so a value that clamps to the current one still raises
				// BeginEdit and a notification.
				if (_zuletztAngewendet == DateTime.MinValue || _zuletztAngewendet != value)
				{
					BeginEdit<Regelverwaltung>(CFieldZuletztAngewendet);
					// Null is stored as is; any other value is pulled into the MinPocoDate to
					// MaxPocoDate range.
					if(value != null)
					{
						if (value < MinPocoDate)
						  value = MinPocoDate;
						if (value > MaxPocoDate)
						  value = MaxPocoDate;
					}
					_zuletztAngewendet = value;
					OnPropertyChanged(null, CFieldZuletztAngewendet);
				}
			}
		}
		public virtual bool? Aktiv
		{
			get { return _aktiv; }
			set
			{
				if (_aktiv != value)
				{
					BeginEdit<Regelverwaltung>(CFieldAktiv);
					_aktiv = value;
					OnPropertyChanged(null, CFieldAktiv);
				}
			}
		}
		public virtual bool? NurBeiUmsatzabfrage
		{
			get { return _nurBeiUmsatzabfrage; }
			set
			{
				if (_nurBeiUmsatzabfrage != value)
				{
					BeginEdit<Regelverwaltung>(CFieldNurBeiUmsatzabfrage);
					_nurBeiUmsatzabfrage = value;
					OnPropertyChanged(null, CFieldNurBeiUmsatzabfrage);
				}
			}
		}
		public virtual int? RegelIndex
		{
			get { return _regelIndex; }
			set
			{
				if (_regelIndex != value)
				{
					BeginEdit<Regelverwaltung>(CFieldRegelIndex);
					_regelIndex = value;
					OnPropertyChanged(null, CFieldRegelIndex);
				}
			}
		}
		public virtual bool? NurWennKeineAndere
		{
			get { return _nurWennKeineAndere; }
			set
			{
				if (_nurWennKeineAndere != value)
				{
					BeginEdit<Regelverwaltung>(CFieldNurWennKeineAndere);
					_nurWennKeineAndere = value;
					OnPropertyChanged(null, CFieldNurWennKeineAndere);
				}
			}
		}
		public virtual bool? Systemregel
		{
			get { return _systemregel; }
			set
			{
				if (_systemregel != value)
				{
					BeginEdit<Regelverwaltung>(CFieldSystemregel);
					_systemregel = value;
					OnPropertyChanged(null, CFieldSystemregel);
				}
			}
		}
		public virtual bool? KeineWeiteren
		{
			get { return _keineWeiteren; }
			set
			{
				if (_keineWeiteren != value)
				{
					BeginEdit<Regelverwaltung>(CFieldKeineWeiteren);
					_keineWeiteren = value;
					OnPropertyChanged(null, CFieldKeineWeiteren);
				}
			}
		}
		public virtual bool? VorgemerkteAusschliessen
		{
			get { return _vorgemerkteAusschliessen; }
			set
			{
				if (_vorgemerkteAusschliessen != value)
				{
					BeginEdit<Regelverwaltung>(CFieldVorgemerkteAusschliessen);
					_vorgemerkteAusschliessen = value;
					OnPropertyChanged(null, CFieldVorgemerkteAusschliessen);
				}
			}
		}
		public virtual string Ausnahmen
		{
			get { return _ausnahmen; }
			set
			{
				if (_ausnahmen != value)
				{
					BeginEdit<Regelverwaltung>(CFieldAusnahmen);
					_ausnahmen = value;
					OnPropertyChanged(null, CFieldAusnahmen);
				}
			}
		}
		public bool SetAusnahmenSafe(string newContent)
		{
			return SetAusnahmenSafe(newContent, false);
		}

		/// <summary>
		/// Ausnahmen has no length limit, so the value is assigned unchanged and false is returned
		/// whatever exceptOnCut says.
		/// </summary>
		public bool SetAusnahmenSafe(string newContent, bool exceptOnCut)
		{
			bool isCut = false;
			Ausnahmen = newContent;
			return isCut;
		}
		public virtual short? Regelart
		{
			get { return _regelart; }
			set
			{
				if (_regelart != value)
				{
					BeginEdit<Regelverwaltung>(CFieldRegelart);
					_regelart = value;
					OnPropertyChanged(null, CFieldRegelart);
				}
			}
		}
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set
			{
				// Structural comparison checks byte contents, so assigning a new array with the
				// same bytes marks no edit; the array reference is stored, not copied.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<Regelverwaltung>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		public virtual byte[] Data
		{
			get { return _data; }
			set
			{
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_data, value))
				{
					BeginEdit<Regelverwaltung>(CFieldData);
					_data = value;
					OnPropertyChanged(null, CFieldData);
				}
			}
		}
		/// <summary>
		/// These names serve both as edit-tracking keys and as the column names looked up with
		/// GetOrdinal, so they must match the database columns exactly.
		/// </summary>
		public const string CFieldRegelverwaltungID = "RegelverwaltungID";

		public const string CFieldBezeichnung = "Bezeichnung";

		public const string CFieldKontenliste = "Kontenliste";

		public const string CFieldZuletztAngewendet = "ZuletztAngewendet";

		public const string CFieldAktiv = "Aktiv";

		public const string CFieldNurBeiUmsatzabfrage = "NurBeiUmsatzabfrage";

		public const string CFieldRegelIndex = "RegelIndex";

		public const string CFieldNurWennKeineAndere = "NurWennKeineAndere";

		public const string CFieldSystemregel = "Systemregel";

		public const string CFieldKeineWeiteren = "KeineWeiteren";

		public const string CFieldVorgemerkteAusschliessen = "VorgemerkteAusschliessen";

		public const string CFieldAusnahmen = "Ausnahmen";

		public const string CFieldRegelart = "Regelart";

		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		public const string CFieldData = "Data";

		protected override PocoBase CreatePoco()
		{
			return new Regelverwaltung();
		}

		/// <summary>
		/// After the base restore, the cached child collection is dropped so the next access
		/// reloads it.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();
			_dokumentZuordnungs = null;
		}

		protected override ulong GetRowVersion()
		{
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		/// <summary>
		/// Goes through the SSMA_TimeStamp property, so a changed version triggers BeginEdit and a
		/// notification.
		/// </summary>
		protected override void SetRowVersion(ulong rowVersion)
		{
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}


		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}

		/// <summary>
		/// Copies the backing fields directly, so the target sees no BeginEdit or notifications;
		/// byte arrays are shared by reference, and IsEnable and the child collection are not
		/// copied. A null or other-typed destination throws InvalidCastException.
		/// </summary>
		public override void CopyTo(IPocoBase destination) 
		{

			var target = destination as Regelverwaltung;
			if (destination as Regelverwaltung == null) throw new InvalidCastException();

			target._regelverwaltungID = _regelverwaltungID;
			target._bezeichnung = _bezeichnung;
			target._kontenliste = _kontenliste;
			target._zuletztAngewendet = _zuletztAngewendet;
			target._aktiv = _aktiv;
			target._nurBeiUmsatzabfrage = _nurBeiUmsatzabfrage;
			target._regelIndex = _regelIndex;
			target._nurWennKeineAndere = _nurWennKeineAndere;
			target._systemregel = _systemregel;
			target._keineWeiteren = _keineWeiteren;
			target._vorgemerkteAusschliessen = _vorgemerkteAusschliessen;
			target._ausnahmen = _ausnahmen;
			target._regelart = _regelart;
			target._sSMA_TimeStamp = _sSMA_TimeStamp;
			target._data = _data;
		}
		#region FieldIdx Properties

		/// <summary>
		/// Static ordinals shared by all instances, filled once by InitFieldIdxDict from the first
		/// reader seen.
		/// </summary>
		public static int IdxRegelverwaltungID { get; private set;}

		public static int IdxBezeichnung { get; private set;}

		public static int IdxKontenliste { get; private set;}

		public static int IdxZuletztAngewendet { get; private set;}

		public static int IdxAktiv { get; private set;}

		public static int IdxNurBeiUmsatzabfrage { get; private set;}

		public static int IdxRegelIndex { get; private set;}

		public static int IdxNurWennKeineAndere { get; private set;}

		public static int IdxSystemregel { get; private set;}

		public static int IdxKeineWeiteren { get; private set;}

		public static int IdxVorgemerkteAusschliessen { get; private set;}

		public static int IdxAusnahmen { get; private set;}

		public static int IdxRegelart { get; private set;}

		public static int IdxSSMA_TimeStamp { get; private set;}

		public static int IdxData { get; private set;}

		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		/// <summary>
		/// Builds the column map only once per class: later calls return at once, so every later
		/// reader must have the same column order as the first. A cleanup entry is registered that
		/// clears the map, forcing a rebuild on the next load. A missing column makes GetOrdinal
		/// throw.
		/// </summary>
		protected override void InitFieldIdxDict(DbDataReader reader) 
		{
		
			if (CFieldIdxDict != null)
				return;
			if (reader == null) throw new ArgumentNullException("reader");
			CleanupList.Add(new PocoClassCleanup(() => {CFieldIdxDict = null; })); 
			CFieldIdxDict = new Dictionary<string, int>();

			IdxRegelverwaltungID = reader.GetOrdinal(CFieldRegelverwaltungID);
			CFieldIdxDict.Add(CFieldRegelverwaltungID, IdxRegelverwaltungID);

			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
			CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);

			IdxKontenliste = reader.GetOrdinal(CFieldKontenliste);
			CFieldIdxDict.Add(CFieldKontenliste, IdxKontenliste);

			IdxZuletztAngewendet = reader.GetOrdinal(CFieldZuletztAngewendet);
			CFieldIdxDict.Add(CFieldZuletztAngewendet, IdxZuletztAngewendet);

			IdxAktiv = reader.GetOrdinal(CFieldAktiv);
			CFieldIdxDict.Add(CFieldAktiv, IdxAktiv);

			IdxNurBeiUmsatzabfrage = reader.GetOrdinal(CFieldNurBeiUmsatzabfrage);
			CFieldIdxDict.Add(CFieldNurBeiUmsatzabfrage, IdxNurBeiUmsatzabfrage);

			IdxRegelIndex = reader.GetOrdinal(CFieldRegelIndex);
			CFieldIdxDict.Add(CFieldRegelIndex, IdxRegelIndex);

			IdxNurWennKeineAndere = reader.GetOrdinal(CFieldNurWennKeineAndere);
			CFieldIdxDict.Add(CFieldNurWennKeineAndere, IdxNurWennKeineAndere);

			IdxSystemregel = reader.GetOrdinal(CFieldSystemregel);
			CFieldIdxDict.Add(CFieldSystemregel, IdxSystemregel);

			IdxKeineWeiteren = reader.GetOrdinal(CFieldKeineWeiteren);
			CFieldIdxDict.Add(CFieldKeineWeiteren, IdxKeineWeiteren);

			IdxVorgemerkteAusschliessen = reader.GetOrdinal(CFieldVorgemerkteAusschliessen);
			CFieldIdxDict.Add(CFieldVorgemerkteAusschliessen, IdxVorgemerkteAusschliessen);

			IdxAusnahmen = reader.GetOrdinal(CFieldAusnahmen);
			CFieldIdxDict.Add(CFieldAusnahmen, IdxAusnahmen);

			IdxRegelart = reader.GetOrdinal(CFieldRegelart);
			CFieldIdxDict.Add(CFieldRegelart, IdxRegelart);

			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);

			IdxData = reader.GetOrdinal(CFieldData);
			CFieldIdxDict.Add(CFieldData, IdxData);
			
		}
		#endregion

		#region Implementation of PocoBase.InternalLoadDataFromReader
		/// <summary>
		/// Values are written by ref into the backing fields, bypassing the setters: no BeginEdit,
		/// no notifications, no date clamping and no length checks.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if (CFieldIdxDict == null)
				InitFieldIdxDict(reader);

			var dataReader = new PocoDataReader(reader);
			dataReader.SetValue(ref _regelverwaltungID, IdxRegelverwaltungID);
			dataReader.SetValue(ref _bezeichnung, IdxBezeichnung);
			dataReader.SetValue(ref _kontenliste, IdxKontenliste);
			dataReader.SetValue(ref _zuletztAngewendet, IdxZuletztAngewendet);
			dataReader.SetValue(ref _aktiv, IdxAktiv);
			dataReader.SetValue(ref _nurBeiUmsatzabfrage, IdxNurBeiUmsatzabfrage);
			dataReader.SetValue(ref _regelIndex, IdxRegelIndex);
			dataReader.SetValue(ref _nurWennKeineAndere, IdxNurWennKeineAndere);
			dataReader.SetValue(ref _systemregel, IdxSystemregel);
			dataReader.SetValue(ref _keineWeiteren, IdxKeineWeiteren);
			dataReader.SetValue(ref _vorgemerkteAusschliessen, IdxVorgemerkteAusschliessen);
			dataReader.SetValue(ref _ausnahmen, IdxAusnahmen);
			dataReader.SetValue(ref _regelart, IdxRegelart);
			dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
			dataReader.SetValue(ref _data, IdxData);
		}
		#endregion

		#region Navigationproperties
		/// <summary>
		/// Dropping the cache makes the next DokumentZuordnungs access query again.
		/// </summary>
		public void ResetDokumentZuordnungs()
		{
			_dokumentZuordnungs = null;
		}
		public bool DokumentZuordnungsNotNull
		{
			get
			{
				return _dokumentZuordnungs != null;
			}
		}

		/// <summary>
		/// On first access builds the child collection. Without a UnitOfWork it stays empty and
		/// nothing is queried; with one, an entity that has an ID loads children by RegelID, and
		/// one without loads unsaved children whose navigation property already points at this
		/// instance. The fixup handler is attached after Load, so it acts on later adds and
		/// removes.
		/// </summary>
		public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungs
		{
			get
			{
				if (_dokumentZuordnungs == null)
				{
					var newCol = new FixupCollection<DokumentZuordnung>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<DokumentZuordnung>();
						if (HasId())
						{
							// The ID is taken into a local so the query compares against one fixed
							// value.
							var id = GetId();
							var liste = rep.Where(item => item.RegelID == id).ToList();
							newCol.Load(liste, true, true, liste.Count);
						}
						else
						{
							// FALLBACK FÜR NEW FIXUP OBJECTS
							// ES WIRD AUF FIXUP-NAVIGATIONSPROPERTIES GEPRÜFT
							var list = rep.Where(item => item.RegelID == 0 && item.Regelverwaltung == this).ToList();
							newCol.Load(list, true, true, list.Count);
						}
					}
					newCol.CollectionChanged += FixupDokumentZuordnungs;
					_dokumentZuordnungs = newCol;
				}
				return _dokumentZuordnungs;
			}
		}
		/// <summary>
		/// Installs a child list handed over by the preloader in place of the lazy query.
		/// </summary>
		private void PreloadDokumentZuordnungs(List<DokumentZuordnung> liste)
		{
			var newCol = new FixupCollection<DokumentZuordnung>();
			newCol.Load(liste, false, true, liste.Count);
			newCol.CollectionChanged += FixupDokumentZuordnungs;
			_dokumentZuordnungs = newCol;
		}
		/// <summary>
		/// Configures a bulk preload that matches details to masters by comparing each master's ID
		/// with the detail's RegelID, skipping details whose RegelID is null. For each match the
		/// detail's PreloadRegelverwaltung is set, and each master receives its detail list through
		/// the private PreloadDokumentZuordnungs. Returns the value of PreloadNavigationProperties.
		/// </summary>
		public static int PreloadDokumentZuordnungs(IUnitOfWork unitOfWork)
		{
			var preloader = new PreloadDataAndNavProps<Regelverwaltung, DokumentZuordnung, int?>();

			preloader.UnitOfWork = unitOfWork;
			preloader.NameMaster = "Regelverwaltung";
			preloader.NameDetail = "DokumentZuordnung";
			preloader.NameOfSet = "DokumentZuordnungs";
			preloader.DetailMasterKey = detail => detail.RegelID;

			preloader.EqualFunc =
				PreloadDataAndNavProps<Regelverwaltung, DokumentZuordnung, int?>.MasterKeyGreaterDetailMasterKey(
				(master, detail) => master.GetId() == detail.RegelID);

			preloader.GreaterFunc =
				PreloadDataAndNavProps<Regelverwaltung, DokumentZuordnung, int?>.MasterKeyGreaterDetailMasterKey(
				(master, detail) => master.GetId() > detail.RegelID);

			preloader.DetailMasterKeyNotNull = detail => detail.RegelID != null;

			preloader.SetNavPropFunc = (master, detail) => detail.PreloadRegelverwaltung = master;

			preloader.SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungs(details);

			return preloader.PreloadNavigationProperties();
		}
		/// <summary>
		/// This entity has one navigation set, so preloading all sets means preloading that one.
		/// </summary>
		public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
		{
			PreloadDokumentZuordnungs(unitOfWork);
		}

		/// <summary>
		/// Added children are pointed at this rule; a removed child is cleared only if it still
		/// points here, so a child already moved to another rule keeps its new owner.
		/// </summary>
		private void FixupDokumentZuordnungs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if(e.NewItems != null)
			{
				foreach(DokumentZuordnung item in e.NewItems)
				{
					item.Regelverwaltung = this;
				}
			}
			if(e.OldItems != null)
			{
				foreach(DokumentZuordnung item in e.OldItems)
				{
					if(item.Regelverwaltung == this)
					{
						item.Regelverwaltung = null;
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Does nothing when there is no UnitOfWork or no repository for this type.
		/// </summary>
		public override void AddToRepository() 
		{
			if (UnitOfWork != null)
			{
				var repository = GetRepository<Regelverwaltung>();
				if (repository != null)
					repository.Add(this);
			}
		}
		/// <summary>
		/// Touches children only when the collection is already loaded, so a delete never triggers
		/// a query.
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
							if (DokumentZuordnungsNotNull)
			{
				// A ToList snapshot is iterated because Remove changes the collection; each Remove
				// fires the fixup handler, which clears that child's back reference.
				foreach (var item in DokumentZuordnungs.ToList())
				{
					DokumentZuordnungs.Remove(item);
				}
			}
		}
		/// <summary>
		/// Only child links exist here, so a request for other link types yields an empty list.
		/// With skipNullSets false, an unloaded collection is loaded through the lazy getter, which
		/// may query the repository.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
		{
			var result = new List<ILinkedEntity>();
			if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
			{
				if (_dokumentZuordnungs != null || !skipNullSets)
				{
					foreach (var item in DokumentZuordnungs)
					{
						result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungs" });
					}
				}
			}
			return result;
		}
	}
}
