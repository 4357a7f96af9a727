/*
 * Holds one receipt record with its text, amount, date, flag and ID fields, and adds change
 * tracking and database loading on top of a poco base class. Every public setter compares the old
 * and new value, calls BeginEdit before writing the backing field, and raises OnPropertyChanged
 * afterwards. Loading from a DbDataReader first resolves column ordinals into static Idx
 * properties and CFieldIdxDict. It then writes the backing fields directly, so loading triggers no
 * edit tracking or notifications. Two display-only properties resolve related Konto and Adresse
 * records through the default unit of work and cache the result, and the byte-array timestamp
 * serves as the row version.
 */
using System; 
using System.Collections; 
using System.Collections.Generic; 
using System.Linq; 
using Rendazo.Utils.Classes; 
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces; 
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces; 
using System.Data.Common; 
using System.Linq.Expressions; 
 
namespace Rendazo.MeinGeld.Services.PocoEntities 
{ 
    /// <summary>
    /// Fills the hooks of QuittungBase for this record type: id handling, field copying, reader
    /// loading, row version and repository registration.
    /// </summary>
    public class Quittung : QuittungBase, IQuittungPlain
    { 
 
        /// <summary>
        /// Cache for KontoName; null or empty means not yet resolved, so the lookup is repeated on
        /// every read until it finds a name.
        /// </summary>
        private string _kontoName; 
        /// <summary> 
        /// Wird für die Vorbelegung für die Anzeige einen Kontos in der View gebraucht. 
        /// Wird nicht in die DB persistiert 
        /// </summary> 
        public string KontoName 
        { 
            get 
            { 
                // Once a non-empty name is cached it is returned as is; a later change of
                // SelectedKontoID does not clear it.
                if (string.IsNullOrEmpty(_kontoName)) 
                { 
                    // The repository comes from DataProviderContainer.DefaultUnitOfWork, not from
                    // this entity's own UnitOfWork.
                    var entityRep = DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>();
                    // With no Konto rows or no selected ID, the lookup is skipped and the getter
                    // returns null.
                    if (entityRep.Count() > 0 && this.SelectedKontoID.HasValue) 
                    { 
                        // The cast to int cannot fail here because HasValue was checked above; if
                        // no Konto matches, the null-conditional below leaves the cache null.
                        var konto = entityRep.FirstOrDefault(x => x.KontoID == (int)this.SelectedKontoID); 
                        _kontoName = konto?.Kontoname; 
                    } 
                } 
                return _kontoName; 
            } 
        } 
 
        /// <summary>
        /// Cache for EmpfaengerAdresse, filled on first successful read just like _kontoName.
        /// </summary>
        private string _empfaengerAdresse; 
        /// <summary> 
        /// Wird für die Vorbelegung für die Anzeige der Empfänger Adresse in der View gebraucht. 
        /// Wird nicht in die DB persistiert 
        /// </summary> 
        public string EmpfaengerAdresse 
        { 
            get 
            { 
                if (string.IsNullOrEmpty(_empfaengerAdresse)) 
                { 
                    // The ID -1 selects the free-text SelectedEmpfaengerAdresse instead of a
                    // lookup. For example, ID -1 with text "X" returns "X". A null ID is not equal
                    // to -1, so it goes to the lookup branch, which then skips because HasValue is
                    // false.
                    if (this.SelectedEmpfaengerAdresseID == - 1)
                    { 
                        _empfaengerAdresse = SelectedEmpfaengerAdresse; 
                    } 
                    else 
                    {
                        // Looks up the address through the default unit of work, as KontoName
                        // does.
                        var entityRep = DataProviderContainer.DefaultUnitOfWork.GetRepository<Adresse>();
                        if (entityRep.Count() > 0 && this.SelectedEmpfaengerAdresseID.HasValue) 
                        { 
                            // A missing address leaves the cache null, and the getter tries the
                            // lookup again on the next read.
                            var adresse = entityRep.FirstOrDefault(x => x.AdresseID == (int)this.SelectedEmpfaengerAdresseID); 
                            _empfaengerAdresse = adresse?.AuswahlAnzeige; 
                        } 
                    }
                } 
                return _empfaengerAdresse; 
            } 
        } 
         
