/*
 * Holds the column properties of the booking entity Buchung, which is a partial class, together
 * with its state-reset hooks. Each setter follows one pattern: skip when the value is unchanged,
 * call BeginEdit<Buchung> with the field constant, store the value, then raise OnPropertyChanged.
 * String columns also run connection and read-only checks while attached to a UnitOfWork, and a
 * length check. Foreign-key setters drop a loaded navigation object whose key no longer matches
 * and hold _settingFK true while they run. RestorePocoState and ResetDependendSets clear cached
 * related objects here and the booking sets on related entities.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using Rendazo.Utils.Classes;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    using Rendazo.MeinGeld.Services.PocoEntities;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;

    /// <summary>
    /// Der POCO zur Buchungs-Entity. 
    /// </summary>
    public partial class Buchung : BuchungBase, IBuchungPlain, IAuswertungBuchung, IAuswertungBuchungNonNullProperties, IMarkablePoco, ISplitablePoco, IPocoWithDocument, IMergeable
    {
		/// <summary>
		/// Foreign-key column of the Kennzeichnung relation. Assigning a different id detaches a
		/// loaded Kennzeichnung whose KennzeichnungID differs, so the id and the navigation object
		/// cannot point at different records.
		/// </summary>
		public virtual int? KennzeichnungID
		{
			get { return _kennzeichnungID; }
			set
			{
				try
				{
					// The flag is raised before the equality test, so it is set even when the
					// value is unchanged. The finally block lowers it again even if BeginEdit or
					// the navigation reset throws.
					_settingFK = true;
					if (_kennzeichnungID != value)
					{
						BeginEdit<Buchung>(CFieldKennzeichnungID);
						// This runs while _settingFK is still true and before the new id is
						// stored. If the loaded object already has the new id, for example after
						// the navigation side set it, it is kept.
						if (Kennzeichnung != null && Kennzeichnung.KennzeichnungID != value) Kennzeichnung = null;	
						_kennzeichnungID = value;
						OnPropertyChanged(null, CFieldKennzeichnungID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
        
		/// <summary>
		/// Template-name column, limited to VorlagenNameMaxLength (100). The equality test uses the
		/// raw value, so a differing over-long value still goes through CheckStringLength before it
		/// is stored.
		/// </summary>
		public virtual string VorlagenName
		{
			get { return _vorlagenName; }
			set
			{
				if (_vorlagenName != value)
				{
					// The connection and read-only checks apply only to an entity attached to a
					// UnitOfWork and outside a database load. Loading and detached objects skip
					// them.
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						// AcceptUnregisteredChanges and AcceptReadOnlyProperties switch off their
						// checks one by one. Both checks come before BeginEdit, so if one throws,
						// no edit is begun for this field.
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldVorlagenName);
					}
					BeginEdit<Buchung>(CFieldVorlagenName);
					// CheckStringLength receives the value by ref and may replace it, so the
					// stored string can differ from the one assigned.
					CheckStringLength(VorlagenNameMaxLength, ref value, CFieldVorlagenName);
					_vorlagenName = value;
					OnPropertyChanged(null, CFieldVorlagenName);
				}
			}
		}

        public int VorlagenNameMaxLength
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Truncating setter that never throws. It returns whether the input had to be shortened.
        /// </summary>
        public bool SetVorlagenNameSafe(string newContent)
        {
            return SetVorlagenNameSafe(newContent, false);
        }

        /// <summary>
        /// Cuts newContent to VorlagenNameMaxLength with Utils.CutStringToLength and assigns the
        /// result through the normal setter, so the connection and read-only checks still apply.
        /// With exceptOnCut true, any cut input throws StringPropertyToLongException before the
        /// property changes.
        /// </summary>
        public bool SetVorlagenNameSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, VorlagenNameMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = VorlagenName, MaxLength = VorlagenNameMaxLength };
            VorlagenName = cutContent;
            // The return value is the cut flag reported by CutStringToLength, not whether the
            // property changed.
            return cut;
        }

		/// <summary>
		/// Text-key column, limited to 50 characters. It uses the same check, edit and notify
		/// sequence as VorlagenName.
		/// </summary>
		public virtual string TextSchluessel
		{
			get { return _textSchluessel; }
			set
			{
				if (_textSchluessel != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldTextSchluessel);
					}
					BeginEdit<Buchung>(CFieldTextSchluessel);
					CheckStringLength(TextSchluesselMaxLength, ref value, CFieldTextSchluessel);
					_textSchluessel = value;
					OnPropertyChanged(null, CFieldTextSchluessel);
				}
			}
		}

        public int TextSchluesselMaxLength
        {
            get
            {
                return 50;
            }
        }

        public bool SetTextSchluesselSafe(string newContent)
        {
            return SetTextSchluesselSafe(newContent, false);
        }

        /// <summary>
        /// The limit comes from TextSchluesselMaxLength, which is the value the setter's
        /// CheckStringLength also uses, so a cut string already passes the setter.
        /// </summary>
        public bool SetTextSchluesselSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, TextSchluesselMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = TextSchluessel, MaxLength = TextSchluesselMaxLength };
            TextSchluessel = cutContent;
            return cut;
        }

		/// <summary>
		/// Supplement column for the text key, limited to 50 characters like TextSchluessel.
		/// </summary>
		public virtual string TSErgaenzung
		{
			get { return _tSErgaenzung; }
			set
			{
				if (_tSErgaenzung != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldTSErgaenzung);
					}
					BeginEdit<Buchung>(CFieldTSErgaenzung);
					CheckStringLength(TSErgaenzungMaxLength, ref value, CFieldTSErgaenzung);
					_tSErgaenzung = value;
					OnPropertyChanged(null, CFieldTSErgaenzung);
				}
			}
		}

        public int TSErgaenzungMaxLength
        {
            get
            {
                return 50;
            }
        }

        public bool SetTSErgaenzungSafe(string newContent)
        {
            return SetTSErgaenzungSafe(newContent, false);
        }

        public bool SetTSErgaenzungSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, TSErgaenzungMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = TSErgaenzung, MaxLength = TSErgaenzungMaxLength };
            TSErgaenzung = cutContent;
            return cut;
        }

		/// <summary>
		/// Amount column. Numeric setters like this one skip the connection and read-only checks
		/// and only begin an edit and notify.
		/// </summary>
		public virtual decimal Betrag
		{
			get { return _betrag; }
			set
			{
				if (_betrag != value)
				{
					BeginEdit<Buchung>(CFieldBetrag);
					_betrag = value;
					OnPropertyChanged(null, CFieldBetrag);
				}
			}
		}
        
		public virtual bool KursManuell
		{
			get { return _kursManuell; }
			set
			{
				if (_kursManuell != value)
				{
					BeginEdit<Buchung>(CFieldKursManuell);
					_kursManuell = value;
					OnPropertyChanged(null, CFieldKursManuell);
				}
			}
		}
        
		/// <summary>
		/// Foreign key to a counter-booking (another Buchung). A loaded GegenBuchung whose
		/// BuchungID differs from the new id is detached first.
		/// </summary>
		public virtual int? GegenBuchungID
		{
			get { return _gegenBuchungID; }
			set
			{
				try
				{
					_settingFK = true;
					if (_gegenBuchungID != value)
					{
						BeginEdit<Buchung>(CFieldGegenBuchungID);
						if (GegenBuchung != null && GegenBuchung.BuchungID != value) GegenBuchung = null;	
						_gegenBuchungID = value;
						OnPropertyChanged(null, CFieldGegenBuchungID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
        
		/// <summary>
		/// Plain numeric column without navigation handling, so a change never touches a related
		/// object.
		/// </summary>
		public virtual int? InterneKontoauszugNr
		{
			get { return _interneKontoauszugNr; }
			set
			{
				if (_interneKontoauszugNr != value)
				{
					BeginEdit<Buchung>(CFieldInterneKontoauszugNr);
					_interneKontoauszugNr = value;
					OnPropertyChanged(null, CFieldInterneKontoauszugNr);
				}
			}
		}
        
		public virtual int? InterneUmsatzabfrageNr
		{
			get { return _interneUmsatzabfrageNr; }
			set
			{
				if (_interneUmsatzabfrageNr != value)
				{
					BeginEdit<Buchung>(CFieldInterneUmsatzabfrageNr);
					_interneUmsatzabfrageNr = value;
					OnPropertyChanged(null, CFieldInterneUmsatzabfrageNr);
				}
			}
		}
        
		/// <summary>
		/// Foreign key to Erinnerung. It uses the same _settingFK bracket and mismatch detach as
		/// KennzeichnungID.
		/// </summary>
		public virtual int? ErinnerungID
		{
			get { return _erinnerungID; }
			set
			{
				try
				{
					_settingFK = true;
					if (_erinnerungID != value)
					{
						BeginEdit<Buchung>(CFieldErinnerungID);
						if (Erinnerung != null && Erinnerung.ErinnerungID != value) Erinnerung = null;	
						_erinnerungID = value;
						OnPropertyChanged(null, CFieldErinnerungID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
        
		/// <summary>
		/// Foreign key to Termin. A loaded Termin with a different TerminID is set to null before
		/// the id changes.
		/// </summary>
		public virtual int? TerminID
		{
			get { return _terminID; }
			set
			{
				try
				{
					_settingFK = true;
					if (_terminID != value)
					{
						BeginEdit<Buchung>(CFieldTerminID);
						if (Termin != null && Termin.TerminID != value) Termin = null;	
						_terminID = value;
						OnPropertyChanged(null, CFieldTerminID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
        
		/// <summary>
		/// Foreign key to Vertrag. It follows the same detach-on-mismatch rule as the other key
		/// setters.
		/// </summary>
		public virtual int? VertragID
		{
			get { return _vertragID; }
			set
			{
				try
				{
					_settingFK = true;
					if (_vertragID != value)
					{
						BeginEdit<Buchung>(CFieldVertragID);
						if (Vertrag != null && Vertrag.VertragID != value) Vertrag = null;	
						_vertragID = value;
						OnPropertyChanged(null, CFieldVertragID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}
        
		public virtual bool ManuellErwartet
		{
			get { return _manuellErwartet; }
			set
			{
				if (_manuellErwartet != value)
				{
					BeginEdit<Buchung>(CFieldManuellErwartet);
					_manuellErwartet = value;
					OnPropertyChanged(null, CFieldManuellErwartet);
				}
			}
		}

		/// <summary>
		/// Although named like a key, this setter has no navigation object or _settingFK handling.
		/// </summary>
		public virtual int? GKTransactionID
		{
			get { return _gKTransactionID; }
			set
			{
				if (_gKTransactionID != value)
				{
					BeginEdit<Buchung>(CFieldGKTransactionID);
					_gKTransactionID = value;
					OnPropertyChanged(null, CFieldGKTransactionID);
				}
			}
		}

		/// <summary>
		/// Unlike the other string columns, Hash skips the connection, read-only and length checks.
		/// </summary>
		public virtual string Hash
		{
			get { return _hash; }
			set
			{
				if (_hash != value)
				{
					BeginEdit<Buchung>(CFieldHash);
					_hash = value;
					OnPropertyChanged(null, CFieldHash);
				}
			}
		}

        public bool SetHashSafe(string newContent)
        {
            return SetHashSafe(newContent, false);
        }

        /// <summary>
        /// Assigns newContent unchanged and always returns false. exceptOnCut has no effect here,
        /// because no length limit is applied.
        /// </summary>
        public bool SetHashSafe(string newContent, bool exceptOnCut)
        {
            Hash = newContent;
            return false;
        }

		/// <summary>
		/// Nullable date column clamped to the PocoBase.MinPocoDate..MaxPocoDate range.
		/// </summary>
		public virtual DateTime? LTGrenztag
		{
			get { return _lTGrenztag; }
			set
			{
				// The setter also runs when the stored date equals DateTime.MinValue, even if the
				// same value is assigned again. A null stored value does not satisfy that test.
				// The test uses the unclamped value, so assigning an out-of-range date a second
				// time still passes it, because the stored, clamped date differs.
				if (_lTGrenztag == DateTime.MinValue || _lTGrenztag != value)
				{
					BeginEdit<Buchung>(CFieldLTGrenztag);
					// Null skips clamping and is stored as is. Example: a date before MinPocoDate
					// is stored as MinPocoDate, and one after MaxPocoDate is stored as
					// MaxPocoDate. Clamping happens after BeginEdit.
					if (value != null)
					{
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_lTGrenztag = value;
					OnPropertyChanged(null, CFieldLTGrenztag);
				}
			}
		}

		/// <summary>
		/// Booking-text column whose limit comes from the constant CBuchungstextMaxLength rather
		/// than a literal.
		/// </summary>
		public virtual string Buchungstext
		{
			get { return _buchungstext; }
			set
			{
				if (_buchungstext != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldBuchungstext);
					}
					BeginEdit<Buchung>(CFieldBuchungstext);
					CheckStringLength(BuchungstextMaxLength, ref value, CFieldBuchungstext);
					_buchungstext = value;
					OnPropertyChanged(null, CFieldBuchungstext);
				}
			}
		}

        public int BuchungstextMaxLength
        {
            get
            {
                return CBuchungstextMaxLength;
            }
        }

        public bool SetBuchungstextSafe(string newContent)
        {
            return SetBuchungstextSafe(newContent, false);
        }

        /// <summary>
        /// Both the cut and the exception use CBuchungstextMaxLength, the same value the property
        /// BuchungstextMaxLength returns to the setter.
        /// </summary>
        public bool SetBuchungstextSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, CBuchungstextMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = Buchungstext, MaxLength = CBuchungstextMaxLength };
            Buchungstext = cutContent;
            return cut;
        }

		/// <summary>
		/// Row-version bytes used for optimistic concurrency through GetRowVersion and
		/// SetRowVersion.
		/// </summary>
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			set
			{
				// StructuralEqualityComparer compares arrays element by element. A new array
				// holding the same bytes therefore begins no edit and raises no notification,
				// while reference inequality alone would.
				if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<Buchung>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
        
		/// <summary>
		/// SEPA end-to-end id column, limited to 150 characters.
		/// </summary>
		public virtual string EndToEndID
		{
			get { return _endToEndID; }
			set
			{
				if (_endToEndID != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldEndToEndID);
					}
					BeginEdit<Buchung>(CFieldEndToEndID);
					CheckStringLength(EndToEndIDMaxLength, ref value, CFieldEndToEndID);
					_endToEndID = value;
					OnPropertyChanged(null, CFieldEndToEndID);
				}
			}
		}

        public int EndToEndIDMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetEndToEndIDSafe(string newContent)
        {
            return SetEndToEndIDSafe(newContent, false);
        }

        public bool SetEndToEndIDSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            // The cut uses the constant CEndToEndIDMaxLength, while the setter checks
            // EndToEndIDMaxLength (150). Keep the two equal, or a string cut here can still be
            // changed by CheckStringLength.
            string cutContent = Utils.CutStringToLength(newContent, CEndToEndIDMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = EndToEndID, MaxLength = CEndToEndIDMaxLength };
            EndToEndID = cutContent;
            return cut;
        }

		/// <summary>
		/// Customer-reference column, limited to 150 characters.
		/// </summary>
		public virtual string CustomerReference
		{
			get { return _customerReference; }
			set
			{
				if (_customerReference != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldCustomerReference);
					}
					BeginEdit<Buchung>(CFieldCustomerReference);
					CheckStringLength(CustomerReferenceMaxLength, ref value, CFieldCustomerReference);
					_customerReference = value;
					OnPropertyChanged(null, CFieldCustomerReference);
				}
			}
		}

        public int CustomerReferenceMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetCustomerReferenceSafe(string newContent)
        {
            return SetCustomerReferenceSafe(newContent, false);
        }

        public bool SetCustomerReferenceSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            // Cuts against CCustomerReferenceMaxLength, while the setter validates against
            // CustomerReferenceMaxLength. Both limits must agree.
            string cutContent = Utils.CutStringToLength(newContent, CCustomerReferenceMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = CustomerReference, MaxLength = CCustomerReferenceMaxLength };
            CustomerReference = cutContent;
            return cut;
        }

		/// <summary>
		/// Mandate-reference column, limited to 150 characters.
		/// </summary>
		public virtual string MandateReference
		{
			get { return _mandateReference; }
			set
			{
				if (_mandateReference != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldMandateReference);
					}
					BeginEdit<Buchung>(CFieldMandateReference);
					CheckStringLength(MandateReferenceMaxLength, ref value, CFieldMandateReference);
					_mandateReference = value;
					OnPropertyChanged(null, CFieldMandateReference);
				}
			}
		}

        public int MandateReferenceMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetMandateReferenceSafe(string newContent)
        {
            return SetMandateReferenceSafe(newContent, false);
        }

        public bool SetMandateReferenceSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            // Uses the constant CMandateReferenceMaxLength for both the cut and the exception's
            // MaxLength.
            string cutContent = Utils.CutStringToLength(newContent, CMandateReferenceMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = MandateReference, MaxLength = CMandateReferenceMaxLength };
            MandateReference = cutContent;
            return cut;
        }

		/// <summary>
		/// Creditor-id column, limited to 150 characters.
		/// </summary>
		public virtual string CreditorID
		{
			get { return _creditorID; }
			set
			{
				if (_creditorID != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldCreditorID);
					}
					BeginEdit<Buchung>(CFieldCreditorID);
					CheckStringLength(CreditorIDMaxLength, ref value, CFieldCreditorID);
					_creditorID = value;
					OnPropertyChanged(null, CFieldCreditorID);
				}
			}
		}

        public int CreditorIDMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetCreditorIDSafe(string newContent)
        {
            return SetCreditorIDSafe(newContent, false);
        }

        public bool SetCreditorIDSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, CCreditorIDMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = CreditorID, MaxLength = CCreditorIDMaxLength };
            CreditorID = cutContent;
            return cut;
        }

		/// <summary>
		/// Originator-id column, limited to 150 characters.
		/// </summary>
		public virtual string OriginatorID
		{
			get { return _originatorID; }
			set
			{
				if (_originatorID != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldOriginatorID);
					}
					BeginEdit<Buchung>(CFieldOriginatorID);
					CheckStringLength(OriginatorIDMaxLength, ref value, CFieldOriginatorID);
					_originatorID = value;
					OnPropertyChanged(null, CFieldOriginatorID);
				}
			}
		}

        public int OriginatorIDMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetOriginatorIDSafe(string newContent)
        {
            return SetOriginatorIDSafe(newContent, false);
        }

        public bool SetOriginatorIDSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, COriginatorIDMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = OriginatorID, MaxLength = COriginatorIDMaxLength };
            OriginatorID = cutContent;
            return cut;
        }

		/// <summary>
		/// Deviating-client column, limited to 150 characters.
		/// </summary>
		public virtual string DeviatingClient
		{
			get { return _deviatingClient; }
			set
			{
				if (_deviatingClient != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldDeviatingClient);
					}
					BeginEdit<Buchung>(CFieldDeviatingClient);
					CheckStringLength(DeviatingClientMaxLength, ref value, CFieldDeviatingClient);
					_deviatingClient = value;
					OnPropertyChanged(null, CFieldDeviatingClient);
				}
			}
		}

        public int DeviatingClientMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetDeviatingClientSafe(string newContent)
        {
            return SetDeviatingClientSafe(newContent, false);
        }

        public bool SetDeviatingClientSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            string cutContent = Utils.CutStringToLength(newContent, CDeviatingClientMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = DeviatingClient, MaxLength = CDeviatingClientMaxLength };
            DeviatingClient = cutContent;
            return cut;
        }

		/// <summary>
		/// Nullable integer column with no range check in this setter. Any int or null is stored.
		/// </summary>
		public virtual int? DirDebType
		{
			get { return _dirDebType; }
			set
			{
				if (_dirDebType != value)
				{
					BeginEdit<Buchung>(CFieldDirDebType);
					_dirDebType = value;
					OnPropertyChanged(null, CFieldDirDebType);
				}
			}
		}

		/// <summary>
		/// Mandate date, clamped to the PocoBase date range the same way as LTGrenztag.
		/// </summary>
		public virtual DateTime? MandateDate
		{
			get { return _mandateDate; }
			set
			{
				if (_mandateDate == DateTime.MinValue || _mandateDate != value)
				{
					BeginEdit<Buchung>(CFieldMandateDate);
					if (value != null)
					{
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_mandateDate = value;
					OnPropertyChanged(null, CFieldMandateDate);
				}
			}
		}

		public virtual int? SteuerRelevanz
		{
			get { return _steuerRelevanz; }
			set
			{
				if (_steuerRelevanz != value)
				{
					BeginEdit<Buchung>(CFieldSteuerRelevanz);
					_steuerRelevanz = value;
					OnPropertyChanged(null, CFieldSteuerRelevanz);
				}
			}
		}

		public virtual bool SteuerAbschreibung
		{
			get { return _steuerAbschreibung; }
			set
			{
				if (_steuerAbschreibung != value)
				{
					BeginEdit<Buchung>(CFieldSteuerAbschreibung);
					_steuerAbschreibung = value;
					OnPropertyChanged(null, CFieldSteuerAbschreibung);
				}
			}
		}
        
		/// <summary>
		/// Non-nullable int with no validation here. Zero and negative values are stored unchanged.
		/// </summary>
		public virtual int SteuerAbschreibungsdauer
		{
			get { return _steuerAbschreibungsdauer; }
			set
			{
				if (_steuerAbschreibungsdauer != value)
				{
					BeginEdit<Buchung>(CFieldSteuerAbschreibungsdauer);
					_steuerAbschreibungsdauer = value;
					OnPropertyChanged(null, CFieldSteuerAbschreibungsdauer);
				}
			}
		}
        
		public virtual int? KtBuchungId
		{
			get { return _ktBuchungId; }
			set
			{
				if (_ktBuchungId != value)
				{
					BeginEdit<Buchung>(CFieldKtBuchungId);
					_ktBuchungId = value;
					OnPropertyChanged(null, CFieldKtBuchungId);
				}
			}
		}

		/// <summary>
		/// Nullable date clamped to MinPocoDate..MaxPocoDate. It re-enters the setter when the
		/// stored value is DateTime.MinValue.
		/// </summary>
		public virtual DateTime? AuswDate
		{
			get { return _auswDate; }
			set
			{
				if (_auswDate == DateTime.MinValue || _auswDate != value)
				{
					BeginEdit<Buchung>(CFieldAuswDate);
					if (value != null)
					{
						if (value < PocoBase.MinPocoDate)
							value = PocoBase.MinPocoDate;
						else if (value > PocoBase.MaxPocoDate)
							value = PocoBase.MaxPocoDate;
					}
					_auswDate = value;
					OnPropertyChanged(null, CFieldAuswDate);
				}
			}
		}

		public virtual bool Fixkosten
		{
			get { return _fixkosten; }
			set
			{
				if (_fixkosten != value)
				{
					BeginEdit<Buchung>(CFieldFixkosten);
					_fixkosten = value;
					OnPropertyChanged(null, CFieldFixkosten);
				}
			}
		}

		/// <summary>
		/// Nullable Guid column. Equality uses the lifted comparison, so null to null makes no
		/// change.
		/// </summary>
		public virtual Guid? FbGuid
		{
			get { return _fbGuid; }
			set
			{
				if (_fbGuid != value)
				{
					BeginEdit<Buchung>(CFieldFbGuid);
					_fbGuid = value;
					OnPropertyChanged(null, CFieldFbGuid);
				}
			}
		}

		/// <summary>
		/// Different-originator column, limited to 150 characters.
		/// </summary>
		public virtual string DifferentOriginator
		{
			get { return _differentOriginator; }
			set
			{
				if (_differentOriginator != value)
				{
					if (LoadingFromDatabase == false && UnitOfWork != null)
					{
						if (!AcceptUnregisteredChanges) CheckIsConnected();
						if (!AcceptReadOnlyProperties) CheckIsReadOnly(CFieldDifferentOriginator);
					}
					BeginEdit<Buchung>(CFieldDifferentOriginator);
					CheckStringLength(DifferentOriginatorMaxLength, ref value, CFieldDifferentOriginator);
					_differentOriginator = value;
					OnPropertyChanged(null, CFieldDifferentOriginator);
				}
			}
		}

        public int DifferentOriginatorMaxLength
        {
            get
            {
                return 150;
            }
        }

        public bool SetDifferentOriginatorSafe(string newContent)
        {
            return SetDifferentOriginatorSafe(newContent, false);
        }

        public bool SetDifferentOriginatorSafe(string newContent, bool exceptOnCut)
        {
            bool cut = false;
            // The cut uses CDifferentOriginatorMaxLength, while the setter checks
            // DifferentOriginatorMaxLength.
            string cutContent = Utils.CutStringToLength(newContent, CDifferentOriginatorMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException() { PropertyName = DifferentOriginator, MaxLength = CDifferentOriginatorMaxLength };
            DifferentOriginator = cutContent;
            return cut;
        }

        /// <summary>
        /// Neuen Unstable-Poco erzeugen. 
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            // The override returns a fresh Buchung, so the base class builds new instances of the
            // concrete type.
            return new Buchung();
        }

		/// <summary>
		/// Allen Editierungsstatus löschen. 
		/// </summary>
        public override void RestorePocoState()
        {
            // The base state is restored first, then every cached navigation object and related
            // set is dropped. Only the reference fields are cleared. Foreign-key id fields such as
            // _kennzeichnungID keep their values.
            base.RestorePocoState();
            _adresse = null;
            _ausgangskorbSet = null;
            _carMaKostenerfassungSet = null;
            _splittBuchungSet = null;
            _splittHauptBuchung = null;
            _erinnerung = null;
            _gegenKonto = null;
            _kategorie1 = null;
            _kategorie2 = null;
            _kategorie3 = null;
            _kategorie4 = null;
            _kategorie5 = null;
            _kennzeichnung = null;
            _konto = null;
            _termin = null;
            _vertrag = null;
            _depotOrderSet = null;
            _dokumentZuordnungSet = null;
            _vDAutoBenzinSet = null;
            _gegenBuchung = null;
        }
        
        #region Nullable properties fuer Ados

        /// <summary>
        /// Reads SSMA_TimeStamp as an unsigned 64-bit row version through
        /// PocoBase.ConvertByteArrayToUInt64.
        /// </summary>
        protected override UInt64 GetRowVersion()
        {
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Writes through the SSMA_TimeStamp property rather than the field, so a changed version
        /// begins an edit and raises a notification. An equal byte sequence does neither.
        /// </summary>
        protected override void SetRowVersion(UInt64 rowVersion)
        {
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        #endregion

        /// <summary>
        /// Dependend-Sets (die bei einem ReFetch reseted werden muessen) zuruecksetzen. 
        /// </summary>
        public override void ResetDependendSets()
        {
            // After the base reset, each related entity that this booking points to has its own
            // set of bookings reset. Those sets then no longer reflect this booking's state before
            // the refetch.
            base.ResetDependendSets();
            // Each navigation property is read once into a local, so the null test and the reset
            // call act on the same object.
            Adresse adresse = Adresse;
            if (adresse != null)
                adresse.ResetBuchungSet();
            Buchung splittHauptBuchung = SplittHauptBuchung;
            if (splittHauptBuchung != null)
                splittHauptBuchung.ResetSplittBuchungSet();
            Erinnerung erinnerung = Erinnerung;
            if (erinnerung != null)
                erinnerung.ResetBuchungs();
            // Konto has two separate sets. The GegenKonto side resets ResetBuchungGegenKontoIDSet,
            // and the Konto side resets ResetBuchungKontoIDSet.
            Konto gegenKonto = GegenKonto;
            if (gegenKonto != null)
                gegenKonto.ResetBuchungGegenKontoIDSet();
            // Each of the five category slots maps to its own per-slot set on Kategorie, so the
            // same Kategorie may be reset several times.
            Kategorie kategorie1 = Kategorie1;
            if (kategorie1 != null)
                kategorie1.ResetBuchungMitKategorie1Set();
            Kategorie kategorie2 = Kategorie2;
            if (kategorie2 != null)
                kategorie2.ResetBuchungMitKategorie2Set();
            Kategorie kategorie3 = Kategorie3;
            if (kategorie3 != null)
                kategorie3.ResetBuchungMitKategorie3Set();
            Kategorie kategorie4 = Kategorie4;
            if (kategorie4 != null)
                kategorie4.ResetBuchungMitKategorie4Set();
            Kategorie kategorie5 = Kategorie5;
            if (kategorie5 != null)
                kategorie5.ResetBuchungMitKategorie5Set();
            Kennzeichnung kennzeichnung = Kennzeichnung;
            if (kennzeichnung != null)
                kennzeichnung.ResetBuchungSet();
            // The account this booking belongs to resets its KontoID-based booking set. Any
            // reference that is null is skipped.
            Konto konto = Konto;
            if (konto != null)
                konto.ResetBuchungKontoIDSet();
            Termin termin = Termin;
            if (termin != null)
                termin.ResetBuchungSet();
            Vertrag vertrag = Vertrag;
            if (vertrag != null)
                vertrag.ResetBuchungSet();
        }
    }
}
