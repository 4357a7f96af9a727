/*
 * Represents one security row as a change-tracked entity: each column property wraps a backing
 * field and, on a real change, calls BeginEdit before writing and OnPropertyChanged after, with
 * string lengths checked and dates clamped to the PocoBase range. Rows come in through
 * InternalLoadDataFromReader, which resolves column ordinals once into static indices and writes
 * fields directly, bypassing the setters. Four parent references (Branche, Land, Platz, Segment)
 * are fetched lazily by their foreign-key ids. The Fixup methods keep each parent reference in
 * step with its id and with the parent's Wertpapiers set, and lock flags plus _settingFK stop the
 * two sides from undoing each other. Four child sets load lazily from repositories or in bulk
 * through the static Preload methods, and their CollectionChanged handlers set or clear each
 * child's Wertpapier back-reference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// The entity class itself. Besides the column properties it offers enum and autocomplete views
    /// of its data and cascades deletes to its Kur rows. It also exposes document-assignment
    /// members that identify it by Wertpapiername and DokumentZuordnungEnum.Wertpapier.
    /// </summary>
    [DebuggerDisplay("{Wertpapiername}, Bestand={Bestand}, ISIN={ISIN}, Letzte Aktualisierung={LetztesKursDatum}")]
    public class Wertpapier : WertpapierBase, IPocoWithDocument, IWertpapierPlain
    {

        #region Wertpapiertyp

        /// <summary>
        /// Typed view over the nullable int column Wertpapiertyp. A null column reads as Unknown;
        /// any other number is cast as is, so a number with no matching enum member comes back as
        /// that raw value rather than failing. Writing stores the enum's int through the
        /// Wertpapiertyp setter, which does the edit tracking, and then raises a notification under
        /// this property's own name.
        /// </summary>
        public Wertpapiertyp WertpapierTypEnum
        {
            get
            {           
                return Wertpapiertyp.HasValue ? (Rendazo.MeinGeld.Services.Base.Enums.Wertpapiertyp) Wertpapiertyp : Rendazo.MeinGeld.Services.Base.Enums.Wertpapiertyp.Unknown;
            }
            set
            {
                Wertpapiertyp = (int)value ;
                OnPropertyChanged(null , "WertpapierTypEnum");
            }
        }


        /// <summary>
        /// Display text derived on every read from WertpapierTypEnum by
        /// EnumHelper.ConvertEnumToString; it has no backing field of its own.
        /// </summary>
        public string WertpapierTypString
        {
            get
            {
                return EnumHelper.ConvertEnumToString(WertpapierTypEnum);
            }
        }


        /// <summary>
        /// Fans one change out to the derived properties that depend on it, then passes the
        /// original name to the base. A Wertpapiertyp change also announces WertpapierTypEnum, a
        /// WKN change announces WKNForAutoComplete, and an ISIN change announces
        /// ISINForAutoComplete; any other name goes through unchanged. Example: a WKN change raises
        /// WKNForAutoComplete first and then WKN. A new derived property needs its own branch here
        /// before it is announced.
        /// </summary>
        protected override void DoOnPropertyChanged(string propertyName)
        {
            if (propertyName == CFieldWertpapiertyp)
            {
                base.DoOnPropertyChanged("WertpapierTypEnum");
            }
            // OnPropertyChange-Events für ...FroAutocomplete auslösen.
            if (propertyName == CFieldWKN)                                          
                base.DoOnPropertyChanged("WKNForAutoComplete");
            if (propertyName == CFieldISIN)
                base.DoOnPropertyChanged("ISINForAutoComplete");

            base.DoOnPropertyChanged(propertyName);
        }


        #endregion

        #region ForAutoComplete

        /// <summary>
        /// Datenquelle für die Autocomplete-Funktionalität der Textbox, müssen am Ende aufgeräumt werden.
        /// </summary>
        public string WKNForAutoComplete
        {
            // A null WKN reads as an empty string, so the autocomplete source never receives null.
            get { return this.WKN ?? string.Empty; }
            set
            {
                // An equal value returns early, with no edit and no notification. Assigning an
                // empty string while WKN is null is not equal, so that case does store an empty
                // string.
                if (WKN == value)
                {
                    return;
                }
                // Goes through the WKN setter, so the length check, BeginEdit and the WKN
                // notification happen there; the notification below adds this wrapper's own name.
                WKN = value;
                OnPropertyChanged(null, "WKNForAutoComplete");
            }
        }

        /// <summary>
        /// Datenquelle für die Autocomplete-Funktionalität der Textbox, müssen am Ende aufgeräumt werden.
        /// </summary>
        public string ISINForAutoComplete
        {
            // Same pattern as WKNForAutoComplete, over ISIN: null reads as an empty string, and
            // writes pass through the ISIN setter with its 15-character limit.
            get { return this.ISIN ?? string.Empty; }
            set
            {
                if (ISIN == value)
                {
                    return;
                }
                ISIN = value;
                OnPropertyChanged(null, "ISINForAutoComplete");
            }
        }


        #endregion

        #region DoBeforeDelete

        /// <summary>
        /// Before the base delete runs, every Kur row of this security is deleted through the unit
        /// of work's Kur repository. Reading Kurs may first load that set from the repository. The
        /// ToList snapshot keeps the loop independent of any change the deletes make to the Kurs
        /// collection while it is being walked. The base call comes last, after the price rows are
        /// gone.
        /// </summary>
        protected override void DoBeforeDelete()
        {
            foreach (Kur kur in Kurs.ToList())
            {
                // Löschen ist besonders, da hier auch auf IWertpapier verwiesen wird, die Fixup-Aktionen also nicht vollständig sind, manuell aufräumen:
                UnitOfWork.GetRepository<Kur>().Delete(kur);
            }
            base.DoBeforeDelete();
        }

        #endregion

        #region IDokumentenZuordnungSetContainer
        /// <summary>
        /// Document-assignment set for this entity. Reading it loads DokumentZuordnungs lazily if
        /// that set has not been loaded yet.
        /// </summary>
        public IEnumerable<DokumentZuordnung> ZuordnungSet => DokumentZuordnungs;
        #endregion


        #region Interface IDokumentenZuordnungSuchItem
        /// <summary>
        /// Text shown when this entity is picked as a document-assignment target. It is taken from
        /// Wertpapiername, so it is null when no name is set.
        /// </summary>
        public string AuswahlAnzeige { get { return this.Wertpapiername; } }
        public DokumentZuordnungEnum ZuordnungEnum { get { return DokumentZuordnungEnum.Wertpapier; } }
        #endregion
        #region IDokumentenZuordnungSuchItem

        public bool Temp { get; private set; }

        /// <summary>
        /// Both link properties return an empty string for this entity type.
        /// </summary>
        public string Link { get { return string.Empty; } }

        public string Link2 { get { return string.Empty; } }
        #endregion

        #region Interface ITippableForSearch

        /// <summary>
        /// Returns null when no Branche is assigned. Reading Branche may fetch it from the
        /// repository by BrancheID.
        /// </summary>
        public string BrancheName { get { return Branche?.Name; } }

        /// <summary>
        /// Same null-safe lookup as BrancheName, through Segment and SegmentID.
        /// </summary>
        public string SegmentName { get { return Segment?.Name; } }
        #endregion

        /// <summary>
        /// True for any entity that is not new; a new one counts only once its backing id is
        /// positive. It reads the field rather than WertpapierID, so asking does not trigger id
        /// generation. Example: a freshly created entity with _wertpapierID 0 reports false. After
        /// a load, or once an id above zero has been set or generated, it reports true.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _wertpapierID > 0;
        }

        /// <summary>
        /// Returns WertpapierID. On a new entity whose id is still zero or below, this has the side
        /// effect of generating an id through GetNextId and storing it.
        /// </summary>
        public override int GetId()
        {
            return WertpapierID;
        }

        /// <summary>
        /// Primary key. The getter assigns an id to a new entity on demand: while IsNew holds and
        /// the stored id is zero or below, it calls GetNextId with the current value and keeps the
        /// result. A later read returns that same number unless it was again zero or below. A
        /// loaded entity returns its stored id unchanged. The setter acts only on a real change and
        /// records it through BeginEdit before writing.
        /// </summary>
        public virtual int WertpapierID
        {
            get
            {
                if (_wertpapierID <= 0 && IsNew)
                {
                    _wertpapierID = GetNextId(_wertpapierID);
                }
                return _wertpapierID;
            }
            set
            {
                if (_wertpapierID != value)
                {
                    BeginEdit<Wertpapier>(CFieldWertpapierID);
                    _wertpapierID = value;
                    OnPropertyChanged(null, CFieldWertpapierID);
                }
            }
        }

        /// <summary>
        /// Raw column behind WertpapierTypEnum. Changing it notifies under CFieldWertpapiertyp, a
        /// name that DoOnPropertyChanged also maps to WertpapierTypEnum.
        /// </summary>
        public virtual int? Wertpapiertyp
        {
            get { return _wertpapiertyp; }
            set
            {
                if (_wertpapiertyp != value)
                {
                    BeginEdit<Wertpapier>(CFieldWertpapiertyp);
                    _wertpapiertyp = value;
                    OnPropertyChanged(null, CFieldWertpapiertyp);
                }
            }
        }

        /// <summary>
        /// Column limit for Wertpapiername. Both the setter's length check and the truncation in
        /// SetWertpapiernameSafe use it.
        /// </summary>
        public const int CWertpapiernameMaxLength = 150;
        /// <summary>
        /// Setter order shared by every string column. Equal values are skipped, and BeginEdit runs
        /// while the old value is still stored. CheckStringLength receives value by ref and may
        /// replace it, and only then is the field written and the change notified. The equality
        /// test runs on the incoming value, before the length check.
        /// </summary>
        public virtual string Wertpapiername
        {
            get { return _wertpapiername; }
            set
            {
                if (_wertpapiername != value)
                {
                    BeginEdit<Wertpapier>(CFieldWertpapiername);
                    CheckStringLength(WertpapiernameMaxLength, ref value, CFieldWertpapiername);
                    _wertpapiername = value;
                    OnPropertyChanged(null, CFieldWertpapiername);
                }
            }
        }
        public int WertpapiernameMaxLength { get { return CWertpapiernameMaxLength; } }

        /// <summary>
        /// Defaults to silent truncation without an exception.
        /// </summary>
        public bool SetWertpapiernameSafe(string newContent) => SetWertpapiernameSafe(newContent, false);

        /// <summary>
        /// Truncating alternative to assigning Wertpapiername directly. The input is cut to 150
        /// characters first. If it was too long and exceptOnCut is set,
        /// StringPropertyToLongException is thrown before anything is stored, so the old name
        /// stays. Otherwise the cut text goes through the normal setter, and the return value tells
        /// whether anything was dropped. Example: a 160-character name with exceptOnCut false is
        /// stored at 150 characters and the call returns true.
        /// </summary>
        public bool SetWertpapiernameSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CWertpapiernameMaxLength, out cut);
            if (cut && exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldWertpapiername,
                    MaxLength = CWertpapiernameMaxLength
                };
            Wertpapiername = checkedContent;
            return cut;
        }

        /// <summary>
        /// Column names, used as keys for reader ordinals and CFieldIdxDict and as the names passed
        /// to BeginEdit and change notifications. Each must match a column the reader returns, or
        /// GetOrdinal fails in InitFieldIdxDict.
        /// </summary>
        public const string CFieldWertpapierID = "WertpapierID";
        public const string CFieldWertpapiertyp = "Wertpapiertyp";
        public const string CFieldWertpapiername = "Wertpapiername";
        public const string CFieldWKN = "WKN";
        public const string CFieldISIN = "ISIN";
        public const string CFieldTicker = "Ticker";
        public const string CFieldPlatzID = "PlatzID";
        public const string CFieldLandID = "LandID";
        public const string CFieldBrancheID = "BrancheID";
        public const string CFieldSegmentID = "SegmentID";
        public const string CFieldWaehrung = "Waehrung";
        public const string CFieldKursfaktor = "Kursfaktor";
        public const string CFieldKursfaktorDatum = "KursfaktorDatum";
        public const string CFieldNachkommastellen = "Nachkommastellen";
        public const string CFieldEmissionsdatum = "Emissionsdatum";
        public const string CFieldBasisWKN = "BasisWKN";
        public const string CFieldCloseHandle = "CloseHandle";
        public const string CFieldKassaHandle = "KassaHandle";
        public const string CFieldVolumeHandle = "VolumeHandle";
        public const string CFieldOpenHandle = "OpenHandle";
        public const string CFieldHighHandle = "HighHandle";
        public const string CFieldLowHandle = "LowHandle";
        public const string CFieldKontraktHandle = "KontraktHandle";
        public const string CFieldOIHandle = "OIHandle";
        public const string CFieldBemerkung = "Bemerkung";
        public const string CFieldHalbeinkuenfteDatum = "HalbeinkuenfteDatum";
        public const string CFieldBasiswert = "Basiswert";
        public const string CFieldVTC6_Symbol = "VTC6_Symbol";
        public const string CFieldLetztesKursDatum = "LetztesKursDatum";
        public const string CFieldAktKurs = "AktKurs";
        public const string CFieldAktExchRate = "AktExchRate";
        public const string CFieldAktualisieren = "Aktualisieren";
        public const string CFieldKursVomKursdienst = "KursVomKursdienst";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// One backing field per column. InternalLoadDataFromReader and CopyTo write these
        /// directly, skipping the setters' tracking, notifications, length checks and date
        /// clamping.
        /// </summary>
        private int _wertpapierID;
        private int? _wertpapiertyp;
        private string _wertpapiername;
        private string _wKN;
        private string _iSIN;
        private string _ticker;
        private int? _platzID;
        private int? _landID;
        private int? _brancheID;
        private int? _segmentID;
        private string _waehrung;
        private decimal? _kursfaktor;
        private DateTime? _kursfaktorDatum;
        private int? _nachkommastellen;
        private DateTime? _emissionsdatum;
        private int? _basisWKN;
        private int? _closeHandle;
        private int? _kassaHandle;
        private int? _volumeHandle;
        private int? _openHandle;
        private int? _highHandle;
        private int? _lowHandle;
        private int? _kontraktHandle;
        private int? _oIHandle;
        private string _bemerkung;
        private DateTime? _halbeinkuenfteDatum;
        private string _basiswert;
        private string _vTC6_Symbol;
        private DateTime? _letztesKursDatum;
        private decimal? _aktKurs;
        private decimal? _aktExchRate;
        private int? _aktualisieren;
        private bool? _kursVomKursdienst;
        /// <summary>
        /// Row version bytes. GetRowVersion and SetRowVersion convert them to and from a UInt64.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Each _lockX flag is true only while the matching navigation setter runs. During that
        /// time the getter stops reloading from the id. The fixup reads the property and may assign
        /// the id, so the lock makes it see the value just assigned instead of an object fetched
        /// for the old id.
        /// </summary>
        private bool _lockBranche;
        private Branche _branche;
        /// <summary>
        /// Child sets stay null until their first read or a preload. Null means not loaded, which
        /// the ...NotNull properties, UpdateNavPropsOnDelete and GetLinkedEntities test so they can
        /// avoid loading.
        /// </summary>
        private FixupCollection<DepotOrder> _depotOrders;
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungs;
        private FixupCollection<VertragZuordnung> _vertragZuordnungs;
        private FixupCollection<Kur> _kurs;
        private bool _lockLand;
        private Land _land;
        private bool _lockPlatz;
        private Platz _platz;
        private bool _lockSegment;
        private Segment _segment;
        /// <summary>
        /// True while any foreign-key id setter runs. It tells the Fixup methods not to write a
        /// null id back when the id setter itself has cleared the navigation object, since that
        /// would overwrite the id being assigned.
        /// </summary>
        private bool _settingFK;

        /// <summary>
        /// Length limits for the string columns. Basiswert allows a single character, so
        /// SetBasiswertSafe("AB") cuts the text to one character and returns true.
        /// </summary>
        public const int CWKNMaxLength = 10;
        public const int CISINMaxLength = 15;
        public const int CTickerMaxLength = 10;
        public const int CWaehrungMaxLength = 3;
        public const int CBemerkungMaxLength = 255;
        public const int CBasiswertMaxLength = 1;
        public const int CVTC6_SymbolMaxLength = 30;


        #region Validator Properties


        #region WKN

        /// <summary>
        /// Same string setter pattern as Wertpapiername with a 10-character limit. A change here
        /// also raises WKNForAutoComplete through DoOnPropertyChanged.
        /// </summary>
        public virtual string WKN
        {
            get { return _wKN; }
            set
            {
                if (_wKN != value)
                {
                    BeginEdit<Wertpapier>(CFieldWKN);
                    this.CheckStringLength(WKNMaxLength, ref value, CFieldWKN);
                    _wKN = value;
                    OnPropertyChanged(null, CFieldWKN);
                }
            }
        }
        public int WKNMaxLength { get { return CWKNMaxLength; } }

        public bool SetWKNSafe(string newContent) => SetWKNSafe(newContent, false);

        /// <summary>
        /// Cuts the input to 10 characters and throws only when text was dropped and exceptOnCut is
        /// set. Otherwise it assigns through the WKN setter and reports whether anything was cut.
        /// Both operands are bool, so &amp; gives the same result as &amp;&amp; here. Example: a
        /// 12-character input with exceptOnCut false returns true and stores 10 characters.
        /// </summary>
        public bool SetWKNSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CWKNMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldWKN,
                    MaxLength = CWKNMaxLength
                };
            WKN = checkedContent;
            return cut;
        }

        #endregion

        #region ISIN

        /// <summary>
        /// Same string pattern with a 15-character limit. A change here also announces
        /// ISINForAutoComplete.
        /// </summary>
        public virtual string ISIN
        {
            get { return _iSIN; }
            set
            {
                if (_iSIN != value)
                {
                    BeginEdit<Wertpapier>(CFieldISIN);
                    this.CheckStringLength(ISINMaxLength, ref value, CFieldISIN);
                    _iSIN = value;
                    OnPropertyChanged(null, CFieldISIN);
                }
            }
        }
        public int ISINMaxLength { get { return CISINMaxLength; } }

        public bool SetISINSafe(string newContent) => SetISINSafe(newContent, false);

        /// <summary>
        /// Same truncate-or-throw flow as SetWKNSafe with the 15-character ISIN limit; a
        /// 17-character input with exceptOnCut false returns true.
        /// </summary>
        public bool SetISINSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CISINMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldISIN,
                    MaxLength = CISINMaxLength
                };
            ISIN = checkedContent;
            return cut;
        }

        #endregion

        #region Ticker

        /// <summary>
        /// Same string setter pattern with a 10-character limit; SetTickerSafe below follows the
        /// SetWKNSafe flow.
        /// </summary>
        public virtual string Ticker
        {
            get { return _ticker; }
            set
            {
                if (_ticker != value)
                {
                    BeginEdit<Wertpapier>(CFieldTicker);
                    this.CheckStringLength(TickerMaxLength, ref value, CFieldTicker);
                    _ticker = value;
                    OnPropertyChanged(null, CFieldTicker);
                }
            }
        }
        public int TickerMaxLength { get { return CTickerMaxLength; } }

        public bool SetTickerSafe(string newContent) => SetTickerSafe(newContent, false);

        public bool SetTickerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CTickerMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldTicker,
                    MaxLength = CTickerMaxLength
                };
            Ticker = checkedContent;
            return cut;
        }

        #endregion

        #region PlatzID

        /// <summary>
        /// Foreign key to Platz. _settingFK is held true while the new id is written and reset in
        /// finally, even if BeginEdit or a notification throws. If the referenced Platz has a
        /// different id, the navigation is cleared first, and FixupPlatz then leaves the id alone
        /// because _settingFK is set. Reading Platz for that check may fetch it by the old id.
        /// Example: Platz 3 cached, assign 7: Platz becomes null, this leaves Platz 3's loaded set,
        /// _platzID becomes 7, and the next read fetches Platz 7.
        /// </summary>
        public virtual int? PlatzID
        {
            get { return _platzID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_platzID != value)
                    {
                        BeginEdit<Wertpapier>(CFieldPlatzID);
                        if (this.Platz != null && this.Platz.PlatzID != value)
                        {
                            this.Platz = null;
                        }
                        _platzID = value;
                        OnPropertyChanged(null, CFieldPlatzID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion

        #region LandID

        /// <summary>
        /// Same foreign-key pattern as PlatzID, for Land and LandID.
        /// </summary>
        public virtual int? LandID
        {
            get { return _landID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_landID != value)
                    {
                        BeginEdit<Wertpapier>(CFieldLandID);
                        if (this.Land != null && this.Land.LandID != value)
                        {
                            this.Land = null;
                        }
                        _landID = value;
                        OnPropertyChanged(null, CFieldLandID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion

        #region BrancheID

        /// <summary>
        /// Same foreign-key pattern as PlatzID, for Branche and BrancheID.
        /// </summary>
        public virtual int? BrancheID
        {
            get { return _brancheID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_brancheID != value)
                    {
                        BeginEdit<Wertpapier>(CFieldBrancheID);
                        if (this.Branche != null && this.Branche.BrancheID != value)
                        {
                            this.Branche = null;
                        }
                        _brancheID = value;
                        OnPropertyChanged(null, CFieldBrancheID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion

        #region SegmentID

        /// <summary>
        /// Same foreign-key pattern as PlatzID, for Segment and SegmentID.
        /// </summary>
        public virtual int? SegmentID
        {
            get { return _segmentID; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_segmentID != value)
                    {
                        BeginEdit<Wertpapier>(CFieldSegmentID);
                        if (this.Segment != null && this.Segment.SegmentID != value)
                        {
                            this.Segment = null;
                        }
                        _segmentID = value;
                        OnPropertyChanged(null, CFieldSegmentID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion

        #region Waehrung

        /// <summary>
        /// Three-character limit, so SetWaehrungSafe cuts any longer code to three characters and
        /// returns true, or throws when exceptOnCut is set.
        /// </summary>
        public virtual string Waehrung
        {
            get { return _waehrung; }
            set
            {
                if (_waehrung != value)
                {
                    BeginEdit<Wertpapier>(CFieldWaehrung);
                    this.CheckStringLength(WaehrungMaxLength, ref value, CFieldWaehrung);
                    _waehrung = value;
                    OnPropertyChanged(null, CFieldWaehrung);
                }
            }
        }
        public int WaehrungMaxLength { get { return CWaehrungMaxLength; } }

        public bool SetWaehrungSafe(string newContent) => SetWaehrungSafe(newContent, false);

        public bool SetWaehrungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CWaehrungMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldWaehrung,
                    MaxLength = CWaehrungMaxLength
                };
            Waehrung = checkedContent;
            return cut;
        }

        #endregion

        #region Kursfaktor

        public virtual decimal? Kursfaktor
        {
            get { return _kursfaktor; }
            set
            {
                if (_kursfaktor != value)
                {
                    BeginEdit<Wertpapier>(CFieldKursfaktor);
                    _kursfaktor = value;
                    OnPropertyChanged(null, CFieldKursfaktor);
                }
            }
        }

        #endregion

        #region KursfaktorDatum

        /// <summary>
        /// Date setter pattern shared by the four date columns. The guard also passes when the
        /// stored date is DateTime.MinValue, even if MinValue is assigned again, so such a stored
        /// value always goes through the clamp. A non-null date is clamped into
        /// PocoBase.MinPocoDate..MaxPocoDate, and null is stored as null. Example: stored MinValue,
        /// assigned MinValue: BeginEdit runs, and if MinPocoDate lies above MinValue the stored
        /// date becomes MinPocoDate.
        /// </summary>
        public virtual DateTime? KursfaktorDatum
        {
            get { return _kursfaktorDatum; }
            set
            {
                if ((_kursfaktorDatum.HasValue && _kursfaktorDatum.Value == DateTime.MinValue) ||
                    (_kursfaktorDatum != value))
                {
                    BeginEdit<Wertpapier>(CFieldKursfaktorDatum);
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else
                        {
                            if (value > PocoBase.MaxPocoDate)
                            {
                                value = PocoBase.MaxPocoDate;
                            }
                        }
                    }
                    _kursfaktorDatum = value;
                    OnPropertyChanged(null, CFieldKursfaktorDatum);
                }
            }
        }

        #endregion

        #region Nachkommastellen

        public virtual int? Nachkommastellen
        {
            get { return _nachkommastellen; }
            set
            {
                if (_nachkommastellen != value)
                {
                    BeginEdit<Wertpapier>(CFieldNachkommastellen);
                    _nachkommastellen = value;
                    OnPropertyChanged(null, CFieldNachkommastellen);
                }
            }
        }

        #endregion

        #region Emissionsdatum

        /// <summary>
        /// Same clamped date setter as KursfaktorDatum.
        /// </summary>
        public virtual DateTime? Emissionsdatum
        {
            get { return _emissionsdatum; }
            set
            {
                if ((_emissionsdatum.HasValue && _emissionsdatum.Value == DateTime.MinValue) ||
                    (_emissionsdatum != value))
                {
                    BeginEdit<Wertpapier>(CFieldEmissionsdatum);
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else
                        {
                            if (value > PocoBase.MaxPocoDate)
                            {
                                value = PocoBase.MaxPocoDate;
                            }
                        }
                    }
                    _emissionsdatum = value;
                    OnPropertyChanged(null, CFieldEmissionsdatum);
                }
            }
        }

        #endregion

        #region BasisWKN

        /// <summary>
        /// Held as a nullable int, unlike the string WKN, and set with a plain compare, BeginEdit
        /// and notification.
        /// </summary>
        public virtual int? BasisWKN
        {
            get { return _basisWKN; }
            set
            {
                if (_basisWKN != value)
                {
                    BeginEdit<Wertpapier>(CFieldBasisWKN);
                    _basisWKN = value;
                    OnPropertyChanged(null, CFieldBasisWKN);
                }
            }
        }

        #endregion

        #region CloseHandle

        /// <summary>
        /// The eight ...Handle columns share one plain nullable-int pattern: set only on a change,
        /// BeginEdit first, then notify.
        /// </summary>
        public virtual int? CloseHandle
        {
            get { return _closeHandle; }
            set
            {
                if (_closeHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldCloseHandle);
                    _closeHandle = value;
                    OnPropertyChanged(null, CFieldCloseHandle);
                }
            }
        }

        #endregion

        #region KassaHandle

        public virtual int? KassaHandle
        {
            get { return _kassaHandle; }
            set
            {
                if (_kassaHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldKassaHandle);
                    _kassaHandle = value;
                    OnPropertyChanged(null, CFieldKassaHandle);
                }
            }
        }

        #endregion

        #region VolumeHandle

        public virtual int? VolumeHandle
        {
            get { return _volumeHandle; }
            set
            {
                if (_volumeHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldVolumeHandle);
                    _volumeHandle = value;
                    OnPropertyChanged(null, CFieldVolumeHandle);
                }
            }
        }

        #endregion

        #region OpenHandle

        public virtual int? OpenHandle
        {
            get { return _openHandle; }
            set
            {
                if (_openHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldOpenHandle);
                    _openHandle = value;
                    OnPropertyChanged(null, CFieldOpenHandle);
                }
            }
        }

        #endregion

        #region HighHandle

        public virtual int? HighHandle
        {
            get { return _highHandle; }
            set
            {
                if (_highHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldHighHandle);
                    _highHandle = value;
                    OnPropertyChanged(null, CFieldHighHandle);
                }
            }
        }

        #endregion

        #region LowHandle

        public virtual int? LowHandle
        {
            get { return _lowHandle; }
            set
            {
                if (_lowHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldLowHandle);
                    _lowHandle = value;
                    OnPropertyChanged(null, CFieldLowHandle);
                }
            }
        }

        #endregion

        #region KontraktHandle

        public virtual int? KontraktHandle
        {
            get { return _kontraktHandle; }
            set
            {
                if (_kontraktHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldKontraktHandle);
                    _kontraktHandle = value;
                    OnPropertyChanged(null, CFieldKontraktHandle);
                }
            }
        }

        #endregion

        #region OIHandle

        public virtual int? OIHandle
        {
            get { return _oIHandle; }
            set
            {
                if (_oIHandle != value)
                {
                    BeginEdit<Wertpapier>(CFieldOIHandle);
                    _oIHandle = value;
                    OnPropertyChanged(null, CFieldOIHandle);
                }
            }
        }

        #endregion

        #region Bemerkung

        /// <summary>
        /// 255-character limit; SetBemerkungSafe below follows the same truncate-or-throw flow.
        /// </summary>
        public virtual string Bemerkung
        {
            get { return _bemerkung; }
            set
            {
                if (_bemerkung != value)
                {
                    BeginEdit<Wertpapier>(CFieldBemerkung);
                    this.CheckStringLength(BemerkungMaxLength, ref value, CFieldBemerkung);
                    _bemerkung = value;
                    OnPropertyChanged(null, CFieldBemerkung);
                }
            }
        }
        public int BemerkungMaxLength { get { return CBemerkungMaxLength; } }

        public bool SetBemerkungSafe(string newContent) => SetBemerkungSafe(newContent, false);

        public bool SetBemerkungSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CBemerkungMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldBemerkung,
                    MaxLength = CBemerkungMaxLength
                };
            Bemerkung = checkedContent;
            return cut;
        }

        #endregion

        #region HalbeinkuenfteDatum

        /// <summary>
        /// Same clamped date setter as KursfaktorDatum.
        /// </summary>
        public virtual DateTime? HalbeinkuenfteDatum
        {
            get { return _halbeinkuenfteDatum; }
            set
            {
                if ((_halbeinkuenfteDatum.HasValue && _halbeinkuenfteDatum.Value == DateTime.MinValue) ||
                    (_halbeinkuenfteDatum != value))
                {
                    BeginEdit<Wertpapier>(CFieldHalbeinkuenfteDatum);
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else
                        {
                            if (value > PocoBase.MaxPocoDate)
                            {
                                value = PocoBase.MaxPocoDate;
                            }
                        }
                    }
                    _halbeinkuenfteDatum = value;
                    OnPropertyChanged(null, CFieldHalbeinkuenfteDatum);
                }
            }
        }

        #endregion

        #region Basiswert

        public virtual string Basiswert
        {
            get { return _basiswert; }
            set
            {
                if (_basiswert != value)
                {
                    BeginEdit<Wertpapier>(CFieldBasiswert);
                    this.CheckStringLength(BasiswertMaxLength, ref value, CFieldBasiswert);
                    _basiswert = value;
                    OnPropertyChanged(null, CFieldBasiswert);
                }
            }
        }
        public int BasiswertMaxLength { get { return CBasiswertMaxLength; } }

        public bool SetBasiswertSafe(string newContent) => SetBasiswertSafe(newContent, false);

        public bool SetBasiswertSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CBasiswertMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldBasiswert,
                    MaxLength = CBasiswertMaxLength
                };
            Basiswert = checkedContent;
            return cut;
        }

        #endregion

        #region VTC6_Symbol

        /// <summary>
        /// 30-character limit, with the same length check and Safe helper as the other string
        /// columns.
        /// </summary>
        public virtual string VTC6_Symbol
        {
            get { return _vTC6_Symbol; }
            set
            {
                if (_vTC6_Symbol != value)
                {
                    BeginEdit<Wertpapier>(CFieldVTC6_Symbol);
                    this.CheckStringLength(VTC6_SymbolMaxLength, ref value, CFieldVTC6_Symbol);
                    _vTC6_Symbol = value;
                    OnPropertyChanged(null, CFieldVTC6_Symbol);
                }
            }
        }
        public int VTC6_SymbolMaxLength { get { return CVTC6_SymbolMaxLength; } }

        public bool SetVTC6_SymbolSafe(string newContent) => SetVTC6_SymbolSafe(newContent, false);

        public bool SetVTC6_SymbolSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            string checkedContent = newContent.CutStringToLength(CVTC6_SymbolMaxLength, out cut);
            if (cut & exceptOnCut)
                throw new StringPropertyToLongException()
                {
                    PropertyName = CFieldVTC6_Symbol,
                    MaxLength = CVTC6_SymbolMaxLength
                };
            VTC6_Symbol = checkedContent;
            return cut;
        }

        #endregion

        #region LetztesKursDatum

        /// <summary>
        /// Same clamped date setter as KursfaktorDatum.
        /// </summary>
        public virtual DateTime? LetztesKursDatum
        {
            get { return _letztesKursDatum; }
            set
            {
                if ((_letztesKursDatum.HasValue && _letztesKursDatum.Value == DateTime.MinValue) ||
                    (_letztesKursDatum != value))
                {
                    BeginEdit<Wertpapier>(CFieldLetztesKursDatum);
                    if (value.HasValue)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else
                        {
                            if (value > PocoBase.MaxPocoDate)
                            {
                                value = PocoBase.MaxPocoDate;
                            }
                        }
                    }
                    _letztesKursDatum = value;
                    OnPropertyChanged(null, CFieldLetztesKursDatum);
                }
            }
        }

        #endregion

        #region AktKurs

        public virtual decimal? AktKurs
        {
            get { return _aktKurs; }
            set
            {
                if (_aktKurs != value)
                {
                    BeginEdit<Wertpapier>(CFieldAktKurs);
                    _aktKurs = value;
                    OnPropertyChanged(null, CFieldAktKurs);
                }
            }
        }

        #endregion

        #region AktExchRate

        public virtual decimal? AktExchRate
        {
            get { return _aktExchRate; }
            set
            {
                if (_aktExchRate != value)
                {
                    BeginEdit<Wertpapier>(CFieldAktExchRate);
                    _aktExchRate = value;
                    OnPropertyChanged(null, CFieldAktExchRate);
                }
            }
        }

        #endregion

        #region Aktualisieren

        public virtual int? Aktualisieren
        {
            get { return _aktualisieren; }
            set
            {
                if (_aktualisieren != value)
                {
                    BeginEdit<Wertpapier>(CFieldAktualisieren);
                    _aktualisieren = value;
                    OnPropertyChanged(null, CFieldAktualisieren);
                }
            }
        }

        #endregion

        #region KursVomKursdienst

        public virtual bool? KursVomKursdienst
        {
            get { return _kursVomKursdienst; }
            set
            {
                if (_kursVomKursdienst != value)
                {
                    BeginEdit<Wertpapier>(CFieldKursVomKursdienst);
                    _kursVomKursdienst = value;
                    OnPropertyChanged(null, CFieldKursVomKursdienst);
                }
            }
        }

        #endregion

        #region SSMA_TimeStamp

        /// <summary>
        /// Compared by content through StructuralEqualityComparer. Assigning a different array with
        /// the same bytes counts as no change: no BeginEdit, no notification, and the old array
        /// instance stays. A reference compare would instead treat every new array instance as a
        /// change.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Wertpapier>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        #endregion
        #endregion
        #region Sonstiges
        /// <summary>
        /// Returns a blank instance of this exact type, the only destination type CopyTo accepts.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Wertpapier();
        }

        /// <summary>
        /// After the base restores the column state, every cached parent object and child set is
        /// dropped. The next read of each rebuilds it from the restored ids instead of keeping
        /// objects tied to the discarded values. The lock flags and _settingFK are not touched.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            _branche = null;
            _depotOrders = null;
            _dokumentZuordnungs = null;
            _vertragZuordnungs = null;
            _kurs = null;
            _land = null;
            _platz = null;
            _segment = null;
        }

        /// <summary>
        /// The row version is derived from the SSMA_TimeStamp bytes by ConvertByteArrayToUInt64.
        /// </summary>
        protected override UInt64 GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// Goes through the SSMA_TimeStamp setter, so an unchanged value is skipped by its content
        /// compare and a new one is tracked with BeginEdit and notified.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// After the base reset, each parent is asked to drop its Wertpapiers set so that set is
        /// rebuilt on next access. Each parent is read through its property, which may fetch it by
        /// id first, and a null parent is skipped.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            Branche?.ResetWertpapiers();
            Land?.ResetWertpapiers();
            Platz?.ResetWertpapiers();
            Segment?.ResetWertpapiers();
        }
        /// <summary>
        /// Copies every column field into another Wertpapier. The is check rejects null and any
        /// other type with InvalidCastException before a field is touched. Fields are written
        /// directly, so the target gets no BeginEdit, notification, truncation or clamping. Its
        /// parent getters correct themselves on the next read because they compare the cached
        /// object's id with the copied id. Its child sets stay as they were. The timestamp array is
        /// shared by reference, not duplicated.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var target = destination as Wertpapier;
            if (!(destination is Wertpapier))
            {
                throw new InvalidCastException();
            }
            target._wertpapierID = _wertpapierID;
            target._wertpapiertyp = _wertpapiertyp;
            target._wertpapiername = _wertpapiername;
            target._wKN = _wKN;
            target._iSIN = _iSIN;
            target._ticker = _ticker;
            target._platzID = _platzID;
            target._landID = _landID;
            target._brancheID = _brancheID;
            target._segmentID = _segmentID;
            target._waehrung = _waehrung;
            target._kursfaktor = _kursfaktor;
            target._kursfaktorDatum = _kursfaktorDatum;
            target._nachkommastellen = _nachkommastellen;
            target._emissionsdatum = _emissionsdatum;
            target._basisWKN = _basisWKN;
            target._closeHandle = _closeHandle;
            target._kassaHandle = _kassaHandle;
            target._volumeHandle = _volumeHandle;
            target._openHandle = _openHandle;
            target._highHandle = _highHandle;
            target._lowHandle = _lowHandle;
            target._kontraktHandle = _kontraktHandle;
            target._oIHandle = _oIHandle;
            target._bemerkung = _bemerkung;
            target._halbeinkuenfteDatum = _halbeinkuenfteDatum;
            target._basiswert = _basiswert;
            target._vTC6_Symbol = _vTC6_Symbol;
            target._letztesKursDatum = _letztesKursDatum;
            target._aktKurs = _aktKurs;
            target._aktExchRate = _aktExchRate;
            target._aktualisieren = _aktualisieren;
            target._kursVomKursdienst = _kursVomKursdienst;
            target._sSMA_TimeStamp = _sSMA_TimeStamp;
        }
        #endregion

        #region Fieldindizes

        /// <summary>
        /// Column ordinals are static, so every Wertpapier instance shares them; InitFieldIdxDict
        /// fills them once. They stay valid only while later readers return the columns in the same
        /// positions.
        /// </summary>
        public static int IdxWertpapierID { get; private set; }
        public static int IdxWertpapiertyp { get; private set; }
        public static int IdxWertpapiername { get; private set; }
        public static int IdxWKN { get; private set; }
        public static int IdxISIN { get; private set; }
        public static int IdxTicker { get; private set; }
        public static int IdxPlatzID { get; private set; }
        public static int IdxLandID { get; private set; }
        public static int IdxBrancheID { get; private set; }
        public static int IdxSegmentID { get; private set; }
        public static int IdxWaehrung { get; private set; }
        public static int IdxKursfaktor { get; private set; }
        public static int IdxKursfaktorDatum { get; private set; }
        public static int IdxNachkommastellen { get; private set; }
        public static int IdxEmissionsdatum { get; private set; }
        public static int IdxBasisWKN { get; private set; }
        public static int IdxCloseHandle { get; private set; }
        public static int IdxKassaHandle { get; private set; }
        public static int IdxVolumeHandle { get; private set; }
        public static int IdxOpenHandle { get; private set; }
        public static int IdxHighHandle { get; private set; }
        public static int IdxLowHandle { get; private set; }
        public static int IdxKontraktHandle { get; private set; }
        public static int IdxOIHandle { get; private set; }
        public static int IdxBemerkung { get; private set; }
        public static int IdxHalbeinkuenfteDatum { get; private set; }
        public static int IdxBasiswert { get; private set; }
        public static int IdxVTC6_Symbol { get; private set; }
        public static int IdxLetztesKursDatum { get; private set; }
        public static int IdxAktKurs { get; private set; }
        public static int IdxAktExchRate { get; private set; }
        public static int IdxAktualisieren { get; private set; }
        public static int IdxKursVomKursdienst { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Maps each column name to its ordinal. Null means not yet resolved, which
        /// InitFieldIdxDict and InternalLoadDataFromReader both test.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Resolves all ordinals from the first reader it gets and does nothing once CFieldIdxDict
        /// exists. The early return comes before the null check, so a null reader is accepted after
        /// initialization. The registered cleanup action nulls the dictionary, so the next load
        /// resolves the ordinals again; the Idx properties keep their old values until then. A
        /// column missing from the reader makes GetOrdinal throw.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            if (CFieldIdxDict != null) return;
            if (reader == null) throw new ArgumentNullException("reader");
            CleanupList.Add(() => { CFieldIdxDict = null; });
            CFieldIdxDict = new Dictionary<string, int>();
            IdxWertpapierID = reader.GetOrdinal(CFieldWertpapierID);
            CFieldIdxDict.Add(CFieldWertpapierID, IdxWertpapierID);
            IdxWertpapiertyp = reader.GetOrdinal(CFieldWertpapiertyp);
            CFieldIdxDict.Add(CFieldWertpapiertyp, IdxWertpapiertyp);
            IdxWertpapiername = reader.GetOrdinal(CFieldWertpapiername);
            CFieldIdxDict.Add(CFieldWertpapiername, IdxWertpapiername);
            IdxWKN = reader.GetOrdinal(CFieldWKN);
            CFieldIdxDict.Add(CFieldWKN, IdxWKN);
            IdxISIN = reader.GetOrdinal(CFieldISIN);
            CFieldIdxDict.Add(CFieldISIN, IdxISIN);
            IdxTicker = reader.GetOrdinal(CFieldTicker);
            CFieldIdxDict.Add(CFieldTicker, IdxTicker);
            IdxPlatzID = reader.GetOrdinal(CFieldPlatzID);
            CFieldIdxDict.Add(CFieldPlatzID, IdxPlatzID);
            IdxLandID = reader.GetOrdinal(CFieldLandID);
            CFieldIdxDict.Add(CFieldLandID, IdxLandID);
            IdxBrancheID = reader.GetOrdinal(CFieldBrancheID);
            CFieldIdxDict.Add(CFieldBrancheID, IdxBrancheID);
            IdxSegmentID = reader.GetOrdinal(CFieldSegmentID);
            CFieldIdxDict.Add(CFieldSegmentID, IdxSegmentID);
            IdxWaehrung = reader.GetOrdinal(CFieldWaehrung);
            CFieldIdxDict.Add(CFieldWaehrung, IdxWaehrung);
            IdxKursfaktor = reader.GetOrdinal(CFieldKursfaktor);
            CFieldIdxDict.Add(CFieldKursfaktor, IdxKursfaktor);
            IdxKursfaktorDatum = reader.GetOrdinal(CFieldKursfaktorDatum);
            CFieldIdxDict.Add(CFieldKursfaktorDatum, IdxKursfaktorDatum);
            IdxNachkommastellen = reader.GetOrdinal(CFieldNachkommastellen);
            CFieldIdxDict.Add(CFieldNachkommastellen, IdxNachkommastellen);
            IdxEmissionsdatum = reader.GetOrdinal(CFieldEmissionsdatum);
            CFieldIdxDict.Add(CFieldEmissionsdatum, IdxEmissionsdatum);
            IdxBasisWKN = reader.GetOrdinal(CFieldBasisWKN);
            CFieldIdxDict.Add(CFieldBasisWKN, IdxBasisWKN);
            IdxCloseHandle = reader.GetOrdinal(CFieldCloseHandle);
            CFieldIdxDict.Add(CFieldCloseHandle, IdxCloseHandle);
            IdxKassaHandle = reader.GetOrdinal(CFieldKassaHandle);
            CFieldIdxDict.Add(CFieldKassaHandle, IdxKassaHandle);
            IdxVolumeHandle = reader.GetOrdinal(CFieldVolumeHandle);
            CFieldIdxDict.Add(CFieldVolumeHandle, IdxVolumeHandle);
            IdxOpenHandle = reader.GetOrdinal(CFieldOpenHandle);
            CFieldIdxDict.Add(CFieldOpenHandle, IdxOpenHandle);
            IdxHighHandle = reader.GetOrdinal(CFieldHighHandle);
            CFieldIdxDict.Add(CFieldHighHandle, IdxHighHandle);
            IdxLowHandle = reader.GetOrdinal(CFieldLowHandle);
            CFieldIdxDict.Add(CFieldLowHandle, IdxLowHandle);
            IdxKontraktHandle = reader.GetOrdinal(CFieldKontraktHandle);
            CFieldIdxDict.Add(CFieldKontraktHandle, IdxKontraktHandle);
            IdxOIHandle = reader.GetOrdinal(CFieldOIHandle);
            CFieldIdxDict.Add(CFieldOIHandle, IdxOIHandle);
            IdxBemerkung = reader.GetOrdinal(CFieldBemerkung);
            CFieldIdxDict.Add(CFieldBemerkung, IdxBemerkung);
            IdxHalbeinkuenfteDatum = reader.GetOrdinal(CFieldHalbeinkuenfteDatum);
            CFieldIdxDict.Add(CFieldHalbeinkuenfteDatum, IdxHalbeinkuenfteDatum);
            IdxBasiswert = reader.GetOrdinal(CFieldBasiswert);
            CFieldIdxDict.Add(CFieldBasiswert, IdxBasiswert);
            IdxVTC6_Symbol = reader.GetOrdinal(CFieldVTC6_Symbol);
            CFieldIdxDict.Add(CFieldVTC6_Symbol, IdxVTC6_Symbol);
            IdxLetztesKursDatum = reader.GetOrdinal(CFieldLetztesKursDatum);
            CFieldIdxDict.Add(CFieldLetztesKursDatum, IdxLetztesKursDatum);
            IdxAktKurs = reader.GetOrdinal(CFieldAktKurs);
            CFieldIdxDict.Add(CFieldAktKurs, IdxAktKurs);
            IdxAktExchRate = reader.GetOrdinal(CFieldAktExchRate);
            CFieldIdxDict.Add(CFieldAktExchRate, IdxAktExchRate);
            IdxAktualisieren = reader.GetOrdinal(CFieldAktualisieren);
            CFieldIdxDict.Add(CFieldAktualisieren, IdxAktualisieren);
            IdxKursVomKursdienst = reader.GetOrdinal(CFieldKursVomKursdienst);
            CFieldIdxDict.Add(CFieldKursVomKursdienst, IdxKursVomKursdienst);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Fills the fields of one row. Ordinals are resolved on the first call, then
        /// PocoDataReader.SetValue writes each column into its field by ref, bypassing the setters.
        /// BeginEdit is not called and no notifications fire, and the length limits and date
        /// clamping are not applied to stored data.
        /// </summary>
        protected override void InternalLoadDataFromReader(System.Data.Common.DbDataReader reader)
        {
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);
            var pdr = new PocoDataReader(reader);
            pdr.SetValue(ref _wertpapierID, IdxWertpapierID);
            pdr.SetValue(ref _wertpapiertyp, IdxWertpapiertyp);
            pdr.SetValue(ref _wertpapiername, IdxWertpapiername);
            pdr.SetValue(ref _wKN, IdxWKN);
            pdr.SetValue(ref _iSIN, IdxISIN);
            pdr.SetValue(ref _ticker, IdxTicker);
            pdr.SetValue(ref _platzID, IdxPlatzID);
            pdr.SetValue(ref _landID, IdxLandID);
            pdr.SetValue(ref _brancheID, IdxBrancheID);
            pdr.SetValue(ref _segmentID, IdxSegmentID);
            pdr.SetValue(ref _waehrung, IdxWaehrung);
            pdr.SetValue(ref _kursfaktor, IdxKursfaktor);
            pdr.SetValue(ref _kursfaktorDatum, IdxKursfaktorDatum);
            pdr.SetValue(ref _nachkommastellen, IdxNachkommastellen);
            pdr.SetValue(ref _emissionsdatum, IdxEmissionsdatum);
            pdr.SetValue(ref _basisWKN, IdxBasisWKN);
            pdr.SetValue(ref _closeHandle, IdxCloseHandle);
            pdr.SetValue(ref _kassaHandle, IdxKassaHandle);
            pdr.SetValue(ref _volumeHandle, IdxVolumeHandle);
            pdr.SetValue(ref _openHandle, IdxOpenHandle);
            pdr.SetValue(ref _highHandle, IdxHighHandle);
            pdr.SetValue(ref _lowHandle, IdxLowHandle);
            pdr.SetValue(ref _kontraktHandle, IdxKontraktHandle);
            pdr.SetValue(ref _oIHandle, IdxOIHandle);
            pdr.SetValue(ref _bemerkung, IdxBemerkung);
            pdr.SetValue(ref _halbeinkuenfteDatum, IdxHalbeinkuenfteDatum);
            pdr.SetValue(ref _basiswert, IdxBasiswert);
            pdr.SetValue(ref _vTC6_Symbol, IdxVTC6_Symbol);
            pdr.SetValue(ref _letztesKursDatum, IdxLetztesKursDatum);
            pdr.SetValue(ref _aktKurs, IdxAktKurs);
            pdr.SetValue(ref _aktExchRate, IdxAktExchRate);
            pdr.SetValue(ref _aktualisieren, IdxAktualisieren);
            pdr.SetValue(ref _kursVomKursdienst, IdxKursVomKursdienst);
            pdr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region Resetzugriffsmethoden für animierte Sets

        /// <summary>
        /// Manchmal will man die Animation der Datenmenge, das ist nur möglich, wenn der Unterbau einmal aufgebaut wurde.
        /// </summary>
        public void ResetDepotOrders()
        {
            // Drops only this entity's reference to the set, so the next read of DepotOrders
            // rebuilds it from the repository. The old collection keeps its FixupDepotOrders
            // subscription and still works for anyone holding it.
            _depotOrders = null;
        }

        /// <summary>
        /// Manchmal will man die Animation der Datenmenge, das ist nur möglich, wenn der Unterbau einmal aufgebaut wurde.
        /// </summary>
        public void ResetDokumentZuordnungs()
        {
            // Same as ResetDepotOrders, for DokumentZuordnungs.
            _dokumentZuordnungs = null;
        }

        /// <summary>
        /// Manchmal will man die Animation der Datenmenge, das ist nur möglich, wenn der Unterbau einmal aufgebaut wurde.
        /// </summary>
        public void ResetVertragZuordnungs()
        {
            // Same as ResetDepotOrders, for VertragZuordnungs.
            _vertragZuordnungs = null;
        }

        /// <summary>
        /// Manchmal will man die Animation der Datenmenge, das ist nur möglich, wenn der Unterbau einmal aufgebaut wurde.
        /// </summary>
        public void ResetKurs()
        {
            // Same as ResetDepotOrders, for Kurs.
            _kurs = null;
        }
        #endregion

        #region Navigationsproperties
        /// <summary>
        /// Lazy parent reference. With no unit of work, or while the setter holds _lockBranche, the
        /// cached object is returned as is. Otherwise it is refetched whenever the cache is empty
        /// or its BrancheID differs from the foreign key. Changing BrancheID alone is therefore
        /// enough for the next read to return the matching Branche, or null when the key is null.
        /// Example: cache holds Branche 2 and BrancheID becomes 5: the next read calls GetById(5).
        /// </summary>
        public virtual Branche Branche
        {
            get
            {
                if (!_lockBranche && UnitOfWork != null)
                {
                    if (_branche == null || _branche.BrancheID != BrancheID)
                    {
                        _branche = BrancheID.HasValue ? GetRepository<Branche>().GetById((int)BrancheID) : null;
                    }
                }

                return _branche;
            }
            // Reads the current parent first, which may load it, and acts only when the object
            // differs. With the lock held it stores the new object, and FixupBranche moves this
            // security between the parents' sets and copies the id. Example: replacing Branche 2
            // with Branche 5 removes this from Branche 2's loaded set, adds it to Branche 5's set
            // and sets BrancheID to 5. The lock keeps that id write from clearing Branche 5 again.
            set
            {
                var previousValue = Branche;
                if (previousValue != value)
                {
                    _lockBranche = true;
                    try
                    {
                        BeginEdit<Wertpapier>("");
                        _branche = value;
                        FixupBranche(previousValue);
                        OnPropertyChanged(null, "Branche");
                    }
                    finally
                    {
                        _lockBranche = false;
                    }
                }
            }
        }
        /// <summary>
        /// Read - Only! only to set by Preloader
        /// </summary>        
        public Branche PreloadBranche
        {
            // Raw access to the cache for the preloader, with no lock, fixup, BeginEdit or
            // notification. Its getter never reloads, so it returns null for a parent that was
            // never fetched.
            get { return _branche; }
            set { _branche = value; }
        }


        /// <summary>
        /// Tells whether the set is loaded without triggering a load.
        /// </summary>
        public bool DepotOrdersNotNull
        {
            get { return _depotOrders != null; }
        }

        /// <summary>
        /// Loads on first read and caches the result. A saved entity (HasId) gets every DepotOrder
        /// whose WertpapierID equals its id. A new one gets only rows still at WertpapierID 0 that
        /// already point to this exact object, so unsaved children are matched by reference.
        /// Without a unit of work the set starts empty but is still cached, and it stays so until
        /// ResetDepotOrders. The handler is attached after Load, so the initial rows never pass
        /// through FixupDepotOrders.
        /// </summary>
        public virtual FixupCollection<DepotOrder> DepotOrders
        {
            get
            {
                if (_depotOrders == null)
                {
                    var newCollection = new FixupCollection<DepotOrder>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DepotOrder>();
                        if (HasId())
                        {
                            var wertpapierID = GetId();
                            var items = repository.Where(item => item.WertpapierID == wertpapierID).ToList();

                            newCollection.Load(items, true, true, items.Count);
                        }
                        else
                        {
                            var items = repository.Where(item => item.WertpapierID == 0 && item.Wertpapier == this).ToList();
                            newCollection.Load(items, true, true, items.Count);
                        }
                    }
                    newCollection.CollectionChanged += FixupDepotOrders;
                    _depotOrders = newCollection;
                }
                return _depotOrders;
            }
        }
        /// <summary>
        /// Read -Only! ONLY fuer Preloader
        /// </summary>
        /// <param name="liste"></param>
        private void PreloadDepotOrders(List<DepotOrder> liste)
        {
            // Installs a set built from rows the preloader already matched, with no repository
            // query. It passes false where the lazy getter passes true as Load's second argument,
            // and attaches the same fixup handler after loading.
            var newCollection = new FixupCollection<DepotOrder>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupDepotOrders;
            _depotOrders = newCollection;
        }

        /// <summary>
        /// Preloaded Navigation Sets innerhalb aller geladenen Entitätenobjekte,
        /// nach Abarbeitung folgt <see cref="PocoBase.ResetPreloadNavigationProperties"/>
        /// bzw. <see cref="PocoBase.ResetPreloadNavigationCollections"/>
        /// Aufruf in DAL.
        /// </summary>                   
        public static int PreloadDepotOrders(IUnitOfWork unitOfWork)
        {
            // Fills DepotOrders on all masters in one pass, driven by PreloadDataAndNavProps.
            // DetailMasterKey reads a detail's WertpapierID, EqualFunc pairs a detail with the
            // master of that id, and GreaterFunc compares master id with detail key.
            // SetNavPropFunc sets the back-reference through PreloadWertpapier, and
            // SetNavPropSetFunc installs the list through the private PreloadDepotOrders. Unlike
            // the other three sets, DetailMasterKeyNotNull accepts every DepotOrder. The returned
            // number is whatever PreloadNavigationProperties reports.
            var preload = new PreloadDataAndNavProps<Wertpapier, DepotOrder, int?>()
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Wertpapier",
                NameDetail = "DepotOrder",
                NameOfSet = "DepotOrders",
                DetailMasterKey = (detail => detail.WertpapierID),
                EqualFunc = ((master, detail) => master.GetId() == detail.WertpapierID),
                GreaterFunc = ((master, detail) => master.GetId() > detail.WertpapierID),
                DetailMasterKeyNotNull = (detail => true),
                SetNavPropFunc = ((master, detail) => { detail.PreloadWertpapier = master; }),
                SetNavPropSetFunc = ((master, details) => master.PreloadDepotOrders(details))
            };
            return preload.PreloadNavigationProperties();
        }


        public bool DokumentZuordnungsNotNull
        {
            get { return _dokumentZuordnungs != null; }
        }

        /// <summary>
        /// Same lazy load and reference matching for unsaved entities as DepotOrders, for document
        /// assignments.
        /// </summary>
        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungs
        {
            get
            {
                if (_dokumentZuordnungs == null)
                {
                    var newCollection = new FixupCollection<DokumentZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            var wertpapierID = GetId();
                            var items = repository.Where(item => item.WertpapierID == wertpapierID).ToList();

                            newCollection.Load(items, true, true, items.Count);
                        }
                        else
                        {
                            var items = repository.Where(item => item.WertpapierID == 0 && item.Wertpapier == this).ToList();
                            newCollection.Load(items, true, true, items.Count);
                        }
                    }
                    newCollection.CollectionChanged += FixupDokumentZuordnungs;
                    _dokumentZuordnungs = newCollection;
                }
                return _dokumentZuordnungs;
            }
        }
        /// <summary>
        /// Read -Only! ONLY fuer Preloader
        /// </summary>
        /// <param name="liste"></param>
        private void PreloadDokumentZuordnungs(List<DokumentZuordnung> liste)
        {
            var newCollection = new FixupCollection<DokumentZuordnung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupDokumentZuordnungs;
            _dokumentZuordnungs = newCollection;
        }

        /// <summary>
        /// Preloaded Navigation Sets innerhalb aller geladenen Entitätenobjekte,
        /// nach Abarbeitung folgt <see cref="PocoBase.ResetPreloadNavigationProperties"/>
        /// bzw. <see cref="PocoBase.ResetPreloadNavigationCollections"/>
        /// Aufruf in DAL.
        /// </summary>                   
        public static int PreloadDokumentZuordnungs(IUnitOfWork unitOfWork)
        {
            // Same configuration as PreloadDepotOrders, except that DetailMasterKeyNotNull leaves
            // out assignments whose WertpapierID is null.
            var preload = new PreloadDataAndNavProps<Wertpapier, DokumentZuordnung, int?>()
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Wertpapier",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungs",
                DetailMasterKey = (detail => detail.WertpapierID),
                EqualFunc = ((master, detail) => master.GetId() == detail.WertpapierID),
                GreaterFunc = ((master, detail) => master.GetId() > detail.WertpapierID),
                DetailMasterKeyNotNull = (detail => detail.WertpapierID != null),
                SetNavPropFunc = ((master, detail) => { detail.PreloadWertpapier = master; }),
                SetNavPropSetFunc = ((master, details) => master.PreloadDokumentZuordnungs(details))
            };
            return preload.PreloadNavigationProperties();
        }


        public bool VertragZuordnungsNotNull
        {
            get { return _vertragZuordnungs != null; }
        }

        /// <summary>
        /// Same lazy load as DepotOrders, for contract assignments.
        /// </summary>
        public virtual FixupCollection<VertragZuordnung> VertragZuordnungs
        {
            get
            {
                if (_vertragZuordnungs == null)
                {
                    var newCollection = new FixupCollection<VertragZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            var wertpapierID = GetId();
                            var items = repository.Where(item => item.WertpapierID == wertpapierID).ToList();

                            newCollection.Load(items, true, true, items.Count);
                        }
                        else
                        {
                            var items = repository.Where(item => item.WertpapierID == 0 && item.Wertpapier == this).ToList();
                            newCollection.Load(items, true, true, items.Count);
                        }
                    }
                    newCollection.CollectionChanged += FixupVertragZuordnungs;
                    _vertragZuordnungs = newCollection;
                }
                return _vertragZuordnungs;
            }
        }
        /// <summary>
        /// Read -Only! ONLY fuer Preloader
        /// </summary>
        /// <param name="liste"></param>
        private void PreloadVertragZuordnungs(List<VertragZuordnung> liste)
        {
            var newCollection = new FixupCollection<VertragZuordnung>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupVertragZuordnungs;
            _vertragZuordnungs = newCollection;
        }

        /// <summary>
        /// Preloaded Navigation Sets innerhalb aller geladenen Entitätenobjekte,
        /// nach Abarbeitung folgt <see cref="PocoBase.ResetPreloadNavigationProperties"/>
        /// bzw. <see cref="PocoBase.ResetPreloadNavigationCollections"/>
        /// Aufruf in DAL.
        /// </summary>                   
        public static int PreloadVertragZuordnungs(IUnitOfWork unitOfWork)
        {
            // Same configuration as PreloadDokumentZuordnungs, including the filter that leaves
            // out null WertpapierID values.
            var preload = new PreloadDataAndNavProps<Wertpapier, VertragZuordnung, int?>()
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Wertpapier",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungs",
                DetailMasterKey = (detail => detail.WertpapierID),
                EqualFunc = ((master, detail) => master.GetId() == detail.WertpapierID),
                GreaterFunc = ((master, detail) => master.GetId() > detail.WertpapierID),
                DetailMasterKeyNotNull = (detail => detail.WertpapierID != null),
                SetNavPropFunc = ((master, detail) => { detail.PreloadWertpapier = master; }),
                SetNavPropSetFunc = ((master, details) => master.PreloadVertragZuordnungs(details))
            };
            return preload.PreloadNavigationProperties();
        }


        public bool KursNotNull
        {
            get { return _kurs != null; }
        }

        /// <summary>
        /// Same lazy load as DepotOrders, for price rows; DoBeforeDelete reads this set to delete
        /// them.
        /// </summary>
        public virtual FixupCollection<Kur> Kurs
        {
            get
            {
                if (_kurs == null)
                {
                    var newCollection = new FixupCollection<Kur>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Kur>();
                        if (HasId())
                        {
                            var wertpapierID = GetId();
                            var items = repository.Where(item => item.WertpapierID == wertpapierID).ToList();

                            newCollection.Load(items, true, true, items.Count);
                        }
                        else
                        {
                            var items = repository.Where(item => item.WertpapierID == 0 && item.Wertpapier == this).ToList();
                            newCollection.Load(items, true, true, items.Count);
                        }
                    }
                    newCollection.CollectionChanged += FixupKurs;
                    _kurs = newCollection;
                }
                return _kurs;
            }
        }
        /// <summary>
        /// Read -Only! ONLY fuer Preloader
        /// </summary>
        /// <param name="liste"></param>
        private void PreloadKurs(List<Kur> liste)
        {
            var newCollection = new FixupCollection<Kur>();
            newCollection.Load(liste, false, true, liste.Count);
            newCollection.CollectionChanged += FixupKurs;
            _kurs = newCollection;
        }

        /// <summary>
        /// Preloaded Navigation Sets innerhalb aller geladenen Entitätenobjekte,
        /// nach Abarbeitung folgt <see cref="PocoBase.ResetPreloadNavigationProperties"/>
        /// bzw. <see cref="PocoBase.ResetPreloadNavigationCollections"/>
        /// Aufruf in DAL.
        /// </summary>                   
        public static int PreloadKurs(IUnitOfWork unitOfWork)
        {
            // Same configuration as PreloadDokumentZuordnungs, for Kur rows, skipping those
            // without a WertpapierID.
            var preload = new PreloadDataAndNavProps<Wertpapier, Kur, int?>()
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Wertpapier",
                NameDetail = "Kur",
                NameOfSet = "Kurs",
                DetailMasterKey = (detail => detail.WertpapierID),
                EqualFunc = ((master, detail) => master.GetId() == detail.WertpapierID),
                GreaterFunc = ((master, detail) => master.GetId() > detail.WertpapierID),
                DetailMasterKeyNotNull = (detail => detail.WertpapierID != null),
                SetNavPropFunc = ((master, detail) => { detail.PreloadWertpapier = master; }),
                SetNavPropSetFunc = ((master, details) => master.PreloadKurs(details))
            };
            return preload.PreloadNavigationProperties();
        }


        /// <summary>
        /// Same lazy lookup and locked setter as Branche, keyed by LandID.
        /// </summary>
        public virtual Land Land
        {
            get
            {
                if (!_lockLand && UnitOfWork != null)
                {
                    if (_land == null || _land.LandID != LandID)
                    {
                        _land = LandID.HasValue ? GetRepository<Land>().GetById((int)LandID) : null;
                    }
                }

                return _land;
            }
            set
            {
                var previousValue = Land;
                if (previousValue != value)
                {
                    _lockLand = true;
                    try
                    {
                        BeginEdit<Wertpapier>("");
                        _land = value;
                        FixupLand(previousValue);
                        OnPropertyChanged(null, "Land");
                    }
                    finally
                    {
                        _lockLand = false;
                    }
                }
            }
        }
        /// <summary>
        /// Read - Only! only to set by Preloader
        /// </summary>        
        public Land PreloadLand
        {
            get { return _land; }
            set { _land = value; }
        }


        /// <summary>
        /// Same lazy lookup and locked setter as Branche, keyed by PlatzID.
        /// </summary>
        public virtual Platz Platz
        {
            get
            {
                if (!_lockPlatz && UnitOfWork != null)
                {
                    if (_platz == null || _platz.PlatzID != PlatzID)
                    {
                        _platz = PlatzID.HasValue ? GetRepository<Platz>().GetById((int)PlatzID) : null;
                    }
                }

                return _platz;
            }
            set
            {
                var previousValue = Platz;
                if (previousValue != value)
                {
                    _lockPlatz = true;
                    try
                    {
                        BeginEdit<Wertpapier>("");
                        _platz = value;
                        FixupPlatz(previousValue);
                        OnPropertyChanged(null, "Platz");
                    }
                    finally
                    {
                        _lockPlatz = false;
                    }
                }
            }
        }
        /// <summary>
        /// Read - Only! only to set by Preloader
        /// </summary>        
        public Platz PreloadPlatz
        {
            get { return _platz; }
            set { _platz = value; }
        }


        /// <summary>
        /// Same lazy lookup and locked setter as Branche, keyed by SegmentID.
        /// </summary>
        public virtual Segment Segment
        {
            get
            {
                if (!_lockSegment && UnitOfWork != null)
                {
                    if (_segment == null || _segment.SegmentID != SegmentID)
                    {
                        _segment = SegmentID.HasValue ? GetRepository<Segment>().GetById((int)SegmentID) : null;
                    }
                }

                return _segment;
            }
            set
            {
                var previousValue = Segment;
                if (previousValue != value)
                {
                    _lockSegment = true;
                    try
                    {
                        BeginEdit<Wertpapier>("");
                        _segment = value;
                        FixupSegment(previousValue);
                        OnPropertyChanged(null, "Segment");
                    }
                    finally
                    {
                        _lockSegment = false;
                    }
                }
            }
        }
        /// <summary>
        /// Read - Only! only to set by Preloader
        /// </summary>        
        public Segment PreloadSegment
        {
            get { return _segment; }
            set { _segment = value; }
        }




        #endregion
        #region PreloadDataAndAllNavigationSets

        /// <summary>
        /// Runs the four child-set preloads in a fixed order and discards their counts. Parent
        /// references are not preloaded here.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadDepotOrders(unitOfWork);
            PreloadDokumentZuordnungs(unitOfWork);
            PreloadVertragZuordnungs(unitOfWork);
            PreloadKurs(unitOfWork);
        }

        #endregion
        #region Fixup
        #region Fixup Referenzseitige Referenzen

        /// <summary>
        /// Keeps both sides of the Branche link in step after the setter changed _branche. The old
        /// parent loses this security only if its set is already loaded, so no load is forced for
        /// it. A new parent gets this added to its Wertpapiers, which may load that set, and
        /// BrancheID is copied when it differs. With no new parent, BrancheID is nulled unless
        /// _settingFK shows the id setter caused the clear; in that case the id being assigned is
        /// kept.
        /// </summary>
        protected void FixupBranche(Branche previousValue)
        {
            if (previousValue != null && previousValue.WertpapiersNotNull)
            {
                previousValue.Wertpapiers.Remove(this);
            }

            if (Branche != null)
            {
                Branche.Wertpapiers.Add(this);
                if (BrancheID != Branche.BrancheID)
                {
                    BrancheID = Branche.BrancheID;
                }
            }
            else
            {
                if (!_settingFK)
                    BrancheID = null;
            }
        }

        /// <summary>
        /// Same two-sided update as FixupBranche, for Land and LandID.
        /// </summary>
        protected void FixupLand(Land previousValue)
        {
            if (previousValue != null && previousValue.WertpapiersNotNull)
            {
                previousValue.Wertpapiers.Remove(this);
            }

            if (Land != null)
            {
                Land.Wertpapiers.Add(this);
                if (LandID != Land.LandID)
                {
                    LandID = Land.LandID;
                }
            }
            else
            {
                if (!_settingFK)
                    LandID = null;
            }
        }

        /// <summary>
        /// Same two-sided update as FixupBranche, for Platz and PlatzID.
        /// </summary>
        protected void FixupPlatz(Platz previousValue)
        {
            if (previousValue != null && previousValue.WertpapiersNotNull)
            {
                previousValue.Wertpapiers.Remove(this);
            }

            if (Platz != null)
            {
                Platz.Wertpapiers.Add(this);
                if (PlatzID != Platz.PlatzID)
                {
                    PlatzID = Platz.PlatzID;
                }
            }
            else
            {
                if (!_settingFK)
                    PlatzID = null;
            }
        }

        /// <summary>
        /// Same two-sided update as FixupBranche, for Segment and SegmentID.
        /// </summary>
        protected void FixupSegment(Segment previousValue)
        {
            if (previousValue != null && previousValue.WertpapiersNotNull)
            {
                previousValue.Wertpapiers.Remove(this);
            }

            if (Segment != null)
            {
                Segment.Wertpapiers.Add(this);
                if (SegmentID != Segment.SegmentID)
                {
                    SegmentID = Segment.SegmentID;
                }
            }
            else
            {
                if (!_settingFK)
                    SegmentID = null;
            }
        }

        /// <summary>
        /// Runs on every change of the DepotOrders set. Added orders are pointed at this security,
        /// while removed orders are detached only if they still point here. An order already moved
        /// to another Wertpapier therefore keeps its new owner. A Replace fills both lists and is
        /// handled new-first, and an event without item lists, such as a Reset, changes no
        /// back-references.
        /// </summary>
        private void FixupDepotOrders(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DepotOrder item in e.NewItems)
                {
                    item.Wertpapier = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (DepotOrder item in e.OldItems)
                {
                    if (item.Wertpapier == this)
                    {
                        item.Wertpapier = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupDepotOrders, for document assignments.
        /// </summary>
        private void FixupDokumentZuordnungs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.Wertpapier = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (item.Wertpapier == this)
                    {
                        item.Wertpapier = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupDepotOrders, for contract assignments.
        /// </summary>
        private void FixupVertragZuordnungs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.Wertpapier = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    if (item.Wertpapier == this)
                    {
                        item.Wertpapier = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same back-reference upkeep as FixupDepotOrders, for price rows.
        /// </summary>
        private void FixupKurs(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Kur item in e.NewItems)
                {
                    item.Wertpapier = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Kur item in e.OldItems)
                {
                    if (item.Wertpapier == this)
                    {
                        item.Wertpapier = null;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region CUD

        /// <summary>
        /// Registers this entity with the Wertpapier repository of its unit of work. Without a unit
        /// of work or repository it does nothing.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                var repo = GetRepository<Wertpapier>();
                if (repo != null)
                {
                    repo.Add(this);
                }
            }
        }

        /// <summary>
        /// Detaches this security from everything it links to before deletion. Each parent is read
        /// for the comparison, which may load it, and then set to null. That runs its fixup, which
        /// removes this from the parent's loaded set and, with no id setter active, nulls the
        /// foreign key. Child sets are emptied only when already loaded, so nothing is fetched just
        /// to be cleared. Each Remove raises the set's fixup, which clears the child's
        /// back-reference, and the ToList copies let the loops remove from the set they walk.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();


            Branche = null;
            Land = null;
            Platz = null;
            Segment = null;
            if (DepotOrdersNotNull)
            {
                foreach (DepotOrder item in DepotOrders.ToList())
                {
                    DepotOrders.Remove(item);
                }
            }
            if (DokumentZuordnungsNotNull)
            {
                foreach (DokumentZuordnung item in DokumentZuordnungs.ToList())
                {
                    DokumentZuordnungs.Remove(item);
                }
            }
            if (VertragZuordnungsNotNull)
            {
                foreach (VertragZuordnung item in VertragZuordnungs.ToList())
                {
                    VertragZuordnungs.Remove(item);
                }
            }
            if (KursNotNull)
            {
                foreach (Kur item in Kurs.ToList())
                {
                    Kurs.Remove(item);
                }
            }
        }
        #endregion
        #region IPocoEntity

        /// <summary>
        /// Gibt eine Liste alle durch Fremdschlüsselbeziehungen verbundenen Entitäten, hier Zielrichtung,
        /// wobei vom Ziel aus gesehen, Relationen mit Kardinalität 1:x sind(bedeutet auf die Fremdschlüssel wird weder geschrieben,
        /// noch FK's sind möglich
        /// </summary>
        /// <param name="type">Gibt an, ob Ziel- Quellrichtung von Fremdschlüsseln, beide Richtungen oder nur Einträge mit nicht leerem Set (oder gefüllt FK) liefert</param>
        /// <param name="skipNullSets">Wenn auf true gesetzt, dann werden keine Einträge für nicht aktivierte Navigationssets eingetragen.</param>
        /// <returns>Dupletten von <see cref="ILinkedEntity"/></returns>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // Parents entries are added only for set foreign keys, and reading Branche and the
            // others may load them. Children entries list every child of each set, so one child can
            // appear once per set.
            var result = new List<ILinkedEntity>();
            // Parents are checked in the order Branche, Land, Platz, Segment. Entity is whatever
            // the property returns, which can be null when nothing is cached and no unit of work
            // is set, while Id and IdName still carry the key.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (BrancheID != null)
                {
                    result.Add(new LinkedEntity { Entity = Branche, IsSet = false, Name = "Branche", Id = BrancheID, IdName = CFieldBrancheID });
                }
                if (LandID != null)
                {
                    result.Add(new LinkedEntity { Entity = Land, IsSet = false, Name = "Land", Id = LandID, IdName = CFieldLandID });
                }
                if (PlatzID != null)
                {
                    result.Add(new LinkedEntity { Entity = Platz, IsSet = false, Name = "Platz", Id = PlatzID, IdName = CFieldPlatzID });
                }
                if (SegmentID != null)
                {
                    result.Add(new LinkedEntity { Entity = Segment, IsSet = false, Name = "Segment", Id = SegmentID, IdName = CFieldSegmentID });
                }
            }
            // With skipNullSets false every set is read, which loads any set not loaded yet; with
            // true, unloaded sets contribute nothing.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                if (_depotOrders != null || !skipNullSets)
                {
                    foreach (DepotOrder item in DepotOrders)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DepotOrders" });
                    }
                }
                if (_dokumentZuordnungs != null || !skipNullSets)
                {
                    foreach (DokumentZuordnung item in DokumentZuordnungs)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungs" });
                    }
                }
                if (_vertragZuordnungs != null || !skipNullSets)
                {
                    foreach (VertragZuordnung item in VertragZuordnungs)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragZuordnungs" });
                    }
                }
                if (_kurs != null || !skipNullSets)
                {
                    foreach (Kur item in Kurs)
                    {
                        result.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "Kurs" });
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
