/*
 * Holds one filter record whose 26 column values sit in private fields and are exposed through
 * change-tracked properties, with enum views and a recipient list built on top of them. A row is
 * read from a DbDataReader by InternalLoadDataFromReader, which first builds the static
 * column-ordinal table once through InitFieldIdxDict and then writes each field directly. Edits go
 * the other way: every column setter compares the new value, calls BeginEdit with the column name,
 * stores the value and raises a change notification. The byte-array column serves as the row
 * version through GetRowVersion and SetRowVersion, and CopyTo duplicates the column fields into
 * another Filter.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Collections;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Utils.Classes;
    #endregion
    

    /// <summary>
    /// The column properties are virtual, while the enum views and status properties are not; those
    /// views read and write only through the column properties, so any override of a column
    /// property also changes their behaviour.
    /// </summary>
    public class Filter : FilterBase, IFilterPlain
    {
        #region Fields

        /// <summary>
        /// Held only in memory: it has no column name, is not read from the reader and is not
        /// copied by CopyTo, so every new instance starts at Tree1.
        /// </summary>
        Base.Enums.CategoryTrees _selectedCategoryTreeType = Base.Enums.CategoryTrees.Tree1;
        Int32 _filterID;
        String _bezeichnung;
        /// <summary>
        /// The limit checked by the Bezeichnung setter through BezeichnungMaxLength and used
        /// directly by SetBezeichnungSafe.
        /// </summary>
        public const Int32 CBezeichnungMaxLength = 150;
        Boolean _isDefault;
        int? _zeitraum;
        DateTime? _zeitraumVon;
        DateTime? _zeitraumBis;
        int? _datumTyp;
        int? _betrag;
        decimal? _betragWert;
        decimal? _betragWertBis;
        int? _betragTyp;
        bool? _betragEinschraenkung;
        String _empfaenger;
        bool? _inklusiveUnbekannt;
        String _kategorien;
        String _steuerkategorien;
        bool? _inklusiveKeine;
        bool? _inklusiveSplitbuchungen;
        bool? _inklusiveUmbuchungen;
        String _standort;
        public const Int32 CStandortMaxLength = 50;
        String _buchungsarten;
        bool? _mehrwertsteuer;
        decimal? _mehrwertsteuerProzent;
        bool? _gelesen;
        bool? _legitimiert;
        /// <summary>
        /// Raw row-version bytes. The array reference itself is stored, and GetRowVersion turns it
        /// into a 64-bit number.
        /// </summary>
        Byte[] _sSMA_TimeStamp;

        #endregion

        #region Field-names

        /// <summary>
        /// These names serve three roles at once: they are the column names looked up with
        /// GetOrdinal, the keys of CFieldIdxDict, and the names passed to BeginEdit and
        /// OnPropertyChanged, so renaming one changes all three.
        /// </summary>
        public const string CFieldFilterID = "FilterID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldIsDefault = "IsDefault";
        public const string CFieldZeitraum = "Zeitraum";
        public const string CFieldZeitraumVon = "ZeitraumVon";
        public const string CFieldZeitraumBis = "ZeitraumBis";
        public const string CFieldDatumTyp = "DatumTyp";
        public const string CFieldBetrag = "Betrag";
        public const string CFieldBetragWert = "BetragWert";
        public const string CFieldBetragWertBis = "BetragWertBis";
        public const string CFieldBetragTyp = "BetragTyp";
        public const string CFieldBetragEinschraenkung = "BetragEinschraenkung";
        public const string CFieldEmpfaenger = "Empfaenger";
        public const string CFieldInklusiveUnbekannt = "InklusiveUnbekannt";
        public const string CFieldKategorien = "Kategorien";
        public const string CFieldSteuerkategorien = "Steuerkategorien";
        public const string CFieldInklusiveKeine = "InklusiveKeine";
        public const string CFieldInklusiveSplitbuchungen = "InklusiveSplitbuchungen";
        public const string CFieldInklusiveUmbuchungen = "InklusiveUmbuchungen";
        public const string CFieldStandort = "Standort";
        public const string CFieldBuchungsarten = "Buchungsarten";
        public const string CFieldMehrwertsteuer = "Mehrwertsteuer";
        public const string CFieldMehrwertsteuerProzent = "MehrwertsteuerProzent";
        public const string CFieldGelesen = "Gelesen";
        public const string CFieldLegitimiert = "Legitimiert";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion

        #region Calculated Fields

        /// <summary>
        /// Enum view over the Betrag column. A null Betrag reads as BetragUnbegrenzt; otherwise the
        /// stored integer is cast directly, so a Betrag of 2 reads as the member with value 2, and
        /// an integer with no matching member is still returned as that number.
        /// </summary>
        public Base.Enums.AmountFilters AmountFilter
        {
            get { return !Betrag.HasValue ? Base.Enums.AmountFilters.BetragUnbegrenzt : (Base.Enums.AmountFilters)Betrag.Value; }
            set
            {
                // Writing goes through the Betrag setter, so BeginEdit and the Betrag notification
                // run first, and then this view's own notification follows. That second
                // notification is raised even when the new value equals the current one.
                Betrag = (Int32?)value;
                OnPropertyChanged("AmountFilter");
            }
        }

        /// <summary>
        /// Same pattern over BetragTyp, with Umsatz as the reading for null.
        /// </summary>
        public Base.Enums.AmountTypes AmountType
        {
            get { return !BetragTyp.HasValue ? Base.Enums.AmountTypes.Umsatz : (Base.Enums.AmountTypes)BetragTyp.Value; }
            set
            {
                BetragTyp = (Int32?)value;
                OnPropertyChanged("AmountType");
            }
        }

        /// <summary>
        /// Same pattern over DatumTyp, with Bewegung as the reading for null.
        /// </summary>
        public Base.Enums.BookingDateTypes BookingDateType
        {
            get { return !DatumTyp.HasValue ? Base.Enums.BookingDateTypes.Bewegung : (Base.Enums.BookingDateTypes)DatumTyp.Value; }
            set
            {
                DatumTyp = (Int32?)value;
                OnPropertyChanged("BookingDateType");
            }
        }

        /// <summary>
        /// A plain in-memory setting with no BeginEdit and no notification, so changing it neither
        /// marks the record as edited nor updates bindings.
        /// </summary>
        public Base.Enums.CategoryTrees SelectedCategoryTreeType
        {
            get { return _selectedCategoryTreeType; }
            set { _selectedCategoryTreeType = value; }
        }

        /// <summary>
        /// The recipient list is derived from the Empfaenger string, not stored. Each read queries
        /// the Adresse repository of the current unit of work, so reads need a UnitOfWork.
        /// </summary>
        public IEnumerable<Adresse> Listeners
        {
            get
            {
                var repository = UnitOfWork.GetRepository<Adresse>();
                // The checked flags are applied from the Empfaenger string first, and then the
                // full address list is returned with those flags.
                Adresse.SetIsCheckedState(repository.AsQueryable(), Empfaenger);
                return repository.GetAll();
            }
            // If every passed address is checked, the string becomes the literal "all". This
            // includes an empty sequence, where All yields true. Otherwise the string is built by
            // Adresse.GetEmpfaengerListe from the unit of work, not from the passed sequence
            // itself.
            set { Empfaenger = value.All(c => c.IsChecked) ? "all" : Adresse.GetEmpfaengerListe(UnitOfWork); }
        }

        /// <summary>
        /// Maps the nullable Gelesen column to three states: null means no filtering, true maps to
        /// Gelesen and false to Nicht_Gelesen.
        /// </summary>
        public Base.Enums.GelesenStatus GelesenStatus
        {
            get
            {
                if (Gelesen == null) return Base.Enums.GelesenStatus.Nicht_Filtern;
                if (Gelesen == true) return Base.Enums.GelesenStatus.Gelesen;
                return Base.Enums.GelesenStatus.Nicht_Gelesen;
            }
            set
            {
                // A value outside the three members leaves Gelesen unchanged. No GelesenStatus
                // notification is raised here; only the Gelesen setter notifies, and only when the
                // value changes.
                if (value == Base.Enums.GelesenStatus.Nicht_Filtern) Gelesen = null;
                else if (value == Base.Enums.GelesenStatus.Gelesen) Gelesen = true;
                else if (value == Base.Enums.GelesenStatus.Nicht_Gelesen) Gelesen = false;
            }
        }

        /// <summary>
        /// Same three-state mapping over the nullable Legitimiert column.
        /// </summary>
        public Base.Enums.LegitimiertStatus LegitimiertStatus
        {
            get
            {
                if (Legitimiert == null) return Base.Enums.LegitimiertStatus.Nicht_Filtern;
                if (Legitimiert == true) return Base.Enums.LegitimiertStatus.Legitimiert;
                return Base.Enums.LegitimiertStatus.Nicht_Legitimiert;
            }
            set
            {
                // As for GelesenStatus, values outside the three members are ignored and only the
                // Legitimiert notification can fire.
                if (value == Base.Enums.LegitimiertStatus.Nicht_Filtern) Legitimiert = null;
                else if (value == Base.Enums.LegitimiertStatus.Legitimiert) Legitimiert = true;
                else if (value == Base.Enums.LegitimiertStatus.Nicht_Legitimiert) Legitimiert = false;
            }
        }

        #endregion
        
        #region Overrides

        public override string ToString()
        {
            // Returns the raw Bezeichnung, so a filter without a name yields null.
            return Bezeichnung;
        }

        public override bool HasId()
        {
            // Reads the field rather than FilterID, so this check never triggers id allocation. A
            // stored record always counts as having an id, and a new one only once a positive id
            // is assigned: new with _filterID 0 gives false, new with 7 gives true.
            return !IsNew || _filterID > 0;
        }

        public override int GetId()
        {
            // Goes through the FilterID getter, so calling this on a new record that has no id yet
            // allocates one.
            return FilterID;
        }

        #endregion

        #region Properties

		/// <summary>
		/// The getter may write. For a new record whose id is 0 or below, it asks GetNextId for a
		/// value and keeps it, so the first read fixes the id, and that write skips BeginEdit and
		/// notifications.
		/// </summary>
		public virtual Int32 FilterID {
			get
			{
				if (_filterID <= 0 && IsNew)
					_filterID = GetNextId(_filterID);
				return _filterID;
			}
            set
            {
				// The setter pattern shared by all column properties: nothing happens when the
				// value is unchanged; otherwise BeginEdit receives the column name before the
				// field changes, and the notification follows after.
				if (_filterID != value)
                {
                    BeginEdit<Filter>(CFieldFilterID);
                    _filterID = value;
					OnPropertyChanged(null, CFieldFilterID);
                }
            }
        }

		public virtual String Bezeichnung {
            get { return _bezeichnung; }
            set
            {
                if(_bezeichnung != value)
                {
                    BeginEdit<Filter>(CFieldBezeichnung);
                    // CheckStringLength receives the value by reference, so it can replace the
                    // value before it is stored; the limit passed is 150.
                    CheckStringLength(BezeichnungMaxLength, ref value, CFieldBezeichnung);
                    _bezeichnung = value;
					OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }
        
        public Int32 BezeichnungMaxLength { get { return CBezeichnungMaxLength; } }

        /// <summary>
        /// The short form never throws on overlong input and only reports whether the text was
        /// shortened.
        /// </summary>
        public bool SetBezeichnungSafe(String newContent)
        {
            return SetBezeichnungSafe(newContent, false);
        }

        public bool SetBezeichnungSafe(String newContent, bool exceptOnCut)
        {
            bool cut;
            // Works on a shortened copy from Utils.CutStringToLength. When the helper reports a
            // cut and exceptOnCut is true, it throws before anything is stored: a 200-character
            // name with exceptOnCut set raises StringPropertyToLongException naming Bezeichnung
            // with MaxLength 150.
            var cutString = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
            if(cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldBezeichnung,
                    MaxLength = CBezeichnungMaxLength
                };
            }
            // The result goes through the Bezeichnung setter, so its length check, BeginEdit and
            // notification still run, and the returned flag tells the caller whether text was
            // lost.
            Bezeichnung = cutString;
            return cut;
        }

		public virtual Boolean IsDefault {
            get { return _isDefault; }
            set
            {
                if(_isDefault != value)
                {
                    BeginEdit<Filter>(CFieldIsDefault);
                    _isDefault = value;
					OnPropertyChanged(null, CFieldIsDefault);
                }
            }
        }

		public virtual Int32? Zeitraum {
            get { return _zeitraum; }
            set
            {
                if(_zeitraum != value)
                {
                    BeginEdit<Filter>(CFieldZeitraum);
                    _zeitraum = value;
					OnPropertyChanged(null, CFieldZeitraum);
                }
            }
        }

		/// <summary>
		/// Dates are clamped, not rejected. A value before MinPocoDate is stored as MinPocoDate,
		/// one after MaxPocoDate is stored as MaxPocoDate, and null stays null.
		/// </summary>
		public virtual DateTime? ZeitraumVon {
            get { return _zeitraumVon; }
            set
            {
                if(_zeitraumVon == DateTime.MinValue || _zeitraumVon != value)
                {
                    BeginEdit<Filter>(CFieldZeitraumVon);
					if (value.HasValue)
					{
						if (value < MinPocoDate)
							value = MinPocoDate;
						else if (value > MaxPocoDate)
							value = MaxPocoDate;
					}
					_zeitraumVon = value;
					OnPropertyChanged(null, CFieldZeitraumVon);
                }
            }
        }

		/// <summary>
		/// Same clamping as ZeitraumVon. The two dates are clamped independently, and nothing here
		/// keeps ZeitraumVon earlier than ZeitraumBis.
		/// </summary>
		public virtual DateTime? ZeitraumBis {
            get { return _zeitraumBis; }
            set
            {
                if(_zeitraumBis == DateTime.MinValue || _zeitraumBis != value)
                {
                    BeginEdit<Filter>(CFieldZeitraumBis);
					if (value.HasValue)
					{
						if (value < MinPocoDate)
							value = MinPocoDate;
						else if (value > MaxPocoDate)
							value = MaxPocoDate;
					}
					_zeitraumBis = value;
					OnPropertyChanged(null, CFieldZeitraumBis);
                }
            }
        }

		public virtual Int32? DatumTyp {
            get { return _datumTyp; }
            set
            {
                if(_datumTyp != value)
                {
                    BeginEdit<Filter>(CFieldDatumTyp);
                    _datumTyp = value;
					OnPropertyChanged(null, CFieldDatumTyp);
                }
            }
        }

		/// <summary>
		/// The raw integer behind AmountFilter; null here reads as BetragUnbegrenzt through that
		/// view.
		/// </summary>
		public virtual Int32? Betrag {
            get { return _betrag; }
            set
            {
                if(_betrag != value)
                {
                    BeginEdit<Filter>(CFieldBetrag);
                    _betrag = value;
					OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }

		/// <summary>
		/// BetragWert and BetragWertBis have independent setters, and no ordering between the two
		/// values is enforced here.
		/// </summary>
		public virtual Decimal? BetragWert {
            get { return _betragWert; }
            set
            {
                if(_betragWert != value)
                {
                    BeginEdit<Filter>(CFieldBetragWert);
                    _betragWert = value;
					OnPropertyChanged(null, CFieldBetragWert);
                }
            }
        }

		public virtual Decimal? BetragWertBis {
            get { return _betragWertBis; }
            set
            {
                if(_betragWertBis != value)
                {
                    BeginEdit<Filter>(CFieldBetragWertBis);
                    _betragWertBis = value;
					OnPropertyChanged(null, CFieldBetragWertBis);
                }
            }
        }

		/// <summary>
		/// The raw integer behind AmountType; null here reads as Umsatz.
		/// </summary>
		public virtual Int32? BetragTyp {
            get { return _betragTyp; }
            set
            {
                if(_betragTyp != value)
                {
                    BeginEdit<Filter>(CFieldBetragTyp);
                    _betragTyp = value;
					OnPropertyChanged(null, CFieldBetragTyp);
                }
            }
        }

		public virtual Boolean? BetragEinschraenkung {
            get { return _betragEinschraenkung; }
            set
            {
                if(_betragEinschraenkung != value)
                {
                    BeginEdit<Filter>(CFieldBetragEinschraenkung);
                    _betragEinschraenkung = value;
					OnPropertyChanged(null, CFieldBetragEinschraenkung);
                }
            }
        }

		/// <summary>
		/// A free-form recipient string. Listeners reads it to set the checked flags, and writes
		/// either "all" or a list built from the unit of work.
		/// </summary>
		public virtual String Empfaenger {
            get { return _empfaenger; }
            set
            {
                if(_empfaenger != value)
                {
                    BeginEdit<Filter>(CFieldEmpfaenger);
                    _empfaenger = value;
					OnPropertyChanged(null, CFieldEmpfaenger);
                }
            }
        }
        
        public bool SetEmpfaengerSafe(String newContent)
        {
            return SetEmpfaengerSafe(newContent, false);
        }

        /// <summary>
        /// This column has no length limit here: the value is assigned unchanged through the
        /// setter, and the method always reports no cut, whatever exceptOnCut says.
        /// </summary>
        public bool SetEmpfaengerSafe(String newContent, bool exceptOnCut)
        {
            Empfaenger = newContent;
            return false;
        }

		public virtual Boolean? InklusiveUnbekannt {
            get { return _inklusiveUnbekannt; }
            set
            {
                if(_inklusiveUnbekannt != value)
                {
                    BeginEdit<Filter>(CFieldInklusiveUnbekannt);
                    _inklusiveUnbekannt = value;
					OnPropertyChanged(null, CFieldInklusiveUnbekannt);
                }
            }
        }

		public virtual String Kategorien {
            get { return _kategorien; }
            set
            {
                if(_kategorien != value)
                {
                    BeginEdit<Filter>(CFieldKategorien);
                    _kategorien = value;
					OnPropertyChanged(null, CFieldKategorien);
                }
            }
        }
        
        public bool SetKategorienSafe(String newContent)
        {
            return SetKategorienSafe(newContent, false);
        }

        /// <summary>
        /// Same as SetEmpfaengerSafe: the value is assigned unchanged and the method always returns
        /// false.
        /// </summary>
        public bool SetKategorienSafe(String newContent, bool exceptOnCut)
        {
            Kategorien = newContent;
            return false;
        }

		public virtual String Steuerkategorien {
            get { return _steuerkategorien; }
            set
            {
                if(_steuerkategorien != value)
                {
                    BeginEdit<Filter>(CFieldSteuerkategorien);
                    _steuerkategorien = value;
					OnPropertyChanged(null, CFieldSteuerkategorien);
                }
            }
        }
        
        public bool SetSteuerkategorienSafe(String newContent)
        {
            return SetSteuerkategorienSafe(newContent, false);
        }

        /// <summary>
        /// Same as SetEmpfaengerSafe: the value is assigned unchanged and the method always returns
        /// false.
        /// </summary>
        public bool SetSteuerkategorienSafe(String newContent, bool exceptOnCut)
        {
            Steuerkategorien = newContent;
            return false;
        }

		public virtual Boolean? InklusiveKeine {
            get { return _inklusiveKeine; }
            set
            {
                if(_inklusiveKeine != value)
                {
                    BeginEdit<Filter>(CFieldInklusiveKeine);
                    _inklusiveKeine = value;
					OnPropertyChanged(null, CFieldInklusiveKeine);
                }
            }
        }

		public virtual Boolean? InklusiveSplitbuchungen {
            get { return _inklusiveSplitbuchungen; }
            set
            {
                if(_inklusiveSplitbuchungen != value)
                {
                    BeginEdit<Filter>(CFieldInklusiveSplitbuchungen);
                    _inklusiveSplitbuchungen = value;
					OnPropertyChanged(null, CFieldInklusiveSplitbuchungen);
                }
            }
        }

		public virtual Boolean? InklusiveUmbuchungen {
            get { return _inklusiveUmbuchungen; }
            set
            {
                if(_inklusiveUmbuchungen != value)
                {
                    BeginEdit<Filter>(CFieldInklusiveUmbuchungen);
                    _inklusiveUmbuchungen = value;
					OnPropertyChanged(null, CFieldInklusiveUmbuchungen);
                }
            }
        }

		public virtual String Standort {
            get { return _standort; }
            set
            {
                if(_standort != value)
                {
                    BeginEdit<Filter>(CFieldStandort);
                    // Like the Bezeichnung setter, but checked against the 50-character limit.
                    CheckStringLength(StandortMaxLength, ref value, CFieldStandort);
                    _standort = value;
					OnPropertyChanged(null, CFieldStandort);
                }
            }
        }
        
        public Int32 StandortMaxLength { get { return CStandortMaxLength; } }

        public bool SetStandortSafe(String newContent)
        {
            return SetStandortSafe(newContent, false);
        }

        public bool SetStandortSafe(String newContent, bool exceptOnCut)
        {
            bool cut;
            // Same flow as SetBezeichnungSafe with the 50-character limit. When the helper reports
            // a cut, a 60-character location either throws if exceptOnCut is set, or is stored
            // shortened with true returned.
            var cutString = Utils.CutStringToLength(newContent, CStandortMaxLength, out cut);
            if(cut && exceptOnCut)
            {
                throw new StringPropertyToLongException
                {
                    PropertyName = CFieldStandort,
                    MaxLength = CStandortMaxLength
                };
            }
            Standort = cutString;
            return cut;
        }

		public virtual String Buchungsarten {
            get { return _buchungsarten; }
            set
            {
                if(_buchungsarten != value)
                {
                    BeginEdit<Filter>(CFieldBuchungsarten);
                    _buchungsarten = value;
					OnPropertyChanged(null, CFieldBuchungsarten);
                }
            }
        }
        
        public bool SetBuchungsartenSafe(String newContent)
        {
            return SetBuchungsartenSafe(newContent, false);
        }

        /// <summary>
        /// Same as SetEmpfaengerSafe: the value is assigned unchanged and the method always returns
        /// false.
        /// </summary>
        public bool SetBuchungsartenSafe(String newContent, bool exceptOnCut)
        {
            Buchungsarten = newContent;
            return false;
        }

		public virtual Boolean? Mehrwertsteuer {
            get { return _mehrwertsteuer; }
            set
            {
                if(_mehrwertsteuer != value)
                {
                    BeginEdit<Filter>(CFieldMehrwertsteuer);
                    _mehrwertsteuer = value;
					OnPropertyChanged(null, CFieldMehrwertsteuer);
                }
            }
        }

		public virtual Decimal? MehrwertsteuerProzent {
            get { return _mehrwertsteuerProzent; }
            set
            {
                if(_mehrwertsteuerProzent != value)
                {
                    BeginEdit<Filter>(CFieldMehrwertsteuerProzent);
                    _mehrwertsteuerProzent = value;
					OnPropertyChanged(null, CFieldMehrwertsteuerProzent);
                }
            }
        }

		/// <summary>
		/// The nullable three-state column behind GelesenStatus; null means this criterion is not
		/// applied.
		/// </summary>
		public virtual Boolean? Gelesen {
            get { return _gelesen; }
            set
            {
                if(_gelesen != value)
                {
                    BeginEdit<Filter>(CFieldGelesen);
                    _gelesen = value;
					OnPropertyChanged(null, CFieldGelesen);
                }
            }
        }

		/// <summary>
		/// The nullable three-state column behind LegitimiertStatus, with null meaning no
		/// filtering.
		/// </summary>
		public virtual Boolean? Legitimiert {
            get { return _legitimiert; }
            set
            {
                if(_legitimiert != value)
                {
                    BeginEdit<Filter>(CFieldLegitimiert);
                    _legitimiert = value;
					OnPropertyChanged(null, CFieldLegitimiert);
                }
            }
        }

		public virtual Byte[] SSMA_TimeStamp {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared element by element, so assigning a new array with the same
                // bytes counts as no change. A null array set against a non-null one counts as a
                // change.
                if(!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Filter>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        


        #endregion

        #region Methods

        protected override PocoBase CreatePoco()
        {
            // Gives the base class a new, empty instance of this concrete type.
            return new Filter();
        }

        public override void RestorePocoState()
        {
            // Delegates unchanged to the base; _selectedCategoryTreeType is not touched here.
            base.RestorePocoState();
        }

        protected override ulong GetRowVersion()
        {
            // Turns the stored bytes into the 64-bit row version the base class works with.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            // Writes through the SSMA_TimeStamp property, so an equal byte pattern causes no edit,
            // and a different one runs BeginEdit and the notification like any other column
            // change.
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            // Delegates unchanged to the base.
            base.ResetDependendSets();
        }


		public override void CopyTo(IPocoBase destination)
		{
		    // A null destination also throws InvalidCastException here, because the is test yields
		    // false for null.
		    if(!(destination is Filter)) throw new InvalidCastException();
			var dest = destination as Filter;
            // Values go straight into the destination's backing fields, so none of its setters
            // run: no BeginEdit, no notifications, and no clamping or length checks on the
            // destination.
            dest._filterID = this._filterID;
            dest._bezeichnung = this._bezeichnung;
            dest._isDefault = this._isDefault;
            dest._zeitraum = this._zeitraum;
            dest._zeitraumVon = this._zeitraumVon;
            dest._zeitraumBis = this._zeitraumBis;
            dest._datumTyp = this._datumTyp;
            dest._betrag = this._betrag;
            dest._betragWert = this._betragWert;
            dest._betragWertBis = this._betragWertBis;
            dest._betragTyp = this._betragTyp;
            dest._betragEinschraenkung = this._betragEinschraenkung;
            dest._empfaenger = this._empfaenger;
            dest._inklusiveUnbekannt = this._inklusiveUnbekannt;
            dest._kategorien = this._kategorien;
            dest._steuerkategorien = this._steuerkategorien;
            dest._inklusiveKeine = this._inklusiveKeine;
            dest._inklusiveSplitbuchungen = this._inklusiveSplitbuchungen;
            dest._inklusiveUmbuchungen = this._inklusiveUmbuchungen;
            dest._standort = this._standort;
            dest._buchungsarten = this._buchungsarten;
            dest._mehrwertsteuer = this._mehrwertsteuer;
            dest._mehrwertsteuerProzent = this._mehrwertsteuerProzent;
            dest._gelesen = this._gelesen;
            dest._legitimiert = this._legitimiert;
            // The array reference is shared, not cloned, so both instances point at the same bytes
            // afterwards. _selectedCategoryTreeType is not copied, so the destination keeps its
            // own.
            dest._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }

        #endregion

        #region IPocoBase
		
        #region Field indexes and dictionary

		/// <summary>
		/// The ordinals are static, so all Filter instances share the layout taken from the first
		/// reader. Every later reader is assumed to return the columns at the same positions.
		/// </summary>
		public static Int32 IdxFilterID { get; private set; }
		public static Int32 IdxBezeichnung { get; private set; }
		public static Int32 IdxIsDefault { get; private set; }
		public static Int32 IdxZeitraum { get; private set; }
		public static Int32 IdxZeitraumVon { get; private set; }
		public static Int32 IdxZeitraumBis { get; private set; }
		public static Int32 IdxDatumTyp { get; private set; }
		public static Int32 IdxBetrag { get; private set; }
		public static Int32 IdxBetragWert { get; private set; }
		public static Int32 IdxBetragWertBis { get; private set; }
		public static Int32 IdxBetragTyp { get; private set; }
		public static Int32 IdxBetragEinschraenkung { get; private set; }
		public static Int32 IdxEmpfaenger { get; private set; }
		public static Int32 IdxInklusiveUnbekannt { get; private set; }
		public static Int32 IdxKategorien { get; private set; }
		public static Int32 IdxSteuerkategorien { get; private set; }
		public static Int32 IdxInklusiveKeine { get; private set; }
		public static Int32 IdxInklusiveSplitbuchungen { get; private set; }
		public static Int32 IdxInklusiveUmbuchungen { get; private set; }
		public static Int32 IdxStandort { get; private set; }
		public static Int32 IdxBuchungsarten { get; private set; }
		public static Int32 IdxMehrwertsteuer { get; private set; }
		public static Int32 IdxMehrwertsteuerProzent { get; private set; }
		public static Int32 IdxGelesen { get; private set; }
		public static Int32 IdxLegitimiert { get; private set; }
		public static Int32 IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// A name-to-ordinal table, null until the first load and null again after the registered
        /// cleanup runs.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The table is built only once. A second call returns at once even when it gets a
            // different reader, and the null-reader check applies only while the table is still
            // missing.
            if (CFieldIdxDict != null) return;
            if (reader == null) throw new ArgumentNullException("reader");
            // The cleanup delegate resets only the dictionary; the next load then sees null and
            // rebuilds every ordinal from its own reader.
            CleanupList.Add(delegate { CFieldIdxDict = null; });
            CFieldIdxDict = new Dictionary<string, int>();
			// GetOrdinal throws IndexOutOfRangeException when a name is absent from the result
			// set, so the query must return every column named by these constants.
			IdxFilterID = reader.GetOrdinal(CFieldFilterID);
            CFieldIdxDict.Add(CFieldFilterID, IdxFilterID);
			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
			IdxIsDefault = reader.GetOrdinal(CFieldIsDefault);
            CFieldIdxDict.Add(CFieldIsDefault, IdxIsDefault);
			IdxZeitraum = reader.GetOrdinal(CFieldZeitraum);
            CFieldIdxDict.Add(CFieldZeitraum, IdxZeitraum);
			IdxZeitraumVon = reader.GetOrdinal(CFieldZeitraumVon);
            CFieldIdxDict.Add(CFieldZeitraumVon, IdxZeitraumVon);
			IdxZeitraumBis = reader.GetOrdinal(CFieldZeitraumBis);
            CFieldIdxDict.Add(CFieldZeitraumBis, IdxZeitraumBis);
			IdxDatumTyp = reader.GetOrdinal(CFieldDatumTyp);
            CFieldIdxDict.Add(CFieldDatumTyp, IdxDatumTyp);
			IdxBetrag = reader.GetOrdinal(CFieldBetrag);
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
			IdxBetragWert = reader.GetOrdinal(CFieldBetragWert);
            CFieldIdxDict.Add(CFieldBetragWert, IdxBetragWert);
			IdxBetragWertBis = reader.GetOrdinal(CFieldBetragWertBis);
            CFieldIdxDict.Add(CFieldBetragWertBis, IdxBetragWertBis);
			IdxBetragTyp = reader.GetOrdinal(CFieldBetragTyp);
            CFieldIdxDict.Add(CFieldBetragTyp, IdxBetragTyp);
			IdxBetragEinschraenkung = reader.GetOrdinal(CFieldBetragEinschraenkung);
            CFieldIdxDict.Add(CFieldBetragEinschraenkung, IdxBetragEinschraenkung);
			IdxEmpfaenger = reader.GetOrdinal(CFieldEmpfaenger);
            CFieldIdxDict.Add(CFieldEmpfaenger, IdxEmpfaenger);
			IdxInklusiveUnbekannt = reader.GetOrdinal(CFieldInklusiveUnbekannt);
            CFieldIdxDict.Add(CFieldInklusiveUnbekannt, IdxInklusiveUnbekannt);
			IdxKategorien = reader.GetOrdinal(CFieldKategorien);
            CFieldIdxDict.Add(CFieldKategorien, IdxKategorien);
			IdxSteuerkategorien = reader.GetOrdinal(CFieldSteuerkategorien);
            CFieldIdxDict.Add(CFieldSteuerkategorien, IdxSteuerkategorien);
			IdxInklusiveKeine = reader.GetOrdinal(CFieldInklusiveKeine);
            CFieldIdxDict.Add(CFieldInklusiveKeine, IdxInklusiveKeine);
			IdxInklusiveSplitbuchungen = reader.GetOrdinal(CFieldInklusiveSplitbuchungen);
            CFieldIdxDict.Add(CFieldInklusiveSplitbuchungen, IdxInklusiveSplitbuchungen);
			IdxInklusiveUmbuchungen = reader.GetOrdinal(CFieldInklusiveUmbuchungen);
            CFieldIdxDict.Add(CFieldInklusiveUmbuchungen, IdxInklusiveUmbuchungen);
			IdxStandort = reader.GetOrdinal(CFieldStandort);
            CFieldIdxDict.Add(CFieldStandort, IdxStandort);
			IdxBuchungsarten = reader.GetOrdinal(CFieldBuchungsarten);
            CFieldIdxDict.Add(CFieldBuchungsarten, IdxBuchungsarten);
			IdxMehrwertsteuer = reader.GetOrdinal(CFieldMehrwertsteuer);
            CFieldIdxDict.Add(CFieldMehrwertsteuer, IdxMehrwertsteuer);
			IdxMehrwertsteuerProzent = reader.GetOrdinal(CFieldMehrwertsteuerProzent);
            CFieldIdxDict.Add(CFieldMehrwertsteuerProzent, IdxMehrwertsteuerProzent);
			IdxGelesen = reader.GetOrdinal(CFieldGelesen);
            CFieldIdxDict.Add(CFieldGelesen, IdxGelesen);
			IdxLegitimiert = reader.GetOrdinal(CFieldLegitimiert);
            CFieldIdxDict.Add(CFieldLegitimiert, IdxLegitimiert);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Reads one row into the backing fields by cached ordinal and skips all setters, so loaded
        /// values get no clamping, no length checks, no BeginEdit and no notifications.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Makes sure the ordinals exist before the first SetValue call uses them.
            if (CFieldIdxDict == null) InitFieldIdxDict(reader);
            var dr = new PocoDataReader(reader);
			dr.SetValue(ref _filterID, IdxFilterID);
			dr.SetValue(ref _bezeichnung, IdxBezeichnung);
			dr.SetValue(ref _isDefault, IdxIsDefault);
			dr.SetValue(ref _zeitraum, IdxZeitraum);
			dr.SetValue(ref _zeitraumVon, IdxZeitraumVon);
			dr.SetValue(ref _zeitraumBis, IdxZeitraumBis);
			dr.SetValue(ref _datumTyp, IdxDatumTyp);
			dr.SetValue(ref _betrag, IdxBetrag);
			dr.SetValue(ref _betragWert, IdxBetragWert);
			dr.SetValue(ref _betragWertBis, IdxBetragWertBis);
			dr.SetValue(ref _betragTyp, IdxBetragTyp);
			dr.SetValue(ref _betragEinschraenkung, IdxBetragEinschraenkung);
			dr.SetValue(ref _empfaenger, IdxEmpfaenger);
			dr.SetValue(ref _inklusiveUnbekannt, IdxInklusiveUnbekannt);
			dr.SetValue(ref _kategorien, IdxKategorien);
			dr.SetValue(ref _steuerkategorien, IdxSteuerkategorien);
			dr.SetValue(ref _inklusiveKeine, IdxInklusiveKeine);
			dr.SetValue(ref _inklusiveSplitbuchungen, IdxInklusiveSplitbuchungen);
			dr.SetValue(ref _inklusiveUmbuchungen, IdxInklusiveUmbuchungen);
			dr.SetValue(ref _standort, IdxStandort);
			dr.SetValue(ref _buchungsarten, IdxBuchungsarten);
			dr.SetValue(ref _mehrwertsteuer, IdxMehrwertsteuer);
			dr.SetValue(ref _mehrwertsteuerProzent, IdxMehrwertsteuerProzent);
			dr.SetValue(ref _gelesen, IdxGelesen);
			dr.SetValue(ref _legitimiert, IdxLegitimiert);
			dr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion

        #endregion

        public override void AddToRepository()
        {
            // Registers this instance with the unit of work's Filter repository. Without a unit of
            // work or a repository, the call does nothing and reports nothing.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<Filter>();
                if (repository != null)
                    repository.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            // Delegates unchanged to the base.
            base.UpdateNavPropsOnDelete();
        }
    }
}
