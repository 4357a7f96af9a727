using System;
using System.Linq.Expressions;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial class Konto : KontoBase, IPrognoseKonto, IPocoWithDocument, IBankAccount, IKontoPlain
	{
		#region Basic custom properties

		/// <summary>
		/// Every setter in this region follows one order. BeginEdit runs before the field is
		/// written, so the edit is opened while the old value is still in place. OnPropertyChanged
		/// runs after the write, so listeners read the new value. Assigning an equal value does
		/// nothing: no edit is opened and no change is reported.
		/// </summary>
		public virtual Nullable<decimal> Eroeffnungssaldo
		{
			get
			{
				return _eroeffnungssaldo;
			}
			set
			{
				// Nullable comparison treats null and 0 as different values, so clearing a balance
				// to null, or setting it from null to 0, opens an edit and reports a change.
				// Assigning null over null is skipped.
				if (_eroeffnungssaldo != value)
				{
					BeginEdit<Konto>(CFieldEroeffnungssaldo);
					_eroeffnungssaldo = value;
					OnPropertyChanged(null, CFieldEroeffnungssaldo);
				}
			}
		}

		public virtual Nullable<decimal> Kontostand
		{
			get
			{
				return _kontostand;
			}
			set
			{
				if (_kontostand != value)
				{
					BeginEdit<Konto>(CFieldKontostand);
					_kontostand = value;
					OnPropertyChanged(null, CFieldKontostand);
				}
			}
		}

		public virtual Nullable<int> OnlineZugang
		{
			get
			{
				return _onlineZugang;
			}
			set
			{
				if (_onlineZugang != value)
				{
					BeginEdit<Konto>(CFieldOnlineZugang);
					_onlineZugang = value;
					OnPropertyChanged(null, CFieldOnlineZugang);
				}
			}
		}

		public virtual Nullable<int> OnlineZeitraum
		{
			get
			{
				return _onlineZeitraum;
			}
			set
			{
				if (_onlineZeitraum != value)
				{
					BeginEdit<Konto>(CFieldOnlineZeitraum);
					_onlineZeitraum = value;
					OnPropertyChanged(null, CFieldOnlineZeitraum);
				}
			}
		}

		public virtual int AbgleichArt
		{
			get
			{
				return _abgleichArt;
			}
			set
			{
				if (_abgleichArt != value)
				{
					BeginEdit<Konto>(CFieldAbgleichArt);
					_abgleichArt = value;
					OnPropertyChanged(null, CFieldAbgleichArt);
				}
			}
		}

		public virtual int AbgleichGenauigkeit
		{
			get
			{
				return _abgleichGenauigkeit;
			}
			set
			{
				if (_abgleichGenauigkeit != value)
				{
					BeginEdit<Konto>(CFieldAbgleichGenauigkeit);
					_abgleichGenauigkeit = value;
					OnPropertyChanged(null, CFieldAbgleichGenauigkeit);
				}
			}
		}

		public virtual Nullable<DateTime> SaldoVom
		{
			get
			{
				return _saldoVom;
			}
			set
			{
				// A stored value of DateTime(0), the zero-tick date, never counts as unchanged.
				// Any assignment over it opens an edit and goes through the clamp below, even when
				// the same value is assigned again. A null field does not match DateTime(0), so
				// null is skipped as usual when it is assigned again.
				if (_saldoVom == new DateTime(0) || _saldoVom != value)
				{
					BeginEdit<Konto>(CFieldSaldoVom);
					
					// check value constraints
					if (value != null)
					{
						// Out-of-range dates are replaced, not rejected. A date before MinPocoDate
						// is stored as MinPocoDate and a date after MaxPocoDate as MaxPocoDate.
						// The reported change then carries the clamped value, not the one the
						// caller passed.
						if (value < MinPocoDate)
							value = MinPocoDate;
						else if (value > MaxPocoDate)
							value = MaxPocoDate;
					}
					
					_saldoVom = value;
					OnPropertyChanged(null, CFieldSaldoVom);
				}
			}
		}

		public virtual Nullable<DateTime> LUAbfrage
		{
			get
			{
				return _lUAbfrage;
			}
			set
			{
				// Same zero-tick rule as SaldoVom: a stored DateTime(0) always lets the assignment
				// through, so the clamp is applied.
				if (_lUAbfrage == new DateTime(0) || _lUAbfrage != value)
				{
					BeginEdit<Konto>(CFieldLUAbfrage);
					
					// check value constraints
					if (value != null)
					{
						if (value < MinPocoDate)
							value = MinPocoDate;
						else if (value > MaxPocoDate)
							value = MaxPocoDate;
					}
					
					_lUAbfrage = value;
					OnPropertyChanged(null, CFieldLUAbfrage);
				}
			}
		}

		public virtual Nullable<decimal> Bankkontostand
		{
			get
			{
				return _bankkontostand;
			}
			set
			{
				if (_bankkontostand != value)
				{
					BeginEdit<Konto>(CFieldBankkontostand);
					_bankkontostand = value;
					OnPropertyChanged(null, CFieldBankkontostand);
				}
			}
		}

		/// <summary>
		/// Foreign Key property for GegenkontoID.
		/// This property performs additional control via FK assignment. This must be taken in
		/// account in derived classes that overwrite this property, otherwise there might
		/// occur unexpected behavior.
		/// </summary>
		/// <value>Der Fremdschl체ssel ist ein Integer.</value>
		public virtual Nullable<int> GegenkontoID
		{
			get
			{
				return _gegenkontoID;
			}
			set
			{
				try
				{
					// The flag is raised before anything else and lowered in finally. It therefore
					// stays set while the navigation property is cleared below, and is reset even
					// if BeginEdit or that clearing throws. It is raised even when the value is
					// unchanged.
					_settingFK = true;
					if (_gegenkontoID != value)
					{
					  BeginEdit<Konto>(CFieldGegenkontoID);
					  // If the loaded GegenKonto has a KontoID other than the new key, the
					  // navigation property is cleared first. This keeps the object reference and
					  // the key from pointing at different accounts. When the IDs already match,
					  // the reference is kept.
					  if (this.GegenKonto != null && GegenKonto.KontoID != value)
						GegenKonto = null;
						
						// The key is written only after the mismatched reference is dropped, so
						// the reported change never shows a key next to a stale GegenKonto.
						_gegenkontoID = value;
						OnPropertyChanged(null, CFieldGegenkontoID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		/// <summary>
		/// Foreign Key property for ZinskategorieID.
		/// This property performs additional control via FK assignment. This must be taken in
		/// account in derived classes that overwrite this property, otherwise there might
		/// occur unexpected behavior.
		/// </summary>
		/// <value>Der Fremdschl체ssel ist ein Integer.</value>
		public virtual Nullable<int> ZinskategorieID
		{
			get
			{
				return _zinskategorieID;
			}
			set
			{
				try
				{
					// Same pattern as GegenkontoID: the flag covers the whole setter and is always
					// reset in finally.
					_settingFK = true;
					if (_zinskategorieID != value)
					{
					  BeginEdit<Konto>(CFieldZinskategorieID);
					  // A loaded ZinsKategorie whose KategorieID differs from the new key is
					  // cleared, so the category and the key stay consistent. Setting the key to
					  // null also clears any loaded category, because a non-null ID never equals
					  // null.
					  if (this.ZinsKategorie != null && ZinsKategorie.KategorieID != value)
						ZinsKategorie = null;
						
						_zinskategorieID = value;
						OnPropertyChanged(null, CFieldZinskategorieID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		public virtual Nullable<decimal> Dispolimit
		{
			get
			{
				return _dispolimit;
			}
			set
			{
				if (_dispolimit != value)
				{
					BeginEdit<Konto>(CFieldDispolimit);
					_dispolimit = value;
					OnPropertyChanged(null, CFieldDispolimit);
				}
			}
		}

		public virtual Nullable<decimal> Dispozins
		{
			get
			{
				return _dispozins;
			}
			set
			{
				if (_dispozins != value)
				{
					BeginEdit<Konto>(CFieldDispozins);
					_dispozins = value;
					OnPropertyChanged(null, CFieldDispozins);
				}
			}
		}

		public virtual Nullable<decimal> HabenZins
		{
			get
			{
				return _habenZins;
			}
			set
			{
				if (_habenZins != value)
				{
					BeginEdit<Konto>(CFieldHabenZins);
					_habenZins = value;
					OnPropertyChanged(null, CFieldHabenZins);
				}
			}
		}

		public virtual Nullable<decimal> SollZins
		{
			get
			{
				return _sollZins;
			}
			set
			{
				if (_sollZins != value)
				{
					BeginEdit<Konto>(CFieldSollZins);
					_sollZins = value;
					OnPropertyChanged(null, CFieldSollZins);
				}
			}
		}

		public virtual Nullable<decimal> Kontofuehrungsgebuehr
		{
			get
			{
				return _kontofuehrungsgebuehr;
			}
			set
			{
				if (_kontofuehrungsgebuehr != value)
				{
					BeginEdit<Konto>(CFieldKontofuehrungsgebuehr);
					_kontofuehrungsgebuehr = value;
					OnPropertyChanged(null, CFieldKontofuehrungsgebuehr);
				}
			}
		}

		public virtual Nullable<decimal> MwstVorgabe
		{
			get
			{
				return _mwstVorgabe;
			}
			set
			{
				if (_mwstVorgabe != value)
				{
					BeginEdit<Konto>(CFieldMwstVorgabe);
					_mwstVorgabe = value;
					OnPropertyChanged(null, CFieldMwstVorgabe);
				}
			}
		}

		public virtual Nullable<decimal> Freistellungssumme
		{
			get
			{
				return _freistellungssumme;
			}
			set
			{
				if (_freistellungssumme != value)
				{
					BeginEdit<Konto>(CFieldFreistellungssumme);
					_freistellungssumme = value;
					OnPropertyChanged(null, CFieldFreistellungssumme);
				}
			}
		}

		/// <summary>
		///  Property for Kontobeschreibung.
		/// </summary>
		/// <value>In diesem Feld steht eine Beschreibung des Kontos. Sie kann beliebig ge채ndert werden. Bedingt durch diese doppelte Darstellung kann der Text aber nicht mehr mit Leerzeichen formatiert werden. Auch kann er brechen und muss dann anderswo neu umgebrochen werden.</value>
		public virtual string Kontobeschreibung
		{
			get
			{
				return _kontobeschreibung;
			}
			set
			{
				if (_kontobeschreibung != value)
				{
					BeginEdit<Konto>(CFieldKontobeschreibung);
					// The length check may shorten value through ref, so the stored text can be
					// shorter than the one assigned. The equality test above compares the
					// untrimmed text. Assigning the same over-long string again therefore opens an
					// edit again.
					CheckStringLength(KontobeschreibungMaxLength, ref value, CFieldKontobeschreibung);
					_kontobeschreibung = value;
					OnPropertyChanged(null, CFieldKontobeschreibung);
				}
			}
		}

		/// <summary>
		/// Returns the maximum string length in characters.
		/// </summary>
		/// <value>255</value>
		public int KontobeschreibungMaxLength { get { return 255; } }

		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetKontobeschreibungSafe(string newContent)
		{
			// With the single-argument overload, an over-long text is never refused. It is cut to
			// length, and true is returned to signal that.
			return SetKontobeschreibungSafe(newContent, false);
		}
		
		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <param name="exceptOnCut">If true, a <see cref="StringPropertyToLongException">
		/// StringPropertyToLongException</see> is thrown in the case that the specified
		/// string has to be cut.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetKontobeschreibungSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// The text is cut to at most 255 characters before it is assigned. A 300-character
			// description is stored as its first 255 characters, and the method returns true.
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, KontobeschreibungMaxLength, out cut);
			
			// The exception is thrown before the property is touched, so a rejected text leaves
			// the stored description and the edit state unchanged.
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = nameof(Kontobeschreibung),
					MaxLength = KontobeschreibungMaxLength
				};
			}
			
			// The assignment goes through the property setter, so it opens the edit and reports
			// the change like any direct assignment. The setter's own length check then finds
			// nothing left to cut.
			Kontobeschreibung = result;
			return cut;
		}

		public virtual Nullable<int> Verrechnungstyp
		{
			get
			{
				return _verrechnungstyp;
			}
			set
			{
				if (_verrechnungstyp != value)
				{
					BeginEdit<Konto>(CFieldVerrechnungstyp);
					_verrechnungstyp = value;
					OnPropertyChanged(null, CFieldVerrechnungstyp);
				}
			}
		}

		public virtual Nullable<int> MinMaxStatus
		{
			get
			{
				return _minMaxStatus;
			}
			set
			{
				if (_minMaxStatus != value)
				{
					BeginEdit<Konto>(CFieldMinMaxStatus);
					_minMaxStatus = value;
					OnPropertyChanged(null, CFieldMinMaxStatus);
				}
			}
		}

		public virtual Nullable<decimal> Max
		{
			get
			{
				return _max;
			}
			set
			{
				if (_max != value)
				{
					BeginEdit<Konto>(CFieldMax);
					_max = value;
					OnPropertyChanged(null, CFieldMax);
				}
			}
		}

		public virtual Nullable<decimal> Min
		{
			get
			{
				return _min;
			}
			set
			{
				if (_min != value)
				{
					BeginEdit<Konto>(CFieldMin);
					_min = value;
					OnPropertyChanged(null, CFieldMin);
				}
			}
		}

		public virtual Nullable<DateTime> Vertragsabschluss
		{
			get
			{
				return _vertragsabschluss;
			}
			set
			{
				// Same zero-tick rule and clamp as SaldoVom apply to the contract date.
				if (_vertragsabschluss == new DateTime(0) || _vertragsabschluss != value)
				{
					BeginEdit<Konto>(CFieldVertragsabschluss);
					
					// check value constraints
					if (value != null)
					{
						if (value < MinPocoDate)
							value = MinPocoDate;
						else if (value > MaxPocoDate)
							value = MaxPocoDate;
					}
					
					_vertragsabschluss = value;
					OnPropertyChanged(null, CFieldVertragsabschluss);
				}
			}
		}

		public virtual Nullable<int> Laufzeit
		{
			get
			{
				return _laufzeit;
			}
			set
			{
				if (_laufzeit != value)
				{
					BeginEdit<Konto>(CFieldLaufzeit);
					_laufzeit = value;
					OnPropertyChanged(null, CFieldLaufzeit);
				}
			}
		}

		public virtual Nullable<int> Laufzeittyp
		{
			get
			{
				return _laufzeittyp;
			}
			set
			{
				if (_laufzeittyp != value)
				{
					BeginEdit<Konto>(CFieldLaufzeittyp);
					_laufzeittyp = value;
					OnPropertyChanged(null, CFieldLaufzeittyp);
				}
			}
		}

		public virtual Nullable<int> Zahlungshaeufigkeit
		{
			get
			{
				return _zahlungshaeufigkeit;
			}
			set
			{
				if (_zahlungshaeufigkeit != value)
				{
					BeginEdit<Konto>(CFieldZahlungshaeufigkeit);
					_zahlungshaeufigkeit = value;
					OnPropertyChanged(null, CFieldZahlungshaeufigkeit);
				}
			}
		}

		/// <summary>
		///  Property for KKHerausgeber.
		/// </summary>
		/// <value>Bei einer Kreditkarte ist dort der Herausgeber eingetragen. Beispiele dort eingetragener Daten: Plus, Viacard, Cartebleue, GA-KK, American Express.</value>
		public virtual string KKHerausgeber
		{
			get
			{
				return _kKHerausgeber;
			}
			set
			{
				if (_kKHerausgeber != value)
				{
					BeginEdit<Konto>(CFieldKKHerausgeber);
					// The limit is 50 characters. Longer issuer names are shortened by the length
					// check before they are stored.
					CheckStringLength(KKHerausgeberMaxLength, ref value, CFieldKKHerausgeber);
					_kKHerausgeber = value;
					OnPropertyChanged(null, CFieldKKHerausgeber);
				}
			}
		}

		/// <summary>
		/// Returns the maximum string length in characters.
		/// </summary>
		/// <value>50</value>
		public int KKHerausgeberMaxLength { get { return 50; } }

		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetKKHerausgeberSafe(string newContent)
		{
			return SetKKHerausgeberSafe(newContent, false);
		}
		
		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <param name="exceptOnCut">If true, a <see cref="StringPropertyToLongException">
		/// StringPropertyToLongException</see> is thrown in the case that the specified
		/// string has to be cut.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetKKHerausgeberSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// The text is cut to 50 characters. For example, 60 characters become 50 and the
			// method returns true.
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, KKHerausgeberMaxLength, out cut);
			
			// Thrown before any assignment, so the stored issuer stays as it was.
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = nameof(KKHerausgeber),
					MaxLength = KKHerausgeberMaxLength
				};
			}
			
			// Assigned through the setter, so the edit and change notification are raised as for a
			// direct assignment.
			KKHerausgeber = result;
			return cut;
		}

		/// <summary>
		///  Property for Validbis.
		/// </summary>
		/// <value>Bei Kreditkarten ist hier das Verfallsdatum eingetragen.</value>
		public virtual string Validbis
		{
			get
			{
				return _validbis;
			}
			set
			{
				if (_validbis != value)
				{
					BeginEdit<Konto>(CFieldValidbis);
					// The limit is only 10 characters. The expiry text is kept short, and longer
					// input is shortened before it is stored.
					CheckStringLength(ValidbisMaxLength, ref value, CFieldValidbis);
					_validbis = value;
					OnPropertyChanged(null, CFieldValidbis);
				}
			}
		}

		/// <summary>
		/// Returns the maximum string length in characters.
		/// </summary>
		/// <value>10</value>
		public int ValidbisMaxLength { get { return 10; } }

		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetValidbisSafe(string newContent)
		{
			return SetValidbisSafe(newContent, false);
		}
		
		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <param name="exceptOnCut">If true, a <see cref="StringPropertyToLongException">
		/// StringPropertyToLongException</see> is thrown in the case that the specified
		/// string has to be cut.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetValidbisSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// The text is cut to 10 characters. For example, a 12-character input keeps its first
			// 10 characters and the method returns true.
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, ValidbisMaxLength, out cut);
			
			// Thrown before any assignment, so the stored expiry text stays as it was.
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException()
				{
					PropertyName = nameof(Validbis),
					MaxLength = ValidbisMaxLength
				};
			}
			
			// Assigned through the setter, so the edit and change notification are raised as for a
			// direct assignment.
			Validbis = result;
			return cut;
		}

		/// <summary>
		///  Property for Notrufnummer.
		/// </summary>
		/// <value>Bei Kreditkarten kann hier die Notrufnummer eingetragen werden.</value>
		public virtual string Notrufnummer
		{
			get
			{
				return _notrufnummer;
			}
			set
			{
				if (_notrufnummer != value)
				{
					BeginEdit<Konto>(CFieldNotrufnummer);
					// The limit is 50 characters. A longer number is shortened before it is
					// stored.
					CheckStringLength(NotrufnummerMaxLength, ref value, CFieldNotrufnummer);
					_notrufnummer = value;
					OnPropertyChanged(null, CFieldNotrufnummer);
				}
			}
		}

		/// <summary>
		/// Returns the maximum string length in characters.
		/// </summary>
		/// <value>50</value>
		public int NotrufnummerMaxLength { get { return 50; } }

		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetNotrufnummerSafe(string newContent)
		{
			return SetNotrufnummerSafe(newContent, false);
		}
		
		/// <summary>
		/// Tries to set the string properly by cutting it.
		/// </summary>
		/// <param name="newContent">The content to try set.</param>
		/// <param name="exceptOnCut">If true, a <see cref="StringPropertyToLongException">
		/// StringPropertyToLongException</see> is thrown in the case that the specified
		/// string has to be cut.</param>
		/// <returns>True if the property was cut to length.</returns>
		/// <exception cref="StringPropertyToLongException">Thrown when exceptOnCut is
		/// true and the content exceedes the maximum length.</exception>
		public bool SetNotrufnummerSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// The text is cut to 50 characters. Input of 50 characters or fewer is kept whole, and
			// the method returns false.
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, NotrufnummerMaxLength, out cut);
			
			if (cut && exceptOnCut)
			{
				// Thrown before any assignment, so the stored number stays as it was.
				throw new StringPropertyToLongException()
				{
					PropertyName = nameof(Notrufnummer),
					MaxLength = NotrufnummerMaxLength
				};
			}
			
			// Assigned through the setter, so the edit and change notification are raised as for a
			// direct assignment.
			Notrufnummer = result;
			return cut;
		}

		public virtual Nullable<decimal> Jahresgebuehr
		{
			get
			{
				return _jahresgebuehr;
			}
			set
			{
				if (_jahresgebuehr != value)
				{
					BeginEdit<Konto>(CFieldJahresgebuehr);
					_jahresgebuehr = value;
					OnPropertyChanged(null, CFieldJahresgebuehr);
				}
			}
		}

		public virtual Nullable<decimal> AbhebungsgebuehrBetrag
		{
			get
			{
				return _abhebungsgebuehrBetrag;
			}
			set
			{
				if (_abhebungsgebuehrBetrag != value)
				{
					BeginEdit<Konto>(CFieldAbhebungsgebuehrBetrag);
					_abhebungsgebuehrBetrag = value;
					OnPropertyChanged(null, CFieldAbhebungsgebuehrBetrag);
				}
			}
		}

		public virtual Nullable<decimal> AbhebungsgebuehrProzent
		{
			get
			{
				return _abhebungsgebuehrProzent;
			}
			set
			{
				if (_abhebungsgebuehrProzent != value)
				{
					BeginEdit<Konto>(CFieldAbhebungsgebuehrProzent);
					_abhebungsgebuehrProzent = value;
					OnPropertyChanged(null, CFieldAbhebungsgebuehrProzent);
				}
			}
		}

		public virtual Nullable<decimal> Auslandsgebuehr
		{
			get
			{
				return _auslandsgebuehr;
			}
			set
			{
				if (_auslandsgebuehr != value)
				{
					BeginEdit<Konto>(CFieldAuslandsgebuehr);
					_auslandsgebuehr = value;
					OnPropertyChanged(null, CFieldAuslandsgebuehr);
				}
			}
		}

		public virtual Nullable<int> Abrechnungstag
		{
			get
			{
				return _abrechnungstag;
			}
			set
			{
				if (_abrechnungstag != value)
				{
					BeginEdit<Konto>(CFieldAbrechnungstag);
					_abrechnungstag = value;
					OnPropertyChanged(null, CFieldAbrechnungstag);
				}
			}
		}

		public virtual Nullable<decimal> KreditAnlageBetrag
		{
			get
			{
				return _kreditAnlageBetrag;
			}
			set
			{
				if (_kreditAnlageBetrag != value)
				{
					BeginEdit<Konto>(CFieldKreditAnlageBetrag);
					_kreditAnlageBetrag = value;
					OnPropertyChanged(null, CFieldKreditAnlageBetrag);
				}
			}
		}

		public virtual Nullable<int> Disagiotyp
		{
			get
			{
				return _disagiotyp;
			}
			set
			{
				if (_disagiotyp != value)
				{
					BeginEdit<Konto>(CFieldDisagiotyp);
					_disagiotyp = value;
					OnPropertyChanged(null, CFieldDisagiotyp);
				}
			}
		}

		public virtual Nullable<decimal> Disagio
		{
			get
			{
				return _disagio;
			}
			set
			{
				if (_disagio != value)
				{
					BeginEdit<Konto>(CFieldDisagio);
					_disagio = value;
					OnPropertyChanged(null, CFieldDisagio);
				}
			}
		}

		public virtual Nullable<decimal> Laufenderbetrag
		{
			get
			{
				return _laufenderbetrag;
			}
			set
			{
				if (_laufenderbetrag != value)
				{
					BeginEdit<Konto>(CFieldLaufenderbetrag);
					_laufenderbetrag = value;
					OnPropertyChanged(null, CFieldLaufenderbetrag);
				}
			}
		}

		public virtual Nullable<decimal> Teilauszahlungsgebuehr
		{
			get
			{
				return _teilauszahlungsgebuehr;
			}
			set
			{
				if (_teilauszahlungsgebuehr != value)
				{
					BeginEdit<Konto>(CFieldTeilauszahlungsgebuehr);
					_teilauszahlungsgebuehr = value;
					OnPropertyChanged(null, CFieldTeilauszahlungsgebuehr);
				}
			}
		}

		public virtual Nullable<decimal> Restzahlung
		{
			get
			{
				return _restzahlung;
			}
			set
			{
				if (_restzahlung != value)
				{
					BeginEdit<Konto>(CFieldRestzahlung);
					_restzahlung = value;
					OnPropertyChanged(null, CFieldRestzahlung);
				}
			}
		}

		public virtual Nullable<bool> AutoErzeugung
		{
			get
			{
				return _autoErzeugung;
			}
			set
			{
				if (_autoErzeugung != value)
				{
					BeginEdit<Konto>(CFieldAutoErzeugung);
					_autoErzeugung = value;
					OnPropertyChanged(null, CFieldAutoErzeugung);
				}
			}
		}

		public virtual Nullable<int> Verzinsungstyp
		{
			get
			{
				return _verzinsungstyp;
			}
			set
			{
				if (_verzinsungstyp != value)
				{
					BeginEdit<Konto>(CFieldVerzinsungstyp);
					_verzinsungstyp = value;
					OnPropertyChanged(null, CFieldVerzinsungstyp);
				}
			}
		}

		public virtual Nullable<int> Verzinsungam
		{
			get
			{
				return _verzinsungam;
			}
			set
			{
				if (_verzinsungam != value)
				{
					BeginEdit<Konto>(CFieldVerzinsungam);
					_verzinsungam = value;
					OnPropertyChanged(null, CFieldVerzinsungam);
				}
			}
		}

		public virtual Nullable<bool> Hypothek
		{
			get
			{
				return _hypothek;
			}
			set
			{
				if (_hypothek != value)
				{
					BeginEdit<Konto>(CFieldHypothek);
					_hypothek = value;
					OnPropertyChanged(null, CFieldHypothek);
				}
			}
		}

		public virtual Nullable<bool> KreditZinssteuer
		{
			get
			{
				return _kreditZinssteuer;
			}
			set
			{
				if (_kreditZinssteuer != value)
				{
					BeginEdit<Konto>(CFieldKreditZinssteuer);
					_kreditZinssteuer = value;
					OnPropertyChanged(null, CFieldKreditZinssteuer);
				}
			}
		}

		public virtual Nullable<int> Kreditgebuehrtyp
		{
			get
			{
				return _kreditgebuehrtyp;
			}
			set
			{
				if (_kreditgebuehrtyp != value)
				{
					BeginEdit<Konto>(CFieldKreditgebuehrtyp);
					_kreditgebuehrtyp = value;
					OnPropertyChanged(null, CFieldKreditgebuehrtyp);
				}
			}
		}

		public virtual Nullable<decimal> Kreditgebuehr
		{
			get
			{
				return _kreditgebuehr;
			}
			set
			{
				if (_kreditgebuehr != value)
				{
					BeginEdit<Konto>(CFieldKreditgebuehr);
					_kreditgebuehr = value;
					OnPropertyChanged(null, CFieldKreditgebuehr);
				}
			}
		}

		#endregion // Basic custom properties
	}

}
