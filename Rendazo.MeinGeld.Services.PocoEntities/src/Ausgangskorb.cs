using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Interfaces.LogAndErrorHandling;
using Rendazo.MeinGeld.Services.PocoEntities.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.Base.Enums;
using Environment = System.Environment;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Utils = Rendazo.Utils.Classes.Utils;

    /// <summary>
    /// Ausgangskörbe fassen mehrere Umsätze, welche in einem Rutsch an die Bank versendet werden sollen, in einem sogenannten Umsatzsatz zusammen.
    /// </summary>
    public class Ausgangskorb : AusgangskorbBase, IAusgangskorbPlain
    { 
        #region special coded stuff

        /// <summary>
        /// Bestimmt die Farbe der bzw. Vorzeichen bei Online-Center-Aufträgen.
        /// </summary>
        private readonly List<TransactionType> _positiveColoredTypes = new List<TransactionType>()
        {
            TransactionType.Einzahlung,
            TransactionType.RuecklastschriftMarktscheck,
            TransactionType.GutschriftMarktscheck,
            TransactionType.RuecklastschriftDeutschland,
            TransactionType.GutschriftEdiv,
            TransactionType.SammelgutschriftEdiv,
            TransactionType.RuecklastschriftNichtEu,
            TransactionType.Zinsabschluss,
            TransactionType.Zinsgutschrift,
            TransactionType.Unterkontenumbuchung,
            TransactionType.GutschriftSaldo,
        };
        #endregion

        #region fields

        private int _ausgangskorbID;
        private int? _vorgang;
        private int? _buchungID;
        private DateTime? _sendedatum;
        private int? _akAktiv;
        private int? _errorCode;
        private int? _akViewState;
        private int? _akSammlerID;
        private bool _direktSenden;
        private bool _akSenden;
        private int? _kontoID;
        private string _akKontoName;
        public const int CAkKontoNameMaxLength = 70;
        private string _akKontoBlz;
        public const int CAkKontoBlzMaxLength = 10;
        private string _akKontoNr;
        public const int CAkKontoNrMaxLength = 50;
        private string _akKontoWK;
        public const int CAkKontoWKMaxLength = 5;
        private string _akEmpfName;
        public const int CAkEmpfNameMaxLength = 70;
        private string _akEmpfBlz;
        public const int CAkEmpfBlzMaxLength = 15;
        private string _akEmpfKtoNr;
        public const int CAkEmpfKtoNrMaxLength = 50;
        private decimal? _akBetrag;
        private string _akBetragWK;
        public const int CAkBetragWKMaxLength = 5;
        private string _akText;
        public const int CAkTextMaxLength = 512;
        private int _ursprung;
        private DateTime? _datum;
        private DateTime? _akErstmals;
        private string _akZeiteinheit;
        public const int CAkZeiteinheitMaxLength = 2;
        private int? _akTurnus;
        private int? _akAusfuehrung;
        private DateTime? _akLetztmals;
        private string _textSchluessel;
        public const int CTextSchluesselMaxLength = 100;
        private string _tsErgaenzung;
        public const int CTsErgaenzungMaxLength = 50;
        private string _auftragsId;
        public const int CAuftragsIdMaxLength = 100;
        private int _bestaetigung;
        private string _riEmpfName;
        public const int CRiEmpfNameMaxLength = 50;
        private string _riKundenInfo;
        public const int CRiKundenInfoMaxLength = 255;
        private string _riEMail;
        public const int CRiEMailMaxLength = 255;
        private string _riPartnerID;
        public const int CRiPartnerIDMaxLength = 50;
        private string _sammlerGuid;
        public const int CSammlerGuidMaxLength = 40;
        private int? _terminID;
        private bool? _vonBank;
        private byte[] _sSMA_TimeStamp;
        private string _creditorId;
        public const int CCreditorIdMaxLength = 150;
        private DateTime? _mandateDate;
        private string _mandateId;
        public const int CMandateIdMaxLength = 150;
        private bool? _b2B;
        private int? _dirDebType;
        private string _descriptor;
        public const int CDescriptorMaxLength = 255;
        private string _painMessage;
        private string _endToEndID;
        public const int CEndToEndIDMaxLength = 35;
        private int? _anzahlBuchungen;
        private DateTime? _einreichungsdatum;
        private bool _settingFK;
        private int _vorlaufzeit;

        #endregion

        #region tablebased

        public override bool HasId()
        {
            // An entry counts as having an id once it has been saved, or once a positive id has
            // been given to it, including the temporary one from GetNextId.
            return !IsNew || _ausgangskorbID > 0;
        }

        public override int GetId()
        {
            return AusgangskorbID;
        }

        public virtual int AusgangskorbID
        {
            get
            {
                // A new entry with no positive id draws its id from GetNextId on first read. Just
                // reading AusgangskorbID therefore changes _ausgangskorbID, and HasId becomes true
                // afterwards.
                if (_ausgangskorbID <= 0 && IsNew)
                {
                    _ausgangskorbID = GetNextId(_ausgangskorbID);
                }
                return _ausgangskorbID;
            }
            set
            {
                if (_ausgangskorbID != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAusgangskorbID);
                    _ausgangskorbID = value;
                    OnPropertyChanged(null, CFieldAusgangskorbID);
                }
            }
        }

        /// <summary>
        /// Betrifft ausschließlich Aufträge, d.h. Vorgangsart = 'A'. Vom Bankserver vergebene Vorgangsart
        /// </summary>
        public virtual int? Vorgang
        {
            get
            {
                return _vorgang;
            }
            set
            {
                if (_vorgang != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldVorgang);
                    _vorgang = value;
                    OnPropertyChanged(null, CFieldVorgang);
                }
            }
        }

        /// <summary>
        /// Ref ID der zugeordneten Buchung in der Tabelle 'Buchungen'.
        /// </summary>
        public virtual int? BuchungID
                {
            get
            {
                return _buchungID;
            }
            set
            {
                try
                {
                    // _settingFK marks that the change comes from the id side. If the id change
                    // nulls the navigation property, FixupBuchung then skips writing BuchungID
                    // back to null, so the new id is not overwritten.
                    _settingFK = true;
                    if (_buchungID != value)
                    {
                        BeginEdit<Ausgangskorb>(CFieldBuchungID);
                        // A loaded Buchung that points to a different id is detached first. The
                        // getter would otherwise keep returning the stale object until reloaded.
                        if (Buchung != null && Buchung.BuchungID != value)
                        {
                            Buchung = null;
                        }
                        _buchungID = value;
                        OnPropertyChanged(null, CFieldBuchungID);
                    }
                }
                finally
                {
                    // The flag is reset in finally so a failing BeginEdit or change handler cannot
                    // leave later navigation fixups believing an id assignment is still in
                    // progress.
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Datum zum Zeitpunkt "Versenden".
        /// </summary>
        public virtual DateTime? Sendedatum
        {
            get
            {
                return _sendedatum;
            }
            set
            {
                // The value is also rewritten when the stored value is DateTime.MinValue, even if
                // it equals the incoming one, so that value passes through the clamping below.
                if (_sendedatum == DateTime.MinValue || _sendedatum != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldSendedatum);



                    // Dates are clamped into the MinPocoDate..MaxPocoDate range instead of being
                    // rejected. A date before the minimum is stored as MinPocoDate, one after the
                    // maximum as MaxPocoDate. Null is stored unchanged.
                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _sendedatum = value;
                    OnPropertyChanged(null, CFieldSendedatum);
                }
            }
        }

        /// <summary>
        /// Status des Auftrags: 0 für Fehler, 2 für aktiv (d.h. verschickt), 4 für zurückgestellt.
        /// 
        /// </summary>
        public virtual int? AkAktiv
        {
            get
            {
                return _akAktiv;
            }
            set
            {
                if (_akAktiv != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkAktiv);
                    _akAktiv = value;
                    OnPropertyChanged(null, CFieldAkAktiv);
                }
            }
        }

        /// <summary>
        /// Error code.
        /// </summary>
        public virtual int? ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                if (_errorCode != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldErrorCode);
                    _errorCode = value;
                    OnPropertyChanged(null, CFieldErrorCode);
                }
            }
        }

        /// <summary>
        /// (a) wird aus anderen Datenbank genutzt, (b) Datenbank-interne Aktionszustandsverwaltung (z.B. Auswahl).
        /// </summary>
        public virtual int? AkViewState
        {
            get
            {
                return _akViewState;
            }
            set
            {
                if (_akViewState != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkViewState);
                    _akViewState = value;
                    OnPropertyChanged(null, CFieldAkViewState);
                }
            }
        }

        /// <summary>
        /// Ref ID des übergeordneten Sammlers.
        /// </summary>
        public virtual int? AkSammlerID
        {
            get
            {
                return _akSammlerID;
            }
            set
            {
                try
                {
                    // Same guard as for BuchungID: nulling Sammler below must not make
                    // FixupSammler reset AkSammlerID to null.
                    _settingFK = true;
                    if (_akSammlerID != value)
                    {
                        BeginEdit<Ausgangskorb>(CFieldAkSammlerID);
                        // A Sammler is matched on its AusgangskorbID, because a Sammler is itself
                        // an Ausgangskorb in the same table.
                        if (Sammler != null && Sammler.AusgangskorbID != value)
                        {
                            Sammler = null;
                        }
                        _akSammlerID = value;
                        OnPropertyChanged(null, CFieldAkSammlerID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Für Sammler ist Wert immer 0.
        /// </summary>
        public virtual bool DirektSenden
        {
            get
            {
                return _direktSenden;
            }
            set
            {
                if (_direktSenden != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldDirektSenden);
                    _direktSenden = value;
                    OnPropertyChanged(null, CFieldDirektSenden);
                }
            }
        }

        /// <summary>
        /// AkSenden is a flag with no documented meaning; it is stored and loaded like the other
        /// columns.
        /// </summary>
        public virtual bool AkSenden
        {
            get
            {
                return _akSenden;
            }
            set
            {
                if (_akSenden != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkSenden);
                    _akSenden = value;
                    OnPropertyChanged(null, CFieldAkSenden);
                }
            }
        }

        /// <summary>
        /// Ref ID des (ausgewählten) Kontos in der Tabelle 'Konten'.
        /// </summary>
        public virtual int? KontoID
        {
            get
            {
                return _kontoID;
            }
            set
            {
                try
                {
                    // Same guard as for BuchungID, applied to the Konto relation.
                    _settingFK = true;
                    if (_kontoID != value)
                    {
                        BeginEdit<Ausgangskorb>(CFieldKontoID);
                        if (Konto != null && Konto.KontoID != value)
                        {
                            Konto = null;
                        }
                        _kontoID = value;
                        OnPropertyChanged(null, CFieldKontoID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Kontobezeichnung in diesem Umsatz. (Feldname äußerlich AkKontoName.)
        /// </summary>
        public virtual string AkKontoName
        {
            get
            {
                return _akKontoName;
            }
            set
            {
                if (_akKontoName != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkKontoName);
                    // The length check runs after BeginEdit, so the edit is recorded even if
                    // CheckStringLength rejects or changes the value. The max length is 70
                    // characters.
                    CheckStringLength(AkKontoNameMaxLength, ref value, CFieldAkKontoName);
                    _akKontoName = value;
                    OnPropertyChanged(null, CFieldAkKontoName);
                }
            }
        }
        /// <summary>
        /// <see cref="AkKontoName"/> max length.
        /// </summary>
        public int AkKontoNameMaxLength { get { return CAkKontoNameMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkKontoName"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkKontoNameSafe(string newContent)
        {
            return SetAkKontoNameSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkKontoName"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkKontoNameSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Cutting happens before assignment. With exceptOnCut the exception is thrown before
            // anything is stored, so the old value stays. Without it, the cut text is stored and
            // the return value reports whether cutting happened.
            string cutContent = Utils.CutStringToLength(newContent, CAkKontoNameMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkKontoName, MaxLength = CAkKontoNameMaxLength};
            }
            AkKontoName = cutContent;
            return result;
        }
        /// <summary>
        /// Bankleitzahl des Kontos in diesem Umsatz. (Feldname äußerlich AkKontoBlz.)
        /// </summary>
        public virtual string AkKontoBlz
        {
            get
            {
                return _akKontoBlz;
            }
            set
            {
                if (_akKontoBlz != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkKontoBlz);
                    CheckStringLength(AkKontoBlzMaxLength, ref value, CFieldAkKontoBlz);
                    _akKontoBlz = value;
                    OnPropertyChanged(null, CFieldAkKontoBlz);
                }
            }
        }
        /// <summary>
        /// <see cref="AkKontoBlz"/> max length.
        /// </summary>
        public int AkKontoBlzMaxLength { get { return CAkKontoBlzMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkKontoBlz"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkKontoBlzSafe(string newContent)
        {
            return SetAkKontoBlzSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkKontoBlz"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkKontoBlzSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same cut-then-assign sequence as SetAkKontoNameSafe, limited to 10 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkKontoBlzMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkKontoBlz, MaxLength = CAkKontoBlzMaxLength};
            }
            AkKontoBlz = cutContent;
            return result;
        }
        /// <summary>
        /// Kontonummer in diesem Umsatz. (Feldname äußerlich AkKontoNr.)
        /// </summary>
        public virtual string AkKontoNr
        {
            get
            {
                return _akKontoNr;
            }
            set
            {
                if (_akKontoNr != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkKontoNr);
                    CheckStringLength(AkKontoNrMaxLength, ref value, CFieldAkKontoNr);
                    _akKontoNr = value;
                    OnPropertyChanged(null, CFieldAkKontoNr);
                }
            }
        }
        /// <summary>
        /// <see cref="AkKontoNr"/> max length.
        /// </summary>
        public int AkKontoNrMaxLength { get { return CAkKontoNrMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkKontoNr"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkKontoNrSafe(string newContent)
        {
            return SetAkKontoNrSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkKontoNr"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkKontoNrSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 50 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkKontoNrMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkKontoNr, MaxLength = CAkKontoNrMaxLength};
            }
            AkKontoNr = cutContent;
            return result;
        }
        /// <summary>
        /// Währungsinformation (Feldname äußerlich AkKontoWK)
        /// </summary>
        public virtual string AkKontoWK
        {
            get
            {
                return _akKontoWK;
            }
            set
            {
                if (_akKontoWK != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkKontoWK);
                    CheckStringLength(AkKontoWKMaxLength, ref value, CFieldAkKontoWK);
                    _akKontoWK = value;
                    OnPropertyChanged(null, CFieldAkKontoWK);
                }
            }
        }
        /// <summary>
        /// <see cref="AkKontoWK"/> max length.
        /// </summary>
        public int AkKontoWKMaxLength { get { return CAkKontoWKMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkKontoWK"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkKontoWKSafe(string newContent)
        {
            return SetAkKontoWKSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkKontoWK"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkKontoWKSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 5 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkKontoWKMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkKontoWK, MaxLength = CAkKontoWKMaxLength};
            }
            AkKontoWK = cutContent;
            return result;
        }
        /// <summary>
        /// Empfängername in diesem Umsatz (Feldname äußerlich AkEmpfName)
        /// </summary>
        public virtual string AkEmpfName
        {
            get
            {
                return _akEmpfName;
            }
            set
            {
                if (_akEmpfName != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkEmpfName);
                    CheckStringLength(AkEmpfNameMaxLength, ref value, CFieldAkEmpfName);
                    _akEmpfName = value;
                    OnPropertyChanged(null, CFieldAkEmpfName);
                }
            }
        }
        /// <summary>
        /// <see cref="AkEmpfName"/> max length.
        /// </summary>
        public int AkEmpfNameMaxLength { get { return CAkEmpfNameMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkEmpfName"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkEmpfNameSafe(string newContent)
        {
            return SetAkEmpfNameSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkEmpfName"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkEmpfNameSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 70 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkEmpfNameMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkEmpfName, MaxLength = CAkEmpfNameMaxLength};
            }
            AkEmpfName = cutContent;
            return result;
        }
        /// <summary>
        /// Bankleitzahl des Empfängers in diesem Umsatz (Feldname äußerlich AkEmpfBlz)
        /// 
        /// </summary>
        public virtual string AkEmpfBlz
        {
            get
            {
                return _akEmpfBlz;
            }
            set
            {
                if (_akEmpfBlz != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkEmpfBlz);
                    CheckStringLength(AkEmpfBlzMaxLength, ref value, CFieldAkEmpfBlz);
                    _akEmpfBlz = value;
                    OnPropertyChanged(null, CFieldAkEmpfBlz);
                }
            }
        }
        /// <summary>
        /// <see cref="AkEmpfBlz"/> max length.
        /// </summary>
        public int AkEmpfBlzMaxLength { get { return CAkEmpfBlzMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkEmpfBlz"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkEmpfBlzSafe(string newContent)
        {
            return SetAkEmpfBlzSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkEmpfBlz"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkEmpfBlzSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 15 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkEmpfBlzMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkEmpfBlz, MaxLength = CAkEmpfBlzMaxLength};
            }
            AkEmpfBlz = cutContent;
            return result;
        }
        /// <summary>
        /// Kontonummer des Empfängers in diesem Umsatz (Feldname äußerlich AkEmpfKtoNr)
        /// 
        /// </summary>
        public virtual string AkEmpfKtoNr
        {
            get
            {
                return _akEmpfKtoNr;
            }
            set
            {
                if (_akEmpfKtoNr != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkEmpfKtoNr);
                    CheckStringLength(AkEmpfKtoNrMaxLength, ref value, CFieldAkEmpfKtoNr);
                    _akEmpfKtoNr = value;
                    OnPropertyChanged(null, CFieldAkEmpfKtoNr);
                }
            }
        }
        /// <summary>
        /// <see cref="AkEmpfKtoNr"/> max length.
        /// </summary>
        public int AkEmpfKtoNrMaxLength { get { return CAkEmpfKtoNrMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkEmpfKtoNr"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkEmpfKtoNrSafe(string newContent)
        {
            return SetAkEmpfKtoNrSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkEmpfKtoNr"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkEmpfKtoNrSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 50 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkEmpfKtoNrMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkEmpfKtoNr, MaxLength = CAkEmpfKtoNrMaxLength};
            }
            AkEmpfKtoNr = cutContent;
            return result;
        }
        /// <summary>
        /// Betrag dieses Umsatzes (Feldname äußerlich AkBetrag)
        /// </summary>
        public virtual decimal? AkBetrag
                {
            get
            {
                return _akBetrag;
            }
            set
            {
                if (_akBetrag != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkBetrag);
                    _akBetrag = value;
                    OnPropertyChanged(null, CFieldAkBetrag);
                }
            }
        }

        /// <summary>
        /// Währungsinformation (Feldname äußerlich AkBetragWK)
        /// </summary>
        public virtual string AkBetragWK
        {
            get
            {
                return _akBetragWK;
            }
            set
            {
                if (_akBetragWK != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkBetragWK);
                    CheckStringLength(AkBetragWKMaxLength, ref value, CFieldAkBetragWK);
                    _akBetragWK = value;
                    OnPropertyChanged(null, CFieldAkBetragWK);
                }
            }
        }
        /// <summary>
        /// <see cref="AkBetragWK"/> max length.
        /// </summary>
        public int AkBetragWKMaxLength { get { return CAkBetragWKMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkBetragWK"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkBetragWKSafe(string newContent)
        {
            return SetAkBetragWKSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkBetragWK"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkBetragWKSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 5 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkBetragWKMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkBetragWK, MaxLength = CAkBetragWKMaxLength};
            }
            AkBetragWK = cutContent;
            return result;
        }
        /// <summary>
        /// Verwendungszweck bzw. Zweckbestimmungs-Text dieses Umsatzes (Feldname Äußerlich AkText)
        /// </summary>
        public virtual string AkText
        {
            get
            {
                return _akText;
            }
            set
            {
                if (_akText != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkText);
                    CheckStringLength(AkTextMaxLength, ref value, CFieldAkText);
                    _akText = value;
                    OnPropertyChanged(null, CFieldAkText);
                }
            }
        }
        /// <summary>
        /// <see cref="AkText"/> max length.
        /// </summary>
        public int AkTextMaxLength { get { return CAkTextMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkText"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkTextSafe(string newContent)
        {
            return SetAkTextSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkText"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkTextSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 512 characters. Line breaks count as characters.
            string cutContent = Utils.CutStringToLength(newContent, CAkTextMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkText, MaxLength = CAkTextMaxLength};
            }
            AkText = cutContent;
            return result;
        }
        /// <summary>
        /// Definition, in welchem Modul der Umsatz angelegt wurde.
        /// 10 = Bank, 80 = Ausführungen.
        /// </summary>
        public virtual int Ursprung
        {
            get
            {
                return _ursprung;
            }
            set
            {
                if (_ursprung != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldUrsprung);
                    _ursprung = value;
                    OnPropertyChanged(null, CFieldUrsprung);
                }
            }
        }
        /// <summary>
        /// Datum für Buchhaltung/Bank. Bei Aufträgen der Klasse 0 (Systemaufträge) das Gültigkeitsdatum der Bankmitteilungen
        /// </summary>
        public virtual DateTime? Datum
        {
            get
            {
                return _datum;
            }
            set
            {
                // Same rewrite rule and MinPocoDate/MaxPocoDate clamping as Sendedatum. A change
                // here also raises AusfuehrungsdatumString and may set ZeErinnernAm.
                if (_datum == DateTime.MinValue || _datum != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldDatum);



                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _datum = value;
                    OnPropertyChanged(null, CFieldDatum);
                }
            }
        }

        /// <summary>
        /// betrifft Daueraufträge: Datum der 1. Ausführung (Feldname äußerlich AkErstmals)
        /// </summary>
        public virtual DateTime? AkErstmals
        {
            get
            {
                return _akErstmals;
            }
            set
            {
                // Same rewrite rule and clamping as Sendedatum.
                if (_akErstmals == DateTime.MinValue || _akErstmals != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkErstmals);



                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _akErstmals = value;
                    OnPropertyChanged(null, CFieldAkErstmals);
                }
            }
        }

        /// <summary>
        /// Bedeutung 'turnus'. ('M' = Monate / 'W' = Wochen)
        /// </summary>
        public virtual string AkZeiteinheit
        {
            get
            {
                return _akZeiteinheit;
            }
            set
            {
                if (_akZeiteinheit != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkZeiteinheit);
                    CheckStringLength(AkZeiteinheitMaxLength, ref value, CFieldAkZeiteinheit);
                    _akZeiteinheit = value;
                    OnPropertyChanged(null, CFieldAkZeiteinheit);
                }
            }
        }
        /// <summary>
        /// <see cref="AkZeiteinheit"/> max length.
        /// </summary>
        public int AkZeiteinheitMaxLength { get { return CAkZeiteinheitMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AkZeiteinheit"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAkZeiteinheitSafe(string newContent)
        {
            return SetAkZeiteinheitSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AkZeiteinheit"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAkZeiteinheitSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 2 characters. TurnusString only recognizes "W"; any other
            // value is read as months.
            string cutContent = Utils.CutStringToLength(newContent, CAkZeiteinheitMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAkZeiteinheit, MaxLength = CAkZeiteinheitMaxLength};
            }
            AkZeiteinheit = cutContent;
            return result;
        }
        /// <summary>
        /// Zeitabstand zwischen den Ausführungen
        /// </summary>
        public virtual int? AkTurnus
        {
            get
            {
                return _akTurnus;
            }
            set
            {
                if (_akTurnus != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkTurnus);
                    _akTurnus = value;
                    OnPropertyChanged(null, CFieldAkTurnus);
                }
            }
        }

        /// <summary>
        /// Hilfsfeld für Taggenaue bzw wochentagsgenaue Ausführungen
        /// </summary>
        public virtual int? AkAusfuehrung
        {
            get
            {
                return _akAusfuehrung;
            }
            set
            {
                if (_akAusfuehrung != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkAusfuehrung);
                    _akAusfuehrung = value;
                    OnPropertyChanged(null, CFieldAkAusfuehrung);
                }
            }
        }

        /// <summary>
        /// betrifft Daueraufträge: Datum der letzten Ausführung (Feldname äußerlich AkLetztmals)
        /// </summary>
        public virtual DateTime? AkLetztmals
        {
            get
            {
                return _akLetztmals;
            }
            set
            {
                // Same rewrite rule and clamping as Sendedatum.
                if (_akLetztmals == DateTime.MinValue || _akLetztmals != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAkLetztmals);



                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _akLetztmals = value;
                    OnPropertyChanged(null, CFieldAkLetztmals);
                }
            }
        }

        /// <summary>
        /// Textschlüssel nach DTA (Modul 'Neue Umsätze')
        /// </summary>
        public virtual string TextSchluessel
        {
            get
            {
                return _textSchluessel;
            }
            set
            {
                if (_textSchluessel != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldTextSchluessel);
                    CheckStringLength(TextSchluesselMaxLength, ref value, CFieldTextSchluessel);
                    _textSchluessel = value;
                    OnPropertyChanged(null, CFieldTextSchluessel);
                }
            }
        }
        /// <summary>
        /// <see cref="TextSchluessel"/> max length.
        /// </summary>
        public int TextSchluesselMaxLength { get { return CTextSchluesselMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="TextSchluessel"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetTextSchluesselSafe(string newContent)
        {
            return SetTextSchluesselSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="TextSchluessel"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetTextSchluesselSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 100 characters.
            string cutContent = Utils.CutStringToLength(newContent, CTextSchluesselMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldTextSchluessel, MaxLength = CTextSchluesselMaxLength};
            }
            TextSchluessel = cutContent;
            return result;
        }
        /// <summary>
        /// Textschlüsselerweiterung (Feldname äußerlich TsErgaenzung)
        /// </summary>
        public virtual string TsErgaenzung
        {
            get
            {
                return _tsErgaenzung;
            }
            set
            {
                if (_tsErgaenzung != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldTsErgaenzung);
                    CheckStringLength(TsErgaenzungMaxLength, ref value, CFieldTsErgaenzung);
                    _tsErgaenzung = value;
                    OnPropertyChanged(null, CFieldTsErgaenzung);
                }
            }
        }
        /// <summary>
        /// <see cref="TsErgaenzung"/> max length.
        /// </summary>
        public int TsErgaenzungMaxLength { get { return CTsErgaenzungMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="TsErgaenzung"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetTsErgaenzungSafe(string newContent)
        {
            return SetTsErgaenzungSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="TsErgaenzung"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetTsErgaenzungSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 50 characters.
            string cutContent = Utils.CutStringToLength(newContent, CTsErgaenzungMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldTsErgaenzung, MaxLength = CTsErgaenzungMaxLength};
            }
            TsErgaenzung = cutContent;
            return result;
        }
        /// <summary>
        /// Hilfsfeld für Bankseite: Zuordnung Kunde &lt;-&gt; Bankmitteilung
        /// </summary>
        public virtual string AuftragsId
        {
            get
            {
                return _auftragsId;
            }
            set
            {
                if (_auftragsId != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAuftragsId);
                    CheckStringLength(AuftragsIdMaxLength, ref value, CFieldAuftragsId);
                    _auftragsId = value;
                    OnPropertyChanged(null, CFieldAuftragsId);
                }
            }
        }
        /// <summary>
        /// <see cref="AuftragsId"/> max length.
        /// </summary>
        public int AuftragsIdMaxLength { get { return CAuftragsIdMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="AuftragsId"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetAuftragsIdSafe(string newContent)
        {
            return SetAuftragsIdSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="AuftragsId"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetAuftragsIdSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 100 characters.
            string cutContent = Utils.CutStringToLength(newContent, CAuftragsIdMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldAuftragsId, MaxLength = CAuftragsIdMaxLength};
            }
            AuftragsId = cutContent;
            return result;
        }
        /// <summary>
        /// Bestätigung? Durch den Bankserver geändert? (0/1)
        /// </summary>
        public virtual int Bestaetigung
        {
            get
            {
                return _bestaetigung;
            }
            set
            {
                if (_bestaetigung != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldBestaetigung);
                    _bestaetigung = value;
                    OnPropertyChanged(null, CFieldBestaetigung);
                }
            }
        }

        /// <summary>
        /// Empfaengername für Nachricht zur Bankauftragsverfolgung.
        /// </summary>
        public virtual string RiEmpfName
        {
            get
            {
                return _riEmpfName;
            }
            set
            {
                if (_riEmpfName != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldRiEmpfName);
                    CheckStringLength(RiEmpfNameMaxLength, ref value, CFieldRiEmpfName);
                    _riEmpfName = value;
                    OnPropertyChanged(null, CFieldRiEmpfName);
                }
            }
        }
        /// <summary>
        /// <see cref="RiEmpfName"/> max length.
        /// </summary>
        public int RiEmpfNameMaxLength { get { return CRiEmpfNameMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="RiEmpfName"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetRiEmpfNameSafe(string newContent)
        {
            return SetRiEmpfNameSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="RiEmpfName"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetRiEmpfNameSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 50 characters.
            string cutContent = Utils.CutStringToLength(newContent, CRiEmpfNameMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldRiEmpfName, MaxLength = CRiEmpfNameMaxLength};
            }
            RiEmpfName = cutContent;
            return result;
        }
        /// <summary>
        /// Information für externen Bearbeiter der Bankauftragsverfolgung - Kunde.
        /// </summary>
        public virtual string RiKundenInfo
        {
            get
            {
                return _riKundenInfo;
            }
            set
            {
                if (_riKundenInfo != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldRiKundenInfo);
                    CheckStringLength(RiKundenInfoMaxLength, ref value, CFieldRiKundenInfo);
                    _riKundenInfo = value;
                    OnPropertyChanged(null, CFieldRiKundenInfo);
                }
            }
        }
        /// <summary>
        /// <see cref="RiKundenInfo"/> max length.
        /// </summary>
        public int RiKundenInfoMaxLength { get { return CRiKundenInfoMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="RiKundenInfo"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetRiKundenInfoSafe(string newContent)
        {
            return SetRiKundenInfoSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="RiKundenInfo"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetRiKundenInfoSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 255 characters.
            string cutContent = Utils.CutStringToLength(newContent, CRiKundenInfoMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldRiKundenInfo, MaxLength = CRiKundenInfoMaxLength};
            }
            RiKundenInfo = cutContent;
            return result;
        }
        /// <summary>
        /// Information für externen Bearbeiter der Bankauftragsverfolgung - E-Mail-Adresse des Kunden.
        /// </summary>
        public virtual string RiEMail
        {
            get
            {
                return _riEMail;
            }
            set
            {
                if (_riEMail != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldRiEMail);
                    CheckStringLength(RiEMailMaxLength, ref value, CFieldRiEMail);
                    _riEMail = value;
                    OnPropertyChanged(null, CFieldRiEMail);
                }
            }
        }
        /// <summary>
        /// <see cref="RiEMail"/> max length.
        /// </summary>
        public int RiEMailMaxLength { get { return CRiEMailMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="RiEMail"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetRiEMailSafe(string newContent)
        {
            return SetRiEMailSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="RiEMail"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetRiEMailSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 255 characters.
            string cutContent = Utils.CutStringToLength(newContent, CRiEMailMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldRiEMail, MaxLength = CRiEMailMaxLength};
            }
            RiEMail = cutContent;
            return result;
        }
        /// <summary>
        /// Referenznummer für Bankauftragsverfolgung.
        /// </summary>
        public virtual string RiPartnerID
        {
            get
            {
                return _riPartnerID;
            }
            set
            {
                if (_riPartnerID != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldRiPartnerID);
                    CheckStringLength(RiPartnerIDMaxLength, ref value, CFieldRiPartnerID);
                    _riPartnerID = value;
                    OnPropertyChanged(null, CFieldRiPartnerID);
                }
            }
        }
        /// <summary>
        /// <see cref="RiPartnerID"/> max length.
        /// </summary>
        public int RiPartnerIDMaxLength { get { return CRiPartnerIDMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="RiPartnerID"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetRiPartnerIDSafe(string newContent)
        {
            return SetRiPartnerIDSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="RiPartnerID"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetRiPartnerIDSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 50 characters.
            string cutContent = Utils.CutStringToLength(newContent, CRiPartnerIDMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldRiPartnerID, MaxLength = CRiPartnerIDMaxLength};
            }
            RiPartnerID = cutContent;
            return result;
        }

        /// <summary>
        /// Beinhaltet in einem Sammelauftrag die für die Zusammenfassung verantwortliche Sammler-GUID.
        /// </summary>
        public virtual string SammlerGuid
        {
            get
            {
                return _sammlerGuid;
            }
            set
            {
                if (_sammlerGuid != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldSammlerGuid);
                    CheckStringLength(SammlerGuidMaxLength, ref value, CFieldSammlerGuid);
                    _sammlerGuid = value;
                    OnPropertyChanged(null, CFieldSammlerGuid);
                }
            }
        }
        /// <summary>
        /// <see cref="SammlerGuid"/> max length.
        /// </summary>
        public int SammlerGuidMaxLength { get { return CSammlerGuidMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="SammlerGuid"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetSammlerGuidSafe(string newContent)
        {
            return SetSammlerGuidSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="SammlerGuid"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetSammlerGuidSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 40 characters.
            string cutContent = Utils.CutStringToLength(newContent, CSammlerGuidMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldSammlerGuid, MaxLength = CSammlerGuidMaxLength};
            }
            SammlerGuid = cutContent;
            return result;
        }

        /// <summary>
        /// Ref ID des Termins für den Termineintrag.
        /// </summary>
        public virtual int? TerminID
        {
            get
            {
                return _terminID;
            }
            set
            {
                try
                {
                    // Same guard as for BuchungID, applied to the Termin relation.
                    _settingFK = true;
                    if (_terminID != value)
                    {
                        BeginEdit<Ausgangskorb>(CFieldTerminID);
                        if (Termin != null && Termin.TerminID != value)
                        {
                            Termin = null;
                        }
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
        /// Kennzeichen, ob Umsatz bei der Bank liegt
        /// </summary>
        public virtual bool? VonBank
        {
            get
            {
                return _vonBank;
            }
            set
            {
                if (_vonBank != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldVonBank);
                    _vonBank = value;
                    OnPropertyChanged(null, CFieldVonBank);
                }
            }
        }
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return _sSMA_TimeStamp;
            }
            set
            {
                // Byte arrays are compared by content, not by reference, so assigning an equal row
                // version does not mark the entry as edited.
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Ausgangskorb>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        /// <summary>
        /// Creditor Identifier, Sepa-Mandat (Feldname äußerlich CreditorId)
        /// </summary>
        public virtual string CreditorId
        {
            get
            {
                return _creditorId;
            }
            set
            {
                if (_creditorId != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldCreditorId);
                    CheckStringLength(CreditorIdMaxLength, ref value, CFieldCreditorId);
                    _creditorId = value;
                    OnPropertyChanged(null, CFieldCreditorId);
                }
            }
        }
        /// <summary>
        /// <see cref="CreditorId"/> max length.
        /// </summary>
        public int CreditorIdMaxLength { get { return CCreditorIdMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="CreditorId"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetCreditorIdSafe(string newContent)
        {
            return SetCreditorIdSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="CreditorId"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetCreditorIdSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 150 characters.
            string cutContent = Utils.CutStringToLength(newContent, CCreditorIdMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldCreditorId, MaxLength = CCreditorIdMaxLength};
            }
            CreditorId = cutContent;
            return result;
        }
        /// <summary>
        /// Datum des Vertragsschlusses (Feldname äußerlich MandateDate)
        /// </summary>
        public virtual DateTime? MandateDate
        {
            get
            {
                return _mandateDate;
            }
            set
            {
                // Same rewrite rule and clamping as Sendedatum.
                if (_mandateDate == DateTime.MinValue || _mandateDate != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldMandateDate);



                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _mandateDate = value;
                    OnPropertyChanged(null, CFieldMandateDate);
                }
            }
        }

        /// <summary>
        /// eindeutige Identifikation des Mandats durch Zahlungsempfänger (Feldname äußerlich MandateId)
        /// </summary>
        public virtual string MandateId
        {
            get
            {
                return _mandateId;
            }
            set
            {
                if (_mandateId != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldMandateId);
                    CheckStringLength(MandateIdMaxLength, ref value, CFieldMandateId);
                    _mandateId = value;
                    OnPropertyChanged(null, CFieldMandateId);
                }
            }
        }
        /// <summary>
        /// <see cref="MandateId"/> max length.
        /// </summary>
        public int MandateIdMaxLength { get { return CMandateIdMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="MandateId"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetMandateIdSafe(string newContent)
        {
            return SetMandateIdSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="MandateId"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetMandateIdSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 150 characters.
            string cutContent = Utils.CutStringToLength(newContent, CMandateIdMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldMandateId, MaxLength = CMandateIdMaxLength};
            }
            MandateId = cutContent;
            return result;
        }
        /// <summary>
        /// Business-to-Business-Schema (false/true)
        /// </summary>
        public virtual bool? B2B
        {
            get
            {
                return _b2B;
            }
            set
            {
                if (_b2B != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldB2B);
                    _b2B = value;
                    OnPropertyChanged(null, CFieldB2B);
                }
            }
        }
        /// <summary>
        /// DirDebType is also accessible as the enum DirDebTypeEnum. Null reads as that enum's zero
        /// member.
        /// </summary>
        public virtual int? DirDebType
        {
            get
            {
                return _dirDebType;
            }
            set
            {
                if (_dirDebType != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldDirDebType);
                    _dirDebType = value;
                    OnPropertyChanged(null, CFieldDirDebType);
                }
            }
        }
        public virtual string Descriptor
        {
            get
            {
                return _descriptor;
            }
            set
            {
                if (_descriptor != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldDescriptor);
                    CheckStringLength(DescriptorMaxLength, ref value, CFieldDescriptor);
                    _descriptor = value;
                    OnPropertyChanged(null, CFieldDescriptor);
                }
            }
        }
        /// <summary>
        /// <see cref="Descriptor"/> max length.
        /// </summary>
        public int DescriptorMaxLength { get { return CDescriptorMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="Descriptor"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetDescriptorSafe(string newContent)
        {
            return SetDescriptorSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="Descriptor"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetDescriptorSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 255 characters.
            string cutContent = Utils.CutStringToLength(newContent, CDescriptorMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldDescriptor, MaxLength = CDescriptorMaxLength};
            }
            Descriptor = cutContent;
            return result;
        }
        public virtual string PainMessage
        {
            get
            {
                return _painMessage;
            }
            set
            {
                if (_painMessage != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldPainMessage);
                    _painMessage = value;
                    OnPropertyChanged(null, CFieldPainMessage);
                }
            }
        }
        
        /// <summary>
        /// Sets <see cref="PainMessage"/>, the string is never cut, returns always false.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetPainMessageSafe(string newContent)
        {
            return SetPainMessageSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="PainMessage"/>, the string is never cut, returns always false.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">Not used.</param>
        public bool SetPainMessageSafe(string newContent, bool exceptOnCut)  // for compatibility only
        {
            // PainMessage has no length limit, so nothing is cut. exceptOnCut has no effect and
            // the result is always false.
            PainMessage = newContent;
            return false;
        }
        public virtual string EndToEndID
        {
            get
            {
                return _endToEndID;
            }
            set
            {
                if (_endToEndID != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldEndToEndID);
                    CheckStringLength(EndToEndIDMaxLength, ref value, CFieldEndToEndID);
                    _endToEndID = value;
                    OnPropertyChanged(null, CFieldEndToEndID);
                }
            }
        }
        /// <summary>
        /// <see cref="EndToEndID"/> max length.
        /// </summary>
        public int EndToEndIDMaxLength { get { return CEndToEndIDMaxLength; } }
        
        /// <summary>
        /// Sets <see cref="EndToEndID"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        public bool SetEndToEndIDSafe(string newContent)
        {
            return SetEndToEndIDSafe(newContent, false);
        }
        
        /// <summary>
        /// Sets <see cref="EndToEndID"/> to a substring if string is to long, returns true if string was cut.
        /// </summary>
        /// <param name="newContent">The string to be used as new content.</param>
        /// <param name="exceptOnCut">If true an exception is thrown if the string was cut.</param>
        public bool SetEndToEndIDSafe(string newContent, bool exceptOnCut)
        {
            bool result;
            // Same sequence, limited to 35 characters.
            string cutContent = Utils.CutStringToLength(newContent, CEndToEndIDMaxLength, out result);
            if (result && exceptOnCut)
            {
                                throw new StringPropertyToLongException() { PropertyName = CFieldEndToEndID, MaxLength = CEndToEndIDMaxLength};
            }
            EndToEndID = cutContent;
            return result;
        }
        /// <summary>
        /// AnzahlBuchungen is stored as given and is not derived from SammlerSet in this class.
        /// </summary>
        public virtual int? AnzahlBuchungen
        {
            get
            {
                return _anzahlBuchungen;
            }
            set
            {
                if (_anzahlBuchungen != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldAnzahlBuchungen);
                    _anzahlBuchungen = value;
                    OnPropertyChanged(null, CFieldAnzahlBuchungen);
                }
            }
        }

        /// <summary>
        /// Einreichungsdatum (Feldname äußerlich Einreichungsdatum)
        /// </summary>
        public virtual DateTime? Einreichungsdatum
        {
            get
            {
                return _einreichungsdatum;
            }
            set
            {
                // Same rewrite rule and clamping as Sendedatum.
                if (_einreichungsdatum == DateTime.MinValue || _einreichungsdatum != value)
                {
                    BeginEdit<Ausgangskorb>(CFieldEinreichungsdatum);



                    if (value != null)
                    {
                        if (value < MinPocoDate)
                        {
                            value = MinPocoDate;
                        }
                        else if (value > MaxPocoDate)
                        {
                            value = MaxPocoDate;
                        }
                    }
                    _einreichungsdatum = value;
                    OnPropertyChanged(null, CFieldEinreichungsdatum);
                }
            }
        }

        #endregion

        #region standard overrides

        /// <summary>
        /// Creates a new instance of Ausgangskorb.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            // Used by the base class to create copies, for example together with CopyTo.
            return new Ausgangskorb();
        }

        /// <summary>
        /// Restores the state of the poco.
        /// </summary>
        public override void RestorePocoState()
        {
            // After the base restore, the cached navigation objects and the child set are dropped,
            // so they are resolved again from the restored foreign key ids on the next access.
            base.RestorePocoState();
            _buchung = null;
            _konto = null;
            _termin = null;
            _sammlerSet = null;
            _sammler = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version column is a byte array. The base class works with a 64-bit number,
            // so it is converted in both directions here.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// The related entities cache their sets of Ausgangskorb entries. Resetting them forces
        /// those sets to be reloaded, so they reflect this entry's current relations.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            if (Buchung != null)
            {
                Buchung.ResetAusgangskorbSet();
            }
            if (Konto != null)
            {
                Konto.ResetAusgangskorbSet();
            }
            if (Termin != null)
            {
                Termin.ResetAusgangskorbSet();
            }
            // For the parent Sammler, the set to reset is its SammlerSet, not an AusgangskorbSet.
            if (Sammler != null)
            {
                Sammler.ResetSammlerSet();
            }
        }

        /// <summary>
        /// Copies the Ausgangskorb data to another Ausgangskorb.
        /// </summary>
        /// <param name="destination">The destination poco.</param>
        public override void CopyTo(IPocoBase destination)
        {
            // The type is checked before any field is touched. A wrong destination throws
            // InvalidCastException and leaves it unchanged.
            var destinationPoco = destination as Ausgangskorb;
            if (!(destination is Ausgangskorb))
                throw new InvalidCastException();
            // Only the backing fields are copied: no BeginEdit, no change notification and no
            // length clamping take place. Navigation caches, _vorlaufzeit, _notiz and the other
            // helper fields are not copied. The row version byte array is shared by reference.
            destinationPoco._ausgangskorbID = _ausgangskorbID;
            destinationPoco._vorgang = _vorgang;
            destinationPoco._buchungID = _buchungID;
            destinationPoco._sendedatum = _sendedatum;
            destinationPoco._akAktiv = _akAktiv;
            destinationPoco._errorCode = _errorCode;
            destinationPoco._akViewState = _akViewState;
            destinationPoco._akSammlerID = _akSammlerID;
            destinationPoco._direktSenden = _direktSenden;
            destinationPoco._akSenden = _akSenden;
            destinationPoco._kontoID = _kontoID;
            destinationPoco._akKontoName = _akKontoName;
            destinationPoco._akKontoBlz = _akKontoBlz;
            destinationPoco._akKontoNr = _akKontoNr;
            destinationPoco._akKontoWK = _akKontoWK;
            destinationPoco._akEmpfName = _akEmpfName;
            destinationPoco._akEmpfBlz = _akEmpfBlz;
            destinationPoco._akEmpfKtoNr = _akEmpfKtoNr;
            destinationPoco._akBetrag = _akBetrag;
            destinationPoco._akBetragWK = _akBetragWK;
            destinationPoco._akText = _akText;
            destinationPoco._ursprung = _ursprung;
            destinationPoco._datum = _datum;
            destinationPoco._akErstmals = _akErstmals;
            destinationPoco._akZeiteinheit = _akZeiteinheit;
            destinationPoco._akTurnus = _akTurnus;
            destinationPoco._akAusfuehrung = _akAusfuehrung;
            destinationPoco._akLetztmals = _akLetztmals;
            destinationPoco._textSchluessel = _textSchluessel;
            destinationPoco._tsErgaenzung = _tsErgaenzung;
            destinationPoco._auftragsId = _auftragsId;
            destinationPoco._bestaetigung = _bestaetigung;
            destinationPoco._riEmpfName = _riEmpfName;
            destinationPoco._riKundenInfo = _riKundenInfo;
            destinationPoco._riEMail = _riEMail;
            destinationPoco._riPartnerID = _riPartnerID;
            destinationPoco._sammlerGuid = _sammlerGuid;
            destinationPoco._terminID = _terminID;
            destinationPoco._vonBank = _vonBank;
            destinationPoco._sSMA_TimeStamp = _sSMA_TimeStamp;
            destinationPoco._creditorId = _creditorId;
            destinationPoco._mandateDate = _mandateDate;
            destinationPoco._mandateId = _mandateId;
            destinationPoco._b2B = _b2B;
            destinationPoco._dirDebType = _dirDebType;
            destinationPoco._descriptor = _descriptor;
            destinationPoco._painMessage = _painMessage;
            destinationPoco._endToEndID = _endToEndID;
            destinationPoco._anzahlBuchungen = _anzahlBuchungen;
            destinationPoco._einreichungsdatum = _einreichungsdatum;
        }

        #region field position
        /// <summary>
        /// Field index for <see cref="AusgangskorbID"/>
        /// </summary>
        public static int IdxAusgangskorbID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Vorgang"/>
        /// </summary>
        public static int IdxVorgang { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="BuchungID"/>
        /// </summary>
        public static int IdxBuchungID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Sendedatum"/>
        /// </summary>
        public static int IdxSendedatum { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkAktiv"/>
        /// </summary>
        public static int IdxAkAktiv { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="ErrorCode"/>
        /// </summary>
        public static int IdxErrorCode { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkViewState"/>
        /// </summary>
        public static int IdxAkViewState { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkSammlerID"/>
        /// </summary>
        public static int IdxAkSammlerID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="DirektSenden"/>
        /// </summary>
        public static int IdxDirektSenden { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkSenden"/>
        /// </summary>
        public static int IdxAkSenden { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="KontoID"/>
        /// </summary>
        public static int IdxKontoID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkKontoName"/>
        /// </summary>
        public static int IdxAkKontoName { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkKontoBlz"/>
        /// </summary>
        public static int IdxAkKontoBlz { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkKontoNr"/>
        /// </summary>
        public static int IdxAkKontoNr { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkKontoWK"/>
        /// </summary>
        public static int IdxAkKontoWK { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkEmpfName"/>
        /// </summary>
        public static int IdxAkEmpfName { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkEmpfBlz"/>
        /// </summary>
        public static int IdxAkEmpfBlz { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkEmpfKtoNr"/>
        /// </summary>
        public static int IdxAkEmpfKtoNr { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkBetrag"/>
        /// </summary>
        public static int IdxAkBetrag { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkBetragWK"/>
        /// </summary>
        public static int IdxAkBetragWK { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkText"/>
        /// </summary>
        public static int IdxAkText { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Ursprung"/>
        /// </summary>
        public static int IdxUrsprung { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Datum"/>
        /// </summary>
        public static int IdxDatum { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkErstmals"/>
        /// </summary>
        public static int IdxAkErstmals { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkZeiteinheit"/>
        /// </summary>
        public static int IdxAkZeiteinheit { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkTurnus"/>
        /// </summary>
        public static int IdxAkTurnus { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkAusfuehrung"/>
        /// </summary>
        public static int IdxAkAusfuehrung { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AkLetztmals"/>
        /// </summary>
        public static int IdxAkLetztmals { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="TextSchluessel"/>
        /// </summary>
        public static int IdxTextSchluessel { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="TsErgaenzung"/>
        /// </summary>
        public static int IdxTsErgaenzung { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AuftragsId"/>
        /// </summary>
        public static int IdxAuftragsId { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Bestaetigung"/>
        /// </summary>
        public static int IdxBestaetigung { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="RiEmpfName"/>
        /// </summary>
        public static int IdxRiEmpfName { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="RiKundenInfo"/>
        /// </summary>
        public static int IdxRiKundenInfo { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="RiEMail"/>
        /// </summary>
        public static int IdxRiEMail { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="RiPartnerID"/>
        /// </summary>
        public static int IdxRiPartnerID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="SammlerGuid"/>
        /// </summary>
        public static int IdxSammlerGuid { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="TerminID"/>
        /// </summary>
        public static int IdxTerminID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="VonBank"/>
        /// </summary>
        public static int IdxVonBank { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="SSMA_TimeStamp"/>
        /// </summary>
        public static int IdxSSMA_TimeStamp { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="CreditorId"/>
        /// </summary>
        public static int IdxCreditorId { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="MandateDate"/>
        /// </summary>
        public static int IdxMandateDate { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="MandateId"/>
        /// </summary>
        public static int IdxMandateId { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="B2B"/>
        /// </summary>
        public static int IdxB2B { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="DirDebType"/>
        /// </summary>
        public static int IdxDirDebType { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Descriptor"/>
        /// </summary>
        public static int IdxDescriptor { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="PainMessage"/>
        /// </summary>
        public static int IdxPainMessage { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="EndToEndID"/>
        /// </summary>
        public static int IdxEndToEndID { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="AnzahlBuchungen"/>
        /// </summary>
        public static int IdxAnzahlBuchungen { get; private set; }
        
        /// <summary>
        /// Field index for <see cref="Einreichungsdatum"/>
        /// </summary>
        public static int IdxEinreichungsdatum { get; private set; }

        #region fieldnames
        /// <summary>
        /// Fieldname for <see cref="AusgangskorbID"/>
        /// </summary>
        public const string CFieldAusgangskorbID = "AusgangskorbID"; 
        
        /// <summary>
        /// Fieldname for <see cref="Vorgang"/>
        /// </summary>
        public const string CFieldVorgang = "Vorgang"; 
        
        /// <summary>
        /// Fieldname for <see cref="BuchungID"/>
        /// </summary>
        public const string CFieldBuchungID = "BuchungID"; 
        
        /// <summary>
        /// Fieldname for <see cref="Sendedatum"/>
        /// </summary>
        public const string CFieldSendedatum = "Sendedatum"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkAktiv"/>
        /// </summary>
        public const string CFieldAkAktiv = "AkAktiv"; 
        
        /// <summary>
        /// Fieldname for <see cref="ErrorCode"/>
        /// </summary>
        public const string CFieldErrorCode = "ErrorCode"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkViewState"/>
        /// </summary>
        public const string CFieldAkViewState = "AkViewState"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkSammlerID"/>
        /// </summary>
        public const string CFieldAkSammlerID = "AkSammlerID"; 
        
        /// <summary>
        /// Fieldname for <see cref="DirektSenden"/>
        /// </summary>
        public const string CFieldDirektSenden = "DirektSenden"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkSenden"/>
        /// </summary>
        public const string CFieldAkSenden = "AkSenden"; 
        
        /// <summary>
        /// Fieldname for <see cref="KontoID"/>
        /// </summary>
        public const string CFieldKontoID = "KontoID"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkKontoName"/>
        /// </summary>
        public const string CFieldAkKontoName = "AkKontoName"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkKontoBlz"/>
        /// </summary>
        public const string CFieldAkKontoBlz = "AkKontoBlz"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkKontoNr"/>
        /// </summary>
        public const string CFieldAkKontoNr = "AkKontoNr"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkKontoWK"/>
        /// </summary>
        public const string CFieldAkKontoWK = "AkKontoWK"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkEmpfName"/>
        /// </summary>
        public const string CFieldAkEmpfName = "AkEmpfName"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkEmpfBlz"/>
        /// </summary>
        public const string CFieldAkEmpfBlz = "AkEmpfBlz"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkEmpfKtoNr"/>
        /// </summary>
        public const string CFieldAkEmpfKtoNr = "AkEmpfKtoNr"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkBetrag"/>
        /// </summary>
        public const string CFieldAkBetrag = "AkBetrag"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkBetragWK"/>
        /// </summary>
        public const string CFieldAkBetragWK = "AkBetragWK"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkText"/>
        /// </summary>
        public const string CFieldAkText = "AkText"; 
        
        /// <summary>
        /// Fieldname for <see cref="Ursprung"/>
        /// </summary>
        public const string CFieldUrsprung = "Ursprung"; 
        
        /// <summary>
        /// Fieldname for <see cref="Datum"/>
        /// </summary>
        public const string CFieldDatum = "Datum"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkErstmals"/>
        /// </summary>
        public const string CFieldAkErstmals = "AkErstmals"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkZeiteinheit"/>
        /// </summary>
        public const string CFieldAkZeiteinheit = "AkZeiteinheit"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkTurnus"/>
        /// </summary>
        public const string CFieldAkTurnus = "AkTurnus"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkAusfuehrung"/>
        /// </summary>
        public const string CFieldAkAusfuehrung = "AkAusfuehrung"; 
        
        /// <summary>
        /// Fieldname for <see cref="AkLetztmals"/>
        /// </summary>
        public const string CFieldAkLetztmals = "AkLetztmals"; 
        
        /// <summary>
        /// Fieldname for <see cref="TextSchluessel"/>
        /// </summary>
        public const string CFieldTextSchluessel = "TextSchluessel"; 
        
        /// <summary>
        /// Fieldname for <see cref="TsErgaenzung"/>
        /// </summary>
        public const string CFieldTsErgaenzung = "TsErgaenzung"; 
        
        /// <summary>
        /// Fieldname for <see cref="AuftragsId"/>
        /// </summary>
        public const string CFieldAuftragsId = "AuftragsId"; 
        
        /// <summary>
        /// Fieldname for <see cref="Bestaetigung"/>
        /// </summary>
        public const string CFieldBestaetigung = "Bestaetigung"; 
        
        /// <summary>
        /// Fieldname for <see cref="RiEmpfName"/>
        /// </summary>
        public const string CFieldRiEmpfName = "RiEmpfName"; 
        
        /// <summary>
        /// Fieldname for <see cref="RiKundenInfo"/>
        /// </summary>
        public const string CFieldRiKundenInfo = "RiKundenInfo"; 
        
        /// <summary>
        /// Fieldname for <see cref="RiEMail"/>
        /// </summary>
        public const string CFieldRiEMail = "RiEMail"; 
        
        /// <summary>
        /// Fieldname for <see cref="RiPartnerID"/>
        /// </summary>
        public const string CFieldRiPartnerID = "RiPartnerID"; 
        
        /// <summary>
        /// Fieldname for <see cref="SammlerGuid"/>
        /// </summary>
        public const string CFieldSammlerGuid = "SammlerGuid"; 
        
        /// <summary>
        /// Fieldname for <see cref="TerminID"/>
        /// </summary>
        public const string CFieldTerminID = "TerminID"; 
        
        /// <summary>
        /// Fieldname for <see cref="VonBank"/>
        /// </summary>
        public const string CFieldVonBank = "VonBank"; 
        
        /// <summary>
        /// Fieldname for <see cref="SSMA_TimeStamp"/>
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp"; 
        
        /// <summary>
        /// Fieldname for <see cref="CreditorId"/>
        /// </summary>
        public const string CFieldCreditorId = "CreditorId"; 
        
        /// <summary>
        /// Fieldname for <see cref="MandateDate"/>
        /// </summary>
        public const string CFieldMandateDate = "MandateDate"; 
        
        /// <summary>
        /// Fieldname for <see cref="MandateId"/>
        /// </summary>
        public const string CFieldMandateId = "MandateId"; 
        
        /// <summary>
        /// Fieldname for <see cref="B2B"/>
        /// </summary>
        public const string CFieldB2B = "B2B"; 
        
        /// <summary>
        /// Fieldname for <see cref="DirDebType"/>
        /// </summary>
        public const string CFieldDirDebType = "DirDebType"; 
        
        /// <summary>
        /// Fieldname for <see cref="Descriptor"/>
        /// </summary>
        public const string CFieldDescriptor = "Descriptor"; 
        
        /// <summary>
        /// Fieldname for <see cref="PainMessage"/>
        /// </summary>
        public const string CFieldPainMessage = "PainMessage"; 
        
        /// <summary>
        /// Fieldname for <see cref="EndToEndID"/>
        /// </summary>
        public const string CFieldEndToEndID = "EndToEndID"; 
        
        /// <summary>
        /// Fieldname for <see cref="AnzahlBuchungen"/>
        /// </summary>
        public const string CFieldAnzahlBuchungen = "AnzahlBuchungen"; 
        
        /// <summary>
        /// Fieldname for <see cref="Einreichungsdatum"/>
        /// </summary>
        public const string CFieldEinreichungsdatum = "Einreichungsdatum"; 
        #endregion // #region fieldnames
        #endregion // #region field position

        /// <summary>
        /// dictionary with all field names of Ausgangskorb and their associated field index.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// The map is static, so every Ausgangskorb instance shares it.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }
        
        /// <summary>
        /// Initializes the static dictionary with all field names of Ausgangskorb and their associated field index.
        /// </summary>
        protected override void InitFieldIdxDict(System.Data.Common.DbDataReader reader)
        {
            // The field index map is static and built once per process from the first reader.
            // Every later reader is assumed to return the same column layout.
            if (CFieldIdxDict != null)
                return;
            if (reader == null)
                throw new ArgumentNullException("reader");
            // The registered cleanup sets the map back to null, so a later reader can build it
            // again, for example after the database is switched.
            CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if a column is missing from the result set, so a query that leaves
            // out any of these columns fails here on first use.
            IdxAusgangskorbID = reader.GetOrdinal(CFieldAusgangskorbID);
            CFieldIdxDict.Add(CFieldAusgangskorbID, IdxAusgangskorbID);
            IdxVorgang = reader.GetOrdinal(CFieldVorgang);
            CFieldIdxDict.Add(CFieldVorgang, IdxVorgang);
            IdxBuchungID = reader.GetOrdinal(CFieldBuchungID);
            CFieldIdxDict.Add(CFieldBuchungID, IdxBuchungID);
            IdxSendedatum = reader.GetOrdinal(CFieldSendedatum);
            CFieldIdxDict.Add(CFieldSendedatum, IdxSendedatum);
            IdxAkAktiv = reader.GetOrdinal(CFieldAkAktiv);
            CFieldIdxDict.Add(CFieldAkAktiv, IdxAkAktiv);
            IdxErrorCode = reader.GetOrdinal(CFieldErrorCode);
            CFieldIdxDict.Add(CFieldErrorCode, IdxErrorCode);
            IdxAkViewState = reader.GetOrdinal(CFieldAkViewState);
            CFieldIdxDict.Add(CFieldAkViewState, IdxAkViewState);
            IdxAkSammlerID = reader.GetOrdinal(CFieldAkSammlerID);
            CFieldIdxDict.Add(CFieldAkSammlerID, IdxAkSammlerID);
            IdxDirektSenden = reader.GetOrdinal(CFieldDirektSenden);
            CFieldIdxDict.Add(CFieldDirektSenden, IdxDirektSenden);
            IdxAkSenden = reader.GetOrdinal(CFieldAkSenden);
            CFieldIdxDict.Add(CFieldAkSenden, IdxAkSenden);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxAkKontoName = reader.GetOrdinal(CFieldAkKontoName);
            CFieldIdxDict.Add(CFieldAkKontoName, IdxAkKontoName);
            IdxAkKontoBlz = reader.GetOrdinal(CFieldAkKontoBlz);
            CFieldIdxDict.Add(CFieldAkKontoBlz, IdxAkKontoBlz);
            IdxAkKontoNr = reader.GetOrdinal(CFieldAkKontoNr);
            CFieldIdxDict.Add(CFieldAkKontoNr, IdxAkKontoNr);
            IdxAkKontoWK = reader.GetOrdinal(CFieldAkKontoWK);
            CFieldIdxDict.Add(CFieldAkKontoWK, IdxAkKontoWK);
            IdxAkEmpfName = reader.GetOrdinal(CFieldAkEmpfName);
            CFieldIdxDict.Add(CFieldAkEmpfName, IdxAkEmpfName);
            IdxAkEmpfBlz = reader.GetOrdinal(CFieldAkEmpfBlz);
            CFieldIdxDict.Add(CFieldAkEmpfBlz, IdxAkEmpfBlz);
            IdxAkEmpfKtoNr = reader.GetOrdinal(CFieldAkEmpfKtoNr);
            CFieldIdxDict.Add(CFieldAkEmpfKtoNr, IdxAkEmpfKtoNr);
            IdxAkBetrag = reader.GetOrdinal(CFieldAkBetrag);
            CFieldIdxDict.Add(CFieldAkBetrag, IdxAkBetrag);
            IdxAkBetragWK = reader.GetOrdinal(CFieldAkBetragWK);
            CFieldIdxDict.Add(CFieldAkBetragWK, IdxAkBetragWK);
            IdxAkText = reader.GetOrdinal(CFieldAkText);
            CFieldIdxDict.Add(CFieldAkText, IdxAkText);
            IdxUrsprung = reader.GetOrdinal(CFieldUrsprung);
            CFieldIdxDict.Add(CFieldUrsprung, IdxUrsprung);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxAkErstmals = reader.GetOrdinal(CFieldAkErstmals);
            CFieldIdxDict.Add(CFieldAkErstmals, IdxAkErstmals);
            IdxAkZeiteinheit = reader.GetOrdinal(CFieldAkZeiteinheit);
            CFieldIdxDict.Add(CFieldAkZeiteinheit, IdxAkZeiteinheit);
            IdxAkTurnus = reader.GetOrdinal(CFieldAkTurnus);
            CFieldIdxDict.Add(CFieldAkTurnus, IdxAkTurnus);
            IdxAkAusfuehrung = reader.GetOrdinal(CFieldAkAusfuehrung);
            CFieldIdxDict.Add(CFieldAkAusfuehrung, IdxAkAusfuehrung);
            IdxAkLetztmals = reader.GetOrdinal(CFieldAkLetztmals);
            CFieldIdxDict.Add(CFieldAkLetztmals, IdxAkLetztmals);
            IdxTextSchluessel = reader.GetOrdinal(CFieldTextSchluessel);
            CFieldIdxDict.Add(CFieldTextSchluessel, IdxTextSchluessel);
            IdxTsErgaenzung = reader.GetOrdinal(CFieldTsErgaenzung);
            CFieldIdxDict.Add(CFieldTsErgaenzung, IdxTsErgaenzung);
            IdxAuftragsId = reader.GetOrdinal(CFieldAuftragsId);
            CFieldIdxDict.Add(CFieldAuftragsId, IdxAuftragsId);
            IdxBestaetigung = reader.GetOrdinal(CFieldBestaetigung);
            CFieldIdxDict.Add(CFieldBestaetigung, IdxBestaetigung);
            IdxRiEmpfName = reader.GetOrdinal(CFieldRiEmpfName);
            CFieldIdxDict.Add(CFieldRiEmpfName, IdxRiEmpfName);
            IdxRiKundenInfo = reader.GetOrdinal(CFieldRiKundenInfo);
            CFieldIdxDict.Add(CFieldRiKundenInfo, IdxRiKundenInfo);
            IdxRiEMail = reader.GetOrdinal(CFieldRiEMail);
            CFieldIdxDict.Add(CFieldRiEMail, IdxRiEMail);
            IdxRiPartnerID = reader.GetOrdinal(CFieldRiPartnerID);
            CFieldIdxDict.Add(CFieldRiPartnerID, IdxRiPartnerID);
            IdxSammlerGuid = reader.GetOrdinal(CFieldSammlerGuid);
            CFieldIdxDict.Add(CFieldSammlerGuid, IdxSammlerGuid);
            IdxTerminID = reader.GetOrdinal(CFieldTerminID);
            CFieldIdxDict.Add(CFieldTerminID, IdxTerminID);
            IdxVonBank = reader.GetOrdinal(CFieldVonBank);
            CFieldIdxDict.Add(CFieldVonBank, IdxVonBank);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxCreditorId = reader.GetOrdinal(CFieldCreditorId);
            CFieldIdxDict.Add(CFieldCreditorId, IdxCreditorId);
            IdxMandateDate = reader.GetOrdinal(CFieldMandateDate);
            CFieldIdxDict.Add(CFieldMandateDate, IdxMandateDate);
            IdxMandateId = reader.GetOrdinal(CFieldMandateId);
            CFieldIdxDict.Add(CFieldMandateId, IdxMandateId);
            IdxB2B = reader.GetOrdinal(CFieldB2B);
            CFieldIdxDict.Add(CFieldB2B, IdxB2B);
            IdxDirDebType = reader.GetOrdinal(CFieldDirDebType);
            CFieldIdxDict.Add(CFieldDirDebType, IdxDirDebType);
            IdxDescriptor = reader.GetOrdinal(CFieldDescriptor);
            CFieldIdxDict.Add(CFieldDescriptor, IdxDescriptor);
            IdxPainMessage = reader.GetOrdinal(CFieldPainMessage);
            CFieldIdxDict.Add(CFieldPainMessage, IdxPainMessage);
            IdxEndToEndID = reader.GetOrdinal(CFieldEndToEndID);
            CFieldIdxDict.Add(CFieldEndToEndID, IdxEndToEndID);
            IdxAnzahlBuchungen = reader.GetOrdinal(CFieldAnzahlBuchungen);
            CFieldIdxDict.Add(CFieldAnzahlBuchungen, IdxAnzahlBuchungen);
            IdxEinreichungsdatum = reader.GetOrdinal(CFieldEinreichungsdatum);
            CFieldIdxDict.Add(CFieldEinreichungsdatum, IdxEinreichungsdatum);
        }

        protected override void InternalLoadDataFromReader(System.Data.Common.DbDataReader reader)
        {
            // The map is built on demand, so the first load also fills all the static Idx
            // properties used below.
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);
            // Values are written straight into the backing fields, bypassing the setters. Loading
            // therefore triggers no BeginEdit, no change events and no date or length clamping.
            var tempPocoReader = new PocoDataReader(reader);
            tempPocoReader.SetValue(ref _ausgangskorbID, IdxAusgangskorbID);
            tempPocoReader.SetValue(ref _vorgang, IdxVorgang);
            tempPocoReader.SetValue(ref _buchungID, IdxBuchungID);
            tempPocoReader.SetValue(ref _sendedatum, IdxSendedatum);
            tempPocoReader.SetValue(ref _akAktiv, IdxAkAktiv);
            tempPocoReader.SetValue(ref _errorCode, IdxErrorCode);
            tempPocoReader.SetValue(ref _akViewState, IdxAkViewState);
            tempPocoReader.SetValue(ref _akSammlerID, IdxAkSammlerID);
            tempPocoReader.SetValue(ref _direktSenden, IdxDirektSenden);
            tempPocoReader.SetValue(ref _akSenden, IdxAkSenden);
            tempPocoReader.SetValue(ref _kontoID, IdxKontoID);
            tempPocoReader.SetValue(ref _akKontoName, IdxAkKontoName);
            tempPocoReader.SetValue(ref _akKontoBlz, IdxAkKontoBlz);
            tempPocoReader.SetValue(ref _akKontoNr, IdxAkKontoNr);
            tempPocoReader.SetValue(ref _akKontoWK, IdxAkKontoWK);
            tempPocoReader.SetValue(ref _akEmpfName, IdxAkEmpfName);
            tempPocoReader.SetValue(ref _akEmpfBlz, IdxAkEmpfBlz);
            tempPocoReader.SetValue(ref _akEmpfKtoNr, IdxAkEmpfKtoNr);
            tempPocoReader.SetValue(ref _akBetrag, IdxAkBetrag);
            tempPocoReader.SetValue(ref _akBetragWK, IdxAkBetragWK);
            tempPocoReader.SetValue(ref _akText, IdxAkText);
            tempPocoReader.SetValue(ref _ursprung, IdxUrsprung);
            tempPocoReader.SetValue(ref _datum, IdxDatum);
            tempPocoReader.SetValue(ref _akErstmals, IdxAkErstmals);
            tempPocoReader.SetValue(ref _akZeiteinheit, IdxAkZeiteinheit);
            tempPocoReader.SetValue(ref _akTurnus, IdxAkTurnus);
            tempPocoReader.SetValue(ref _akAusfuehrung, IdxAkAusfuehrung);
            tempPocoReader.SetValue(ref _akLetztmals, IdxAkLetztmals);
            tempPocoReader.SetValue(ref _textSchluessel, IdxTextSchluessel);
            tempPocoReader.SetValue(ref _tsErgaenzung, IdxTsErgaenzung);
            tempPocoReader.SetValue(ref _auftragsId, IdxAuftragsId);
            tempPocoReader.SetValue(ref _bestaetigung, IdxBestaetigung);
            tempPocoReader.SetValue(ref _riEmpfName, IdxRiEmpfName);
            tempPocoReader.SetValue(ref _riKundenInfo, IdxRiKundenInfo);
            tempPocoReader.SetValue(ref _riEMail, IdxRiEMail);
            tempPocoReader.SetValue(ref _riPartnerID, IdxRiPartnerID);
            tempPocoReader.SetValue(ref _sammlerGuid, IdxSammlerGuid);
            tempPocoReader.SetValue(ref _terminID, IdxTerminID);
            tempPocoReader.SetValue(ref _vonBank, IdxVonBank);
            tempPocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
            tempPocoReader.SetValue(ref _creditorId, IdxCreditorId);
            tempPocoReader.SetValue(ref _mandateDate, IdxMandateDate);
            tempPocoReader.SetValue(ref _mandateId, IdxMandateId);
            tempPocoReader.SetValue(ref _b2B, IdxB2B);
            tempPocoReader.SetValue(ref _dirDebType, IdxDirDebType);
            tempPocoReader.SetValue(ref _descriptor, IdxDescriptor);
            tempPocoReader.SetValue(ref _painMessage, IdxPainMessage);
            tempPocoReader.SetValue(ref _endToEndID, IdxEndToEndID);
            tempPocoReader.SetValue(ref _anzahlBuchungen, IdxAnzahlBuchungen);
            tempPocoReader.SetValue(ref _einreichungsdatum, IdxEinreichungsdatum);
        }

        #endregion standard overrides

        #region methods for navigation properties

        /// <summary>
        /// Resets <see cref="_sammlerSet"/> so that the next call <see cref="Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb.SammlerSet"/> will reload the set.
        /// </summary>
        public void ResetSammlerSet()
        {
            // After this, the next read of SammlerSet queries the repository again and rewires the
            // fixup handler.
            _sammlerSet = null;
        }
        
        #endregion methods for navigation properties
        #region navigation properties

        private bool lockBuchung = false;

        private Buchung _buchung;

        /// <summary>
        /// Buchung for relation FK_Ausgangskorb_Buchungen
        /// </summary>
        public virtual Buchung Buchung
        {
            get
            {
                // The getter reloads lazily whenever the cached Buchung is missing or no longer
                // matches BuchungID. lockBuchung suppresses this reload while the setter is
                // running, so the value just assigned is not overwritten by a repository lookup of
                // the old id. Without a UnitOfWork nothing is loaded and the preloaded value is
                // returned as is.
                if (!lockBuchung && UnitOfWork != null && (
                (_buchung == null || _buchung.BuchungID != BuchungID)
                )
                )
                {
                    // A null BuchungID always yields a null Buchung. No repository call is made
                    // for it.
                    _buchung = (BuchungID == null ? null : GetRepository<Buchung>().GetById(BuchungID.Value));
                }
                return _buchung;
            }
            set
            {
                // This comparison goes through the getter, which may trigger a lazy load before
                // the comparison is made.
                if (Buchung != value)
                {
                    // The previous value is captured before locking, so FixupBuchung can remove
                    // this entry from the old Buchung's set.
                    Buchung previousValue = Buchung;
                    lockBuchung = true;
                    try
                    {
                        // An empty field name is passed because the navigation property has no
                        // table column of its own. The column change is recorded through BuchungID
                        // inside the fixup.
                        BeginEdit<Ausgangskorb>("");
                        _buchung = value;
                        // The fixup may call the BuchungID setter. That setter in turn compares
                        // Buchung.BuchungID. The lock keeps the getter from reloading during this
                        // round trip.
                        FixupBuchung(previousValue);

                        OnPropertyChanged(null, "Buchung");
                    }
                    finally
                    {
                        // The lock is released in finally, so an exception in the fixup cannot
                        // leave lazy loading permanently disabled for this instance.
                        lockBuchung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Property for Buchung which is used if <see cref="UnitOfWork"/> is null, don't call this, use <see cref="Buchung"/> instead.
        /// </summary>
        public Buchung PreloadBuchung { get { return _buchung; } set { _buchung = value; } }
        private bool lockKonto = false;

        private Konto _konto;

        /// <summary>
        /// Konto for relation FK_Ausgangskorb_Konten
        /// </summary>
        public virtual Konto Konto
        {
            get
            {
                if (!lockKonto && UnitOfWork != null && (
                (_konto == null || _konto.KontoID != KontoID)
                )
                )
                {
                    _konto = (KontoID == null ? null : GetRepository<Konto>().GetById(KontoID.Value));
                }
                return _konto;
            }
            set
            {
                if (Konto != value)
                {
                    Konto previousValue = Konto;
                    lockKonto = true;
                    try
                    {
                        BeginEdit<Ausgangskorb>("");
                        _konto = value;
                        FixupKonto(previousValue);

                        OnPropertyChanged(null, "Konto");
                    }
                    finally
                    {
                        lockKonto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Property for Konto which is used if <see cref="UnitOfWork"/> is null, don't call this, use <see cref="Konto"/> instead.
        /// </summary>
        public Konto PreloadKonto { get { return _konto; } set { _konto = value; } }
        private bool lockTermin = false;

        private Termin _termin;

        /// <summary>
        /// Termin for relation FK_Ausgangskorb_Termine
        /// </summary>
        public virtual Termin Termin
        {
            get
            {
                if (!lockTermin && UnitOfWork != null && (
                (_termin == null || _termin.TerminID != TerminID)
                )
                )
                {
                    _termin = (TerminID == null ? null : GetRepository<Termin>().GetById(TerminID.Value));
                }
                return _termin;
            }
            set
            {
                if (Termin != value)
                {
                    Termin previousValue = Termin;
                    lockTermin = true;
                    try
                    {
                        BeginEdit<Ausgangskorb>("");
                        _termin = value;
                        FixupTermin(previousValue);

                        OnPropertyChanged(null, "Termin");
                    }
                    finally
                    {
                        lockTermin = false;
                    }
                }
            }
        }

        /// <summary>
        /// Property for Termin which is used if <see cref="UnitOfWork"/> is null, don't call this, use <see cref="Termin"/> instead.
        /// </summary>
        public Termin PreloadTermin { get { return _termin; } set { _termin = value; } }

        /// <summary>
        /// This is false if the SammlerSet is not loaded (null).
        /// </summary>
        public bool SammlerSetNotNull
        {
            get
            {
                // This lets callers check whether the set is loaded without triggering a load
                // through SammlerSet.
                return _sammlerSet != null;
            }
        }


        private FixupCollection<Ausgangskorb> _sammlerSet;

        /// <summary>
        /// Ausgangskorb for relation FK_Ausgangskorb_Ausgangskorb
        /// </summary>
        public virtual FixupCollection<Ausgangskorb> SammlerSet
        {
            get
            {
                // The set is built once and cached until ResetSammlerSet or RestorePocoState
                // clears it. Without a UnitOfWork the cached set stays empty, but it is still
                // cached.
                if (_sammlerSet == null)
                {
                    var tempLoader = new FixupCollection<Ausgangskorb>();
                    if (UnitOfWork != null)
                    {
                        IEntityRepository<Ausgangskorb> repo = GetRepository<Ausgangskorb>();
                        // Saved entries are found by matching AkSammlerID against this id.
                        if (HasId())
                        {
                            int id = GetId();
                            var resultList = repo.Where(item => item.AkSammlerID == id).ToList();
                            tempLoader.Load(resultList, true, true, resultList.Count);
                        }
                        else
                        {
                            // An unsaved Sammler has no id to match yet, so the query looks for
                            // children with AkSammlerID 0 that reference this object directly.
                            var resultList = repo.Where(item => item.AkSammlerID== 0 && item.Sammler == this).ToList();
                            tempLoader.Load(resultList, true, true, resultList.Count);
                        }
                    }
                    // The handler is attached after Load, so adding the loaded items does not run
                    // FixupSammlerSet for them. Only later changes do.
                    tempLoader.CollectionChanged += FixupSammlerSet;
                    _sammlerSet = tempLoader;
                }
                return _sammlerSet;
            }

        }
        /// <summary>
        /// Used by the bulk preload. It installs the given list as the set without querying the
        /// repository, and wires the same fixup handler as the lazy path.
        /// </summary>
        private void PreloadSammlerSet(List<Ausgangskorb> liste)
        {
            var tempLoader = new FixupCollection<Ausgangskorb>();
            tempLoader.Load(liste, false, true, liste.Count);
            tempLoader.CollectionChanged += FixupSammlerSet;
            _sammlerSet = tempLoader;
        }

        /// <summary>
        /// Preloads data for all sets and navigation properties with one call, to minimize trips to the database.
        /// </summary>
        /// <param name="unitOfWork">The unit of work instance.</param>
        /// <returns>The number of records preloaded.</returns>
        public static int PreloadSammlerSet(IUnitOfWork unitOfWork)
        {
            // One query pass loads all Ausgangskorb rows and pairs each detail to its master
            // through AkSammlerID. Each detail gets PreloadSammler set, and each master gets
            // PreloadSammlerSet. The result is the number of records that
            // PreloadNavigationProperties reports.
            var preloadObject = new PreloadDataAndNavProps<Ausgangskorb, Ausgangskorb, int?>();
            preloadObject.UnitOfWork = unitOfWork;
            preloadObject.NameMaster = "Ausgangskorb";
            preloadObject.NameDetail = "Ausgangskorb";
            preloadObject.NameOfSet = "SammlerSet";
            preloadObject.DetailMasterKey = (detail => detail.AkSammlerID);
            // The equal and greater delegates compare the master id with the detail's AkSammlerID.
            // They let the preload walk both sorted sequences in step instead of searching. A null
            // AkSammlerID is filtered out by DetailMasterKeyNotNull first.
            preloadObject.EqualFunc = PreloadDataAndNavProps<Ausgangskorb, Ausgangskorb, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() == detail.AkSammlerID);
            preloadObject.GreaterFunc = PreloadDataAndNavProps<Ausgangskorb, Ausgangskorb, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => master.GetId() > detail.AkSammlerID);
            preloadObject.DetailMasterKeyNotNull = (detail => detail.AkSammlerID != null);
            preloadObject.SetNavPropFunc = PreloadDataAndNavProps<Ausgangskorb, Ausgangskorb, int?>.SetNavProp((master, detail) => { detail.PreloadSammler = master; });
            preloadObject.SetNavPropSetFunc = PreloadDataAndNavProps<Ausgangskorb, Ausgangskorb, int?>.SetNavPropSet((master, details) => { master.PreloadSammlerSet(details); });
            return preloadObject.PreloadNavigationProperties();
        }
        private bool lockSammler = false;

        private Ausgangskorb _sammler;

        /// <summary>
        /// Ausgangskorb for relation FK_Ausgangskorb_Ausgangskorb
        /// </summary>
        public virtual Ausgangskorb Sammler
        {
            get
            {
                // Lazy load of the parent Sammler by AkSammlerID, with the same lock and
                // UnitOfWork rules as Buchung.
                if (!lockSammler && UnitOfWork != null && (
                (_sammler == null || _sammler.AusgangskorbID != AkSammlerID)
                )
                )
                {
                    _sammler = (AkSammlerID == null ? null : GetRepository<Ausgangskorb>().GetById(AkSammlerID.Value));
                }
                return _sammler;
            }
            set
            {
                // Same sequence as the Buchung setter: capture the old value, lock, record the
                // edit, fix up both sides and notify.
                if (Sammler != value)
                {
                    Ausgangskorb previousValue = Sammler;
                    lockSammler = true;
                    try
                    {
                        BeginEdit<Ausgangskorb>("");
                        _sammler = value;
                        FixupSammler(previousValue);

                        OnPropertyChanged(null, "Sammler");
                    }
                    finally
                    {
                        lockSammler = false;
                    }
                }
            }
        }

        /// <summary>
        /// Property for Sammler which is used if <see cref="UnitOfWork"/> is null, don't call this, use <see cref="Sammler"/> instead.
        /// </summary>
        public Ausgangskorb PreloadSammler { get { return _sammler; } set { _sammler = value; } }

        /// <summary>
        /// Preloads data for all sets and navigation properties with one call, to minimize trips to the database.
        /// </summary>
        /// <param name="unitOfWork">The unit of work instance.</param>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            // At present only the SammlerSet self relation is preloaded in bulk. Buchung, Konto
            // and Termin still load lazily one by one.
            PreloadSammlerSet(unitOfWork);
        }

        #endregion navigation properties
        #region Fixup

        /// <summary>
        /// Ensures the consistency of Buchung and Ausgangskoerbe when Buchung is set.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        protected void FixupBuchung(Buchung previousValue)
        {
            // The old Buchung is only cleaned up if its set is already loaded. An unloaded set
            // will be read fresh from the repository later and needs no removal.
            if (previousValue != null && previousValue.AusgangskorbSetNotNull)
            {
                previousValue.AusgangskorbSet.Remove(this);
            }
            
            if (Buchung != null)
            {
                // Unlike the previous value, the new Buchung's set is accessed unconditionally,
                // which loads it if it was not loaded yet.
                Buchung.AusgangskorbSet.Add(this);
                // The id is only written when it differs, which avoids an extra BeginEdit and
                // change notification when the object and the id already agree.
                if (BuchungID != Buchung.BuchungID)
                {
                    BuchungID = Buchung.BuchungID;
                }
            }
            else if (!_settingFK)
            {
                BuchungID = null;
            }
        }

        /// <summary>
        /// Ensures the consistency of Konto and Ausgangskoerbe when Konto is set.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        protected void FixupKonto(Konto previousValue)
        {
            // Same consistency rules as FixupBuchung, applied to the account relation.
            if (previousValue != null && previousValue.AusgangskorbSetNotNull)
            {
                previousValue.AusgangskorbSet.Remove(this);
            }
            
            if (Konto != null)
            {
                Konto.AusgangskorbSet.Add(this);
                if (KontoID != Konto.KontoID)
                {
                    KontoID = Konto.KontoID;
                }
            }
            else if (!_settingFK)
            {
                KontoID = null;
            }
        }

        /// <summary>
        /// Ensures the consistency of Termin and Ausgangskoerbe when Termin is set.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        protected void FixupTermin(Termin previousValue)
        {
            // Same consistency rules as FixupBuchung, applied to the appointment relation.
            if (previousValue != null && previousValue.AusgangskorbSetNotNull)
            {
                previousValue.AusgangskorbSet.Remove(this);
            }
            
            if (Termin != null)
            {
                Termin.AusgangskorbSet.Add(this);
                if (TerminID != Termin.TerminID)
                {
                    TerminID = Termin.TerminID;
                }
            }
            else if (!_settingFK)
            {
                TerminID = null;
            }
        }

        /// <summary>
        /// Ensures the consistency of Ausgangskoerbe and SammlerSet when Ausgangskoerbe is set.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        protected void FixupSammler(Ausgangskorb previousValue)
        {
            // Same rules, applied to the self relation: the previous Sammler loses this entry from
            // its SammlerSet, and the new one gains it.
            if (previousValue != null && previousValue.SammlerSetNotNull)
            {
                previousValue.SammlerSet.Remove(this);
            }
            
            if (Sammler != null)
            {
                // Adding to the Sammler's set raises its CollectionChanged, which runs
                // FixupSammlerSet on the Sammler and assigns itm.Sammler = this again. The Sammler
                // setter's equality check stops that second assignment from recursing.
                Sammler.SammlerSet.Add(this);
                if (AkSammlerID != Sammler.AusgangskorbID)
                {
                    AkSammlerID = Sammler.AusgangskorbID;
                }
            }
            else if (!_settingFK)
            {
                AkSammlerID = null;
            }
        }
        /// <summary>
        /// This handler keeps the child side consistent when the parent's SammlerSet is changed
        /// directly. Added entries get this instance as their Sammler; removed ones lose it.
        /// </summary>
        private void FixupSammlerSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Ausgangskorb itm in e.NewItems)
                {
                    // Call FixupAusgangskorb to ensure consistency of the Sammler property for the entity just loaded
                    itm.Sammler = this;
                }
            }

            if (e.OldItems != null)
            {
                // This occurs when SammlerSet gets trimmed to contain members with Ref matching this object
                // We trim the objects' SammlerSet properties to ensure the entities are automatically detatched
                foreach (Ausgangskorb itm in e.OldItems)
                {
                    // An entry is only detached if it still points to this instance. An entry that
                    // has already been moved to another Sammler keeps its new parent.
                    if (ReferenceEquals(itm.Sammler, this))
                    {
                        itm.Sammler = null;
                    }
                }
            }
        }
        #endregion Fixup

        #region repo

        /// <summary>
        /// Add this instance to the repository.
        /// </summary>
        public override void AddToRepository()
        {
            // Without a UnitOfWork, or when no repository is returned, the entry is not added and
            // no error is raised.
            if (UnitOfWork != null)
            {
                IEntityRepository<Ausgangskorb> repo = GetRepository<Ausgangskorb>();
                if (repo != null)
                    repo.Add(this);
            }
        }

        #endregion repo

        #region linked entities

        /// <summary>
        /// Updates all navigation properties so that this instance doesn't has linked entities after call.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Each navigation property is set to null so the fixups take this entry out of the
            // related Buchung, Konto, Termin and Sammler sets and clear the foreign key ids.
            // Otherwise those sets would keep referencing an entry that is being deleted.
            Buchung = null;
            Konto = null;
            Termin = null;
            Sammler = null;
            // SammlerSet is only emptied if it is already loaded, so a delete does not trigger a
            // repository query just to clear it.
            if (SammlerSetNotNull)
            {
                // The set is copied with ToList, because removing from the live collection while
                // enumerating it would fail. Each removal runs FixupSammlerSet, which also nulls
                // the child's Sammler.
                foreach (var loopSet in SammlerSet.ToList())
                    SammlerSet.Remove(loopSet);
            }
        }

        /// <summary>
        /// Get all entities on the other side of the relations.
        /// </summary>
        /// <param name="type">The relation direction where to submit the navigation properties to.</param>
        /// <param name="skipNullSets">Only show not null sets if this flag is true.</param>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var tempLinkedEntities = new List<ILinkedEntity>();

            // Parent links are listed whenever the foreign key id is set. Entity then goes through
            // the getter and may be loaded lazily, or be null without a UnitOfWork.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (BuchungID != null)
                {
                    tempLinkedEntities.Add(new LinkedEntity { Entity = Buchung, IsSet = false, Name = "Buchung", Id = BuchungID, IdName = CFieldBuchungID });
                }
                if (KontoID != null)
                {
                    tempLinkedEntities.Add(new LinkedEntity { Entity = Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID });
                }
                if (TerminID != null)
                {
                    tempLinkedEntities.Add(new LinkedEntity { Entity = Termin, IsSet = false, Name = "Termin", Id = TerminID, IdName = CFieldTerminID });
                }
                if (AkSammlerID != null)
                {
                    tempLinkedEntities.Add(new LinkedEntity { Entity = Sammler, IsSet = false, Name = "Sammler", Id = AkSammlerID, IdName = CFieldAkSammlerID });
                }
            }
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // With skipNullSets false an unloaded SammlerSet is loaded here through its
                // getter. With true, only an already loaded set is reported.
                if (_sammlerSet != null || skipNullSets == false)
                {
                    foreach (Ausgangskorb loopEntity in SammlerSet)
                        tempLinkedEntities.Add(new LinkedEntity { Entity = loopEntity, IsSet = true, Name = "SammlerSet" });
                }
            }
            return tempLinkedEntities;
        }
        #endregion linked entities
        #region constructors

        /// <summary>
        /// Public default Constructor.
        /// </summary>
        public Ausgangskorb()
        {
        }

        #endregion constructors
        #region Helper methods

        /// <summary>
        /// Gets or sets the type of the direct debit.
        /// </summary>
        /// <value>
        /// The type of the direct debit.
        /// </value>
        public DirDebType DirDebTypeEnum
        {
            // A null DirDebType is read as 0 and cast to the enum, so the enum's zero member
            // stands in for "not set".
            get => (DirDebType)DirDebType.GetValueOrDefault();
            set
            {
                // Writing through DirDebType records the edit and raises DirDebTypeEnum once more
                // from DoOnPropertyChanged. This line raises it directly as well.
                DirDebType = (int)value;
                OnPropertyChanged(null, nameof(DirDebTypeEnum));
            }
        }

        /// <summary>
        /// The Descriptor text for the type of the direct debit.
        /// </summary>
        public string DirDebTypeDescription 
        { 
            get 
            {
                // The description is only given for SEPA direct debits. For every other Vorgang it
                // is an empty string, whatever DirDebType holds.
                return SepaUtils.IsSepaLastschrift(VorgangEnum) ? DirDebMapper.GetDescription(DirDebType.GetValueOrDefault()) : String.Empty;
            } 
        }

        /// <summary>
        /// ist dieser Vorgang im Auftragscenter bearbeitbar
        /// </summary>
        public bool IsAuftragscenterValid
        {
            get
            {
                // The result is true for every Vorgang not in this list, including a null Vorgang.
                return !(Vorgang == 102 //TRA_ONLINECENTER_UEBERWEISUNGSSCHECK
                    || Vorgang == 101 //TRA_ONLINECENTER
                    || Vorgang == 115 //TRA_SPALTENUEBERWEISUNG_KUNDENSCHECK
                    || Vorgang == 116 //TRA_SPALTENUEBERWEISUNG_MARKTSCHECK
                    || Vorgang == 2013 //TRA_FIRMENSCHECK
                    || Vorgang == 2023 //TRA_PRIVATSCHECK
                    || Vorgang == 103 //TRA_PLATZUEBERWEISUNG
                    || Vorgang == 200 //TRA_UEBERW_AUS_AUFTRAG
                    || Vorgang == 210 //TRA_UEBERWEISUNGAUS_VORMERKUNG 
                    || Vorgang == 2003 //TRA_SAMMELUEBERWEISUNG
                    || Vorgang == 2013 //TRA_FIRMENSAMMELUEBERWEISUNG
                    || Vorgang == 3013 //TRA_FIRMENKARTENSAMMELUEBERWEISUNG
                    || Vorgang == 2073 //TRA_SAMMELSPALTENUEBERW_DEUTSCHLAND
                    || Vorgang == 2083 //TRA_SAMMELSPALTENUEBERW_NICHT_EU
                    || Vorgang == 2033 //TRA_SAMMELUEBERWEISUNG_MARKTSCHECK
                    || Vorgang == 3003 //TRA_KARTENSAMMELUEBERWEISUNG
                    || Vorgang == 104 //TRA_NEUEUEBERWEISUNG
                    || Vorgang == 1017 //TRA_ONLINECENTER_LASTSCHRIFT
                    || Vorgang == 1024 //TRA_SAMMELLASTSCHRIFT
                    || Vorgang == 1016 //TRA_SAMMELLAST_AUS_AUFTRAG
                    || Vorgang == 150 //TRA_LASTSCHRIFT_AENDERUNG
                    || Vorgang == 110 //TRA_ONLINECENTER_RUECKSCHEIN
                    || Vorgang == 10);
            }
        }
        /// <summary>
        /// flag checking if transaction can be moved to booking tables
        /// </summary>
        public bool ValidForMoveToBookings
        {
            get
            {
                // Only the listed Vorgang codes qualify, and only if the entry does not belong to
                // a Sammler. Reading Sammler may load it lazily.
                return (Vorgang == 56 //TRA_EUZAHLUNG_WAEHRUNG_LAENDERDATEN
                    || Vorgang == 2050 //TRA_WECHSELEINREICHUNG
                    || Vorgang == 60 //TRA_GUTSCHRIFT_WAEHRUNG
                    || Vorgang == 20 //TRA_GUTSCHRIFT
                    || Vorgang == 1004 //TRA_KUNDENCASHING
                    || Vorgang == 22 //TRA_RUECKZAHLUNG
                    || Vorgang == 2070 //TRA_RUECKLASTSCHRIFT_DEUTSCHLAND
                    || Vorgang == 2080 //TRA_RUECKLASTSCHRIFT_NICHT_EU
                    || Vorgang == 3201 //TRA_UNTERKONTENUMBUCHUNG
                    || Vorgang == 2030 //TRA_RUECKLASTSCHRIFT_MARKTSCHECK
                    || Vorgang == 2000 //TRA_GUTSCHRIFTEDIV
                    || Vorgang == 3101 //TRA_ZINSABSCHLUSS
                    || Vorgang == 2041 //TRA_SCHECKGUTSCHRIFT
                    || Vorgang == 3010) //TRA_SOFORTGUTSCHRIFT
                    && (Sammler == null);
            }
        }

        /// <summary>
        /// flag checking voucher type is shown as "deleted" order
        /// </summary>
        public bool IsDeleteType
        {
            get
            {
                // Only the listed Vorgang codes count as delete types. Null is false.
                return (Vorgang == 44 //TRA_UMSATZAENDERUNGSS
                    || Vorgang == 54 //TRA_UMWAND_TRAVELLERSCHECK
                    || Vorgang == 2011 //TRA_LOESCHUNG_SCHECK
                    || Vorgang == 2021 //TRA_LOESCHUNG_PRIVATSCHECK
                    || Vorgang == 2071 //TRA_LOESCH_SAMMLUEBSPALTEN_DEU
                    || Vorgang == 2081 //TRA_LOESCH_SAMMLUEBSPALTEN_NEU
                    || Vorgang == 3011 //TRA_LOESCH_KARTENSAMMLUEBERW
                    || Vorgang == 2002 //TRA_LOESCH_SAMMLUEBERW
                    || Vorgang == 2031); //TRA_LOESCH_MARKTSCHECK
            }
        }

        /// <summary>
        /// integer specifying number of days when transaction should be executed
        /// </summary>
        public int Vorlaufzeit
        {
            get
            {
                return _vorlaufzeit;
            }
            set
            {
                // Vorlaufzeit is not a table column: it is not recorded by BeginEdit, not copied
                // by CopyTo and not loaded from the reader.
                _vorlaufzeit = value;
                OnPropertyChanged(null, nameof(Vorlaufzeit));
            }
        }

        private string _notiz;

        /// <summary>
        /// note
        /// </summary>
        public virtual String Notiz 
        {
            get
            {
                // With a Buchung linked, the note lives in the Buchung, and _notiz is only a
                // fallback for entries without one.
                if (Buchung != null)
                {
                    return Buchung.Notiz;
                }
                return _notiz;
            }
            set
            {
                // The local copy is always kept, so the note survives if the Buchung is attached
                // later. A Buchung attached later still shows its own note, not this one.
                _notiz = value;
                if (Buchung != null)
                {
                    Buchung.Notiz = value;
                }
                OnPropertyChanged(null, nameof(Notiz));
            }
        }

        /// <summary>
        /// Gets or sets the MWSt. rate.
        /// </summary>
        /// <value>
        /// The MWSt. rate.
        /// </value>
        public decimal MwstSatz
        {
            get
            {
                // Without a Buchung the VAT rate reads as 0, and MwstAmount is then 0.
                if (Buchung != null)
                {
                    return Buchung.MWSTSatz;
                }
                return 0.0m;
            }
            set
            {
                // The setter has no effect and raises nothing when no Buchung is linked.
                if (Buchung != null)
                {
                    Buchung.MWSTSatz = value;
                    OnPropertyChanged(null, nameof(MwstSatz));
                    // MwstAmount is computed from the rate, so it is announced together with it.
                    OnPropertyChanged(nameof(MwstAmount), nameof(MwstSatz));

                }
            }
        }

        /// <summary>
        /// The location of the booking
        /// </summary>
        public Buchungsstandort Buchungsstandort
        {
            // Buchungsstandort and BankseitigeAuftragsart are in-memory only and are neither
            // persisted nor copied.
            get => _buchungsstandort;
            set
            {
                _buchungsstandort = value;
                OnPropertyChanged(null, nameof(Buchungsstandort));
            }
        }

        /// <summary>
        /// type of transaction indicated by bank
        /// </summary>
        public TransactionType BankseitigeAuftragsart
        {
            get => _bankseitigeAuftragsart;
            set
            {
                _bankseitigeAuftragsart = value;
                OnPropertyChanged(null, nameof(BankseitigeAuftragsart));
            }
        }

        /// <summary>
        /// booking number (= document number)
        /// </summary>
        public string Buchungsnummer
        {
            get
            {
                // The booking number comes from the Buchung. Without one it reads as an empty
                // string and writes are dropped.
                if (Buchung != null)
                {
                    return Buchung.BuchNummer;
                }
                return String.Empty;
            }
            set
            {
                if (Buchung != null)
                {
                    Buchung.BuchNummer = value;
                    OnPropertyChanged(null, nameof(Buchungsnummer));
                }
            }
        }

        /// <summary>
        /// splited bookings
        /// </summary>
        public IEnumerable<Buchung> Splitbuchungen
        {
            get
            {
                // Null, not an empty sequence, signals that no Buchung is linked. Callers must
                // handle both cases.
                if (Buchung == null)
                {
                    return null;
                }
                // The query is deferred, so it reads SplittBuchungSet at enumeration time, not at
                // the time of the call.
                return (from itm in Buchung.SplittBuchungSet
                        select itm);
            }
        }

        /// <summary>
        /// related bank
        /// </summary>
        public BankAusHB3 Bank => BankenSet.GetBank(AkEmpfBlz);

        /// <summary>
        /// indicates whether transaction has a valid account
        /// </summary>
        public bool HatBankverbindung
        {
            // Both the bank code and the account number must be non-empty. Either can hold SEPA
            // data (BIC/IBAN) or national data.
            get => !string.IsNullOrEmpty(AkEmpfBlz) && !string.IsNullOrEmpty(AkEmpfKtoNr);
        }

        /// <summary>
        /// indicates whether the payee's account data is SEPA data (IBAN/BIC)
        /// </summary>
        public bool IsInternational
        {
            // The payee's account number and bank code fields are passed to SepaUtils.IsSepa in
            // this order: number first, bank code second.
            get => SepaUtils.IsSepa(AkEmpfKtoNr,AkEmpfBlz);
        }

        /// <summary>
        /// string representation of related account's ID
        /// </summary>
        virtual public string KontoZugang
        {
            get
            {
                if (Konto != null)
                {
                    return Konto.ZugangString;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets/sets a value indicating whether this instance is "Ausgabe".
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is "Ausgabe"; otherwise, <c>false</c>.
        /// </value>
        public bool IsAusgabe { get; set; }

        /// <summary>
        /// Gets/sets a value indicating whether this instance is "Einnahme".
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is "Einnahme"; otherwise, <c>false</c>.
        /// </value>
        public bool IsEinnahme { get; set; }

        /// <summary>
        /// Gets or sets the type of the Vorgang.
        /// </summary>
        /// <value>
        /// The type of the Vorgang.
        /// </value>
        public TransactionType VorgangEnum
        {
            // A null Vorgang reads as the enum value 0. Writing goes through Vorgang, so the edit
            // is recorded and the Vorgang-derived flags are refreshed.
            get => (TransactionType)Vorgang.GetValueOrDefault();
            set
            {
                Vorgang = (int)value;
                OnPropertyChanged(null, nameof(VorgangEnum));
            }
        }

        /// <summary>
        /// Gets the string for VorgangEnum.
        /// </summary>
        /// <value>
        /// The string for VorgangEnum.
        /// </value>
        public String VorgangString
        {
            get => EnumHelper.ConvertEnumToString(VorgangEnum);
        }

        /// <summary>
        /// Gets the string for AkAktiv.
        /// </summary>
        /// <value>
        /// The string for AkAktiv.
        /// </value>
        public String AkAktivString
        {
            get
            {
                // Only 0, 2 and 4 have a text. Null and any other code give an empty string.
                if (AkAktiv == null) return string.Empty;
                switch (AkAktiv)
                {
                    case 0:
                        return "Fehler";
                    case 2:
                        return "Aktiv";
                    case 4:
                        return "Zurückgestellt";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the description for AkTurnus, AkZeiteinheit.
        /// </summary>
        /// <value>
        /// The description for AkTurnus, AkZeiteinheit.
        /// </value>
        public String TurnusString
        {
            get
            {
                // A null, zero or negative turnus counts as a single execution, whatever
                // AkZeiteinheit holds.
                if (AkTurnus == null || AkTurnus<=0) { return "einmalig"; }
                // Only "W" means weeks. Any other unit, including null, is treated as months. For
                // example, 2 with "W" gives "alle 2 Wochen".
                if (AkZeiteinheit == "W")
                {
                    return (AkTurnus != 1) ? "alle " + AkTurnus + " Wochen" : "wöchentlich";
                }

                switch (AkTurnus)
                {
                    case 1:
                        return ("monatlich");
                    case 3:
                        return ("vierteljährlich");
                    case 6:
                        return ("halbjährlich");
                    case 12:
                        return ("jährlich");
                    default:
                        // Multiples of 12 months are shown in years, for example 24 gives "alle 2
                        // Jahre". Any other value is shown in months, for example 5 gives "alle 5
                        // Monate". The values 1, 3, 6 and 12 have their own words above.
                        return ((AkTurnus % 12 == 0) ? "alle " + (AkTurnus / 12) + " Jahre" : "alle " + AkTurnus + " Monate");
                }
            }
        }

        /// <summary>
        /// allows accessing the lines of the AkText property
        /// </summary>
        public IList<String> VwzLines
        {
            get
            {
                // The list is cached and shared. The AkText change handler clears the cache, so
                // the next read splits the new text.
                if (_vwzLines != null) return _vwzLines;
                if (string.IsNullOrEmpty(AkText))
                {
                    // For empty text a fresh empty list is returned and not cached.
                    return new List<String>();
                }
                // The text is split on each character of NewLine separately, and empty parts are
                // removed. So "a\r\n\r\nb" gives two lines, "a" and "b", with no blank line
                // between them.
                string[] seperatedAkText = AkText.Split(Environment.NewLine.ToArray(), StringSplitOptions.RemoveEmptyEntries);
                _vwzLines = seperatedAkText.ToList();
                return _vwzLines;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is a SEPA direct debit.
        /// </summary>
        public bool IsSepaLastschrift
        {
            get => SepaUtils.IsSepaLastschrift(VorgangEnum);
        }

        /// <summary>
        /// Gets the Wert for Onlinecenter for Windows display
        /// </summary>
        /// <value>
        /// The Wert for Onlinecenter for Windows display.
        /// </value>
        public decimal? AkBetragForDisplayInOnlinecenter
        {
            get
            {
                // Types in _positiveColoredTypes are always shown positive and all others always
                // negative, whatever sign is stored. For example, a stored -50 shows as 50 for an
                // Einzahlung, and a stored 50 shows as -50 for a transfer.
                if (_positiveColoredTypes.Contains(VorgangEnum))
                    return (AkBetrag > 0) ? AkBetrag : -AkBetrag.GetValueOrDefault();
                // A null amount shows as 0 through GetValueOrDefault.
                return (AkBetrag < 0) ? AkBetrag : -AkBetrag.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the description for AkText without linebreaks.
        /// </summary>
        /// <value>
        /// The description for AkText without linebreaks.
        /// </value>
        public String AkTextOhneUmbrueche
        {
            get
            {
                if (String.IsNullOrEmpty(AkText))
                {
                    return String.Empty;
                }
                // Only complete NewLine sequences are replaced, so a lone "\n" in the text stays
                // as it is.
                return AkText.Replace(Environment.NewLine, " ");
            }
        }

        /// <summary>
        /// Gets the description for AkBetrag, AkBetragWK.
        /// </summary>
        /// <value>
        /// The description for AkBetrag, AkBetragWK.
        /// </value>
        public String AkBetragString
        {
            // A null amount formats as empty text, leaving just a space before the currency.
            get => $"{AkBetrag:N2} {AkBetragWK}";
        }

        /// <summary>
        /// Gets the description for AkEmpfKtoNr, separated into groups for SEPA
        /// </summary>
        /// <value>
        /// The description for AkEmpfKtoNr with spaces.
        /// </value>
        public String AkEmpfKtoNrSeparated
        {
            get
            {
                // An IBAN is grouped for display. A national account number is returned unchanged.
                if (SepaUtils.IsSepa(AkEmpfKtoNr, AkEmpfBlz))
                {
                    return SepaUtils.SeparateIban(AkEmpfKtoNr);
                }
                return AkEmpfKtoNr;
            }
        }

        /// <summary>
        /// Gets the description for Ausfuehrungsdatum used in the AuftragsListe.
        /// </summary>
        /// <value>
        /// The description for Ausfuehrungsdatum.
        /// </value>
        public String AusfuehrungsdatumString
        {
            get
            {
                // Entries inside a Sammler show no date of their own.
                if (AkSammlerID != null)
                {
                    return String.Empty;
                }

                // These credit-like types run at once, so they show a fixed text instead of Datum.
                if (VorgangEnum == TransactionType.Gutschrift || VorgangEnum == TransactionType.EuzahlungWaehrungLaenderdaten || VorgangEnum == TransactionType.Rueckzahlung || VorgangEnum == TransactionType.Scheckgutschrift || VorgangEnum == TransactionType.GutschriftSaldo)
                {
                    return "Direkte Ausführung";
                }
                else if (Datum != null)
                {
                    return Datum.Value.ToShortDateString();
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the description for Sendedatum.
        /// </summary>
        /// <value>
        /// The description for Sendedatum.
        /// </value>
        public String SendedatumString
        {
            get
            {
                // While AkAktiv is 2, no send date is shown, even if one is stored.
                if (AkAktiv == 2) // Transaction in Ausfuehrung
                {
                    return String.Empty; // Sendedatum ist nicht sinnvoll bei Transaktion in Ausfuehrung
                }

                if (Sendedatum != null)
                {
                    return Sendedatum.Value.ToShortDateString();
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to display EndToEnd in transaction protocol (Transaktionsprotokoll).
        /// </summary>
        /// <value>
        ///   <c>true</c> if field should be displayed in transaction protocol; otherwise, <c>false</c>.
        /// </value>
        public bool ShowEndToEndForTransactionProtocol
        {
            get
            {
                // The EndToEndID is only shown for SEPA payee data, and only if the ID is present.
                return IsInternational == true
                    && !string.IsNullOrEmpty(EndToEndID);
            }
        }

        /// <summary>
        /// Gets or sets the Ausgangskorb empfaenger object.
        /// </summary>
        /// <value>
        /// The Empfaenger object.
        /// </value>
        public virtual Empfaenger EmpfaengerObject
        {
            get
            {
                // The lookup loads every Empfaenger and matches on name plus IBAN and BIC, or on
                // national account number plus bank code. Sammler entries have no single payee, so
                // they are skipped. A failed match returns null, and the lookup runs again on the
                // next read.
                if (_empfaengerObject == null && UnitOfWork != null && !IsSammler)
                {
                    var tempEmpfaenger = Empfaenger.GetCollection(new GetCollectionParameter(UnitOfWork));
                    // die beiden Werte aus der buchung kommen, die duerfen nicht geändert werden, da sie fuer einen SEPA-Vorgang gebraucht werden
                    _empfaengerObject = tempEmpfaenger.FirstOrDefault(e => (e.DisplayedName == AkEmpfName && e.IBAN == AkEmpfKtoNr && e.BIC == AkEmpfBlz) || (e.Kontonummer == AkEmpfKtoNr && e.Blz == AkEmpfBlz));
                }
                return _empfaengerObject;
            }
            set
            {
                // Assigning a payee overwrites the payee account, bank code and name on this
                // order. Assigning null only clears the cached payee and leaves those fields
                // untouched.
                _empfaengerObject = value;
                if (_empfaengerObject != null)
                {
                    // SEPA fields are used only if the payee's IBAN/BIC pair passes IsSepa and the
                    // payee has SEPA use switched on. Otherwise the national account number and
                    // bank code are copied.
                    if (SepaUtils.IsSepa(_empfaengerObject.IBAN, _empfaengerObject.BIC) && _empfaengerObject.UseSepafileds)
                    {
                        // The cutting setters are used, so overlong values are cut to 50 and 15
                        // characters instead of causing an exception.
                        SetAkEmpfKtoNrSafe(_empfaengerObject.IBAN);
                        SetAkEmpfBlzSafe(_empfaengerObject.BIC);
                    }
                    else
                    {
                        SetAkEmpfKtoNrSafe(_empfaengerObject.Kontonummer);
                        SetAkEmpfBlzSafe(_empfaengerObject.Blz);
                    }
                    // The name goes through the plain setter, so values over 70 characters are
                    // left to CheckStringLength.
                    AkEmpfName = _empfaengerObject.DisplayedName;
                }
                OnPropertyChanged(null, nameof(EmpfaengerObject));
            }
        }

        /// <summary>
        /// Gets/sets the first category node
        /// </summary>
        /// <value>
        /// The first category node.
        /// </value>
        public virtual Kategorie Kategorie1
        {
            get { return Buchung?.Kategorie1; }
            set
            {
                // Setting the first category lets the Buchung derive its dependent data. The lower
                // category levels, the VAT rate and Fixkosten may change with it, so they are all
                // announced. Without a Buchung nothing is stored, but the notifications are still
                // raised.
                Buchung?.SetCategoryRelatedData(value, true);
                OnPropertyChanged(null, nameof(Kategorie1));
                OnPropertyChanged(nameof(Kategorie2), nameof(Kategorie1));
                OnPropertyChanged(nameof(Kategorie3), nameof(Kategorie1));
                OnPropertyChanged(nameof(Kategorie4), nameof(Kategorie1));
                OnPropertyChanged(nameof(Kategorie5), nameof(Kategorie1));
                OnPropertyChanged(nameof(MwstSatz), nameof(Kategorie1));
                OnPropertyChanged(nameof(Fixkosten), nameof(Kategorie1));
            }
        }

        /// <summary>
        /// Gets/sets the second category node
        /// </summary>
        /// <value>
        /// The second category node.
        /// </value>
        public virtual Kategorie Kategorie2
        {
            get { return Buchung?.Kategorie2; }
            set
            {
                // Without a Buchung the value is dropped and reads back as null. The notification
                // is still raised.
                if (Buchung != null) Buchung.Kategorie2 = value;
                OnPropertyChanged(null, nameof(Kategorie2));
            }
        }

        /// <summary>
        /// Gets/sets the third category node
        /// </summary>
        /// <value>
        /// The third category node.
        /// </value>
        public virtual Kategorie Kategorie3
        {
            get { return Buchung?.Kategorie3; }
            set
            {
                if (Buchung != null) Buchung.Kategorie3 = value;
                OnPropertyChanged(null, nameof(Kategorie3));
            }
        }

        /// <summary>
        /// Gets/sets the fourth category node
        /// </summary>
        /// <value>
        /// The fourth category node.
        /// </value>
        public virtual Kategorie Kategorie4
        {
            get { return Buchung?.Kategorie4; }
            set
            {
                if (Buchung != null) Buchung.Kategorie4 = value;
                OnPropertyChanged(null, nameof(Kategorie4));
            }
        }

        /// <summary>
        /// Gets/sets the fifth category node
        /// </summary>
        /// <value>
        /// The fifth category node.
        /// </value>
        public virtual Kategorie Kategorie5
        {
            get { return Buchung?.Kategorie5; }
            set
            {
                if (Buchung != null)
                {
                    Buchung.Kategorie5 = value;
                }
                OnPropertyChanged(null, nameof(Kategorie5));
            }
        }

        /// <summary>
        /// Gets / sets if transaction is a fixed cost transaction
        /// </summary>
        /// <value>
        /// True or false.
        /// </value>
        public bool Fixkosten
        {
            get
            {
                // Without a Buchung this reads as false, and writes are ignored without
                // notification.
                return Buchung?.Fixkosten ?? false;
            }
            set
            {
                if (Buchung != null)
                {
                    Buchung.Fixkosten = value;
                    OnPropertyChanged(null, nameof(Fixkosten));
                }
            }
        }

        /// <summary>
        /// Gets the amount of VAT for one transaction
        /// </summary>
        /// <value>
        /// The amount of VAT.
        /// </value>
        public decimal MwstAmount
        {
            get
            {
                // No amount or a non-positive rate gives 0.
                if (!AkBetrag.HasValue || (MwstSatz <= 0)) return 0;
                // The amount is treated as gross. For example, 119 at a rate of 19 gives 119 * 19
                // / 119 = 19.
                return AkBetrag.Value * MwstSatz / (100 + MwstSatz);
            }
        }

        /// <summary>
        /// Gets a value indicatiing whether transaction is a collector transaction, i.e. has transactions linked
        /// </summary>
        /// <value>
        ///   True or false.
        /// </value>
        public bool IsSammler
        {
            // Reading this property loads SammlerSet if it was not loaded yet, which may query the
            // repository.
            get => (SammlerSet != null && SammlerSet.Count > 0);
        }
        #endregion Helper methods
        #region custom PropertyChanged logic
        /// <inheritdoc />
        protected override void DoOnPropertyChanged(string propertyName)
        {
            // The base notification runs first, so listeners see the raw field change before the
            // derived properties below are raised.
            base.DoOnPropertyChanged(propertyName);
            if (propertyName == CFieldDatum)
            {
                // A reminder time is only set for a new, unsaved entry whose Datum falls on today:
                // it becomes one hour from now. Any other Datum, including a later change away
                // from today or to null, clears it back to null. Saved entries never get a
                // reminder from this rule.
                ZeErinnernAm = base.IsNew && Datum != null && Datum.Value.Date == DateTime.Today ? (DateTime?)DateTime.Now.AddHours(1): null;
            }
            // AkBetragForDisplayInOnlinecenter depends on both the amount and the Vorgang, because
            // the Vorgang decides which sign is shown.
            if (propertyName == CFieldAkBetrag || propertyName == CFieldVorgang)
                OnPropertyChanged(nameof(AkBetragForDisplayInOnlinecenter), nameof(DoOnPropertyChanged));
            // The navigation property name "Konto" is matched as a literal because the Konto
            // setter raises OnPropertyChanged with that string, not with a CField constant.
            // Picking an account copies its name, bank code and number into the order's own Ak
            // fields. The name goes through SetAkKontoNameSafe, so an overlong account name is cut
            // to 70 characters instead of failing. Setting Konto to null leaves the previously
            // copied Ak fields untouched.
            if (propertyName == "Konto" && this.Konto != null)
            {
                // Only the name uses the cutting setter. BLZ and Kontonummer go through the plain
                // setters, so they are subject to whatever CheckStringLength does at 10 and 50
                // characters.
                this.SetAkKontoNameSafe(this.Konto.Kontoname);
                this.AkKontoBlz = this.Konto.BLZ;
                this.AkKontoNr = this.Konto.Kontonummer;
            }
            if (propertyName == CFieldVorgang)
            {
                // These helpers all derive from Vorgang and hold no field of their own, so they
                // are announced here and not from their own setters.
                base.DoOnPropertyChanged(nameof(VorgangEnum));
                base.DoOnPropertyChanged(nameof(ValidForMoveToBookings));
                base.DoOnPropertyChanged(nameof(IsAuftragscenterValid));
                base.DoOnPropertyChanged(nameof(IsDeleteType));
            }
            if (propertyName == CFieldAkText)
            {
                // The cached split of AkText has to be dropped here, otherwise VwzLines would keep
                // returning the lines of the previous text.
                _vwzLines = null;
                base.DoOnPropertyChanged(nameof(AkTextOhneUmbrueche));
                base.DoOnPropertyChanged(nameof(VwzLines));
            }
            // DirDebTypeDescription is also affected by Vorgang (it checks for a SEPA direct
            // debit), but it is only refreshed on DirDebType changes.
            if (propertyName == CFieldDirDebType)
            {
                base.DoOnPropertyChanged(nameof(DirDebTypeEnum));
                base.DoOnPropertyChanged(nameof(DirDebTypeDescription));
            }
            // AkAktivString maps the raw status code to text, so it must follow every AkAktiv
            // change.
            if (propertyName == CFieldAkAktiv)
            {
                base.DoOnPropertyChanged(nameof(AkAktivString));
            }
            // AusfuehrungsdatumString reads Datum, VorgangEnum and AkSammlerID, so a change to any
            // of them must refresh it.
            if (propertyName == CFieldDatum || propertyName == CFieldVorgang || propertyName == CFieldAkSammlerID)
            {
                base.DoOnPropertyChanged(nameof(AusfuehrungsdatumString));
            }
            // SendedatumString hides the date while AkAktiv is 2, so it depends on both fields.
            if (propertyName == CFieldSendedatum || propertyName == CFieldAkAktiv)
            {
                base.DoOnPropertyChanged(nameof(SendedatumString));
            }
            // MwstAmount is also raised from the MwstSatz setter. Here it covers amount changes.
            if (propertyName == CFieldAkBetrag)
            {
                base.DoOnPropertyChanged(nameof(MwstAmount));
            }
        }

        /// <summary>
        /// Gets or sets the time intervall to show reminder. Applies if <see cref="Datum"/> is on this day.
        /// </summary>
        public DateTime? ZeErinnernAm { get; set; }
        #endregion
        #region business helpers
        /// <summary>
        /// Sets VAT and other transaction-related data
        /// </summary>
        /// <param name="category">The category to derive the data from</param>
        public void SetCategoryRelatedData(Kategorie category)
        {
            // A null category leaves all category data unchanged.
            if (category == null)
                return;

            // Kategorie1 is set outside the try, so any exception from it reaches the caller.
            // Failures in the later steps are only logged.
            Kategorie1 = category;
            try
            {
                // Lower levels are only overwritten when the category supplies them. A missing
                // level keeps its current value.
                if (category.KategorieBaum2 != null)
                    Kategorie2 = category.KategorieBaum2;
                if (category.KategorieBaum3 != null)
                    Kategorie3 = category.KategorieBaum3;
                if (category.KategorieBaum4 != null)
                    Kategorie4 = category.KategorieBaum4;
                if (category.KategorieBaum5 != null)
                    Kategorie5 = category.KategorieBaum5;
                if (category.MwstSatz != null)
                {
                    // A zero or null rate in the category keeps the current rate instead of
                    // resetting it to 0.
                    if (Math.Abs(category.MwstSatz.Value) > 0)
                    {
                        decimal newSatz = category.MwstSatz.Value;
                        // The rate is only written when it differs, which avoids needless change
                        // events on the Buchung.
                        if (Math.Abs(MwstSatz - newSatz) > 0)
                        {
                            MwstSatz = newSatz;
                        }
                    }
                }
                // Fixkosten is always taken from the category. It has no effect when no Buchung is
                // linked.
                Fixkosten = category.Fixkosten;
            }
            catch (Exception ex)
            {
                // Errors while copying category data are logged and swallowed, so the steps
                // already done stay applied.
                DefaultLogging.Log(ex);
            }
        }
        private IList<string> _vwzLines;
        private Empfaenger _empfaengerObject = null;
        private Rendazo.MeinGeld.Services.Base.Enums.Buchungsstandort _buchungsstandort;
        private Rendazo.MeinGeld.LetsTrade.Constanten.TransactionType _bankseitigeAuftragsart;
        #endregion business helpers

        #region LockDates
        private IEnumerable<CalendarDateRange> _lockDates = null;

        /// <summary>
        /// Gets or sets the dates shown as blocked in a DatePicker.
        /// </summary>
        public IEnumerable<CalendarDateRange> LockDates
        {
            get
            {
                if (_lockDates == null)
                {
                    // By default every day before today is blocked in a date picker.
                    // DateTime.Today is read on first access and cached, so an instance kept past
                    // midnight keeps the old range until LockDates is reassigned.
                    _lockDates = new List<CalendarDateRange>
                    {
                        new CalendarDateRange { Start = DateTime.MinValue, End = DateTime.Today.AddDays(-1) },
                    };
                }

                return _lockDates;
            }

            set
            {
                // A caller may replace the blocked ranges. Null brings back the default on the
                // next read.
                _lockDates = value;
                OnPropertyChanged(null, nameof(LockDates));
            }
        }
        #endregion
    }
}
