/*
 * Holds one budget row: its column values sit in private fields, and each persisted setter calls
 * BeginEdit and then OnPropertyChanged, but only when the value really changes. Rows load from a
 * DbDataReader through column ordinals that are resolved once into static indexes shared by every
 * instance. The two child collections, BudgetZuordnungSet and BudgetDetailSet, are filled lazily
 * from the unit of work's repositories on first access, or in bulk by the static Preload methods.
 * Their CollectionChanged handlers keep each child's Budget reference in step. Budgetiert, Gebucht
 * and Differenz are working values that are neither read from the reader nor copied by CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class Budget : BudgetBase, IBudgetPlain
	{
		/// <summary>
		/// Backing fields match the table columns one to one; InternalLoadDataFromReader and CopyTo
		/// write them directly, without going through the setters.
		/// </summary>
		private int _budgetID;
		private int? _typ;
		private int? _zeitraum;
		private bool? _einAusVerrechnen;
		private bool? _ueberschreitenIsGruen;
		private string _beschreibung;
		private string _bezeichnung;
		private byte[] _sSMA_TimeStamp;
		private bool? _prognoseBeruecksichtigen;

		/// <summary>
		/// These column names feed reader.GetOrdinal, the ordinal dictionary and every
		/// BeginEdit/OnPropertyChanged call, so renaming one affects loading and change tracking
		/// together.
		/// </summary>
		public const string CFieldBudgetID = "BudgetID";
		public const string CFieldTyp = "Typ";
		public const string CFieldZeitraum = "Zeitraum";
		public const string CFieldEinAusVerrechnen = "EinAusVerrechnen";
		public const string CFieldUeberschreitenIsGruen = "UeberschreitenIsGruen";
		public const string CFieldBeschreibung = "Beschreibung";
		public const string CFieldBezeichnung = "Bezeichnung";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		public const string CFieldPrognoseBeruecksichtigen = "PrognoseBeruecksichtigen";

		/// <summary>
		/// A null set means "not loaded yet"; the navigation getters treat null as the signal to
		/// query the repository.
		/// </summary>
		private FixupCollection<BudgetZuordnung> _budgetZuordnungSet;
		private FixupCollection<BudgetDetail> _budgetDetailSet;

		/// <summary>
		/// Reads the field rather than BudgetID, so asking HasId never allocates an id; a new
		/// entity counts as having one only after a positive value was assigned.
		/// </summary>
		public override bool HasId() { return !IsNew || _budgetID > 0; }
		/// <summary>
		/// Goes through the BudgetID getter, so on a new entity without an id this call allocates
		/// one via GetNextId.
		/// </summary>
		public override int GetId() { return BudgetID; }

		#region Properties

		public virtual int BudgetID
		{
			get
			{
				// A new entity with no positive id gets one on first read; the assignment bypasses
				// the setter, so reading BudgetID can change state without BeginEdit or a change
				// notification.
				if (_budgetID <= 0 &&
					base.IsNew == true)
				{
					_budgetID = GetNextId(_budgetID);
				}
				return _budgetID;
			}
			set
			{
				// Same pattern in every persisted setter: an unchanged value is ignored, BeginEdit
				// sees the field name before the field is overwritten, and the notification
				// follows the assignment.
				if (_budgetID != value)
				{
					base.BeginEdit<Budget>(CFieldBudgetID);
					_budgetID = value;
					OnPropertyChanged(null, CFieldBudgetID);
				}
			}
		}

		public virtual int? Typ
		{
			get { return _typ; }
			set
			{
				if (_typ != value)
				{
					base.BeginEdit<Budget>(CFieldTyp);
					_typ = value;
					OnPropertyChanged(null, CFieldTyp);
				}
			}
		}

		public virtual int? Zeitraum
		{
			get { return _zeitraum; }
			set
			{
				if (_zeitraum != value)
				{
					base.BeginEdit<Budget>(CFieldZeitraum);
					_zeitraum = value;
					OnPropertyChanged(null, CFieldZeitraum);
				}
			}
		}

		public virtual bool? EinAusVerrechnen
		{
			get { return _einAusVerrechnen; }
			set
			{
				if (_einAusVerrechnen != value)
				{
					base.BeginEdit<Budget>(CFieldEinAusVerrechnen);
					_einAusVerrechnen = value;
					OnPropertyChanged(null, CFieldEinAusVerrechnen);
				}
			}
		}

		public virtual bool? UeberschreitenIsGruen
		{
			get { return _ueberschreitenIsGruen; }
			set
			{
				if (_ueberschreitenIsGruen != value)
				{
					base.BeginEdit<Budget>(CFieldUeberschreitenIsGruen);
					_ueberschreitenIsGruen = value;
					OnPropertyChanged(null, CFieldUeberschreitenIsGruen);
				}
			}
		}

		public virtual string Beschreibung
		{
			get { return _beschreibung; }
			set
			{
				if (_beschreibung != value)
				{
					base.BeginEdit<Budget>(CFieldBeschreibung);
					// value is passed by ref, so CheckStringLength may replace it before it is
					// stored; the inequality test above still compared the unchecked value.
					CheckStringLength(BeschreibungMaxLength, ref value, CFieldBeschreibung);
					_beschreibung = value;
					OnPropertyChanged(null, CFieldBeschreibung);
				}
			}
		}
		/// <summary>
		/// The constant and the instance property both say 255 and must be kept equal by hand.
		/// </summary>
		public const int CBeschreibungMaxLength = 255;
	    public int BeschreibungMaxLength => 255;

        public bool SetBeschreibungSafe(string newContent)
        {
            return SetBeschreibungSafe(newContent, false);
        }

        /// <summary>
        /// Cuts newContent to BeschreibungMaxLength and reports whether cutting was needed; with
        /// exceptOnCut true a too-long value throws instead and the property keeps its old value,
        /// otherwise the cut text is stored through the normal setter and true is returned.
        /// </summary>
        public bool SetBeschreibungSafe(string newContent, bool exceptOnCut)
	    {
            bool wasCut;
            var cutstring = Utils.Classes.Utils.CutStringToLength(newContent, BeschreibungMaxLength, out wasCut);
            if (wasCut && exceptOnCut)
            {
                throw new DatabaseAccess.UnitOfWorkInterfaces.StringPropertyToLongException()
                {
                    PropertyName = CFieldBeschreibung,
                    MaxLength = BeschreibungMaxLength
                };
            }
            this.Beschreibung = cutstring;
            return wasCut;
        }

		public virtual string Bezeichnung
		{
			get { return _bezeichnung; }
			set
			{
				if (_bezeichnung != value)
				{
					base.BeginEdit<Budget>(CFieldBezeichnung);
					CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
					_bezeichnung = value;
					OnPropertyChanged(null, CFieldBezeichnung);
				}
			}
		}
		public const int CBezeichnungMaxLength = 255;
	    public int BezeichnungMaxLength => 255;

	    public bool SetBezeichnungSafe(string newContent)
	    {
	        return SetBezeichnungSafe(newContent, false);
	    }

	    /// <summary>
	    /// Same contract as SetBeschreibungSafe, applied to Bezeichnung and its own length limit.
	    /// </summary>
	    public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
	    {
	        bool wasCut;
	        var cutstring = Utils.Classes.Utils.CutStringToLength(newContent, BezeichnungMaxLength, out wasCut);
	        if (wasCut && exceptOnCut)
	        {
	            throw new DatabaseAccess.UnitOfWorkInterfaces.StringPropertyToLongException()
	            {
	                PropertyName = CFieldBezeichnung,
	                MaxLength = BezeichnungMaxLength
	            };
	        }
	        this.Bezeichnung = cutstring;
	        return wasCut;
	    }

		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set
			{
				// Arrays are compared by content, so assigning a fresh array holding the same
				// bytes is not treated as an edit.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					base.BeginEdit<Budget>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}

		public virtual bool? PrognoseBeruecksichtigen
		{
			get { return _prognoseBeruecksichtigen; }
			set
			{
				if (_prognoseBeruecksichtigen != value)
				{
					base.BeginEdit<Budget>(CFieldPrognoseBeruecksichtigen);
					_prognoseBeruecksichtigen = value;
					OnPropertyChanged(null, CFieldPrognoseBeruecksichtigen);
				}
			}
		}

		#endregion Properties

		#region methods

		/// <summary>
		/// Lets the base class create blank instances of the concrete type.
		/// </summary>
		protected override DatabaseAccess.UnitOfWorkInterfaces.PocoBase CreatePoco()
		{
			return new Budget();
		}

		/// <summary>
		/// After the base restores the field state, the cached child sets are dropped so that the
		/// next access requeries them instead of showing stale children.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();
		    _budgetZuordnungSet = null;
			_budgetDetailSet = null;
		}

		/// <summary>
		/// The row version is the SSMA_TimeStamp bytes read as a ulong; SetRowVersion below writes
		/// through the public setter, so it is tracked by BeginEdit and raises a notification.
		/// </summary>
		protected override ulong GetRowVersion()
		{
			return DatabaseAccess.UnitOfWorkInterfaces.PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
		}

		protected override void SetRowVersion(ulong rowVersion)
		{
			this.SSMA_TimeStamp = DatabaseAccess.UnitOfWorkInterfaces.PocoBase.ConvertUInt64ToByteArray(rowVersion);
		}

		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}

		/// <summary>
		/// Copies column fields straight into the destination, so no edit tracking or notification
		/// happens there; child sets and the Budgetiert/Gebucht/BudgetiertIntervall values are not
		/// copied, and the timestamp array reference is shared, not duplicated.
		/// </summary>
		public override void CopyTo(DatabaseAccess.UnitOfWorkInterfaces.IPocoBase destination)
		{
			Budget dest = destination as Budget;
			// A null destination or one of another type both end here.
			if (destination as Budget == null)
			{
				throw new InvalidCastException();
			}
			dest._budgetID = _budgetID;
			dest._typ = _typ;
			dest._zeitraum = _zeitraum;
			dest._einAusVerrechnen = _einAusVerrechnen;
			dest._ueberschreitenIsGruen = _ueberschreitenIsGruen;
			dest._beschreibung = _beschreibung;
			dest._bezeichnung = _bezeichnung;
			dest._sSMA_TimeStamp = _sSMA_TimeStamp;
			dest._prognoseBeruecksichtigen = _prognoseBeruecksichtigen;
		}

		#endregion methods

		#region Indexer

		/// <summary>
		/// Ordinals are static, so every Budget reads columns by the positions found in the first
		/// reader that built CFieldIdxDict.
		/// </summary>
		public static int IdxBudgetID { get; private set; }
		public static int IdxTyp { get; private set; }
		public static int IdxZeitraum { get; private set; }
		public static int IdxEinAusVerrechnen { get; private set; }
		public static int IdxUeberschreitenIsGruen { get; private set; }
		public static int IdxBeschreibung { get; private set; }
		public static int IdxBezeichnung { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		public static int IdxPrognoseBeruecksichtigen { get; private set; }

		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		/// <summary>
		/// Runs only while CFieldIdxDict is null; later readers reuse the first reader's ordinals
		/// and must therefore return the same column layout. GetOrdinal throws if any of the nine
		/// columns is missing.
		/// </summary>
		protected override void InitFieldIdxDict(System.Data.Common.DbDataReader reader)
		{
			if (CFieldIdxDict != null)
			{
				return;
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// Registers a reset with the shared cleanup list, so running that list clears the
			// dictionary and forces the next load to rebuild the ordinals.
			DatabaseAccess.UnitOfWorkInterfaces.PocoBase.CleanupList.Add(() => CFieldIdxDict = null);

			CFieldIdxDict = new Dictionary<string, int>();
			IdxBudgetID = reader.GetOrdinal(CFieldBudgetID);
			CFieldIdxDict.Add(CFieldBudgetID, IdxBudgetID);

			IdxTyp = reader.GetOrdinal(CFieldTyp);
			CFieldIdxDict.Add(CFieldTyp, IdxTyp);

			IdxZeitraum = reader.GetOrdinal(CFieldZeitraum);
			CFieldIdxDict.Add(CFieldZeitraum, IdxZeitraum);

			IdxEinAusVerrechnen = reader.GetOrdinal(CFieldEinAusVerrechnen);
			CFieldIdxDict.Add(CFieldEinAusVerrechnen, IdxEinAusVerrechnen);

			IdxUeberschreitenIsGruen = reader.GetOrdinal(CFieldUeberschreitenIsGruen);
			CFieldIdxDict.Add(CFieldUeberschreitenIsGruen, IdxUeberschreitenIsGruen);

			IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
			CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);

			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
			CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);

			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);

			IdxPrognoseBeruecksichtigen = reader.GetOrdinal(CFieldPrognoseBeruecksichtigen);
			CFieldIdxDict.Add(CFieldPrognoseBeruecksichtigen, IdxPrognoseBeruecksichtigen);
		}

		/// <summary>
		/// Values go into the fields by ref, so loading a row triggers neither BeginEdit nor
		/// property notifications.
		/// </summary>
		protected override void InternalLoadDataFromReader(System.Data.Common.DbDataReader reader)
		{
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}
			DatabaseAccess.UnitOfWorkInterfaces.PocoDataReader r = new DatabaseAccess.UnitOfWorkInterfaces.PocoDataReader(reader);
			r.SetValue(ref _budgetID, IdxBudgetID);
			r.SetValue(ref _typ, IdxTyp);
			r.SetValue(ref _zeitraum, IdxZeitraum);
			r.SetValue(ref _einAusVerrechnen, IdxEinAusVerrechnen);
			r.SetValue(ref _ueberschreitenIsGruen, IdxUeberschreitenIsGruen);
			r.SetValue(ref _beschreibung, IdxBeschreibung);
			r.SetValue(ref _bezeichnung, IdxBezeichnung);
			r.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
			r.SetValue(ref _prognoseBeruecksichtigen, IdxPrognoseBeruecksichtigen);
		}

		#endregion Indexer

		#region Navigationproperties

		/// <summary>
		/// Dropping the cached set makes the next getter access run a fresh repository query.
		/// </summary>
		public void ResetBudgetZuordnungSet()
		{
			_budgetZuordnungSet = null;
		}
		public void ResetBudgetDetailSet()
		{
			_budgetDetailSet = null;
		}

		// BudgetZuordnungSet

		public bool BudgetZuordnungSetNotNull { get { return _budgetZuordnungSet != null; } }
		/// <summary>
		/// First access builds and caches the set; without a unit of work it stays empty but is
		/// still cached, so attaching a unit of work later does not load children until
		/// ResetBudgetZuordnungSet is called.
		/// </summary>
		public virtual FixupCollection<BudgetZuordnung> BudgetZuordnungSet
		{
			get
			{
				if (_budgetZuordnungSet == null)
				{
					var fixupSet = new FixupCollection<BudgetZuordnung>();
					if (this.UnitOfWork != null)
					{
						var repo = GetRepository<BudgetZuordnung>();
						// A saved or id-bearing budget matches children by BudgetID; an unsaved
						// one without an id matches children still at BudgetID 0 whose Budget
						// reference points to this instance.
						if (HasId())
						{
                            var id = this.GetId();
							var list = repo.Where(item => item.BudgetID == id).ToList();
                            fixupSet.Load(list, true, true, list.Count);
                        }
						else
						{
							var list = repo.Where(item => item.BudgetID == 0 && item.Budget == this).ToList();
                            fixupSet.Load(list, true, true, list.Count);
                        }
					}
					// The handler is attached after Load, so the loaded items themselves do not
					// pass through FixupBudgetZuordnungSet.
					fixupSet.CollectionChanged += FixupBudgetZuordnungSet;
					_budgetZuordnungSet = fixupSet;
				}
				return _budgetZuordnungSet;
			}
		}
		/// <summary>
		/// Installs a set handed over by the bulk preload, so no repository query runs for this
		/// budget.
		/// </summary>
		private void PreloadBudgetZuordnungSet(List<BudgetZuordnung> liste)
		{
			var fixupSet = new FixupCollection<BudgetZuordnung>();
			fixupSet.Load(liste, false, true, liste.Count);
			fixupSet.CollectionChanged += FixupBudgetZuordnungSet;
			_budgetZuordnungSet = fixupSet;
		}

		/// <summary>
		/// Bulk-loads the assignment children for budgets in the unit of work: the detail key is
		/// BudgetID, it is compared against master.GetId(), each detail's PreloadBudget is set to
		/// its master, and each master receives its list through the private
		/// PreloadBudgetZuordnungSet.
		/// </summary>
		public static int PreloadBudgetZuordnungSet(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
		{
			DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetZuordnung, int?> p = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetZuordnung, int?>();
			p.UnitOfWork = unitOfWork;
			p.NameMaster = "Budget";
			p.NameDetail = "BudgetZuordnung";
			p.NameOfSet = "BudgetZuordnungSet";
			p.DetailMasterKey = (detail => detail.BudgetID);
			p.EqualFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetZuordnung, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() == detail.BudgetID);
			p.GreaterFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetZuordnung, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() > detail.BudgetID);
			p.DetailMasterKeyNotNull = (detail => detail.BudgetID != null);
			p.SetNavPropFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetZuordnung, int?>.SetNavProp((master, detail) => detail.PreloadBudget = master);
			p.SetNavPropSetFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetZuordnung, int?>.SetNavPropSet((master, details) => { master.PreloadBudgetZuordnungSet(details); });

			return p.PreloadNavigationProperties();
		}

		// BudgetDetailSet

		public bool BudgetDetailSetNotNull { get { return _budgetDetailSet != null; } }
		public virtual FixupCollection<BudgetDetail> BudgetDetailSet
		{
			get
			{
				if (_budgetDetailSet == null)
				{
					var fixupSet = new FixupCollection<BudgetDetail>();
					if (this.UnitOfWork != null)
					{
						var repo = GetRepository<BudgetDetail>();
						if (HasId())
						{
                            var id = this.GetId();
							var list = repo.Where(item => item.BudgetID == id).ToList();
                            fixupSet.Load(list, true, true, list.Count);
                        }
						else
						{
							var list = repo.Where(item => item.BudgetID == 0 && item.Budget == this).ToList();
                            fixupSet.Load(list, true, true, list.Count);
                        }
					}
					fixupSet.CollectionChanged += FixupBudgetDetailSet;
					_budgetDetailSet = fixupSet;
				}
				return _budgetDetailSet;
			}
		}
		private void PreloadBudgetDetailSet(List<BudgetDetail> liste)
		{
			var fixupSet = new FixupCollection<BudgetDetail>();
			fixupSet.Load(liste, false, true, liste.Count);
			fixupSet.CollectionChanged += FixupBudgetDetailSet;
			_budgetDetailSet = fixupSet;
		}

		/// <summary>
		/// Same bulk preload as for BudgetZuordnungSet, using BudgetDetail and the BudgetDetailSet
		/// name.
		/// </summary>
		public static int PreloadBudgetDetailSet(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
		{
			DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetDetail, int?> p = new DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetDetail, int?>();
			p.UnitOfWork = unitOfWork;
			p.NameMaster = "Budget";
			p.NameDetail = "BudgetDetail";
			p.NameOfSet = "BudgetDetailSet";
			p.DetailMasterKey = (detail => detail.BudgetID);
			p.EqualFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetDetail, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() == detail.BudgetID);
			p.GreaterFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetDetail, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() > detail.BudgetID);
			p.DetailMasterKeyNotNull = (detail => detail.BudgetID != null);
			p.SetNavPropFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetDetail, int?>.SetNavProp((master, detail) => detail.PreloadBudget = master);
			p.SetNavPropSetFunc = DatabaseAccess.UnitOfWorkInterfaces.PreloadDataAndNavProps<Budget, BudgetDetail, int?>.SetNavPropSet((master, details) => { master.PreloadBudgetDetailSet(details); });

			return p.PreloadNavigationProperties();
		}


		/// <summary>
		/// Runs the two bulk preloads one after the other, assignments first, and discards their
		/// return values.
		/// </summary>
		public static void PreloadDataAndAllNavigationSets(DatabaseAccess.UnitOfWorkInterfaces.IUnitOfWork unitOfWork)
        {
            PreloadBudgetZuordnungSet(unitOfWork);
            PreloadBudgetDetailSet(unitOfWork);
        }

		/// <summary>
		/// Added children are pointed at this budget; a removed child is cleared only if it still
		/// points here, so a child already moved to another budget keeps its new owner.
		/// </summary>
		private void FixupBudgetZuordnungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (BudgetZuordnung item in e.NewItems)
				{
					item.Budget = this;
				}
			}
			if (e.OldItems != null)
			{
				foreach (BudgetZuordnung item in e.OldItems)
				{
					if (item.Budget == this)
					{
						item.Budget = null;
					}
				}
			}
		}

		private void FixupBudgetDetailSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (BudgetDetail item in e.NewItems)
				{
					item.Budget = this;
				}
			}
			if (e.OldItems != null)
			{
				foreach (BudgetDetail item in e.OldItems)
				{
					if (item.Budget == this)
					{
						item.Budget = null;
					}
				}
			}
		}

		public override void AddToRepository()
		{
			if (this.UnitOfWork != null)
			{
				var repo = GetRepository<Budget>();
				if (repo != null)
				{
					repo.Add(this);
				}
			}
		}
		/// <summary>
		/// Only sets that are already loaded are emptied, so no query runs here; each removal
		/// raises the fixup that clears the child's Budget, and ToList provides a snapshot because
		/// Remove changes the set being iterated.
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
	        if (BudgetZuordnungSetNotNull)
	        {
	            foreach (var item in BudgetZuordnungSet.ToList())
	            {
	                BudgetZuordnungSet.Remove(item);
	            }
	        }
	        if (BudgetDetailSetNotNull)
	        {
	            foreach (var item in BudgetDetailSet.ToList())
	            {
	                BudgetDetailSet.Remove(item);
	            }
	        }
        }

		/// <summary>
		/// Returns the children only for All or Children; other types give an empty list. With
		/// skipNullSets false, reading the set properties forces any unloaded set to be queried.
		/// </summary>
		public override IEnumerable<DatabaseAccess.UnitOfWorkInterfaces.ILinkedEntity> GetLinkedEntities(DatabaseAccess.UnitOfWorkInterfaces.LinkedEntityType type, bool skipNullSets)
		{
			List<DatabaseAccess.UnitOfWorkInterfaces.ILinkedEntity> result = new List<DatabaseAccess.UnitOfWorkInterfaces.ILinkedEntity>();
			if (type == DatabaseAccess.UnitOfWorkInterfaces.LinkedEntityType.All ||
				type == DatabaseAccess.UnitOfWorkInterfaces.LinkedEntityType.Children)
			{
                if (_budgetZuordnungSet != null || !skipNullSets)
				{
					foreach (var item in BudgetZuordnungSet)
					{
						result.Add(new DatabaseAccess.UnitOfWorkInterfaces.LinkedEntity() { Entity = item, IsSet = true, Name = "BudgetZuordnungSet" });
					}
				}
                if (_budgetDetailSet != null || !skipNullSets)
				{
					foreach (var item in BudgetDetailSet)
					{
						result.Add(new DatabaseAccess.UnitOfWorkInterfaces.LinkedEntity() { Entity = item, IsSet = true, Name = "BudgetDetailSet" });
					}
				}
			}
			return result;
		}
		#endregion Navigationproperties

		#region IBudgetPlain

		/// <summary>
		/// A null Typ reads as Ausgabe; the setter writes Typ, which notifies only on a real
		/// change, and then always raises a TypEnum notification.
		/// </summary>
		public Base.Enums.BudgetTyp TypEnum
		{
			get { return (Base.Enums.BudgetTyp)(Typ ?? (int)Base.Enums.BudgetTyp.Ausgabe); }
			set { Typ = (int)value; OnPropertyChanged(null, "TypEnum"); }
		}

		public Base.Enums.BudgetIntervall IntervallEnum
		{
			// A null Zeitraum reads as Monat; the setter mirrors TypEnum, writing Zeitraum and
			// then always raising an IntervallEnum notification.
			get { return (Base.Enums.BudgetIntervall)(Zeitraum ?? (int)Base.Enums.BudgetIntervall.Monat); }
			set { Zeitraum = (int)value; OnPropertyChanged(null, "IntervallEnum"); }
		}

		/// <summary>
		/// Budgetiert, BudgetiertIntervall and Gebucht bypass BeginEdit, so changing them is not
		/// tracked as an edit of the row.
		/// </summary>
		private decimal _budgetiert;
		public decimal Budgetiert
		{
			get { return _budgetiert; }
			set
			{
				if (value != _budgetiert)
				{
					_budgetiert = value;
					OnPropertyChanged(null, "Budgetiert");
					// Also raises a notification for Differenz, because Differenz is computed from
					// this value and has no setter of its own to do so.
					OnPropertyChanged("Differenz", "Budgetiert");
				}
			}
		}

		private string _budgetiertIntervall;
		public string BudgetiertIntervall
		{
			get { return _budgetiertIntervall; }
			set
			{
				if (value != _budgetiertIntervall)
				{
					_budgetiertIntervall = value;
					OnPropertyChanged(null, "BudgetiertIntervall");
				}
			}
		}


		private decimal _gebucht;
		public decimal Gebucht
		{
			get { return _gebucht; }
			set
			{
				if (value != _gebucht)
				{
					_gebucht = value;
					OnPropertyChanged(null, "Gebucht");
					OnPropertyChanged("Differenz", "Gebucht");
				}
			}
		}

		public decimal Differenz
		{
			get
			{
				return GetDifferenz(this.Gebucht, this.Budgetiert);
			}
		}

		/// <summary>
		/// Booked minus budgeted, so overspending is positive: Gebucht 120 and Budgetiert 100 give
		/// 20, while Gebucht 80 gives -20.
		/// </summary>
		public decimal GetDifferenz(decimal gebucht, decimal budgetiert)
		{
			return gebucht - budgetiert;
		}

		#endregion IBudgetPlain

		/// <summary>
		/// Without a unit of work nothing extra is deleted; otherwise every detail and then every
		/// assignment is deleted through its repository, and reading the sets here loads them first
		/// if they were not yet loaded.
		/// </summary>
		protected override void DoBeforeDelete()
		{
			base.DoBeforeDelete();
			if (UnitOfWork == null)
			{
				return;
			}
			var btr = UnitOfWork.GetRepository<BudgetDetail>();
			foreach (var item in BudgetDetailSet.ToList())
			{
				btr.Delete(item);
			}
			var zur = UnitOfWork.GetRepository<BudgetZuordnung>();
			foreach (var item in BudgetZuordnungSet.ToList())
			{
				zur.Delete(item);
			}
		}

		/// <summary>
		/// Returns the StartDatum of the first detail whose Typ is BudgetTimeTypEnum.Ende, or null
		/// when no such detail exists; this loads BudgetDetailSet if needed.
		/// </summary>
		public DateTime? GetEndDate()
		{
			var endzeitraum = BudgetDetailSet.FirstOrDefault(b => b.Typ == (int)Base.Enums.BudgetTimeTypEnum.Ende);
			if (endzeitraum != null)
			{
				var enddatum = endzeitraum.StartDatum;
				return enddatum;
			}
			return null;
		}

	}
}
