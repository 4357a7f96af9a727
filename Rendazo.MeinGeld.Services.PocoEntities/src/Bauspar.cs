/*
 * Represents one building-savings contract row as a change-tracked entity. Each property setter
 * records an edit and raises a change notification; string setters apply a length check and date
 * setters clamp to the allowed range. Rows are read from a DbDataReader through column ordinals
 * that are cached once, for all instances, in static fields and a dictionary. The FPlanMaster link
 * and the BausparFoerders, BausparSonders and BSVors child sets load lazily from the unit of
 * work's repositories, or in bulk through the static Preload methods, and fixup handlers keep both
 * ends of each link in step. BSVKredit converts between the stored fields and a KreditBauObject
 * calculation model in both directions, and writing it rebuilds the child rows. Before a delete,
 * the child rows are deleted first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Combines the persisted table fields with the IBaustein view (Baustein, Darlehensbetrag, Vom,
	/// KreditType, Kredit), which presents the contract as one credit component built from the
	/// BSVKredit model.
	/// </summary>
	public class Bauspar: BausparBase, IBausparPlain, IBaustein
    {
		#region Private Fields

		/// <summary>
		/// Primary key. A value of 0 or less on a new entity means no id has been assigned yet, and
		/// the BausparID getter fills it on first read.
		/// </summary>
		private int _bausparID;
		/// <summary>
		/// Nullable foreign key to FPlanMaster. It is kept consistent with _fPlanMaster by the
		/// FPlanID setter and FixupFPlanMaster. Null means the contract belongs to no master.
		/// </summary>
		private int? _fPlanID;
		private string _bezeichnung;
		/// <summary>
		/// The same limit feeds the setter's CheckStringLength call and the cut in
		/// SetBezeichnungSafe, so changing the constant changes both paths together.
		/// </summary>
		public const int CBezeichnungMaxLength = 100;
		private string _institut;
		public const int CInstitutMaxLength = 50;
		private string _bausparnummer;
		public const int CBausparnummerMaxLength = 50;
		private string _tarif;
		public const int CTarifMaxLength = 50;
		private DateTime? _bausparVertragDate;
		/// <summary>
		/// Amount fields such as this one are divided by FinanzGlobals.GlobalUFaktor when BSVKredit
		/// copies them into the credit model, and multiplied by it when they are copied back. The
		/// Proz and Zins fields are copied without scaling.
		/// </summary>
		private decimal? _bausparSumme;
		private decimal? _abschlussGebuehrProz;
		private decimal? _abschlussGebuehrDEM;
		private decimal? _mindestGuthabenProz;
		private decimal? _mindestGuthabenDEM;
		private DateTime? _beginnDate;
		private decimal? _sparzins;
		private decimal? _mtlSparrate;
		private decimal? _soforteinzahlung;
		private decimal? _ktoGebuehrSpar;
		private bool? _mitfinaziert;
		private DateTime? _ende;
		private bool? _endeDateFest;
		private bool? _wohnPraemBerechtigt;
		private DateTime? _zuteilungLautBSK;
		private decimal? _nominalZins;
		private decimal? _minTilBetrag;
		private decimal? _darlGebuehr;
		private decimal? _reschuldvers;
		private decimal? _ktoGebuehrKredit;
		private DateTime? _ratentermin;
		/// <summary>
		/// RateSchuessig, RatenPeriode, VerrechSchuessig and VerrechPeriode are stored as plain
		/// ints. BSVKredit casts them to TBuchungsArt and TBuchungsIntervall, so the stored numbers
		/// must match those enums' values.
		/// </summary>
		private int? _rateSchuessig;
		private int? _ratenPeriode;
		private DateTime? _zinsverech;
		private int? _verrechSchuessig;
		private int? _verrechPeriode;
		/// <summary>
		/// Stored as an int. The BSVKredit getter divides it by the factor like an amount, while
		/// the BSVKredit setter always writes 0 here.
		/// </summary>
		private int? _ratenhoehe;
		private bool? _abloesung;
		private int? _abloeseDBID;
		private int? _abloeseTyp;
		private bool? _altKredit;
		private bool? _ablGebmf;
		private string _verwendungszweck;
		public const int CVerwendungszweckMaxLength = 255;
		private string _infos;
		private string _notizen;
		private int? _mindestwartezeit;
		private bool? _useVorausdarlehen;
		/// <summary>
		/// Row-version bytes from the table. GetRowVersion and SetRowVersion convert them to and
		/// from a ulong for the base class.
		/// </summary>
		private byte[] _sSMA_TimeStamp;
		/// <summary>
		/// While true, the FPlanMaster getter returns the cached _fPlanMaster without reloading it.
		/// Only the FPlanMaster setter sets it, inside try/finally, so FixupFPlanMaster sees the
		/// newly assigned master and not a reloaded one.
		/// </summary>
		private bool lockFPlanMaster;
		/// <summary>
		/// Cached master entity. It may be out of step with _fPlanID until the getter next compares
		/// the two ids.
		/// </summary>
		private FPlanMaster _fPlanMaster;
		/// <summary>
		/// Child collections. Null means not loaded yet: the collection getters build them on first
		/// access, and the Reset methods and RestorePocoState set them back to null to force a
		/// reload.
		/// </summary>
		private FixupCollection<BausparFoerder> _bausparFoerders;
		private FixupCollection<BausparSonder> _bausparSonders;
		private FixupCollection<BSVor> _bSVors;
		/// <summary>
		/// True only while the FPlanID setter runs. It stops FixupFPlanMaster from nulling FPlanID
		/// when the setter itself clears a mismatched master.
		/// </summary>
		private bool _settingFK;

		#endregion

		#region Public Constants

		/// <summary>
		/// These names serve both as the column names looked up in the data reader and as the
		/// property names passed to BeginEdit and OnPropertyChanged. Renaming one affects both
		/// uses.
		/// </summary>
		public const string CFieldBausparID = "BausparID";
		public const string CFieldFPlanID = "FPlanID";
		public const string CFieldBezeichnung = "Bezeichnung";
		public const string CFieldInstitut = "Institut";
		public const string CFieldBausparnummer = "Bausparnummer";
		public const string CFieldTarif = "Tarif";
		public const string CFieldBausparVertragDate = "BausparVertragDate";
		public const string CFieldBausparSumme = "BausparSumme";
		public const string CFieldAbschlussGebuehrProz = "AbschlussGebuehrProz";
		public const string CFieldAbschlussGebuehrDEM = "AbschlussGebuehrDEM";
		public const string CFieldMindestGuthabenProz = "MindestGuthabenProz";
		public const string CFieldMindestGuthabenDEM = "MindestGuthabenDEM";
		public const string CFieldBeginnDate = "BeginnDate";
		public const string CFieldSparzins = "Sparzins";
		public const string CFieldMtlSparrate = "MtlSparrate";
		public const string CFieldSoforteinzahlung = "Soforteinzahlung";
		public const string CFieldKtoGebuehrSpar = "KtoGebuehrSpar";
		public const string CFieldmitfinaziert = "mitfinaziert";
		public const string CFieldEnde = "Ende";
		public const string CFieldEndeDateFest = "EndeDateFest";
		public const string CFieldWohnPraemBerechtigt = "WohnPraemBerechtigt";
		public const string CFieldZuteilungLautBSK = "ZuteilungLautBSK";
		public const string CFieldNominalZins = "NominalZins";
		public const string CFieldMinTilBetrag = "MinTilBetrag";
		public const string CFieldDarlGebuehr = "DarlGebuehr";
		public const string CFieldReschuldvers = "Reschuldvers";
		public const string CFieldKtoGebuehrKredit = "KtoGebuehrKredit";
		public const string CFieldRatentermin = "Ratentermin";
		public const string CFieldRateSchuessig = "RateSchuessig";
		public const string CFieldRatenPeriode = "RatenPeriode";
		public const string CFieldZinsverech = "Zinsverech";
		public const string CFieldVerrechSchuessig = "VerrechSchuessig";
		public const string CFieldVerrechPeriode = "VerrechPeriode";
		public const string CFieldRatenhoehe = "Ratenhoehe";
		public const string CFieldAbloesung = "Abloesung";
		public const string CFieldAbloeseDBID = "AbloeseDBID";
		public const string CFieldAbloeseTyp = "AbloeseTyp";
		public const string CFieldAltKredit = "AltKredit";
		public const string CFieldAblGebmf = "AblGebmf";
		public const string CFieldVerwendungszweck = "Verwendungszweck";
		public const string CFieldInfos = "Infos";
		public const string CFieldNotizen = "Notizen";
		public const string CFieldMindestwartezeit = "Mindestwartezeit";
		public const string CFieldUseVorausdarlehen = "UseVorausdarlehen";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		#endregion

		#region Integers for Indexed Property Access

		/// <summary>
		/// Column ordinals are static and shared by every Bauspar instance. They stay 0 until
		/// InitFieldIdxDict has run, and InternalLoadDataFromReader calls it first whenever
		/// CFieldIdxDict is null.
		/// </summary>
		public static int IdxBausparID { get; private set; }
		public static int IdxFPlanID { get; private set; }
		public static int IdxBezeichnung { get; private set; }
		public static int IdxInstitut { get; private set; }
		public static int IdxBausparnummer { get; private set; }
		public static int IdxTarif { get; private set; }
		public static int IdxBausparVertragDate { get; private set; }
		public static int IdxBausparSumme { get; private set; }
		public static int IdxAbschlussGebuehrProz { get; private set; }
		public static int IdxAbschlussGebuehrDEM { get; private set; }
		public static int IdxMindestGuthabenProz { get; private set; }
		public static int IdxMindestGuthabenDEM { get; private set; }
		public static int IdxBeginnDate { get; private set; }
		public static int IdxSparzins { get; private set; }
		public static int IdxMtlSparrate { get; private set; }
		public static int IdxSoforteinzahlung { get; private set; }
		public static int IdxKtoGebuehrSpar { get; private set; }
		public static int Idxmitfinaziert { get; private set; }
		public static int IdxEnde { get; private set; }
		public static int IdxEndeDateFest { get; private set; }
		public static int IdxWohnPraemBerechtigt { get; private set; }
		public static int IdxZuteilungLautBSK { get; private set; }
		public static int IdxNominalZins { get; private set; }
		public static int IdxMinTilBetrag { get; private set; }
		public static int IdxDarlGebuehr { get; private set; }
		public static int IdxReschuldvers { get; private set; }
		public static int IdxKtoGebuehrKredit { get; private set; }
		public static int IdxRatentermin { get; private set; }
		public static int IdxRateSchuessig { get; private set; }
		public static int IdxRatenPeriode { get; private set; }
		public static int IdxZinsverech { get; private set; }
		public static int IdxVerrechSchuessig { get; private set; }
		public static int IdxVerrechPeriode { get; private set; }
		public static int IdxRatenhoehe { get; private set; }
		public static int IdxAbloesung { get; private set; }
		public static int IdxAbloeseDBID { get; private set; }
		public static int IdxAbloeseTyp { get; private set; }
		public static int IdxAltKredit { get; private set; }
		public static int IdxAblGebmf { get; private set; }
		public static int IdxVerwendungszweck { get; private set; }
		public static int IdxInfos { get; private set; }
		public static int IdxNotizen { get; private set; }
		public static int IdxMindestwartezeit { get; private set; }
		public static int IdxUseVorausdarlehen { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }

		#endregion

		#region IPocoBase Members

		/// <summary>
		/// Loaded entities always count as having an id. New ones count only after BausparID has
		/// been assigned a positive value, for example by an earlier read of the BausparID getter.
		/// </summary>
		public override bool HasId() {
			return !this.IsNew || _bausparID > 0;
		}

		/// <summary>
		/// Returns the value of the ID field(s).
		/// 
		/// The derived classes should override this method and return the
		/// actual ID value. This is the result of GetId().
		/// </summary>
		/// <returns>The ID value.</returns>
		public override int GetId() {
			// Goes through the BausparID getter, so calling GetId on a new entity can assign its
			// id as a side effect.
			return BausparID;
		}

		public virtual int BausparID {
			get {
				// Lazy id assignment for new rows: the result of GetNextId is stored directly in
				// the field, with no BeginEdit and no change notification. Later reads return the
				// same value because the field is then positive.
				if ((this._bausparID <= 0) && this.IsNew) {
					_bausparID = GetNextId(_bausparID);
				}
				return this._bausparID;
			}
			set {
				// The edit is recorded and the notification raised only when the value actually
				// changes. Assigning the current id again does nothing.
				if (this._bausparID != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldBausparID);
					this._bausparID = value;
					this.OnPropertyChanged(null, Bauspar.CFieldBausparID);
				}
			}
		}

		public virtual int? FPlanID {
			get {
				return this._fPlanID;
			}
			set {
				// The try/finally makes sure _settingFK is reset even if BeginEdit or the master
				// lookup throws, so later fixups are not wrongly suppressed.
				try {
					_settingFK = true;
					if (this._fPlanID != value) {
						this.BeginEdit<Bauspar>(Bauspar.CFieldFPlanID);
						// If the currently linked master has a different id, it is detached.
						// Example: the master has FPlanMasterID 5 and FPlanID is set to 7.
						// FPlanMaster = null runs FixupFPlanMaster, which removes this entity from
						// the old master's Bauspars if that set is loaded; because _settingFK is
						// true, FPlanID is not nulled. Then 7 is stored. Reading FPlanMaster here
						// may load the master from the repository first.
						if (this.FPlanMaster != null && this.FPlanMaster.FPlanMasterID != value) {
							this.FPlanMaster = null;
						}
						this._fPlanID = value;
						this.OnPropertyChanged(null, Bauspar.CFieldFPlanID);
					}
				}
				finally {
					_settingFK = false;
				}
			}
		}

		public virtual string Bezeichnung {
			get {
				return this._bezeichnung;
			}
			set {
				if (this._bezeichnung != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldBezeichnung);
					// CheckStringLength takes the value by ref, so whatever it leaves in value is
					// what gets stored. It runs after BeginEdit, so the edit is recorded before
					// the check.
					this.CheckStringLength(BezeichnungMaxLength, ref value, Bauspar.CFieldBezeichnung);
					this._bezeichnung = value;
					this.OnPropertyChanged(null, Bauspar.CFieldBezeichnung);
				}
			}
		}

		/// <summary>
		/// Instance view of the constant, used by the setter so the limit can be read through the
		/// object.
		/// </summary>
		public int BezeichnungMaxLength { get { return CBezeichnungMaxLength; } }

        public bool SetBezeichnungSafe(String newContent)
        {
            // Cuts silently instead of throwing.
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// Cuts newContent with CutStringToLength to the 100-character limit and assigns the result
        /// through the normal Bezeichnung setter, so edit tracking and notification still happen.
        /// It returns whether cutting was needed. With exceptOnCut true, an overlong input throws
        /// StringPropertyToLongException and the property keeps its old value.
        /// </summary>
        public bool SetBezeichnungSafe(String newContent, bool exceptOnCut)
        {
            bool isCut;

            string cutResult = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Bauspar.CBezeichnungMaxLength, out isCut);

            // The throw comes before the assignment, so a rejected value never reaches the
            // property.
            if (isCut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Bezeichnung,
                    MaxLength = Bauspar.CBezeichnungMaxLength
                };
                
            }

            Bezeichnung = cutResult;

            // True tells the caller that the stored text is shorter than what was passed in.
            return isCut;
        }

		public virtual string Institut {
			get {
				return this._institut;
			}
			set {
				if (this._institut != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldInstitut);
					this.CheckStringLength(InstitutMaxLength, ref value, Bauspar.CFieldInstitut);
					this._institut = value;
					this.OnPropertyChanged(null, Bauspar.CFieldInstitut);
				}
			}
		}

		public int InstitutMaxLength { get { return CInstitutMaxLength; } }

        public bool SetInstitutSafe(String newContent)
        {
            return SetInstitutSafe(newContent, false);
        }

        /// <summary>
        /// Same pattern as SetBezeichnungSafe, with the 50-character Institut limit.
        /// </summary>
        public bool SetInstitutSafe(String newContent, bool exceptOnCut)
        {
            bool isCut;

            string cutResult = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Bauspar.CInstitutMaxLength, out isCut);

            if (isCut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Institut,
                    MaxLength = Bauspar.CInstitutMaxLength
                };
                
            }

            Institut = cutResult;

            return isCut;
        }

		public virtual string Bausparnummer {
			get {
				return this._bausparnummer;
			}
			set {
				if (this._bausparnummer != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldBausparnummer);
					this.CheckStringLength(BausparnummerMaxLength, ref value, Bauspar.CFieldBausparnummer);
					this._bausparnummer = value;
					this.OnPropertyChanged(null, Bauspar.CFieldBausparnummer);
				}
			}
		}

		public int BausparnummerMaxLength { get { return CBausparnummerMaxLength; } }

        public bool SetBausparnummerSafe(String newContent)
        {
            return SetBausparnummerSafe(newContent, false);
        }

        /// <summary>
        /// Same pattern as SetBezeichnungSafe, with the 50-character Bausparnummer limit.
        /// </summary>
        public bool SetBausparnummerSafe(String newContent, bool exceptOnCut)
        {
            bool isCut;

            string cutResult = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Bauspar.CBausparnummerMaxLength, out isCut);

            if (isCut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Bausparnummer,
                    MaxLength = Bauspar.CBausparnummerMaxLength
                };
                
            }

            Bausparnummer = cutResult;

            return isCut;
        }

		public virtual string Tarif {
			get {
				return this._tarif;
			}
			set {
				if (this._tarif != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldTarif);
					this.CheckStringLength(TarifMaxLength, ref value, Bauspar.CFieldTarif);
					this._tarif = value;
					this.OnPropertyChanged(null, Bauspar.CFieldTarif);
				}
			}
		}

		public int TarifMaxLength { get { return CTarifMaxLength; } }

        public bool SetTarifSafe(String newContent)
        {
            return SetTarifSafe(newContent, false);
        }

        /// <summary>
        /// Same pattern as SetBezeichnungSafe, with the 50-character Tarif limit.
        /// </summary>
        public bool SetTarifSafe(String newContent, bool exceptOnCut)
        {
            bool isCut;

            string cutResult = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Bauspar.CTarifMaxLength, out isCut);

            if (isCut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Tarif,
                    MaxLength = Bauspar.CTarifMaxLength
                };
                
            }

            Tarif = cutResult;

            return isCut;
        }

		public virtual DateTime? BausparVertragDate {
			get {
				return this._bausparVertragDate;
			}
			set {
				// When the stored date equals DateTime.MinValue, the change check is skipped and
				// the edit path always runs, even if the same value is assigned again. For any
				// other stored value, including null, only a real change is recorded.
				if ((this._bausparVertragDate != System.DateTime.MinValue) ? (this._bausparVertragDate != value) : true) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldBausparVertragDate);
					// Non-null dates outside PocoBase.MinPocoDate to MaxPocoDate are clamped to
					// the nearer bound, not rejected. Null is stored unchanged. The same rule
					// applies to every date property below.
					if (value != null) {
						if (value.Value < PocoBase.MinPocoDate) {
							value = PocoBase.MinPocoDate;
						} else if (value.Value > PocoBase.MaxPocoDate) {
							value = PocoBase.MaxPocoDate;
						}
					}
					this._bausparVertragDate = value;
					this.OnPropertyChanged(null, Bauspar.CFieldBausparVertragDate);
				}
			}
		}

		public virtual decimal? BausparSumme {
			get {
				return this._bausparSumme;
			}
			set {
				// With nullable comparison, null against null counts as equal and null against a
				// number counts as different, so clearing a set amount is recorded as an edit.
				if (this._bausparSumme != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldBausparSumme);
					this._bausparSumme = value;
					this.OnPropertyChanged(null, Bauspar.CFieldBausparSumme);
				}
			}
		}

		public virtual decimal? AbschlussGebuehrProz {
			get {
				return this._abschlussGebuehrProz;
			}
			set {
				if (this._abschlussGebuehrProz != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAbschlussGebuehrProz);
					this._abschlussGebuehrProz = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAbschlussGebuehrProz);
				}
			}
		}

		public virtual decimal? AbschlussGebuehrDEM {
			get {
				return this._abschlussGebuehrDEM;
			}
			set {
				if (this._abschlussGebuehrDEM != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAbschlussGebuehrDEM);
					this._abschlussGebuehrDEM = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAbschlussGebuehrDEM);
				}
			}
		}

		public virtual decimal? MindestGuthabenProz {
			get {
				return this._mindestGuthabenProz;
			}
			set {
				if (this._mindestGuthabenProz != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldMindestGuthabenProz);
					this._mindestGuthabenProz = value;
					this.OnPropertyChanged(null, Bauspar.CFieldMindestGuthabenProz);
				}
			}
		}

		public virtual decimal? MindestGuthabenDEM {
			get {
				return this._mindestGuthabenDEM;
			}
			set {
				if (this._mindestGuthabenDEM != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldMindestGuthabenDEM);
					this._mindestGuthabenDEM = value;
					this.OnPropertyChanged(null, Bauspar.CFieldMindestGuthabenDEM);
				}
			}
		}

		public virtual DateTime? BeginnDate {
			get {
				return this._beginnDate;
			}
			set {
				if ((this._beginnDate != System.DateTime.MinValue) ? (this._beginnDate != value) : true) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldBeginnDate);
					if (value != null) {
						if (value.Value < PocoBase.MinPocoDate) {
							value = PocoBase.MinPocoDate;
						} else if (value.Value > PocoBase.MaxPocoDate) {
							value = PocoBase.MaxPocoDate;
						}
					}
					this._beginnDate = value;
					this.OnPropertyChanged(null, Bauspar.CFieldBeginnDate);
				}
			}
		}

		public virtual decimal? Sparzins {
			get {
				return this._sparzins;
			}
			set {
				if (this._sparzins != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldSparzins);
					this._sparzins = value;
					this.OnPropertyChanged(null, Bauspar.CFieldSparzins);
				}
			}
		}

		public virtual decimal? MtlSparrate {
			get {
				return this._mtlSparrate;
			}
			set {
				if (this._mtlSparrate != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldMtlSparrate);
					this._mtlSparrate = value;
					this.OnPropertyChanged(null, Bauspar.CFieldMtlSparrate);
				}
			}
		}

		public virtual decimal? Soforteinzahlung {
			get {
				return this._soforteinzahlung;
			}
			set {
				if (this._soforteinzahlung != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldSoforteinzahlung);
					this._soforteinzahlung = value;
					this.OnPropertyChanged(null, Bauspar.CFieldSoforteinzahlung);
				}
			}
		}

		public virtual decimal? KtoGebuehrSpar {
			get {
				return this._ktoGebuehrSpar;
			}
			set {
				if (this._ktoGebuehrSpar != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldKtoGebuehrSpar);
					this._ktoGebuehrSpar = value;
					this.OnPropertyChanged(null, Bauspar.CFieldKtoGebuehrSpar);
				}
			}
		}

		/// <summary>
		/// The property keeps the column's spelling, so that CFieldmitfinaziert, Idxmitfinaziert
		/// and this name stay matched by name.
		/// </summary>
		public virtual bool? mitfinaziert {
			get {
				return this._mitfinaziert;
			}
			set {
				if (this._mitfinaziert != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldmitfinaziert);
					this._mitfinaziert = value;
					this.OnPropertyChanged(null, Bauspar.CFieldmitfinaziert);
				}
			}
		}

		public virtual DateTime? Ende {
			get {
				return this._ende;
			}
			set {
				if ((this._ende != System.DateTime.MinValue) ? (this._ende != value) : true) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldEnde);
					if (value != null) {
						if (value.Value < PocoBase.MinPocoDate) {
							value = PocoBase.MinPocoDate;
						} else if (value.Value > PocoBase.MaxPocoDate) {
							value = PocoBase.MaxPocoDate;
						}
					}
					this._ende = value;
					this.OnPropertyChanged(null, Bauspar.CFieldEnde);
				}
			}
		}

		public virtual bool? EndeDateFest {
			get {
				return this._endeDateFest;
			}
			set {
				if (this._endeDateFest != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldEndeDateFest);
					this._endeDateFest = value;
					this.OnPropertyChanged(null, Bauspar.CFieldEndeDateFest);
				}
			}
		}

		public virtual bool? WohnPraemBerechtigt {
			get {
				return this._wohnPraemBerechtigt;
			}
			set {
				if (this._wohnPraemBerechtigt != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldWohnPraemBerechtigt);
					this._wohnPraemBerechtigt = value;
					this.OnPropertyChanged(null, Bauspar.CFieldWohnPraemBerechtigt);
				}
			}
		}

		public virtual DateTime? ZuteilungLautBSK {
			get {
				return this._zuteilungLautBSK;
			}
			set {
				if ((this._zuteilungLautBSK != System.DateTime.MinValue) ? (this._zuteilungLautBSK != value) : true) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldZuteilungLautBSK);
					if (value != null) {
						if (value.Value < PocoBase.MinPocoDate) {
							value = PocoBase.MinPocoDate;
						} else if (value.Value > PocoBase.MaxPocoDate) {
							value = PocoBase.MaxPocoDate;
						}
					}
					this._zuteilungLautBSK = value;
					this.OnPropertyChanged(null, Bauspar.CFieldZuteilungLautBSK);
				}
			}
		}

		public virtual decimal? NominalZins {
			get {
				return this._nominalZins;
			}
			set {
				if (this._nominalZins != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldNominalZins);
					this._nominalZins = value;
					this.OnPropertyChanged(null, Bauspar.CFieldNominalZins);
				}
			}
		}

		public virtual decimal? MinTilBetrag {
			get {
				return this._minTilBetrag;
			}
			set {
				if (this._minTilBetrag != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldMinTilBetrag);
					this._minTilBetrag = value;
					this.OnPropertyChanged(null, Bauspar.CFieldMinTilBetrag);
				}
			}
		}

		public virtual decimal? DarlGebuehr {
			get {
				return this._darlGebuehr;
			}
			set {
				if (this._darlGebuehr != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldDarlGebuehr);
					this._darlGebuehr = value;
					this.OnPropertyChanged(null, Bauspar.CFieldDarlGebuehr);
				}
			}
		}

		public virtual decimal? Reschuldvers {
			get {
				return this._reschuldvers;
			}
			set {
				if (this._reschuldvers != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldReschuldvers);
					this._reschuldvers = value;
					this.OnPropertyChanged(null, Bauspar.CFieldReschuldvers);
				}
			}
		}

		public virtual decimal? KtoGebuehrKredit {
			get {
				return this._ktoGebuehrKredit;
			}
			set {
				if (this._ktoGebuehrKredit != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldKtoGebuehrKredit);
					this._ktoGebuehrKredit = value;
					this.OnPropertyChanged(null, Bauspar.CFieldKtoGebuehrKredit);
				}
			}
		}

		public virtual DateTime? Ratentermin {
			get {
				return this._ratentermin;
			}
			set {
				if ((this._ratentermin != System.DateTime.MinValue) ? (this._ratentermin != value) : true) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldRatentermin);
					if (value != null) {
						if (value.Value < PocoBase.MinPocoDate) {
							value = PocoBase.MinPocoDate;
						} else if (value.Value > PocoBase.MaxPocoDate) {
							value = PocoBase.MaxPocoDate;
						}
					}
					this._ratentermin = value;
					this.OnPropertyChanged(null, Bauspar.CFieldRatentermin);
				}
			}
		}

		public virtual int? RateSchuessig {
			get {
				return this._rateSchuessig;
			}
			set {
				if (this._rateSchuessig != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldRateSchuessig);
					this._rateSchuessig = value;
					this.OnPropertyChanged(null, Bauspar.CFieldRateSchuessig);
				}
			}
		}

		public virtual int? RatenPeriode {
			get {
				return this._ratenPeriode;
			}
			set {
				if (this._ratenPeriode != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldRatenPeriode);
					this._ratenPeriode = value;
					this.OnPropertyChanged(null, Bauspar.CFieldRatenPeriode);
				}
			}
		}

		public virtual DateTime? Zinsverech {
			get {
				return this._zinsverech;
			}
			set {
				if ((this._zinsverech != System.DateTime.MinValue) ? (this._zinsverech != value) : true) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldZinsverech);
					if (value != null) {
						if (value.Value < PocoBase.MinPocoDate) {
							value = PocoBase.MinPocoDate;
						} else if (value.Value > PocoBase.MaxPocoDate) {
							value = PocoBase.MaxPocoDate;
						}
					}
					this._zinsverech = value;
					this.OnPropertyChanged(null, Bauspar.CFieldZinsverech);
				}
			}
		}

		public virtual int? VerrechSchuessig {
			get {
				return this._verrechSchuessig;
			}
			set {
				if (this._verrechSchuessig != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldVerrechSchuessig);
					this._verrechSchuessig = value;
					this.OnPropertyChanged(null, Bauspar.CFieldVerrechSchuessig);
				}
			}
		}

		public virtual int? VerrechPeriode {
			get {
				return this._verrechPeriode;
			}
			set {
				if (this._verrechPeriode != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldVerrechPeriode);
					this._verrechPeriode = value;
					this.OnPropertyChanged(null, Bauspar.CFieldVerrechPeriode);
				}
			}
		}

		public virtual int? Ratenhoehe {
			get {
				return this._ratenhoehe;
			}
			set {
				if (this._ratenhoehe != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldRatenhoehe);
					this._ratenhoehe = value;
					this.OnPropertyChanged(null, Bauspar.CFieldRatenhoehe);
				}
			}
		}

		public virtual bool? Abloesung {
			get {
				return this._abloesung;
			}
			set {
				if (this._abloesung != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAbloesung);
					this._abloesung = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAbloesung);
				}
			}
		}

		public virtual int? AbloeseDBID {
			get {
				return this._abloeseDBID;
			}
			set {
				if (this._abloeseDBID != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAbloeseDBID);
					this._abloeseDBID = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAbloeseDBID);
				}
			}
		}

		public virtual int? AbloeseTyp {
			get {
				return this._abloeseTyp;
			}
			set {
				if (this._abloeseTyp != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAbloeseTyp);
					this._abloeseTyp = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAbloeseTyp);
				}
			}
		}

		public virtual bool? AltKredit {
			get {
				return this._altKredit;
			}
			set {
				if (this._altKredit != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAltKredit);
					this._altKredit = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAltKredit);
				}
			}
		}

		public virtual bool? AblGebmf {
			get {
				return this._ablGebmf;
			}
			set {
				if (this._ablGebmf != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldAblGebmf);
					this._ablGebmf = value;
					this.OnPropertyChanged(null, Bauspar.CFieldAblGebmf);
				}
			}
		}

		public virtual string Verwendungszweck {
			get {
				return this._verwendungszweck;
			}
			set {
				if (this._verwendungszweck != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldVerwendungszweck);
					// Uses the 255-character limit. Infos and Notizen below have no length check
					// at all.
					this.CheckStringLength(VerwendungszweckMaxLength, ref value, Bauspar.CFieldVerwendungszweck);
					this._verwendungszweck = value;
					this.OnPropertyChanged(null, Bauspar.CFieldVerwendungszweck);
				}
			}
		}

		public int VerwendungszweckMaxLength { get { return CVerwendungszweckMaxLength; } }

        public bool SetVerwendungszweckSafe(String newContent)
        {
            return SetVerwendungszweckSafe(newContent, false);
        }

        /// <summary>
        /// Same pattern as SetBezeichnungSafe, with the 255-character Verwendungszweck limit.
        /// </summary>
        public bool SetVerwendungszweckSafe(String newContent, bool exceptOnCut)
        {
            bool isCut;

            string cutResult = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, Bauspar.CVerwendungszweckMaxLength, out isCut);

            if (isCut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = Verwendungszweck,
                    MaxLength = Bauspar.CVerwendungszweckMaxLength
                };
                
            }

            Verwendungszweck = cutResult;

            return isCut;
        }

		public virtual string Infos {
			get {
				return this._infos;
			}
			set {
				if (this._infos != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldInfos);
					this._infos = value;
					this.OnPropertyChanged(null, Bauspar.CFieldInfos);
				}
			}
		}

        public bool SetInfosSafe(String newContent)
        {
            return SetInfosSafe(newContent, false);
        }

        /// <summary>
        /// No limit applies, so the value is assigned unchanged. exceptOnCut has no effect.
        /// </summary>
        public bool SetInfosSafe(String newContent, bool exceptOnCut)
        {
            Infos = newContent;
            
			// This string cannot be cut so we can discard the exceptOnCut parameter and always returns false.

            return false;
        }

		public virtual string Notizen {
			get {
				return this._notizen;
			}
			set {
				if (this._notizen != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldNotizen);
					this._notizen = value;
					this.OnPropertyChanged(null, Bauspar.CFieldNotizen);
				}
			}
		}

        public bool SetNotizenSafe(String newContent)
        {
            return SetNotizenSafe(newContent, false);
        }

        /// <summary>
        /// Like SetInfosSafe: stored unchanged, with no cut and no exception.
        /// </summary>
        public bool SetNotizenSafe(String newContent, bool exceptOnCut)
        {
            Notizen = newContent;
            
			// This string cannot be cut so we can discard the exceptOnCut parameter and always returns false.

            return false;
        }

		public virtual int? Mindestwartezeit {
			get {
				return this._mindestwartezeit;
			}
			set {
				if (this._mindestwartezeit != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldMindestwartezeit);
					this._mindestwartezeit = value;
					this.OnPropertyChanged(null, Bauspar.CFieldMindestwartezeit);
				}
			}
		}

		public virtual bool? UseVorausdarlehen {
			get {
				return this._useVorausdarlehen;
			}
			set {
				if (this._useVorausdarlehen != value) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldUseVorausdarlehen);
					this._useVorausdarlehen = value;
					this.OnPropertyChanged(null, Bauspar.CFieldUseVorausdarlehen);
				}
			}
		}

		public virtual byte[] SSMA_TimeStamp {
			get {
				return this._sSMA_TimeStamp;
			}
			set {
				// Compares the array contents, not the references, so assigning a new array with
				// the same bytes does not count as an edit. Null against null is equal.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value)) {
					this.BeginEdit<Bauspar>(Bauspar.CFieldSSMA_TimeStamp);
					this._sSMA_TimeStamp = value;
					this.OnPropertyChanged(null, Bauspar.CFieldSSMA_TimeStamp);
				}
			}
		}

		/// <summary>
		/// Lets the base class create an empty instance of the concrete type.
		/// </summary>
		protected override PocoBase CreatePoco() {
			return new Bauspar();
		}

		/// <summary>
		/// After the base restores the fields, the cached master and child sets are dropped so that
		/// the next access reloads them to match the restored keys.
		/// </summary>
		public override void RestorePocoState() {
			base.RestorePocoState();
			_fPlanMaster = null;
			_bausparFoerders = null;
			_bausparSonders = null;
			_bSVors = null;
		}

		/// <summary>
		/// Packs the timestamp bytes into a ulong using the base class helper, and SetRowVersion
		/// does the reverse. The conversion itself is defined in the base class.
		/// </summary>
		protected override ulong GetRowVersion() {
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		/// <summary>
		/// Goes through the SSMA_TimeStamp setter, so a changed row version is recorded as an edit
		/// and raises a notification.
		/// </summary>
		protected override void SetRowVersion(ulong rowVersion) {
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}

		/// <summary>
		/// Resets all navigation properties and collections that are dependant on this entity.
		/// </summary>
		public override void ResetDependendSets() {
			// Tells the owning master to drop its Bauspars collection so it is rebuilt on its next
			// access. Reading FPlanMaster here may load the master; with no master, nothing
			// happens.
			base.ResetDependendSets();
			FPlanMaster?.ResetBauspars();
		}

		/// <summary>
		/// Copies every scalar backing field straight into destination, with no BeginEdit and no
		/// notification. Navigation caches, child sets and the cached BSVKredit object are not
		/// copied.
		/// </summary>
		public override void CopyTo(IPocoBase destination) {
			Bauspar dest = destination as Bauspar;
			// A null destination also fails this check, so it raises InvalidCastException rather
			// than NullReferenceException.
			if (!(destination is Bauspar)) {
				throw new System.InvalidCastException();
			}
			dest._bausparID = _bausparID;
			dest._fPlanID = _fPlanID;
			dest._bezeichnung = _bezeichnung;
			dest._institut = _institut;
			dest._bausparnummer = _bausparnummer;
			dest._tarif = _tarif;
			dest._bausparVertragDate = _bausparVertragDate;
			dest._bausparSumme = _bausparSumme;
			dest._abschlussGebuehrProz = _abschlussGebuehrProz;
			dest._abschlussGebuehrDEM = _abschlussGebuehrDEM;
			dest._mindestGuthabenProz = _mindestGuthabenProz;
			dest._mindestGuthabenDEM = _mindestGuthabenDEM;
			dest._beginnDate = _beginnDate;
			dest._sparzins = _sparzins;
			dest._mtlSparrate = _mtlSparrate;
			dest._soforteinzahlung = _soforteinzahlung;
			dest._ktoGebuehrSpar = _ktoGebuehrSpar;
			dest._mitfinaziert = _mitfinaziert;
			dest._ende = _ende;
			dest._endeDateFest = _endeDateFest;
			dest._wohnPraemBerechtigt = _wohnPraemBerechtigt;
			dest._zuteilungLautBSK = _zuteilungLautBSK;
			dest._nominalZins = _nominalZins;
			dest._minTilBetrag = _minTilBetrag;
			dest._darlGebuehr = _darlGebuehr;
			dest._reschuldvers = _reschuldvers;
			dest._ktoGebuehrKredit = _ktoGebuehrKredit;
			dest._ratentermin = _ratentermin;
			dest._rateSchuessig = _rateSchuessig;
			dest._ratenPeriode = _ratenPeriode;
			dest._zinsverech = _zinsverech;
			dest._verrechSchuessig = _verrechSchuessig;
			dest._verrechPeriode = _verrechPeriode;
			dest._ratenhoehe = _ratenhoehe;
			dest._abloesung = _abloesung;
			dest._abloeseDBID = _abloeseDBID;
			dest._abloeseTyp = _abloeseTyp;
			dest._altKredit = _altKredit;
			dest._ablGebmf = _ablGebmf;
			dest._verwendungszweck = _verwendungszweck;
			dest._infos = _infos;
			dest._notizen = _notizen;
			dest._mindestwartezeit = _mindestwartezeit;
			dest._useVorausdarlehen = _useVorausdarlehen;
			// Arrays are reference types, so after this line both entities point to the same
			// timestamp array.
			dest._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		/// <summary>
		/// A single dictionary from column name to ordinal, shared by all instances and filled only
		/// once per cleanup cycle.
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict() {
			return CFieldIdxDict;
		}

		/// <summary>
		/// Runs only once: later calls return at once, even when given a different reader. It
		/// relies on every reader for this entity having the same column layout.
		/// </summary>
		protected override void InitFieldIdxDict(DbDataReader reader) {
			if (CFieldIdxDict != null)
				return;

			if (reader == null)
				throw new ArgumentNullException("reader");

			// Registers a cleanup that sets the dictionary back to null, so that a later load
			// through PocoBase's cleanup path rebuilds the ordinals.
			PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

			CFieldIdxDict = new System.Collections.Generic.Dictionary<string, int>();
			// DbDataReader.GetOrdinal throws IndexOutOfRangeException when a column is missing, so
			// the reader must return all 45 columns listed here.
			IdxBausparID = reader.GetOrdinal(CFieldBausparID);
			CFieldIdxDict.Add(CFieldBausparID, Bauspar.IdxBausparID);
			IdxFPlanID = reader.GetOrdinal(CFieldFPlanID);
			CFieldIdxDict.Add(CFieldFPlanID, Bauspar.IdxFPlanID);
			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
			CFieldIdxDict.Add(CFieldBezeichnung, Bauspar.IdxBezeichnung);
			IdxInstitut = reader.GetOrdinal(CFieldInstitut);
			CFieldIdxDict.Add(CFieldInstitut, Bauspar.IdxInstitut);
			IdxBausparnummer = reader.GetOrdinal(CFieldBausparnummer);
			CFieldIdxDict.Add(CFieldBausparnummer, Bauspar.IdxBausparnummer);
			IdxTarif = reader.GetOrdinal(CFieldTarif);
			CFieldIdxDict.Add(CFieldTarif, Bauspar.IdxTarif);
			IdxBausparVertragDate = reader.GetOrdinal(CFieldBausparVertragDate);
			CFieldIdxDict.Add(CFieldBausparVertragDate, Bauspar.IdxBausparVertragDate);
			IdxBausparSumme = reader.GetOrdinal(CFieldBausparSumme);
			CFieldIdxDict.Add(CFieldBausparSumme, Bauspar.IdxBausparSumme);
			IdxAbschlussGebuehrProz = reader.GetOrdinal(CFieldAbschlussGebuehrProz);
			CFieldIdxDict.Add(CFieldAbschlussGebuehrProz, Bauspar.IdxAbschlussGebuehrProz);
			IdxAbschlussGebuehrDEM = reader.GetOrdinal(CFieldAbschlussGebuehrDEM);
			CFieldIdxDict.Add(CFieldAbschlussGebuehrDEM, Bauspar.IdxAbschlussGebuehrDEM);
			IdxMindestGuthabenProz = reader.GetOrdinal(CFieldMindestGuthabenProz);
			CFieldIdxDict.Add(CFieldMindestGuthabenProz, Bauspar.IdxMindestGuthabenProz);
			IdxMindestGuthabenDEM = reader.GetOrdinal(CFieldMindestGuthabenDEM);
			CFieldIdxDict.Add(CFieldMindestGuthabenDEM, Bauspar.IdxMindestGuthabenDEM);
			IdxBeginnDate = reader.GetOrdinal(CFieldBeginnDate);
			CFieldIdxDict.Add(CFieldBeginnDate, Bauspar.IdxBeginnDate);
			IdxSparzins = reader.GetOrdinal(CFieldSparzins);
			CFieldIdxDict.Add(CFieldSparzins, Bauspar.IdxSparzins);
			IdxMtlSparrate = reader.GetOrdinal(CFieldMtlSparrate);
			CFieldIdxDict.Add(CFieldMtlSparrate, Bauspar.IdxMtlSparrate);
			IdxSoforteinzahlung = reader.GetOrdinal(CFieldSoforteinzahlung);
			CFieldIdxDict.Add(CFieldSoforteinzahlung, Bauspar.IdxSoforteinzahlung);
			IdxKtoGebuehrSpar = reader.GetOrdinal(CFieldKtoGebuehrSpar);
			CFieldIdxDict.Add(CFieldKtoGebuehrSpar, Bauspar.IdxKtoGebuehrSpar);
			Idxmitfinaziert = reader.GetOrdinal(CFieldmitfinaziert);
			CFieldIdxDict.Add(CFieldmitfinaziert, Bauspar.Idxmitfinaziert);
			IdxEnde = reader.GetOrdinal(CFieldEnde);
			CFieldIdxDict.Add(CFieldEnde, Bauspar.IdxEnde);
			IdxEndeDateFest = reader.GetOrdinal(CFieldEndeDateFest);
			CFieldIdxDict.Add(CFieldEndeDateFest, Bauspar.IdxEndeDateFest);
			IdxWohnPraemBerechtigt = reader.GetOrdinal(CFieldWohnPraemBerechtigt);
			CFieldIdxDict.Add(CFieldWohnPraemBerechtigt, Bauspar.IdxWohnPraemBerechtigt);
			IdxZuteilungLautBSK = reader.GetOrdinal(CFieldZuteilungLautBSK);
			CFieldIdxDict.Add(CFieldZuteilungLautBSK, Bauspar.IdxZuteilungLautBSK);
			IdxNominalZins = reader.GetOrdinal(CFieldNominalZins);
			CFieldIdxDict.Add(CFieldNominalZins, Bauspar.IdxNominalZins);
			IdxMinTilBetrag = reader.GetOrdinal(CFieldMinTilBetrag);
			CFieldIdxDict.Add(CFieldMinTilBetrag, Bauspar.IdxMinTilBetrag);
			IdxDarlGebuehr = reader.GetOrdinal(CFieldDarlGebuehr);
			CFieldIdxDict.Add(CFieldDarlGebuehr, Bauspar.IdxDarlGebuehr);
			IdxReschuldvers = reader.GetOrdinal(CFieldReschuldvers);
			CFieldIdxDict.Add(CFieldReschuldvers, Bauspar.IdxReschuldvers);
			IdxKtoGebuehrKredit = reader.GetOrdinal(CFieldKtoGebuehrKredit);
			CFieldIdxDict.Add(CFieldKtoGebuehrKredit, Bauspar.IdxKtoGebuehrKredit);
			IdxRatentermin = reader.GetOrdinal(CFieldRatentermin);
			CFieldIdxDict.Add(CFieldRatentermin, Bauspar.IdxRatentermin);
			IdxRateSchuessig = reader.GetOrdinal(CFieldRateSchuessig);
			CFieldIdxDict.Add(CFieldRateSchuessig, Bauspar.IdxRateSchuessig);
			IdxRatenPeriode = reader.GetOrdinal(CFieldRatenPeriode);
			CFieldIdxDict.Add(CFieldRatenPeriode, Bauspar.IdxRatenPeriode);
			IdxZinsverech = reader.GetOrdinal(CFieldZinsverech);
			CFieldIdxDict.Add(CFieldZinsverech, Bauspar.IdxZinsverech);
			IdxVerrechSchuessig = reader.GetOrdinal(CFieldVerrechSchuessig);
			CFieldIdxDict.Add(CFieldVerrechSchuessig, Bauspar.IdxVerrechSchuessig);
			IdxVerrechPeriode = reader.GetOrdinal(CFieldVerrechPeriode);
			CFieldIdxDict.Add(CFieldVerrechPeriode, Bauspar.IdxVerrechPeriode);
			IdxRatenhoehe = reader.GetOrdinal(CFieldRatenhoehe);
			CFieldIdxDict.Add(CFieldRatenhoehe, Bauspar.IdxRatenhoehe);
			IdxAbloesung = reader.GetOrdinal(CFieldAbloesung);
			CFieldIdxDict.Add(CFieldAbloesung, Bauspar.IdxAbloesung);
			IdxAbloeseDBID = reader.GetOrdinal(CFieldAbloeseDBID);
			CFieldIdxDict.Add(CFieldAbloeseDBID, Bauspar.IdxAbloeseDBID);
			IdxAbloeseTyp = reader.GetOrdinal(CFieldAbloeseTyp);
			CFieldIdxDict.Add(CFieldAbloeseTyp, Bauspar.IdxAbloeseTyp);
			IdxAltKredit = reader.GetOrdinal(CFieldAltKredit);
			CFieldIdxDict.Add(CFieldAltKredit, Bauspar.IdxAltKredit);
			IdxAblGebmf = reader.GetOrdinal(CFieldAblGebmf);
			CFieldIdxDict.Add(CFieldAblGebmf, Bauspar.IdxAblGebmf);
			IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck);
			CFieldIdxDict.Add(CFieldVerwendungszweck, Bauspar.IdxVerwendungszweck);
			IdxInfos = reader.GetOrdinal(CFieldInfos);
			CFieldIdxDict.Add(CFieldInfos, Bauspar.IdxInfos);
			IdxNotizen = reader.GetOrdinal(CFieldNotizen);
			CFieldIdxDict.Add(CFieldNotizen, Bauspar.IdxNotizen);
			IdxMindestwartezeit = reader.GetOrdinal(CFieldMindestwartezeit);
			CFieldIdxDict.Add(CFieldMindestwartezeit, Bauspar.IdxMindestwartezeit);
			IdxUseVorausdarlehen = reader.GetOrdinal(CFieldUseVorausdarlehen);
			CFieldIdxDict.Add(CFieldUseVorausdarlehen, Bauspar.IdxUseVorausdarlehen);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, Bauspar.IdxSSMA_TimeStamp);
		}

		/// <summary>
		/// Fills the backing fields directly by ordinal, bypassing the setters. Loading therefore
		/// records no edits, raises no notifications, and skips the date clamping and string length
		/// checks.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader) {
			if (CFieldIdxDict == null) {
				InitFieldIdxDict(reader);
			}
			// Each SetValue call reads the column at the cached ordinal into the field passed by
			// ref. How database nulls are handled is left to PocoDataReader.
			var pocoReader = new PocoDataReader(reader);
			pocoReader.SetValue(ref _bausparID, Bauspar.IdxBausparID);
			pocoReader.SetValue(ref _fPlanID, Bauspar.IdxFPlanID);
			pocoReader.SetValue(ref _bezeichnung, Bauspar.IdxBezeichnung);
			pocoReader.SetValue(ref _institut, Bauspar.IdxInstitut);
			pocoReader.SetValue(ref _bausparnummer, Bauspar.IdxBausparnummer);
			pocoReader.SetValue(ref _tarif, Bauspar.IdxTarif);
			pocoReader.SetValue(ref _bausparVertragDate, Bauspar.IdxBausparVertragDate);
			pocoReader.SetValue(ref _bausparSumme, Bauspar.IdxBausparSumme);
			pocoReader.SetValue(ref _abschlussGebuehrProz, Bauspar.IdxAbschlussGebuehrProz);
			pocoReader.SetValue(ref _abschlussGebuehrDEM, Bauspar.IdxAbschlussGebuehrDEM);
			pocoReader.SetValue(ref _mindestGuthabenProz, Bauspar.IdxMindestGuthabenProz);
			pocoReader.SetValue(ref _mindestGuthabenDEM, Bauspar.IdxMindestGuthabenDEM);
			pocoReader.SetValue(ref _beginnDate, Bauspar.IdxBeginnDate);
			pocoReader.SetValue(ref _sparzins, Bauspar.IdxSparzins);
			pocoReader.SetValue(ref _mtlSparrate, Bauspar.IdxMtlSparrate);
			pocoReader.SetValue(ref _soforteinzahlung, Bauspar.IdxSoforteinzahlung);
			pocoReader.SetValue(ref _ktoGebuehrSpar, Bauspar.IdxKtoGebuehrSpar);
			pocoReader.SetValue(ref _mitfinaziert, Bauspar.Idxmitfinaziert);
			pocoReader.SetValue(ref _ende, Bauspar.IdxEnde);
			pocoReader.SetValue(ref _endeDateFest, Bauspar.IdxEndeDateFest);
			pocoReader.SetValue(ref _wohnPraemBerechtigt, Bauspar.IdxWohnPraemBerechtigt);
			pocoReader.SetValue(ref _zuteilungLautBSK, Bauspar.IdxZuteilungLautBSK);
			pocoReader.SetValue(ref _nominalZins, Bauspar.IdxNominalZins);
			pocoReader.SetValue(ref _minTilBetrag, Bauspar.IdxMinTilBetrag);
			pocoReader.SetValue(ref _darlGebuehr, Bauspar.IdxDarlGebuehr);
			pocoReader.SetValue(ref _reschuldvers, Bauspar.IdxReschuldvers);
			pocoReader.SetValue(ref _ktoGebuehrKredit, Bauspar.IdxKtoGebuehrKredit);
			pocoReader.SetValue(ref _ratentermin, Bauspar.IdxRatentermin);
			pocoReader.SetValue(ref _rateSchuessig, Bauspar.IdxRateSchuessig);
			pocoReader.SetValue(ref _ratenPeriode, Bauspar.IdxRatenPeriode);
			pocoReader.SetValue(ref _zinsverech, Bauspar.IdxZinsverech);
			pocoReader.SetValue(ref _verrechSchuessig, Bauspar.IdxVerrechSchuessig);
			pocoReader.SetValue(ref _verrechPeriode, Bauspar.IdxVerrechPeriode);
			pocoReader.SetValue(ref _ratenhoehe, Bauspar.IdxRatenhoehe);
			pocoReader.SetValue(ref _abloesung, Bauspar.IdxAbloesung);
			pocoReader.SetValue(ref _abloeseDBID, Bauspar.IdxAbloeseDBID);
			pocoReader.SetValue(ref _abloeseTyp, Bauspar.IdxAbloeseTyp);
			pocoReader.SetValue(ref _altKredit, Bauspar.IdxAltKredit);
			pocoReader.SetValue(ref _ablGebmf, Bauspar.IdxAblGebmf);
			pocoReader.SetValue(ref _verwendungszweck, Bauspar.IdxVerwendungszweck);
			pocoReader.SetValue(ref _infos, Bauspar.IdxInfos);
			pocoReader.SetValue(ref _notizen, Bauspar.IdxNotizen);
			pocoReader.SetValue(ref _mindestwartezeit, Bauspar.IdxMindestwartezeit);
			pocoReader.SetValue(ref _useVorausdarlehen, Bauspar.IdxUseVorausdarlehen);
			pocoReader.SetValue(ref _sSMA_TimeStamp, Bauspar.IdxSSMA_TimeStamp);
		}

		#endregion

		#region FixupCollection

		/// <summary>
		/// Reset the BausparFoerders collection. The map table is reloaded by the repository on first access.
		/// Only table fields are reloaded into the collection. See "Use Preload methods".
		/// </summary>
		public void ResetBausparFoerders() {
			// The next read of BausparFoerders queries the repository again. Items already handed
			// out keep their Bauspar links.
			this._bausparFoerders = null;
		}

		/// <summary>
		/// Reset the BausparSonders collection. The map table is reloaded by the repository on first access.
		/// Only table fields are reloaded into the collection. See "Use Preload methods".
		/// </summary>
		public void ResetBausparSonders() {
			// The next read of BausparSonders rebuilds the set from the repository.
			this._bausparSonders = null;
		}

		/// <summary>
		/// Reset the BSVors collection. The map table is reloaded by the repository on first access.
		/// Only table fields are reloaded into the collection. See "Use Preload methods".
		/// </summary>
		public void ResetBSVors() {
			// The next read of BSVors rebuilds the set from the repository.
			this._bSVors = null;
		}

		#endregion

		#region Navigation Properties

		#region FPlanMaster

		/// <summary>
		/// Lazily resolves the master from FPlanID, but only when not locked and when a unit of
		/// work is attached. Without a unit of work, the cached value is returned as it is.
		/// </summary>
		public virtual FPlanMaster FPlanMaster {
			get {
				if (!this.lockFPlanMaster && UnitOfWork != null) {
					// Reloads when nothing is cached or the cached master's id no longer matches
					// FPlanID. Example: with a cached master of id 5 and FPlanID changed to 7, the
					// next read fetches id 7 through GetById. A null FPlanID clears the cache.
					if (_fPlanMaster == null || _fPlanMaster.FPlanMasterID != FPlanID) {
						if (FPlanID == null) {
							_fPlanMaster = null;
						} else {
							int id = (int)FPlanID;
							_fPlanMaster = GetRepository<FPlanMaster>().GetById(id);
						}
					}
				}
				return _fPlanMaster;
			}
			set {
				// Reading through the getter first can load the current master, so that the fixup
				// below knows which master to detach from.
				FPlanMaster previousValue = this.FPlanMaster;
				if (previousValue != value) {
					try {
						// Locks the getter so that FixupFPlanMaster works with the value just
						// assigned. BeginEdit receives an empty name because the change is to a
						// link, not to a column.
						lockFPlanMaster = true;
						BeginEdit<Bauspar>("");
						_fPlanMaster = value;
						FixupFPlanMaster(previousValue);
						this.OnPropertyChanged(null, nameof(FPlanMaster));
					}
					finally {
						lockFPlanMaster = false;
					}
				}
			}
		}

		/// <summary>
		/// Sets or reads the cache directly, with no edit tracking, no fixup and no loading. It is
		/// used when a bulk preload wires up links it has already resolved.
		/// </summary>
		public FPlanMaster PreloadFPlanMaster {
			get {
				return _fPlanMaster;
			}
			set {
				_fPlanMaster = value;
			}
		}

		#endregion

		#region BausparFoerders

		/// <summary>
		/// Reports whether the set is loaded, without triggering the lazy load that reading
		/// BausparFoerders would cause.
		/// </summary>
		public bool BausparFoerdersNotNull { get { return _bausparFoerders != null; } }

		/// <summary>
		/// Built on first access. Without a unit of work, the set starts empty.
		/// </summary>
		public virtual FixupCollection<BausparFoerder> BausparFoerders {
			get {
				if (_bausparFoerders == null) {
					var newCollection = new FixupCollection<BausparFoerder>();
					if (UnitOfWork != null) {
						var repository = GetRepository<BausparFoerder>();
						// A saved entity matches children by BausparID. An unsaved one can only
						// match children that still have key 0 and point to this instance through
						// their Bauspar navigation.
						if (HasId()) {
							int id = GetId();
							var items = repository.Where(item => item.BausparID == id).ToList();
							newCollection.Load(items, true, true, items.Count);
						} else {
							var items = repository.Where(item => item.BausparID == 0 && item.Bauspar == this).ToList();
							newCollection.Load(items, true, true, items.Count);
						}
					}
					// The fixup handler is attached only after the initial items are loaded, so
					// later adds and removes keep each child's Bauspar link in step.
					newCollection.CollectionChanged += FixupBausparFoerders;
					_bausparFoerders = newCollection;
				}
				return _bausparFoerders;
			}
		}

		/// <summary>
		/// Installs a collection built from already matched details, using different Load flags
		/// from the lazy path, and attaches the same fixup handler.
		/// </summary>
		private void PreloadBausparFoerders(List<BausparFoerder> liste) {
			var newCollection = new FixupCollection<BausparFoerder>();
			newCollection.Load(liste, false, true, liste.Count);
			newCollection.CollectionChanged += FixupBausparFoerders;
			this._bausparFoerders = newCollection;
		}

		/// <summary>
		/// Bulk-loads all BausparFoerder rows and assigns them to their Bauspar masters in one pass
		/// through PreloadDataAndNavProps. It returns whatever PreloadNavigationProperties returns.
		/// </summary>
		public static int PreloadBausparFoerders(IUnitOfWork unitOfWork) {
			var processor = new PreloadDataAndNavProps<Bauspar, BausparFoerder, int?>();
			processor.UnitOfWork = unitOfWork;
			processor.NameMaster = "Bauspar";
			processor.NameDetail = "BausparFoerder";
			processor.NameOfSet = "BausparFoerders";
			// These delegates give the processor the detail's master key, the comparisons it uses
			// to match masters to details by id, a filter for details with a non-null key, and the
			// callbacks that set both ends of the link without fixup.
			processor.DetailMasterKey = detail => detail.BausparID;
			processor.EqualFunc = (master, detail) => master.GetId() == detail.BausparID;
			processor.GreaterFunc = (master, detail) => (master.GetId() > detail.BausparID);
			processor.DetailMasterKeyNotNull = detail => (detail.BausparID != null);
			processor.SetNavPropFunc = (master, detail) => { detail.PreloadBauspar = master; };
			processor.SetNavPropSetFunc = (master, details) => { master.PreloadBausparFoerders(details); };
			return processor.PreloadNavigationProperties();
		}

		#endregion BausparFoerders

		#region BausparSonders

		public bool BausparSondersNotNull { get { return _bausparSonders != null; } }

		/// <summary>
		/// Same lazy-loading rules as BausparFoerders, applied to the BausparSonder rows.
		/// </summary>
		public virtual FixupCollection<BausparSonder> BausparSonders {
			get {
				if (_bausparSonders == null) {
					var newCollection = new FixupCollection<BausparSonder>();
					if (UnitOfWork != null) {
						var repository = GetRepository<BausparSonder>();
						if (HasId()) {
							int id = GetId();
							var items = repository.Where(item => item.BausparID == id).ToList();
							newCollection.Load(items, true, true, items.Count);
						} else {
							var items = repository.Where(item => item.BausparID == 0 && item.Bauspar == this).ToList();
							newCollection.Load(items, true, true, items.Count);
						}
					}
					newCollection.CollectionChanged += FixupBausparSonders;
					_bausparSonders = newCollection;
				}
				return _bausparSonders;
			}
		}

		private void PreloadBausparSonders(List<BausparSonder> liste) {
			var newCollection = new FixupCollection<BausparSonder>();
			newCollection.Load(liste, false, true, liste.Count);
			newCollection.CollectionChanged += FixupBausparSonders;
			this._bausparSonders = newCollection;
		}

		/// <summary>
		/// Same bulk preload as PreloadBausparFoerders, for the BausparSonder details.
		/// </summary>
		public static int PreloadBausparSonders(IUnitOfWork unitOfWork) {
			var processor = new PreloadDataAndNavProps<Bauspar, BausparSonder, int?>();
			processor.UnitOfWork = unitOfWork;
			processor.NameMaster = "Bauspar";
			processor.NameDetail = "BausparSonder";
			processor.NameOfSet = "BausparSonders";
			processor.DetailMasterKey = detail => detail.BausparID;
			processor.EqualFunc = (master, detail) => master.GetId() == detail.BausparID;
			processor.GreaterFunc = (master, detail) => (master.GetId() > detail.BausparID);
			processor.DetailMasterKeyNotNull = detail => (detail.BausparID != null);
			processor.SetNavPropFunc = (master, detail) => { detail.PreloadBauspar = master; };
			processor.SetNavPropSetFunc = (master, details) => { master.PreloadBausparSonders(details); };
			return processor.PreloadNavigationProperties();
		}

		#endregion BausparSonders

		#region BSVors

		public bool BSVorsNotNull { get { return _bSVors != null; } }

		/// <summary>
		/// Same lazy-loading rules as BausparFoerders. BSVKredit reads only the first item of this
		/// set.
		/// </summary>
		public virtual FixupCollection<BSVor> BSVors {
			get {
				if (_bSVors == null) {
					var newCollection = new FixupCollection<BSVor>();
					if (UnitOfWork != null) {
						var repository = GetRepository<BSVor>();
						if (HasId()) {
							int id = GetId();
							var items = repository.Where(item => item.BausparID == id).ToList();
							newCollection.Load(items, true, true, items.Count);
						} else {
							var items = repository.Where(item => item.BausparID == 0 && item.Bauspar == this).ToList();
							newCollection.Load(items, true, true, items.Count);
						}
					}
					newCollection.CollectionChanged += FixupBSVors;
					_bSVors = newCollection;
				}
				return _bSVors;
			}
		}

		private void PreloadBSVors(List<BSVor> liste) {
			var newCollection = new FixupCollection<BSVor>();
			newCollection.Load(liste, false, true, liste.Count);
			newCollection.CollectionChanged += FixupBSVors;
			this._bSVors = newCollection;
		}

		/// <summary>
		/// Same bulk preload as PreloadBausparFoerders, for the BSVor details.
		/// </summary>
		public static int PreloadBSVors(IUnitOfWork unitOfWork) {
			var processor = new PreloadDataAndNavProps<Bauspar, BSVor, int?>();
			processor.UnitOfWork = unitOfWork;
			processor.NameMaster = "Bauspar";
			processor.NameDetail = "BSVor";
			processor.NameOfSet = "BSVors";
			processor.DetailMasterKey = detail => detail.BausparID;
			processor.EqualFunc = (master, detail) => master.GetId() == detail.BausparID;
			processor.GreaterFunc = (master, detail) => (master.GetId() > detail.BausparID);
			processor.DetailMasterKeyNotNull = detail => (detail.BausparID != null);
			processor.SetNavPropFunc = (master, detail) => { detail.PreloadBauspar = master; };
			processor.SetNavPropSetFunc = (master, details) => { master.PreloadBSVors(details); };
			return processor.PreloadNavigationProperties();
		}

		#endregion BSVors

		/// <summary>
		/// Runs the three set preloads one after another and discards their return values.
		/// </summary>
		public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork) {
		PreloadBausparFoerders(unitOfWork);
			PreloadBausparSonders(unitOfWork);
			PreloadBSVors(unitOfWork);
		}


		#region Fixup Navigation Properties

		/// <summary>
		/// Keeps both sides of the master link consistent after FPlanMaster changes: the entity is
		/// removed from the old master's set only if that set is already loaded, and is added to
		/// the new master's set. FPlanID is then synced to the new master's id, which is a no-op
		/// when they already match.
		/// </summary>
		protected void FixupFPlanMaster(FPlanMaster previousValue) {
			if (previousValue != null && previousValue.BausparsNotNull) {
				previousValue.Bauspars.Remove(this);
			}
			if (FPlanMaster != null) {
				FPlanMaster.Bauspars.Add(this);
				if (FPlanID != FPlanMaster.FPlanMasterID) {
					FPlanID = FPlanMaster.FPlanMasterID;
				}
			} else if (!_settingFK) {
				FPlanID = null;
			}
		}

		/// <summary>
		/// Sets Bauspar on every added child to this entity.
		/// </summary>
		private void FixupBausparFoerders(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if (e.NewItems != null) {
				foreach (BausparFoerder item in e.NewItems) {
					item.Bauspar = this;
				}
			}
			if (e.OldItems != null) {
				foreach (BausparFoerder item in e.OldItems) {
					// A removed child is unlinked only if it still points here, so a child that
					// was already moved to another Bauspar keeps its new link.
					if (item.Bauspar == this) {
						item.Bauspar = null;
					}
				}
			}
		}

		private void FixupBausparSonders(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if (e.NewItems != null) {
				foreach (BausparSonder item in e.NewItems) {
					item.Bauspar = this;
				}
			}
			if (e.OldItems != null) {
				foreach (BausparSonder item in e.OldItems) {
					if (item.Bauspar == this) {
						item.Bauspar = null;
					}
				}
			}
		}

		private void FixupBSVors(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if (e.NewItems != null) {
				foreach (BSVor item in e.NewItems) {
					item.Bauspar = this;
				}
			}
			if (e.OldItems != null) {
				foreach (BSVor item in e.OldItems) {
					if (item.Bauspar == this) {
						item.Bauspar = null;
					}
				}
			}
		}

		#endregion

		#endregion

		#region AddToRepository

		/// <summary>
		/// Adds the entity only when both a unit of work and a repository for Bauspar are
		/// available. Otherwise the call does nothing and raises no error.
		/// </summary>
		public override void AddToRepository() {
			if (UnitOfWork != null) {
				IEntityRepository<Bauspar> repository = GetRepository<Bauspar>();
				if (repository != null) {
					repository.Add(this);
				}
			}
		}

		#endregion

		#region UpdateNavPropsOnDelete()

		/// <summary>
		/// Detaches the entity from its master and from every child that is already loaded before a
		/// delete.
		/// </summary>
		public override void UpdateNavPropsOnDelete() {
			base.UpdateNavPropsOnDelete();
		// Runs the master setter and fixup: the entity leaves the master's set, and FPlanID
		// becomes null because _settingFK is false here.
		FPlanMaster = null;
			// Sets that were never loaded are skipped, so deleting does not trigger repository
			// queries.
			if (this.BausparFoerdersNotNull) {
				// Iterates over a copy because Remove changes the collection. Each removal goes
				// through the fixup handler, which clears the child's Bauspar link.
				foreach (BausparFoerder item in BausparFoerders.ToList()) {
					BausparFoerders.Remove(item);
				}
			}
			if (this.BausparSondersNotNull) {
				foreach (BausparSonder item in BausparSonders.ToList()) {
					BausparSonders.Remove(item);
				}
			}
			if (this.BSVorsNotNull) {
				foreach (BSVor item in BSVors.ToList()) {
					BSVors.Remove(item);
				}
			}
		}

		#endregion

		#region GetLinkedEntities

		public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets) {
			List<ILinkedEntity> result = new List<ILinkedEntity>();
			// Any type except Children includes the master link, and any type except Parents includes
			// the child sets. The link is only added when FPlanID is set.
			if (type == LinkedEntityType.All || type != LinkedEntityType.Children) {
				// The master link is added only when a foreign key exists. Reading FPlanMaster for
				// Entity may load the master.
				if (FPlanID != null) {
					result.Add(new LinkedEntity {
						Entity = FPlanMaster,
						IsSet = false,
						Name = nameof(FPlanMaster),
						Id = FPlanID,
						IdName = CFieldFPlanID
					});
				}
			}
			if (type == LinkedEntityType.All || type != LinkedEntityType.Parents) {
				// With skipNullSets true, sets that are not loaded are left out. With false,
				// reading each set forces its lazy load.
				if (this._bausparFoerders != null || !skipNullSets) {
					foreach (BausparFoerder item in BausparFoerders) {
						result.Add(new LinkedEntity {
							Entity = item,
							IsSet = true,
							Name = nameof(BausparFoerders)
						});
					}
				}
				if (this._bausparSonders != null || !skipNullSets) {
					foreach (BausparSonder item in BausparSonders) {
						result.Add(new LinkedEntity {
							Entity = item,
							IsSet = true,
							Name = nameof(BausparSonders)
						});
					}
				}
				if (this._bSVors != null || !skipNullSets) {
					foreach (BSVor item in BSVors) {
						result.Add(new LinkedEntity {
							Entity = item,
							IsSet = true,
							Name = nameof(BSVors)
						});
					}
				}
			}
			return result;
		}

		#endregion GetLinkedEntities

		#region IBausparPlain

		/// <summary>
		/// The id is read through GetId, so on a new entity this can assign the id.
		/// </summary>
		public int BausteinID {
			get {
				return GetId();
			}
		}

		/// <summary>
		/// Gets the child from the unit of work when one is attached, and otherwise creates a
		/// detached instance. CreateBausparFoerder and CreateBausparVoraus follow the same rule.
		/// </summary>
		protected virtual Rendazo.MeinGeld.Services.PocoEntities.BausparSonder CreateBausparSonder(){
			if (UnitOfWork != null) {
				return (Rendazo.MeinGeld.Services.PocoEntities.BausparSonder)UnitOfWork.CreateObject<Rendazo.MeinGeld.Services.PocoEntities.BausparSonder>();
			}
			return new Rendazo.MeinGeld.Services.PocoEntities.BausparSonder();

		}

		protected virtual Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder CreateBausparFoerder(){
			if (UnitOfWork != null) {
				return (Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder)UnitOfWork.CreateObject<Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder>();
			}
			return new Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder();

		}

		protected virtual Rendazo.MeinGeld.Services.PocoEntities.BSVor CreateBausparVoraus(){
			if (UnitOfWork != null) {
				return (Rendazo.MeinGeld.Services.PocoEntities.BSVor)UnitOfWork.CreateObject<Rendazo.MeinGeld.Services.PocoEntities.BSVor>();
			}
			return new Rendazo.MeinGeld.Services.PocoEntities.BSVor();

		}

		/// <summary>
		/// Reading BSVors can load the set first. Each item is unlinked and then, only when a unit
		/// of work is present, deleted through its repository. Without one, the items are only
		/// detached.
		/// </summary>
		protected virtual void DeleteBausparVoraus(){
			IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.BSVor> rep = null;
			if (UnitOfWork != null) {
				rep = UnitOfWork.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.BSVor>();

			}
			// Iterates over a copy, since unlinking an item may change the collection while the
			// loop runs.
			foreach (Rendazo.MeinGeld.Services.PocoEntities.BSVor item in BSVors.ToList()) {
				item.Bauspar = null;
				if (rep != null) {
					rep.Delete(item);
				}
			}
		}

		/// <summary>
		/// Same unlink-then-delete steps as DeleteBausparVoraus, for the special-payment rows.
		/// </summary>
		protected virtual void DeleteBausparSonder(){
			IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.BausparSonder> rep = null;
			if (UnitOfWork != null) {
				rep = UnitOfWork.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.BausparSonder>();

			}
			foreach (Rendazo.MeinGeld.Services.PocoEntities.BausparSonder item in BausparSonders.ToList()) {
				item.Bauspar = null;
				if (rep != null) {
					rep.Delete(item);
				}
			}
		}

		/// <summary>
		/// Same unlink-then-delete steps as DeleteBausparVoraus, for the subsidy rows.
		/// </summary>
		protected virtual void DeleteBausparFoerder(){
			IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder> rep = null;
			if (UnitOfWork != null) {
				rep = UnitOfWork.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder>();

			}
			foreach (Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder item in BausparFoerders.ToList()) {
				item.Bauspar = null;
				if (rep != null) {
					rep.Delete(item);
				}
			}
		}

		/// <summary>
		/// Cached credit model. Once it is built, later changes to the fields are not reflected
		/// until Reset clears it or the setter replaces it.
		/// </summary>
		private Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.IKreditBauObject _bauKredit;
		public Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.IKreditBauObject BSVKredit{
			get {
				// Returns the cached model if one exists. Otherwise the model is built from the
				// current fields and children, and its phases are computed by BuildHypos.
				if (_bauKredit != null) {
					return _bauKredit;
				}
			
				// Read once, so that every amount converted in this build uses the same factor.
				double factorToEuro = FinanzGlobals.GlobalUFaktor;

				// Create new BausparVertrag
				_bauKredit = new KreditBauObject("BSV");
				try {
	

				// Name
				_bauKredit.Bezeichnung = this.Bezeichnung;
				// The plan name copies the Bezeichnung just assigned, so both names stay the same.
				_bauKredit.BausparJost.FPlanBez = _bauKredit.Bezeichnung;
				_bauKredit.DBIndex = this.BausparID;
				// The two phase names are the institute followed by a fixed suffix; a null
				// Institut simply concatenates as empty.
				_bauKredit.AnsparPhase.KreditBez = this.Institut + "(Sp)";
				_bauKredit.KreditPhase.KreditBez = this.Institut + "(Kr)";

				_bauKredit.BauDarlehen.Institut = this.Institut;
				_bauKredit.BauDarlehen.Bausparnummer = this.Bausparnummer;
				_bauKredit.BauDarlehen.Verwendungszweck = this.Verwendungszweck;
				_bauKredit.BauDarlehen.Tarif = this.Tarif;
				_bauKredit.BauDarlehen.AltKredit = this.AltKredit ?? default(Boolean);
				// Every nullable field read with .Value must be set. A null throws
				// InvalidOperationException, which the catch below turns into a cleared cache
				// before it is rethrown.
				_bauKredit.BauDarlehen.BausparVertragDate = FinanzUtils.NoTime(this.BausparVertragDate.Value);
				// Example: with a factor of 2, a stored BausparSumme of 20000 becomes 10000 in the
				// model. The setter multiplies it back, so 10000 is stored as 20000 again.
				_bauKredit.BauDarlehen.BausparSumme = (double)this.BausparSumme.Value / factorToEuro;
				_bauKredit.BauDarlehen.AbschlussGebuehrProz = (double)this.AbschlussGebuehrProz.Value;
				_bauKredit.BauDarlehen.AbschlussGebuehrDEM = (double)this.AbschlussGebuehrDEM.Value / factorToEuro;
				// AltKredit above falls back to false when null, but AblGebmf and the other flags
				// are read with .Value and so must not be null.
				_bauKredit.BauDarlehen.AbschlussGebuehrMf = this.AblGebmf.Value;
				_bauKredit.BauDarlehen.MindestguthabenProz = (double)this.MindestGuthabenProz.Value;
				_bauKredit.BauDarlehen.MindestguthabenDEM = (double)this.MindestGuthabenDEM.Value / factorToEuro;
				_bauKredit.BauDarlehen.BeginnDate = FinanzUtils.NoTime(this.BeginnDate.Value);
				_bauKredit.BauDarlehen.Sparzins = (double)this.Sparzins.Value;
				_bauKredit.BauDarlehen.MtlSparrate = (double)this.MtlSparrate.Value / factorToEuro;
				_bauKredit.BauDarlehen.Soforteinzahlung = (double)this.Soforteinzahlung.Value / factorToEuro;
				_bauKredit.BauDarlehen.KtoGebuehrSpar = (double)this.KtoGebuehrSpar.Value / factorToEuro;
				_bauKredit.BauDarlehen.mitFinaziert = this.mitfinaziert.Value;
				_bauKredit.BauDarlehen.Ende = FinanzUtils.NoTime(this.Ende.Value);
				_bauKredit.BauDarlehen.EndeDateFest = this.EndeDateFest.Value;
				_bauKredit.BauDarlehen.Mindestwartezeit = this.Mindestwartezeit.Value;
				_bauKredit.BauDarlehen.WohnPraemBerechtigt = this.WohnPraemBerechtigt.Value;
				_bauKredit.BauDarlehen.ZuteilungLautBSK = FinanzUtils.NoTime(this.ZuteilungLautBSK.Value);
				_bauKredit.BauDarlehen.Nominalzins = (double)this.NominalZins.Value;
				_bauKredit.BauDarlehen.MinTilBetrag = (double)this.MinTilBetrag.Value;
				_bauKredit.BauDarlehen.DarlGebuehr = (double)this.DarlGebuehr.Value;
				_bauKredit.BauDarlehen.Reschuldvers = (double)this.Reschuldvers.Value / factorToEuro;
				_bauKredit.BauDarlehen.KtoGebuehrKredit = (double)this.KtoGebuehrKredit.Value / factorToEuro;
				_bauKredit.BauDarlehen.RatenTermin = FinanzUtils.NoTime(this.Ratentermin.Value);
				_bauKredit.BauDarlehen.RateSchuessig = (TBuchungsArt)this.RateSchuessig.Value;
				_bauKredit.BauDarlehen.RatenPeriode = (TBuchungsIntervall)this.RatenPeriode.Value;
				_bauKredit.BauDarlehen.Zinverech = FinanzUtils.NoTime(this.Zinsverech.Value);
				_bauKredit.BauDarlehen.VerrechSchuessig = (TBuchungsArt)this.VerrechSchuessig.Value;
				_bauKredit.BauDarlehen.VerrechPeriode = (TBuchungsIntervall)this.VerrechPeriode.Value;
				// Ratenhoehe is converted from int to double before the division. With a factor of
				// 2, a stored value of 300 gives 150.
				_bauKredit.BauDarlehen.Ratenhoehe = (double)((int)this.Ratenhoehe.Value) / factorToEuro;
				_bauKredit.BauDarlehen.Abloesung = this.Abloesung.Value;
				_bauKredit.BauDarlehen.AblDBIndex = this.AbloeseDBID.Value;
				_bauKredit.BauDarlehen.AblTyp = this.AbloeseTyp.Value;
				// A null Infos leaves the model's InFos at whatever the new KreditBauObject starts
				// with. The text is copied as a char array.
				if (this.Infos != null) {
					_bauKredit.BauDarlehen.InFos = this.Infos.ToCharArray();
				}
				if (this.Notizen != null) {
					_bauKredit.BauDarlehen.Notizen = this.Notizen;
				}
				_bauKredit.BauDarlehen.UseVorausdarlehen = this.UseVorausdarlehen.Value;

				// Sondereinzahlung (copy collection for easier access)
				foreach (Rendazo.MeinGeld.Services.PocoEntities.BausparSonder rDbBausparSonder in this.BausparSonders) {
					TSonderZahlung sonderZahlung = new TSonderZahlung(null);
						sonderZahlung.rTSonderBetraege.Anzahl =(int) rDbBausparSonder.Anzahl;
						sonderZahlung.rTSonderBetraege.Betrag = (double)rDbBausparSonder.Betrag.Value / factorToEuro;
						sonderZahlung.rTSonderBetraege.Periode = (TBuchungsIntervall)rDbBausparSonder.Periode.Value;
						sonderZahlung.rTSonderBetraege.Datum = FinanzUtils.NoTime(rDbBausparSonder.Datum.Value);

						sonderZahlung.rTSonderBetraege.sComment = rDbBausparSonder.sComment;
						// Posten decides which list the payment goes to: 1 for Sondereinzahlung, 2
						// for Sondertilgung. A null Posten becomes 0, and rows with 0 or any other
						// value are left out of the model.
						int posten = rDbBausparSonder.Posten.GetValueOrDefault();
						switch (posten) {
							case 1: _bauKredit.BauDarlehen.Sondereinzahlung.Add(sonderZahlung); break;
							case 2: _bauKredit.BauDarlehen.Sondertilgung.Add(sonderZahlung); break;
							default:								break;
						}
				}

				// Förderung (copy collection for easier access)
				foreach (Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder rDbBausparFoerder in this.BausparFoerders) {
					// Only subsidy rows with Posten 2 reach the model; any other Posten, including
					// null read as 0, is skipped.
					TFoerderZahlung foerder = new TFoerderZahlung(null);
					foerder.rTFoerderung.WohnPraem = (double)rDbBausparFoerder.WohnPraem.Value / factorToEuro;
					foerder.rTFoerderung.Jahr = FinanzUtils.NoTime(rDbBausparFoerder.Jahr.Value);
					int posten = rDbBausparFoerder.Posten.GetValueOrDefault();
					switch (posten) {
						case 2: _bauKredit.BauDarlehen.Foerderung.Add(foerder); break;
						default:																break;
					}
				}

				// Without the advance loan flag, or without any BSVor rows, the model is built
				// with no advance loan value. A null UseVorausdarlehen throws here as well.
				if (!this.UseVorausdarlehen.Value || this.BSVors == null || this.BSVors.Count == 0) {
					_bauKredit.BuildHypos();
					return _bauKredit;
				}

				// Only the first BSVor row is used; any further rows are ignored.
				BSVor rDbVoraus = this.BSVors[0];
				_bauKredit.VorausDarlehen = rDbVoraus.HypoTilgFrei;

				_bauKredit.BuildHypos();
				return _bauKredit;
				} catch {
					// A partly built object is not kept, so the next read builds it again.
					_bauKredit = null;
					throw;
				}
			}
			// Writes the model back into this entity. The value is cached first, so it must not be
			// null, since its members are read right away. Scalars go through the normal setters,
			// so each change records an edit.
			set{
				_bauKredit = value;
				
				double factorToEuro = FinanzGlobals.GlobalUFaktor;

				// Bezeichnung is cut silently to its limit. The other strings go through the plain
				// setters and their CheckStringLength handling.
				this.SetBezeichnungSafe(_bauKredit.Bezeichnung);
				this.Institut = _bauKredit.BauDarlehen.Institut;
				this.Bausparnummer = _bauKredit.BauDarlehen.Bausparnummer;
				this.Tarif = _bauKredit.BauDarlehen.Tarif;
				this.Verwendungszweck = _bauKredit.BauDarlehen.Verwendungszweck;
				this.AltKredit = _bauKredit.BauDarlehen.AltKredit;
				this.BausparVertragDate = FinanzUtils.NoTime(_bauKredit.BauDarlehen.BausparVertragDate);
				// Amounts are multiplied by the factor, which reverses the getter's division.
				// Example: a model BausparSumme of 10000 with a factor of 2 is stored as 20000.
				this.BausparSumme = (decimal)_bauKredit.BauDarlehen.BausparSumme * (decimal)factorToEuro;
				this.AbschlussGebuehrProz = (decimal)_bauKredit.BauDarlehen.AbschlussGebuehrProz;
				this.AbschlussGebuehrDEM = (decimal)_bauKredit.BauDarlehen.AbschlussGebuehrDEM * (decimal)factorToEuro;
				this.AblGebmf = _bauKredit.BauDarlehen.AbschlussGebuehrMf;
				this.MindestGuthabenProz = (decimal)_bauKredit.BauDarlehen.MindestguthabenProz;
				this.MindestGuthabenDEM = (decimal)_bauKredit.BauDarlehen.MindestguthabenDEM * (decimal)factorToEuro;
				this.BeginnDate = FinanzUtils.NoTime(_bauKredit.BauDarlehen.BeginnDate);
				this.Sparzins = (decimal)_bauKredit.BauDarlehen.Sparzins;
				this.MtlSparrate = (decimal)_bauKredit.BauDarlehen.MtlSparrate * (decimal)factorToEuro;
				this.Soforteinzahlung = (decimal)_bauKredit.BauDarlehen.Soforteinzahlung * (decimal)factorToEuro;
				this.KtoGebuehrSpar = (decimal)_bauKredit.BauDarlehen.KtoGebuehrSpar * (decimal)factorToEuro;
				this.mitfinaziert = _bauKredit.BauDarlehen.mitFinaziert;
				this.Ende = FinanzUtils.NoTime(_bauKredit.BauDarlehen.Ende);
				this.EndeDateFest = _bauKredit.BauDarlehen.EndeDateFest;
				this.Mindestwartezeit = _bauKredit.BauDarlehen.Mindestwartezeit;
				this.WohnPraemBerechtigt = _bauKredit.BauDarlehen.WohnPraemBerechtigt;
				this.ZuteilungLautBSK = FinanzUtils.NoTime(_bauKredit.BauDarlehen.ZuteilungLautBSK);
				this.NominalZins = (decimal)_bauKredit.BauDarlehen.Nominalzins;
				this.MinTilBetrag = (decimal)_bauKredit.BauDarlehen.MinTilBetrag;
				this.DarlGebuehr = (decimal)_bauKredit.BauDarlehen.DarlGebuehr;
				this.Reschuldvers = (decimal)_bauKredit.BauDarlehen.Reschuldvers * (decimal)factorToEuro;
				this.KtoGebuehrKredit = (decimal)_bauKredit.BauDarlehen.KtoGebuehrKredit * (decimal)factorToEuro;
				this.Ratentermin = FinanzUtils.NoTime(_bauKredit.BauDarlehen.RatenTermin);
				this.RateSchuessig = (int)_bauKredit.BauDarlehen.RateSchuessig;
				this.RatenPeriode = (int)_bauKredit.BauDarlehen.RatenPeriode;
				this.Zinsverech = FinanzUtils.NoTime(_bauKredit.BauDarlehen.Zinverech);
				this.VerrechSchuessig = (int?)_bauKredit.BauDarlehen.VerrechSchuessig;
				this.VerrechPeriode = (int)_bauKredit.BauDarlehen.VerrechPeriode;
				// Always stored as 0, whatever the model holds.
				this.Ratenhoehe = 0;
				this.Abloesung = _bauKredit.BauDarlehen.Abloesung;
				this.AbloeseDBID = (int)_bauKredit.BauDarlehen.AblDBIndex;
				this.AbloeseTyp = (int)_bauKredit.BauDarlehen.AblTyp;

				// Infos and Notizen become an empty string, not null, when the model has no text,
				// so a later read of BSVKredit does not skip them.
				this.Infos = "";
				if (_bauKredit.BauDarlehen.InFos != null) {
					this.Infos = new string(_bauKredit.BauDarlehen.InFos);
				}

				this.Notizen = "";
				if (_bauKredit.BauDarlehen.Notizen != null) {
					this.Notizen = _bauKredit.BauDarlehen.Notizen;
				}

				this.UseVorausdarlehen = _bauKredit.BauDarlehen.UseVorausdarlehen;

				//cleanup
				this.DeleteBausparFoerder();
				this.DeleteBausparSonder();
								
				// save sondereinzahlungen
				Rendazo.MeinGeld.Services.PocoEntities.BausparSonder rDbBausparSonder;
				// The model lists are cast to ArrayList, so any other list type throws
				// InvalidCastException at this point.
				foreach (TSonderZahlung sonderZahlung in (ArrayList)_bauKredit.BauDarlehen.Sondereinzahlung) {

					rDbBausparSonder = CreateBausparSonder();
					rDbBausparSonder.Anzahl = sonderZahlung.rTSonderBetraege.Anzahl;
					rDbBausparSonder.Betrag = (decimal)sonderZahlung.rTSonderBetraege.Betrag * (decimal)factorToEuro;
					rDbBausparSonder.Periode = (int)sonderZahlung.rTSonderBetraege.Periode;
					rDbBausparSonder.Datum = FinanzUtils.NoTime(sonderZahlung.rTSonderBetraege.Datum);
					// Posten 1 marks a Sondereinzahlung, matching the getter's switch. The next
					// loop writes Sondertilgung rows with Posten 2.
					rDbBausparSonder.Posten = 1;

					if (sonderZahlung.rTSonderBetraege.sComment != null) {
						rDbBausparSonder.sComment = sonderZahlung.rTSonderBetraege.sComment;
					}
					this.BausparSonders.Add(rDbBausparSonder);
				}

				// save sondertilgungen
				foreach (TSonderZahlung sonderZahlung in (ArrayList)_bauKredit.BauDarlehen.Sondertilgung) {

					rDbBausparSonder = CreateBausparSonder();
					rDbBausparSonder.Anzahl = sonderZahlung.rTSonderBetraege.Anzahl;
					rDbBausparSonder.Betrag = (decimal)sonderZahlung.rTSonderBetraege.Betrag * (decimal)factorToEuro;
					rDbBausparSonder.Periode = (int)sonderZahlung.rTSonderBetraege.Periode;
					rDbBausparSonder.Datum = FinanzUtils.NoTime(sonderZahlung.rTSonderBetraege.Datum);
					rDbBausparSonder.Posten = 2;

					if (sonderZahlung.rTSonderBetraege.sComment != null) {
						rDbBausparSonder.sComment = sonderZahlung.rTSonderBetraege.sComment;
					}
					this.BausparSonders.Add(rDbBausparSonder);
				}

				// save foerderung
				
				Rendazo.MeinGeld.Services.PocoEntities.BausparFoerder rDbBausparFoerder;
				// Every subsidy is saved with Posten 2, the only value the getter reads back.
				foreach (TFoerderZahlung foerder in (ArrayList)_bauKredit.BauDarlehen.Foerderung) {

					rDbBausparFoerder = CreateBausparFoerder();
					rDbBausparFoerder.Posten = 2;
					rDbBausparFoerder.WohnPraem = (decimal)foerder.rTFoerderung.WohnPraem * (decimal)factorToEuro;
					rDbBausparFoerder.Jahr = FinanzUtils.NoTime(foerder.rTFoerderung.Jahr);

					this.BausparFoerders.Add(rDbBausparFoerder);
				}

				// The advance-loan rows are replaced completely: the old rows are deleted, the set
				// is cleared, and exactly one new BSVor holding the model's VorausDarlehen is
				// added.
				this.DeleteBausparVoraus();

				// save vorausdarlehen
				this.BSVors.Clear();

				Rendazo.MeinGeld.Services.PocoEntities.BSVor rDbVoraus;
				// A BSVor row is added even when UseVorausdarlehen is false. The getter ignores it
				// in that case.
				rDbVoraus = CreateBausparVoraus();
				rDbVoraus.HypoTilgFrei = _bauKredit.VorausDarlehen;

				this.BSVors.Add(rDbVoraus);

			}
		}


		public string Baustein {
			get{
				// A fixed label produced from the Bauspardarlehen enum value, the same for every
				// contract.
				return EnumHelper.ConvertEnumToString(Rendazo.MeinGeld.Services.Base.Enums.Kreditbaustein.Bauspardarlehen);
				

			}
		}

		public decimal Darlehensbetrag {
			get {
				// A null BausparSumme counts as 0. Example: 20000 with a factor of 2 gives 10000,
				// the same scaling BSVKredit applies.
				return (this.BausparSumme ?? 0) / (decimal)FinanzGlobals.GlobalUFaktor;
			}
		}

		public System.DateTime Vom {
			get {
				// Falls back to today's local date when no contract date is stored, so the value
				// changes from day to day for such rows.
				return this.BausparVertragDate ?? DateTime.Today;
			}
		}

		public Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.BausteinType KreditType {
			get {
				return BausteinType.Bausparvertrag;
			}
		}

		public Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.IHypo Kredit {
			get {
				// Builds BSVKredit on demand and returns its credit phase, so any missing field
				// that the getter reads with .Value makes this throw too.
				return this.BSVKredit.KreditPhase;
			}
		}

		public void Remove() {
			// Requires an attached unit of work; with UnitOfWork null, this throws
			// NullReferenceException.
			UnitOfWork.GetRepository<Bauspar>().Delete( this);
		}

		public void Reset() {
			// Drops the cached model so that the next BSVKredit read rebuilds it from the current
			// fields and children.
			_bauKredit = null;
		}

		#endregion

		#region DoBeforeDelete
		
		/// <summary>
		/// The child rows are deleted before the base delete logic runs, in the order advance
		/// loans, special payments, subsidies.
		/// </summary>
		protected override void DoBeforeDelete() {
			this.DeleteBausparVoraus();
			this.DeleteBausparSonder();
			this.DeleteBausparFoerder();

			base.DoBeforeDelete();
		}
		#endregion DoBeforeDelete
	}
}