        /// <summary>
        /// Reads the backing field rather than QuittungID, so asking whether an ID exists never
        /// triggers the ID allocation in the getter. A loaded entity counts as having an ID
        /// whatever its value.
        /// </summary>
        public override bool HasId() 
        { 
            return !IsNew || _quittungID > 0; 
        } 
 
        /// <summary>
        /// Goes through the property, so calling this on a new entity with no ID allocates one via
        /// GetNextId.
        /// </summary>
        public override int GetId() 
        { 
            return QuittungID; 
        } 
 
        #region Felder 
 
        /// <summary>
        /// Database key; values of 0 or less on a new entity mean no key has been assigned yet.
        /// </summary>
        private int _quittungID;
        /// <summary> 
        /// NOT NULL 
        /// </summary> 
        public virtual int QuittungID
        { 
            get 
            { 
                // Lazy key allocation. The first read on a new entity with ID 0 or less calls
                // GetNextId with the current value and stores the result, so later reads return
                // the same ID without allocating again.
                if (_quittungID <= 0 && IsNew) 
                { 
                    _quittungID = GetNextId(_quittungID); 
                } 
                return _quittungID; 
            } 
            set 
            { 
                // Shared setter pattern: nothing happens when the value is unchanged. BeginEdit
                // runs before the field is written, and OnPropertyChanged runs after it, both with
                // the field-name constant.
                if (_quittungID != value) 
                { 
                    BeginEdit<Quittung>(CFieldQuittungID); 
                    _quittungID = value; 
                    OnPropertyChanged(null, CFieldQuittungID); 
                } 
            } 
        } 

        /// <summary>
        /// Backing field for Nummer; reader loading writes it directly without the length check.
        /// </summary>
        private string _nummer;
        /// <summary> 
        /// Max.-Länge beträgt 50 Zeichen 
        /// </summary> 
        public const int CNummerMaxLength = 50; 
 
        public virtual string Nummer
        { 
            get 
            { 
                return _nummer; 
            } 
            set 
            { 
                if(_nummer != value )
                { 
                    this.BeginEdit<Quittung>(CFieldNummer); 
                    // CheckStringLength takes the value by ref, so it may alter what gets stored.
                    // It runs after BeginEdit, so the edit is already begun even if it throws.
                    this.CheckStringLength(NummerMaxLength, ref value, CFieldNummer); 
                    this._nummer = value; 
                    this.OnPropertyChanged(null, CFieldNummer); 
                } 
            } 
        }
        
        /// <summary>
        /// Instance accessor for the constant, read by the setter.
        /// </summary>
        public int NummerMaxLength 
        { 
            get 
            { 
                return CNummerMaxLength;
            } 
        } 
         
        /// <summary>
        /// Passes false, so this overload never throws for an over-long value; it only reports
        /// truncation through its return value.
        /// </summary>
        public bool SetNummerSafe(string newContent) 
        { 
            return SetNummerSafe(newContent, false); 
        } 
 
        public bool SetNummerSafe(string newContent, bool exceptOnCut) 
        { 
            bool somethingCut; 
            // The input is cut to at most 50 characters, and somethingCut reports whether anything
            // was removed. A 60-character input yields a 50-character string and true.
            var validString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNummerMaxLength, out somethingCut); 
            // With exceptOnCut set, the exception is thrown before assignment, so Nummer keeps its
            // previous value.
            if (somethingCut && exceptOnCut) 
            { 
                throw new StringPropertyToLongException{ PropertyName = CFieldNummer, MaxLength = CNummerMaxLength }; 
            } 
            // Assigning through the property still runs change detection and edit tracking for the
            // shortened value.
            this.Nummer = validString; 
            return somethingCut; 
        } 
 
        /// <summary>
        /// Same length-limited pattern as Nummer, with its own 50-character constant.
        /// </summary>
        private string _steuernr;
        /// <summary> 
        /// Max.-Länge beträgt 50 Zeichen 
        /// </summary> 
        public const int CSteuernrMaxLength = 50; 
 
