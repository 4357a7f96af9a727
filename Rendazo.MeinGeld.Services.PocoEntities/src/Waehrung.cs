/*
 * Represents one currency row as a change-tracked entity. Most setters call BeginEdit before
 * storing a value and OnPropertyChanged after it, and skip both when the new value equals the
 * stored one. Rows are read through InternalLoadDataFromReader, which builds a static
 * column-ordinal table from the first reader it sees and then writes straight into the backing
 * fields, so loading raises no edit or change notifications. The linked Konto entities live in
 * KontoSet, which is filled lazily from the repository or in bulk by the static preload methods,
 * while a collection-changed handler keeps each Konto's Waehrung reference in step with
 * membership.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Usings

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
    using Rendazo.Utils.Classes;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;

    #endregion

    /// <summary>
    /// Currency entity whose identity comes from WaehrungID and whose optimistic-concurrency
    /// version comes from the SSMA_TimeStamp bytes; KontoSet is its only child navigation.
    /// </summary>
    [DebuggerDisplay("ID {WaehrungID} {Bezeichnung} Kürzel {Kuerzel} Symbol {Symbol}")]
    public class Waehrung : WaehrungBase, IWaehrungPlain
    {
        /// <summary>
        /// Cache for GetCultureInfos; null means the list has not been built yet.
        /// </summary>
        private List<CultureInfo> _cultureInfos;

        /// <summary>
        /// Scans every specific culture once and keeps those whose RegionInfo.ISOCurrencySymbol
        /// equals Kuerzel exactly, with a case-sensitive match, so "chf" finds nothing while "CHF"
        /// collects cultures such as de-CH. The result is cached, so it reflects Kuerzel as it was
        /// on the first call, and nothing in this class clears _cultureInfos afterwards. If Kuerzel
        /// is null or unmatched, an empty list is cached and returned, not null.
        /// </summary>
        public List<CultureInfo> GetCultureInfos()
        {
            if (this._cultureInfos == null)
            {
                this._cultureInfos = new List<CultureInfo>();
                CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
                RegionInfo region;
                foreach (CultureInfo culture in cultures)
                {
                    region = new RegionInfo(culture.Name);
                    if (region.ISOCurrencySymbol == this.Kuerzel)
                        this._cultureInfos.Add(culture);
                }
            }
            return this._cultureInfos;
        }

        /// <summary>
        /// Display text for selection lists, e.g. Kuerzel "EUR" and Bezeichnung "Euro" give "EUR
        /// (Euro)"; a null part concatenates as empty, so a null Kuerzel gives " (Euro)".
        /// </summary>
        public string BezeichnungAuswahl
        {
            get { return this.Kuerzel + " (" + this.Bezeichnung + ")"; }
        }

        public bool IstEuro
        {
            // Case-insensitive, so "EUR", "eur" and "Eur" all count, but a longer code such as
            // "EURO" does not; null or empty Kuerzel gives false without calling Equals.
            get { return !string.IsNullOrEmpty(this.Kuerzel) && this.Kuerzel.Equals("Eur", StringComparison.OrdinalIgnoreCase); }
        }


        #region Felder und ihre Konstanten

        #region WaehrungID

        private int _waehrungID;

        #endregion

        #region Bezeichnung

        private string _bezeichnung;
        /// <summary>
        /// Each C...MaxLength constant is the limit used both by the property setter's
        /// CheckStringLength call and by the matching Set...Safe method.
        /// </summary>
        public const int CBezeichnungMaxLength = 50;

        #endregion

        #region Kuerzel

        private string _kuerzel;
        public const int CKuerzelMaxLength = 5;

        #endregion

        #region Symbol

        private string _symbol;
        public const int CSymbolMaxLength = 5;

        #endregion

        #region Kurs

        private decimal? _kurs;

        #endregion

        #region WKN

        private string _wKN;
        public const int CWKNMaxLength = 10;

        #endregion

        #region ISIN

        private string _iSIN;
        public const int CISINMaxLength = 15;

        #endregion

        #region HausWaehrung

        private bool? _hausWaehrung;

        #endregion

        #region EWU

        private bool? _eWU;

        #endregion

        #region EWUSeit

        private DateTime? _eWUSeit;

        #endregion

        #region Pseudowaehrung

        private bool? _pseudowaehrung;

        #endregion

        #region Aktualisieren

        private int? _aktualisieren;

        #endregion

        #region UnterEinheit

        private string _unterEinheit;
        public const int CUnterEinheitMaxLength = 10;

        #endregion

        #region Faktor

        private int? _faktor;

        #endregion

        #region SSMA_TimeStamp

        /// <summary>
        /// Raw row-version bytes; GetRowVersion and SetRowVersion convert them to and from a
        /// UInt64.
        /// </summary>
        private byte[] _sSMA_TimeStamp;

        #endregion

        #endregion

        #region Feldnamen und Feldlaengen

        /// <summary>
        /// Each of these names is used both as the column name passed to reader.GetOrdinal and as
        /// the property name passed to BeginEdit and OnPropertyChanged, so changing one affects
        /// column lookup and change notification together.
        /// </summary>
        public const string CFieldWaehrungID = "WaehrungID";
        public const string CFieldBezeichnung = "Bezeichnung";
        public const string CFieldKuerzel = "Kuerzel";
        public const string CFieldSymbol = "Symbol";
        public const string CFieldKurs = "Kurs";
        public const string CFieldWKN = "WKN";
        public const string CFieldISIN = "ISIN";
        public const string CFieldHausWaehrung = "HausWaehrung";
        public const string CFieldEWU = "EWU";
        public const string CFieldEWUSeit = "EWUSeit";
        public const string CFieldPseudowaehrung = "Pseudowaehrung";
        public const string CFieldAktualisieren = "Aktualisieren";
        public const string CFieldUnterEinheit = "UnterEinheit";
        public const string CFieldFaktor = "Faktor";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion

        #region Naviagations-Eigenschaften

        #region KontoSet

        /// <summary>
        /// Null means KontoSet has not been loaded or was reset; the getter then builds it on the
        /// next access.
        /// </summary>
        private FixupCollection<Konto> _kontoSet;

        #endregion

        #endregion

        #region Inherited from PocoBase

        /// <summary>
        /// Indicates whether the entity has an id.
        /// </summary>
        public override bool HasId()
        {
            // Any loaded entity counts as having an id; a new one only once a positive id is
            // stored. This reads the field rather than the property, so asking does not trigger
            // GetNextId.
            return !IsNew || this._waehrungID > 0;
        }

        /// <summary>
        /// Returns the id for this entity.
        /// </summary>
        public override int GetId()
        {
            // Goes through the WaehrungID property, so on a new entity whose id is still zero or
            // negative this call obtains and stores an id as a side effect.
            return this.WaehrungID;
        }

        #endregion

        #region Felder mit Update-Logik

        #region WaehrungID

        public virtual int WaehrungID
        {
            get
            {
                // A new entity gets its id lazily on first read; GetNextId receives the current
                // value and its result is stored, so later reads return the same id.
                if (this._waehrungID <= 0 && this.IsNew)
                    this._waehrungID = GetNextId(this._waehrungID);
                return this._waehrungID;
            }
            set
            {
                // Equal values skip both BeginEdit and OnPropertyChanged, so reassigning the same
                // id records no edit.
                if (this._waehrungID != value)
                {
                    BeginEdit<Waehrung>(CFieldWaehrungID);
                    this._waehrungID = value;
                    OnPropertyChanged(null, CFieldWaehrungID);
                }
            }
        }

        #endregion

        #region Bezeichnung

        public virtual string Bezeichnung
        {
            get { return this._bezeichnung; }
            set
            {
                if (this._bezeichnung != value)
                {
                    // BeginEdit runs before the field changes, so whatever it records sees the old
                    // value.
                    BeginEdit<Waehrung>(CFieldBezeichnung);
                    // The value is passed by ref, so CheckStringLength may replace it before it is
                    // stored.
                    CheckStringLength(CBezeichnungMaxLength, ref value, CFieldBezeichnung);
                    this._bezeichnung = value;
                    OnPropertyChanged(null, CFieldBezeichnung);
                }
            }
        }

        public int BezeichnungMaxLength
        {
            get { return CBezeichnungMaxLength; }
        }

        public bool SetBezeichnungSafe(string newContent)
        {
            return SetBezeichnungSafe(newContent, false);
        }

        /// <summary>
        /// The text is cut to CBezeichnungMaxLength first. If it was too long and exceptOnCut is
        /// true, the exception is thrown before the property is touched, so the old value stays.
        /// Otherwise the cut text goes through the normal setter, with its edit tracking, and the
        /// method returns whether cutting happened, e.g. a 60-character input with exceptOnCut
        /// false is stored cut and returns true.
        /// </summary>
        public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool stringWasTooLong;
            string newContentCut = Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out stringWasTooLong);
            if (stringWasTooLong && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldBezeichnung, MaxLength = CBezeichnungMaxLength };
            this.Bezeichnung = newContentCut;
            return stringWasTooLong;
        }

        #endregion

        #region Kuerzel

        public virtual string Kuerzel
        {
            get { return this._kuerzel; }
            set
            {
                if (this._kuerzel != value)
                {
                    BeginEdit<Waehrung>(CFieldKuerzel);
                    CheckStringLength(CKuerzelMaxLength, ref value, CFieldKuerzel);
                    this._kuerzel = value;
                    OnPropertyChanged(null, CFieldKuerzel);
                }
            }
        }

        public int KuerzelMaxLength
        {
            get { return CKuerzelMaxLength; }
        }

        public bool SetKuerzelSafe(string newContent)
        {
            return SetKuerzelSafe(newContent, false);
        }

        /// <summary>
        /// Same cut-then-assign pattern as SetBezeichnungSafe, with the 5-character Kuerzel limit.
        /// </summary>
        public bool SetKuerzelSafe(string newContent, bool exceptOnCut)
        {
            bool stringWasTooLong;
            string newContentCut = Utils.CutStringToLength(newContent, CKuerzelMaxLength, out stringWasTooLong);
            if (stringWasTooLong && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldKuerzel, MaxLength = CKuerzelMaxLength };
            this.Kuerzel = newContentCut;
            return stringWasTooLong;
        }

        #endregion

        #region Symbol

        public virtual string Symbol
        {
            get { return this._symbol; }
            set
            {
                if (this._symbol != value)
                {
                    BeginEdit<Waehrung>(CFieldSymbol);
                    CheckStringLength(CSymbolMaxLength, ref value, CFieldSymbol);
                    this._symbol = value;
                    OnPropertyChanged(null, CFieldSymbol);
                }
            }
        }

        public int SymbolMaxLength
        {
            get { return CSymbolMaxLength; }
        }

        public bool SetSymbolSafe(string newContent)
        {
            return SetSymbolSafe(newContent, false);
        }

        /// <summary>
        /// Same cut-then-assign pattern, with the 5-character Symbol limit.
        /// </summary>
        public bool SetSymbolSafe(string newContent, bool exceptOnCut)
        {
            bool stringWasTooLong;
            string newContentCut = Utils.CutStringToLength(newContent, CSymbolMaxLength, out stringWasTooLong);
            if (stringWasTooLong && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldSymbol, MaxLength = CSymbolMaxLength };
            this.Symbol = newContentCut;
            return stringWasTooLong;
        }

        #endregion

        #region Kurs

        public virtual decimal? Kurs
        {
            get { return this._kurs; }
            set
            {
                // Lifted comparison on decimal?: null against null counts as equal, and null
                // against a number counts as a change.
                if (this._kurs != value)
                {
                    BeginEdit<Waehrung>(CFieldKurs);
                    this._kurs = value;
                    OnPropertyChanged(null, CFieldKurs);
                }
            }
        }

        #endregion

        #region WKN

        public virtual string WKN
        {
            get { return this._wKN; }
            set
            {
                if (this._wKN != value)
                {
                    BeginEdit<Waehrung>(CFieldWKN);
                    CheckStringLength(CWKNMaxLength, ref value, CFieldWKN);
                    this._wKN = value;
                    OnPropertyChanged(null, CFieldWKN);
                }
            }
        }

        public int WKNMaxLength
        {
            get { return CWKNMaxLength; }
        }

        public bool SetWKNSafe(string newContent)
        {
            return SetWKNSafe(newContent, false);
        }

        /// <summary>
        /// Same cut-then-assign pattern, with the 10-character WKN limit.
        /// </summary>
        public bool SetWKNSafe(string newContent, bool exceptOnCut)
        {
            bool stringWasTooLong;
            string newContentCut = Utils.CutStringToLength(newContent, CWKNMaxLength, out stringWasTooLong);
            if (stringWasTooLong && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldWKN, MaxLength = CWKNMaxLength };
            this.WKN = newContentCut;
            return stringWasTooLong;
        }

        #endregion

        #region ISIN

        public virtual string ISIN
        {
            get { return this._iSIN; }
            set
            {
                if (this._iSIN != value)
                {
                    BeginEdit<Waehrung>(CFieldISIN);
                    CheckStringLength(CISINMaxLength, ref value, CFieldISIN);
                    this._iSIN = value;
                    OnPropertyChanged(null, CFieldISIN);
                }
            }
        }

        public int ISINMaxLength
        {
            get { return CISINMaxLength; }
        }

        public bool SetISINSafe(string newContent)
        {
            return SetISINSafe(newContent, false);
        }

        /// <summary>
        /// Same cut-then-assign pattern, with the 15-character ISIN limit.
        /// </summary>
        public bool SetISINSafe(string newContent, bool exceptOnCut)
        {
            bool stringWasTooLong;
            string newContentCut = Utils.CutStringToLength(newContent, CISINMaxLength, out stringWasTooLong);
            if (stringWasTooLong && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldISIN, MaxLength = CISINMaxLength };
            this.ISIN = newContentCut;
            return stringWasTooLong;
        }

        #endregion

        #region HausWaehrung

        public virtual bool? HausWaehrung
        {
            get { return this._hausWaehrung; }
            set
            {
                if (this._hausWaehrung != value)
                {
                    BeginEdit<Waehrung>(CFieldHausWaehrung);
                    this._hausWaehrung = value;
                    OnPropertyChanged(null, CFieldHausWaehrung);
                }
            }
        }

        #endregion

        #region EWU

        public virtual bool? EWU
        {
            get { return this._eWU; }
            set
            {
                if (this._eWU != value)
                {
                    BeginEdit<Waehrung>(CFieldEWU);
                    this._eWU = value;
                    OnPropertyChanged(null, CFieldEWU);
                }
            }
        }

        #endregion

        #region EWUSeit

        public virtual DateTime? EWUSeit
        {
            get { return this._eWUSeit; }
            set
            {
                // Unlike the other setters, a stored DateTime.MinValue always counts as a change,
                // so assigning any value, even MinValue again, runs the edit path. The comparison
                // uses the unclamped value, so assigning a date below MinPocoDate while
                // MinPocoDate is stored still raises an edit and notification though the stored
                // value stays the same.
                if (this._eWUSeit == DateTime.MinValue || this._eWUSeit != value)
                {
                    BeginEdit<Waehrung>(CFieldEWUSeit);
                    // Null is stored as-is; only real dates are clamped into the
                    // PocoBase.MinPocoDate to MaxPocoDate range.
                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate)
                            value = PocoBase.MinPocoDate;
                        else if (value > PocoBase.MaxPocoDate)
                            value = PocoBase.MaxPocoDate;
                    }
                    this._eWUSeit = value;
                    OnPropertyChanged(null, CFieldEWUSeit);
                }
            }
        }

        #endregion

        #region Pseudowaehrung

        public virtual bool? Pseudowaehrung
        {
            get { return this._pseudowaehrung; }
            set
            {
                if (this._pseudowaehrung != value)
                {
                    BeginEdit<Waehrung>(CFieldPseudowaehrung);
                    this._pseudowaehrung = value;
                    OnPropertyChanged(null, CFieldPseudowaehrung);
                }
            }
        }

        #endregion

        #region Aktualisieren

        public virtual int? Aktualisieren
        {
            get { return this._aktualisieren; }
            set
            {
                if (this._aktualisieren != value)
                {
                    BeginEdit<Waehrung>(CFieldAktualisieren);
                    this._aktualisieren = value;
                    OnPropertyChanged(null, CFieldAktualisieren);
                }
            }
        }

        #endregion

        #region UnterEinheit

        public virtual string UnterEinheit
        {
            get { return this._unterEinheit; }
            set
            {
                if (this._unterEinheit != value)
                {
                    BeginEdit<Waehrung>(CFieldUnterEinheit);
                    CheckStringLength(CUnterEinheitMaxLength, ref value, CFieldUnterEinheit);
                    this._unterEinheit = value;
                    OnPropertyChanged(null, CFieldUnterEinheit);
                }
            }
        }

        public int UnterEinheitMaxLength
        {
            get { return CUnterEinheitMaxLength; }
        }

        public bool SetUnterEinheitSafe(string newContent)
        {
            return SetUnterEinheitSafe(newContent, false);
        }

        /// <summary>
        /// Same cut-then-assign pattern, with the 10-character UnterEinheit limit.
        /// </summary>
        public bool SetUnterEinheitSafe(string newContent, bool exceptOnCut)
        {
            bool stringWasTooLong;
            string newContentCut = Utils.CutStringToLength(newContent, CUnterEinheitMaxLength, out stringWasTooLong);
            if (stringWasTooLong && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldUnterEinheit, MaxLength = CUnterEinheitMaxLength };
            this.UnterEinheit = newContentCut;
            return stringWasTooLong;
        }

        #endregion

        #region Faktor

        public virtual int? Faktor
        {
            get { return this._faktor; }
            set
            {
                if (this._faktor != value)
                {
                    BeginEdit<Waehrung>(CFieldFaktor);
                    this._faktor = value;
                    OnPropertyChanged(null, CFieldFaktor);
                }
            }
        }

        #endregion

        #region SSMA_TimeStamp

        public virtual byte[] SSMA_TimeStamp
        {
            get { return this._sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so assigning a new array with the same bytes is
                // not an edit, while a null against a non-null array is. The array itself is
                // stored by reference.
                if (StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value) == false)
                {
                    BeginEdit<Waehrung>(CFieldSSMA_TimeStamp);
                    this._sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        #endregion

        #endregion

        #region Metods

        /// <summary>
        /// Gives the base class a fresh, empty instance of this concrete type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Waehrung();
        }

        public override void RestorePocoState()
        {
            // Clearing _kontoSet after the base restore forces KontoSet to be rebuilt on its next
            // access.
            base.RestorePocoState();
            this._kontoSet = null;
        }

        protected override UInt64 GetRowVersion()
        {
            // The concurrency version is the timestamp bytes read as a UInt64 by the PocoBase
            // helper.
            return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
        }

        protected override void SetRowVersion(UInt64 rowVersion)
        {
            // Goes through the SSMA_TimeStamp property, so differing bytes run BeginEdit and
            // OnPropertyChanged.
            this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        /// <summary>
        /// Copies the backing fields directly, bypassing the setters, so the destination gets no
        /// edit tracking, length checks, date clamping or id allocation. The timestamp array is
        /// shared by reference, and the cached KontoSet and culture list are not copied.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var typedDestination = destination as Waehrung;
            // A null destination or one of another type both fail this test and throw
            // InvalidCastException before any field is written.
            if (!(destination is Waehrung))
                throw new InvalidCastException();

            typedDestination._waehrungID = this._waehrungID;
            typedDestination._bezeichnung = this._bezeichnung;
            typedDestination._kuerzel = this._kuerzel;
            typedDestination._symbol = this._symbol;
            typedDestination._kurs = this._kurs;
            typedDestination._wKN = this._wKN;
            typedDestination._iSIN = this._iSIN;
            typedDestination._hausWaehrung = this._hausWaehrung;
            typedDestination._eWU = this._eWU;
            typedDestination._eWUSeit = this._eWUSeit;
            typedDestination._pseudowaehrung = this._pseudowaehrung;
            typedDestination._aktualisieren = this._aktualisieren;
            typedDestination._unterEinheit = this._unterEinheit;
            typedDestination._faktor = this._faktor;
            typedDestination._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }

        #region Initialisierung der Feldindizes
        /// <summary>
        /// The Idx properties are static column ordinals shared by every Waehrung instance and
        /// every later reader, set together with CFieldIdxDict.
        /// </summary>
        public static int IdxWaehrungID { get; private set; }
        public static int IdxBezeichnung { get; private set; }
        public static int IdxKuerzel { get; private set; }
        public static int IdxSymbol { get; private set; }
        public static int IdxKurs { get; private set; }
        public static int IdxWKN { get; private set; }
        public static int IdxISIN { get; private set; }
        public static int IdxHausWaehrung { get; private set; }
        public static int IdxEWU { get; private set; }
        public static int IdxEWUSeit { get; private set; }
        public static int IdxPseudowaehrung { get; private set; }
        public static int IdxAktualisieren { get; private set; }
        public static int IdxUnterEinheit { get; private set; }
        public static int IdxFaktor { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        /// <summary>
        /// Static map from column name to ordinal; while it is non-null, InitFieldIdxDict does
        /// nothing.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Builds the ordinals only once per cleanup cycle. Callers must therefore supply readers
        /// whose columns sit at the same positions as in the first reader used, because later
        /// readers are never asked again.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            if (CFieldIdxDict != null)
                return;
            if (reader == null)
                throw new ArgumentNullException("reader");

            // The cleanup entry nulls only the dictionary; the next load then rebuilds both the
            // dictionary and the Idx values from its own reader.
            PocoBase.CleanupList.Add(() => CFieldIdxDict = null); 
            CFieldIdxDict = new Dictionary<string, int>();

            IdxWaehrungID = reader.GetOrdinal(CFieldWaehrungID);
            CFieldIdxDict.Add(CFieldWaehrungID, IdxWaehrungID);
            IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
            CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
            IdxKuerzel = reader.GetOrdinal(CFieldKuerzel);
            CFieldIdxDict.Add(CFieldKuerzel, IdxKuerzel);
            IdxSymbol = reader.GetOrdinal(CFieldSymbol);
            CFieldIdxDict.Add(CFieldSymbol, IdxSymbol);
            IdxKurs = reader.GetOrdinal(CFieldKurs);
            CFieldIdxDict.Add(CFieldKurs, IdxKurs);
            IdxWKN = reader.GetOrdinal(CFieldWKN);
            CFieldIdxDict.Add(CFieldWKN, IdxWKN);
            IdxISIN = reader.GetOrdinal(CFieldISIN);
            CFieldIdxDict.Add(CFieldISIN, IdxISIN);
            IdxHausWaehrung = reader.GetOrdinal(CFieldHausWaehrung);
            CFieldIdxDict.Add(CFieldHausWaehrung, IdxHausWaehrung);
            IdxEWU = reader.GetOrdinal(CFieldEWU);
            CFieldIdxDict.Add(CFieldEWU, IdxEWU);
            IdxEWUSeit = reader.GetOrdinal(CFieldEWUSeit);
            CFieldIdxDict.Add(CFieldEWUSeit, IdxEWUSeit);
            IdxPseudowaehrung = reader.GetOrdinal(CFieldPseudowaehrung);
            CFieldIdxDict.Add(CFieldPseudowaehrung, IdxPseudowaehrung);
            IdxAktualisieren = reader.GetOrdinal(CFieldAktualisieren);
            CFieldIdxDict.Add(CFieldAktualisieren, IdxAktualisieren);
            IdxUnterEinheit = reader.GetOrdinal(CFieldUnterEinheit);
            CFieldIdxDict.Add(CFieldUnterEinheit, IdxUnterEinheit);
            IdxFaktor = reader.GetOrdinal(CFieldFaktor);
            CFieldIdxDict.Add(CFieldFaktor, IdxFaktor);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Ensures the ordinals exist before any SetValue call uses the Idx properties.
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);
            PocoDataReader dataReader = new PocoDataReader(reader);
            // Values are written by ref into the backing fields, so loading bypasses BeginEdit,
            // OnPropertyChanged, length checks and EWUSeit clamping. The field keeps whatever
            // PocoDataReader writes for each column.
            dataReader.SetValue(ref this._waehrungID, IdxWaehrungID);
            dataReader.SetValue(ref this._bezeichnung, IdxBezeichnung);
            dataReader.SetValue(ref this._kuerzel, IdxKuerzel);
            dataReader.SetValue(ref this._symbol, IdxSymbol);
            dataReader.SetValue(ref this._kurs, IdxKurs);
            dataReader.SetValue(ref this._wKN, IdxWKN);
            dataReader.SetValue(ref this._iSIN, IdxISIN);
            dataReader.SetValue(ref this._hausWaehrung, IdxHausWaehrung);
            dataReader.SetValue(ref this._eWU, IdxEWU);
            dataReader.SetValue(ref this._eWUSeit, IdxEWUSeit);
            dataReader.SetValue(ref this._pseudowaehrung, IdxPseudowaehrung);
            dataReader.SetValue(ref this._aktualisieren, IdxAktualisieren);
            dataReader.SetValue(ref this._unterEinheit, IdxUnterEinheit);
            dataReader.SetValue(ref this._faktor, IdxFaktor);
            dataReader.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #region KontoSet
        /// <summary>
        /// Drops the cached set; the next KontoSet access queries again.
        /// </summary>
        public void ResetKontoSet()
        {
            this._kontoSet = null;
        }

        /// <summary>
        /// true means that KontoSet has been loaded already
        /// </summary>
        public bool KontoSetNotNull
        {
            get { return this._kontoSet != null; }
        }

        /// <summary>
        /// Lazily builds the Konto collection. Without a UnitOfWork it caches an empty collection,
        /// and it does not query again until ResetKontoSet or RestorePocoState clears the cache.
        /// </summary>
        public virtual FixupCollection<Konto> KontoSet
        {
            get
            {
                if (this._kontoSet == null)
                {
                    var fixupKontoSet = new FixupCollection<Konto>();
                    if (this.UnitOfWork != null)
                    {
                        IEntityRepository<Konto> linkedSet = this.GetRepository<Konto>();
                        // A persisted or numbered currency looks its Konto entries up by foreign
                        // key. HasId is true here only when no GetNextId call is needed, so GetId
                        // adds no side effect.
                        if (this.HasId())
                        {
                            var waehrungID = this.GetId();
                            var list = linkedSet.Where(item => item.WaehrungID == waehrungID).ToList();
                            fixupKontoSet.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // A new currency without an id can only be matched by reference: Konto
                            // entries still holding WaehrungID 0 whose navigation already points
                            // to this instance.
                            var list = linkedSet.Where(item => item.WaehrungID == 0 && item.Waehrung == this).ToList();
                            fixupKontoSet.Load(list, true, true, list.Count);
                        }
                    }
                    // The handler is attached after Load, so whatever events loading raises do not
                    // reach FixupKontoSet; only later additions and removals relink Konto entries.
                    fixupKontoSet.CollectionChanged += FixupKontoSet;
                    this._kontoSet = fixupKontoSet;
                }
                return this._kontoSet;
            }
        }

        /// <summary>
        /// Installs an already gathered detail list as KontoSet without querying, and attaches the
        /// handler after loading, as the getter does.
        /// </summary>
        private void PreloadKontoSet(List<Konto> liste)
        {
            var fixupKontoSet = new FixupCollection<Konto>();
            fixupKontoSet.Load(liste, false, true, liste.Count);
            fixupKontoSet.CollectionChanged += FixupKontoSet;
            this._kontoSet = fixupKontoSet;
        }

        /// <summary>
        /// Configures the generic preloader for the Waehrung-to-Konto relation: Konto entries are
        /// grouped by WaehrungID, each Konto gets its Waehrung through PreloadWaehrung, and each
        /// Waehrung receives its list through the instance PreloadKontoSet. The return value is
        /// whatever PreloadNavigationProperties returns.
        /// </summary>
        public static int PreloadKontoSet(IUnitOfWork unitOfWork)
        {
            return new PreloadDataAndNavProps<Waehrung, Konto, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Waehrung",
                NameDetail = "Konto",
                NameOfSet = "KontoSet",
                DetailMasterKey = detail => detail.WaehrungID,
                EqualFunc = (master, detail) => master.GetId() == detail.WaehrungID,
                GreaterFunc = (master, detail) => master.GetId() > detail.WaehrungID,
                DetailMasterKeyNotNull = detail => detail.WaehrungID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadWaehrung = master; },
                SetNavPropSetFunc = (master, details) => { master.PreloadKontoSet(details); }
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// KontoSet is the only navigation set, so preloading it covers all of them.
        /// </summary>
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadKontoSet(unitOfWork);
        }

        /// <summary>
        /// Sorgt für die Setzung der Gegenelemente von <see cref="KontoSet"/>
        /// </summary>
        private void FixupKontoSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Keeps both sides consistent: adding a Konto to the set points its Waehrung at this
            // currency.
            if (e.NewItems != null)
                foreach (Konto entity in e.NewItems)
                    entity.Waehrung = this;

            // A removed Konto is unlinked only if it still points here, so one already moved to
            // another currency keeps its new link.
            if (e.OldItems != null)
                foreach (Konto entity in e.OldItems)
                    if (entity.Waehrung == this)
                        entity.Waehrung = null;
        }
        #endregion

        public override void AddToRepository()
        {
            // Without a UnitOfWork nothing happens; a null repository is skipped as well.
            if (this.UnitOfWork != null)
            {
                var repo = this.GetRepository<Waehrung>();
                repo?.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();

            // Only an already loaded set is emptied, so deleting does not trigger a lazy query.
            // Iterating over a ToList copy lets Remove change the collection during the loop, and
            // each removal runs FixupKontoSet, which clears that Konto's Waehrung.
            if (this.KontoSetNotNull)
                foreach (var linked in this.KontoSet.ToList())
                    this.KontoSet.Remove(linked);
        }

        /// <summary>
        /// Returns only child links, since this entity has no parent navigation; asking for other
        /// types gives an empty list.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var list = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Children || type == LinkedEntityType.All)
            {
                // With skipNullSets false, an unloaded set is loaded here through the KontoSet
                // getter, which may query the repository.
                if ((!skipNullSets) || (this._kontoSet != null))
                    foreach (Konto linked in this.KontoSet)
                        list.Add(new LinkedEntity { Entity = linked, IsSet = true, Name = "KontoSet" });
            }
            return list;
        }
        #endregion

    }
}
