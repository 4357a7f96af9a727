/*
 * Represents a financing plan record as a change-tracked entity. Scalar columns are read from a
 * DbDataReader into backing fields by static column ordinals, and edits go through setters that
 * call BeginEdit before a change and OnPropertyChanged after it. Six child sets (Bauspars,
 * DokumentZuordnungs, VertragZuordnungs, Hypoths, Kontoes, Lebens) are loaded lazily from the unit
 * of work's repositories or filled in bulk by the static Preload methods, and fixup handlers keep
 * each child's FPlanMaster reference in step with set membership. The FPlan property builds a
 * calculation plan from the Hypoth, Bauspar and Leben children and caches it until ResetFPlan is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System.Linq;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Entity for one financing plan row. It serves both as a document-assignable item through
	/// IPocoWithDocument and as the master of several child tables, whose foreign keys are FPlanID,
	/// FinanzplanID or FPlanMasterID depending on the table.
	/// </summary>
	public class FPlanMaster : Rendazo.MeinGeld.Services.PocoEntities.FPlanMasterBase, 
		IPocoWithDocument, IFPlanMasterPlain
	{

		/// <summary>
		/// Cached result of the FPlan getter; null means the plan must be built again on the next
		/// read.
		/// </summary>
		private IFPlan _fPlan;

		/// <summary>
		/// Proposes a default name by counting every stored plan whose name starts with the default
		/// prefix, ignoring case. With no match the bare prefix is returned; with two matches, for
		/// example the bare prefix and "Neuer Finanzierungsplan(1)", the count is 2 and the result
		/// is "Neuer Finanzierungsplan(2)". GetAll reads the whole repository, so the cost grows
		/// with the number of plans.
		/// </summary>
		public string GetNewName()
		{
			int count = UnitOfWork.GetRepository<FPlanMaster>().GetAll().Count(
				i => i.Bezeichnung != null && i.Bezeichnung.StartsWith("Neuer Finanzierungsplan", StringComparison.OrdinalIgnoreCase));
			if (count != 0)
			{
				return "Neuer Finanzierungsplan(" + count + ")";
			}
			return "Neuer Finanzierungsplan";
		}

        /// <summary>
        /// Deletes the dependent rows through their own repositories before the base deletion runs.
        /// Konto children are not touched here.
        /// </summary>
        protected override void DoBeforeDelete()
        {

            var hypothRep = UnitOfWork.GetRepository<Hypoth>();
            // Counts down so that, if a delete takes the entry out of the collection, the entries
            // not yet visited keep their indices.
            for (var i = this.Hypoths.Count - 1; i >= 0; i--)
                hypothRep.Delete(this.Hypoths[i]);

            var lebensRep = UnitOfWork.GetRepository<Leben>();
            for (var i = this.Lebens.Count-1; i >= 0; i--)
                lebensRep.Delete(this.Lebens[i]);

            var baussparRep = UnitOfWork.GetRepository<Bauspar>();
            for (var i = this.Bauspars.Count - 1; i >= 0; i--)
                baussparRep.Delete(this.Bauspars[i]);

            var vertragZuordRep = UnitOfWork.GetRepository<VertragZuordnung>();
            // Always deletes the first entry; the loop ends only when each Delete takes that entry
            // out of VertragZuordnungs, otherwise Count never drops.
            while (this.VertragZuordnungs.Count > 0)
                vertragZuordRep.Delete(this.VertragZuordnungs[0]);

            var docZuordRep = UnitOfWork.GetRepository<DokumentZuordnung>();
            // Same pattern as above: termination depends on each delete removing the entry from
            // DokumentZuordnungs.
            while (this.DokumentZuordnungs.Count > 0)
                docZuordRep.Delete(this.DokumentZuordnungs[0]);

            // Runs last so the base deletion sees a plan with its dependents already deleted.
            base.DoBeforeDelete();
        }

        /// <summary>
        /// Lazily assembles the plan from the child sets, which may trigger their own repository
        /// loads. Once built, the cached plan does not track later changes to the name or the
        /// children until ResetFPlan clears it.
        /// </summary>
        public IFPlan FPlan
        {
            get
            {
                // Build only on the first read, or after ResetFPlan or a failed build cleared the
                // cache.
                if (this._fPlan == null)
                {
                    // The plan's label is taken from Bezeichnung at build time only; renaming
                    // afterwards does not change a cached plan.
                    this._fPlan = new FPlan
                    {
                        FPlanBez = this.Bezeichnung
                    };
                    try
                    {

                    // Each Hypoth contributes one credit, chosen by its KreditType; a Hypoth whose
                    // type matches none of the four branches adds nothing.
                    foreach (var h in Hypoths)
                    {
                        if (h.KreditType == BausteinType.HypothekDarlehen)
                        {
                            var k = h.HypoFest as IKreditHypoObject;
                            this._fPlan.FPlanAddKredit(k.HypoKredit);
                        }
                        else if (h.KreditType == BausteinType.HypothekVariableDarlehen)
                        {
                            var k = h.HypoVar as IKreditHypoObject;
                            this._fPlan.FPlanAddKredit(k.HypoKredit);
                        }
                        else if (h.KreditType == BausteinType.HypothekTilgungsfreiesDarlehen)
                        {
                            // The tilgungsfrei and Tilgungs variants are cast through their own
                            // interface first and then to IKreditHypoObject to reach HypoKredit.
                            var k = h.HypoTilgFrei as IKreditTilgFreiObject;
                            this._fPlan.FPlanAddKredit((k as IKreditHypoObject).HypoKredit);
                        } 
                        else if (h.KreditType == BausteinType.HypothekTilgungsdarlehen)
                        {
                            var k = h.HypoTilg as IKreditTilgObject;
                            this._fPlan.FPlanAddKredit((k as IKreditHypoObject).HypoKredit);
                        }
                    }
                    
                    // Each Bauspar contributes its saving phase and its credit phase, in that
                    // order, so two credits per contract at minimum.
                    foreach (var b in this.Bauspars)
                    {
                        var bs = b.BSVKredit as IKreditBauObject;
                        this._fPlan.FPlanAddKredit(bs.AnsparPhase);
                        this._fPlan.FPlanAddKredit(bs.KreditPhase);
                        // A third credit, the advance loan, is added only when the contract's loan
                        // data asks for it.
                        if (bs.BauDarlehen.UseVorausdarlehen)
                            this._fPlan.FPlanAddKredit((bs.VorausDarlehen as IKreditHypoObject).HypoKredit);

                    }

                    // Each Leben always adds its policy credit; the contribution schedule is added
                    // only when BeitragsSumme is positive, so a zero or negative sum adds one
                    // credit, not two.
                    foreach (var l in this.Lebens)
                    {
                        var lv = l.LVKredit as IKreditLebenObject;
                        this._fPlan.FPlanAddKredit(lv.LVKredit);
                        if (lv.LebenData.BeitragsSumme > 0)
                            this._fPlan.FPlanAddKredit(lv.LVBeitraege);
                    }
                    }
                    catch
                    {
                        // A partly built plan is not kept, so the next read builds it again.
                        this._fPlan = null;
                        // Rethrows the original exception after the cache was cleared, so the
                        // caller sees the failure while the next read starts a fresh build.
                        throw;
                    }

                }
                return this._fPlan;
            }
        }

        /// <summary>
        /// Drops the cached plan; callers use it after changing the plan's children or name so the
        /// next FPlan read rebuilds.
        /// </summary>
        public void ResetFPlan()
        {
            this._fPlan = null;
        }

        #region IFPlanMasterPlain

        /// <summary>
        /// Reading this triggers the lazy load of DokumentZuordnungs if it has not been loaded yet.
        /// </summary>
        public IEnumerable<DokumentZuordnung> ZuordnungSet
        {
            get { return DokumentZuordnungs; }
        }

        public string AuswahlAnzeige
        {
            get { return Bezeichnung; }
        }

        /// <summary>
        /// Fixed category used when document assignments are made against this entity.
        /// </summary>
        public DokumentZuordnungEnum ZuordnungEnum
        {
            get { return DokumentZuordnungEnum.FinanzPlan; }
        }

        public bool Temp { get; private set; }

        public string Link
        {
            get { return string.Empty; }
        }
        public string Link2
        {
            get { return string.Empty; }
        }

        #endregion

		#region Property FPlanMasterID

		/// <summary>
		/// A saved entity counts as having an id; a new one only once a positive id has been
		/// assigned, for example by the FPlanMasterID getter.
		/// </summary>
		public override bool HasId()
		{
			return !IsNew || _fPlanMasterID > 0;
		}
		
		public override int GetId()
		{
			return FPlanMasterID;
		}

		private int _fPlanMasterID;
		/// <summary>
		/// Reading this on a new entity without a positive id draws the next id from GetNextId and
		/// keeps it, so the first read changes HasId from false to true.
		/// </summary>
		public virtual int FPlanMasterID
		{
			get
			{
				if (_fPlanMasterID <= 0 && IsNew)
				{
					_fPlanMasterID = GetNextId(_fPlanMasterID);
				}
				return _fPlanMasterID;
			}

			set
			{
				// Only a real change opens an edit and raises a notification; assigning the same
				// id is a no-op.
				if (_fPlanMasterID != value)
				{
					BeginEdit<FPlanMaster>(CFieldFPlanMasterID);
					_fPlanMasterID = value;
					OnPropertyChanged(null, CFieldFPlanMasterID);
				}
			}

		}
		public const string CFieldFPlanMasterID = "FPlanMasterID";

		#endregion
		#region Property ObjectMasterID

		private int? _objectMasterID;
		public virtual int? ObjectMasterID
		{
			get { return _objectMasterID; }
			set
			{
				// Nullable.Equals treats two nulls as equal, so setting null over null raises
				// nothing.
				if (Nullable.Equals(_objectMasterID, value) == false)
				{
					BeginEdit<FPlanMaster>(CFieldObjectMasterID);
					_objectMasterID = value;
					OnPropertyChanged(null, CFieldObjectMasterID);
				}
			}

		}
		public const string CFieldObjectMasterID = "ObjectMasterID";

		#endregion
		#region Property Bezeichnung

		private string _bezeichnung;
		public const int CBezeichnungMaxLength = 100;
		public virtual string Bezeichnung
		{
			get { return _bezeichnung; }
			set
			{
				if (_bezeichnung != value)
				{
					BeginEdit<FPlanMaster>(CFieldBezeichnung);
					// The length check runs after BeginEdit and may change value through the ref
					// parameter before it is stored; the limit is CBezeichnungMaxLength, 100
					// characters.
					CheckStringLength(CBezeichnungMaxLength, ref value, CFieldBezeichnung);
					_bezeichnung = value;
					OnPropertyChanged(null, CFieldBezeichnung);
				}
			}

		}
		public const string CFieldBezeichnung = "Bezeichnung";

		#region IStringPropertySafeSetter<FPlanMaster>

		public int BezeichnungMaxLength
		{
			get { return CBezeichnungMaxLength; }
		}

		/// <summary>
		/// Shortens the text to the maximum length instead of failing; returns true when characters
		/// were cut.
		/// </summary>
		public bool SetBezeichnungSafe(string newContent)
		{
			return SetBezeichnungSafe(newContent, false);
		}

		/// <summary>
		/// With exceptOnCut set, a text longer than 100 characters throws instead of being stored;
		/// otherwise the cut text is stored through the normal setter, which opens an edit and
		/// notifies.
		/// </summary>
		public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			string cutResult = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
			if (cut && exceptOnCut) 
				throw new StringPropertyToLongException()
					{
						PropertyName = Bezeichnung,
						MaxLength = CBezeichnungMaxLength
					};
			Bezeichnung = cutResult;
			return cut;
		}
		#endregion
		#endregion
		#region Property Eigenkapital

		private decimal? _eigenkapital;
		public virtual decimal? Eigenkapital
		{
			get { return _eigenkapital; }
			set
			{
				if (Nullable.Equals(_eigenkapital, value) == false)
				{
					BeginEdit<FPlanMaster>(CFieldEigenkapital);
					_eigenkapital = value;
					OnPropertyChanged(null, CFieldEigenkapital);
				}
			}

		}
		public const string CFieldEigenkapital = "Eigenkapital";

		#endregion
		#region Property SSMA_TimeStamp

		private byte[] _sSMA_TimeStamp;
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set 
			{ 
				// Compares the arrays by content, so assigning a new array with the same bytes
				// does not count as a change.
				if(System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value) == false)
				{
					BeginEdit<FPlanMaster>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		#endregion
		#region implementation of IPocoBase

		/// <summary>
		/// Supplies a blank instance of this type to the base class wherever it needs a fresh copy.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			return new FPlanMaster();
		}

		/// <summary>
		/// After the base restore, all six cached child sets are dropped so the next access reloads
		/// them from the repository instead of showing stale members.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();

			this._bauspars = null;
			this._dokumentZuordnungs = null;
			this._vertragZuordnungs = null;
			this._hypoths = null;
			this._kontoes = null;
			this._lebens = null;
		}

		/// <summary>
		/// The row version is stored as the timestamp byte array and converted to a number on
		/// demand.
		/// </summary>
		protected override ulong GetRowVersion()
		{
			return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
		}

		protected override void SetRowVersion(ulong rowVersion)
		{
			// Goes through the property, so a different version opens an edit and raises a change
			// notification.
			this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
		}

		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
			
		}

		/// <summary>
		/// Copies only the scalar backing fields, bypassing setters, so the destination gets no
		/// edit or notification. Child sets and the cached plan are not copied, and the timestamp
		/// array reference is shared, not duplicated. Any destination of another type throws
		/// InvalidCastException.
		/// </summary>
		public override void CopyTo(IPocoBase destination)
		{
			FPlanMaster typedDestination = destination as FPlanMaster;
			if ((destination is FPlanMaster) == false)
				throw new InvalidCastException();

			typedDestination._fPlanMasterID = this._fPlanMasterID;
			typedDestination._objectMasterID = this._objectMasterID;
			typedDestination._bezeichnung = this._bezeichnung;
			typedDestination._eigenkapital = this._eigenkapital;
			typedDestination._sSMA_TimeStamp = this._sSMA_TimeStamp;
		}
		#endregion
		#region index properties for table FPlan

		/// <summary>
		/// Column ordinals shared by all instances; they are set once by InitFieldIdxDict from the
		/// first reader and reused for every later row.
		/// </summary>
		public static int IdxFPlanMasterID { get; private set; }
		public static int IdxObjectMasterID { get; private set; }
		public static int IdxBezeichnung { get; private set; }
		public static int IdxEigenkapital { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }

		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		/// <summary>
		/// Initialisiert die statischen Field Indices für diesen Typ.
		/// 
		/// Die Zuordnung der Feld indices erfolgt nach den Namen der Properties.
		/// </summary>
		/// <param name="reader">Der Reader für den die Initialisiert werden soll.</param>
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Initialisation runs once per type; later readers are assumed to have the same column
			// layout as the first one.
			if (CFieldIdxDict != null)
				return;
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Registers a cleanup that clears the dictionary, so a later reader can initialise the
			// ordinals again.
			CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

			CFieldIdxDict = new Dictionary<string, int>();

			// GetOrdinal looks up each column by the same name as its field constant; a reader
			// lacking one of these columns makes GetOrdinal throw.
			IdxFPlanMasterID = reader.GetOrdinal(CFieldFPlanMasterID);
			CFieldIdxDict.Add(CFieldFPlanMasterID, IdxFPlanMasterID);
			IdxObjectMasterID = reader.GetOrdinal(CFieldObjectMasterID);
			CFieldIdxDict.Add(CFieldObjectMasterID, IdxObjectMasterID);
			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
			CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
			IdxEigenkapital = reader.GetOrdinal(CFieldEigenkapital);
			CFieldIdxDict.Add(CFieldEigenkapital, IdxEigenkapital);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);

		}

		/// <summary>
		/// Fills the backing fields directly, so loading a row opens no edit, raises no
		/// notification and skips the Bezeichnung length check.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if (CFieldIdxDict == null)
				InitFieldIdxDict(reader);

			var pocoReader = new PocoDataReader(reader);

			pocoReader.SetValue(ref _fPlanMasterID, IdxFPlanMasterID);
			pocoReader.SetValue(ref _objectMasterID, IdxObjectMasterID);
			pocoReader.SetValue(ref _bezeichnung, IdxBezeichnung);
			pocoReader.SetValue(ref _eigenkapital, IdxEigenkapital);
			pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);

		}

		#endregion
		#region Navigation properties 1:m (with preloading)

		#region property Table.Bauspars (FK_Bauspar_FPlan)

		/// <summary>
		/// Lazily loaded child set; null means not loaded yet, which the NotNull property and
		/// GetLinkedEntities check.
		/// </summary>
		private FixupCollection<Bauspar> _bauspars;

		public void ResetBauspars()
		{
			this._bauspars = null;
		}

		public bool BausparsNotNull
		{
			get { return _bauspars != null; }
		}

		/// <summary>
		/// On first read, loads children by foreign key when this plan has an id; a plan without
		/// one takes only rows with key 0 that already reference this object in memory. Without a
		/// unit of work the set stays empty and is still cached, so it is not reloaded later unless
		/// reset.
		/// </summary>
		public virtual FixupCollection<Bauspar> Bauspars
		{
			get
			{
				if (_bauspars == null)
				{
					var set = new FixupCollection<Bauspar>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<Bauspar>();
						if (HasId())
						{
							var id = GetId();
							var list = rep.Where(item => item.FPlanID == id).ToList();
							set.Load(list, true, true, list.Count);
						}
						else
						{
							var list = rep.Where(item => item.FPlanID == 0 && item.FPlanMaster == this).ToList();
							set.Load(list, true, true, list.Count);
						}
					}

					// The fixup handler is attached after Load, so it only reacts to additions and
					// removals made afterwards.
					set.CollectionChanged += FixupBauspars;
					_bauspars = set;
				}
				return _bauspars;
			}
		}

		/// <summary>
		/// Installs a set built by the bulk preload, replacing any set already loaded.
		/// </summary>
		private void PreloadBauspars(List<Bauspar> liste)
		{
			var set = new FixupCollection<Bauspar>();
			// Load without adding Reference!!!
			set.Load(liste, false, true, liste.Count);
			set.CollectionChanged += FixupBauspars;
			_bauspars = set;
		}

		/// <summary>
		/// Bulk-loads Bauspar children for all plans in the unit of work. The callbacks tell the
		/// helper how to read a detail's plan key, compare it with a master id, link each detail
		/// back through PreloadFPlanMaster and hand each master its list. Returns the count
		/// reported by PreloadNavigationProperties.
		/// </summary>
		public static int PreloadBauspars(IUnitOfWork unitOfWork)
		{
			var preload = new PreloadDataAndNavProps<FPlanMaster, Bauspar, int?>
				{
					UnitOfWork = unitOfWork,
					NameMaster = "FPlanMaster",
					NameDetail = "Bauspar",
					NameOfSet = "Bauspars",
					DetailMasterKey = (detail) => detail.FPlanID,
					EqualFunc = (master, detail) => master.GetId() == detail.FPlanID,
					GreaterFunc = (master, detail) => master.GetId() > detail.FPlanID,
					DetailMasterKeyNotNull = (detail) => detail.FPlanID != null,
					SetNavPropFunc = (master, detail) => detail.PreloadFPlanMaster = master,
					SetNavPropSetFunc = (master, details) => master.PreloadBauspars(details)
				};
			return preload.PreloadNavigationProperties();
		}
		#endregion
		#region property Table.DokumentZuordnungs (FK_DokumentZuordnung_FPlanMaster)

		private FixupCollection<DokumentZuordnung> _dokumentZuordnungs;

		public void ResetDokumentZuordnungs()
		{
			this._dokumentZuordnungs = null;
		}

		public bool DokumentZuordnungsNotNull
		{
			get { return _dokumentZuordnungs != null; }
		}

		/// <summary>
		/// Same lazy-load rules as Bauspars, keyed on FinanzplanID.
		/// </summary>
		public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungs
		{
			get
			{
				if (_dokumentZuordnungs == null)
				{
					var set = new FixupCollection<DokumentZuordnung>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<DokumentZuordnung>();
						if (HasId())
						{
							var id = GetId();
							var list = rep.Where(item => item.FinanzplanID == id).ToList();
							set.Load(list, true, true, list.Count);
						}
						else
						{
							var list = rep.Where(item => item.FinanzplanID == 0 && item.FPlanMaster == this).ToList();
							set.Load(list, true, true, list.Count);
						}
					}

					set.CollectionChanged += FixupDokumentZuordnungs;
					_dokumentZuordnungs = set;
				}
				return _dokumentZuordnungs;
			}
		}

		private void PreloadDokumentZuordnungs(List<DokumentZuordnung> liste)
		{
			var set = new FixupCollection<DokumentZuordnung>();
			// Load without adding Reference!!!
			set.Load(liste, false, true, liste.Count);
			set.CollectionChanged += FixupDokumentZuordnungs;
			_dokumentZuordnungs = set;
		}

		/// <summary>
		/// Bulk preload for document assignments, configured like the Bauspar preload but keyed on
		/// FinanzplanID.
		/// </summary>
		public static int PreloadDokumentZuordnungs(IUnitOfWork unitOfWork)
		{
			var preload = new PreloadDataAndNavProps<FPlanMaster, DokumentZuordnung, int?>
				{
					UnitOfWork = unitOfWork,
					NameMaster = "FPlanMaster",
					NameDetail = "DokumentZuordnung",
					NameOfSet = "DokumentZuordnungs",
					DetailMasterKey = (detail) => detail.FinanzplanID,
					EqualFunc = (master, detail) => master.GetId() == detail.FinanzplanID,
					GreaterFunc = (master, detail) => master.GetId() > detail.FinanzplanID,
					DetailMasterKeyNotNull = (detail) => detail.FinanzplanID != null,
					SetNavPropFunc = (master, detail) => detail.PreloadFPlanMaster = master,
					SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungs(details)
				};
			return preload.PreloadNavigationProperties();
		}
		#endregion
		#region property Table.VertragZuordnungs (FK_VertragZuordnung_FPlanMaster)

		private FixupCollection<VertragZuordnung> _vertragZuordnungs;

		public void ResetVertragZuordnungs()
		{
			this._vertragZuordnungs = null;
		}

		public bool VertragZuordnungsNotNull
		{
			get { return _vertragZuordnungs != null; }
		}

		/// <summary>
		/// Same lazy-load rules as Bauspars, keyed on FinanzplanID.
		/// </summary>
		public virtual FixupCollection<VertragZuordnung> VertragZuordnungs
		{
			get
			{
				if (_vertragZuordnungs == null)
				{
					var set = new FixupCollection<VertragZuordnung>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<VertragZuordnung>();
						if (HasId())
						{
							var id = GetId();
							var list = rep.Where(item => item.FinanzplanID == id).ToList();
							set.Load(list, true, true, list.Count);
						}
						else
						{
							var list = rep.Where(item => item.FinanzplanID == 0 && item.FPlanMaster == this).ToList();
							set.Load(list, true, true, list.Count);
						}
					}

					set.CollectionChanged += FixupVertragZuordnungs;
					_vertragZuordnungs = set;
				}
				return _vertragZuordnungs;
			}
		}

		private void PreloadVertragZuordnungs(List<VertragZuordnung> liste)
		{
			var set = new FixupCollection<VertragZuordnung>();
			// Load without adding Reference!!!
			set.Load(liste, false, true, liste.Count);
			set.CollectionChanged += FixupVertragZuordnungs;
			_vertragZuordnungs = set;
		}

		/// <summary>
		/// Bulk preload for contract assignments, keyed on FinanzplanID.
		/// </summary>
		public static int PreloadVertragZuordnungs(IUnitOfWork unitOfWork)
		{
			var preload = new PreloadDataAndNavProps<FPlanMaster, VertragZuordnung, int?>
				{
					UnitOfWork = unitOfWork,
					NameMaster = "FPlanMaster",
					NameDetail = "VertragZuordnung",
					NameOfSet = "VertragZuordnungs",
					DetailMasterKey = (detail) => detail.FinanzplanID,
					EqualFunc = (master, detail) => master.GetId() == detail.FinanzplanID,
					GreaterFunc = (master, detail) => master.GetId() > detail.FinanzplanID,
					DetailMasterKeyNotNull = (detail) => detail.FinanzplanID != null,
					SetNavPropFunc = (master, detail) => detail.PreloadFPlanMaster = master,
					SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungs(details)
				};
			return preload.PreloadNavigationProperties();
		}
		#endregion

		#endregion
		#region Navigation properties 1:m (with preloading)

		#region property Table.Hypoths (Hypoth_FPlan)

		private FixupCollection<Hypoth> _hypoths;

		public void ResetHypoths()
		{
			this._hypoths = null;
		}

		public bool HypothsNotNull
		{
			get { return _hypoths != null; }
		}

		/// <summary>
		/// Same lazy-load rules as Bauspars, keyed on FPlanID; the FPlan getter and DoBeforeDelete
		/// both read this set.
		/// </summary>
		public virtual FixupCollection<Hypoth> Hypoths
		{
			get
			{
				if (_hypoths == null)
				{
					var set = new FixupCollection<Hypoth>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<Hypoth>();
						if (HasId())
						{
							var id = GetId();
							var list = rep.Where(item => item.FPlanID == id).ToList();
							set.Load(list, true, true, list.Count);
						}
						else
						{
							var list = rep.Where(item => item.FPlanID == 0 && item.FPlanMaster == this).ToList();
							set.Load(list, true, true, list.Count);
						}
					}

					set.CollectionChanged += FixupHypoths;
					_hypoths = set;
				}
				return _hypoths;
			}
		}

		private void PreloadHypoths(List<Hypoth> liste)
		{
			var set = new FixupCollection<Hypoth>();
			// Load without adding Reference!!!
			set.Load(liste, false, true, liste.Count);
			set.CollectionChanged += FixupHypoths;
			_hypoths = set;
		}

		/// <summary>
		/// Bulk preload for Hypoth children, keyed on FPlanID.
		/// </summary>
		public static int PreloadHypoths(IUnitOfWork unitOfWork)
		{
			var preload = new PreloadDataAndNavProps<FPlanMaster, Hypoth, int?>
				{
					UnitOfWork = unitOfWork,
					NameMaster = "FPlanMaster",
					NameDetail = "Hypoth",
					NameOfSet = "Hypoths",
					DetailMasterKey = (detail) => detail.FPlanID,
					EqualFunc = (master, detail) => master.GetId() == detail.FPlanID,
					GreaterFunc = (master, detail) => master.GetId() > detail.FPlanID,
					DetailMasterKeyNotNull = (detail) => detail.FPlanID != null,
					SetNavPropFunc = (master, detail) => detail.PreloadFPlanMaster = master,
					SetNavPropSetFunc = (master, details) => master.PreloadHypoths(details)
				};
			return preload.PreloadNavigationProperties();
		}
		#endregion
		#region property Table.Kontoes (FK_Konto_FPlan)

		private FixupCollection<Konto> _kontoes;

		public void ResetKontoes()
		{
			this._kontoes = null;
		}

		public bool KontoesNotNull
		{
			get { return _kontoes != null; }
		}

		/// <summary>
		/// Same lazy-load rules as Bauspars, but this table's key column is FPlanMasterID.
		/// </summary>
		public virtual FixupCollection<Konto> Kontoes
		{
			get
			{
				if (_kontoes == null)
				{
					var set = new FixupCollection<Konto>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<Konto>();
						if (HasId())
						{
							var id = GetId();
							var list = rep.Where(item => item.FPlanMasterID == id).ToList();
							set.Load(list, true, true, list.Count);
						}
						else
						{
							var list = rep.Where(item => item.FPlanMasterID == 0 && item.FPlanMaster == this).ToList();
							set.Load(list, true, true, list.Count);
						}
					}

					set.CollectionChanged += FixupKontoes;
					_kontoes = set;
				}
				return _kontoes;
			}
		}

		private void PreloadKontoes(List<Konto> liste)
		{
			var set = new FixupCollection<Konto>();
			// Load without adding Reference!!!
			set.Load(liste, false, true, liste.Count);
			set.CollectionChanged += FixupKontoes;
			_kontoes = set;
		}

		/// <summary>
		/// Bulk preload for Konto children, keyed on FPlanMasterID.
		/// </summary>
		public static int PreloadKontoes(IUnitOfWork unitOfWork)
		{
			var preload = new PreloadDataAndNavProps<FPlanMaster, Konto, int?>
				{
					UnitOfWork = unitOfWork,
					NameMaster = "FPlanMaster",
					NameDetail = "Konto",
					NameOfSet = "Kontoes",
					DetailMasterKey = (detail) => detail.FPlanMasterID,
					EqualFunc = (master, detail) => master.GetId() == detail.FPlanMasterID,
					GreaterFunc = (master, detail) => master.GetId() > detail.FPlanMasterID,
					DetailMasterKeyNotNull = (detail) => detail.FPlanMasterID != null,
					SetNavPropFunc = (master, detail) => detail.PreloadFPlanMaster = master,
					SetNavPropSetFunc = (master, details) => master.PreloadKontoes(details)
				};
			return preload.PreloadNavigationProperties();
		}
		#endregion
		#region property Table.Lebens (FPlan_Leben)

		private FixupCollection<Leben> _lebens;

		public void ResetLebens()
		{
			this._lebens = null;
		}

		public bool LebensNotNull
		{
			get { return _lebens != null; }
		}

		/// <summary>
		/// Same lazy-load rules as Bauspars, keyed on FPlanID.
		/// </summary>
		public virtual FixupCollection<Leben> Lebens
		{
			get
			{
				if (_lebens == null)
				{
					var set = new FixupCollection<Leben>();
					if (UnitOfWork != null)
					{
						var rep = GetRepository<Leben>();
						if (HasId())
						{
							var id = GetId();
							var list = rep.Where(item => item.FPlanID == id).ToList();
							set.Load(list, true, true, list.Count);
						}
						else
						{
							var list = rep.Where(item => item.FPlanID == 0 && item.FPlanMaster == this).ToList();
							set.Load(list, true, true, list.Count);
						}
					}

					set.CollectionChanged += FixupLebens;
					_lebens = set;
				}
				return _lebens;
			}
		}

		private void PreloadLebens(List<Leben> liste)
		{
			var set = new FixupCollection<Leben>();
			// Load without adding Reference!!!
			set.Load(liste, false, true, liste.Count);
			set.CollectionChanged += FixupLebens;
			_lebens = set;
		}

		/// <summary>
		/// Bulk preload for Leben children, keyed on FPlanID.
		/// </summary>
		public static int PreloadLebens(IUnitOfWork unitOfWork)
		{
			var preload = new PreloadDataAndNavProps<FPlanMaster, Leben, int?>
				{
					UnitOfWork = unitOfWork,
					NameMaster = "FPlanMaster",
					NameDetail = "Leben",
					NameOfSet = "Lebens",
					DetailMasterKey = (detail) => detail.FPlanID,
					EqualFunc = (master, detail) => master.GetId() == detail.FPlanID,
					GreaterFunc = (master, detail) => master.GetId() > detail.FPlanID,
					DetailMasterKeyNotNull = (detail) => detail.FPlanID != null,
					SetNavPropFunc = (master, detail) => detail.PreloadFPlanMaster = master,
					SetNavPropSetFunc = (master, details) => master.PreloadLebens(details)
				};
			return preload.PreloadNavigationProperties();
		}
		#endregion

		#endregion
		#region convenience method PreloadDataAndAllNavigationSets

		/// <summary>
		/// Runs all six bulk preloads in turn and discards their counts.
		/// </summary>
		public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
		{
			PreloadBauspars(unitOfWork);
			PreloadDokumentZuordnungs(unitOfWork);
			PreloadVertragZuordnungs(unitOfWork);
			PreloadHypoths(unitOfWork);
			PreloadKontoes(unitOfWork);
			PreloadLebens(unitOfWork);
			
		}
		#endregion
		#region FixUp methods

		/// <summary>
		/// Keeps the child-to-master reference in step with set membership: every added item points
		/// to this plan.
		/// </summary>
		private void FixupBauspars(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (Bauspar added in e.NewItems)
				{
					added.FPlanMaster = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (Bauspar removed in e.OldItems)
				{
					// A removed item is cleared only if it still points here, so an item already
					// moved to another plan keeps its new master.
					if (removed.FPlanMaster == this)
					{
						removed.FPlanMaster = null;
					}
				}
			}
		}
		/// <summary>
		/// Same fixup rules as for Bauspars, applied to document assignments.
		/// </summary>
		private void FixupDokumentZuordnungs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (DokumentZuordnung added in e.NewItems)
				{
					added.FPlanMaster = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (DokumentZuordnung removed in e.OldItems)
				{
					if (removed.FPlanMaster == this)
					{
						removed.FPlanMaster = null;
					}
				}
			}
		}
		/// <summary>
		/// Same fixup rules as for Bauspars, applied to contract assignments.
		/// </summary>
		private void FixupVertragZuordnungs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (VertragZuordnung added in e.NewItems)
				{
					added.FPlanMaster = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (VertragZuordnung removed in e.OldItems)
				{
					if (removed.FPlanMaster == this)
					{
						removed.FPlanMaster = null;
					}
				}
			}
		}
		/// <summary>
		/// Same fixup rules as for Bauspars, applied to Hypoth children.
		/// </summary>
		private void FixupHypoths(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (Hypoth added in e.NewItems)
				{
					added.FPlanMaster = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (Hypoth removed in e.OldItems)
				{
					if (removed.FPlanMaster == this)
					{
						removed.FPlanMaster = null;
					}
				}
			}
		}
		/// <summary>
		/// Same fixup rules as for Bauspars, applied to Konto children.
		/// </summary>
		private void FixupKontoes(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (Konto added in e.NewItems)
				{
					added.FPlanMaster = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (Konto removed in e.OldItems)
				{
					if (removed.FPlanMaster == this)
					{
						removed.FPlanMaster = null;
					}
				}
			}
		}
		/// <summary>
		/// Same fixup rules as for Bauspars, applied to Leben children.
		/// </summary>
		private void FixupLebens(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (Leben added in e.NewItems)
				{
					added.FPlanMaster = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (Leben removed in e.OldItems)
				{
					if (removed.FPlanMaster == this)
					{
						removed.FPlanMaster = null;
					}
				}
			}
		}

		#endregion
		#region overrides of MeinGeldPocoBase

		/// <summary>
		/// Adds this entity to its repository only when a unit of work and a repository exist;
		/// otherwise nothing happens.
		/// </summary>
		public override void AddToRepository()
		{
			if (UnitOfWork != null)
			{
				var rep = GetRepository<FPlanMaster>();
				if (rep != null)
				{
					rep.Add(this);
				}
			}
		}

		/// <summary>
		/// Detaches children only from sets that are already loaded, so deleting does not force a
		/// repository load just to empty them.
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();

			if (BausparsNotNull)
			{
				// Iterates a copy because each Remove changes the collection being emptied.
				foreach (var entry in this.Bauspars.ToList())
				{
					// Danach ist entry.FPlanMaster null
					this.Bauspars.Remove(entry);
				}
			}
			if (DokumentZuordnungsNotNull)
			{
				foreach (var entry in this.DokumentZuordnungs.ToList())
				{
					// Danach ist entry.FPlanMaster null
					this.DokumentZuordnungs.Remove(entry);
				}
			}
			if (VertragZuordnungsNotNull)
			{
				foreach (var entry in this.VertragZuordnungs.ToList())
				{
					// Danach ist entry.FPlanMaster null
					this.VertragZuordnungs.Remove(entry);
				}
			}
			if (HypothsNotNull)
			{
				foreach (var entry in this.Hypoths.ToList())
				{
					// Danach ist entry.FPlanMaster null
					this.Hypoths.Remove(entry);
				}
			}
			if (KontoesNotNull)
			{
				foreach (var entry in this.Kontoes.ToList())
				{
					// Danach ist entry.FPlanMaster null
					this.Kontoes.Remove(entry);
				}
			}
			if (LebensNotNull)
			{
				foreach (var entry in this.Lebens.ToList())
				{
					// Danach ist entry.FPlanMaster null
					this.Lebens.Remove(entry);
				}
			}
			
		}

		/// <summary>
		/// Lists child entities for All or Children and returns an empty list for any other type.
		/// With skipNullSets true, sets not yet loaded are skipped; with false, reading the
		/// properties loads every set first.
		/// </summary>
		public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
		{
			var retList = new List<ILinkedEntity>();

			if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
			{
				if (this._bauspars != null || skipNullSets == false)
				{
					foreach (var entry in this.Bauspars)
					{
						retList.Add(new LinkedEntity()
							{
								Entity = entry,
								IsSet = true,
								Name = "Bauspars"
							});
					}
				}
				if (this._dokumentZuordnungs != null || skipNullSets == false)
				{
					foreach (var entry in this.DokumentZuordnungs)
					{
						retList.Add(new LinkedEntity()
							{
								Entity = entry,
								IsSet = true,
								Name = "DokumentZuordnungs"
							});
					}
				}
				if (this._vertragZuordnungs != null || skipNullSets == false)
				{
					foreach (var entry in this.VertragZuordnungs)
					{
						retList.Add(new LinkedEntity()
							{
								Entity = entry,
								IsSet = true,
								Name = "VertragZuordnungs"
							});
					}
				}
				if (this._hypoths != null || skipNullSets == false)
				{
					foreach (var entry in this.Hypoths)
					{
						retList.Add(new LinkedEntity()
							{
								Entity = entry,
								IsSet = true,
								Name = "Hypoths"
							});
					}
				}
				if (this._kontoes != null || skipNullSets == false)
				{
					foreach (var entry in this.Kontoes)
					{
						retList.Add(new LinkedEntity()
							{
								Entity = entry,
								IsSet = true,
								Name = "Kontoes"
							});
					}
				}
				if (this._lebens != null || skipNullSets == false)
				{
					foreach (var entry in this.Lebens)
					{
						retList.Add(new LinkedEntity()
							{
								Entity = entry,
								IsSet = true,
								Name = "Lebens"
							});
					}
				}
				
			}
			return retList;
		}

		#endregion
	}
}