        public virtual string Steuernr
        { 
            get 
            { 
                return _steuernr; 
            } 
            set 
            { 
                if(_steuernr != value )
                { 
                    this.BeginEdit<Quittung>(CFieldSteuernr); 
                    // Same by-ref length check as for Nummer, run after BeginEdit.
                    this.CheckStringLength(SteuernrMaxLength, ref value, CFieldSteuernr); 
                    this._steuernr = value; 
                    this.OnPropertyChanged(null, CFieldSteuernr); 
                } 
            } 
        }
        
        public int SteuernrMaxLength 
        { 
            get 
            { 
                return CSteuernrMaxLength;
            } 
        } 
         
        public bool SetSteuernrSafe(string newContent) 
        { 
            return SetSteuernrSafe(newContent, false); 
        } 
 
        public bool SetSteuernrSafe(string newContent, bool exceptOnCut) 
        { 
            bool somethingCut; 
            // Truncates to CSteuernrMaxLength and reports whether anything was cut, as in
            // SetNummerSafe.
            var validString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CSteuernrMaxLength, out somethingCut); 
            if (somethingCut && exceptOnCut) 
            { 
                // Thrown before assignment, so Steuernr is left unchanged.
                throw new StringPropertyToLongException{ PropertyName = CFieldSteuernr, MaxLength = CSteuernrMaxLength }; 
            } 
            this.Steuernr = validString; 
            return somethingCut; 
        } 
 
        /// <summary>
        /// The amount fields carry no range or sign checks; any decimal or null is accepted.
        /// </summary>
        private decimal? _nettobetrag;
        public virtual decimal? Nettobetrag
        { 
            get 
            { 
                return _nettobetrag; 
            } 
            set 
            { 
                // Lifted nullable comparison: null to null counts as no change, and null to 0
                // counts as a change.
                if(_nettobetrag != value )
                { 
                    this.BeginEdit<Quittung>(CFieldNettobetrag); 
                    this._nettobetrag = value; 
                    this.OnPropertyChanged(null, CFieldNettobetrag); 
                } 
            } 
        }

        /// <summary>
        /// Same change-tracked pattern as Nettobetrag, with no range check.
        /// </summary>
        private decimal? _mwstBetrag;
        public virtual decimal? MwstBetrag
        { 
            get 
            { 
                return _mwstBetrag; 
            } 
            set 
            { 
                if(_mwstBetrag != value )
                { 
                    this.BeginEdit<Quittung>(CFieldMwstBetrag); 
                    this._mwstBetrag = value; 
                    this.OnPropertyChanged(null, CFieldMwstBetrag); 
                } 
            } 
        }

        /// <summary>
        /// Same change-tracked pattern; no check ties Gesamtbetrag to Nettobetrag or MwstBetrag.
        /// </summary>
        private decimal? _gesamtbetrag;
        public virtual decimal? Gesamtbetrag
        { 
            get 
            { 
                return _gesamtbetrag; 
            } 
            set 
            { 
                if(_gesamtbetrag != value )
                { 
                    this.BeginEdit<Quittung>(CFieldGesamtbetrag); 
                    this._gesamtbetrag = value; 
                    this.OnPropertyChanged(null, CFieldGesamtbetrag); 
                } 
            } 
        }

        /// <summary>
        /// Same change-tracked pattern as the other amounts; the value is stored as given.
        /// </summary>
        private decimal? _mwstValue;
        public virtual decimal? MwstValue
        { 
            get 
            { 
                return _mwstValue; 
            } 
            set 
            { 
                if(_mwstValue != value )
                { 
                    this.BeginEdit<Quittung>(CFieldMwstValue); 
                    this._mwstValue = value; 
                    this.OnPropertyChanged(null, CFieldMwstValue); 
                } 
            } 
        }

        /// <summary>
        /// Same 50-character limited pattern as Nummer.
        /// </summary>
        private string _von;
        /// <summary> 
        /// Max.-Länge beträgt 50 Zeichen 
        /// </summary> 
        public const int CVonMaxLength = 50; 
 
        public virtual string Von
        { 
            get 
            { 
                return _von; 
            } 
            set 
            { 
                if(_von != value )
                { 
                    this.BeginEdit<Quittung>(CFieldVon); 
                    // Length check by ref after BeginEdit, as in the other limited text fields.
                    this.CheckStringLength(VonMaxLength, ref value, CFieldVon); 
                    this._von = value; 
                    this.OnPropertyChanged(null, CFieldVon); 
                } 
            } 
        }
        
        public int VonMaxLength 
        { 
            get 
            { 
                return CVonMaxLength;
            } 
        } 
         
        public bool SetVonSafe(string newContent) 
        { 
            return SetVonSafe(newContent, false); 
        } 
 
        public bool SetVonSafe(string newContent, bool exceptOnCut) 
        { 
            bool somethingCut; 
            // Truncates to CVonMaxLength; the return value of SetVonSafe reports whether anything
            // was cut.
            var validString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVonMaxLength, out somethingCut); 
            if (somethingCut && exceptOnCut) 
            { 
                throw new StringPropertyToLongException{ PropertyName = CFieldVon, MaxLength = CVonMaxLength }; 
            } 
            this.Von = validString; 
            return somethingCut; 
        } 
 
        /// <summary>
        /// Same 50-character limited pattern as Nummer.
        /// </summary>
        private string _fuer;
        /// <summary> 
        /// Max.-Länge beträgt 50 Zeichen 
        /// </summary> 
        public const int CFuerMaxLength = 50; 
 
        public virtual string Fuer
        { 
            get 
            { 
                return _fuer; 
            } 
            set 
            { 
                if(_fuer != value )
                { 
                    this.BeginEdit<Quittung>(CFieldFuer); 
                    // Length check by ref after BeginEdit.
                    this.CheckStringLength(FuerMaxLength, ref value, CFieldFuer); 
                    this._fuer = value; 
                    this.OnPropertyChanged(null, CFieldFuer); 
                } 
            } 
        }
        
        public int FuerMaxLength 
        { 
            get 
            { 
                return CFuerMaxLength;
            } 
        } 
         
        public bool SetFuerSafe(string newContent) 
        { 
            return SetFuerSafe(newContent, false); 
        } 
 
        public bool SetFuerSafe(string newContent, bool exceptOnCut) 
        { 
            bool somethingCut; 
            // Truncates to CFuerMaxLength, and with exceptOnCut the throw happens before Fuer
            // changes.
            var validString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CFuerMaxLength, out somethingCut); 
            if (somethingCut && exceptOnCut) 
            { 
                throw new StringPropertyToLongException{ PropertyName = CFieldFuer, MaxLength = CFuerMaxLength }; 
            } 
            this.Fuer = validString; 
            return somethingCut; 
        } 
 
        /// <summary>
        /// Free-text address used by EmpfaengerAdresse when SelectedEmpfaengerAdresseID is -1; it
        /// has no length constant and no length check.
        /// </summary>
        private string _selectedEmpfaengerAdresse;
        public virtual string SelectedEmpfaengerAdresse
        { 
            get 
            { 
                return _selectedEmpfaengerAdresse; 
            } 
            set 
            { 
                if(_selectedEmpfaengerAdresse != value )
                { 
                    this.BeginEdit<Quittung>(CFieldSelectedEmpfaengerAdresse); 
                    this._selectedEmpfaengerAdresse = value; 
                    this.OnPropertyChanged(null, CFieldSelectedEmpfaengerAdresse); 
                } 
            } 
        } 
         
        public bool SetSelectedEmpfaengerAdresseSafe(string newContent) 
        { 
            return SetSelectedEmpfaengerAdresseSafe(newContent, false); 
        } 
 
        /// <summary>
        /// Matches the signature of the other Safe setters, but it never truncates, ignores
        /// exceptOnCut and always returns false.
        /// </summary>
        public bool SetSelectedEmpfaengerAdresseSafe(string newContent, bool exceptOnCut) 
        { 
            this.SelectedEmpfaengerAdresse = newContent; 
            return false; 
        } 
 
        /// <summary>
        /// Selected address key; -1 switches EmpfaengerAdresse to the free text, and null disables
        /// the lookup.
        /// </summary>
        private int? _selectedEmpfaengerAdresseID;
        public virtual int? SelectedEmpfaengerAdresseID
        { 
            get 
            { 
                return _selectedEmpfaengerAdresseID; 
            } 
            set 
            { 
                if(_selectedEmpfaengerAdresseID != value )
                { 
                    this.BeginEdit<Quittung>(CFieldSelectedEmpfaengerAdresseID); 
                    this._selectedEmpfaengerAdresseID = value; 
                    this.OnPropertyChanged(null, CFieldSelectedEmpfaengerAdresseID); 
                } 
            } 
        }

        /// <summary>
        /// Nullable date, clamped into the range from MinPocoDate to MaxPocoDate when set.
        /// </summary>
        private DateTime? _selectedDate;
        public virtual DateTime? SelectedDate
        { 
            get 
            { 
                return _selectedDate; 
            } 
            set 
            { 
                // Runs when the stored value is DateTime.MinValue, or when the values differ (two
                // nulls count as equal, two non-null values compare by value). So assigning
                // DateTime.MinValue again still enters and gets clamped.
                if (_selectedDate == DateTime.MinValue || !(_selectedDate == null && value == null || _selectedDate != null && value != null && _selectedDate.Value == value.Value)) 
                { 
                    this.BeginEdit<Quittung>(CFieldSelectedDate); 
                    // Null bypasses clamping and is stored as null.
                    if (value.HasValue) 
                    { 
                        // Clamping happens after the change check and after BeginEdit. An
                        // out-of-range input can therefore begin an edit even when its clamped
                        // result equals the stored date.
                        if (value < MinPocoDate)
                        { 
                            value = MinPocoDate; 
                        } 
                        else if (value > MaxPocoDate)
                        { 
                            value = MaxPocoDate; 
                        } 
                    } 
                    this._selectedDate = value; 
                    this.OnPropertyChanged(null, CFieldSelectedDate); 
                } 
            } 
        }

        /// <summary>
        /// Nullable flag; null, true and false are three distinct states for change detection.
        /// </summary>
        private bool? _isBuchungErzeugenChecked;
        public virtual bool? IsBuchungErzeugenChecked
        { 
            get 
            { 
                return _isBuchungErzeugenChecked; 
            } 
            set 
            { 
                if(_isBuchungErzeugenChecked != value )
                { 
                    this.BeginEdit<Quittung>(CFieldIsBuchungErzeugenChecked); 
                    this._isBuchungErzeugenChecked = value; 
                    this.OnPropertyChanged(null, CFieldIsBuchungErzeugenChecked); 
                } 
            } 
        }

        /// <summary>
        /// Key that KontoName uses for its lookup; changing it does not clear the cached name.
        /// </summary>
        private int? _selectedKontoID;
        public virtual int? SelectedKontoID
        { 
            get 
            { 
                return _selectedKontoID; 
            } 
            set 
            { 
                if(_selectedKontoID != value )
                { 
                    this.BeginEdit<Quittung>(CFieldSelectedKontoID); 
                    this._selectedKontoID = value; 
                    this.OnPropertyChanged(null, CFieldSelectedKontoID); 
                } 
            } 
        }

        /// <summary>
        /// Plain change-tracked key with no lookup in this class.
        /// </summary>
        private int? _selectedKategorieID;
        public virtual int? SelectedKategorieID
        { 
            get 
            { 
                return _selectedKategorieID; 
            } 
            set 
            { 
                if(_selectedKategorieID != value )
                { 
                    this.BeginEdit<Quittung>(CFieldSelectedKategorieID); 
                    this._selectedKategorieID = value; 
                    this.OnPropertyChanged(null, CFieldSelectedKategorieID); 
                } 
            } 
        }

        /// <summary>
        /// Nullable flag using the same three-state change detection as IsBuchungErzeugenChecked.
        /// </summary>
        private bool? _isDokumentErzeugenChecked;
        public virtual bool? IsDokumentErzeugenChecked
        { 
            get 
            { 
                return _isDokumentErzeugenChecked; 
            } 
            set 
            { 
                if(_isDokumentErzeugenChecked != value )
                { 
                    this.BeginEdit<Quittung>(CFieldIsDokumentErzeugenChecked); 
                    this._isDokumentErzeugenChecked = value; 
                    this.OnPropertyChanged(null, CFieldIsDokumentErzeugenChecked); 
                } 
            } 
        }

        /// <summary>
        /// Timestamp bytes from which GetRowVersion derives the row version.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        public virtual byte[] SSMA_TimeStamp 
        { 
            get 
            { 
                return _sSMA_TimeStamp; 
            } 
            set 
            { 
                // Compares arrays by content, so a new array holding the same bytes is not treated
                // as a change. The reference passed in is stored without copying.
                if(!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value)) 
                { 
                    this.BeginEdit<Quittung>(CFieldSSMA_TimeStamp); 
                    this._sSMA_TimeStamp = value; 
                    this.OnPropertyChanged(null, CFieldSSMA_TimeStamp); 
                } 
            } 
        }

        /// <summary>
        /// These names serve as reader column names for GetOrdinal, as keys in CFieldIdxDict, and
        /// as field arguments to BeginEdit, OnPropertyChanged and the length checks.
        /// </summary>
        public const string CFieldQuittungID = "QuittungID";
        public const string CFieldNummer = "Nummer";
        public const string CFieldSteuernr = "Steuernr";
        public const string CFieldNettobetrag = "Nettobetrag";
        public const string CFieldMwstBetrag = "MwstBetrag";
        public const string CFieldGesamtbetrag = "Gesamtbetrag";
        public const string CFieldMwstValue = "MwstValue";
        public const string CFieldVon = "Von";
        public const string CFieldFuer = "Fuer";
        public const string CFieldSelectedEmpfaengerAdresse = "SelectedEmpfaengerAdresse";
        public const string CFieldSelectedEmpfaengerAdresseID = "SelectedEmpfaengerAdresseID";
        public const string CFieldSelectedDate = "SelectedDate";
        public const string CFieldIsBuchungErzeugenChecked = "IsBuchungErzeugenChecked";
        public const string CFieldSelectedKontoID = "SelectedKontoID";
        public const string CFieldSelectedKategorieID = "SelectedKategorieID";
        public const string CFieldIsDokumentErzeugenChecked = "IsDokumentErzeugenChecked";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
 
        #endregion 
 
        #region Poco-Basis-Funktionen 
 
        /// <summary>
        /// Factory the base class uses to obtain a fresh instance of this concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Quittung();
        } 
 
        /// <summary>
        /// Adds nothing to the base restore.
        /// </summary>
        public override void RestorePocoState() 
        { 
            base.RestorePocoState(); 
        } 
 
        /// <summary>
        /// Derives the row version from the timestamp bytes via ConvertByteArrayToUInt64.
        /// </summary>
        protected override ulong GetRowVersion()
        { 
            return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp); 
        } 
         
        /// <summary>
        /// Inverse of GetRowVersion. It goes through the SSMA_TimeStamp setter, so a changed
        /// version begins an edit and raises a notification.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion) 
        { 
            this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion); 
        } 
 
        /// <summary>
        /// Adds nothing to the base reset.
        /// </summary>
        public override void ResetDependendSets()
        { 
            base.ResetDependendSets();
        } 
 
        /// <summary>
        /// Copies state field by field into another Quittung. The destination setters are bypassed,
        /// so it gets no BeginEdit, change notification, length check or date clamping.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        { 
            var dest = destination as Quittung;
            // The as-cast yields null for both a null and a non-Quittung destination, and either
            // case throws InvalidCastException before anything is copied.
            if (!(destination is Quittung) || dest == null) 
            { 
                throw new InvalidCastException(); 
            } 
 
            // The raw ID is copied, so a destination that has not yet allocated an ID receives
            // this one's current value, which may still be 0.
            dest._quittungID = this._quittungID; 
            dest._nummer = this._nummer; 
            dest._steuernr = this._steuernr; 
            dest._nettobetrag = this._nettobetrag; 
            dest._mwstBetrag = this._mwstBetrag; 
            dest._gesamtbetrag = this._gesamtbetrag; 
            dest._mwstValue = this._mwstValue; 
            dest._von = this._von; 
            dest._fuer = this._fuer; 
            dest._selectedEmpfaengerAdresse = this._selectedEmpfaengerAdresse; 
            dest._selectedEmpfaengerAdresseID = this._selectedEmpfaengerAdresseID; 
            dest._selectedDate = this._selectedDate; 
            dest._isBuchungErzeugenChecked = this._isBuchungErzeugenChecked; 
            dest._selectedKontoID = this._selectedKontoID; 
            dest._selectedKategorieID = this._selectedKategorieID; 
            dest._isDokumentErzeugenChecked = this._isDokumentErzeugenChecked; 
            // The timestamp array reference is shared with the destination. The cached KontoName
            // and EmpfaengerAdresse are not copied.
            dest._sSMA_TimeStamp = this._sSMA_TimeStamp; 
        } 
 
        /// <summary>
        /// Column ordinals are static and shared by every instance, so every reader passed in must
        /// have the same column layout as the first one.
        /// </summary>
        public static int IdxQuittungID { get; private set;} 
        public static int IdxNummer { get; private set;} 
        public static int IdxSteuernr { get; private set;} 
        public static int IdxNettobetrag { get; private set;} 
        public static int IdxMwstBetrag { get; private set;} 
        public static int IdxGesamtbetrag { get; private set;} 
        public static int IdxMwstValue { get; private set;} 
        public static int IdxVon { get; private set;} 
        public static int IdxFuer { get; private set;} 
        public static int IdxSelectedEmpfaengerAdresse { get; private set;} 
        public static int IdxSelectedEmpfaengerAdresseID { get; private set;} 
        public static int IdxSelectedDate { get; private set;} 
        public static int IdxIsBuchungErzeugenChecked { get; private set;} 
        public static int IdxSelectedKontoID { get; private set;} 
        public static int IdxSelectedKategorieID { get; private set;} 
        public static int IdxIsDokumentErzeugenChecked { get; private set;} 
        public static int IdxSSMA_TimeStamp { get; private set;} 
 
        /// <summary>
        /// Maps each field-name constant to its ordinal; it stays null until InitFieldIdxDict runs
        /// and after the registered cleanup clears it.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; } 
 
        protected override Dictionary<string, int> GetFieldIdxDict() 
        { 
            return CFieldIdxDict; 
        } 
         
        /// <summary>
        /// Builds the ordinal cache once; later calls return at once while the dictionary exists.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader) 
        { 
            // The early return comes before the null check, so a null reader is only rejected when
            // the cache actually needs building.
            if (CFieldIdxDict != null) 
            { 
                return; 
            } 
            if (reader == null) 
            { 
                throw new ArgumentNullException(nameof(reader)); 
            } 
        
            // Registers a cleanup that sets the dictionary back to null, which makes the next load
            // rebuild it; the static Idx values are then overwritten during that rebuild.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>(); 
 
            // DbDataReader.GetOrdinal throws IndexOutOfRangeException when a named column is
            // absent from the reader.
            IdxQuittungID = reader.GetOrdinal(CFieldQuittungID); 
            CFieldIdxDict.Add(CFieldQuittungID, IdxQuittungID); 
            IdxNummer = reader.GetOrdinal(CFieldNummer); 
            CFieldIdxDict.Add(CFieldNummer, IdxNummer); 
            IdxSteuernr = reader.GetOrdinal(CFieldSteuernr); 
            CFieldIdxDict.Add(CFieldSteuernr, IdxSteuernr); 
            IdxNettobetrag = reader.GetOrdinal(CFieldNettobetrag); 
            CFieldIdxDict.Add(CFieldNettobetrag, IdxNettobetrag); 
            IdxMwstBetrag = reader.GetOrdinal(CFieldMwstBetrag); 
            CFieldIdxDict.Add(CFieldMwstBetrag, IdxMwstBetrag); 
            IdxGesamtbetrag = reader.GetOrdinal(CFieldGesamtbetrag); 
            CFieldIdxDict.Add(CFieldGesamtbetrag, IdxGesamtbetrag); 
            IdxMwstValue = reader.GetOrdinal(CFieldMwstValue); 
            CFieldIdxDict.Add(CFieldMwstValue, IdxMwstValue); 
            IdxVon = reader.GetOrdinal(CFieldVon); 
            CFieldIdxDict.Add(CFieldVon, IdxVon); 
            IdxFuer = reader.GetOrdinal(CFieldFuer); 
            CFieldIdxDict.Add(CFieldFuer, IdxFuer); 
            IdxSelectedEmpfaengerAdresse = reader.GetOrdinal(CFieldSelectedEmpfaengerAdresse); 
            CFieldIdxDict.Add(CFieldSelectedEmpfaengerAdresse, IdxSelectedEmpfaengerAdresse); 
            IdxSelectedEmpfaengerAdresseID = reader.GetOrdinal(CFieldSelectedEmpfaengerAdresseID); 
            CFieldIdxDict.Add(CFieldSelectedEmpfaengerAdresseID, IdxSelectedEmpfaengerAdresseID); 
            IdxSelectedDate = reader.GetOrdinal(CFieldSelectedDate); 
            CFieldIdxDict.Add(CFieldSelectedDate, IdxSelectedDate); 
            IdxIsBuchungErzeugenChecked = reader.GetOrdinal(CFieldIsBuchungErzeugenChecked); 
            CFieldIdxDict.Add(CFieldIsBuchungErzeugenChecked, IdxIsBuchungErzeugenChecked); 
            IdxSelectedKontoID = reader.GetOrdinal(CFieldSelectedKontoID); 
            CFieldIdxDict.Add(CFieldSelectedKontoID, IdxSelectedKontoID); 
            IdxSelectedKategorieID = reader.GetOrdinal(CFieldSelectedKategorieID); 
            CFieldIdxDict.Add(CFieldSelectedKategorieID, IdxSelectedKategorieID); 
            IdxIsDokumentErzeugenChecked = reader.GetOrdinal(CFieldIsDokumentErzeugenChecked); 
            CFieldIdxDict.Add(CFieldIsDokumentErzeugenChecked, IdxIsDokumentErzeugenChecked); 
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp); 
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp); 
        } 
 
        /// <summary>
        /// Loads one row straight into the backing fields. It resolves ordinals first if no cache
        /// exists, because the Idx properties are only valid after InitFieldIdxDict.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader) 
        { 
            if (CFieldIdxDict == null) 
            { 
                InitFieldIdxDict(reader); 
            } 
            // Each SetValue writes by ref into a backing field. This skips setters, so loading
            // causes no edit tracking or notifications, no length checks, no date clamping and no
            // GetNextId call.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref this._quittungID, IdxQuittungID); 
            preader.SetValue(ref this._nummer, IdxNummer); 
            preader.SetValue(ref this._steuernr, IdxSteuernr); 
            preader.SetValue(ref this._nettobetrag, IdxNettobetrag); 
            preader.SetValue(ref this._mwstBetrag, IdxMwstBetrag); 
            preader.SetValue(ref this._gesamtbetrag, IdxGesamtbetrag); 
            preader.SetValue(ref this._mwstValue, IdxMwstValue); 
            preader.SetValue(ref this._von, IdxVon); 
            preader.SetValue(ref this._fuer, IdxFuer); 
            preader.SetValue(ref this._selectedEmpfaengerAdresse, IdxSelectedEmpfaengerAdresse); 
            preader.SetValue(ref this._selectedEmpfaengerAdresseID, IdxSelectedEmpfaengerAdresseID); 
            preader.SetValue(ref this._selectedDate, IdxSelectedDate); 
            preader.SetValue(ref this._isBuchungErzeugenChecked, IdxIsBuchungErzeugenChecked); 
            preader.SetValue(ref this._selectedKontoID, IdxSelectedKontoID); 
            preader.SetValue(ref this._selectedKategorieID, IdxSelectedKategorieID); 
            preader.SetValue(ref this._isDokumentErzeugenChecked, IdxIsDokumentErzeugenChecked); 
            // The timestamp is read last; GetRowVersion derives the row version from it.
            preader.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp); 
        } 
 
        /// <summary>
        /// Registers this entity with its unit of work's Quittung repository. Without a UnitOfWork,
        /// or when no repository is returned, the method does nothing and reports nothing.
        /// </summary>
        public override void AddToRepository()
        { 
            if (this.UnitOfWork != null) 
            { 
                var repo = base.GetRepository<Quittung>();
                if(repo != null)
                {
                    repo.Add(this);
                }
            } 
        } 
 
        #endregion 
 
        #region Relationen-Updaten 
 
        /// <summary> 
        /// Wird aufgerufen falls gelöscht werden soll und aktualisiert alle Navigations-Properties. 
        /// </summary> 
        public override void UpdateNavPropsOnDelete()
        { 
            // This type adds no navigation-property updates of its own on delete; all handling
            // comes from the base.
            base.UpdateNavPropsOnDelete(); 
        } 
        #endregion 
    } 
} 
