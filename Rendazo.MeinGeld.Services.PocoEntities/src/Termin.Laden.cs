/*
 * Holds the hand-written side of the Termin entity: change-tracked properties, copying, row
 * versioning, clearing cached relations, and filling every scalar field from a database row. Each
 * property setter first checks whether the value really changes, then calls BeginEdit before
 * overwriting the field and OnPropertyChanged after it. Loading needs the static column ordinals
 * to be set first: InternalLoadDataFromReader calls InitFieldIdxDict when the static dictionary is
 * still null. Those ordinals and the dictionary are static, so all Termin instances share them
 * until a registered cleanup clears the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    [DebuggerDisplay("Termin-ID {TerminID} Betrag {Betrag} Status {TerminStatus} Hash {GetHashCode()}")]
    public partial class Termin : TerminBase, ISplitablePoco, IPocoWithDocument, IMergeable, IMarkablePoco, ITerminPlain
    {
        /// <summary>
        /// Nullable booking count. Setting the same value, including null over null, returns
        /// without starting an edit or raising a notification.
        /// </summary>
        public virtual int? AnzahlBuchungen
        {
            get { return _anzahlBuchungen; }
            set
            {
                // Nullable equality is used here: 3 == 3 and null == null count as equal, while
                // null versus 0 counts as a change.
                if (_anzahlBuchungen == value) return;
                // BeginEdit runs while the field still holds the old value, so anything it records
                // from the field sees the value from before this assignment.
                this.BeginEdit<Termin>(CFieldAnzahlBuchungen);
                _anzahlBuchungen = value;
                // The first argument is null and the column-name constant names the property. The
                // same pattern is used by every setter in this class.
                this.OnPropertyChanged(null, CFieldAnzahlBuchungen);
            }
        }

        /// <summary>
        /// Nullable date that the setter clamps into the range from PocoBase.MinPocoDate to
        /// PocoBase.MaxPocoDate. A null value is stored as null.
        /// </summary>
        public virtual DateTime? Einreichungsdatum
        {
            get { return _einreichungsdatum; }
            set
            {
                // If the stored value is DateTime.MinValue, the test becomes "stored != null",
                // which is then always true. Any assignment then counts as a change, even
                // assigning MinValue again. In every other case this is a plain nullable
                // inequality test.
                if (_einreichungsdatum == DateTime.MinValue ? _einreichungsdatum != null : _einreichungsdatum != value)
                {
                    this.BeginEdit<Termin>(CFieldEinreichungsdatum);
                    // Clamping happens after the change test. Example: stored = MinPocoDate and
                    // the new value is one day earlier. The values differ, so BeginEdit and
                    // OnPropertyChanged run, but the value is clamped back to MinPocoDate and the
                    // stored date stays the same.
                    if (value != null && value < Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase.MinPocoDate) value = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase.MinPocoDate;
                    else if (value != null && value > Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase.MaxPocoDate) value = Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase.MaxPocoDate;
                    _einreichungsdatum = value;
                    this.OnPropertyChanged(null, CFieldEinreichungsdatum);
                }
            }
        }

        /// <summary>
        /// Foreign key for the Kennzeichnung relation. It is kept consistent with the Kennzeichnung
        /// reference that may already be loaded.
        /// </summary>
        public virtual int? KennzeichnungID
        {
            get { return _kennzeichnungID; }
            set
            {
                try
                {
                    // The flag is raised before the equality test, so it is set for the duration
                    // of every assignment, even one that changes nothing.
                    _settingFK = true;
                    if (_kennzeichnungID != value)
                    {
                        this.BeginEdit<Termin>(CFieldKennzeichnungID);
                        // A loaded reference whose own KennzeichnungID differs from the new key is
                        // dropped, so the key and the reference cannot disagree. This assignment
                        // runs through the Kennzeichnung property while _settingFK is still true.
                        if (Kennzeichnung != null && Kennzeichnung.KennzeichnungID != value) Kennzeichnung = null;
                        _kennzeichnungID = value;
                        this.OnPropertyChanged(null, CFieldKennzeichnungID);
                    }
                }
                finally
                {
                    // Resetting in finally keeps the flag from staying true if BeginEdit, the
                    // Kennzeichnung assignment or OnPropertyChanged throws.
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Plain boolean with the usual pattern: no edit and no notification when the value is
        /// unchanged.
        /// </summary>
        public virtual bool Fixkosten
        {
            get { return _fixkosten; }
            set
            {
                if (_fixkosten != value)
                {
                    this.BeginEdit<Termin>(CFieldFixkosten);
                    _fixkosten = value;
                    this.OnPropertyChanged(null, CFieldFixkosten);
                }
            }
        }

        /// <summary>
        /// Integer stored as is. The setter does no range check and only skips equal values.
        /// </summary>
        public virtual int Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    this.BeginEdit<Termin>(CFieldLocation);
                    _location = value;
                    this.OnPropertyChanged(null, CFieldLocation);
                }
            }
        }

        /// <summary>
        /// Integer stored as is. It uses the same skip-if-equal and edit-then-notify sequence as
        /// the other setters.
        /// </summary>
        public virtual int Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    this.BeginEdit<Termin>(CFieldType);
                    _type = value;
                    this.OnPropertyChanged(null, CFieldType);
                }
            }
        }

        /// <summary>
        /// Lets the base class obtain a new, empty instance of the concrete Termin type rather than
        /// of the base type.
        /// </summary>
        protected override Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase CreatePoco()
        {
            return new Termin();
        }

        /// <summary>
        /// After the base restore, every cached related object and related collection is set to
        /// null. Scalar fields are not touched here, so only the relation caches are discarded.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Only the reference fields are nulled. The matching key fields such as _kontoID or
            // _vertragID keep their values.
            _adresse = null;
			_ausgangskorbSet = null;
			_buchungSet = null;
			_dokumentZuordnungSet = null;
			_vertragZuordnungSet = null;
			_kategorie1 = null;
			_kategorie2 = null;
			_kategorie3 = null;
			_kategorie4 = null;
			_kategorie5 = null;
			_gegenKonto = null;
			_konto = null;
			_vertrag = null;
			_splittTerminSet = null;
			_hauptSplittTermin = null;
			_sammlerSet = null;
			_hauptSammler = null;
			_kennzeichnung = null;
        }

        /// <summary>
        /// The row version is kept as the SSMA_TimeStamp byte array. This converts it to a ulong
        /// with the base helper.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        /// <summary>
        /// This is the reverse of GetRowVersion: the ulong is turned back into the byte array that
        /// is stored in SSMA_TimeStamp.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// For each related object that is set, this asks it to drop its cached collection of
        /// Termine, so that collection no longer reflects a stale membership. Relations that are
        /// null are skipped. The split and collector parents reset their own child sets in the same
        /// way.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            if (this.Adresse != null) this.Adresse.ResetTerminSet();
			if (Kategorie1 != null) Kategorie1.ResetTerminMitKategorie1Set();
			if (Kategorie2 != null) Kategorie2.ResetTerminMitKategorie2Set();
			if (Kategorie3 != null) Kategorie3.ResetTerminMitKategorie3Set();
			if (Kategorie4 != null) Kategorie4.ResetTerminMitKategorie4Set();
			if (Kategorie5 != null) Kategorie5.ResetTerminMitKategorie5Set();
			if (GegenKonto != null) GegenKonto.ResetTerminZuGegenKontoIDSet();
			if (this.Konto != null) this.Konto.ResetTerminZuKontoIDSet();
			if (this.Vertrag != null) this.Vertrag.ResetTerminSet();
			if (HauptSplittTermin != null) HauptSplittTermin.ResetSplittTerminSet();
			if (HauptSammler != null) HauptSammler.ResetSammlerSet();
			if (this.Kennzeichnung != null) this.Kennzeichnung.ResetTerminSet();
        }

        /// <summary>
        /// Copies every scalar backing field into another Termin. It writes the fields directly, so
        /// the destination's setters, BeginEdit, clamping and change notifications are all
        /// bypassed. Cached related objects and collections are not copied.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            Termin p = destination as Termin;
            // A null destination also fails this type test, so it throws InvalidCastException and
            // not NullReferenceException.
            if (!(destination is Termin)) throw new InvalidCastException();
            // The key is copied as well, so the destination ends up with the same TerminID as the
            // source.
            p._terminID = _terminID;
			p._startDatum = _startDatum;
			p._endDatum = _endDatum;
			p._letzteAusfuehrung = _letzteAusfuehrung;
			p._wocheMonat = _wocheMonat;
			p._turnus = _turnus;
			p._anfangsTag = _anfangsTag;
			p._titel = _titel;
			p._status = _status;
			p._orderID = _orderID;
			p._vorlaufzeit = _vorlaufzeit;
			p._state = _state;
			p._nextTermin = _nextTermin;
			p._nochFaellige = _nochFaellige;
			p._nachfragen = _nachfragen;
			p._kontoID = _kontoID;
			p._empfAdresseID = _empfAdresseID;
			p._empfBLZ = _empfBLZ;
			p._empfKontonummer = _empfKontonummer;
			p._empfaenger = _empfaenger;
			p._empfaengerkonto = _empfaengerkonto;
			p._kategorieID1 = _kategorieID1;
			p._kategorieID2 = _kategorieID2;
			p._kategorieID3 = _kategorieID3;
			p._kategorieID4 = _kategorieID4;
			p._kategorieID5 = _kategorieID5;
			p._mWSTSatz = _mWSTSatz;
			p._notiz = _notiz;
			p._verwendungszweck = _verwendungszweck;
			p._zAst = _zAst;
			p._solZ = _solZ;
			p._gegenkontoID = _gegenkontoID;
			p._splittID = _splittID;
			p._textSchluessel = _textSchluessel;
			p._tsErgaenzung = _tsErgaenzung;
			p._liquidProzent = _liquidProzent;
			p._liquidBetrag = _liquidBetrag;
			p._liquidStart = _liquidStart;
			p._liquidEnd = _liquidEnd;
			p._liquidDatum = _liquidDatum;
			p._liquidActive = _liquidActive;
			p._betragIstVariabel = _betragIstVariabel;
			p._betrag = _betrag;
			p._vonBank = _vonBank;
			p._verweisID = _verweisID;
			// Copying the timestamp bytes gives the destination the same row version as the
			// source.
			p._sSMA_TimeStamp = _sSMA_TimeStamp;
			p._anfangsTagBank = _anfangsTagBank;
			p._creditorId = _creditorId;
			p._mandateDate = _mandateDate;
			p._mandateId = _mandateId;
			p._b2B = _b2B;
			p._dirDebType = _dirDebType;
			p._sammlerId = _sammlerId;
			p._vertragID = _vertragID;
			p._deletable = _deletable;
			p._changeable = _changeable;
			p._painMessage = _painMessage;
			p._suspendable = _suspendable;
			p._endToEndID = _endToEndID;
			p._descriptor = _descriptor;
			p._anzahlBuchungen = _anzahlBuchungen;
			p._einreichungsdatum = _einreichungsdatum;
			p._kennzeichnungID = _kennzeichnungID;
			p._fixkosten = _fixkosten;
			p._location = _location;
			p._type = _type;
        }
		/// <summary>
		/// Column ordinals in the result set, one per mapped column. They are static and therefore
		/// shared by every Termin. Each one stays 0 until InitFieldIdxDict assigns it.
		/// </summary>
		public static int IdxTerminID { get; private set; }
		public static int IdxStartDatum { get; private set; }
		public static int IdxEndDatum { get; private set; }
		public static int IdxLetzteAusfuehrung { get; private set; }
		public static int IdxWocheMonat { get; private set; }
		public static int IdxTurnus { get; private set; }
		public static int IdxAnfangsTag { get; private set; }
		public static int IdxTitel { get; private set; }
		public static int IdxStatus { get; private set; }
		public static int IdxOrderID { get; private set; }
		public static int IdxVorlaufzeit { get; private set; }
		public static int IdxState { get; private set; }
		public static int IdxNextTermin { get; private set; }
		public static int IdxNochFaellige { get; private set; }
		public static int IdxNachfragen { get; private set; }
		public static int IdxKontoID { get; private set; }
		public static int IdxEmpfAdresseID { get; private set; }
		public static int IdxEmpfBLZ { get; private set; }
		public static int IdxEmpfKontonummer { get; private set; }
		public static int IdxEmpfaenger { get; private set; }
		public static int IdxEmpfaengerkonto { get; private set; }
		public static int IdxKategorieID1 { get; private set; }
		public static int IdxKategorieID2 { get; private set; }
		public static int IdxKategorieID3 { get; private set; }
		public static int IdxKategorieID4 { get; private set; }
		public static int IdxKategorieID5 { get; private set; }
		public static int IdxMWSTSatz { get; private set; }
		public static int IdxNotiz { get; private set; }
		public static int IdxVerwendungszweck { get; private set; }
		public static int IdxZAst { get; private set; }
		public static int IdxSolZ { get; private set; }
		public static int IdxGegenkontoID { get; private set; }
		public static int IdxSplittID { get; private set; }
		public static int IdxTextSchluessel { get; private set; }
		public static int IdxTsErgaenzung { get; private set; }
		public static int IdxLiquidProzent { get; private set; }
		public static int IdxLiquidBetrag { get; private set; }
		public static int IdxLiquidStart { get; private set; }
		public static int IdxLiquidEnd { get; private set; }
		public static int IdxLiquidDatum { get; private set; }
		public static int IdxLiquidActive { get; private set; }
		public static int IdxBetragIstVariabel { get; private set; }
		public static int IdxBetrag { get; private set; }
		public static int IdxVonBank { get; private set; }
		public static int IdxVerweisID { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		public static int IdxAnfangsTagBank { get; private set; }
		public static int IdxCreditorId { get; private set; }
		public static int IdxMandateDate { get; private set; }
		public static int IdxMandateId { get; private set; }
		public static int IdxB2B { get; private set; }
		public static int IdxDirDebType { get; private set; }
		public static int IdxSammlerId { get; private set; }
		public static int IdxVertragID { get; private set; }
		public static int IdxDeletable { get; private set; }
		public static int IdxChangeable { get; private set; }
		public static int IdxPainMessage { get; private set; }
		public static int IdxSuspendable { get; private set; }
		public static int IdxEndToEndID { get; private set; }
		public static int IdxDescriptor { get; private set; }
		public static int IdxAnzahlBuchungen { get; private set; }
		public static int IdxEinreichungsdatum { get; private set; }
		public static int IdxKennzeichnungID { get; private set; }
		public static int IdxFixkosten { get; private set; }
		public static int IdxLocation { get; private set; }
		public static int IdxType { get; private set; }

        /// <summary>
        /// Maps each column-name constant to its ordinal. A null value means the ordinals have not
        /// been read yet, or a registered cleanup has cleared them.
        /// </summary>
        static public Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Gives the base class the shared static map, not a per-instance one.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <summary>
        /// Reads each column's position from the first reader it sees and caches that position for
        /// all later loads. Every later reader must therefore return the columns at the same
        /// positions.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the map exists, the method returns at once. A later call with a different
            // reader, or with a null reader, does not read the layout again.
            if (CFieldIdxDict != null) return;
            // The null check runs only on the first initialisation, because the early return above
            // comes before it.
            if (reader == null) throw new ArgumentNullException("reader");
            // Registers a callback that sets the map back to null, which makes the next load read
            // the ordinals again. The Idx properties are not reset by it; they are simply
            // overwritten on the next initialisation.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
            // The map is assigned before it is filled. If GetOrdinal throws for a column name the
            // reader does not contain, the map stays non-null but partly filled, and later calls
            // stop at the early return above.
            CFieldIdxDict = new Dictionary<string, int>();
            // Each pair of lines stores the position in the typed property used by the loader and
            // in the map returned by GetFieldIdxDict. Dictionary.Add throws if two constants share
            // the same column name.
            IdxTerminID = reader.GetOrdinal(CFieldTerminID); 
            CFieldIdxDict.Add(CFieldTerminID, IdxTerminID);
            IdxStartDatum = reader.GetOrdinal(CFieldStartDatum); 
            CFieldIdxDict.Add(CFieldStartDatum, IdxStartDatum);
            IdxEndDatum = reader.GetOrdinal(CFieldEndDatum); 
            CFieldIdxDict.Add(CFieldEndDatum, IdxEndDatum);
            IdxLetzteAusfuehrung = reader.GetOrdinal(CFieldLetzteAusfuehrung); 
            CFieldIdxDict.Add(CFieldLetzteAusfuehrung, IdxLetzteAusfuehrung);
            IdxWocheMonat = reader.GetOrdinal(CFieldWocheMonat); 
            CFieldIdxDict.Add(CFieldWocheMonat, IdxWocheMonat);
            IdxTurnus = reader.GetOrdinal(CFieldTurnus); 
            CFieldIdxDict.Add(CFieldTurnus, IdxTurnus);
            IdxAnfangsTag = reader.GetOrdinal(CFieldAnfangsTag); 
            CFieldIdxDict.Add(CFieldAnfangsTag, IdxAnfangsTag);
            IdxTitel = reader.GetOrdinal(CFieldTitel); 
            CFieldIdxDict.Add(CFieldTitel, IdxTitel);
            IdxStatus = reader.GetOrdinal(CFieldStatus); 
            CFieldIdxDict.Add(CFieldStatus, IdxStatus);
            IdxOrderID = reader.GetOrdinal(CFieldOrderID); 
            CFieldIdxDict.Add(CFieldOrderID, IdxOrderID);
            IdxVorlaufzeit = reader.GetOrdinal(CFieldVorlaufzeit); 
            CFieldIdxDict.Add(CFieldVorlaufzeit, IdxVorlaufzeit);
            IdxState = reader.GetOrdinal(CFieldState); 
            CFieldIdxDict.Add(CFieldState, IdxState);
            IdxNextTermin = reader.GetOrdinal(CFieldNextTermin); 
            CFieldIdxDict.Add(CFieldNextTermin, IdxNextTermin);
            IdxNochFaellige = reader.GetOrdinal(CFieldNochFaellige); 
            CFieldIdxDict.Add(CFieldNochFaellige, IdxNochFaellige);
            IdxNachfragen = reader.GetOrdinal(CFieldNachfragen); 
            CFieldIdxDict.Add(CFieldNachfragen, IdxNachfragen);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID); 
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxEmpfAdresseID = reader.GetOrdinal(CFieldEmpfAdresseID); 
            CFieldIdxDict.Add(CFieldEmpfAdresseID, IdxEmpfAdresseID);
            IdxEmpfBLZ = reader.GetOrdinal(CFieldEmpfBLZ); 
            CFieldIdxDict.Add(CFieldEmpfBLZ, IdxEmpfBLZ);
            IdxEmpfKontonummer = reader.GetOrdinal(CFieldEmpfKontonummer); 
            CFieldIdxDict.Add(CFieldEmpfKontonummer, IdxEmpfKontonummer);
            IdxEmpfaenger = reader.GetOrdinal(CFieldEmpfaenger); 
            CFieldIdxDict.Add(CFieldEmpfaenger, IdxEmpfaenger);
            IdxEmpfaengerkonto = reader.GetOrdinal(CFieldEmpfaengerkonto); 
            CFieldIdxDict.Add(CFieldEmpfaengerkonto, IdxEmpfaengerkonto);
            IdxKategorieID1 = reader.GetOrdinal(CFieldKategorieID1); 
            CFieldIdxDict.Add(CFieldKategorieID1, IdxKategorieID1);
            IdxKategorieID2 = reader.GetOrdinal(CFieldKategorieID2); 
            CFieldIdxDict.Add(CFieldKategorieID2, IdxKategorieID2);
            IdxKategorieID3 = reader.GetOrdinal(CFieldKategorieID3); 
            CFieldIdxDict.Add(CFieldKategorieID3, IdxKategorieID3);
            IdxKategorieID4 = reader.GetOrdinal(CFieldKategorieID4); 
            CFieldIdxDict.Add(CFieldKategorieID4, IdxKategorieID4);
            IdxKategorieID5 = reader.GetOrdinal(CFieldKategorieID5); 
            CFieldIdxDict.Add(CFieldKategorieID5, IdxKategorieID5);
            IdxMWSTSatz = reader.GetOrdinal(CFieldMWSTSatz); 
            CFieldIdxDict.Add(CFieldMWSTSatz, IdxMWSTSatz);
            IdxNotiz = reader.GetOrdinal(CFieldNotiz); 
            CFieldIdxDict.Add(CFieldNotiz, IdxNotiz);
            IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck); 
            CFieldIdxDict.Add(CFieldVerwendungszweck, IdxVerwendungszweck);
            IdxZAst = reader.GetOrdinal(CFieldZAst); 
            CFieldIdxDict.Add(CFieldZAst, IdxZAst);
            IdxSolZ = reader.GetOrdinal(CFieldSolZ); 
            CFieldIdxDict.Add(CFieldSolZ, IdxSolZ);
            IdxGegenkontoID = reader.GetOrdinal(CFieldGegenkontoID); 
            CFieldIdxDict.Add(CFieldGegenkontoID, IdxGegenkontoID);
            IdxSplittID = reader.GetOrdinal(CFieldSplittID); 
            CFieldIdxDict.Add(CFieldSplittID, IdxSplittID);
            IdxTextSchluessel = reader.GetOrdinal(CFieldTextSchluessel); 
            CFieldIdxDict.Add(CFieldTextSchluessel, IdxTextSchluessel);
            IdxTsErgaenzung = reader.GetOrdinal(CFieldTsErgaenzung); 
            CFieldIdxDict.Add(CFieldTsErgaenzung, IdxTsErgaenzung);
            IdxLiquidProzent = reader.GetOrdinal(CFieldLiquidProzent); 
            CFieldIdxDict.Add(CFieldLiquidProzent, IdxLiquidProzent);
            IdxLiquidBetrag = reader.GetOrdinal(CFieldLiquidBetrag); 
            CFieldIdxDict.Add(CFieldLiquidBetrag, IdxLiquidBetrag);
            IdxLiquidStart = reader.GetOrdinal(CFieldLiquidStart); 
            CFieldIdxDict.Add(CFieldLiquidStart, IdxLiquidStart);
            IdxLiquidEnd = reader.GetOrdinal(CFieldLiquidEnd); 
            CFieldIdxDict.Add(CFieldLiquidEnd, IdxLiquidEnd);
            IdxLiquidDatum = reader.GetOrdinal(CFieldLiquidDatum); 
            CFieldIdxDict.Add(CFieldLiquidDatum, IdxLiquidDatum);
            IdxLiquidActive = reader.GetOrdinal(CFieldLiquidActive); 
            CFieldIdxDict.Add(CFieldLiquidActive, IdxLiquidActive);
            IdxBetragIstVariabel = reader.GetOrdinal(CFieldBetragIstVariabel); 
            CFieldIdxDict.Add(CFieldBetragIstVariabel, IdxBetragIstVariabel);
            IdxBetrag = reader.GetOrdinal(CFieldBetrag); 
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
            IdxVonBank = reader.GetOrdinal(CFieldVonBank); 
            CFieldIdxDict.Add(CFieldVonBank, IdxVonBank);
            IdxVerweisID = reader.GetOrdinal(CFieldVerweisID); 
            CFieldIdxDict.Add(CFieldVerweisID, IdxVerweisID);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp); 
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
            IdxAnfangsTagBank = reader.GetOrdinal(CFieldAnfangsTagBank); 
            CFieldIdxDict.Add(CFieldAnfangsTagBank, IdxAnfangsTagBank);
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
            IdxSammlerId = reader.GetOrdinal(CFieldSammlerId); 
            CFieldIdxDict.Add(CFieldSammlerId, IdxSammlerId);
            IdxVertragID = reader.GetOrdinal(CFieldVertragID); 
            CFieldIdxDict.Add(CFieldVertragID, IdxVertragID);
            IdxDeletable = reader.GetOrdinal(CFieldDeletable); 
            CFieldIdxDict.Add(CFieldDeletable, IdxDeletable);
            IdxChangeable = reader.GetOrdinal(CFieldChangeable); 
            CFieldIdxDict.Add(CFieldChangeable, IdxChangeable);
            IdxPainMessage = reader.GetOrdinal(CFieldPainMessage); 
            CFieldIdxDict.Add(CFieldPainMessage, IdxPainMessage);
            IdxSuspendable = reader.GetOrdinal(CFieldSuspendable); 
            CFieldIdxDict.Add(CFieldSuspendable, IdxSuspendable);
            IdxEndToEndID = reader.GetOrdinal(CFieldEndToEndID); 
            CFieldIdxDict.Add(CFieldEndToEndID, IdxEndToEndID);
            IdxDescriptor = reader.GetOrdinal(CFieldDescriptor); 
            CFieldIdxDict.Add(CFieldDescriptor, IdxDescriptor);
            IdxAnzahlBuchungen = reader.GetOrdinal(CFieldAnzahlBuchungen); 
            CFieldIdxDict.Add(CFieldAnzahlBuchungen, IdxAnzahlBuchungen);
            IdxEinreichungsdatum = reader.GetOrdinal(CFieldEinreichungsdatum); 
            CFieldIdxDict.Add(CFieldEinreichungsdatum, IdxEinreichungsdatum);
            IdxKennzeichnungID = reader.GetOrdinal(CFieldKennzeichnungID); 
            CFieldIdxDict.Add(CFieldKennzeichnungID, IdxKennzeichnungID);
            IdxFixkosten = reader.GetOrdinal(CFieldFixkosten); 
            CFieldIdxDict.Add(CFieldFixkosten, IdxFixkosten);
            IdxLocation = reader.GetOrdinal(CFieldLocation); 
            CFieldIdxDict.Add(CFieldLocation, IdxLocation);
            IdxType = reader.GetOrdinal(CFieldType); 
            CFieldIdxDict.Add(CFieldType, IdxType);
        }
        
        /// <summary>
        /// Fills every scalar field of this instance from the reader's current row, using the
        /// cached ordinals.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The ordinals must exist before any SetValue call. Otherwise every Idx property would
            // still be 0 and all fields would read the first column.
            if (CFieldIdxDict == null) InitFieldIdxDict(reader);
            // A new wrapper is created for each row; it hands each column's value to the field
            // passed by ref.
            PocoDataReader pocoDataReader = new PocoDataReader(reader);
            // Fields are written through ref, not through the properties. Loading therefore starts
            // no edit, raises no notification, skips the date clamping of Einreichungsdatum and
            // leaves the Kennzeichnung reference as it is.
            pocoDataReader.SetValue(ref _terminID, IdxTerminID);
			pocoDataReader.SetValue(ref _startDatum, IdxStartDatum);
			pocoDataReader.SetValue(ref _endDatum, IdxEndDatum);
			pocoDataReader.SetValue(ref _letzteAusfuehrung, IdxLetzteAusfuehrung);
			pocoDataReader.SetValue(ref _wocheMonat, IdxWocheMonat);
			pocoDataReader.SetValue(ref _turnus, IdxTurnus);
			pocoDataReader.SetValue(ref _anfangsTag, IdxAnfangsTag);
			pocoDataReader.SetValue(ref _titel, IdxTitel);
			pocoDataReader.SetValue(ref _status, IdxStatus);
			pocoDataReader.SetValue(ref _orderID, IdxOrderID);
			pocoDataReader.SetValue(ref _vorlaufzeit, IdxVorlaufzeit);
			pocoDataReader.SetValue(ref _state, IdxState);
			pocoDataReader.SetValue(ref _nextTermin, IdxNextTermin);
			pocoDataReader.SetValue(ref _nochFaellige, IdxNochFaellige);
			pocoDataReader.SetValue(ref _nachfragen, IdxNachfragen);
			pocoDataReader.SetValue(ref _kontoID, IdxKontoID);
			pocoDataReader.SetValue(ref _empfAdresseID, IdxEmpfAdresseID);
			pocoDataReader.SetValue(ref _empfBLZ, IdxEmpfBLZ);
			pocoDataReader.SetValue(ref _empfKontonummer, IdxEmpfKontonummer);
			pocoDataReader.SetValue(ref _empfaenger, IdxEmpfaenger);
			pocoDataReader.SetValue(ref _empfaengerkonto, IdxEmpfaengerkonto);
			pocoDataReader.SetValue(ref _kategorieID1, IdxKategorieID1);
			pocoDataReader.SetValue(ref _kategorieID2, IdxKategorieID2);
			pocoDataReader.SetValue(ref _kategorieID3, IdxKategorieID3);
			pocoDataReader.SetValue(ref _kategorieID4, IdxKategorieID4);
			pocoDataReader.SetValue(ref _kategorieID5, IdxKategorieID5);
			pocoDataReader.SetValue(ref _mWSTSatz, IdxMWSTSatz);
			pocoDataReader.SetValue(ref _notiz, IdxNotiz);
			pocoDataReader.SetValue(ref _verwendungszweck, IdxVerwendungszweck);
			pocoDataReader.SetValue(ref _zAst, IdxZAst);
			pocoDataReader.SetValue(ref _solZ, IdxSolZ);
			pocoDataReader.SetValue(ref _gegenkontoID, IdxGegenkontoID);
			pocoDataReader.SetValue(ref _splittID, IdxSplittID);
			pocoDataReader.SetValue(ref _textSchluessel, IdxTextSchluessel);
			pocoDataReader.SetValue(ref _tsErgaenzung, IdxTsErgaenzung);
			pocoDataReader.SetValue(ref _liquidProzent, IdxLiquidProzent);
			pocoDataReader.SetValue(ref _liquidBetrag, IdxLiquidBetrag);
			pocoDataReader.SetValue(ref _liquidStart, IdxLiquidStart);
			pocoDataReader.SetValue(ref _liquidEnd, IdxLiquidEnd);
			pocoDataReader.SetValue(ref _liquidDatum, IdxLiquidDatum);
			pocoDataReader.SetValue(ref _liquidActive, IdxLiquidActive);
			pocoDataReader.SetValue(ref _betragIstVariabel, IdxBetragIstVariabel);
			pocoDataReader.SetValue(ref _betrag, IdxBetrag);
			pocoDataReader.SetValue(ref _vonBank, IdxVonBank);
			pocoDataReader.SetValue(ref _verweisID, IdxVerweisID);
			// Loading the timestamp bytes keeps GetRowVersion in step with the row that was just
			// read.
			pocoDataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
			pocoDataReader.SetValue(ref _anfangsTagBank, IdxAnfangsTagBank);
			pocoDataReader.SetValue(ref _creditorId, IdxCreditorId);
			pocoDataReader.SetValue(ref _mandateDate, IdxMandateDate);
			pocoDataReader.SetValue(ref _mandateId, IdxMandateId);
			pocoDataReader.SetValue(ref _b2B, IdxB2B);
			pocoDataReader.SetValue(ref _dirDebType, IdxDirDebType);
			pocoDataReader.SetValue(ref _sammlerId, IdxSammlerId);
			pocoDataReader.SetValue(ref _vertragID, IdxVertragID);
			pocoDataReader.SetValue(ref _deletable, IdxDeletable);
			pocoDataReader.SetValue(ref _changeable, IdxChangeable);
			pocoDataReader.SetValue(ref _painMessage, IdxPainMessage);
			pocoDataReader.SetValue(ref _suspendable, IdxSuspendable);
			pocoDataReader.SetValue(ref _endToEndID, IdxEndToEndID);
			pocoDataReader.SetValue(ref _descriptor, IdxDescriptor);
			// The last six columns are read like the rest and are stored without the checks their
			// property setters perform.
			pocoDataReader.SetValue(ref _anzahlBuchungen, IdxAnzahlBuchungen);
			pocoDataReader.SetValue(ref _einreichungsdatum, IdxEinreichungsdatum);
			pocoDataReader.SetValue(ref _kennzeichnungID, IdxKennzeichnungID);
			pocoDataReader.SetValue(ref _fixkosten, IdxFixkosten);
			pocoDataReader.SetValue(ref _location, IdxLocation);
			pocoDataReader.SetValue(ref _type, IdxType);
        }

        /// <summary>
        /// Drops the cached outbox collection by setting it to null. This is the same kind of reset
        /// that ResetDependendSets asks related objects to perform.
        /// </summary>
        public void ResetAusgangskorbSet()
        {
			_ausgangskorbSet = null;
        }

        /// <summary>
        /// Drops the cached booking collection by setting it to null. Nothing else on the instance
        /// is changed.
        /// </summary>
        public void ResetBuchungSet()
        {
			_buchungSet = null;
        }

    }
}
