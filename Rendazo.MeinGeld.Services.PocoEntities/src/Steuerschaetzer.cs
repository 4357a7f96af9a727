/*
 * Holds one table row as a change-tracked entity. Each column has a private backing field, a
 * public column-name constant and a virtual property, and each setter calls BeginEdit before
 * writing and OnPropertyChanged after, only when the value really differs. Rows arrive through
 * InternalLoadDataFromReader: it first builds static column ordinals from the reader via
 * InitFieldIdxDict, then writes each value straight into its backing field, bypassing the setters.
 * A parent Konto is reached through the nullable KontoID and loaded lazily from the repository.
 * The Konto and KontoID setters and FixupKonto keep the two in step and share the lockKonto and
 * _settingFK flags. CopyTo and the row-version helpers hand field state and the SSMA_TimeStamp
 * bytes to the base class.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Entity class for entity 'Steuerschaetzer' - Represents a record of the table Steuerschaetzer</summary>
	public class Steuerschaetzer : SteuerschaetzerBase, ISteuerschaetzerPlain
	{

		#region Fields

		/// <summary>
		/// Backing field of the key. HasId reads it directly, so checking for an id never allocates
		/// one. Every other read goes through the steuerjahrID getter, which on a new entity may
		/// replace a zero or negative value with the result of GetNextId.
		/// </summary>
		private int _steuerjahrID;
		/// <summary>
		/// Byte columns such as this one hold a raw number from 0 to 255. This class stores,
		/// compares and copies that number and attaches no meaning to any particular value.
		/// </summary>
		private byte _familienstand;
		/// <summary>
		/// Plain bool columns have no null state, unlike the Boolean? fields further down, so they
		/// always read as true or false; a fresh instance reports false.
		/// </summary>
		private bool _alleinestehend;
		private byte _religion1;
		private byte _religion2;
		/// <summary>
		/// Non-nullable dates start as DateTime.MinValue on a fresh instance. The geburtstag
		/// setters treat that value as unset and clamp whatever is written into the PocoBase date
		/// range.
		/// </summary>
		private DateTime _geburtstag1;
		private DateTime _geburtstag2;
		/// <summary>
		/// _kinderunter18 is a plain decimal, while the two fields after it are decimal?, so only
		/// those two can tell a missing value apart from zero.
		/// </summary>
		private decimal _kinderunter18;
		private decimal? _kinderueber18ausb;
		private decimal? _kinderueber18sonst;
		/// <summary>
		/// Members ending in 1 and 2 come in pairs that are declared, loaded, copied and tracked in
		/// the same way. Nothing in this class derives one member of a pair from the other.
		/// </summary>
		private decimal _bruttolohn1;
		private decimal _bruttolohn2;
		private decimal _lohnsteuer1;
		private decimal _lohnsteuer2;
		private decimal _soli1;
		private decimal _soli2;
		private decimal _kirchensteuer1;
		private decimal _kirchensteuer2;
		private bool _altersbezuege1;
		private bool _altersbezuege2;
		private bool _sozialversicherung1;
		private bool _sozialversicherung2;
		private bool _svfreimitvorsorge1;
		private bool _svfreimitvorsorge2;
		/// <summary>
		/// Int32 columns accept any int, negatives included, because their setters test only for
		/// inequality with the stored value; a fresh instance holds 0.
		/// </summary>
		private int _arbeitkm1;
		private int _arbeitkm2;
		private int _tagemitpkw1;
		private int _tagemitpkw2;
		private int _tagemitsonstigem1;
		private int _tagemitsonstigem2;
		private byte _dienstreisefahrzeug1;
		private byte _dienstreisefahrzeug2;
		private int _dienstreisekm1;
		private int _dienstreisekm2;
		private int _dienstreise24h1;
		private int _dienstreise24h2;
		private int _dienstreise14h1;
		private int _dienstreise14h2;
		private int _dienstreise8h1;
		private int _dienstreise8h2;
		private decimal _kontofuehrung1;
		private decimal _kontofuehrung2;
		private decimal _arbeitsmittel1;
		private decimal _arbeitsmittel2;
		private decimal _berufsverbaende1;
		private decimal _berufsverbaende2;
		private decimal _bewerbung1;
		private decimal _bewerbung2;
		private decimal _haushaltumzug1;
		private decimal _haushaltumzug2;
		private decimal _einsatzwechsel1;
		private decimal _einsatzwechsel2;
		private decimal _unfall1;
		private decimal _unfall2;
		private decimal _erstattungen1;
		private decimal _erstattungen2;
		/// <summary>
		/// These single decimal columns have no 1/2 counterpart. Like every field here they are
		/// only stored, compared and copied, never computed from other fields in this class.
		/// </summary>
		private decimal _kapitalsteuerfrei;
		private decimal _werbungskosten;
		private decimal _selbstarbeit;
		private decimal _gewerbe;
		private decimal _landforst;
		private decimal _vermietung;
		private decimal _sonstiges;
		private decimal _abziehbar;
		private decimal _spenden;
		private decimal _schulgeld;
		private decimal _riestereigen;
		private decimal _riesterzulage;
		private decimal _pflegefreiwillig;
		private decimal _vskapitalwahl;
		private decimal _vsohnekapitalwahl;
		private decimal _agbelastungen;
		private decimal _andereabzuege;
		private decimal _vorauszahlungen;
		private decimal _progressionsvb;
		/// <summary>
		/// From here on most columns are nullable. Their setters use lifted comparisons, so null
		/// and zero count as different values: writing 0 over null, or null over 0, records an
		/// edit.
		/// </summary>
		private decimal? _fahrtenaufwendung1;
		private decimal? _fahrtenaufwendung2;
		private decimal? _ruerupRente;
		private decimal? _steuerfreiAGBeitrag;
		private bool? _steuerfreiZuRV1;
		private bool? _steuerfreiZuRV2;
		private int? _sozialVersicherung1_ab2006;
		private int? _sozialVersicherung2_ab2006;
		/// <summary>
		/// Nullable date. Unlike the geburtstag fields, its setter lets null through unclamped and
		/// clamps only real dates.
		/// </summary>
		private DateTime? _prognoseDatum;
		/// <summary>
		/// Foreign key of the parent Konto. The Konto getter compares its cached _konto against
		/// this id to decide whether to reload it from the repository.
		/// </summary>
		private int? _kontoID;
		private bool? _prognoseAktiv;
		private decimal? _ruerupRente07;
		private decimal? _kinderbetreuung;
		private decimal? _kinderunter15;
		private decimal? _kinder3bis6;
		private int? _betreuungWegen1;
		private int? _betreuungWegen2;
		private bool? _elternzusammen;
		private decimal? _parteiSpenden;
		/// <summary>
		/// Row version as raw bytes. GetRowVersion and SetRowVersion convert it to and from ulong,
		/// and CopyTo hands the same array reference to the destination.
		/// </summary>
		private byte[] _sSMA_TimeStamp;
		private decimal? _basisversorgung;
		private decimal? _vorschauergebnisBetrag;
		/// <summary>
		/// Text columns that are replaced only as a whole, through their properties or the matching
		/// Set…Safe helpers.
		/// </summary>
		private string _xMLInDefinition;
		private string _xMLOutDefinition;
		/// <summary>
		/// Selector bytes stored as plain numbers; no code in this class reads them to choose
		/// anything.
		/// </summary>
		private byte _valueSelectorWerbungskosten;
		private byte _valueSelectorWeitereEinkuenfte;
		private byte _valueSelectorVersicherungen;
		private byte _valueSelectorSonderausgaben;
		private byte _valueSelectorWeitereAbzuege;
		private int _dienstreiseAnAbreiseTag1;
		private int _dienstreiseAnAbreiseTag2;
		/// <summary>
		/// Non-nullable decimals declared after the nullable block. Each holds 0 until a row is
		/// loaded or its setter runs, and none of them can record a missing value.
		/// </summary>
		private decimal _aufwendungenMiniJobs;
		private decimal _aufwendungenHandwerker;
		private decimal _aufwendungenDienstleister;
		private decimal _basisversorgung2;
		private decimal _pflegefreiwillig2;
		private decimal _vskapitalwahl2;
		private decimal _vsohnekapitalwahl2;
		private decimal _steuerfreiAGBeitrag2;
		private decimal _ruerupRente2;
		private decimal _ruerupRente072;

		/// <summary>
		/// While true, the Konto getter returns _konto as it stands, with no id comparison and no
		/// repository call. The Konto setter holds it during its body so the getter calls inside
		/// FixupKonto see the value just assigned rather than a reload.
		/// </summary>
		private bool lockKonto;
		/// <summary>
		/// Cached parent. It is filled by the Konto getter from the repository, by the Konto setter
		/// or by PreloadKonto, and cleared by RestorePocoState. CopyTo does not copy it and
		/// InternalLoadDataFromReader does not write it.
		/// </summary>
		private Konto _konto;
		/// <summary>
		/// Raised for the duration of the KontoID setter. FixupKonto checks it so that detaching
		/// the old parent from inside that setter does not write null back into KontoID while a new
		/// id is being stored.
		/// </summary>
		private bool _settingFK;

		#endregion

		#region Construction and Initialization

        /// <summary>
        /// Returns "Steuererstattung" for zero or positive amounts and "Steuernachzahlung"
        /// otherwise. A lifted comparison with null is false, so a null amount also gets
        /// "Steuernachzahlung". For example, 0 gives the first text and -12.50 the second.
        /// </summary>
        public static string GetVorschauergebnisText(decimal? value)
        {
            return value >= 0 ? "Steuererstattung" : "Steuernachzahlung";
        }
		#endregion

		#region Properties

        /// <summary>
		/// Returns whether the entity has a primary key
		/// </summary>
		/// <returns></returns>
		public override bool HasId()
		{
			// True for any entity that is not new. A new entity qualifies only once its backing
			// field is positive, so one holding 0 reports false. Because it reads _steuerjahrID
			// directly rather than the property, it never triggers GetNextId as GetId can.
			return !IsNew || _steuerjahrID > 0;
		}

		/// <summary>
		/// Returns the primary key of the entity
		/// </summary>
		/// <returns></returns>
		public override int GetId()
		{ 
			// Reads through the steuerjahrID getter. On a new entity without a positive key, this
			// call allocates a key via GetNextId and returns it, and HasId returns true from then
			// on.
			return this.steuerjahrID;
		}
        
        /// <summary>
        /// Every CField constant has three roles: column name for reader.GetOrdinal, key in
        /// CFieldIdxDict, and the name handed to BeginEdit and OnPropertyChanged. Changing its text
        /// therefore changes which column is read.
        /// </summary>
        public const string CFieldsteuerjahrID = "steuerjahrID";
		/// <summary>
		/// The value of the key field
		/// </summary>
        public virtual Int32 steuerjahrID 
		{
			get
			{
			    // Lazy key allocation: the first read of a new entity whose key is 0 or negative
			    // stores GetNextId's result. This write bypasses the setter, so no BeginEdit or
			    // OnPropertyChanged follows. A loaded entity (IsNew false) keeps its value even if
			    // that value is 0.
			    if (_steuerjahrID <= 0 && IsNew)
                    _steuerjahrID = GetNextId(_steuerjahrID);
			    return _steuerjahrID;
			}
			set
			{
				// As in every setter here, an equal value is ignored entirely: assigning the
				// current value neither opens an edit nor raises a change notification.
				if (_steuerjahrID != value)
				{
					// BeginEdit runs while the field still holds the old value. Moving it below
					// the assignment would change what the base class can observe during that
					// call.
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsteuerjahrID);
					_steuerjahrID = value;
					// Every setter in the class passes null as the first argument; only the
					// field-name constant identifies which column changed.
					OnPropertyChanged(null, Steuerschaetzer.CFieldsteuerjahrID);
				}
			}
		}

        /// <summary>
        /// InitFieldIdxDict looks up this name with GetOrdinal, so any query that feeds
        /// InternalLoadDataFromReader has to return a column of this name.
        /// </summary>
        public const string CFieldfamilienstand = "familienstand";
		public virtual Byte familienstand 
		{
			get
			{
				return _familienstand;
			}
			set
			{
				// Byte comparison is numeric, so writing 3 over 3 is skipped, while any other byte
				// is stored exactly as given.
				if (_familienstand != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldfamilienstand);
					_familienstand = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldfamilienstand);
				}
			}
		}

        /// <summary>
        /// bool column with no null state; a fresh instance reports false until a row is loaded or
        /// the setter runs.
        /// </summary>
        public const string CFieldalleinestehend = "alleinestehend";
		public virtual bool alleinestehend 
		{
			get
			{
				return _alleinestehend;
			}
			set
			{
				// Toggling false, then true, then false calls BeginEdit and OnPropertyChanged
				// twice. The setter keeps no record that the net value ended where it started.
				if (_alleinestehend != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldalleinestehend);
					_alleinestehend = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldalleinestehend);
				}
			}
		}

        /// <summary>
        /// Column name for the first member of the religion pair; the second uses its own constant
        /// and ordinal.
        /// </summary>
        public const string CFieldreligion1 = "religion1";
		public virtual Byte religion1 
		{
			get
			{
				return _religion1;
			}
			set
			{
				// The property type is Byte, so a caller holding an int must cast. An unchecked
				// cast of 256 wraps to 0 before this setter ever sees it.
				if (_religion1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldreligion1);
					_religion1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldreligion1);
				}
			}
		}

        public const string CFieldreligion2 = "religion2";
		public virtual Byte religion2 
		{
			get
			{
				return _religion2;
			}
			set
			{
				// Independent of religion1: the two members of the pair are set, compared and
				// tracked separately.
				if (_religion2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldreligion2);
					_religion2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldreligion2);
				}
			}
		}

        public const string CFieldgeburtstag1 = "geburtstag1";
		public virtual DateTime geburtstag1 
		{
			get
			{
				return _geburtstag1;
			}
			set
			{
				// The MinValue test forces a write even when the stored and new values are both
				// MinValue. That pushes the unset default through the clamp below instead of
				// skipping it as unchanged.
				if (_geburtstag1 == DateTime.MinValue || _geburtstag1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldgeburtstag1);
					// Dates below PocoBase.MinPocoDate are raised to it, and dates above
					// PocoBase.MaxPocoDate are lowered to it; dates in between pass unchanged.
					if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
					else if	(value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
					// The clamped value is stored, so reading geburtstag1 right after setting a
					// date outside the range returns the boundary, not the date that was passed
					// in.
					_geburtstag1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldgeburtstag1);
				}
			}
		}

        public const string CFieldgeburtstag2 = "geburtstag2";
		public virtual DateTime geburtstag2 
		{
			get
			{
				return _geburtstag2;
			}
			set
			{
				// Same rule as geburtstag1, applied independently: one member of the pair may sit
				// at MinPocoDate while the other holds an ordinary date.
				if (_geburtstag2 == DateTime.MinValue || _geburtstag2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldgeburtstag2);
					// The inequality above is tested before clamping. So if MinPocoDate is already
					// stored and an earlier date is assigned, BeginEdit and OnPropertyChanged
					// still run even though the stored value ends up the same.
					if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
					else if	(value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
					_geburtstag2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldgeburtstag2);
				}
			}
		}

        /// <summary>
        /// Plain decimal column, unlike its two neighbours below, which are decimal?.
        /// </summary>
        public const string CFieldkinderunter18 = "kinderunter18";
		public virtual Decimal kinderunter18 
		{
			get
			{
				return _kinderunter18;
			}
			set
			{
				// Decimal equality ignores scale, so 2.0m over 2m is treated as unchanged and the
				// stored scale stays that of the earlier value.
				if (_kinderunter18 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkinderunter18);
					_kinderunter18 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkinderunter18);
				}
			}
		}

        public const string CFieldkinderueber18ausb = "kinderueber18ausb";
		public virtual Decimal? kinderueber18ausb 
		{
			get
			{
				return _kinderueber18ausb;
			}
			set
			{
				// Lifted != on decimal?: null against null is equal, but null against 0 differs.
				// Clearing a stored 0 to null therefore records an edit.
				if (_kinderueber18ausb != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkinderueber18ausb);
					_kinderueber18ausb = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkinderueber18ausb);
				}
			}
		}

        public const string CFieldkinderueber18sonst = "kinderueber18sonst";
		public virtual Decimal? kinderueber18sonst 
		{
			get
			{
				return _kinderueber18sonst;
			}
			set
			{
				// Writing null to a property that already holds null is a no-op, just as writing
				// the same number twice is.
				if (_kinderueber18sonst != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkinderueber18sonst);
					_kinderueber18sonst = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkinderueber18sonst);
				}
			}
		}

        /// <summary>
        /// bruttolohn1 and bruttolohn2 share a name stem but have separate constants, ordinals and
        /// setters.
        /// </summary>
        public const string CFieldbruttolohn1 = "bruttolohn1";
		public virtual Decimal bruttolohn1 
		{
			get
			{
				return _bruttolohn1;
			}
			set
			{
				// Negative amounts are stored unchanged; the only test is inequality with the
				// stored amount.
				if (_bruttolohn1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldbruttolohn1);
					_bruttolohn1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldbruttolohn1);
				}
			}
		}

        public const string CFieldbruttolohn2 = "bruttolohn2";
		public virtual Decimal bruttolohn2 
		{
			get
			{
				return _bruttolohn2;
			}
			set
			{
				// Decimal arithmetic is exact in base ten, so an amount such as 0.10 is stored
				// exactly and compared without the rounding error a double would add.
				if (_bruttolohn2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldbruttolohn2);
					_bruttolohn2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldbruttolohn2);
				}
			}
		}

        public const string CFieldlohnsteuer1 = "lohnsteuer1";
		public virtual Decimal lohnsteuer1 
		{
			get
			{
				return _lohnsteuer1;
			}
			set
			{
				// No rounding is applied: 100.005 keeps all three decimals, and only a differing
				// value triggers BeginEdit.
				if (_lohnsteuer1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldlohnsteuer1);
					_lohnsteuer1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldlohnsteuer1);
				}
			}
		}

        public const string CFieldlohnsteuer2 = "lohnsteuer2";
		public virtual Decimal lohnsteuer2 
		{
			get
			{
				return _lohnsteuer2;
			}
			set
			{
				if (_lohnsteuer2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldlohnsteuer2);
					_lohnsteuer2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldlohnsteuer2);
				}
			}
		}

        /// <summary>
        /// Also serves as the dictionary key under which InitFieldIdxDict records this column's
        /// ordinal, which GetFieldIdxDict returns to the base class.
        /// </summary>
        public const string CFieldsoli1 = "soli1";
		public virtual Decimal soli1 
		{
			get
			{
				return _soli1;
			}
			set
			{
				if (_soli1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsoli1);
					_soli1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsoli1);
				}
			}
		}

        public const string CFieldsoli2 = "soli2";
		public virtual Decimal soli2 
		{
			get
			{
				return _soli2;
			}
			set
			{
				// A fresh instance holds 0m, so a first assignment of 0m is skipped as unchanged
				// and records no edit.
				if (_soli2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsoli2);
					_soli2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsoli2);
				}
			}
		}

        public const string CFieldkirchensteuer1 = "kirchensteuer1";
		public virtual Decimal kirchensteuer1 
		{
			get
			{
				return _kirchensteuer1;
			}
			set
			{
				// Values reach this field through this setter, or directly through
				// InternalLoadDataFromReader and CopyTo; only the setter path calls BeginEdit and
				// OnPropertyChanged.
				if (_kirchensteuer1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkirchensteuer1);
					_kirchensteuer1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkirchensteuer1);
				}
			}
		}

        public const string CFieldkirchensteuer2 = "kirchensteuer2";
		public virtual Decimal kirchensteuer2 
		{
			get
			{
				return _kirchensteuer2;
			}
			set
			{
				if (_kirchensteuer2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkirchensteuer2);
					_kirchensteuer2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkirchensteuer2);
				}
			}
		}

        public const string CFieldaltersbezuege1 = "altersbezuege1";
		public virtual bool altersbezuege1 
		{
			get
			{
				return _altersbezuege1;
			}
			set
			{
				// False is already the default, so assigning false to a fresh instance is skipped
				// and records no edit.
				if (_altersbezuege1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldaltersbezuege1);
					_altersbezuege1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldaltersbezuege1);
				}
			}
		}

        public const string CFieldaltersbezuege2 = "altersbezuege2";
		public virtual bool altersbezuege2 
		{
			get
			{
				return _altersbezuege2;
			}
			set
			{
				if (_altersbezuege2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldaltersbezuege2);
					_altersbezuege2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldaltersbezuege2);
				}
			}
		}

        public const string CFieldsozialversicherung1 = "sozialversicherung1";
		public virtual bool sozialversicherung1 
		{
			get
			{
				return _sozialversicherung1;
			}
			set
			{
				// This bool column and the later Int32? SozialVersicherung1_ab2006 are separate
				// columns with separate tracking; setting one does not touch the other.
				if (_sozialversicherung1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsozialversicherung1);
					_sozialversicherung1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsozialversicherung1);
				}
			}
		}

        public const string CFieldsozialversicherung2 = "sozialversicherung2";
		public virtual bool sozialversicherung2 
		{
			get
			{
				return _sozialversicherung2;
			}
			set
			{
				if (_sozialversicherung2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsozialversicherung2);
					_sozialversicherung2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsozialversicherung2);
				}
			}
		}

        public const string CFieldsvfreimitvorsorge1 = "svfreimitvorsorge1";
		public virtual bool svfreimitvorsorge1 
		{
			get
			{
				return _svfreimitvorsorge1;
			}
			set
			{
				// Equality on bool is exact, so only a real flip passes this check.
				if (_svfreimitvorsorge1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsvfreimitvorsorge1);
					_svfreimitvorsorge1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsvfreimitvorsorge1);
				}
			}
		}

        public const string CFieldsvfreimitvorsorge2 = "svfreimitvorsorge2";
		public virtual bool svfreimitvorsorge2 
		{
			get
			{
				return _svfreimitvorsorge2;
			}
			set
			{
				if (_svfreimitvorsorge2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsvfreimitvorsorge2);
					_svfreimitvorsorge2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsvfreimitvorsorge2);
				}
			}
		}

        public const string CFieldarbeitkm1 = "arbeitkm1";
		public virtual Int32 arbeitkm1 
		{
			get
			{
				return _arbeitkm1;
			}
			set
			{
				// Any int is stored as given, including negatives; nothing here limits the range.
				if (_arbeitkm1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldarbeitkm1);
					_arbeitkm1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldarbeitkm1);
				}
			}
		}

        public const string CFieldarbeitkm2 = "arbeitkm2";
		public virtual Int32 arbeitkm2 
		{
			get
			{
				return _arbeitkm2;
			}
			set
			{
				if (_arbeitkm2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldarbeitkm2);
					_arbeitkm2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldarbeitkm2);
				}
			}
		}

        public const string CFieldtagemitpkw1 = "tagemitpkw1";
		public virtual Int32 tagemitpkw1 
		{
			get
			{
				return _tagemitpkw1;
			}
			set
			{
				// A fresh instance holds 0, so setting 0 before any load records no edit.
				if (_tagemitpkw1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldtagemitpkw1);
					_tagemitpkw1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldtagemitpkw1);
				}
			}
		}

        public const string CFieldtagemitpkw2 = "tagemitpkw2";
		public virtual Int32 tagemitpkw2 
		{
			get
			{
				return _tagemitpkw2;
			}
			set
			{
				if (_tagemitpkw2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldtagemitpkw2);
					_tagemitpkw2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldtagemitpkw2);
				}
			}
		}

        public const string CFieldtagemitsonstigem1 = "tagemitsonstigem1";
		public virtual Int32 tagemitsonstigem1 
		{
			get
			{
				return _tagemitsonstigem1;
			}
			set
			{
				// The 1 and 2 members of this pair are tracked separately, so changing both makes
				// two BeginEdit and two OnPropertyChanged calls.
				if (_tagemitsonstigem1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldtagemitsonstigem1);
					_tagemitsonstigem1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldtagemitsonstigem1);
				}
			}
		}

        public const string CFieldtagemitsonstigem2 = "tagemitsonstigem2";
		public virtual Int32 tagemitsonstigem2 
		{
			get
			{
				return _tagemitsonstigem2;
			}
			set
			{
				if (_tagemitsonstigem2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldtagemitsonstigem2);
					_tagemitsonstigem2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldtagemitsonstigem2);
				}
			}
		}

        public const string CFielddienstreisefahrzeug1 = "dienstreisefahrzeug1";
		public virtual Byte dienstreisefahrzeug1 
		{
			get
			{
				return _dienstreisefahrzeug1;
			}
			set
			{
				// Byte code stored and compared as a number; this class makes no decision based on
				// which code is held.
				if (_dienstreisefahrzeug1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreisefahrzeug1);
					_dienstreisefahrzeug1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreisefahrzeug1);
				}
			}
		}

        public const string CFielddienstreisefahrzeug2 = "dienstreisefahrzeug2";
		public virtual Byte dienstreisefahrzeug2 
		{
			get
			{
				return _dienstreisefahrzeug2;
			}
			set
			{
				if (_dienstreisefahrzeug2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreisefahrzeug2);
					_dienstreisefahrzeug2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreisefahrzeug2);
				}
			}
		}

        public const string CFielddienstreisekm1 = "dienstreisekm1";
		public virtual Int32 dienstreisekm1 
		{
			get
			{
				return _dienstreisekm1;
			}
			set
			{
				// Plain Int32 with no null state; a loaded row always provides a number for it.
				if (_dienstreisekm1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreisekm1);
					_dienstreisekm1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreisekm1);
				}
			}
		}

        public const string CFielddienstreisekm2 = "dienstreisekm2";
		public virtual Int32 dienstreisekm2 
		{
			get
			{
				return _dienstreisekm2;
			}
			set
			{
				if (_dienstreisekm2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreisekm2);
					_dienstreisekm2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreisekm2);
				}
			}
		}

        public const string CFielddienstreise24h1 = "dienstreise24h1";
		public virtual Int32 dienstreise24h1 
		{
			get
			{
				return _dienstreise24h1;
			}
			set
			{
				// The 24h, 14h and 8h counters are three unrelated Int32 columns per member of the
				// pair; setting one never adjusts another.
				if (_dienstreise24h1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreise24h1);
					_dienstreise24h1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreise24h1);
				}
			}
		}

        public const string CFielddienstreise24h2 = "dienstreise24h2";
		public virtual Int32 dienstreise24h2 
		{
			get
			{
				return _dienstreise24h2;
			}
			set
			{
				if (_dienstreise24h2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreise24h2);
					_dienstreise24h2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreise24h2);
				}
			}
		}

        public const string CFielddienstreise14h1 = "dienstreise14h1";
		public virtual Int32 dienstreise14h1 
		{
			get
			{
				return _dienstreise14h1;
			}
			set
			{
				if (_dienstreise14h1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreise14h1);
					_dienstreise14h1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreise14h1);
				}
			}
		}

        public const string CFielddienstreise14h2 = "dienstreise14h2";
		public virtual Int32 dienstreise14h2 
		{
			get
			{
				return _dienstreise14h2;
			}
			set
			{
				if (_dienstreise14h2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreise14h2);
					_dienstreise14h2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreise14h2);
				}
			}
		}

        public const string CFielddienstreise8h1 = "dienstreise8h1";
		public virtual Int32 dienstreise8h1 
		{
			get
			{
				return _dienstreise8h1;
			}
			set
			{
				if (_dienstreise8h1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreise8h1);
					_dienstreise8h1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreise8h1);
				}
			}
		}

        public const string CFielddienstreise8h2 = "dienstreise8h2";
		public virtual Int32 dienstreise8h2 
		{
			get
			{
				return _dienstreise8h2;
			}
			set
			{
				if (_dienstreise8h2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreise8h2);
					_dienstreise8h2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreise8h2);
				}
			}
		}

        public const string CFieldkontofuehrung1 = "kontofuehrung1";
		public virtual Decimal kontofuehrung1 
		{
			get
			{
				return _kontofuehrung1;
			}
			set
			{
				// Assigning an equal decimal, such as 5.00m over 5m, is skipped; any other value
				// is stored unchanged and tracked.
				if (_kontofuehrung1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkontofuehrung1);
					_kontofuehrung1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkontofuehrung1);
				}
			}
		}

        public const string CFieldkontofuehrung2 = "kontofuehrung2";
		public virtual Decimal kontofuehrung2 
		{
			get
			{
				return _kontofuehrung2;
			}
			set
			{
				if (_kontofuehrung2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkontofuehrung2);
					_kontofuehrung2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkontofuehrung2);
				}
			}
		}

        public const string CFieldarbeitsmittel1 = "arbeitsmittel1";
		public virtual Decimal arbeitsmittel1 
		{
			get
			{
				return _arbeitsmittel1;
			}
			set
			{
				// Same pattern as the other decimal setters: exact comparison, no rounding, no
				// sign check.
				if (_arbeitsmittel1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldarbeitsmittel1);
					_arbeitsmittel1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldarbeitsmittel1);
				}
			}
		}

        public const string CFieldarbeitsmittel2 = "arbeitsmittel2";
		public virtual Decimal arbeitsmittel2 
		{
			get
			{
				return _arbeitsmittel2;
			}
			set
			{
				if (_arbeitsmittel2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldarbeitsmittel2);
					_arbeitsmittel2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldarbeitsmittel2);
				}
			}
		}

        public const string CFieldberufsverbaende1 = "berufsverbaende1";
		public virtual Decimal berufsverbaende1 
		{
			get
			{
				return _berufsverbaende1;
			}
			set
			{
				if (_berufsverbaende1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldberufsverbaende1);
					_berufsverbaende1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldberufsverbaende1);
				}
			}
		}

        public const string CFieldberufsverbaende2 = "berufsverbaende2";
		public virtual Decimal berufsverbaende2 
		{
			get
			{
				return _berufsverbaende2;
			}
			set
			{
				if (_berufsverbaende2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldberufsverbaende2);
					_berufsverbaende2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldberufsverbaende2);
				}
			}
		}

        public const string CFieldbewerbung1 = "bewerbung1";
		public virtual Decimal bewerbung1 
		{
			get
			{
				return _bewerbung1;
			}
			set
			{
				// Separate tracking per member: editing bewerbung1 leaves bewerbung2 and its edit
				// state untouched.
				if (_bewerbung1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldbewerbung1);
					_bewerbung1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldbewerbung1);
				}
			}
		}

        public const string CFieldbewerbung2 = "bewerbung2";
		public virtual Decimal bewerbung2 
		{
			get
			{
				return _bewerbung2;
			}
			set
			{
				if (_bewerbung2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldbewerbung2);
					_bewerbung2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldbewerbung2);
				}
			}
		}

        public const string CFieldhaushaltumzug1 = "haushaltumzug1";
		public virtual Decimal haushaltumzug1 
		{
			get
			{
				return _haushaltumzug1;
			}
			set
			{
				// No limit on the amount: large or negative decimals are accepted as long as they
				// differ from the stored one.
				if (_haushaltumzug1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldhaushaltumzug1);
					_haushaltumzug1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldhaushaltumzug1);
				}
			}
		}

        public const string CFieldhaushaltumzug2 = "haushaltumzug2";
		public virtual Decimal haushaltumzug2 
		{
			get
			{
				return _haushaltumzug2;
			}
			set
			{
				if (_haushaltumzug2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldhaushaltumzug2);
					_haushaltumzug2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldhaushaltumzug2);
				}
			}
		}

        public const string CFieldeinsatzwechsel1 = "einsatzwechsel1";
		public virtual Decimal einsatzwechsel1 
		{
			get
			{
				return _einsatzwechsel1;
			}
			set
			{
				// BeginEdit precedes the write here too, so the field still holds the old amount
				// when it is called.
				if (_einsatzwechsel1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldeinsatzwechsel1);
					_einsatzwechsel1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldeinsatzwechsel1);
				}
			}
		}

        public const string CFieldeinsatzwechsel2 = "einsatzwechsel2";
		public virtual Decimal einsatzwechsel2 
		{
			get
			{
				return _einsatzwechsel2;
			}
			set
			{
				if (_einsatzwechsel2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldeinsatzwechsel2);
					_einsatzwechsel2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldeinsatzwechsel2);
				}
			}
		}

        public const string CFieldunfall1 = "unfall1";
		public virtual Decimal unfall1 
		{
			get
			{
				return _unfall1;
			}
			set
			{
				// Non-nullable decimal, so a caller cannot record "no value" here; 0 is the
				// closest state and matches a fresh instance.
				if (_unfall1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldunfall1);
					_unfall1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldunfall1);
				}
			}
		}

        public const string CFieldunfall2 = "unfall2";
		public virtual Decimal unfall2 
		{
			get
			{
				return _unfall2;
			}
			set
			{
				if (_unfall2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldunfall2);
					_unfall2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldunfall2);
				}
			}
		}

        public const string CFielderstattungen1 = "erstattungen1";
		public virtual Decimal erstattungen1 
		{
			get
			{
				return _erstattungen1;
			}
			set
			{
				// Equal amounts are ignored, as with every column setter, so repeated identical
				// writes produce no notifications.
				if (_erstattungen1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielderstattungen1);
					_erstattungen1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielderstattungen1);
				}
			}
		}

        public const string CFielderstattungen2 = "erstattungen2";
		public virtual Decimal erstattungen2 
		{
			get
			{
				return _erstattungen2;
			}
			set
			{
				if (_erstattungen2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielderstattungen2);
					_erstattungen2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielderstattungen2);
				}
			}
		}

        /// <summary>
        /// Single column without a 1/2 twin; its ordinal is held in Idxkapitalsteuerfrei after the
        /// first load.
        /// </summary>
        public const string CFieldkapitalsteuerfrei = "kapitalsteuerfrei";
		public virtual Decimal kapitalsteuerfrei 
		{
			get
			{
				return _kapitalsteuerfrei;
			}
			set
			{
				if (_kapitalsteuerfrei != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldkapitalsteuerfrei);
					_kapitalsteuerfrei = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldkapitalsteuerfrei);
				}
			}
		}

        public const string CFieldwerbungskosten = "werbungskosten";
		public virtual Decimal werbungskosten 
		{
			get
			{
				return _werbungskosten;
			}
			set
			{
				// Stored as given: nothing in this class derives this total from the itemised pair
				// columns above.
				if (_werbungskosten != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldwerbungskosten);
					_werbungskosten = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldwerbungskosten);
				}
			}
		}

        public const string CFieldselbstarbeit = "selbstarbeit";
		public virtual Decimal selbstarbeit 
		{
			get
			{
				return _selbstarbeit;
			}
			set
			{
				// Tracked like the other single decimal columns; reading the property never
				// changes the field.
				if (_selbstarbeit != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldselbstarbeit);
					_selbstarbeit = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldselbstarbeit);
				}
			}
		}

        public const string CFieldgewerbe = "gewerbe";
		public virtual Decimal gewerbe 
		{
			get
			{
				return _gewerbe;
			}
			set
			{
				if (_gewerbe != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldgewerbe);
					_gewerbe = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldgewerbe);
				}
			}
		}

        public const string CFieldlandforst = "landforst";
		public virtual Decimal landforst 
		{
			get
			{
				return _landforst;
			}
			set
			{
				if (_landforst != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldlandforst);
					_landforst = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldlandforst);
				}
			}
		}

        public const string CFieldvermietung = "vermietung";
		public virtual Decimal vermietung 
		{
			get
			{
				return _vermietung;
			}
			set
			{
				if (_vermietung != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldvermietung);
					_vermietung = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldvermietung);
				}
			}
		}

        public const string CFieldsonstiges = "sonstiges";
		public virtual Decimal sonstiges 
		{
			get
			{
				return _sonstiges;
			}
			set
			{
				// Sign is not checked, so negative amounts are stored and tracked like positive
				// ones.
				if (_sonstiges != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldsonstiges);
					_sonstiges = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldsonstiges);
				}
			}
		}

        public const string CFieldabziehbar = "abziehbar";
		public virtual Decimal abziehbar 
		{
			get
			{
				return _abziehbar;
			}
			set
			{
				if (_abziehbar != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldabziehbar);
					_abziehbar = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldabziehbar);
				}
			}
		}

        public const string CFieldspenden = "spenden";
		public virtual Decimal spenden 
		{
			get
			{
				return _spenden;
			}
			set
			{
				// Decimal comparison is exact, so 0.1m plus 0.2m equals 0.3m here and would count
				// as unchanged.
				if (_spenden != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldspenden);
					_spenden = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldspenden);
				}
			}
		}

        public const string CFieldschulgeld = "schulgeld";
		public virtual Decimal schulgeld 
		{
			get
			{
				return _schulgeld;
			}
			set
			{
				if (_schulgeld != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldschulgeld);
					_schulgeld = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldschulgeld);
				}
			}
		}

        public const string CFieldriestereigen = "riestereigen";
		public virtual Decimal riestereigen 
		{
			get
			{
				return _riestereigen;
			}
			set
			{
				// Separate from riesterzulage below: each has its own constant, ordinal and edit
				// call.
				if (_riestereigen != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldriestereigen);
					_riestereigen = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldriestereigen);
				}
			}
		}

        public const string CFieldriesterzulage = "riesterzulage";
		public virtual Decimal riesterzulage 
		{
			get
			{
				return _riesterzulage;
			}
			set
			{
				if (_riesterzulage != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldriesterzulage);
					_riesterzulage = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldriesterzulage);
				}
			}
		}

        public const string CFieldpflegefreiwillig = "pflegefreiwillig";
		public virtual Decimal pflegefreiwillig 
		{
			get
			{
				return _pflegefreiwillig;
			}
			set
			{
				// Compare with pflegefreiwillig2 further down: both are plain decimals, handled
				// the same way but tracked under different names.
				if (_pflegefreiwillig != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldpflegefreiwillig);
					_pflegefreiwillig = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldpflegefreiwillig);
				}
			}
		}

        public const string CFieldvskapitalwahl = "vskapitalwahl";
		public virtual Decimal vskapitalwahl 
		{
			get
			{
				return _vskapitalwahl;
			}
			set
			{
				// Like its counterpart vskapitalwahl2, this column has no null state; 0 stands in
				// for an absent amount.
				if (_vskapitalwahl != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldvskapitalwahl);
					_vskapitalwahl = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldvskapitalwahl);
				}
			}
		}

        public const string CFieldvsohnekapitalwahl = "vsohnekapitalwahl";
		public virtual Decimal vsohnekapitalwahl 
		{
			get
			{
				return _vsohnekapitalwahl;
			}
			set
			{
				if (_vsohnekapitalwahl != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldvsohnekapitalwahl);
					_vsohnekapitalwahl = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldvsohnekapitalwahl);
				}
			}
		}

        public const string CFieldagbelastungen = "agbelastungen";
		public virtual Decimal agbelastungen 
		{
			get
			{
				return _agbelastungen;
			}
			set
			{
				// Equal values are skipped; any change calls BeginEdit first and raises
				// OnPropertyChanged afterwards.
				if (_agbelastungen != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldagbelastungen);
					_agbelastungen = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldagbelastungen);
				}
			}
		}

        public const string CFieldandereabzuege = "andereabzuege";
		public virtual Decimal andereabzuege 
		{
			get
			{
				return _andereabzuege;
			}
			set
			{
				if (_andereabzuege != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldandereabzuege);
					_andereabzuege = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldandereabzuege);
				}
			}
		}

        public const string CFieldvorauszahlungen = "vorauszahlungen";
		public virtual Decimal vorauszahlungen 
		{
			get
			{
				return _vorauszahlungen;
			}
			set
			{
				// Non-nullable decimal; a fresh instance reports 0 until a row is loaded.
				if (_vorauszahlungen != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldvorauszahlungen);
					_vorauszahlungen = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldvorauszahlungen);
				}
			}
		}

        public const string CFieldprogressionsvb = "progressionsvb";
		public virtual Decimal progressionsvb 
		{
			get
			{
				return _progressionsvb;
			}
			set
			{
				// Stored exactly as passed, with no range or sign handling.
				if (_progressionsvb != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldprogressionsvb);
					_progressionsvb = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldprogressionsvb);
				}
			}
		}

        /// <summary>
        /// First of the nullable columns. Null here is distinct from 0, and switching between them
        /// counts as a change.
        /// </summary>
        public const string CFieldfahrtenaufwendung1 = "fahrtenaufwendung1";
		public virtual Decimal? fahrtenaufwendung1 
		{
			get
			{
				return _fahrtenaufwendung1;
			}
			set
			{
				// Lifted comparison: 10m over null differs, and null over null does not.
				if (_fahrtenaufwendung1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldfahrtenaufwendung1);
					_fahrtenaufwendung1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldfahrtenaufwendung1);
				}
			}
		}

        public const string CFieldfahrtenaufwendung2 = "fahrtenaufwendung2";
		public virtual Decimal? fahrtenaufwendung2 
		{
			get
			{
				return _fahrtenaufwendung2;
			}
			set
			{
				if (_fahrtenaufwendung2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldfahrtenaufwendung2);
					_fahrtenaufwendung2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldfahrtenaufwendung2);
				}
			}
		}

        /// <summary>
        /// Nullable counterpart of the non-nullable RuerupRente2 declared later; only this one can
        /// hold null.
        /// </summary>
        public const string CFieldRuerupRente = "RuerupRente";
		public virtual Decimal? RuerupRente 
		{
			get
			{
				return _ruerupRente;
			}
			set
			{
				if (_ruerupRente != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldRuerupRente);
					_ruerupRente = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldRuerupRente);
				}
			}
		}

        /// <summary>
        /// Nullable, while SteuerfreiAGBeitrag2 is a plain decimal, so the two members of this pair
        /// behave differently on null.
        /// </summary>
        public const string CFieldSteuerfreiAGBeitrag = "SteuerfreiAGBeitrag";
		public virtual Decimal? SteuerfreiAGBeitrag 
		{
			get
			{
				return _steuerfreiAGBeitrag;
			}
			set
			{
				if (_steuerfreiAGBeitrag != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSteuerfreiAGBeitrag);
					_steuerfreiAGBeitrag = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSteuerfreiAGBeitrag);
				}
			}
		}

        /// <summary>
        /// Boolean? has three states: null, false and true. A move from null to false is a change
        /// even though neither value is true.
        /// </summary>
        public const string CFieldSteuerfreiZuRV1 = "SteuerfreiZuRV1";
		public virtual Boolean? SteuerfreiZuRV1 
		{
			get
			{
				return _steuerfreiZuRV1;
			}
			set
			{
				// The lifted != treats null and false as unequal, so clearing a false value to
				// null records an edit.
				if (_steuerfreiZuRV1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSteuerfreiZuRV1);
					_steuerfreiZuRV1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSteuerfreiZuRV1);
				}
			}
		}

        public const string CFieldSteuerfreiZuRV2 = "SteuerfreiZuRV2";
		public virtual Boolean? SteuerfreiZuRV2 
		{
			get
			{
				return _steuerfreiZuRV2;
			}
			set
			{
				if (_steuerfreiZuRV2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSteuerfreiZuRV2);
					_steuerfreiZuRV2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSteuerfreiZuRV2);
				}
			}
		}

        /// <summary>
        /// Int32? column; null and 0 are different stored states, and moving between them is
        /// tracked.
        /// </summary>
        public const string CFieldSozialVersicherung1_ab2006 = "SozialVersicherung1_ab2006";
		public virtual Int32? SozialVersicherung1_ab2006 
		{
			get
			{
				return _sozialVersicherung1_ab2006;
			}
			set
			{
				// Lifted comparison as in the other nullable setters: only identical numbers, or
				// null against null, are skipped.
				if (_sozialVersicherung1_ab2006 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSozialVersicherung1_ab2006);
					_sozialVersicherung1_ab2006 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSozialVersicherung1_ab2006);
				}
			}
		}

        public const string CFieldSozialVersicherung2_ab2006 = "SozialVersicherung2_ab2006";
		public virtual Int32? SozialVersicherung2_ab2006 
		{
			get
			{
				return _sozialVersicherung2_ab2006;
			}
			set
			{
				if (_sozialVersicherung2_ab2006 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSozialVersicherung2_ab2006);
					_sozialVersicherung2_ab2006 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSozialVersicherung2_ab2006);
				}
			}
		}

        public const string CFieldPrognoseDatum = "PrognoseDatum";
		public virtual DateTime? PrognoseDatum 
		{
			get
			{
				return _prognoseDatum;
			}
			set
			{
				// Because && binds tighter than ||, the test reads (stored non-null and equal to
				// MinValue) or (stored differs from value). So a stored MinValue is always pushed
				// through the clamp, while null over null is skipped.
				if (_prognoseDatum != null && _prognoseDatum == DateTime.MinValue || _prognoseDatum != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldPrognoseDatum);
					// For a null value both lifted comparisons are false, so null is stored
					// unchanged; a real date below MinPocoDate is raised to it.
					if (value < PocoBase.MinPocoDate) value = PocoBase.MinPocoDate;
					else if	(value > PocoBase.MaxPocoDate) value = PocoBase.MaxPocoDate;
					_prognoseDatum = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldPrognoseDatum);
				}
			}
		}

        /// <summary>
        /// Foreign key column. Its setter may also detach the cached parent, so it does more than
        /// the plain column setters.
        /// </summary>
        public const string CFieldKontoID = "KontoID";
		public virtual Int32? KontoID 
		{
			get
			{
				return _kontoID;
			}
			set
			{
			    // The flag is raised before any check and lowered in finally, so an exception from
			    // BeginEdit or the Konto getter still leaves it false afterwards.
			    try
			    {
			        _settingFK = true;
				    if (_kontoID != value)
				    {
					    BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldKontoID);
				        // Reading Konto here may load the parent from the repository. If the
				        // cached parent has another id, the Konto setter detaches it from that
				        // parent's set, and FixupKonto sees _settingFK and leaves KontoID alone.
				        // Example: parent with id 5 cached, KontoID set to 7: the parent is
				        // cleared, _kontoID becomes 7, and the next Konto read loads id 7.
				        if (Konto != null && Konto.KontoID != value)
				            Konto = null;
					    // Stored after the detach. A value equal to the cached parent's id leaves
					    // that parent in place, so the call FixupKonto makes to sync the id keeps
					    // the relation intact.
					    _kontoID = value;
					    OnPropertyChanged(null, Steuerschaetzer.CFieldKontoID);
				    }
			    }
			    finally { _settingFK = false; }
			}
		}
        
		/// <summary>
		/// Three-state flag; null, false and true are stored and tracked as distinct values.
		/// </summary>
		public const string CFieldPrognoseAktiv = "PrognoseAktiv";
		public virtual Boolean? PrognoseAktiv 
		{
			get
			{
				return _prognoseAktiv;
			}
			set
			{
				if (_prognoseAktiv != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldPrognoseAktiv);
					_prognoseAktiv = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldPrognoseAktiv);
				}
			}
		}

        /// <summary>
        /// Nullable, while RuerupRente072 further down is a plain decimal.
        /// </summary>
        public const string CFieldRuerupRente07 = "RuerupRente07";
		public virtual Decimal? RuerupRente07 
		{
			get
			{
				return _ruerupRente07;
			}
			set
			{
				if (_ruerupRente07 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldRuerupRente07);
					_ruerupRente07 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldRuerupRente07);
				}
			}
		}

        /// <summary>
        /// Nullable amount; writing 0 over null records an edit.
        /// </summary>
        public const string CFieldKinderbetreuung = "Kinderbetreuung";
		public virtual Decimal? Kinderbetreuung 
		{
			get
			{
				return _kinderbetreuung;
			}
			set
			{
				if (_kinderbetreuung != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldKinderbetreuung);
					_kinderbetreuung = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldKinderbetreuung);
				}
			}
		}

        /// <summary>
        /// Nullable decimal despite holding a count-like value; null and 0 differ here.
        /// </summary>
        public const string CFieldKinderunter15 = "Kinderunter15";
		public virtual Decimal? Kinderunter15 
		{
			get
			{
				return _kinderunter15;
			}
			set
			{
				if (_kinderunter15 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldKinderunter15);
					_kinderunter15 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldKinderunter15);
				}
			}
		}

        public const string CFieldKinder3bis6 = "Kinder3bis6";
		public virtual Decimal? Kinder3bis6 
		{
			get
			{
				return _kinder3bis6;
			}
			set
			{
				if (_kinder3bis6 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldKinder3bis6);
					_kinder3bis6 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldKinder3bis6);
				}
			}
		}

        /// <summary>
        /// Int32? column: a caller can leave it null, which is stored as null rather than 0.
        /// </summary>
        public const string CFieldBetreuungWegen1 = "BetreuungWegen1";
		public virtual Int32? BetreuungWegen1 
		{
			get
			{
				return _betreuungWegen1;
			}
			set
			{
				if (_betreuungWegen1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldBetreuungWegen1);
					_betreuungWegen1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldBetreuungWegen1);
				}
			}
		}

        public const string CFieldBetreuungWegen2 = "BetreuungWegen2";
		public virtual Int32? BetreuungWegen2 
		{
			get
			{
				return _betreuungWegen2;
			}
			set
			{
				if (_betreuungWegen2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldBetreuungWegen2);
					_betreuungWegen2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldBetreuungWegen2);
				}
			}
		}

        /// <summary>
        /// Boolean? column; any move among null, false and true is tracked.
        /// </summary>
        public const string CFieldElternzusammen = "Elternzusammen";
		public virtual Boolean? Elternzusammen 
		{
			get
			{
				return _elternzusammen;
			}
			set
			{
				if (_elternzusammen != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldElternzusammen);
					_elternzusammen = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldElternzusammen);
				}
			}
		}

        /// <summary>
        /// Nullable decimal handled like the other nullable amounts.
        /// </summary>
        public const string CFieldParteiSpenden = "ParteiSpenden";
		public virtual Decimal? ParteiSpenden 
		{
			get
			{
				return _parteiSpenden;
			}
			set
			{
				if (_parteiSpenden != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldParteiSpenden);
					_parteiSpenden = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldParteiSpenden);
				}
			}
		}

        /// <summary>
        /// Holds the row version bytes that GetRowVersion and SetRowVersion convert.
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		public virtual byte[] SSMA_TimeStamp 
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// StructuralEqualityComparer compares arrays element by element, so a new array
				// holding the same bytes counts as unchanged. Two nulls are equal, while null
				// against any array is a change.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp,value))
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSSMA_TimeStamp);
				}
			}
		}

        /// <summary>
        /// Nullable, while Basisversorgung2 is a plain decimal, so only this member of the pair can
        /// hold null.
        /// </summary>
        public const string CFieldBasisversorgung = "Basisversorgung";
		public virtual Decimal? Basisversorgung 
		{
			get
			{
				return _basisversorgung;
			}
			set
			{
				if (_basisversorgung != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldBasisversorgung);
					_basisversorgung = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldBasisversorgung);
				}
			}
		}

        /// <summary>
        /// Its decimal? type matches the parameter of GetVorschauergebnisText, which returns the
        /// second text for a null amount.
        /// </summary>
        public const string CFieldVorschauergebnisBetrag = "VorschauergebnisBetrag";
		public virtual Decimal? VorschauergebnisBetrag 
		{
			get
			{
				return _vorschauergebnisBetrag;
			}
			set
			{
				if (_vorschauergebnisBetrag != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldVorschauergebnisBetrag);
					_vorschauergebnisBetrag = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldVorschauergebnisBetrag);
				}
			}
		}

        public const string CFieldXMLInDefinition = "XMLInDefinition";
		public virtual String XMLInDefinition 
		{
			get
			{
				return _xMLInDefinition;
			}
			set
			{
				// String != compares content ordinally, so an equal string from another source is
				// ignored, while a difference only in letter case counts as a change.
				if (_xMLInDefinition != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldXMLInDefinition);
					_xMLInDefinition = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldXMLInDefinition);
				}
			}
		}

        public bool SetXMLInDefinitionSafe(String newContent)
        {
            // Forwards with false as the second argument.
            return SetXMLInDefinitionSafe(newContent, false);
        }
        public bool SetXMLInDefinitionSafe(String newContent, bool exceptOnCut)
        {
            // Assigns the full text through the XMLInDefinition property, so the usual edit
            // tracking applies, and returns false whatever the content.
            XMLInDefinition = newContent;
            return false;
        }

        public const string CFieldXMLOutDefinition = "XMLOutDefinition";
		public virtual String XMLOutDefinition 
		{
			get
			{
				return _xMLOutDefinition;
			}
			set
			{
				// Same content-based comparison as XMLInDefinition; null over text, or text over
				// null, is a change.
				if (_xMLOutDefinition != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldXMLOutDefinition);
					_xMLOutDefinition = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldXMLOutDefinition);
				}
			}
		}

        public bool SetXMLOutDefinitionSafe(String newContent)
        {
            // Forwards with false as the second argument, mirroring the XMLIn pair.
            return SetXMLOutDefinitionSafe(newContent, false);
        }
        public bool SetXMLOutDefinitionSafe(String newContent, bool exceptOnCut)
        {
            // Assigns the full text through the XMLOutDefinition property, so the edit tracking
            // runs, and returns false.
            XMLOutDefinition = newContent;
            return false;
        }

        public const string CFieldValueSelectorWerbungskosten = "ValueSelectorWerbungskosten";
		public virtual Byte ValueSelectorWerbungskosten 
		{
			get
			{
				return _valueSelectorWerbungskosten;
			}
			set
			{
				// Byte selector; any number from 0 to 255 is accepted and only a different number
				// is stored.
				if (_valueSelectorWerbungskosten != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldValueSelectorWerbungskosten);
					_valueSelectorWerbungskosten = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldValueSelectorWerbungskosten);
				}
			}
		}

        public const string CFieldValueSelectorWeitereEinkuenfte = "ValueSelectorWeitereEinkuenfte";
		public virtual Byte ValueSelectorWeitereEinkuenfte 
		{
			get
			{
				return _valueSelectorWeitereEinkuenfte;
			}
			set
			{
				// Selector bytes are independent of each other; changing one never adjusts
				// another.
				if (_valueSelectorWeitereEinkuenfte != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldValueSelectorWeitereEinkuenfte);
					_valueSelectorWeitereEinkuenfte = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldValueSelectorWeitereEinkuenfte);
				}
			}
		}

        public const string CFieldValueSelectorVersicherungen = "ValueSelectorVersicherungen";
		public virtual Byte ValueSelectorVersicherungen 
		{
			get
			{
				return _valueSelectorVersicherungen;
			}
			set
			{
				if (_valueSelectorVersicherungen != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldValueSelectorVersicherungen);
					_valueSelectorVersicherungen = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldValueSelectorVersicherungen);
				}
			}
		}

        public const string CFieldValueSelectorSonderausgaben = "ValueSelectorSonderausgaben";
		public virtual Byte ValueSelectorSonderausgaben 
		{
			get
			{
				return _valueSelectorSonderausgaben;
			}
			set
			{
				if (_valueSelectorSonderausgaben != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldValueSelectorSonderausgaben);
					_valueSelectorSonderausgaben = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldValueSelectorSonderausgaben);
				}
			}
		}

        public const string CFieldValueSelectorWeitereAbzuege = "ValueSelectorWeitereAbzuege";
		public virtual Byte ValueSelectorWeitereAbzuege 
		{
			get
			{
				return _valueSelectorWeitereAbzuege;
			}
			set
			{
				if (_valueSelectorWeitereAbzuege != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldValueSelectorWeitereAbzuege);
					_valueSelectorWeitereAbzuege = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldValueSelectorWeitereAbzuege);
				}
			}
		}

        /// <summary>
        /// Plain Int32 with a 1/2 twin, declared after the nullable block but with no null state.
        /// </summary>
        public const string CFielddienstreiseAnAbreiseTag1 = "dienstreiseAnAbreiseTag1";
		public virtual Int32 dienstreiseAnAbreiseTag1 
		{
			get
			{
				return _dienstreiseAnAbreiseTag1;
			}
			set
			{
				if (_dienstreiseAnAbreiseTag1 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreiseAnAbreiseTag1);
					_dienstreiseAnAbreiseTag1 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreiseAnAbreiseTag1);
				}
			}
		}

        public const string CFielddienstreiseAnAbreiseTag2 = "dienstreiseAnAbreiseTag2";
		public virtual Int32 dienstreiseAnAbreiseTag2 
		{
			get
			{
				return _dienstreiseAnAbreiseTag2;
			}
			set
			{
				if (_dienstreiseAnAbreiseTag2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFielddienstreiseAnAbreiseTag2);
					_dienstreiseAnAbreiseTag2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFielddienstreiseAnAbreiseTag2);
				}
			}
		}

        /// <summary>
        /// Non-nullable decimal; a fresh instance holds 0 and a first write of 0 records nothing.
        /// </summary>
        public const string CFieldAufwendungenMiniJobs = "AufwendungenMiniJobs";
		public virtual Decimal AufwendungenMiniJobs 
		{
			get
			{
				return _aufwendungenMiniJobs;
			}
			set
			{
				if (_aufwendungenMiniJobs != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldAufwendungenMiniJobs);
					_aufwendungenMiniJobs = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldAufwendungenMiniJobs);
				}
			}
		}

        public const string CFieldAufwendungenHandwerker = "AufwendungenHandwerker";
		public virtual Decimal AufwendungenHandwerker 
		{
			get
			{
				return _aufwendungenHandwerker;
			}
			set
			{
				if (_aufwendungenHandwerker != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldAufwendungenHandwerker);
					_aufwendungenHandwerker = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldAufwendungenHandwerker);
				}
			}
		}

        public const string CFieldAufwendungenDienstleister = "AufwendungenDienstleister";
		public virtual Decimal AufwendungenDienstleister 
		{
			get
			{
				return _aufwendungenDienstleister;
			}
			set
			{
				if (_aufwendungenDienstleister != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldAufwendungenDienstleister);
					_aufwendungenDienstleister = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldAufwendungenDienstleister);
				}
			}
		}

        /// <summary>
        /// Plain decimal twin of the nullable Basisversorgung; it cannot record a missing value.
        /// </summary>
        public const string CFieldBasisversorgung2 = "Basisversorgung2";
		public virtual Decimal Basisversorgung2 
		{
			get
			{
				return _basisversorgung2;
			}
			set
			{
				if (_basisversorgung2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldBasisversorgung2);
					_basisversorgung2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldBasisversorgung2);
				}
			}
		}

        public const string CFieldpflegefreiwillig2 = "pflegefreiwillig2";
		public virtual Decimal pflegefreiwillig2 
		{
			get
			{
				return _pflegefreiwillig2;
			}
			set
			{
				if (_pflegefreiwillig2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldpflegefreiwillig2);
					_pflegefreiwillig2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldpflegefreiwillig2);
				}
			}
		}

        public const string CFieldvskapitalwahl2 = "vskapitalwahl2";
		public virtual Decimal vskapitalwahl2 
		{
			get
			{
				return _vskapitalwahl2;
			}
			set
			{
				if (_vskapitalwahl2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldvskapitalwahl2);
					_vskapitalwahl2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldvskapitalwahl2);
				}
			}
		}

        public const string CFieldvsohnekapitalwahl2 = "vsohnekapitalwahl2";
		public virtual Decimal vsohnekapitalwahl2 
		{
			get
			{
				return _vsohnekapitalwahl2;
			}
			set
			{
				if (_vsohnekapitalwahl2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldvsohnekapitalwahl2);
					_vsohnekapitalwahl2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldvsohnekapitalwahl2);
				}
			}
		}

        /// <summary>
        /// Non-nullable twin of SteuerfreiAGBeitrag, so 0 is its only neutral state.
        /// </summary>
        public const string CFieldSteuerfreiAGBeitrag2 = "SteuerfreiAGBeitrag2";
		public virtual Decimal SteuerfreiAGBeitrag2 
		{
			get
			{
				return _steuerfreiAGBeitrag2;
			}
			set
			{
				if (_steuerfreiAGBeitrag2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldSteuerfreiAGBeitrag2);
					_steuerfreiAGBeitrag2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldSteuerfreiAGBeitrag2);
				}
			}
		}

        public const string CFieldRuerupRente2 = "RuerupRente2";
		public virtual Decimal RuerupRente2 
		{
			get
			{
				return _ruerupRente2;
			}
			set
			{
				if (_ruerupRente2 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldRuerupRente2);
					_ruerupRente2 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldRuerupRente2);
				}
			}
		}

        /// <summary>
        /// Plain decimal twin of the nullable RuerupRente07.
        /// </summary>
        public const string CFieldRuerupRente072 = "RuerupRente072";
		public virtual Decimal RuerupRente072 
		{
			get
			{
				return _ruerupRente072;
			}
			set
			{
				if (_ruerupRente072 != value)
				{
					BeginEdit<Steuerschaetzer>(Steuerschaetzer.CFieldRuerupRente072);
					_ruerupRente072 = value;
					OnPropertyChanged(null, Steuerschaetzer.CFieldRuerupRente072);
				}
			}
		}

		/// <summary>
		/// Gives the base class a blank instance of this exact type, with 0 in every numeric field,
		/// including the key.
		/// </summary>
		protected override PocoBase CreatePoco() { return new Steuerschaetzer(); }
		#endregion
		#region Methods

        /// <summary>
		/// Resets the object to the unmodified state.
		/// </summary>
		public override void RestorePocoState()
		{
			// After the base restores field values, the cached parent is dropped. The next Konto
			// read then goes back to the repository with the restored KontoID instead of returning
			// a parent left over from the discarded edit.
			base.RestorePocoState();
			// Reset the changes in the dependend sets
			_konto = null;
		}

		#endregion
		#region Methods for Editable Pocos

		/// <summary>
		/// Reads through the property, so it converts the current, possibly edited, byte array via
		/// PocoBase.
		/// </summary>
		protected override ulong GetRowVersion() { return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp); }
		/// <summary>
		/// Writes back through the SSMA_TimeStamp setter, so a row version whose bytes differ
		/// records an edit and raises a notification, while identical bytes change nothing.
		/// </summary>
		protected override void SetRowVersion(ulong rowVersion) { SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion); }

		#endregion

		#region Methods for Backup/Restore

        /// <summary>
        /// Resets cached relations in all dependent sets
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // Reads Konto through its getter, which may first load the parent from the repository;
            // with no parent, the reset is skipped.
            var konto = Konto; if (konto != null) konto.ResetSteuerschaetzerSet();
        }

        public override void CopyTo(IPocoBase destination)
        {
            // The as cast is paired with an explicit type test, so a destination of the wrong
            // type, or null, raises InvalidCastException rather than a NullReferenceException on
            // the first assignment.
            var typedPoco = destination as Steuerschaetzer;
            if (!(destination is Steuerschaetzer)) throw new InvalidCastException();
            // Each line writes the destination's backing field directly. No setter runs, so there
            // is no BeginEdit, no OnPropertyChanged and no lazy key allocation on the destination.
            typedPoco._steuerjahrID = _steuerjahrID;
            typedPoco._familienstand = _familienstand;
            typedPoco._alleinestehend = _alleinestehend;
            typedPoco._religion1 = _religion1;
            typedPoco._religion2 = _religion2;
            // Dates are copied as they are, so a DateTime.MinValue in the source arrives
            // unclamped.
            typedPoco._geburtstag1 = _geburtstag1;
            typedPoco._geburtstag2 = _geburtstag2;
            typedPoco._kinderunter18 = _kinderunter18;
            typedPoco._kinderueber18ausb = _kinderueber18ausb;
            typedPoco._kinderueber18sonst = _kinderueber18sonst;
            typedPoco._bruttolohn1 = _bruttolohn1;
            typedPoco._bruttolohn2 = _bruttolohn2;
            typedPoco._lohnsteuer1 = _lohnsteuer1;
            typedPoco._lohnsteuer2 = _lohnsteuer2;
            typedPoco._soli1 = _soli1;
            typedPoco._soli2 = _soli2;
            typedPoco._kirchensteuer1 = _kirchensteuer1;
            typedPoco._kirchensteuer2 = _kirchensteuer2;
            typedPoco._altersbezuege1 = _altersbezuege1;
            typedPoco._altersbezuege2 = _altersbezuege2;
            typedPoco._sozialversicherung1 = _sozialversicherung1;
            typedPoco._sozialversicherung2 = _sozialversicherung2;
            typedPoco._svfreimitvorsorge1 = _svfreimitvorsorge1;
            typedPoco._svfreimitvorsorge2 = _svfreimitvorsorge2;
            typedPoco._arbeitkm1 = _arbeitkm1;
            typedPoco._arbeitkm2 = _arbeitkm2;
            typedPoco._tagemitpkw1 = _tagemitpkw1;
            typedPoco._tagemitpkw2 = _tagemitpkw2;
            typedPoco._tagemitsonstigem1 = _tagemitsonstigem1;
            typedPoco._tagemitsonstigem2 = _tagemitsonstigem2;
            typedPoco._dienstreisefahrzeug1 = _dienstreisefahrzeug1;
            typedPoco._dienstreisefahrzeug2 = _dienstreisefahrzeug2;
            typedPoco._dienstreisekm1 = _dienstreisekm1;
            typedPoco._dienstreisekm2 = _dienstreisekm2;
            typedPoco._dienstreise24h1 = _dienstreise24h1;
            typedPoco._dienstreise24h2 = _dienstreise24h2;
            typedPoco._dienstreise14h1 = _dienstreise14h1;
            typedPoco._dienstreise14h2 = _dienstreise14h2;
            typedPoco._dienstreise8h1 = _dienstreise8h1;
            typedPoco._dienstreise8h2 = _dienstreise8h2;
            typedPoco._kontofuehrung1 = _kontofuehrung1;
            typedPoco._kontofuehrung2 = _kontofuehrung2;
            typedPoco._arbeitsmittel1 = _arbeitsmittel1;
            typedPoco._arbeitsmittel2 = _arbeitsmittel2;
            typedPoco._berufsverbaende1 = _berufsverbaende1;
            typedPoco._berufsverbaende2 = _berufsverbaende2;
            typedPoco._bewerbung1 = _bewerbung1;
            typedPoco._bewerbung2 = _bewerbung2;
            typedPoco._haushaltumzug1 = _haushaltumzug1;
            typedPoco._haushaltumzug2 = _haushaltumzug2;
            typedPoco._einsatzwechsel1 = _einsatzwechsel1;
            typedPoco._einsatzwechsel2 = _einsatzwechsel2;
            typedPoco._unfall1 = _unfall1;
            typedPoco._unfall2 = _unfall2;
            typedPoco._erstattungen1 = _erstattungen1;
            typedPoco._erstattungen2 = _erstattungen2;
            typedPoco._kapitalsteuerfrei = _kapitalsteuerfrei;
            typedPoco._werbungskosten = _werbungskosten;
            typedPoco._selbstarbeit = _selbstarbeit;
            typedPoco._gewerbe = _gewerbe;
            typedPoco._landforst = _landforst;
            typedPoco._vermietung = _vermietung;
            typedPoco._sonstiges = _sonstiges;
            typedPoco._abziehbar = _abziehbar;
            typedPoco._spenden = _spenden;
            typedPoco._schulgeld = _schulgeld;
            typedPoco._riestereigen = _riestereigen;
            typedPoco._riesterzulage = _riesterzulage;
            typedPoco._pflegefreiwillig = _pflegefreiwillig;
            typedPoco._vskapitalwahl = _vskapitalwahl;
            typedPoco._vsohnekapitalwahl = _vsohnekapitalwahl;
            typedPoco._agbelastungen = _agbelastungen;
            typedPoco._andereabzuege = _andereabzuege;
            typedPoco._vorauszahlungen = _vorauszahlungen;
            typedPoco._progressionsvb = _progressionsvb;
            typedPoco._fahrtenaufwendung1 = _fahrtenaufwendung1;
            typedPoco._fahrtenaufwendung2 = _fahrtenaufwendung2;
            typedPoco._ruerupRente = _ruerupRente;
            typedPoco._steuerfreiAGBeitrag = _steuerfreiAGBeitrag;
            typedPoco._steuerfreiZuRV1 = _steuerfreiZuRV1;
            typedPoco._steuerfreiZuRV2 = _steuerfreiZuRV2;
            typedPoco._sozialVersicherung1_ab2006 = _sozialVersicherung1_ab2006;
            typedPoco._sozialVersicherung2_ab2006 = _sozialVersicherung2_ab2006;
            typedPoco._prognoseDatum = _prognoseDatum;
            // Only the id is copied; the destination's cached _konto stays as it was. Its Konto
            // getter reloads when that cache does not match the copied id and a UnitOfWork is
            // attached.
            typedPoco._kontoID = _kontoID;
            typedPoco._prognoseAktiv = _prognoseAktiv;
            typedPoco._ruerupRente07 = _ruerupRente07;
            typedPoco._kinderbetreuung = _kinderbetreuung;
            typedPoco._kinderunter15 = _kinderunter15;
            typedPoco._kinder3bis6 = _kinder3bis6;
            typedPoco._betreuungWegen1 = _betreuungWegen1;
            typedPoco._betreuungWegen2 = _betreuungWegen2;
            typedPoco._elternzusammen = _elternzusammen;
            typedPoco._parteiSpenden = _parteiSpenden;
            // Arrays are reference types, so source and destination share one timestamp array
            // after the copy; changing its bytes in place affects both.
            typedPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
            typedPoco._basisversorgung = _basisversorgung;
            typedPoco._vorschauergebnisBetrag = _vorschauergebnisBetrag;
            typedPoco._xMLInDefinition = _xMLInDefinition;
            typedPoco._xMLOutDefinition = _xMLOutDefinition;
            typedPoco._valueSelectorWerbungskosten = _valueSelectorWerbungskosten;
            typedPoco._valueSelectorWeitereEinkuenfte = _valueSelectorWeitereEinkuenfte;
            typedPoco._valueSelectorVersicherungen = _valueSelectorVersicherungen;
            typedPoco._valueSelectorSonderausgaben = _valueSelectorSonderausgaben;
            typedPoco._valueSelectorWeitereAbzuege = _valueSelectorWeitereAbzuege;
            typedPoco._dienstreiseAnAbreiseTag1 = _dienstreiseAnAbreiseTag1;
            typedPoco._dienstreiseAnAbreiseTag2 = _dienstreiseAnAbreiseTag2;
            typedPoco._aufwendungenMiniJobs = _aufwendungenMiniJobs;
            typedPoco._aufwendungenHandwerker = _aufwendungenHandwerker;
            typedPoco._aufwendungenDienstleister = _aufwendungenDienstleister;
            typedPoco._basisversorgung2 = _basisversorgung2;
            typedPoco._pflegefreiwillig2 = _pflegefreiwillig2;
            typedPoco._vskapitalwahl2 = _vskapitalwahl2;
            typedPoco._vsohnekapitalwahl2 = _vsohnekapitalwahl2;
            typedPoco._steuerfreiAGBeitrag2 = _steuerfreiAGBeitrag2;
            typedPoco._ruerupRente2 = _ruerupRente2;
            // After this last assignment, lockKonto, _settingFK and _konto remain those of the
            // destination.
            typedPoco._ruerupRente072 = _ruerupRente072;
        }
		#endregion

		#region Field Index
        /// <summary>
        /// Contains indexes of the columns at the query result,
        /// Use the indexes to retrieve values from the Datareader
        /// </summary>
        public static int IdxsteuerjahrID {get; private set;}
        /// <summary>
        /// Each Idx property holds a static ordinal shared by all instances. It is assigned once in
        /// InitFieldIdxDict and reused for every later row, so every reader must present the
        /// columns at the positions the first one had.
        /// </summary>
        public static int Idxfamilienstand {get; private set;}
        public static int Idxalleinestehend {get; private set;}
        public static int Idxreligion1 {get; private set;}
        public static int Idxreligion2 {get; private set;}
        public static int Idxgeburtstag1 {get; private set;}
        public static int Idxgeburtstag2 {get; private set;}
        public static int Idxkinderunter18 {get; private set;}
        public static int Idxkinderueber18ausb {get; private set;}
        public static int Idxkinderueber18sonst {get; private set;}
        public static int Idxbruttolohn1 {get; private set;}
        public static int Idxbruttolohn2 {get; private set;}
        public static int Idxlohnsteuer1 {get; private set;}
        public static int Idxlohnsteuer2 {get; private set;}
        public static int Idxsoli1 {get; private set;}
        public static int Idxsoli2 {get; private set;}
        public static int Idxkirchensteuer1 {get; private set;}
        public static int Idxkirchensteuer2 {get; private set;}
        public static int Idxaltersbezuege1 {get; private set;}
        public static int Idxaltersbezuege2 {get; private set;}
        public static int Idxsozialversicherung1 {get; private set;}
        public static int Idxsozialversicherung2 {get; private set;}
        public static int Idxsvfreimitvorsorge1 {get; private set;}
        public static int Idxsvfreimitvorsorge2 {get; private set;}
        public static int Idxarbeitkm1 {get; private set;}
        public static int Idxarbeitkm2 {get; private set;}
        public static int Idxtagemitpkw1 {get; private set;}
        public static int Idxtagemitpkw2 {get; private set;}
        public static int Idxtagemitsonstigem1 {get; private set;}
        public static int Idxtagemitsonstigem2 {get; private set;}
        public static int Idxdienstreisefahrzeug1 {get; private set;}
        public static int Idxdienstreisefahrzeug2 {get; private set;}
        public static int Idxdienstreisekm1 {get; private set;}
        public static int Idxdienstreisekm2 {get; private set;}
        public static int Idxdienstreise24h1 {get; private set;}
        public static int Idxdienstreise24h2 {get; private set;}
        public static int Idxdienstreise14h1 {get; private set;}
        public static int Idxdienstreise14h2 {get; private set;}
        public static int Idxdienstreise8h1 {get; private set;}
        public static int Idxdienstreise8h2 {get; private set;}
        public static int Idxkontofuehrung1 {get; private set;}
        public static int Idxkontofuehrung2 {get; private set;}
        public static int Idxarbeitsmittel1 {get; private set;}
        public static int Idxarbeitsmittel2 {get; private set;}
        public static int Idxberufsverbaende1 {get; private set;}
        public static int Idxberufsverbaende2 {get; private set;}
        public static int Idxbewerbung1 {get; private set;}
        public static int Idxbewerbung2 {get; private set;}
        public static int Idxhaushaltumzug1 {get; private set;}
        public static int Idxhaushaltumzug2 {get; private set;}
        public static int Idxeinsatzwechsel1 {get; private set;}
        public static int Idxeinsatzwechsel2 {get; private set;}
        public static int Idxunfall1 {get; private set;}
        public static int Idxunfall2 {get; private set;}
        public static int Idxerstattungen1 {get; private set;}
        public static int Idxerstattungen2 {get; private set;}
        public static int Idxkapitalsteuerfrei {get; private set;}
        public static int Idxwerbungskosten {get; private set;}
        public static int Idxselbstarbeit {get; private set;}
        public static int Idxgewerbe {get; private set;}
        public static int Idxlandforst {get; private set;}
        public static int Idxvermietung {get; private set;}
        public static int Idxsonstiges {get; private set;}
        public static int Idxabziehbar {get; private set;}
        public static int Idxspenden {get; private set;}
        public static int Idxschulgeld {get; private set;}
        public static int Idxriestereigen {get; private set;}
        public static int Idxriesterzulage {get; private set;}
        public static int Idxpflegefreiwillig {get; private set;}
        public static int Idxvskapitalwahl {get; private set;}
        public static int Idxvsohnekapitalwahl {get; private set;}
        public static int Idxagbelastungen {get; private set;}
        public static int Idxandereabzuege {get; private set;}
        public static int Idxvorauszahlungen {get; private set;}
        public static int Idxprogressionsvb {get; private set;}
        public static int Idxfahrtenaufwendung1 {get; private set;}
        public static int Idxfahrtenaufwendung2 {get; private set;}
        public static int IdxRuerupRente {get; private set;}
        public static int IdxSteuerfreiAGBeitrag {get; private set;}
        public static int IdxSteuerfreiZuRV1 {get; private set;}
        public static int IdxSteuerfreiZuRV2 {get; private set;}
        public static int IdxSozialVersicherung1_ab2006 {get; private set;}
        public static int IdxSozialVersicherung2_ab2006 {get; private set;}
        public static int IdxPrognoseDatum {get; private set;}
        public static int IdxKontoID {get; private set;}
        public static int IdxPrognoseAktiv {get; private set;}
        public static int IdxRuerupRente07 {get; private set;}
        public static int IdxKinderbetreuung {get; private set;}
        public static int IdxKinderunter15 {get; private set;}
        public static int IdxKinder3bis6 {get; private set;}
        public static int IdxBetreuungWegen1 {get; private set;}
        public static int IdxBetreuungWegen2 {get; private set;}
        public static int IdxElternzusammen {get; private set;}
        public static int IdxParteiSpenden {get; private set;}
        public static int IdxSSMA_TimeStamp {get; private set;}
        public static int IdxBasisversorgung {get; private set;}
        public static int IdxVorschauergebnisBetrag {get; private set;}
        public static int IdxXMLInDefinition {get; private set;}
        public static int IdxXMLOutDefinition {get; private set;}
        public static int IdxValueSelectorWerbungskosten {get; private set;}
        public static int IdxValueSelectorWeitereEinkuenfte {get; private set;}
        public static int IdxValueSelectorVersicherungen {get; private set;}
        public static int IdxValueSelectorSonderausgaben {get; private set;}
        public static int IdxValueSelectorWeitereAbzuege {get; private set;}
        public static int IdxdienstreiseAnAbreiseTag1 {get; private set;}
        public static int IdxdienstreiseAnAbreiseTag2 {get; private set;}
        public static int IdxAufwendungenMiniJobs {get; private set;}
        public static int IdxAufwendungenHandwerker {get; private set;}
        public static int IdxAufwendungenDienstleister {get; private set;}
        public static int IdxBasisversorgung2 {get; private set;}
        public static int Idxpflegefreiwillig2 {get; private set;}
        public static int Idxvskapitalwahl2 {get; private set;}
        public static int Idxvsohnekapitalwahl2 {get; private set;}
        public static int IdxSteuerfreiAGBeitrag2 {get; private set;}
        public static int IdxRuerupRente2 {get; private set;}
        public static int IdxRuerupRente072 {get; private set;}


        /// <summary>
        /// Maps each column-name constant to its ordinal. It stays null until the first
        /// InitFieldIdxDict and becomes null again when the registered cleanup action runs, which
        /// makes the next load rebuild it.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set;}
		protected override Dictionary<string, int> GetFieldIdxDict()
		{
            // Returns the shared map, which is null before any row has been read.
            return CFieldIdxDict;
        }
		/// <summary>
		/// set the indices of the columns by queryng the reader.
		/// the indices are stored in class member variables (Idx...) to be accessible from all methods.
		/// </summary>
        /// <param name="reader"></param>
		protected override void InitFieldIdxDict( DbDataReader reader )
		{
            // this method should be called once - only on duplicate calls do nothing
            if (CFieldIdxDict != null) return;
            // The null check comes after the early return, so once the map exists a null reader is
            // accepted and nothing happens.
            if (reader == null) throw new ArgumentNullException("reader");
            // The cleanup action is queued before the map is built. Running it clears
            // CFieldIdxDict, and the next InternalLoadDataFromReader call then rebuilds every
            // index from its own reader.
            CleanupList.Add(() => { CFieldIdxDict = null; });
            // Dictionary.Add throws on a repeated key, so each constant below must be distinct.
            // Adding a column needs a field, property, constant, Idx property, a line here, a
            // SetValue line and a CopyTo line.
            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal resolves the name against the reader's columns. If the query leaves out
            // any listed column, the lookup throws and loading stops.
            IdxsteuerjahrID = reader.GetOrdinal(CFieldsteuerjahrID); CFieldIdxDict.Add(CFieldsteuerjahrID, IdxsteuerjahrID);
            Idxfamilienstand = reader.GetOrdinal(CFieldfamilienstand); CFieldIdxDict.Add(CFieldfamilienstand, Idxfamilienstand);
            Idxalleinestehend = reader.GetOrdinal(CFieldalleinestehend); CFieldIdxDict.Add(CFieldalleinestehend, Idxalleinestehend);
            Idxreligion1 = reader.GetOrdinal(CFieldreligion1); CFieldIdxDict.Add(CFieldreligion1, Idxreligion1);
            Idxreligion2 = reader.GetOrdinal(CFieldreligion2); CFieldIdxDict.Add(CFieldreligion2, Idxreligion2);
            Idxgeburtstag1 = reader.GetOrdinal(CFieldgeburtstag1); CFieldIdxDict.Add(CFieldgeburtstag1, Idxgeburtstag1);
            Idxgeburtstag2 = reader.GetOrdinal(CFieldgeburtstag2); CFieldIdxDict.Add(CFieldgeburtstag2, Idxgeburtstag2);
            Idxkinderunter18 = reader.GetOrdinal(CFieldkinderunter18); CFieldIdxDict.Add(CFieldkinderunter18, Idxkinderunter18);
            Idxkinderueber18ausb = reader.GetOrdinal(CFieldkinderueber18ausb); CFieldIdxDict.Add(CFieldkinderueber18ausb, Idxkinderueber18ausb);
            Idxkinderueber18sonst = reader.GetOrdinal(CFieldkinderueber18sonst); CFieldIdxDict.Add(CFieldkinderueber18sonst, Idxkinderueber18sonst);
            Idxbruttolohn1 = reader.GetOrdinal(CFieldbruttolohn1); CFieldIdxDict.Add(CFieldbruttolohn1, Idxbruttolohn1);
            Idxbruttolohn2 = reader.GetOrdinal(CFieldbruttolohn2); CFieldIdxDict.Add(CFieldbruttolohn2, Idxbruttolohn2);
            Idxlohnsteuer1 = reader.GetOrdinal(CFieldlohnsteuer1); CFieldIdxDict.Add(CFieldlohnsteuer1, Idxlohnsteuer1);
            Idxlohnsteuer2 = reader.GetOrdinal(CFieldlohnsteuer2); CFieldIdxDict.Add(CFieldlohnsteuer2, Idxlohnsteuer2);
            Idxsoli1 = reader.GetOrdinal(CFieldsoli1); CFieldIdxDict.Add(CFieldsoli1, Idxsoli1);
            Idxsoli2 = reader.GetOrdinal(CFieldsoli2); CFieldIdxDict.Add(CFieldsoli2, Idxsoli2);
            Idxkirchensteuer1 = reader.GetOrdinal(CFieldkirchensteuer1); CFieldIdxDict.Add(CFieldkirchensteuer1, Idxkirchensteuer1);
            Idxkirchensteuer2 = reader.GetOrdinal(CFieldkirchensteuer2); CFieldIdxDict.Add(CFieldkirchensteuer2, Idxkirchensteuer2);
            Idxaltersbezuege1 = reader.GetOrdinal(CFieldaltersbezuege1); CFieldIdxDict.Add(CFieldaltersbezuege1, Idxaltersbezuege1);
            Idxaltersbezuege2 = reader.GetOrdinal(CFieldaltersbezuege2); CFieldIdxDict.Add(CFieldaltersbezuege2, Idxaltersbezuege2);
            Idxsozialversicherung1 = reader.GetOrdinal(CFieldsozialversicherung1); CFieldIdxDict.Add(CFieldsozialversicherung1, Idxsozialversicherung1);
            Idxsozialversicherung2 = reader.GetOrdinal(CFieldsozialversicherung2); CFieldIdxDict.Add(CFieldsozialversicherung2, Idxsozialversicherung2);
            Idxsvfreimitvorsorge1 = reader.GetOrdinal(CFieldsvfreimitvorsorge1); CFieldIdxDict.Add(CFieldsvfreimitvorsorge1, Idxsvfreimitvorsorge1);
            Idxsvfreimitvorsorge2 = reader.GetOrdinal(CFieldsvfreimitvorsorge2); CFieldIdxDict.Add(CFieldsvfreimitvorsorge2, Idxsvfreimitvorsorge2);
            Idxarbeitkm1 = reader.GetOrdinal(CFieldarbeitkm1); CFieldIdxDict.Add(CFieldarbeitkm1, Idxarbeitkm1);
            Idxarbeitkm2 = reader.GetOrdinal(CFieldarbeitkm2); CFieldIdxDict.Add(CFieldarbeitkm2, Idxarbeitkm2);
            Idxtagemitpkw1 = reader.GetOrdinal(CFieldtagemitpkw1); CFieldIdxDict.Add(CFieldtagemitpkw1, Idxtagemitpkw1);
            Idxtagemitpkw2 = reader.GetOrdinal(CFieldtagemitpkw2); CFieldIdxDict.Add(CFieldtagemitpkw2, Idxtagemitpkw2);
            Idxtagemitsonstigem1 = reader.GetOrdinal(CFieldtagemitsonstigem1); CFieldIdxDict.Add(CFieldtagemitsonstigem1, Idxtagemitsonstigem1);
            Idxtagemitsonstigem2 = reader.GetOrdinal(CFieldtagemitsonstigem2); CFieldIdxDict.Add(CFieldtagemitsonstigem2, Idxtagemitsonstigem2);
            Idxdienstreisefahrzeug1 = reader.GetOrdinal(CFielddienstreisefahrzeug1); CFieldIdxDict.Add(CFielddienstreisefahrzeug1, Idxdienstreisefahrzeug1);
            Idxdienstreisefahrzeug2 = reader.GetOrdinal(CFielddienstreisefahrzeug2); CFieldIdxDict.Add(CFielddienstreisefahrzeug2, Idxdienstreisefahrzeug2);
            Idxdienstreisekm1 = reader.GetOrdinal(CFielddienstreisekm1); CFieldIdxDict.Add(CFielddienstreisekm1, Idxdienstreisekm1);
            Idxdienstreisekm2 = reader.GetOrdinal(CFielddienstreisekm2); CFieldIdxDict.Add(CFielddienstreisekm2, Idxdienstreisekm2);
            Idxdienstreise24h1 = reader.GetOrdinal(CFielddienstreise24h1); CFieldIdxDict.Add(CFielddienstreise24h1, Idxdienstreise24h1);
            Idxdienstreise24h2 = reader.GetOrdinal(CFielddienstreise24h2); CFieldIdxDict.Add(CFielddienstreise24h2, Idxdienstreise24h2);
            Idxdienstreise14h1 = reader.GetOrdinal(CFielddienstreise14h1); CFieldIdxDict.Add(CFielddienstreise14h1, Idxdienstreise14h1);
            Idxdienstreise14h2 = reader.GetOrdinal(CFielddienstreise14h2); CFieldIdxDict.Add(CFielddienstreise14h2, Idxdienstreise14h2);
            Idxdienstreise8h1 = reader.GetOrdinal(CFielddienstreise8h1); CFieldIdxDict.Add(CFielddienstreise8h1, Idxdienstreise8h1);
            Idxdienstreise8h2 = reader.GetOrdinal(CFielddienstreise8h2); CFieldIdxDict.Add(CFielddienstreise8h2, Idxdienstreise8h2);
            Idxkontofuehrung1 = reader.GetOrdinal(CFieldkontofuehrung1); CFieldIdxDict.Add(CFieldkontofuehrung1, Idxkontofuehrung1);
            Idxkontofuehrung2 = reader.GetOrdinal(CFieldkontofuehrung2); CFieldIdxDict.Add(CFieldkontofuehrung2, Idxkontofuehrung2);
            Idxarbeitsmittel1 = reader.GetOrdinal(CFieldarbeitsmittel1); CFieldIdxDict.Add(CFieldarbeitsmittel1, Idxarbeitsmittel1);
            Idxarbeitsmittel2 = reader.GetOrdinal(CFieldarbeitsmittel2); CFieldIdxDict.Add(CFieldarbeitsmittel2, Idxarbeitsmittel2);
            Idxberufsverbaende1 = reader.GetOrdinal(CFieldberufsverbaende1); CFieldIdxDict.Add(CFieldberufsverbaende1, Idxberufsverbaende1);
            Idxberufsverbaende2 = reader.GetOrdinal(CFieldberufsverbaende2); CFieldIdxDict.Add(CFieldberufsverbaende2, Idxberufsverbaende2);
            Idxbewerbung1 = reader.GetOrdinal(CFieldbewerbung1); CFieldIdxDict.Add(CFieldbewerbung1, Idxbewerbung1);
            Idxbewerbung2 = reader.GetOrdinal(CFieldbewerbung2); CFieldIdxDict.Add(CFieldbewerbung2, Idxbewerbung2);
            Idxhaushaltumzug1 = reader.GetOrdinal(CFieldhaushaltumzug1); CFieldIdxDict.Add(CFieldhaushaltumzug1, Idxhaushaltumzug1);
            Idxhaushaltumzug2 = reader.GetOrdinal(CFieldhaushaltumzug2); CFieldIdxDict.Add(CFieldhaushaltumzug2, Idxhaushaltumzug2);
            Idxeinsatzwechsel1 = reader.GetOrdinal(CFieldeinsatzwechsel1); CFieldIdxDict.Add(CFieldeinsatzwechsel1, Idxeinsatzwechsel1);
            Idxeinsatzwechsel2 = reader.GetOrdinal(CFieldeinsatzwechsel2); CFieldIdxDict.Add(CFieldeinsatzwechsel2, Idxeinsatzwechsel2);
            Idxunfall1 = reader.GetOrdinal(CFieldunfall1); CFieldIdxDict.Add(CFieldunfall1, Idxunfall1);
            Idxunfall2 = reader.GetOrdinal(CFieldunfall2); CFieldIdxDict.Add(CFieldunfall2, Idxunfall2);
            Idxerstattungen1 = reader.GetOrdinal(CFielderstattungen1); CFieldIdxDict.Add(CFielderstattungen1, Idxerstattungen1);
            Idxerstattungen2 = reader.GetOrdinal(CFielderstattungen2); CFieldIdxDict.Add(CFielderstattungen2, Idxerstattungen2);
            Idxkapitalsteuerfrei = reader.GetOrdinal(CFieldkapitalsteuerfrei); CFieldIdxDict.Add(CFieldkapitalsteuerfrei, Idxkapitalsteuerfrei);
            Idxwerbungskosten = reader.GetOrdinal(CFieldwerbungskosten); CFieldIdxDict.Add(CFieldwerbungskosten, Idxwerbungskosten);
            Idxselbstarbeit = reader.GetOrdinal(CFieldselbstarbeit); CFieldIdxDict.Add(CFieldselbstarbeit, Idxselbstarbeit);
            Idxgewerbe = reader.GetOrdinal(CFieldgewerbe); CFieldIdxDict.Add(CFieldgewerbe, Idxgewerbe);
            Idxlandforst = reader.GetOrdinal(CFieldlandforst); CFieldIdxDict.Add(CFieldlandforst, Idxlandforst);
            Idxvermietung = reader.GetOrdinal(CFieldvermietung); CFieldIdxDict.Add(CFieldvermietung, Idxvermietung);
            Idxsonstiges = reader.GetOrdinal(CFieldsonstiges); CFieldIdxDict.Add(CFieldsonstiges, Idxsonstiges);
            Idxabziehbar = reader.GetOrdinal(CFieldabziehbar); CFieldIdxDict.Add(CFieldabziehbar, Idxabziehbar);
            Idxspenden = reader.GetOrdinal(CFieldspenden); CFieldIdxDict.Add(CFieldspenden, Idxspenden);
            Idxschulgeld = reader.GetOrdinal(CFieldschulgeld); CFieldIdxDict.Add(CFieldschulgeld, Idxschulgeld);
            Idxriestereigen = reader.GetOrdinal(CFieldriestereigen); CFieldIdxDict.Add(CFieldriestereigen, Idxriestereigen);
            Idxriesterzulage = reader.GetOrdinal(CFieldriesterzulage); CFieldIdxDict.Add(CFieldriesterzulage, Idxriesterzulage);
            Idxpflegefreiwillig = reader.GetOrdinal(CFieldpflegefreiwillig); CFieldIdxDict.Add(CFieldpflegefreiwillig, Idxpflegefreiwillig);
            Idxvskapitalwahl = reader.GetOrdinal(CFieldvskapitalwahl); CFieldIdxDict.Add(CFieldvskapitalwahl, Idxvskapitalwahl);
            Idxvsohnekapitalwahl = reader.GetOrdinal(CFieldvsohnekapitalwahl); CFieldIdxDict.Add(CFieldvsohnekapitalwahl, Idxvsohnekapitalwahl);
            Idxagbelastungen = reader.GetOrdinal(CFieldagbelastungen); CFieldIdxDict.Add(CFieldagbelastungen, Idxagbelastungen);
            Idxandereabzuege = reader.GetOrdinal(CFieldandereabzuege); CFieldIdxDict.Add(CFieldandereabzuege, Idxandereabzuege);
            Idxvorauszahlungen = reader.GetOrdinal(CFieldvorauszahlungen); CFieldIdxDict.Add(CFieldvorauszahlungen, Idxvorauszahlungen);
            Idxprogressionsvb = reader.GetOrdinal(CFieldprogressionsvb); CFieldIdxDict.Add(CFieldprogressionsvb, Idxprogressionsvb);
            Idxfahrtenaufwendung1 = reader.GetOrdinal(CFieldfahrtenaufwendung1); CFieldIdxDict.Add(CFieldfahrtenaufwendung1, Idxfahrtenaufwendung1);
            Idxfahrtenaufwendung2 = reader.GetOrdinal(CFieldfahrtenaufwendung2); CFieldIdxDict.Add(CFieldfahrtenaufwendung2, Idxfahrtenaufwendung2);
            IdxRuerupRente = reader.GetOrdinal(CFieldRuerupRente); CFieldIdxDict.Add(CFieldRuerupRente, IdxRuerupRente);
            IdxSteuerfreiAGBeitrag = reader.GetOrdinal(CFieldSteuerfreiAGBeitrag); CFieldIdxDict.Add(CFieldSteuerfreiAGBeitrag, IdxSteuerfreiAGBeitrag);
            IdxSteuerfreiZuRV1 = reader.GetOrdinal(CFieldSteuerfreiZuRV1); CFieldIdxDict.Add(CFieldSteuerfreiZuRV1, IdxSteuerfreiZuRV1);
            IdxSteuerfreiZuRV2 = reader.GetOrdinal(CFieldSteuerfreiZuRV2); CFieldIdxDict.Add(CFieldSteuerfreiZuRV2, IdxSteuerfreiZuRV2);
            IdxSozialVersicherung1_ab2006 = reader.GetOrdinal(CFieldSozialVersicherung1_ab2006); CFieldIdxDict.Add(CFieldSozialVersicherung1_ab2006, IdxSozialVersicherung1_ab2006);
            IdxSozialVersicherung2_ab2006 = reader.GetOrdinal(CFieldSozialVersicherung2_ab2006); CFieldIdxDict.Add(CFieldSozialVersicherung2_ab2006, IdxSozialVersicherung2_ab2006);
            IdxPrognoseDatum = reader.GetOrdinal(CFieldPrognoseDatum); CFieldIdxDict.Add(CFieldPrognoseDatum, IdxPrognoseDatum);
            // The foreign key ordinal is registered like any other column; the parent row itself
            // is never read from this reader.
            IdxKontoID = reader.GetOrdinal(CFieldKontoID); CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxPrognoseAktiv = reader.GetOrdinal(CFieldPrognoseAktiv); CFieldIdxDict.Add(CFieldPrognoseAktiv, IdxPrognoseAktiv);
            IdxRuerupRente07 = reader.GetOrdinal(CFieldRuerupRente07); CFieldIdxDict.Add(CFieldRuerupRente07, IdxRuerupRente07);
            IdxKinderbetreuung = reader.GetOrdinal(CFieldKinderbetreuung); CFieldIdxDict.Add(CFieldKinderbetreuung, IdxKinderbetreuung);
            IdxKinderunter15 = reader.GetOrdinal(CFieldKinderunter15); CFieldIdxDict.Add(CFieldKinderunter15, IdxKinderunter15);
            IdxKinder3bis6 = reader.GetOrdinal(CFieldKinder3bis6); CFieldIdxDict.Add(CFieldKinder3bis6, IdxKinder3bis6);
            IdxBetreuungWegen1 = reader.GetOrdinal(CFieldBetreuungWegen1); CFieldIdxDict.Add(CFieldBetreuungWegen1, IdxBetreuungWegen1);
            IdxBetreuungWegen2 = reader.GetOrdinal(CFieldBetreuungWegen2); CFieldIdxDict.Add(CFieldBetreuungWegen2, IdxBetreuungWegen2);
            IdxElternzusammen = reader.GetOrdinal(CFieldElternzusammen); CFieldIdxDict.Add(CFieldElternzusammen, IdxElternzusammen);
            IdxParteiSpenden = reader.GetOrdinal(CFieldParteiSpenden); CFieldIdxDict.Add(CFieldParteiSpenden, IdxParteiSpenden);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp); CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxBasisversorgung = reader.GetOrdinal(CFieldBasisversorgung); CFieldIdxDict.Add(CFieldBasisversorgung, IdxBasisversorgung);
            IdxVorschauergebnisBetrag = reader.GetOrdinal(CFieldVorschauergebnisBetrag); CFieldIdxDict.Add(CFieldVorschauergebnisBetrag, IdxVorschauergebnisBetrag);
            IdxXMLInDefinition = reader.GetOrdinal(CFieldXMLInDefinition); CFieldIdxDict.Add(CFieldXMLInDefinition, IdxXMLInDefinition);
            IdxXMLOutDefinition = reader.GetOrdinal(CFieldXMLOutDefinition); CFieldIdxDict.Add(CFieldXMLOutDefinition, IdxXMLOutDefinition);
            IdxValueSelectorWerbungskosten = reader.GetOrdinal(CFieldValueSelectorWerbungskosten); CFieldIdxDict.Add(CFieldValueSelectorWerbungskosten, IdxValueSelectorWerbungskosten);
            IdxValueSelectorWeitereEinkuenfte = reader.GetOrdinal(CFieldValueSelectorWeitereEinkuenfte); CFieldIdxDict.Add(CFieldValueSelectorWeitereEinkuenfte, IdxValueSelectorWeitereEinkuenfte);
            IdxValueSelectorVersicherungen = reader.GetOrdinal(CFieldValueSelectorVersicherungen); CFieldIdxDict.Add(CFieldValueSelectorVersicherungen, IdxValueSelectorVersicherungen);
            IdxValueSelectorSonderausgaben = reader.GetOrdinal(CFieldValueSelectorSonderausgaben); CFieldIdxDict.Add(CFieldValueSelectorSonderausgaben, IdxValueSelectorSonderausgaben);
            IdxValueSelectorWeitereAbzuege = reader.GetOrdinal(CFieldValueSelectorWeitereAbzuege); CFieldIdxDict.Add(CFieldValueSelectorWeitereAbzuege, IdxValueSelectorWeitereAbzuege);
            IdxdienstreiseAnAbreiseTag1 = reader.GetOrdinal(CFielddienstreiseAnAbreiseTag1); CFieldIdxDict.Add(CFielddienstreiseAnAbreiseTag1, IdxdienstreiseAnAbreiseTag1);
            IdxdienstreiseAnAbreiseTag2 = reader.GetOrdinal(CFielddienstreiseAnAbreiseTag2); CFieldIdxDict.Add(CFielddienstreiseAnAbreiseTag2, IdxdienstreiseAnAbreiseTag2);
            IdxAufwendungenMiniJobs = reader.GetOrdinal(CFieldAufwendungenMiniJobs); CFieldIdxDict.Add(CFieldAufwendungenMiniJobs, IdxAufwendungenMiniJobs);
            IdxAufwendungenHandwerker = reader.GetOrdinal(CFieldAufwendungenHandwerker); CFieldIdxDict.Add(CFieldAufwendungenHandwerker, IdxAufwendungenHandwerker);
            IdxAufwendungenDienstleister = reader.GetOrdinal(CFieldAufwendungenDienstleister); CFieldIdxDict.Add(CFieldAufwendungenDienstleister, IdxAufwendungenDienstleister);
            IdxBasisversorgung2 = reader.GetOrdinal(CFieldBasisversorgung2); CFieldIdxDict.Add(CFieldBasisversorgung2, IdxBasisversorgung2);
            Idxpflegefreiwillig2 = reader.GetOrdinal(CFieldpflegefreiwillig2); CFieldIdxDict.Add(CFieldpflegefreiwillig2, Idxpflegefreiwillig2);
            Idxvskapitalwahl2 = reader.GetOrdinal(CFieldvskapitalwahl2); CFieldIdxDict.Add(CFieldvskapitalwahl2, Idxvskapitalwahl2);
            Idxvsohnekapitalwahl2 = reader.GetOrdinal(CFieldvsohnekapitalwahl2); CFieldIdxDict.Add(CFieldvsohnekapitalwahl2, Idxvsohnekapitalwahl2);
            IdxSteuerfreiAGBeitrag2 = reader.GetOrdinal(CFieldSteuerfreiAGBeitrag2); CFieldIdxDict.Add(CFieldSteuerfreiAGBeitrag2, IdxSteuerfreiAGBeitrag2);
            IdxRuerupRente2 = reader.GetOrdinal(CFieldRuerupRente2); CFieldIdxDict.Add(CFieldRuerupRente2, IdxRuerupRente2);
            IdxRuerupRente072 = reader.GetOrdinal(CFieldRuerupRente072); CFieldIdxDict.Add(CFieldRuerupRente072, IdxRuerupRente072);
		}

		/// <summary>
		/// Retrieves all the property values from the <paramref name="reader"/> and assigns them to the entity instance.
		/// </summary>
		/// <param name="reader">The System.Data.Common.DbDataReader instance that will be used to read values from.</param>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
		    // Index setup runs lazily on the first row, so the first reader seen fixes the
		    // ordinals for all later loads.
		    if (CFieldIdxDict == null) InitFieldIdxDict(reader);
            // PocoDataReader wraps the raw reader. Each SetValue call takes a backing field by ref
            // plus its precomputed ordinal, so values land in the fields without passing through
            // the setters.
            var dataReader = new PocoDataReader(reader);
			// The key goes straight into the field, so loading never calls GetNextId. Whether the
			// getter allocates later depends on IsNew and the loaded value.
			dataReader.SetValue(ref _steuerjahrID, IdxsteuerjahrID);
			dataReader.SetValue(ref _familienstand, Idxfamilienstand);
			dataReader.SetValue(ref _alleinestehend, Idxalleinestehend);
			dataReader.SetValue(ref _religion1, Idxreligion1);
			dataReader.SetValue(ref _religion2, Idxreligion2);
			// Loaded dates bypass the setter and so are not clamped to the PocoBase range.
			dataReader.SetValue(ref _geburtstag1, Idxgeburtstag1);
			dataReader.SetValue(ref _geburtstag2, Idxgeburtstag2);
			dataReader.SetValue(ref _kinderunter18, Idxkinderunter18);
			dataReader.SetValue(ref _kinderueber18ausb, Idxkinderueber18ausb);
			dataReader.SetValue(ref _kinderueber18sonst, Idxkinderueber18sonst);
			dataReader.SetValue(ref _bruttolohn1, Idxbruttolohn1);
			dataReader.SetValue(ref _bruttolohn2, Idxbruttolohn2);
			dataReader.SetValue(ref _lohnsteuer1, Idxlohnsteuer1);
			dataReader.SetValue(ref _lohnsteuer2, Idxlohnsteuer2);
			dataReader.SetValue(ref _soli1, Idxsoli1);
			dataReader.SetValue(ref _soli2, Idxsoli2);
			dataReader.SetValue(ref _kirchensteuer1, Idxkirchensteuer1);
			dataReader.SetValue(ref _kirchensteuer2, Idxkirchensteuer2);
			dataReader.SetValue(ref _altersbezuege1, Idxaltersbezuege1);
			dataReader.SetValue(ref _altersbezuege2, Idxaltersbezuege2);
			dataReader.SetValue(ref _sozialversicherung1, Idxsozialversicherung1);
			dataReader.SetValue(ref _sozialversicherung2, Idxsozialversicherung2);
			dataReader.SetValue(ref _svfreimitvorsorge1, Idxsvfreimitvorsorge1);
			dataReader.SetValue(ref _svfreimitvorsorge2, Idxsvfreimitvorsorge2);
			dataReader.SetValue(ref _arbeitkm1, Idxarbeitkm1);
			dataReader.SetValue(ref _arbeitkm2, Idxarbeitkm2);
			dataReader.SetValue(ref _tagemitpkw1, Idxtagemitpkw1);
			dataReader.SetValue(ref _tagemitpkw2, Idxtagemitpkw2);
			dataReader.SetValue(ref _tagemitsonstigem1, Idxtagemitsonstigem1);
			dataReader.SetValue(ref _tagemitsonstigem2, Idxtagemitsonstigem2);
			dataReader.SetValue(ref _dienstreisefahrzeug1, Idxdienstreisefahrzeug1);
			dataReader.SetValue(ref _dienstreisefahrzeug2, Idxdienstreisefahrzeug2);
			dataReader.SetValue(ref _dienstreisekm1, Idxdienstreisekm1);
			dataReader.SetValue(ref _dienstreisekm2, Idxdienstreisekm2);
			dataReader.SetValue(ref _dienstreise24h1, Idxdienstreise24h1);
			dataReader.SetValue(ref _dienstreise24h2, Idxdienstreise24h2);
			dataReader.SetValue(ref _dienstreise14h1, Idxdienstreise14h1);
			dataReader.SetValue(ref _dienstreise14h2, Idxdienstreise14h2);
			dataReader.SetValue(ref _dienstreise8h1, Idxdienstreise8h1);
			dataReader.SetValue(ref _dienstreise8h2, Idxdienstreise8h2);
			dataReader.SetValue(ref _kontofuehrung1, Idxkontofuehrung1);
			dataReader.SetValue(ref _kontofuehrung2, Idxkontofuehrung2);
			dataReader.SetValue(ref _arbeitsmittel1, Idxarbeitsmittel1);
			dataReader.SetValue(ref _arbeitsmittel2, Idxarbeitsmittel2);
			dataReader.SetValue(ref _berufsverbaende1, Idxberufsverbaende1);
			dataReader.SetValue(ref _berufsverbaende2, Idxberufsverbaende2);
			dataReader.SetValue(ref _bewerbung1, Idxbewerbung1);
			dataReader.SetValue(ref _bewerbung2, Idxbewerbung2);
			dataReader.SetValue(ref _haushaltumzug1, Idxhaushaltumzug1);
			dataReader.SetValue(ref _haushaltumzug2, Idxhaushaltumzug2);
			dataReader.SetValue(ref _einsatzwechsel1, Idxeinsatzwechsel1);
			dataReader.SetValue(ref _einsatzwechsel2, Idxeinsatzwechsel2);
			dataReader.SetValue(ref _unfall1, Idxunfall1);
			dataReader.SetValue(ref _unfall2, Idxunfall2);
			dataReader.SetValue(ref _erstattungen1, Idxerstattungen1);
			dataReader.SetValue(ref _erstattungen2, Idxerstattungen2);
			dataReader.SetValue(ref _kapitalsteuerfrei, Idxkapitalsteuerfrei);
			dataReader.SetValue(ref _werbungskosten, Idxwerbungskosten);
			dataReader.SetValue(ref _selbstarbeit, Idxselbstarbeit);
			dataReader.SetValue(ref _gewerbe, Idxgewerbe);
			dataReader.SetValue(ref _landforst, Idxlandforst);
			dataReader.SetValue(ref _vermietung, Idxvermietung);
			dataReader.SetValue(ref _sonstiges, Idxsonstiges);
			dataReader.SetValue(ref _abziehbar, Idxabziehbar);
			dataReader.SetValue(ref _spenden, Idxspenden);
			dataReader.SetValue(ref _schulgeld, Idxschulgeld);
			dataReader.SetValue(ref _riestereigen, Idxriestereigen);
			dataReader.SetValue(ref _riesterzulage, Idxriesterzulage);
			dataReader.SetValue(ref _pflegefreiwillig, Idxpflegefreiwillig);
			dataReader.SetValue(ref _vskapitalwahl, Idxvskapitalwahl);
			dataReader.SetValue(ref _vsohnekapitalwahl, Idxvsohnekapitalwahl);
			dataReader.SetValue(ref _agbelastungen, Idxagbelastungen);
			dataReader.SetValue(ref _andereabzuege, Idxandereabzuege);
			dataReader.SetValue(ref _vorauszahlungen, Idxvorauszahlungen);
			dataReader.SetValue(ref _progressionsvb, Idxprogressionsvb);
			dataReader.SetValue(ref _fahrtenaufwendung1, Idxfahrtenaufwendung1);
			dataReader.SetValue(ref _fahrtenaufwendung2, Idxfahrtenaufwendung2);
			dataReader.SetValue(ref _ruerupRente, IdxRuerupRente);
			dataReader.SetValue(ref _steuerfreiAGBeitrag, IdxSteuerfreiAGBeitrag);
			dataReader.SetValue(ref _steuerfreiZuRV1, IdxSteuerfreiZuRV1);
			dataReader.SetValue(ref _steuerfreiZuRV2, IdxSteuerfreiZuRV2);
			dataReader.SetValue(ref _sozialVersicherung1_ab2006, IdxSozialVersicherung1_ab2006);
			dataReader.SetValue(ref _sozialVersicherung2_ab2006, IdxSozialVersicherung2_ab2006);
			dataReader.SetValue(ref _prognoseDatum, IdxPrognoseDatum);
			// Only the foreign key is loaded; _konto keeps any earlier cached parent. The Konto
			// getter replaces that parent on next access when its id differs from the loaded one.
			dataReader.SetValue(ref _kontoID, IdxKontoID);
			dataReader.SetValue(ref _prognoseAktiv, IdxPrognoseAktiv);
			dataReader.SetValue(ref _ruerupRente07, IdxRuerupRente07);
			dataReader.SetValue(ref _kinderbetreuung, IdxKinderbetreuung);
			dataReader.SetValue(ref _kinderunter15, IdxKinderunter15);
			dataReader.SetValue(ref _kinder3bis6, IdxKinder3bis6);
			dataReader.SetValue(ref _betreuungWegen1, IdxBetreuungWegen1);
			dataReader.SetValue(ref _betreuungWegen2, IdxBetreuungWegen2);
			dataReader.SetValue(ref _elternzusammen, IdxElternzusammen);
			dataReader.SetValue(ref _parteiSpenden, IdxParteiSpenden);
			dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
			dataReader.SetValue(ref _basisversorgung, IdxBasisversorgung);
			dataReader.SetValue(ref _vorschauergebnisBetrag, IdxVorschauergebnisBetrag);
			dataReader.SetValue(ref _xMLInDefinition, IdxXMLInDefinition);
			dataReader.SetValue(ref _xMLOutDefinition, IdxXMLOutDefinition);
			dataReader.SetValue(ref _valueSelectorWerbungskosten, IdxValueSelectorWerbungskosten);
			dataReader.SetValue(ref _valueSelectorWeitereEinkuenfte, IdxValueSelectorWeitereEinkuenfte);
			dataReader.SetValue(ref _valueSelectorVersicherungen, IdxValueSelectorVersicherungen);
			dataReader.SetValue(ref _valueSelectorSonderausgaben, IdxValueSelectorSonderausgaben);
			dataReader.SetValue(ref _valueSelectorWeitereAbzuege, IdxValueSelectorWeitereAbzuege);
			dataReader.SetValue(ref _dienstreiseAnAbreiseTag1, IdxdienstreiseAnAbreiseTag1);
			dataReader.SetValue(ref _dienstreiseAnAbreiseTag2, IdxdienstreiseAnAbreiseTag2);
			dataReader.SetValue(ref _aufwendungenMiniJobs, IdxAufwendungenMiniJobs);
			dataReader.SetValue(ref _aufwendungenHandwerker, IdxAufwendungenHandwerker);
			dataReader.SetValue(ref _aufwendungenDienstleister, IdxAufwendungenDienstleister);
			dataReader.SetValue(ref _basisversorgung2, IdxBasisversorgung2);
			dataReader.SetValue(ref _pflegefreiwillig2, Idxpflegefreiwillig2);
			dataReader.SetValue(ref _vskapitalwahl2, Idxvskapitalwahl2);
			dataReader.SetValue(ref _vsohnekapitalwahl2, Idxvsohnekapitalwahl2);
			dataReader.SetValue(ref _steuerfreiAGBeitrag2, IdxSteuerfreiAGBeitrag2);
			dataReader.SetValue(ref _ruerupRente2, IdxRuerupRente2);
			// No BeginEdit or OnPropertyChanged call is made anywhere in loading, so listeners are
			// not told about any of these values.
			dataReader.SetValue(ref _ruerupRente072, IdxRuerupRente072);

        }

		#endregion

        #region Parent/Child properties

		/// <summary>
		/// The parent entity Konto in the context
		/// </summary>
		public virtual Konto Konto {
		    get
		    {
		        // Lookups happen only when no Konto assignment is in progress and a UnitOfWork is
		        // attached. Without a UnitOfWork the getter returns whatever was cached, possibly
		        // null, even if KontoID has a value.
		        if (!lockKonto && UnitOfWork != null)
		        {
		            // Reload when nothing is cached or the cache belongs to another id. For
		            // example, a cached parent with id 3 and KontoID 4 triggers GetById(4), while
		            // a matching id returns the cached object without a repository call.
		            if (_konto == null || _konto.KontoID != KontoID)
		            {
		                // A null KontoID clears the cache and returns null without touching the
		                // repository.
		                if (!KontoID.HasValue)
		                {
		                    _konto = null;
		                    return null;
		                }
		                // The result is cached as returned. If it is null, the cache stays empty
		                // and the next read tries the repository again.
		                _konto = GetRepository<Konto>().GetById(KontoID.Value);
		            }
		        }
		        // Also reached while lockKonto is set, which is how FixupKonto sees the value the
		        // setter has just assigned.
		        return _konto;
		    }
			set
			{
				// The old parent is read through the getter before the lock is set, so it may be
				// loaded from the repository just for the comparison and the detach.
				var oldValue = Konto;
				// Assigning the value the getter already returns exits before any edit, fixup or
				// notification.
				if (oldValue == value) return;
				// protect
				lockKonto = true;
				// lockKonto is set just before this try, and the finally drops it even if
				// BeginEdit, FixupKonto or a change handler throws.
				try
				{
					// As in the column setters, BeginEdit is called before _konto is replaced.
					BeginEdit<Steuerschaetzer>("");
					_konto = value;
					// FixupKonto runs after _konto is replaced. Inside it, Konto returns the new
					// value (the lock prevents a reload), while previousValue is the one captured
					// above.
					FixupKonto(oldValue);
					// The notification comes after both parents' sets and KontoID have been
					// brought in line.
					OnPropertyChanged(null, "Konto");
				}
				finally { lockKonto = false; }
			}
		}

        /// <summary>
        /// Reads and writes the cache directly: no lookup, no BeginEdit, no FixupKonto, no check
        /// against KontoID. A preloaded parent whose id differs from KontoID is replaced on the
        /// next Konto read when a UnitOfWork is attached.
        /// </summary>
        public Konto PreloadKonto { get { return _konto; } set { _konto = value; }}
        /// <summary>
		/// Fixup the navigation properties of the entities after edits
		/// </summary>
		/// <param name="previousValue">The entity in the navigation property before the edit operation</param>
		protected void FixupKonto(Konto previousValue)
		{
			// The old parent's set is touched only when SteuerschaetzerSetNotNull is true;
			// otherwise detaching skips the set entirely.
			if (previousValue != null && previousValue.SteuerschaetzerSetNotNull)
				previousValue.SteuerschaetzerSet.Remove(this);
			// When called from the Konto setter, Konto here is the new value, because the lock
			// stops the getter from reloading. With a null new parent, KontoID is cleared unless
			// _settingFK shows that the KontoID setter is already storing its own value.
			if (Konto != null)
			{
				// The new parent gains this entity in its set. The id is then synced through the
				// KontoID setter, whose detach test passes because the ids agree.
				Konto.SteuerschaetzerSet.Add(this);
				// Example: assigning a parent with id 9 while KontoID is 2 sets KontoID to 9
				// through its setter, which records a second edit for the key column; when the ids
				// already match, nothing more happens.
				if (KontoID != Konto.KontoID) 
                    KontoID = Konto.KontoID;
			}
            else if (!_settingFK)
                KontoID = null;
		}

		#endregion

		#region Repository methods

		/// <summary>
		/// Adds the entity to the repository of the unit of work
		/// </summary>
		public override void AddToRepository()
		{
			// Without a UnitOfWork, or when it supplies no repository for this type, the call does
			// nothing and raises no error.
			if (UnitOfWork != null) 
            {
                var repository = GetRepository<Steuerschaetzer>();
                if (repository != null)
				    repository.Add(this);
			}
		}
 		/// <summary>
		/// Update navigation properties
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
            // Clearing the parent runs the Konto setter: this entity leaves the old parent's set,
            // and because _settingFK is false, KontoID becomes null as well.
            Konto = null;
        } 

		/// <summary>
		/// Returns the linked entities
		/// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
		{
            // A new list is built on each call, so changing the returned collection does not
            // affect the entity.
            var result = new List<ILinkedEntity>();
            // all types, parents, refrences
		    if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
		        // The only link reported is the parent, and only when KontoID has a value. Its
		        // Entity comes from the Konto getter, which may hit the repository, or return null
		        // when no UnitOfWork is attached.
		        if (KontoID != null)
                    result.Add(new LinkedEntity() { Entity = Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID });
            }
            // Any LinkedEntityType other than All or Parents yields this list empty.
            return result;
		}
		#endregion
	}
}
