using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

// @formatter:off

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Entity for one row of the car cost log. Column values live in private fields, and the public
    /// setters route every change through BeginEdit and OnPropertyChanged so that edits are
    /// tracked. The Adresse, Buchung and VDAutoTyp references are loaded lazily from their id
    /// columns and are kept in step with those ids by the Fixup methods.
    /// </summary>
    public class CarMaKostenerfassung : CarMaKostenerfassungBase, ICarMaKostenerfassungPlain
    {
        /// <inheritdocs />
        public CarMaKostenerfassung()
            : base()
        {
        }

		#region [Abstract]Id

		/// <summary>
		/// Determines whether this instance has an Id (primary key).
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance has an Id; otherwise, <c>false</c>.
		/// </returns>
		public override bool HasId()
		{
			// Reads the field instead of KostenID on purpose, because the KostenID getter draws a
			// new id for a new instance. A loaded instance counts as having an id whatever its
			// value; a new one only counts once a positive id has been assigned.
			return !IsNew || _kostenID > 0;
		}
		
		/// <summary>
		/// Gets the Id of this instance (the primary key).
		/// </summary>
		/// <returns>The Id (primary key).</returns>
		public override int GetId()
		{
			return KostenID;
		}
		#endregion
		#region Field names

		public const string CFieldKostenID = "KostenID";
		public const string CFieldVDAutoTypID = "VDAutoTypID";
		public const string CFieldDokumentID = "DokumentID";
		public const string CFieldDatum = "Datum";
		public const string CFieldKilometerstand = "Kilometerstand";
		public const string CFieldFuellmenge = "Fuellmenge";
		public const string CFieldKategorie = "Kategorie";
		public const string CFieldBezeichnung = "Bezeichnung";
		public const string CFieldBetrag = "Betrag";
		public const string CFieldDetails = "Details";
		public const string CFieldTankkilometer = "Tankkilometer";
		public const string CFieldPreis = "Preis";
		public const string CFieldLiterPro100 = "LiterPro100";
		public const string CFieldPreisKm = "PreisKm";
		public const string CFieldVollgetankt = "Vollgetankt";
		public const string CFieldBuchungID = "BuchungID";
		public const string CFieldOrt = "Ort";
		public const string CFieldKraftstoffart = "Kraftstoffart";
		public const string CFieldAdresseID = "AdresseID";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the value of the <see cref="KostenID"/>.
		/// Primary key entid type identifier
		/// </summary>
		public virtual int KostenID
		{
			get
			{
				// Reading KostenID on a new instance with no positive id has a side effect: it
				// takes the next id from GetNextId and keeps it. Later reads return that same
				// value because it is then positive.
				if (_kostenID <= 0 && IsNew) // Auto increment value?
					_kostenID = GetNextId(_kostenID);
				return _kostenID;
			}
			set
			{
				if (_kostenID != value)
				{
					// BeginEdit runs before the field changes, so whatever state it records is the
					// old value.
					BeginEdit<CarMaKostenerfassung>(CFieldKostenID);
					_kostenID = value;
					OnPropertyChanged(null, CFieldKostenID);
				}
			}
		}
		private int _kostenID;


		/// <summary>
		/// Gets or sets the value of the <see cref="VDAutoTypID"/>.
		/// Primary key entid type identifier
		/// </summary>
		public virtual int? VDAutoTypID
		{
			get { return _vDAutoTypID; }
			set
			{
				try
				{
					// The flag tells FixupVDAutoTyp, which runs when the reference is cleared
					// below, not to reset this id to null. The finally block clears the flag even
					// if BeginEdit or the reference setter throws.
					_settingFK = true;
					if (_vDAutoTypID != value)
					{
						BeginEdit<CarMaKostenerfassung>(CFieldVDAutoTypID);

						// A cached reference is dropped only when it points to a different id. The
						// next read of VDAutoTyp then loads the matching entity through the
						// getter.
						if (VDAutoTyp != null && VDAutoTyp.VDAutoTypID != value)
							VDAutoTyp = null;

						_vDAutoTypID = value;
						OnPropertyChanged(null, CFieldVDAutoTypID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		private int? _vDAutoTypID;



		/// <summary>
		/// Gets or sets the value of the <see cref="DokumentID"/>.
		/// Primary key archive type identifier
		/// </summary>
		public virtual int? DokumentID
		{
			get { return _dokumentID; }
			set
			{
			
				if (_dokumentID != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldDokumentID);
					
					_dokumentID = value;
					OnPropertyChanged(null, CFieldDokumentID);
				}
			}
		}
		private int? _dokumentID;



		/// <summary>
		/// Gets or sets the value of the <see cref="Datum"/>.
		/// the date of the fill-up
		/// </summary>
		public virtual DateTime? Datum
		{
			get { return _datum; }
			set
			{
				// A stored DateTime.MinValue always passes this check, so even reassigning the
				// same value goes through clamping and change tracking. Null is stored unchanged.
				if (_datum == DateTime.MinValue || _datum != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldDatum);
					if (value.HasValue)
					{
						// Non-null dates are clamped into the range from MinPocoDate to
						// MaxPocoDate, so a value outside that range is stored as the nearest
						// bound, not rejected.
						if (value < PocoBase.MinPocoDate)
						{
							value = PocoBase.MinPocoDate;
						}
						else if (value > PocoBase.MaxPocoDate)
						{
							value = PocoBase.MaxPocoDate;
						}
					}
					_datum = value;
					OnPropertyChanged(null, CFieldDatum);
				}
			}
		}
		private DateTime? _datum;



		/// <summary>
		/// Gets or sets the value of the <see cref="Kilometerstand"/>.
		/// the current mileage (in kilometers)
		/// </summary>
		public virtual decimal? Kilometerstand
		{
			get { return _kilometerstand; }
			set
			{
			
				if (_kilometerstand != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldKilometerstand);
					
					_kilometerstand = value;
					OnPropertyChanged(null, CFieldKilometerstand);
				}
			}
		}
		private decimal? _kilometerstand;



		/// <summary>
		/// Gets or sets the value of the <see cref="Fuellmenge"/>.
		/// the amount of fuel (in liters)
		/// </summary>
		public virtual decimal? Fuellmenge
		{
			get { return _fuellmenge; }
			set
			{
			
				if (_fuellmenge != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldFuellmenge);
					
					_fuellmenge = value;
					OnPropertyChanged(null, CFieldFuellmenge);
				}
			}
		}
		private decimal? _fuellmenge;



		/// <summary>
		/// Gets or sets the value of the <see cref="Kategorie"/>.
		/// the cost category
		/// </summary>
		public virtual string Kategorie
		{
			get { return _kategorie; }
			set
			{
				if (_kategorie != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldKategorie);
					// CheckStringLength receives the value by ref and may replace it before it is
					// stored, so the stored value can differ from the assigned one.
					CheckStringLength(KategorieMaxLength, ref value, CFieldKategorie);
					_kategorie = value;
					OnPropertyChanged(null, CFieldKategorie);
				}
			}
		}
		private string _kategorie;
		/// <summary>Maximum length of an input value for the <see cref="Kategorie"/> property.</summary>
		public const int CKategorieMaxLength = 50;

		/// <summary>
		/// Gets the maximum length of an input value for the <see cref="Kategorie"/> property.
		/// </summary>
		public int KategorieMaxLength
		{
			// Returns the same number as CKategorieMaxLength; the two must be changed together.
			get { return 50; }
		}


		/// <summary>
		/// Sets the value of the <see cref="Kategorie"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetKategorieSafe(string newContent)
		{
			return SetKategorieSafe(newContent, false);
		}

		/// <summary>
		/// Sets the value of the <see cref="Kategorie"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <param name="exceptOnCut">True if the method should throw an exception if the input string is too long and gets cut.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetKategorieSafe(string newContent, bool exceptOnCut)
		{
			var wasCut = false;
			// The cut happens before the exception check. On exception the property keeps its old
			// value; otherwise the possibly shortened string is assigned through the normal setter
			// and is tracked.
			var result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, KategorieMaxLength, out wasCut);
			if (wasCut && exceptOnCut)
				throw new StringPropertyToLongException { PropertyName = CFieldKategorie, MaxLength = KategorieMaxLength };
			Kategorie = result;
			return wasCut;
		}

		/// <summary>
		/// Gets or sets the value of the <see cref="Bezeichnung"/>.
		/// Description of the entry
		/// </summary>
		public virtual string Bezeichnung
		{
			get { return _bezeichnung; }
			set
			{
				if (_bezeichnung != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldBezeichnung);
					CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
					_bezeichnung = value;
					OnPropertyChanged(null, CFieldBezeichnung);
				}
			}
		}
		private string _bezeichnung;
		/// <summary>Maximum length of an input value for the <see cref="Bezeichnung"/> property.</summary>
		public const int CBezeichnungMaxLength = 50;

		/// <summary>
		/// Gets the maximum length of an input value for the <see cref="Bezeichnung"/> property.
		/// </summary>
		public int BezeichnungMaxLength
		{
			get { return 50; }
		}


		/// <summary>
		/// Sets the value of the <see cref="Bezeichnung"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetBezeichnungSafe(string newContent)
		{
			return SetBezeichnungSafe(newContent, false);
		}

		/// <summary>
		/// Sets the value of the <see cref="Bezeichnung"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <param name="exceptOnCut">True if the method should throw an exception if the input string is too long and gets cut.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
		{
			var wasCut = false;
			var result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, BezeichnungMaxLength, out wasCut);
			if (wasCut && exceptOnCut)
				throw new StringPropertyToLongException { PropertyName = CFieldBezeichnung, MaxLength = BezeichnungMaxLength };
			Bezeichnung = result;
			return wasCut;
		}

		/// <summary>
		/// Gets or sets the value of the <see cref="Betrag"/>.
		/// the amount
		/// </summary>
		public virtual decimal? Betrag
		{
			get { return _betrag; }
			set
			{
			
				if (_betrag != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldBetrag);
					
					_betrag = value;
					OnPropertyChanged(null, CFieldBetrag);
				}
			}
		}
		private decimal? _betrag;



		/// <summary>
		/// Gets or sets the value of the <see cref="Details"/>.
		/// further details, such as supplies and additionals
		/// </summary>
		public virtual string Details
		{
			get { return _details; }
			set
			{
				if (_details != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldDetails);
					
					_details = value;
					OnPropertyChanged(null, CFieldDetails);
				}
			}
		}
		private string _details;


		/// <summary>
		/// Sets the value of the <see cref="Details"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetDetailsSafe(string newContent)
		{
			return SetDetailsSafe(newContent, false);
		}

		/// <summary>
		/// Sets the value of the <see cref="Details"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <param name="exceptOnCut">True if the method should throw an exception if the input string is too long and gets cut.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetDetailsSafe(string newContent, bool exceptOnCut)
		{
			// Details has no length constant here; the value goes straight to the setter and the
			// method always reports false.
			Details = newContent;
			return false;
		}
		/// <summary>
		/// Gets or sets the value of the <see cref="Tankkilometer"/>.
		/// Distance since last refuel (in kilometers)
		/// </summary>
		public virtual decimal? Tankkilometer
		{
			get { return _tankkilometer; }
			set
			{
			
				if (_tankkilometer != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldTankkilometer);
					
					_tankkilometer = value;
					OnPropertyChanged(null, CFieldTankkilometer);
				}
			}
		}
		private decimal? _tankkilometer;



		/// <summary>
		/// Gets or sets the value of the <see cref="Preis"/>.
		/// the price per liter
		/// </summary>
		public virtual decimal? Preis
		{
			get { return _preis; }
			set
			{
			
				if (_preis != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldPreis);
					
					_preis = value;
					OnPropertyChanged(null, CFieldPreis);
				}
			}
		}
		private decimal? _preis;



		/// <summary>
		/// Gets or sets the value of the <see cref="LiterPro100"/>.
		/// Liters per 100 kilometers
		/// </summary>
		public virtual decimal? LiterPro100
		{
			get { return _literPro100; }
			set
			{
			
				if (_literPro100 != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldLiterPro100);
					
					_literPro100 = value;
					OnPropertyChanged(null, CFieldLiterPro100);
				}
			}
		}
		private decimal? _literPro100;



		/// <summary>
		/// Gets or sets the value of the <see cref="PreisKm"/>.
		/// the price per kilometer
		/// </summary>
		public virtual decimal? PreisKm
		{
			get { return _preisKm; }
			set
			{
			
				if (_preisKm != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldPreisKm);
					
					_preisKm = value;
					OnPropertyChanged(null, CFieldPreisKm);
				}
			}
		}
		private decimal? _preisKm;



		/// <summary>
		/// Gets or sets the value of the <see cref="Vollgetankt"/>.
		/// whether the entry was a full tank operation
		/// </summary>
		public virtual bool? Vollgetankt
		{
			get { return _vollgetankt; }
			set
			{
			
				if (_vollgetankt != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldVollgetankt);
					
					_vollgetankt = value;
					OnPropertyChanged(null, CFieldVollgetankt);
				}
			}
		}
		private bool? _vollgetankt;



		/// <summary>
		/// Gets or sets the value of the <see cref="BuchungID"/>.
		/// Primary key entid type identifier
		/// </summary>
		public virtual int? BuchungID
		{
			get { return _buchungID; }
			set
			{
				try
				{
					// Same pattern as VDAutoTypID: the flag keeps FixupBuchung from nulling this
					// id while the stale reference is cleared.
					_settingFK = true;
					if (_buchungID != value)
					{
						BeginEdit<CarMaKostenerfassung>(CFieldBuchungID);

						if (Buchung != null && Buchung.BuchungID != value)
							Buchung = null;

						_buchungID = value;
						OnPropertyChanged(null, CFieldBuchungID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
		private int? _buchungID;



		/// <summary>
		/// Gets or sets the value of the <see cref="Ort"/>.
		/// ort, wo der Tankvorgang statt fand
		/// </summary>
		public virtual string Ort
		{
			get { return _ort; }
			set
			{
				if (_ort != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldOrt);
					CheckStringLength(OrtMaxLength, ref value, CFieldOrt);
					_ort = value;
					OnPropertyChanged(null, CFieldOrt);
				}
			}
		}
		private string _ort;
		/// <summary>Maximum length of an input value for the <see cref="Ort"/> property.</summary>
		public const int COrtMaxLength = 50;

		/// <summary>
		/// Gets the maximum length of an input value for the <see cref="Ort"/> property.
		/// </summary>
		public int OrtMaxLength
		{
			get { return 50; }
		}


		/// <summary>
		/// Sets the value of the <see cref="Ort"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetOrtSafe(string newContent)
		{
			return SetOrtSafe(newContent, false);
		}

		/// <summary>
		/// Sets the value of the <see cref="Ort"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <param name="exceptOnCut">True if the method should throw an exception if the input string is too long and gets cut.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetOrtSafe(string newContent, bool exceptOnCut)
		{
			var wasCut = false;
			var result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, OrtMaxLength, out wasCut);
			if (wasCut && exceptOnCut)
				throw new StringPropertyToLongException { PropertyName = CFieldOrt, MaxLength = OrtMaxLength };
			Ort = result;
			return wasCut;
		}

		/// <summary>
		/// Gets or sets the value of the <see cref="Kraftstoffart"/>.
		/// Kraftstoffart (00-47), siehe Vorgaben des Internet-Kraftstoffpreisvergleichs
		/// </summary>
		public virtual string Kraftstoffart
		{
			get { return _kraftstoffart; }
			set
			{
				if (_kraftstoffart != value)
				{
					BeginEdit<CarMaKostenerfassung>(CFieldKraftstoffart);
					CheckStringLength(KraftstoffartMaxLength, ref value, CFieldKraftstoffart);
					_kraftstoffart = value;
					OnPropertyChanged(null, CFieldKraftstoffart);
				}
			}
		}
		private string _kraftstoffart;
		/// <summary>Maximum length of an input value for the <see cref="Kraftstoffart"/> property.</summary>
		public const int CKraftstoffartMaxLength = 50;

		/// <summary>
		/// Gets the maximum length of an input value for the <see cref="Kraftstoffart"/> property.
		/// </summary>
		public int KraftstoffartMaxLength
		{
			get { return 50; }
		}


		/// <summary>
		/// Sets the value of the <see cref="Kraftstoffart"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetKraftstoffartSafe(string newContent)
		{
			return SetKraftstoffartSafe(newContent, false);
		}

		/// <summary>
		/// Sets the value of the <see cref="Kraftstoffart"/> property safely by cutting the new content to the max length.
		/// </summary>
		/// <param name="newContent">The string to set.</param>
		/// <param name="exceptOnCut">True if the method should throw an exception if the input string is too long and gets cut.</param>
		/// <returns>True if the content had to be cut, false otherwise.</returns>
		public bool SetKraftstoffartSafe(string newContent, bool exceptOnCut)
		{
			var wasCut = false;
			var result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, KraftstoffartMaxLength, out wasCut);
			if (wasCut && exceptOnCut)
				throw new StringPropertyToLongException { PropertyName = CFieldKraftstoffart, MaxLength = KraftstoffartMaxLength };
			Kraftstoffart = result;
			return wasCut;
		}

		/// <summary>
		/// Gets or sets the value of the <see cref="AdresseID"/>.
		/// Could be one adresse location identifier from where the sale took place
		/// </summary>
		public virtual int? AdresseID
		{
			get { return _adresseID; }
			set
			{
				try
				{
					// Same pattern as VDAutoTypID: the flag keeps FixupAdresse from nulling this
					// id while the stale reference is cleared.
					_settingFK = true;
					if (_adresseID != value)
					{
						BeginEdit<CarMaKostenerfassung>(CFieldAdresseID);

						if (Adresse != null && Adresse.AdresseID != value)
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
		private int? _adresseID;



		/// <summary>
		/// Gets or sets the value of the <see cref="SSMA_TimeStamp"/>.
		/// Rowversion used for optimistic locking
		/// </summary>
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set
			{
				// Row versions are byte arrays, so they are compared by content, not by reference.
				// Assigning an equal copy therefore neither starts an edit nor raises a change.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<CarMaKostenerfassung>(CFieldSSMA_TimeStamp);
					
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		private byte[] _sSMA_TimeStamp;


		#endregion
		#region Poco Specific

	
		/// <summary>
		/// Creates a new instance of the Poco class.
		/// </summary>
		/// <returns>
		/// The newly created Poco.
		/// </returns>
		protected override PocoBase CreatePoco()
		{
			return new CarMaKostenerfassung();
		}

		/// <summary>
		/// Restores the state of the poco by setting all changes record states to unchanged.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();
			
			
			// Clear lazy loading references.
			_adresse = null;
			// Only the cached references are cleared, not the id fields. The next read of each
			// reference loads it again from its current id.
			_buchung = null;
			_vDAutoTyp = null;
		}

		/// <summary>
		/// Gets the row version of the POCO (SSMA_TimeStamp).
		/// </summary>
		/// <returns>The row version.</returns>
		protected override ulong GetRowVersion()
		{
			// The row version is the SSMA_TimeStamp column exposed as an unsigned 64-bit number
			// for the base class's optimistic locking. SetRowVersion writes it back through the
			// tracked property setter.
			return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		/// <summary>
		/// Sets the row version of the POCO (SSMA_TimeStamp).
		/// </summary>
		/// <param name="rowVersion">The row version.</param>
		protected override void SetRowVersion(ulong rowVersion)
		{
			SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
		}

		/// <summary>
		/// Resets the dependend sets of all document reference values.
		/// </summary>
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
			// Each reference is read through its property, so this may load the related entity
			// from its repository before resetting that entity's set.
			var adresse = Adresse;
			if (adresse != null)
				adresse.ResetCarMaKostenerfassungSet();
			var buchung = Buchung;
			if (buchung != null)
				buchung.ResetCarMaKostenerfassungSet();
			var vDAutoTyp = VDAutoTyp;
			if (vDAutoTyp != null)
				vDAutoTyp.ResetCarMaKostenerfassungs();
		}

		/// <summary>
		/// Copies all property values to another instance of CarMaKostenerfassung.
		/// </summary>
		/// <param name="destination">The destination must be an instance of "CarMaKostenerfassung", otherwise an <see cref="InvalidCastException"/> is thrown.</param>
		public override void CopyTo(IPocoBase destination)
		{
			var csDestination = destination as CarMaKostenerfassung;
			// A null destination also fails the is check, so null throws InvalidCastException as
			// well.
			if (!(destination is CarMaKostenerfassung))
				throw new InvalidCastException();

			// Fields are copied directly, bypassing the setters. The copy starts no edit, raises
			// no change and skips date clamping and length checks. Cached references are not
			// copied; the destination loads them from the copied ids. The timestamp array is
			// shared between the two instances, not duplicated.
			csDestination._kostenID = _kostenID;
			csDestination._vDAutoTypID = _vDAutoTypID;
			csDestination._dokumentID = _dokumentID;
			csDestination._datum = _datum;
			csDestination._kilometerstand = _kilometerstand;
			csDestination._fuellmenge = _fuellmenge;
			csDestination._kategorie = _kategorie;
			csDestination._bezeichnung = _bezeichnung;
			csDestination._betrag = _betrag;
			csDestination._details = _details;
			csDestination._tankkilometer = _tankkilometer;
			csDestination._preis = _preis;
			csDestination._literPro100 = _literPro100;
			csDestination._preisKm = _preisKm;
			csDestination._vollgetankt = _vollgetankt;
			csDestination._buchungID = _buchungID;
			csDestination._ort = _ort;
			csDestination._kraftstoffart = _kraftstoffart;
			csDestination._adresseID = _adresseID;
			csDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		#endregion
		#region Load data from reader

		/// <summary>
		/// Gets the Column-Ordinal of the KostenID from the passed reader.
		/// </summary>
		public static int IdxKostenID { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the VDAutoTypID from the passed reader.
		/// </summary>
		public static int IdxVDAutoTypID { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the DokumentID from the passed reader.
		/// </summary>
		public static int IdxDokumentID { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Datum from the passed reader.
		/// </summary>
		public static int IdxDatum { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Kilometerstand from the passed reader.
		/// </summary>
		public static int IdxKilometerstand { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Fuellmenge from the passed reader.
		/// </summary>
		public static int IdxFuellmenge { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Kategorie from the passed reader.
		/// </summary>
		public static int IdxKategorie { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Bezeichnung from the passed reader.
		/// </summary>
		public static int IdxBezeichnung { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Betrag from the passed reader.
		/// </summary>
		public static int IdxBetrag { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Details from the passed reader.
		/// </summary>
		public static int IdxDetails { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Tankkilometer from the passed reader.
		/// </summary>
		public static int IdxTankkilometer { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Preis from the passed reader.
		/// </summary>
		public static int IdxPreis { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the LiterPro100 from the passed reader.
		/// </summary>
		public static int IdxLiterPro100 { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the PreisKm from the passed reader.
		/// </summary>
		public static int IdxPreisKm { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Vollgetankt from the passed reader.
		/// </summary>
		public static int IdxVollgetankt { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the BuchungID from the passed reader.
		/// </summary>
		public static int IdxBuchungID { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Ort from the passed reader.
		/// </summary>
		public static int IdxOrt { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the Kraftstoffart from the passed reader.
		/// </summary>
		public static int IdxKraftstoffart { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the AdresseID from the passed reader.
		/// </summary>
		public static int IdxAdresseID { get; private set; }
		
		/// <summary>
		/// Gets the Column-Ordinal of the SSMA_TimeStamp from the passed reader.
		/// </summary>
		public static int IdxSSMA_TimeStamp { get; private set; }
		
		/// <summary>
		/// Gets the dictionary containing the field names and its column ordinals.
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		/// <summary>
		/// Returns the field-to-column-ordinal dictionary of the POCO class.
		/// </summary>
		/// <returns>The field index dictionary.</returns>
		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}
		
		/// <summary>
		/// Initializes the static ColIdx fields of the POCO class.
		/// </summary>
		/// <param name="reader">The reader.</param>
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// The ordinals are static and are taken from the first reader only, so every later
			// reader must return the same columns in the same order. The cleanup entry registered
			// below sets the dictionary back to null, which lets the next load read the ordinals
			// again.
			if (CFieldIdxDict != null)
				return; // Already initalized.
				
			// This check comes after the early return, so a null reader is accepted once the
			// ordinals are known.
			if (reader == null)
				throw new ArgumentNullException("reader");

			CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));

	#region Initialize column index of CarMaKostenerfassungSchema
	
			#region Initialize ordinal for KostenID

			// The dictionary is created only after the cleanup entry is registered. GetOrdinal
			// throws if a column name is missing from the reader, which leaves the dictionary
			// partly filled.
			CFieldIdxDict = new Dictionary<string, int>();
			IdxKostenID = reader.GetOrdinal(CFieldKostenID);
			CFieldIdxDict.Add(CFieldKostenID, IdxKostenID);
			#endregion
		
			#region Initialize ordinal for VDAutoTypID

			IdxVDAutoTypID = reader.GetOrdinal(CFieldVDAutoTypID);
			CFieldIdxDict.Add(CFieldVDAutoTypID, IdxVDAutoTypID);
			#endregion
		
			#region Initialize ordinal for DokumentID

			IdxDokumentID = reader.GetOrdinal(CFieldDokumentID);
			CFieldIdxDict.Add(CFieldDokumentID, IdxDokumentID);
			#endregion
		
			#region Initialize ordinal for Datum

			IdxDatum = reader.GetOrdinal(CFieldDatum);
			CFieldIdxDict.Add(CFieldDatum, IdxDatum);
			#endregion
		
			#region Initialize ordinal for Kilometerstand

			IdxKilometerstand = reader.GetOrdinal(CFieldKilometerstand);
			CFieldIdxDict.Add(CFieldKilometerstand, IdxKilometerstand);
			#endregion
		
			#region Initialize ordinal for Fuellmenge

			IdxFuellmenge = reader.GetOrdinal(CFieldFuellmenge);
			CFieldIdxDict.Add(CFieldFuellmenge, IdxFuellmenge);
			#endregion
		
			#region Initialize ordinal for Kategorie

			IdxKategorie = reader.GetOrdinal(CFieldKategorie);
			CFieldIdxDict.Add(CFieldKategorie, IdxKategorie);
			#endregion
		
			#region Initialize ordinal for Bezeichnung

			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
			CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
			#endregion
		
			#region Initialize ordinal for Betrag

			IdxBetrag = reader.GetOrdinal(CFieldBetrag);
			CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
			#endregion
		
			#region Initialize ordinal for Details

			IdxDetails = reader.GetOrdinal(CFieldDetails);
			CFieldIdxDict.Add(CFieldDetails, IdxDetails);
			#endregion
		
			#region Initialize ordinal for Tankkilometer

			IdxTankkilometer = reader.GetOrdinal(CFieldTankkilometer);
			CFieldIdxDict.Add(CFieldTankkilometer, IdxTankkilometer);
			#endregion
		
			#region Initialize ordinal for Preis

			IdxPreis = reader.GetOrdinal(CFieldPreis);
			CFieldIdxDict.Add(CFieldPreis, IdxPreis);
			#endregion
		
			#region Initialize ordinal for LiterPro100

			IdxLiterPro100 = reader.GetOrdinal(CFieldLiterPro100);
			CFieldIdxDict.Add(CFieldLiterPro100, IdxLiterPro100);
			#endregion
		
			#region Initialize ordinal for PreisKm

			IdxPreisKm = reader.GetOrdinal(CFieldPreisKm);
			CFieldIdxDict.Add(CFieldPreisKm, IdxPreisKm);
			#endregion
		
			#region Initialize ordinal for Vollgetankt

			IdxVollgetankt = reader.GetOrdinal(CFieldVollgetankt);
			CFieldIdxDict.Add(CFieldVollgetankt, IdxVollgetankt);
			#endregion
		
			#region Initialize ordinal for BuchungID

			IdxBuchungID = reader.GetOrdinal(CFieldBuchungID);
			CFieldIdxDict.Add(CFieldBuchungID, IdxBuchungID);
			#endregion
		
			#region Initialize ordinal for Ort

			IdxOrt = reader.GetOrdinal(CFieldOrt);
			CFieldIdxDict.Add(CFieldOrt, IdxOrt);
			#endregion
		
			#region Initialize ordinal for Kraftstoffart

			IdxKraftstoffart = reader.GetOrdinal(CFieldKraftstoffart);
			CFieldIdxDict.Add(CFieldKraftstoffart, IdxKraftstoffart);
			#endregion
		
			#region Initialize ordinal for AdresseID

			IdxAdresseID = reader.GetOrdinal(CFieldAdresseID);
			CFieldIdxDict.Add(CFieldAdresseID, IdxAdresseID);
			#endregion
		
			#region Initialize ordinal for SSMA_TimeStamp

			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
			#endregion
		
	#endregion
		}

		#endregion
		#region Load data from document

		/// <summary>
		/// Loads the POCO's data from the passed DbDataReader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			// Builds the static ordinal cache on first use, so callers need not call
			// InitFieldIdxDict first.
			if (CFieldIdxDict == null)
				InitFieldIdxDict(reader);

			var dataReader = new PocoDataReader(reader);

			#region Set fields of CarMaKostenerfassungSchema
			
			// Values are written straight into the fields, so loading raises no change
			// notifications and applies neither the date clamp nor the string length checks.
			dataReader.SetValue(ref _kostenID, IdxKostenID);
			dataReader.SetValue(ref _vDAutoTypID, IdxVDAutoTypID);
			dataReader.SetValue(ref _dokumentID, IdxDokumentID);
			dataReader.SetValue(ref _datum, IdxDatum);
			dataReader.SetValue(ref _kilometerstand, IdxKilometerstand);
			dataReader.SetValue(ref _fuellmenge, IdxFuellmenge);
			dataReader.SetValue(ref _kategorie, IdxKategorie);
			dataReader.SetValue(ref _bezeichnung, IdxBezeichnung);
			dataReader.SetValue(ref _betrag, IdxBetrag);
			dataReader.SetValue(ref _details, IdxDetails);
			dataReader.SetValue(ref _tankkilometer, IdxTankkilometer);
			dataReader.SetValue(ref _preis, IdxPreis);
			dataReader.SetValue(ref _literPro100, IdxLiterPro100);
			dataReader.SetValue(ref _preisKm, IdxPreisKm);
			dataReader.SetValue(ref _vollgetankt, IdxVollgetankt);
			dataReader.SetValue(ref _buchungID, IdxBuchungID);
			dataReader.SetValue(ref _ort, IdxOrt);
			dataReader.SetValue(ref _kraftstoffart, IdxKraftstoffart);
			dataReader.SetValue(ref _adresseID, IdxAdresseID);
			dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		
			#endregion
		}

		#endregion

        #region AdresseReference

        private bool lockAdresse;
        private Adresse _adresse;

        /// <summary>
        /// Gets or sets the value of the <see cref="Adresse"/> referencing entity.
        /// </summary>
        public virtual Adresse Adresse
        {
			get
			{
				// While the setter runs, the lock keeps this getter from reloading and overwriting
				// the value being assigned. Without a UnitOfWork the getter only returns what is
				// cached, such as a value set through PreloadAdresse.
				if (!lockAdresse && UnitOfWork != null)
				{
					// Loads again whenever the cache is empty or belongs to another id. This is
					// how a changed AdresseID takes effect on the next read.
					if (_adresse == null || _adresse.AdresseID != AdresseID)
					{
						if (!AdresseID.HasValue)
						{
							_adresse = null;
							return _adresse;
						}
						var id = AdresseID.GetValueOrDefault();
						{
							_adresse =  GetRepository<Adresse>().GetById(id);
						}
					}
				}
				return _adresse;
			}
			set
			{
				// Reading the old value through the getter may load it from the repository. That
				// is needed so FixupAdresse can remove this entry from the old address's set.
				var previousValue = Adresse;
                if (previousValue != value)
				{
					lockAdresse = true;
					try
					{
						// The edit is recorded with an empty field name because the reference
						// itself is no column; the column change is tracked when FixupAdresse sets
						// AdresseID.
						BeginEdit<CarMaKostenerfassung>("");

						_adresse = value;
						FixupAdresse(previousValue);
						OnPropertyChanged(null, "Adresse");
					}
					finally
					{
						lockAdresse = false;
					}
				}
			}
        }

        /// <summary>
        /// Gets or sets the <see cref="Adresse"/> reference directly
        /// </summary>
        public Adresse PreloadAdresse
        {
			// Reads and writes the cache without change tracking, without the set fixup and
			// without touching AdresseID. The caller must keep the id in step.
			get { return _adresse; }
			set
			{
				// Ignore dirty state.
				_adresse = value;
			}
        }
        #endregion

        #region BuchungReference

        private bool lockBuchung;
        private Buchung _buchung;

        /// <summary>
        /// Gets or sets the value of the <see cref="Buchung"/> referencing entity.
        /// </summary>
        public virtual Buchung Buchung
        {
			get
			{
				// Same lazy loading as Adresse, keyed on BuchungID.
				if (!lockBuchung && UnitOfWork != null)
				{
					if (_buchung == null || _buchung.BuchungID != BuchungID)
					{
						if (!BuchungID.HasValue)
						{
							_buchung = null;
							return _buchung;
						}
						var id = BuchungID.GetValueOrDefault();
						{
							_buchung =  GetRepository<Buchung>().GetById(id);
						}
					}
				}
				return _buchung;
			}
			set
			{
				// May load the old Buchung so FixupBuchung can remove this entry from its set.
				var previousValue = Buchung;
                if (previousValue != value)
				{
					lockBuchung = true;
					try
					{
						BeginEdit<CarMaKostenerfassung>("");

						_buchung = value;
						FixupBuchung(previousValue);
						OnPropertyChanged(null, "Buchung");
					}
					finally
					{
						lockBuchung = false;
					}
				}
			}
        }

        /// <summary>
        /// Gets or sets the <see cref="Buchung"/> reference directly
        /// </summary>
        public Buchung PreloadBuchung
        {
			// Bypasses change tracking and the set fixup; BuchungID is not updated.
			get { return _buchung; }
			set
			{
				// Ignore dirty state.
				_buchung = value;
			}
        }
        #endregion

        #region VDAutoTypReference

        private bool lockVDAutoTyp;
        private VDAutoTyp _vDAutoTyp;

        /// <summary>
        /// Gets or sets the value of the <see cref="VDAutoTyp"/> referencing entity.
        /// </summary>
        public virtual VDAutoTyp VDAutoTyp
        {
			get
			{
				// Same lazy loading as Adresse, keyed on VDAutoTypID.
				if (!lockVDAutoTyp && UnitOfWork != null)
				{
					if (_vDAutoTyp == null || _vDAutoTyp.VDAutoTypID != VDAutoTypID)
					{
						if (!VDAutoTypID.HasValue)
						{
							_vDAutoTyp = null;
							return _vDAutoTyp;
						}
						var id = VDAutoTypID.GetValueOrDefault();
						{
							_vDAutoTyp =  GetRepository<VDAutoTyp>().GetById(id);
						}
					}
				}
				return _vDAutoTyp;
			}
			set
			{
				// May load the old VDAutoTyp so FixupVDAutoTyp can remove this entry from its
				// collection.
				var previousValue = VDAutoTyp;
                if (previousValue != value)
				{
					lockVDAutoTyp = true;
					try
					{
						BeginEdit<CarMaKostenerfassung>("");

						_vDAutoTyp = value;
						FixupVDAutoTyp(previousValue);
						OnPropertyChanged(null, "VDAutoTyp");
					}
					finally
					{
						lockVDAutoTyp = false;
					}
				}
			}
        }

        /// <summary>
        /// Gets or sets the <see cref="VDAutoTyp"/> reference directly
        /// </summary>
        public VDAutoTyp PreloadVDAutoTyp
        {
			// Bypasses change tracking and the set fixup; VDAutoTypID is not updated.
			get { return _vDAutoTyp; }
			set
			{
				// Ignore dirty state.
				_vDAutoTyp = value;
			}
        }
        #endregion

        #region Fixup Code

        /// <summary>
        /// True only while an id setter runs. It tells the Fixup methods that the id was set on
        /// purpose and must not be cleared.
        /// </summary>
        private bool _settingFK;

        protected void FixupAdresse(Adresse previousValue)
        {
            // The old set is touched only if it already exists, so removing never creates a set
            // just to remove from it.
            if (previousValue != null && previousValue.CarMaKostenerfassungSetNotNull)
               previousValue.CarMaKostenerfassungSet.Remove(this);

            // After a new address is linked, this entry joins its set and the id is copied. The id
            // setter then keeps the reference because the ids match. Clearing the reference also
            // clears the id, unless the call came from the AdresseID setter.
            if (Adresse != null)
            {
                Adresse.CarMaKostenerfassungSet.Add(this);
				if (AdresseID != Adresse.AdresseID)
					AdresseID = Adresse.AdresseID;
            }
            else if(!_settingFK)
				AdresseID = null;
        }

        protected void FixupBuchung(Buchung previousValue)
        {
            // The old set is touched only if it already exists.
            if (previousValue != null && previousValue.CarMaKostenerfassungSetNotNull)
               previousValue.CarMaKostenerfassungSet.Remove(this);

            // Links the new Buchung and copies its id; clearing the reference clears BuchungID,
            // unless the call came from the BuchungID setter.
            if (Buchung != null)
            {
                Buchung.CarMaKostenerfassungSet.Add(this);
				if (BuchungID != Buchung.BuchungID)
					BuchungID = Buchung.BuchungID;
            }
            else if(!_settingFK)
				BuchungID = null;
        }

        protected void FixupVDAutoTyp(VDAutoTyp previousValue)
        {
            // The old collection is touched only if it already exists.
            if (previousValue != null && previousValue.CarMaKostenerfassungsNotNull)
               previousValue.CarMaKostenerfassungs.Remove(this);

            // Links the new VDAutoTyp and copies its id; clearing the reference clears
            // VDAutoTypID, unless the call came from the VDAutoTypID setter.
            if (VDAutoTyp != null)
            {
                VDAutoTyp.CarMaKostenerfassungs.Add(this);
				if (VDAutoTypID != VDAutoTyp.VDAutoTypID)
					VDAutoTypID = VDAutoTyp.VDAutoTypID;
            }
            else if(!_settingFK)
				VDAutoTypID = null;
        }

        #endregion
        #region Add to repository (and to unit of work)

        /// <summary>
        /// Adds the current entity to repository.
        /// </summary>
        public override void AddToRepository()
        {
            // Without a UnitOfWork, or when no repository is returned, the call does nothing.
            if (UnitOfWork != null)
            {
                var rep = GetRepository<CarMaKostenerfassung>();
                if (rep != null)
                    rep.Add(this);
            }
		}
		#endregion
		#region Nav property cleanup

		/// <summary>
		/// Updates the navigation properties on delete of the specified POCO.
		/// </summary>
		/// <remarks>Never call this method directly - It is only intended for the internal framwork processes.</remarks>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
			
			// Going through the reference setters removes this entry from each related set and
			// sets the id columns to null.
			Adresse = null;
			Buchung = null;
			VDAutoTyp = null;
        }

        #endregion

        #region Get linked entities (foreign key cascade type: CASCADE)

        /// <summary>
        /// Gets the linked entities for which a cascaded update is required, because they have a unique constraint (IsUnique == true).
        /// </summary>
        /// <returns>An enumeration of all linked entities (never null).</returns>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // The list is never null. For other link types, or when all ids are null, it stays
            // empty.
            List<ILinkedEntity> linkedEntities = new List<ILinkedEntity>();

            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                #region Linked entity 'Adresse'.
                // Reading Adresse here may load the entity from its repository. Id still carries
                // the id even if nothing is found for it.
                if (AdresseID.HasValue == true)
                    linkedEntities.Add(new LinkedEntity { Entity = Adresse, IsSet = false, Name = "Adresse", Id = AdresseID, IdName = CarMaKostenerfassung.CFieldAdresseID });
                #endregion

                #region Linked entity 'Buchung'.
                if (BuchungID.HasValue == true)
                    linkedEntities.Add(new LinkedEntity { Entity = Buchung, IsSet = false, Name = "Buchung", Id = BuchungID, IdName = CarMaKostenerfassung.CFieldBuchungID });
                #endregion

                #region Linked entity 'VDAutoTyp'.
                if (VDAutoTypID.HasValue == true)
                    linkedEntities.Add(new LinkedEntity { Entity = VDAutoTyp, IsSet = false, Name = "VDAutoTyp", Id = VDAutoTypID, IdName = CarMaKostenerfassung.CFieldVDAutoTypID });
                #endregion

            }
            return linkedEntities;
        }

        #endregion

    }
}

// @formatter:on
