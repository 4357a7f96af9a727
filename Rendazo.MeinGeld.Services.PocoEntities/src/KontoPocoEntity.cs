namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using Rendazo.Banking.Adapter.Interfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;

    public partial class Konto : KontoBase, IPrognoseKonto, IPocoWithDocument, IBankAccount, IKontoPlain
    {
        public virtual System.Nullable<int> TilgungskategorieID
        {
            get => _tilgungskategorieID;
            set
            {
                try
                {
                    // The flag is raised before anything else and lowered in the finally block, so
                    // it is reset even when BeginEdit, the navigation reset or a listener throws.
                    // Code that reads _settingFK can then tell a key change apart from a change
                    // made through the navigation property.
                    _settingFK = true;
                    // Nullable comparison is lifted, so null to 5 and 5 to null both count as
                    // changes, while null to null does not. An unchanged key records no undo entry
                    // and raises no notification.
                    if (_tilgungskategorieID != value)
                    {
                        // BeginEdit runs while the old key is still stored, so the undo record
                        // captures the previous value and not the new one.
                        BeginEdit<Konto>(CFieldTilgungskategorieID);
                        // The loaded category is dropped only when its key disagrees with the new
                        // ID. Leaving it would let the reference and the scalar key point at
                        // different rows. When the key matches, or nothing is loaded, the
                        // reference is kept as it is.
                        if ((TilgungsKategorie != null) && (TilgungsKategorie.KategorieID != value))
                        {
                            TilgungsKategorie = null;
                        }

                        // The field is written after the reference is cleared. A listener reacting
                        // to the navigation change therefore still sees the old key.
                        _tilgungskategorieID = value;
                        OnPropertyChanged(null, CFieldTilgungskategorieID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual System.Nullable<int> VLWann
        {
            get => _vLWann;
            set
            {
                // Setting the same value again is a no-op: no undo entry and no PropertyChanged.
                // The same guard is used by every plain setter below, so repeated assignments from
                // bindings cost nothing.
                if (_vLWann != value)
                {
                    // The undo snapshot must be taken before the field changes. Moving this call
                    // below the assignment would record the new value as the old one.
                    BeginEdit<Konto>(CFieldVLWann);
                    _vLWann = value;
                    // Listeners are told only after the field holds the new value, so a handler
                    // that reads the property gets the current state.
                    OnPropertyChanged(null, CFieldVLWann);
                }
            }
        }

        public virtual System.Nullable<decimal> VLBetrag
        {
            get => _vLBetrag;
            set
            {
                if (_vLBetrag != value)
                {
                    BeginEdit<Konto>(CFieldVLBetrag);
                    _vLBetrag = value;
                    OnPropertyChanged(null, CFieldVLBetrag);
                }
            }
        }

        public virtual System.Nullable<int> VLZahlungam
        {
            get => _vLZahlungam;
            set
            {
                if (_vLZahlungam != value)
                {
                    BeginEdit<Konto>(CFieldVLZahlungam);
                    _vLZahlungam = value;
                    OnPropertyChanged(null, CFieldVLZahlungam);
                }
            }
        }

        public virtual int Bestaetigung
        {
            get => _bestaetigung;
            set
            {
                if (_bestaetigung != value)
                {
                    BeginEdit<Konto>(CFieldBestaetigung);
                    _bestaetigung = value;
                    OnPropertyChanged(null, CFieldBestaetigung);
                }
            }
        }

        public virtual System.Nullable<bool> Uebernehmen
        {
            get => _uebernehmen;
            set
            {
                if (_uebernehmen != value)
                {
                    BeginEdit<Konto>(CFieldUebernehmen);
                    _uebernehmen = value;
                    OnPropertyChanged(null, CFieldUebernehmen);
                }
            }
        }

        public virtual bool Aktualisieren
        {
            get => _aktualisieren;
            set
            {
                if (_aktualisieren != value)
                {
                    BeginEdit<Konto>(CFieldAktualisieren);
                    _aktualisieren = value;
                    OnPropertyChanged(null, CFieldAktualisieren);
                }
            }
        }

        public virtual System.Nullable<int> Medium
        {
            get => _medium;
            set
            {
                if (_medium != value)
                {
                    BeginEdit<Konto>(CFieldMedium);
                    _medium = value;
                    OnPropertyChanged(null, CFieldMedium);
                }
            }
        }

        public virtual System.Nullable<bool> Anzeigen
        {
            get => _anzeigen;
            set
            {
                if (_anzeigen != value)
                {
                    BeginEdit<Konto>(CFieldAnzeigen);
                    _anzeigen = value;
                    OnPropertyChanged(null, CFieldAnzeigen);
                }
            }
        }

        public virtual System.Nullable<decimal> Wertsteigerung1
        {
            get => _wertsteigerung1;
            set
            {
                if (_wertsteigerung1 != value)
                {
                    BeginEdit<Konto>(CFieldWertsteigerung1);
                    _wertsteigerung1 = value;
                    OnPropertyChanged(null, CFieldWertsteigerung1);
                }
            }
        }

        public virtual System.Nullable<decimal> Wertsteigerung2
        {
            get => _wertsteigerung2;
            set
            {
                if (_wertsteigerung2 != value)
                {
                    BeginEdit<Konto>(CFieldWertsteigerung2);
                    _wertsteigerung2 = value;
                    OnPropertyChanged(null, CFieldWertsteigerung2);
                }
            }
        }

        public virtual System.Nullable<bool> SammlerSeparat
        {
            get => _sammlerSeparat;
            set
            {
                if (_sammlerSeparat != value)
                {
                    BeginEdit<Konto>(CFieldSammlerSeparat);
                    _sammlerSeparat = value;
                    OnPropertyChanged(null, CFieldSammlerSeparat);
                }
            }
        }

        public virtual System.Nullable<int> FPlanMasterID
        {
            get => _fPlanMasterID;
            set
            {
                try
                {
                    // This follows the same pattern as TilgungskategorieID. The flag covers the
                    // whole setter and is cleared in finally whatever happens.
                    _settingFK = true;
                    if (_fPlanMasterID != value)
                    {
                        BeginEdit<Konto>(CFieldFPlanMasterID);
                        // The loaded plan master is cleared when its ID differs from the new key,
                        // so the reference and the key cannot disagree after this setter. A null
                        // key always clears a loaded plan master, because its ID is then compared
                        // with null.
                        if ((FPlanMaster != null) && (FPlanMaster.FPlanMasterID != value))
                        {
                            FPlanMaster = null;
                        }

                        // The key is stored only after the stale reference is gone.
                        _fPlanMasterID = value;
                        OnPropertyChanged(null, CFieldFPlanMasterID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual System.Nullable<int> KreditId
        {
            get => _kreditId;
            set
            {
                if (_kreditId != value)
                {
                    BeginEdit<Konto>(CFieldKreditId);
                    _kreditId = value;
                    OnPropertyChanged(null, CFieldKreditId);
                }
            }
        }

        public virtual System.Nullable<int> KreditTyp
        {
            get => _kreditTyp;
            set
            {
                if (_kreditTyp != value)
                {
                    BeginEdit<Konto>(CFieldKreditTyp);
                    _kreditTyp = value;
                    OnPropertyChanged(null, CFieldKreditTyp);
                }
            }
        }

        public virtual System.Nullable<bool> KreditAuto
        {
            get => _kreditAuto;
            set
            {
                if (_kreditAuto != value)
                {
                    BeginEdit<Konto>(CFieldKreditAuto);
                    _kreditAuto = value;
                    OnPropertyChanged(null, CFieldKreditAuto);
                }
            }
        }

        public virtual System.Nullable<int> KreditZvId
        {
            get => _kreditZvId;
            set
            {
                if (_kreditZvId != value)
                {
                    BeginEdit<Konto>(CFieldKreditZvId);
                    _kreditZvId = value;
                    OnPropertyChanged(null, CFieldKreditZvId);
                }
            }
        }

        public virtual System.Nullable<bool> KontoAktiv
        {
            get => _kontoAktiv;
            set
            {
                if (_kontoAktiv != value)
                {
                    BeginEdit<Konto>(CFieldKontoAktiv);
                    _kontoAktiv = value;
                    OnPropertyChanged(null, CFieldKontoAktiv);
                }
            }
        }

        public virtual System.Nullable<int> NewOrder
        {
            get => _newOrder;
            set
            {
                if (_newOrder != value)
                {
                    BeginEdit<Konto>(CFieldNewOrder);
                    _newOrder = value;
                    OnPropertyChanged(null, CFieldNewOrder);
                }
            }
        }

        public virtual string URL
        {
            get => _uRL;
            set
            {
                if (_uRL != value)
                {
                    BeginEdit<Konto>(CFieldURL);
                    _uRL = value;
                    OnPropertyChanged(null, CFieldURL);
                }
            }
        }

        ///<summary><para>Safe setter for string property URL</para>
        ///</summary>
        public bool SetURLSafe(string newContent) => SetURLSafe(newContent, false);

        ///<summary><para>Safe setter for string property URL</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetURLSafe(string newContent, bool exceptOnCut)
        {
            URL = newContent;
            return false;
        }

        public virtual string AccountSetupData
        {
            get => _accountSetupData;
            set
            {
                if (_accountSetupData != value)
                {
                    BeginEdit<Konto>(CFieldAccountSetupData);
                    _accountSetupData = value;
                    OnPropertyChanged(null, CFieldAccountSetupData);
                }
            }
        }

        ///<summary><para>Safe setter for string property AccountSetupData</para>
        ///</summary>
        public bool SetAccountSetupDataSafe(string newContent) => SetAccountSetupDataSafe(newContent, false);

        ///<summary><para>Safe setter for string property AccountSetupData</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetAccountSetupDataSafe(string newContent, bool exceptOnCut)
        {
            AccountSetupData = newContent;
            return false;
        }

        public virtual System.Nullable<int> AuszugOrdner
        {
            get => _auszugOrdner;
            set
            {
                if (_auszugOrdner != value)
                {
                    BeginEdit<Konto>(CFieldAuszugOrdner);
                    _auszugOrdner = value;
                    OnPropertyChanged(null, CFieldAuszugOrdner);
                }
            }
        }

        public virtual System.Nullable<int> WaehrungID
        {
            get => _waehrungID;
            set
            {
                try
                {
                    // This is the foreign-key pattern again: the flag stays raised while the
                    // currency reference may be reset below.
                    _settingFK = true;
                    if (_waehrungID != value)
                    {
                        BeginEdit<Konto>(CFieldWaehrungID);
                        // Setting WaehrungID to null drops any loaded currency, since a loaded
                        // currency's ID never equals null under lifted comparison.
                        if ((Waehrung != null) && (Waehrung.WaehrungID != value))
                        {
                            Waehrung = null;
                        }

                        _waehrungID = value;
                        OnPropertyChanged(null, CFieldWaehrungID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual string WaehrungSymbol
        {
            get => _waehrungSymbol;
            set
            {
                // The comparison uses the raw incoming value, before it is length-checked. A value
                // that differs only in text beyond the limit still counts as a change.
                if (_waehrungSymbol != value)
                {
                    // Undo is recorded before CheckStringLength runs. If the check throws, an edit
                    // has already been opened for this field.
                    BeginEdit<Konto>(CFieldWaehrungSymbol);
                    // CheckStringLength receives the value by ref, so it may replace it before it
                    // is stored. Whatever it leaves in value is what the field and the
                    // notification get.
                    CheckStringLength(WaehrungSymbolMaxLength, ref value, CFieldWaehrungSymbol);
                    _waehrungSymbol = value;
                    OnPropertyChanged(null, CFieldWaehrungSymbol);
                }
            }
        }

        /// <summary>
        /// This limit is repeated as the literal 5 in SetWaehrungSymbolSafe. Both must change
        /// together, or the safe setter will cut to a length different from the one the property
        /// enforces.
        /// </summary>
        public int WaehrungSymbolMaxLength => 5;

        ///<summary><para>Safe setter for string property WaehrungSymbol</para>
        ///</summary>
        public bool SetWaehrungSymbolSafe(string newContent) => SetWaehrungSymbolSafe(newContent, false);

        ///<summary><para>Safe setter for string property WaehrungSymbol</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetWaehrungSymbolSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // The text is cut first and the outcome judged afterwards. For example, "ABCDEFG" (7
            // characters) becomes "ABCDE" with lCut true, and "EUR" passes unchanged with lCut
            // false.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, WaehrungSymbolMaxLength, out lCut);
            // The exception is thrown only when cutting happened and the caller asked for
            // strictness. Because it is raised before any assignment, the property keeps its
            // previous value and no undo entry is recorded.
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(WaehrungSymbol), MaxLength = WaehrungSymbolMaxLength};
            }
            // Assigning through the property, not the field, keeps change detection, undo
            // recording, the length check and notification in one place.
            WaehrungSymbol = lSafe;
            // The result tells the caller whether data was lost. It is true only when the input
            // was longer than the limit.
            return lCut;
        }

        public virtual System.Nullable<int> LetzteKtoAuszugNr
        {
            get => _letzteKtoAuszugNr;
            set
            {
                if (_letzteKtoAuszugNr != value)
                {
                    BeginEdit<Konto>(CFieldLetzteKtoAuszugNr);
                    _letzteKtoAuszugNr = value;
                    OnPropertyChanged(null, CFieldLetzteKtoAuszugNr);
                }
            }
        }

        public virtual string InstitutsMeldungMD5
        {
            get => _institutsMeldungMD5;
            set
            {
                if (_institutsMeldungMD5 != value)
                {
                    BeginEdit<Konto>(CFieldInstitutsMeldungMD5);
                    _institutsMeldungMD5 = value;
                    OnPropertyChanged(null, CFieldInstitutsMeldungMD5);
                }
            }
        }

        ///<summary><para>Safe setter for string property InstitutsMeldungMD5</para>
        ///</summary>
        public bool SetInstitutsMeldungMD5Safe(string newContent) => SetInstitutsMeldungMD5Safe(newContent, false);

        ///<summary><para>Safe setter for string property InstitutsMeldungMD5</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetInstitutsMeldungMD5Safe(string newContent, bool exceptOnCut)
        {
            InstitutsMeldungMD5 = newContent;
            return false;
        }

        public virtual System.Nullable<bool> AutoBestandsabfrage
        {
            get => _autoBestandsabfrage;
            set
            {
                if (_autoBestandsabfrage != value)
                {
                    BeginEdit<Konto>(CFieldAutoBestandsabfrage);
                    _autoBestandsabfrage = value;
                    OnPropertyChanged(null, CFieldAutoBestandsabfrage);
                }
            }
        }

        public virtual string GKInterneID
        {
            get => _gKInterneID;
            set
            {
                if (_gKInterneID != value)
                {
                    BeginEdit<Konto>(CFieldGKInterneID);
                    // A value over 11 characters reaches CheckStringLength here. The safe setter
                    // below cuts it first, so the property receives at most 11 characters from
                    // that path.
                    CheckStringLength(GKInterneIDMaxLength, ref value, CFieldGKInterneID);
                    _gKInterneID = value;
                    OnPropertyChanged(null, CFieldGKInterneID);
                }
            }
        }

        /// <summary>
        /// The literal 11 in SetGKInterneIDSafe must stay equal to this limit.
        /// </summary>
        public int GKInterneIDMaxLength => 11;

        ///<summary><para>Safe setter for string property GKInterneID</para>
        ///</summary>
        public bool SetGKInterneIDSafe(string newContent) => SetGKInterneIDSafe(newContent, false);

        ///<summary><para>Safe setter for string property GKInterneID</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetGKInterneIDSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // With a limit of 11, a 14-character input keeps its first 11 characters and reports
            // lCut as true.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, GKInterneIDMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                // Throwing before the assignment leaves GKInterneID untouched when strict mode
                // rejects the input.
                throw new StringPropertyToLongException(){PropertyName = nameof(GKInterneID), MaxLength = GKInterneIDMaxLength};
            }
            GKInterneID = lSafe;
            return lCut;
        }

        public virtual System.Nullable<decimal> GKMaxBetrag
        {
            get => _gKMaxBetrag;
            set
            {
                if (_gKMaxBetrag != value)
                {
                    BeginEdit<Konto>(CFieldGKMaxBetrag);
                    _gKMaxBetrag = value;
                    OnPropertyChanged(null, CFieldGKMaxBetrag);
                }
            }
        }

        public virtual System.Nullable<decimal> GKLimit
        {
            get => _gKLimit;
            set
            {
                if (_gKLimit != value)
                {
                    BeginEdit<Konto>(CFieldGKLimit);
                    _gKLimit = value;
                    OnPropertyChanged(null, CFieldGKLimit);
                }
            }
        }

        public virtual string GKKartentyp
        {
            get => _gKKartentyp;
            set
            {
                if (_gKKartentyp != value)
                {
                    BeginEdit<Konto>(CFieldGKKartentyp);
                    CheckStringLength(GKKartentypMaxLength, ref value, CFieldGKKartentyp);
                    _gKKartentyp = value;
                    OnPropertyChanged(null, CFieldGKKartentyp);
                }
            }
        }

        /// <summary>
        /// The limit comes from the shared constant, and the safe setter uses the same constant. A
        /// change to CGKKartentypMaxLength therefore updates both paths at once.
        /// </summary>
        public int GKKartentypMaxLength => CGKKartentypMaxLength;

        ///<summary><para>Safe setter for string property GKKartentyp</para>
        ///</summary>
        public bool SetGKKartentypSafe(string newContent) => SetGKKartentypSafe(newContent, false);

        ///<summary><para>Safe setter for string property GKKartentyp</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetGKKartentypSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // Both the cut and the exception use CGKKartentypMaxLength, so the reported MaxLength
            // always matches the length actually applied.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CGKKartentypMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(GKKartentyp), MaxLength = CGKKartentypMaxLength};
            }
            GKKartentyp = lSafe;
            return lCut;
        }

        public virtual string ShortCut
        {
            get => _shortCut;
            set
            {
                if (_shortCut != value)
                {
                    BeginEdit<Konto>(CFieldShortCut);
                    // Only one character is allowed here. CheckStringLength decides what happens
                    // to longer input on this direct path.
                    CheckStringLength(ShortCutMaxLength, ref value, CFieldShortCut);
                    _shortCut = value;
                    OnPropertyChanged(null, CFieldShortCut);
                }
            }
        }

        /// <summary>
        /// The literal 1 in SetShortCutSafe must match this value.
        /// </summary>
        public int ShortCutMaxLength => 1;

        ///<summary><para>Safe setter for string property ShortCut</para>
        ///</summary>
        public bool SetShortCutSafe(string newContent) => SetShortCutSafe(newContent, false);

        ///<summary><para>Safe setter for string property ShortCut</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetShortCutSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // With a limit of 1, "ab" becomes "a" with lCut true. A single character or an empty
            // string passes unchanged.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, ShortCutMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                // The exception carries the property name and limit, so the caller can report
                // which field was too long without parsing text.
                throw new StringPropertyToLongException(){PropertyName = nameof(ShortCut), MaxLength = ShortCutMaxLength};
            }
            ShortCut = lSafe;
            return lCut;
        }

        public virtual System.Nullable<int> KennzeichnungID
        {
            get => _kennzeichnungID;
            set
            {
                try
                {
                    // This is the foreign-key pattern for the marker. The flag is cleared in
                    // finally even if a listener throws.
                    _settingFK = true;
                    if (_kennzeichnungID != value)
                    {
                        BeginEdit<Konto>(CFieldKennzeichnungID);
                        // A loaded marker whose ID differs from the new key is dropped, so the two
                        // never disagree after the setter.
                        if ((Kennzeichnung != null) && (Kennzeichnung.KennzeichnungID != value))
                        {
                            Kennzeichnung = null;
                        }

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

        public virtual System.Nullable<int> ErinnerungID
        {
            get => _erinnerungID;
            set
            {
                try
                {
                    // This is the foreign-key pattern for the reminder. The flag guards the
                    // reference reset below.
                    _settingFK = true;
                    if (_erinnerungID != value)
                    {
                        BeginEdit<Konto>(CFieldErinnerungID);
                        // Clearing the loaded reminder on a key mismatch keeps the navigation
                        // reference and ErinnerungID consistent.
                        if ((Erinnerung != null) && (Erinnerung.ErinnerungID != value))
                        {
                            Erinnerung = null;
                        }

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

        public virtual string IBAN
        {
            get => _iBAN;
            set
            {
                if (_iBAN != value)
                {
                    BeginEdit<Konto>(CFieldIBAN);
                    // The IBAN is held to CIBANMaxLength on the direct path as well. What happens
                    // to longer input depends on CheckStringLength.
                    CheckStringLength(IBANMaxLength, ref value, CFieldIBAN);
                    _iBAN = value;
                    OnPropertyChanged(null, CFieldIBAN);
                }
            }
        }

        /// <summary>
        /// The property and SetIBANSafe both read CIBANMaxLength, so the limit is defined once.
        /// </summary>
        public int IBANMaxLength => CIBANMaxLength;

        ///<summary><para>Safe setter for string property IBAN</para>
        ///</summary>
        public bool SetIBANSafe(string newContent) => SetIBANSafe(newContent, false);

        ///<summary><para>Safe setter for string property IBAN</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetIBANSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // Only the length is handled here. The text is cut to CIBANMaxLength and is otherwise
            // passed on as given.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CIBANMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(IBAN), MaxLength = CIBANMaxLength};
            }
            IBAN = lSafe;
            return lCut;
        }

        public virtual string BIC
        {
            get => _bIC;
            set
            {
                if (_bIC != value)
                {
                    BeginEdit<Konto>(CFieldBIC);
                    CheckStringLength(BICMaxLength, ref value, CFieldBIC);
                    _bIC = value;
                    OnPropertyChanged(null, CFieldBIC);
                }
            }
        }

        /// <summary>
        /// SetBICSafe repeats this 11 as a literal. Keep the two equal.
        /// </summary>
        public int BICMaxLength => 11;

        ///<summary><para>Safe setter for string property BIC</para>
        ///</summary>
        public bool SetBICSafe(string newContent) => SetBICSafe(newContent, false);

        ///<summary><para>Safe setter for string property BIC</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetBICSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // An input of 11 characters or fewer passes unchanged. Longer input keeps its first 11
            // characters.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, BICMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(BIC), MaxLength = BICMaxLength};
            }
            BIC = lSafe;
            return lCut;
        }

        public virtual string KontaktID
        {
            get => _kontaktID;
            set
            {
                if (_kontaktID != value)
                {
                    BeginEdit<Konto>(CFieldKontaktID);
                    CheckStringLength(KontaktIDMaxLength, ref value, CFieldKontaktID);
                    _kontaktID = value;
                    OnPropertyChanged(null, CFieldKontaktID);
                }
            }
        }

        /// <summary>
        /// The literal 255 in SetKontaktIDSafe must match this limit.
        /// </summary>
        public int KontaktIDMaxLength => 255;

        ///<summary><para>Safe setter for string property KontaktID</para>
        ///</summary>
        public bool SetKontaktIDSafe(string newContent) => SetKontaktIDSafe(newContent, false);

        ///<summary><para>Safe setter for string property KontaktID</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetKontaktIDSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // A 300-character input becomes 255 characters with lCut true.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, KontaktIDMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(KontaktID), MaxLength = KontaktIDMaxLength};
            }
            KontaktID = lSafe;
            return lCut;
        }

        public virtual string HBCIName
        {
            get => _hBCIName;
            set
            {
                if (_hBCIName != value)
                {
                    BeginEdit<Konto>(CFieldHBCIName);
                    CheckStringLength(HBCINameMaxLength, ref value, CFieldHBCIName);
                    _hBCIName = value;
                    OnPropertyChanged(null, CFieldHBCIName);
                }
            }
        }

        /// <summary>
        /// The literal 255 in SetHBCINameSafe must match this limit.
        /// </summary>
        public int HBCINameMaxLength => 255;

        ///<summary><para>Safe setter for string property HBCIName</para>
        ///</summary>
        public bool SetHBCINameSafe(string newContent) => SetHBCINameSafe(newContent, false);

        ///<summary><para>Safe setter for string property HBCIName</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetHBCINameSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // Input over 255 characters is cut to 255 before the property setter sees it.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, HBCINameMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(HBCIName), MaxLength = HBCINameMaxLength};
            }
            HBCIName = lSafe;
            return lCut;
        }

        public virtual System.Nullable<bool> UAKeinBisDatum
        {
            get => _uAKeinBisDatum;
            set
            {
                if (_uAKeinBisDatum != value)
                {
                    BeginEdit<Konto>(CFieldUAKeinBisDatum);
                    _uAKeinBisDatum = value;
                    OnPropertyChanged(null, CFieldUAKeinBisDatum);
                }
            }
        }

        public virtual System.Nullable<bool> AktualisierenBestand
        {
            get => _aktualisierenBestand;
            set
            {
                if (_aktualisierenBestand != value)
                {
                    BeginEdit<Konto>(CFieldAktualisierenBestand);
                    _aktualisierenBestand = value;
                    OnPropertyChanged(null, CFieldAktualisierenBestand);
                }
            }
        }

        public virtual System.Nullable<bool> AktualisierenBoerse
        {
            get => _aktualisierenBoerse;
            set
            {
                if (_aktualisierenBoerse != value)
                {
                    BeginEdit<Konto>(CFieldAktualisierenBoerse);
                    _aktualisierenBoerse = value;
                    OnPropertyChanged(null, CFieldAktualisierenBoerse);
                }
            }
        }

        public virtual string BankKontonummer
        {
            get => _bankKontonummer;
            set
            {
                if (_bankKontonummer != value)
                {
                    BeginEdit<Konto>(CFieldBankKontonummer);
                    CheckStringLength(BankKontonummerMaxLength, ref value, CFieldBankKontonummer);
                    _bankKontonummer = value;
                    OnPropertyChanged(null, CFieldBankKontonummer);
                }
            }
        }

        /// <summary>
        /// The literal 50 in SetBankKontonummerSafe must match this limit.
        /// </summary>
        public int BankKontonummerMaxLength => 50;

        ///<summary><para>Safe setter for string property BankKontonummer</para>
        ///</summary>
        public bool SetBankKontonummerSafe(string newContent) => SetBankKontonummerSafe(newContent, false);

        ///<summary><para>Safe setter for string property BankKontonummer</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetBankKontonummerSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // With a limit of 50, a 60-character input keeps its first 50 characters and returns
            // true.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, BankKontonummerMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                // In strict mode the stored account number stays as it was, because the exception
                // precedes the assignment.
                throw new StringPropertyToLongException(){PropertyName = nameof(BankKontonummer), MaxLength = BankKontonummerMaxLength};
            }
            BankKontonummer = lSafe;
            return lCut;
        }

        public virtual System.Nullable<bool> Favorit
        {
            get => _favorit;
            set
            {
                if (_favorit != value)
                {
                    BeginEdit<Konto>(CFieldFavorit);
                    _favorit = value;
                    OnPropertyChanged(null, CFieldFavorit);
                }
            }
        }

        public virtual string Blob
        {
            get => _blob;
            set
            {
                if (_blob != value)
                {
                    BeginEdit<Konto>(CFieldBlob);
                    _blob = value;
                    OnPropertyChanged(null, CFieldBlob);
                }
            }
        }

        ///<summary><para>Safe setter for string property Blob</para>
        ///</summary>
        public bool SetBlobSafe(string newContent) => SetBlobSafe(newContent, false);

        ///<summary><para>Safe setter for string property Blob</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetBlobSafe(string newContent, bool exceptOnCut)
        {
            Blob = newContent;
            return false;
        }

        public virtual string TANMedium
        {
            get => _tANMedium;
            set
            {
                if (_tANMedium != value)
                {
                    BeginEdit<Konto>(CFieldTANMedium);
                    CheckStringLength(TANMediumMaxLength, ref value, CFieldTANMedium);
                    _tANMedium = value;
                    OnPropertyChanged(null, CFieldTANMedium);
                }
            }
        }

        /// <summary>
        /// The literal 100 in SetTANMediumSafe must match this limit.
        /// </summary>
        public int TANMediumMaxLength => 100;

        ///<summary><para>Safe setter for string property TANMedium</para>
        ///</summary>
        public bool SetTANMediumSafe(string newContent) => SetTANMediumSafe(newContent, false);

        ///<summary><para>Safe setter for string property TANMedium</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetTANMediumSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // Input over 100 characters is cut to 100. Shorter input is stored unchanged.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, TANMediumMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(TANMedium), MaxLength = TANMediumMaxLength};
            }
            TANMedium = lSafe;
            return lCut;
        }

        public virtual string Sicherheitsfunktion
        {
            get => _sicherheitsfunktion;
            set
            {
                if (_sicherheitsfunktion != value)
                {
                    BeginEdit<Konto>(CFieldSicherheitsfunktion);
                    CheckStringLength(SicherheitsfunktionMaxLength, ref value, CFieldSicherheitsfunktion);
                    _sicherheitsfunktion = value;
                    OnPropertyChanged(null, CFieldSicherheitsfunktion);
                }
            }
        }

        /// <summary>
        /// The literal 100 in SetSicherheitsfunktionSafe must match this limit.
        /// </summary>
        public int SicherheitsfunktionMaxLength => 100;

        ///<summary><para>Safe setter for string property Sicherheitsfunktion</para>
        ///</summary>
        public bool SetSicherheitsfunktionSafe(string newContent) => SetSicherheitsfunktionSafe(newContent, false);

        ///<summary><para>Safe setter for string property Sicherheitsfunktion</para>
        ///</summary>
        ///<param name="newContent">Content to be set.</param>
        ///<param name="exceptOnCut">Given true, throws an exception if the target is too small for the given value. Otherwise, the value is cut 
        ///to the target's maximum length.</param>
        ///<returns>Returns true if there was cutting, false otherwise.</returns>
        public bool SetSicherheitsfunktionSafe(string newContent, bool exceptOnCut)
        {
            bool lCut;
            string lSafe;
            // This follows the same cut-then-decide order as the other safe setters. Nothing is
            // assigned until the strict check has passed.
            lSafe = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, SicherheitsfunktionMaxLength, out lCut);
            if (lCut && exceptOnCut)
            {
                throw new StringPropertyToLongException(){PropertyName = nameof(Sicherheitsfunktion), MaxLength = SicherheitsfunktionMaxLength};
            }
            // Going through the property means an unchanged value, after cutting, records no undo
            // entry and raises no notification.
            Sicherheitsfunktion = lSafe;
            return lCut;
        }
    }
}
