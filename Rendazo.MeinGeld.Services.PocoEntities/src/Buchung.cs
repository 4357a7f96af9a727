/*
 * Buchung is a change-tracked entity for one booking row: every column lives in a private field
 * and is exposed through a property whose setter ignores unchanged values, calls BeginEdit with
 * the column's CField name before writing and raises OnPropertyChanged after. Key setters for
 * Kategorie 1–5, Konto, Adresse, GegenKonto and SplittHauptBuchung also drop an attached related
 * object whose own ID no longer matches, with _settingFK raised for the duration. Bounded string
 * columns pass through CheckStringLength, and their SetXxxSafe helpers cut input to the column
 * limit first, either throwing or returning whether text was lost. The primary key is allocated
 * lazily: the first read of BuchungID on a new entity obtains a value from GetNextId.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	
	using Rendazo.Utils.Classes;
	using Rendazo.Utils.Interfaces;
	using Rendazo.MeinGeld.Services.Base.Enums;
	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	
	using Rendazo.MeinGeld.Services.PocoEntities.Interface;
	using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
	using Rendazo.MeinGeld.Services.Base;

	[DebuggerDisplay("Buchung: ID {BuchungID}, Valuta {Valuta}, Betrag {Betrag}, Empf {Adresse.SpeichernUnter}, KategorieTCLeftID {Kategorie1.TrieCodeLeftID} KategorieTCRightID {Kategorie1.TrieCodeRightID}")]
	public partial class Buchung : BuchungBase, IBuchungPlain, IAuswertungBuchung
		,IAuswertungBuchungNonNullProperties
		,IMarkablePoco, ISplitablePoco
		,IPocoWithDocument
		,IMergeable
	{
		#region Field declarations
		
		/// <summary>
		/// Zero or negative while no key has been assigned; the BuchungID getter replaces such a
		/// value with GetNextId's result for new entities, and HasId reads this field directly.
		/// </summary>
		private int _buchungID;
		private DateTime _buchungsdatum;
		private DateTime _valuta;
		private System.Nullable<int> _kontoID;
		private System.Nullable<int> _adresseID;
		private string _empfBLZ;
		/// <summary>
		/// Column limits like this one are read through the matching XxxMaxLength property in the
		/// setter's CheckStringLength call and used directly by the SetXxxSafe helpers, so changing
		/// one constant changes both checks together.
		/// </summary>
		public const int CEmpfBLZMaxLength = 15;
		private string _empfKontonummer;
		public const int CEmpfKontonummerMaxLength = 50;
		private string _empfaenger;
		public const int CEmpfaengerMaxLength = 100;
		private string _vorgang;
		public const int CVorgangMaxLength = 100;
		private int _kategorieID1;
		private int _kategorieID2;
		private int _kategorieID3;
		private int _kategorieID4;
		private int _kategorieID5;
		private System.Nullable<int> _autokategorieID1;
		private decimal _mWSTSatz;
		private string _notiz;
		private string _verwendungszweck;
		private decimal _kurs;
		private decimal _betragHauswaehrung;
		private bool _gelesen;
		private int _buchungstyp;
		private int _art;
		private System.Nullable<int> _gegenkontoID;
		private System.Nullable<int> _splittID;
		private System.Nullable<bool> _changed;
		private string _buchNummer;
		public const int CBuchNummerMaxLength = 20;
		private string _sammlerGuid;
		public const int CSammlerGuidMaxLength = 40;
		private int _anzahlDokumente;
		private int _belegDruck;
		private string _kontoauszugNr;
		public const int CKontoauszugNrMaxLength = 10;
		private bool _legitimiert;
		private System.Nullable<int> _kennzeichnungID;
		private string _vorlagenName;
		public const int CVorlagenNameMaxLength = 100;
		private string _textSchluessel;
		public const int CTextSchluesselMaxLength = 50;
		private string _tSErgaenzung;
		public const int CTSErgaenzungMaxLength = 50;
		private decimal _betrag;
		private bool _kursManuell;
		private System.Nullable<int> _gegenBuchungID;
		private System.Nullable<int> _interneKontoauszugNr;
		private System.Nullable<int> _interneUmsatzabfrageNr;
		private System.Nullable<int> _erinnerungID;
		private System.Nullable<int> _terminID;
		private System.Nullable<int> _vertragID;
		private bool _manuellErwartet;
		private System.Nullable<int> _gKTransactionID;
		private string _hash;
		private System.Nullable<DateTime> _lTGrenztag;
		private string _buchungstext;
		public const int CBuchungstextMaxLength = 500;
		private byte[] _sSMA_TimeStamp;
		private string _endToEndID;
		public const int CEndToEndIDMaxLength = 150;
		private string _customerReference;
		public const int CCustomerReferenceMaxLength = 150;
		private string _mandateReference;
		public const int CMandateReferenceMaxLength = 150;
		private string _creditorID;
		public const int CCreditorIDMaxLength = 150;
		private string _originatorID;
		public const int COriginatorIDMaxLength = 150;
		private string _deviatingClient;
		public const int CDeviatingClientMaxLength = 150;
		private System.Nullable<int> _dirDebType;
		private System.Nullable<DateTime> _mandateDate;
		private System.Nullable<int> _steuerRelevanz;
		private bool _steuerAbschreibung;
		private int _steuerAbschreibungsdauer;
		private System.Nullable<int> _ktBuchungId;
		private System.Nullable<DateTime> _auswDate;
		private bool _fixkosten;
		private System.Nullable<Guid> _fbGuid;
		private string _differentOriginator;
		public const int CDifferentOriginatorMaxLength = 150;
		
		#endregion

		#region Properties
		
		/// <summary>
		/// Column-name strings handed to BeginEdit, OnPropertyChanged, CheckStringLength and
		/// StringPropertyToLongException; each string equals the text after the CField prefix, so a
		/// renamed column needs its constant kept in step.
		/// </summary>
		public const string CFieldBuchungID = "BuchungID";
		public const string CFieldBuchungsdatum = "Buchungsdatum";
		public const string CFieldValuta = "Valuta";
		public const string CFieldKontoID = "KontoID";
		public const string CFieldAdresseID = "AdresseID";
		public const string CFieldEmpfBLZ = "EmpfBLZ";
		public const string CFieldEmpfKontonummer = "EmpfKontonummer";
		public const string CFieldEmpfaenger = "Empfaenger";
		public const string CFieldVorgang = "Vorgang";
		public const string CFieldKategorieID1 = "KategorieID1";
		public const string CFieldKategorieID2 = "KategorieID2";
		public const string CFieldKategorieID3 = "KategorieID3";
		public const string CFieldKategorieID4 = "KategorieID4";
		public const string CFieldKategorieID5 = "KategorieID5";
		public const string CFieldAutokategorieID1 = "AutokategorieID1";
		public const string CFieldMWSTSatz = "MWSTSatz";
		public const string CFieldNotiz = "Notiz";
		public const string CFieldVerwendungszweck = "Verwendungszweck";
		public const string CFieldKurs = "Kurs";
		public const string CFieldBetragHauswaehrung = "BetragHauswaehrung";
		public const string CFieldGelesen = "Gelesen";
		public const string CFieldBuchungstyp = "Buchungstyp";
		public const string CFieldArt = "Art";
		public const string CFieldGegenkontoID = "GegenkontoID";
		public const string CFieldSplittID = "SplittID";
		public const string CFieldchanged = "changed";
		public const string CFieldBuchNummer = "BuchNummer";
		public const string CFieldSammlerGuid = "SammlerGuid";
		public const string CFieldAnzahlDokumente = "AnzahlDokumente";
		public const string CFieldBelegDruck = "BelegDruck";
		public const string CFieldKontoauszugNr = "KontoauszugNr";
		public const string CFieldLegitimiert = "Legitimiert";
		public const string CFieldKennzeichnungID = "KennzeichnungID";
		public const string CFieldVorlagenName = "VorlagenName";
		public const string CFieldTextSchluessel = "TextSchluessel";
		public const string CFieldTSErgaenzung = "TSErgaenzung";
		public const string CFieldBetrag = "Betrag";
		public const string CFieldKursManuell = "KursManuell";
		public const string CFieldGegenBuchungID = "GegenBuchungID";
		public const string CFieldInterneKontoauszugNr = "InterneKontoauszugNr";
		public const string CFieldInterneUmsatzabfrageNr = "InterneUmsatzabfrageNr";
		public const string CFieldErinnerungID = "ErinnerungID";
		public const string CFieldTerminID = "TerminID";
		public const string CFieldVertragID = "VertragID";
		public const string CFieldManuellErwartet = "ManuellErwartet";
		public const string CFieldGKTransactionID = "GKTransactionID";
		public const string CFieldHash = "Hash";
		public const string CFieldLTGrenztag = "LTGrenztag";
		public const string CFieldBuchungstext = "Buchungstext";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		public const string CFieldEndToEndID = "EndToEndID";
		public const string CFieldCustomerReference = "CustomerReference";
		public const string CFieldMandateReference = "MandateReference";
		public const string CFieldCreditorID = "CreditorID";
		public const string CFieldOriginatorID = "OriginatorID";
		public const string CFieldDeviatingClient = "DeviatingClient";
		public const string CFieldDirDebType = "DirDebType";
		public const string CFieldMandateDate = "MandateDate";
		public const string CFieldSteuerRelevanz = "SteuerRelevanz";
		public const string CFieldSteuerAbschreibung = "SteuerAbschreibung";
		public const string CFieldSteuerAbschreibungsdauer = "SteuerAbschreibungsdauer";
		public const string CFieldKtBuchungId = "KtBuchungId";
		public const string CFieldAuswDate = "AuswDate";
		public const string CFieldFixkosten = "Fixkosten";
		public const string CFieldFbGuid = "FbGuid";
		public const string CFieldDifferentOriginator = "DifferentOriginator";

		#endregion

		#region ID stuff
		
		/// <summary>
		/// Reads _buchungID rather than BuchungID so asking the question never allocates a key; a
		/// new entity whose field is still 0 reports false, while any entity that is not new
		/// reports true whatever its field holds.
		/// </summary>
		public override bool HasId()
		{
			return !IsNew || _buchungID > 0;
		}
		
		/// <summary>
		/// Goes through the BuchungID getter, so unlike HasId, calling this on a new entity with no
		/// key triggers GetNextId and stores the result.
		/// </summary>
		public override int GetId()
		{
			return BuchungID;
		}
		
		public virtual int BuchungID
		{
			get
			{
				// Lazy allocation: a new entity reading 0 here passes 0 to GetNextId and keeps
				// what comes back, so later reads reuse that value once it is positive. This write
				// bypasses BeginEdit and OnPropertyChanged, so the allocation is not recorded as
				// an edit.
				if (_buchungID <= 0 && IsNew)
					_buchungID = GetNextId(_buchungID);
				return _buchungID;
			}
			
			// Explicit assignment does not consult GetNextId; a positive value set here stops the
			// getter from ever allocating.
			set
			{
				if (this._buchungID != value)
				{
					BeginEdit<Buchung>(CFieldBuchungID);
					_buchungID = value;
					OnPropertyChanged((string)null, CFieldBuchungID);
				}
			}
		}
		
		#endregion
		
		#region Convenience methods independent of framework


        #region Adresse

        /// <summary>
        /// Cached related-entity references, each paired with a bool flag that starts false; the
        /// key setters below compare the related object's ID against the new key and clear the
        /// reference when they differ.
        /// </summary>
        private bool lockAdresse = false;
        private Adresse _adresse;

        #endregion

        #region Ausgangskorb

        /// <summary>
        /// Collections of related entities on the many side of a relationship; no key setter in
        /// this class touches them.
        /// </summary>
        private FixupCollection<global::Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> _ausgangskorbSet;

        #endregion

        #region CarMaKostenerfassung

        private FixupCollection<global::Rendazo.MeinGeld.Services.PocoEntities.CarMaKostenerfassung> _carMaKostenerfassungSet;

        #endregion

        #region SplittBuchung

        private FixupCollection<global::Rendazo.MeinGeld.Services.PocoEntities.Buchung> _splittBuchungSet;

        #endregion

        #region SplittHauptBuchung

        private bool lockSplittHauptBuchung = false;
        private Buchung _splittHauptBuchung;

        #endregion

        #region Erinnerung

        private bool lockErinnerung = false;
        private Erinnerung _erinnerung;

        #endregion

        #region GegenKonto

        private bool lockGegenKonto = false;
        private Konto _gegenKonto;

        #endregion

        #region Kategorie1

        private bool lockKategorie1 = false;
        private Kategorie _kategorie1;

        #endregion

        #region Kategorie2

        private bool lockKategorie2 = false;
        private Kategorie _kategorie2;

        #endregion

        #region Kategorie3

        private bool lockKategorie3 = false;
        private Kategorie _kategorie3;

        #endregion

        #region Kategorie4

        private bool lockKategorie4 = false;
        private Kategorie _kategorie4;

        #endregion

        #region Kategorie5

        private bool lockKategorie5 = false;
        private Kategorie _kategorie5;

        #endregion

        #region Kennzeichnung

        private bool lockKennzeichnung = false;
        private Kennzeichnung _kennzeichnung;

        #endregion

        #region Konto

        private bool lockKonto = false;
        private Konto _konto;

        #endregion

        #region Termin

        private bool lockTermin = false;
        private Termin _termin;

        #endregion

        #region Vertrag

        private bool lockVertrag = false;
        private Vertrag _vertrag;

        #endregion

        #region DepotOrder

        private FixupCollection<global::Rendazo.MeinGeld.Services.PocoEntities.DepotOrder> _depotOrderSet;

        #endregion

        #region DokumentZuordnung

        private FixupCollection<global::Rendazo.MeinGeld.Services.PocoEntities.DokumentZuordnung> _dokumentZuordnungSet;

        #endregion

        #region VDAutoBenzin

        private FixupCollection<global::Rendazo.MeinGeld.Services.PocoEntities.VDAutoBenzin> _vDAutoBenzinSet;

        #endregion

        #region GegenBuchung

        private bool lockGegenBuchung = false;
        private Buchung _gegenBuchung;

        #endregion
		#endregion

		#region Convenience methods related to framework features

		/// <summary>
		/// Raised only inside the nine key setters (KategorieID1–5, KontoID, AdresseID,
		/// GegenkontoID, SplittID) and cleared in their finally blocks, so anything reached while
		/// the related object is being nulled can tell a key assignment is in progress.
		/// </summary>
		private bool _settingFK = false;

		#endregion

		#region Accessor methods
		
		public virtual DateTime Buchungsdatum
		{
			get
			{
				return _buchungsdatum;
			}
			
			set
			{
				// The MinValue test forces the first assignment through even when value equals the
				// default, so a fresh entity given DateTime.MinValue still has it clamped and
				// still records an edit.
				if (this._buchungsdatum == DateTime.MinValue || this._buchungsdatum != value)
				{
					BeginEdit<Buchung>(CFieldBuchungsdatum);
					// Out-of-range dates are clamped, not rejected: a value before
					// PocoBase.MinPocoDate becomes MinPocoDate and one after MaxPocoDate becomes
					// MaxPocoDate before it is stored.
					if (value < PocoBase.MinPocoDate)
						value = PocoBase.MinPocoDate;
					else if (value > PocoBase.MaxPocoDate)
						value = PocoBase.MaxPocoDate;
					_buchungsdatum = value;
					OnPropertyChanged((string)null, CFieldBuchungsdatum);
				}
			}
		}
		
		public virtual DateTime Valuta
		{
			get
			{
				return _valuta;
			}
			
			set
			{
				// Same first-assignment rule and MinPocoDate/MaxPocoDate clamping as
				// Buchungsdatum.
				if (this._valuta == DateTime.MinValue || this._valuta != value)
				{
					BeginEdit<Buchung>(CFieldValuta);
					if (value < PocoBase.MinPocoDate)
						value = PocoBase.MinPocoDate;
					else if (value > PocoBase.MaxPocoDate)
						value = PocoBase.MaxPocoDate;
					_valuta = value;
					OnPropertyChanged((string)null, CFieldValuta);
				}
			}
		}
		
		public virtual int KategorieID1
		{
			get
			{
				return _kategorieID1;
			}
			
			set
			{
				// The try/finally guarantees _settingFK drops back to false even if BeginEdit, the
				// related-object reset or a change handler throws.
				try
				{
					_settingFK = true;
					if (this._kategorieID1 != value)
					{
						BeginEdit<Buchung>(CFieldKategorieID1);
						// Only a loaded category with a different ID is dropped: with Kategorie1
						// holding ID 4 and value 9 the reference is nulled before the key changes,
						// whereas with no category loaded only the key is written.
						if( (Kategorie1 != null) && (Kategorie1.KategorieID != value) )
						{
							Kategorie1 = null;
						}
						_kategorieID1 = value;
						OnPropertyChanged((string)null, CFieldKategorieID1);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual int KategorieID2
		{
			get
			{
				return _kategorieID2;
			}
			
			set
			{
				// Same guarded key update as KategorieID1, applied to the second category and
				// Kategorie2.
				try
				{
					_settingFK = true;
					if (this._kategorieID2 != value)
					{
						BeginEdit<Buchung>(CFieldKategorieID2);
						if( (Kategorie2 != null) && (Kategorie2.KategorieID != value) )
						{
							Kategorie2 = null;
						}
						_kategorieID2 = value;
						OnPropertyChanged((string)null, CFieldKategorieID2);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual int KategorieID3
		{
			get
			{
				return _kategorieID3;
			}
			
			set
			{
				// Same guarded key update as KategorieID1, applied to Kategorie3.
				try
				{
					_settingFK = true;
					if (this._kategorieID3 != value)
					{
						BeginEdit<Buchung>(CFieldKategorieID3);
						if( (Kategorie3 != null) && (Kategorie3.KategorieID != value) )
						{
							Kategorie3 = null;
						}
						_kategorieID3 = value;
						OnPropertyChanged((string)null, CFieldKategorieID3);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual int KategorieID4
		{
			get
			{
				return _kategorieID4;
			}
			
			set
			{
				// Same guarded key update as KategorieID1, applied to Kategorie4.
				try
				{
					_settingFK = true;
					if (this._kategorieID4 != value)
					{
						BeginEdit<Buchung>(CFieldKategorieID4);
						if( (Kategorie4 != null) && (Kategorie4.KategorieID != value) )
						{
							Kategorie4 = null;
						}
						_kategorieID4 = value;
						OnPropertyChanged((string)null, CFieldKategorieID4);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual int KategorieID5
		{
			get
			{
				return _kategorieID5;
			}
			
			set
			{
				// Same guarded key update as KategorieID1, applied to Kategorie5.
				try
				{
					_settingFK = true;
					if (this._kategorieID5 != value)
					{
						BeginEdit<Buchung>(CFieldKategorieID5);
						if( (Kategorie5 != null) && (Kategorie5.KategorieID != value) )
						{
							Kategorie5 = null;
						}
						_kategorieID5 = value;
						OnPropertyChanged((string)null, CFieldKategorieID5);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual System.Nullable<int> KontoID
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
					// Nullable comparison: changing null to 5 counts as a change, and null to null
					// does not.
					if (this._kontoID != value)
					{
						BeginEdit<Buchung>(CFieldKontoID);
						// Comparing an int to a null int? yields "not equal", so setting KontoID
						// to null while a Konto with ID 7 is attached clears Konto as well.
						if( (Konto != null) && (Konto.KontoID != value) )
						{
							Konto = null;
						}
						_kontoID = value;
						OnPropertyChanged((string)null, CFieldKontoID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual System.Nullable<int> AdresseID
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
					if (this._adresseID != value)
					{
						BeginEdit<Buchung>(CFieldAdresseID);
						// Same nullable key handling as KontoID; clearing AdresseID also clears an
						// attached Adresse.
						if( (Adresse != null) && (Adresse.AdresseID != value) )
						{
							Adresse = null;
						}
						_adresseID = value;
						OnPropertyChanged((string)null, CFieldAdresseID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual string EmpfBLZ
		{
			get
			{
				return _empfBLZ;
			}
			
			set
			{
				// String comparison is by value, so assigning equal text does not start an edit or
				// raise a change.
				if (this._empfBLZ != value)
				{
					BeginEdit<Buchung>(CFieldEmpfBLZ);
					// value is passed by ref so CheckStringLength can replace it before it is
					// stored, against the limit given by EmpfBLZMaxLength.
					CheckStringLength(EmpfBLZMaxLength, ref value, CFieldEmpfBLZ);
					_empfBLZ = value;
					OnPropertyChanged((string)null, CFieldEmpfBLZ);
				}
			}
		}
		
		/// <summary>
		/// Instance view of CEmpfBLZMaxLength, used by the setter's length check.
		/// </summary>
		public int EmpfBLZMaxLength
		{
			get
			{
				return CEmpfBLZMaxLength;
			}
		}
		
		/// <summary>
		/// Delegates with exceptOnCut false, so this overload never throws for over-long input; it
		/// only reports whether text was cut.
		/// </summary>
		public bool SetEmpfBLZSafe(string newContent)
		{
			return SetEmpfBLZSafe(newContent, false);
		}
		
		/// <summary>
		/// CutStringToLength works on a copy limited to CEmpfBLZMaxLength and reports through
		/// hasCut whether anything was removed; the result then goes through the EmpfBLZ setter, so
		/// edit tracking and CheckStringLength still apply.
		/// </summary>
		public bool SetEmpfBLZSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfBLZMaxLength, out hasCut);
			// When the caller asked for strict handling and text would be lost, the exception
			// names the column and its limit and the property keeps its previous value.
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldEmpfBLZ,
					MaxLength = CEmpfBLZMaxLength
				};
			}
			else
			{
				// Returns true exactly when the stored text is shorter than the input, so callers
				// can warn about truncation without catching an exception.
				EmpfBLZ = s ;
				return hasCut ;
			}
		}
		
		public virtual string EmpfKontonummer
		{
			get
			{
				return _empfKontonummer;
			}
			
			set
			{
				if (this._empfKontonummer != value)
				{
					BeginEdit<Buchung>(CFieldEmpfKontonummer);
					// Same bounded-string handling as EmpfBLZ, checked against
					// EmpfKontonummerMaxLength.
					CheckStringLength(EmpfKontonummerMaxLength, ref value, CFieldEmpfKontonummer);
					_empfKontonummer = value;
					OnPropertyChanged((string)null, CFieldEmpfKontonummer);
				}
			}
		}
		
		public int EmpfKontonummerMaxLength
		{
			get
			{
				return CEmpfKontonummerMaxLength;
			}
		}
		
		public bool SetEmpfKontonummerSafe(string newContent)
		{
			return SetEmpfKontonummerSafe(newContent, false);
		}
		
		public bool SetEmpfKontonummerSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfKontonummerMaxLength, out hasCut);
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldEmpfKontonummer,
					MaxLength = CEmpfKontonummerMaxLength
				};
			}
			else
			{
				EmpfKontonummer = s ;
				return hasCut ;
			}
		}
		
		public virtual string Empfaenger
		{
			get
			{
				return _empfaenger;
			}
			
			set
			{
				if (this._empfaenger != value)
				{
					BeginEdit<Buchung>(CFieldEmpfaenger);
					// Same bounded-string handling as EmpfBLZ, checked against
					// EmpfaengerMaxLength.
					CheckStringLength(EmpfaengerMaxLength, ref value, CFieldEmpfaenger);
					_empfaenger = value;
					OnPropertyChanged((string)null, CFieldEmpfaenger);
				}
			}
		}
		
		public int EmpfaengerMaxLength
		{
			get
			{
				return CEmpfaengerMaxLength;
			}
		}
		
		public bool SetEmpfaengerSafe(string newContent)
		{
			return SetEmpfaengerSafe(newContent, false);
		}
		
		public bool SetEmpfaengerSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfaengerMaxLength, out hasCut);
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldEmpfaenger,
					MaxLength = CEmpfaengerMaxLength
				};
			}
			else
			{
				Empfaenger = s ;
				return hasCut ;
			}
		}
		
		public virtual string Vorgang
		{
			get
			{
				return _vorgang;
			}
			
			set
			{
				if (this._vorgang != value)
				{
					BeginEdit<Buchung>(CFieldVorgang);
					// Same bounded-string handling as EmpfBLZ, checked against VorgangMaxLength.
					CheckStringLength(VorgangMaxLength, ref value, CFieldVorgang);
					_vorgang = value;
					OnPropertyChanged((string)null, CFieldVorgang);
				}
			}
		}
		
		public int VorgangMaxLength
		{
			get
			{
				return CVorgangMaxLength;
			}
		}
		
		public bool SetVorgangSafe(string newContent)
		{
			return SetVorgangSafe(newContent, false);
		}
		
		public bool SetVorgangSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVorgangMaxLength, out hasCut);
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldVorgang,
					MaxLength = CVorgangMaxLength
				};
			}
			else
			{
				Vorgang = s ;
				return hasCut ;
			}
		}
		
		public virtual System.Nullable<int> AutokategorieID1
		{
			get
			{
				return _autokategorieID1;
			}
			
			set
			{
				// Unlike KategorieID1, this key carries no related-object reset and does not raise
				// _settingFK; only the value is tracked.
				if (this._autokategorieID1 != value)
				{
					BeginEdit<Buchung>(CFieldAutokategorieID1);
					_autokategorieID1 = value;
					OnPropertyChanged((string)null, CFieldAutokategorieID1);
				}
			}
		}
		
		public virtual decimal MWSTSatz
		{
			get
			{
				return _mWSTSatz;
			}
			
			set
			{
				if (this._mWSTSatz != value)
				{
					BeginEdit<Buchung>(CFieldMWSTSatz);
					_mWSTSatz = value;
					OnPropertyChanged((string)null, CFieldMWSTSatz);
				}
			}
		}
		
		public virtual string Notiz
		{
			get
			{
				return _notiz;
			}
			
			set
			{
				// No CheckStringLength here, so Notiz accepts text of any length.
				if (this._notiz != value)
				{
					BeginEdit<Buchung>(CFieldNotiz);
					_notiz = value;
					OnPropertyChanged((string)null, CFieldNotiz);
				}
			}
		}
		
		public bool SetNotizSafe(string newContent)
		{
			return SetNotizSafe(newContent, false);
		}
		
		/// <summary>
		/// With no limit to enforce, this stores newContent unchanged, ignores exceptOnCut and
		/// always reports that nothing was cut.
		/// </summary>
		public bool SetNotizSafe(string newContent, bool exceptOnCut)
		{
			Notiz = newContent ;
			return false ;
		}
		
		public virtual string Verwendungszweck
		{
			get
			{
				return _verwendungszweck;
			}
			
			set
			{
				if (this._verwendungszweck != value)
				{
					BeginEdit<Buchung>(CFieldVerwendungszweck);
					_verwendungszweck = value;
					OnPropertyChanged((string)null, CFieldVerwendungszweck);
				}
			}
		}
		
		public bool SetVerwendungszweckSafe(string newContent)
		{
			return SetVerwendungszweckSafe(newContent, false);
		}
		
		/// <summary>
		/// Same as SetNotizSafe: Verwendungszweck has no length limit, so the text is stored as
		/// given and the result is always false.
		/// </summary>
		public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
		{
			Verwendungszweck = newContent ;
			return false ;
		}
		
		public virtual decimal Kurs
		{
			get
			{
				return _kurs;
			}
			
			set
			{
				// Storing a new Kurs leaves BetragHauswaehrung and Betrag as they are; callers
				// that need them consistent set each one.
				if (this._kurs != value)
				{
					BeginEdit<Buchung>(CFieldKurs);
					_kurs = value;
					OnPropertyChanged((string)null, CFieldKurs);
				}
			}
		}
		
		public virtual decimal BetragHauswaehrung
		{
			get
			{
				return _betragHauswaehrung;
			}
			
			set
			{
				if (this._betragHauswaehrung != value)
				{
					BeginEdit<Buchung>(CFieldBetragHauswaehrung);
					_betragHauswaehrung = value;
					OnPropertyChanged((string)null, CFieldBetragHauswaehrung);
				}
			}
		}
		
		public virtual bool Gelesen
		{
			get
			{
				return _gelesen;
			}
			
			set
			{
				if (this._gelesen != value)
				{
					BeginEdit<Buchung>(CFieldGelesen);
					_gelesen = value;
					OnPropertyChanged((string)null, CFieldGelesen);
				}
			}
		}
		
		public virtual int Buchungstyp
		{
			get
			{
				return _buchungstyp;
			}
			
			set
			{
				if (this._buchungstyp != value)
				{
					BeginEdit<Buchung>(CFieldBuchungstyp);
					_buchungstyp = value;
					OnPropertyChanged((string)null, CFieldBuchungstyp);
				}
			}
		}
		
		public virtual int Art
		{
			get
			{
				return _art;
			}
			
			set
			{
				if (this._art != value)
				{
					BeginEdit<Buchung>(CFieldArt);
					_art = value;
					OnPropertyChanged((string)null, CFieldArt);
				}
			}
		}
		
		public virtual System.Nullable<int> GegenkontoID
		{
			get
			{					
				return _gegenkontoID;
			}
			
			set
			{
				try
				{
					_settingFK = true;					
					if (this._gegenkontoID != value)
					{
						BeginEdit<Buchung>(CFieldGegenkontoID);
						// Same nullable key handling as KontoID, checked against the attached
						// GegenKonto's KontoID.
						if( (GegenKonto != null) && (GegenKonto.KontoID != value) )
						{
							GegenKonto = null;
						}
						_gegenkontoID = value;
						OnPropertyChanged((string)null, CFieldGegenkontoID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual System.Nullable<int> SplittID
		{
			get
			{					
				return _splittID;
			}
			
			set
			{
				try
				{
					_settingFK = true;					
					if (this._splittID != value)
					{
						BeginEdit<Buchung>(CFieldSplittID);
						// Reading SplittHauptBuchung.BuchungID uses that Buchung's getter, so if
						// the attached main booking is new and still has no key, this comparison
						// makes it allocate one through GetNextId.
						if( (SplittHauptBuchung != null) && (SplittHauptBuchung.BuchungID != value) )
						{
							SplittHauptBuchung = null;
						}
						_splittID = value;
						OnPropertyChanged((string)null, CFieldSplittID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		
		public virtual System.Nullable<bool> changed
		{
			get
			{
				return _changed;
			}
			
			set
			{
				// Nullable bool comparison treats null, false and true as three distinct values,
				// so moving from null to false counts as a change.
				if (this._changed != value)
				{
					BeginEdit<Buchung>(CFieldchanged);
					_changed = value;
					OnPropertyChanged((string)null, CFieldchanged);
				}
			}
		}
		
		public virtual string BuchNummer
		{
			get
			{
				return _buchNummer;
			}
			
			set
			{
				if (this._buchNummer != value)
				{
					BeginEdit<Buchung>(CFieldBuchNummer);
					// Same bounded-string handling as EmpfBLZ, checked against
					// BuchNummerMaxLength.
					CheckStringLength(BuchNummerMaxLength, ref value, CFieldBuchNummer);
					_buchNummer = value;
					OnPropertyChanged((string)null, CFieldBuchNummer);
				}
			}
		}
		
		public int BuchNummerMaxLength
		{
			get
			{
				return CBuchNummerMaxLength;
			}
		}
		
		public bool SetBuchNummerSafe(string newContent)
		{
			return SetBuchNummerSafe(newContent, false);
		}
		
		public bool SetBuchNummerSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBuchNummerMaxLength, out hasCut);
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldBuchNummer,
					MaxLength = CBuchNummerMaxLength
				};
			}
			else
			{
				BuchNummer = s ;
				return hasCut ;
			}
		}
		
		public virtual string SammlerGuid
		{
			get
			{
				return _sammlerGuid;
			}
			
			set
			{
				if (this._sammlerGuid != value)
				{
					BeginEdit<Buchung>(CFieldSammlerGuid);
					// Same bounded-string handling as EmpfBLZ, checked against
					// SammlerGuidMaxLength.
					CheckStringLength(SammlerGuidMaxLength, ref value, CFieldSammlerGuid);
					_sammlerGuid = value;
					OnPropertyChanged((string)null, CFieldSammlerGuid);
				}
			}
		}
		
		public int SammlerGuidMaxLength
		{
			get
			{
				return CSammlerGuidMaxLength;
			}
		}
		
		public bool SetSammlerGuidSafe(string newContent)
		{
			return SetSammlerGuidSafe(newContent, false);
		}
		
		public bool SetSammlerGuidSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CSammlerGuidMaxLength, out hasCut);
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldSammlerGuid,
					MaxLength = CSammlerGuidMaxLength
				};
			}
			else
			{
				SammlerGuid = s ;
				return hasCut ;
			}
		}
		
		public virtual int AnzahlDokumente
		{
			get
			{
				return _anzahlDokumente;
			}
			
			set
			{
				// A plain tracked counter; setting it does not inspect _dokumentZuordnungSet or
				// any other collection in this class.
				if (this._anzahlDokumente != value)
				{
					BeginEdit<Buchung>(CFieldAnzahlDokumente);
					_anzahlDokumente = value;
					OnPropertyChanged((string)null, CFieldAnzahlDokumente);
				}
			}
		}
		
		public virtual int BelegDruck
		{
			get
			{
				return _belegDruck;
			}
			
			set
			{
				if (this._belegDruck != value)
				{
					BeginEdit<Buchung>(CFieldBelegDruck);
					_belegDruck = value;
					OnPropertyChanged((string)null, CFieldBelegDruck);
				}
			}
		}
		
		public virtual string KontoauszugNr
		{
			get
			{
				return _kontoauszugNr;
			}
			
			set
			{
				if (this._kontoauszugNr != value)
				{
					BeginEdit<Buchung>(CFieldKontoauszugNr);
					// Same bounded-string handling as EmpfBLZ, checked against
					// KontoauszugNrMaxLength.
					CheckStringLength(KontoauszugNrMaxLength, ref value, CFieldKontoauszugNr);
					_kontoauszugNr = value;
					OnPropertyChanged((string)null, CFieldKontoauszugNr);
				}
			}
		}
		
		public int KontoauszugNrMaxLength
		{
			get
			{
				return CKontoauszugNrMaxLength;
			}
		}
		
		public bool SetKontoauszugNrSafe(string newContent)
		{
			return SetKontoauszugNrSafe(newContent, false);
		}
		
		public bool SetKontoauszugNrSafe(string newContent, bool exceptOnCut)
		{
			bool hasCut;
			string s = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CKontoauszugNrMaxLength, out hasCut);
			if ( exceptOnCut && hasCut )
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = CFieldKontoauszugNr,
					MaxLength = CKontoauszugNrMaxLength
				};
			}
			else
			{
				KontoauszugNr = s ;
				return hasCut ;
			}
		}
		
		public virtual bool Legitimiert
		{
			get
			{
				return _legitimiert;
			}
			
			set
			{
				if (this._legitimiert != value)
				{
					BeginEdit<Buchung>(CFieldLegitimiert);
					_legitimiert = value;
					OnPropertyChanged((string)null, CFieldLegitimiert);
				}
			}
		}

		
		#endregion

		#region Verwendungszweck

		private bool _vwzKurzBerechnet = false;
		private string _verwendungszweckKurz;
	    private Empfaenger _empfaengerObject;
	    private List<string> _vorgangCollection;

	    #endregion

		#region IAuswertungBuchung Members
		
		/// <summary>
		/// Nullable so that "not yet assigned" stays distinct from a balance of zero; both running
		/// values start as null.
		/// </summary>
		private decimal? _stand = null;

		private decimal? _standHauswaehrung = null;

		/// <summary>
		/// Static, so one delegate pair and one category tree serve every Buchung instance, and an
		/// assignment made for one booking applies to all of them.
		/// </summary>
		private static Func<IAuswertungBuchung, Kategorie> _getSteuerkategorie;
		private static Func<IAuswertungBuchung, Kategorie, object> _setSteuerkategorie;
		private static CategoryTrees _steuerTree;
		
		#endregion

        #region Properties
        
        private RebookingHelper _rebookingHelper;

        #endregion

        #region Expanding Properties

        private bool _disablePropertyChanged = false;

        #endregion

		#region Verwendungszweck Formatierung

		private decimal _ansetzbar = 0;

		private bool _verwendungszweckHasParameter;
		private string _verwendungszweckParameterWerte;
		private string _verwendungszweckParameterNamen;
		private string _lastVerwendungszweck;
		private decimal _lastBetrag;

		#endregion

		#region Property section (Added)

		private bool _drawGegenbuchungGray = false;

		#endregion
	}
}
