/*
 * Adds to the partial Termin entity its change notifications, the resolution of placeholders in
 * Verwendungszweck, the value growth and run-date arithmetic for recurring orders, a lazily built
 * TerminPrognose, and its persisted properties. Property setters record the edit with BeginEdit,
 * store the value and raise OnPropertyChanged. DoOnPropertyChanged then raises the dependent names
 * and, for text, amount or date changes, recomputes the cached Verwendungszweck parameter strings.
 * The prognose is created only on first use, when UseTerminInPrognose accepts the entity.
 * DoAfterSave either forwards the save state to that prognose or drops it so it is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Adresse;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.PlatzhalterHelper;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces.Debug;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Termin : TerminBase, ISplitablePoco, IPocoWithDocument, IMergeable, IMarkablePoco, ITerminPlain
    {
        /// <summary>
        /// Maps each stored field to the derived properties whose value depends on it. Each nested
        /// call runs this switch again with the derived name, which matches no case, so the chain
        /// stops after one level.
        /// </summary>
        protected override void DoOnPropertyChanged(string propertyName)
        {
            base.DoOnPropertyChanged(propertyName);
            switch (propertyName)
            {
                case "Vertrag":
                    DoOnPropertyChanged("VertragBezeichnung");
                    break;
                case CFieldType:
                    DoOnPropertyChanged("TypeEnum");
                    break;
                case "Kategorie1":
                    DoOnPropertyChanged("Kategorie1Name");
                    break;
                case "Kategorie2":
                    DoOnPropertyChanged("Kategorie2Name");
                    break;
                case "Kategorie3":
                    DoOnPropertyChanged("Kategorie3Name");
                    break;
                case "Kategorie4":
                    DoOnPropertyChanged("Kategorie4Name");
                    break;
                case "Kategorie5":
                    DoOnPropertyChanged("Kategorie5Name");
                    break;
                case CFieldLocation:
                    DoOnPropertyChanged("LocationEnum");
                    break;
                case CFieldStatus:
                    DoOnPropertyChanged("TerminStatus");
                    DoOnPropertyChanged(nameof(HasDeleted));
                    DoOnPropertyChanged(nameof(HasModified));
                    break;
                case CFieldEmpfAdresseID:
                    DoOnPropertyChanged("AdresseID");
                    break;
                case "GegenKonto":
                    DoOnPropertyChanged(nameof(IsUmbuchung));
                    DoOnPropertyChanged("GegenKontoName");
                    break;
                case CFieldKennzeichnungID:
                    DoOnPropertyChanged(nameof(KennzeichnungText));
                    break;
                case CFieldEndDatum:
                    DoOnPropertyChanged(nameof(EndDatumClean));
                    break;

            }

            // These three inputs feed the placeholder values (text, amount and date), so any one
            // of them forces a recompute of the cached parameter strings.
            if (propertyName == CFieldVerwendungszweck ||
                propertyName == CFieldBetrag ||
                propertyName == CFieldNextTermin)
            {
                _verwendungszweckDirty = true;
                UpdateVerwendungszweckParameter();
            }

            // Calls base directly so the derived MwstAmount name does not pass through this
            // method's switch and checks.
            if (propertyName == CFieldBetrag || propertyName == CFieldMWSTSatz)
                base.DoOnPropertyChanged("MwstAmount");
        }

	    protected override void DoAfterLoadFromDb()
	    {
		    base.DoAfterLoadFromDb();
			// Freshly loaded values bypass the setters' notifications, so the cache is marked
			// stale and rebuilt here.
			_verwendungszweckDirty = true;
            UpdateVerwendungszweckParameter();
		}

	    /// <summary>
	    /// Rebuilds the Verwendungszweck parameter strings, but only after a relevant change and
	    /// only when text, NextTermin or Betrag differ from the values used last time.
	    /// </summary>
	    public void UpdateVerwendungszweckParameter()
        {
            if (!_verwendungszweckDirty)
                return;

            // The flag is cleared before the work, so a second call without a new change returns
            // at once.
            _verwendungszweckDirty = false;

            // With no text, all three parameter fields are reset to empty or false.
            if (string.IsNullOrEmpty(Verwendungszweck))
            {
                _lastVerwendungszweck = Verwendungszweck;
                VerwendungszweckParameterWerte = string.Empty;
                VerwendungszweckParameterNamen = string.Empty;
                VerwendungszweckHasParameter = false;
            }

            if (_lastVerwendungszweck == Verwendungszweck
                && _lastTermin == NextTermin
                && _lastBetrag == Betrag)
                return;

            _lastVerwendungszweck = Verwendungszweck;
            _lastTermin = NextTermin;
            _lastBetrag = Betrag;

            // KuerzelZuName returns the placeholder names for the text; if the result equals the
            // input, the text is taken to contain no placeholders.
            VerwendungszweckParameterNamen =
                PlatzhalterConverter.KuerzelZuName(_lastVerwendungszweck);
            VerwendungszweckHasParameter = VerwendungszweckParameterNamen
                != _lastVerwendungszweck;

            // Without placeholders the values string is the plain text. With placeholders they are
            // filled in for NextTermin, or for today when no next date is set.
            VerwendungszweckParameterWerte =
                VerwendungszweckHasParameter
                    ? GetVerwendungszweckParameterWerte(_lastTermin ?? DateTime.Today)
                    : _lastVerwendungszweck;
        }

        public string GetVerwendungszweckParameterWerte(DateTime datum)
        {
            return GetVerwendungszweckParameterWerte(datum, Betrag, MWSTSatz);
        }

        public string GetVerwendungszweckParameterWerte(
            DateTime datum,
            decimal? betrag,
            decimal? mwstSatz)
        {
            // Missing amount or VAT rate are passed as 0 to the placeholder list, so placeholders
            // still resolve.
            var liste = new PlatzhalterErgebnisList(datum, betrag ?? 0, mwstSatz ?? 0);

            return PlatzhalterConverter.KuerzelZuWert(Verwendungszweck, liste);
        }

        /// <summary>
        /// Returns Betrag grown by the number of yearly steps reached by valuta. A fixed
        /// LiquidBetrag takes precedence over a percentage. Example: Betrag 1000 with two steps
        /// gives 1100 with LiquidBetrag 50, or 1000, 1050, then 1102.5 with LiquidProzent 5.
        /// </summary>
        public decimal? BerechneEvWertsteigerung(DateTime valuta)
        {
            if (!LiquidBetrag.HasValue && !LiquidProzent.HasValue)
                return Betrag;

            var anzahlWertsteigerungen = BerechneAnzahlWertsteigerungen(valuta);
            if (anzahlWertsteigerungen == 0)
                return Betrag;

            if (LiquidBetrag.HasValue)
                return (Betrag ?? 0) + anzahlWertsteigerungen * LiquidBetrag.Value;

            var wert = Betrag ?? 0;
            // The percentage compounds: each step grows the already increased value.
            for (var i = 0; i < anzahlWertsteigerungen; i++)
                wert = wert + (wert * (LiquidProzent.Value / 100));

            return wert;
        }

        /// <summary>
        /// Counts the yearly anniversaries of LiquidStart, starting day included, that are not
        /// after valuta and not after LiquidEnd. Example: valuta two and a half years after the
        /// start gives 3 (the start, plus one year, plus two years).
        /// </summary>
        private int BerechneAnzahlWertsteigerungen(DateTime valuta)
        {
            if (!LiquidStart.HasValue)
                return 0;

            var next = LiquidStart.Value;
            var count = 0;

            while (valuta >= next
                && (!LiquidEnd.HasValue || next <= LiquidEnd.Value))
            {
                count++;
                next = next.AddYears(1);
            }

            return count;
        }

        /// <summary>
        /// Runs only when NextTermin still equals StartDatum by date. It then moves the schedule
        /// forward to the first run on or after today and records the run before it as
        /// LetzteAusfuehrung.
        /// </summary>
        public void CalcNextTerminBasedOnStartDatum()
        {
            if (StartDatum == null || NextTermin == null || Turnus == null || AnfangsTag == null)
                return;

            if (StartDatum.Value.Date != NextTermin.Value.Date)
                return;

            // The first run is derived from StartDatum with a turnus of 0. The loop below then
            // steps by the real Turnus.
            var next = DateUtil.BerechneNaechsteAusfuehrung(
                StartDatum.Value,
                WocheMonat == true,
                0,
                AnfangsTag.Value,
                false);
            DateTime? lastValue = null;
            // If the first run is already today or later, the loop does not run and
            // LetzteAusfuehrung is set to null.
            while (next < DateUtil.Today)
            {
                lastValue = next;
                next = DateUtil.BerechneNaechsteAusfuehrung(
                    lastValue.Value,
                    WocheMonat == true,
                    Turnus.Value,
                    AnfangsTag.Value,
                    true);
            }

            // Setting NextTermin goes through its setter, so it raises a change and marks the
            // Verwendungszweck cache stale.
            NextTermin = next;
            LetzteAusfuehrung = lastValue;
        }

        public void RefreshKennzeichnungText()
        {
            OnPropertyChanged(nameof(KennzeichnungText), nameof(RefreshKennzeichnungText));
        }

        /// <summary>
        /// Works out the run before letzte. A weekly schedule moves back turnus weeks, while a
        /// monthly schedule moves back turnus months and picks ausfuehrungsTag in that month.
        /// </summary>
        public static DateTime BerechneVorherigeAusfuehrung(DateTime letzte, bool wocheMonat, int turnus, int ausfuehrungsTag)
        {
            if (wocheMonat)
                return letzte.AddDays(-7 * turnus).Date;

            var year = letzte.Year;
            var month = letzte.Month;
            // Moving back past January wraps into the previous year. Example: March with turnus 4
            // gives 3-4=-1, month 12+(-1%12)=11, year-1. March with turnus 3 gives December of the
            // previous year.
            if (month - turnus < 1)
            {
                month = (12 + ((month - turnus) % 12));
                // This uses month after it was reassigned on the line above, not the original
                // month.
                year = year + ((month - turnus) / 12) - 1;
            }
            else
            {
                month -= turnus;
            }

            var daysInMonth = DateTime.DaysInMonth(year, month);
            int day;
            // Values above 31 count back from the month's end: 99 gives the last day and 98 the
            // day before it. Smaller values are capped at the month length, so 31 in a 28-day
            // month gives 28.
            if (ausfuehrungsTag > 31)
                day = daysInMonth - (99 - ausfuehrungsTag);
            else
                day = ausfuehrungsTag < daysInMonth ? ausfuehrungsTag : daysInMonth;

            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Checks that a recurring order has a usable Turnus, AnfangsTag and at least one date,
        /// then fills in the missing dates. It returns false for invalid data and true otherwise.
        /// </summary>
        public bool CheckExtAuftrag()
        {
            if (Turnus == null || Turnus <= 0 || Turnus == 9999)
                return false;

            if (AnfangsTag == null || AnfangsTag <= 0)
                return false;

            if (StartDatum == null && LetzteAusfuehrung == null && NextTermin == null)
                return false;

            // An existing LetzteAusfuehrung is taken as complete and left unchanged.
            if (LetzteAusfuehrung != null)
                return true;

            // StartDatum and NextTermin fill each other, so both are set from here on.
            if (NextTermin != null)
            {
                if (StartDatum == null)
                    StartDatum = NextTermin;
            }
            else
            {
                NextTermin = StartDatum; // can't produce a null, we know ther is a startdatum
            }

            // When the next run lies after the start, at least one run has already happened, so
            // the previous run is derived backwards from NextTermin.
            if (NextTermin.Value.Date > StartDatum.Value.Date)
            {
                LetzteAusfuehrung = BerechneVorherigeAusfuehrung(
                    NextTermin.Value.Date, WocheMonat == true, Turnus.Value, AnfangsTag.Value);
            }

            // This has an effect only when StartDatum and NextTermin share the same date, which is
            // the case after one date was copied from the other.
            CalcNextTerminBasedOnStartDatum();

            return true;
        }

        /// <summary>
        /// Decides whether a Termin contributes to the forecast. Null entries, split parts, entries
        /// with LiquidActive explicitly false and entries whose SammlerSet has items are excluded.
        /// </summary>
        public static bool UseTerminInPrognose(Termin termin)
        {
            if (termin == null || termin.SplittID != null || termin.LiquidActive == false)
                return false;

            // Entries located at Heute with status Ausgeloggt or Meldung are skipped, unless their
            // type is one of the two Pageset types.
            if (termin.LocationEnum == Buchungsstandort.Heute
                && termin.TypeEnum != OrderType.PagesetToBeDisposed
                && termin.TypeEnum != OrderType.PagesetToBeSendToBank
                && (termin.TerminStatus == TerminStatus.Ausgeloggt
                    || termin.TerminStatus == TerminStatus.Meldung))
                return false;

            if (termin.SammlerSetNotNull && termin.SammlerSet.Any())
                return false;

            return true;
        }

        /// <summary>
        /// Keeps the cached forecast in step with saves. Adding or deleting a split part updates
        /// the main entry's forecast. Adding or deleting a main entry drops its own forecast so the
        /// next access rebuilds it. Any other state is forwarded to the existing forecast.
        /// </summary>
        protected override void DoAfterSave(IStateInfo stateInfo)
        {
            if (stateInfo == null)
            {
                base.DoAfterSave(null);
                return;
            }

            // A SplittID of 0 counts as no split here. UseTerminInPrognose treats only null that
            // way.
            var isSubSplitt = SplittID != null && SplittID != 0;
            var hauptSplittTermin = isSubSplitt ? HauptSplittTermin : this;
            if (stateInfo.State == EntityState.Added || stateInfo.State == EntityState.Deleted)
            {
                if (isSubSplitt)
                    hauptSplittTermin._prognose?.InformAfterSave(stateInfo);
                else
                    _prognose = null;
            }
            else
            {
                _prognose?.InformAfterSave(stateInfo);
            }

            base.DoAfterSave(stateInfo);
        }

        #region prognose

        /// <summary>
        /// True when no forecast exists yet or when the forecast does not report false for IsReady.
        /// </summary>
        public bool PrognoseIsReady => _prognose?.IsReady != false;
        public DateTime? PrognoseGeneriertBis => _prognose?.GeneriertBis;

        /// <summary>
        /// Creates the forecast on demand. If the entry is not eligible, it returns an empty list
        /// instead of null.
        /// </summary>
        public IEnumerable<IAuswertungBuchung> BuchungenFuerPrognose(DateTime endDate)
        {
            CheckTerminPrognose();
            return _prognose?.BuchungenFuerPrognose(endDate)
                ?? new List<IAuswertungBuchung>();
        }

        public void UpdateToEnd(DateTime endDate)
        {
            CheckTerminPrognose();
            _prognose?.UpdateToEnd(endDate);
        }

        /// <summary>
        /// Handlers are stored in _weakTerminPrognoseChanged rather than in a delegate field, and
        /// CallTerminPrognoseChanged raises the event through its Target.
        /// </summary>
        public event TerminPrognoseChangedDelegate TerminPrognoseChanged
        {
            add => _weakTerminPrognoseChanged.Add(value);
            remove => _weakTerminPrognoseChanged.Remove(value);
        }

        /// <summary>
        /// Passed to TerminPrognose as its change callback. Calls arriving when no forecast is held
        /// are ignored.
        /// </summary>
        private void CallTerminPrognoseChanged(Termin termin)
        {
            if (_prognose == null)
                return;

            var handling = _weakTerminPrognoseChanged.Target;
            handling?.Invoke(termin);
        }

        /// <summary>
        /// Builds the forecast at most once per cached instance. DoAfterSave may reset it to null,
        /// which lets it be built again.
        /// </summary>
        private void CheckTerminPrognose()
        {
            if (_prognose == null && UseTerminInPrognose(this))
                _prognose = new TerminPrognose(this, CallTerminPrognoseChanged);
        }

        #endregion

        public Erinnerung Erinnerung { get; set; }

        #region fields

        /// <summary>
        /// A new entity counts as having an id once the TerminID getter has drawn a positive one.
        /// </summary>
        public override bool HasId() => !IsNew || _terminID > 0;
        public override int GetId() => TerminID;

        public virtual int TerminID
        {
            get
            {
                // Reading the id of a new entity draws the next id once and stores it, so later
                // reads return the same value.
                if (_terminID <= 0 && IsNew)
                    _terminID = GetNextId(_terminID);

                return _terminID;
            }
            set
            {
                if (_terminID == value)
                    return;

                BeginEdit<Termin>(CFieldTerminID);
                _terminID = value;
                OnPropertyChanged(null, CFieldTerminID);
            }
        }

        /// <summary>
        /// Date setters store the value clamped to MinPocoDate and MaxPocoDate. An equal value is
        /// skipped unless the stored value is DateTime.MinValue, which is always written and
        /// notified again.
        /// </summary>
        public virtual DateTime? StartDatum
        {
            get => _startDatum;
            set
            {
                if (_startDatum != DateTime.MinValue
                    && _startDatum == value)
                    return;

                BeginEdit<Termin>(CFieldStartDatum);
                if (value != null)
                {
                    if (value < MinPocoDate)
                        value = MinPocoDate;
                    else if (value > MaxPocoDate)
                        value = MaxPocoDate;
                }

                _startDatum = value;
                OnPropertyChanged(null, CFieldStartDatum);
            }
        }

        /// <summary>
        /// Same equality check and clamping as StartDatum. A change here also raises EndDatumClean
        /// through DoOnPropertyChanged.
        /// </summary>
        public virtual DateTime? EndDatum
        {
            get => _endDatum;
            set
            {
                if (_endDatum != DateTime.MinValue
                    && _endDatum == value)
                    return;

                BeginEdit<Termin>(CFieldEndDatum);
                if (value != null)
                {
                    if (value < MinPocoDate)
                        value = MinPocoDate;
                    else if (value > MaxPocoDate)
                        value = MaxPocoDate;
                }

                _endDatum = value;
                OnPropertyChanged(null, CFieldEndDatum);
            }
        }

        /// <summary>
        /// Same equality check and clamping as StartDatum. CalcNextTerminBasedOnStartDatum and
        /// CheckExtAuftrag write this value.
        /// </summary>
        public virtual DateTime? LetzteAusfuehrung
        {
            get => _letzteAusfuehrung;
            set
            {
                if (_letzteAusfuehrung != DateTime.MinValue
                    && _letzteAusfuehrung == value)
                    return;

                BeginEdit<Termin>(CFieldLetzteAusfuehrung);
                if (value != null)
                {
                    if (value < MinPocoDate)
                        value = MinPocoDate;
                    else if (value > MaxPocoDate)
                        value = MaxPocoDate;
                }

                _letzteAusfuehrung = value;
                OnPropertyChanged(null, CFieldLetzteAusfuehrung);
            }
        }

        public virtual bool? WocheMonat
        {
            get => _wocheMonat;
            set
            {
                if (_wocheMonat == value)
                    return;

                BeginEdit<Termin>(CFieldWocheMonat);
                _wocheMonat = value;
                OnPropertyChanged(null, CFieldWocheMonat);
            }
        }

        public virtual int? Turnus
        {
            get => _turnus;
            set
            {
                if (_turnus == value)
                    return;

                BeginEdit<Termin>(CFieldTurnus);
                _turnus = value;
                OnPropertyChanged(null, CFieldTurnus);
            }
        }

        public virtual int? AnfangsTag
        {
            get => _anfangsTag;
            set
            {
                if (_anfangsTag == value)
                    return;

                BeginEdit<Termin>(CFieldAnfangsTag);
                _anfangsTag = value;
                OnPropertyChanged(null, CFieldAnfangsTag);
            }
        }

        public virtual string Titel
        {
            get => _titel;
            set
            {
                if (_titel == value)
                    return;

                BeginEdit<Termin>(CFieldTitel);
                // CheckStringLength receives the value by ref and may replace it before it is
                // stored.
                CheckStringLength(TitelMaxLength, ref value, CFieldTitel);
                _titel = value;
                OnPropertyChanged(null, CFieldTitel);
            }
        }

        public int TitelMaxLength => 50;

        public bool SetTitelSafe(string newContent)
        {
            return SetTitelSafe(newContent, false);
        }

        /// <summary>
        /// Cuts newContent to TitelMaxLength before assigning it. It returns true when text was
        /// cut, or throws instead when exceptOnCut is set.
        /// </summary>
        public bool SetTitelSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var shortenedContent =
                Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, TitelMaxLength, out cut);

            if (cut && exceptOnCut)
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(Titel),
                    MaxLength = TitelMaxLength
                };

            Titel = shortenedContent;
            return cut;
        }

        public virtual int? Status
        {
            get => _status;
            set
            {
                if (_status == value)
                    return;

                BeginEdit<Termin>(CFieldStatus);
                _status = value;
                OnPropertyChanged(null, CFieldStatus);
            }
        }

        public virtual string OrderID
        {
            get => _orderID;
            set
            {
                if (_orderID == value)
                    return;

                BeginEdit<Termin>(CFieldOrderID);
                CheckStringLength(OrderIDMaxLength, ref value, CFieldOrderID);
                _orderID = value;
                OnPropertyChanged(null, CFieldOrderID);
            }
        }

        public int OrderIDMaxLength => 100;

        public bool SetOrderIDSafe(string newContent)
        {
            return SetOrderIDSafe(newContent, false);
        }

        public bool SetOrderIDSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var shortenedContent =
                Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, OrderIDMaxLength, out cut);

            if (cut && exceptOnCut)
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(OrderID),
                    MaxLength = OrderIDMaxLength
                };

            OrderID = shortenedContent;
            return cut;
        }

        public virtual int? Vorlaufzeit
        {
            get => _vorlaufzeit;
            set
            {
                if (_vorlaufzeit == value)
                    return;

                BeginEdit<Termin>(CFieldVorlaufzeit);
                _vorlaufzeit = value;
                OnPropertyChanged(null, CFieldVorlaufzeit);
            }
        }

        public virtual int? State
        {
            get => _state;
            set
            {
                if (_state == value)
                    return;

                BeginEdit<Termin>(CFieldState);
                _state = value;
                OnPropertyChanged(null, CFieldState);
            }
        }

        /// <summary>
        /// Same equality check and clamping as StartDatum. A change also marks the Verwendungszweck
        /// cache stale, because placeholder values depend on this date.
        /// </summary>
        public virtual DateTime? NextTermin
        {
            get => _nextTermin;
            set
            {
                if (_nextTermin != DateTime.MinValue
                    && _nextTermin == value)
                    return;

                BeginEdit<Termin>(CFieldNextTermin);
                if (value != null)
                {
                    if (value < MinPocoDate)
                        value = MinPocoDate;
                    else if (value > MaxPocoDate)
                        value = MaxPocoDate;
                }

                _nextTermin = value;
                OnPropertyChanged(null, CFieldNextTermin);
            }
        }

        public virtual int? NochFaellige
        {
            get => _nochFaellige;
            set
            {
                if (_nochFaellige == value)
                    return;

                BeginEdit<Termin>(CFieldNochFaellige);
                _nochFaellige = value;
                OnPropertyChanged(null, CFieldNochFaellige);
            }
        }

        public virtual bool? Nachfragen
        {
            get => _nachfragen;
            set
            {
                if (_nachfragen == value)
                    return;

                BeginEdit<Termin>(CFieldNachfragen);
                _nachfragen = value;
                OnPropertyChanged(null, CFieldNachfragen);
            }
        }

        /// <summary>
        /// _settingFK stays true for the whole setter, including the clearing of Konto and the
        /// notification. The finally block resets it on every path, the early return included.
        /// </summary>
        public virtual int KontoID
        {
            get => _kontoID;
            set
            {
                try
                {
                    _settingFK = true;
                    if (_kontoID == value)
                        return;

                    BeginEdit<Termin>(CFieldKontoID);
                    // A loaded Konto that points to a different id is dropped, so the navigation
                    // property and the key do not disagree.
                    if (Konto != null && Konto.KontoID != value)
                        Konto = null;

                    _kontoID = value;
                    OnPropertyChanged(null, CFieldKontoID);
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        /// <summary>
        /// Works like KontoID: the flag is held during the set, and an Adresse with a different
        /// AdresseID is cleared.
        /// </summary>
        public virtual int? EmpfAdresseID
        {
            get => _empfAdresseID;
            set
            {
                try
                {
                    _settingFK = true;
                    if (_empfAdresseID == value)
                        return;

                    BeginEdit<Termin>(CFieldEmpfAdresseID);
                    if (Adresse != null && Adresse.AdresseID != value)
                        Adresse = null;

                    _empfAdresseID = value;
                    OnPropertyChanged(null, CFieldEmpfAdresseID);
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        public virtual string EmpfBLZ
        {
            get => _empfBLZ;
            set
            {
                if (_empfBLZ == value)
                    return;

                BeginEdit<Termin>(CFieldEmpfBLZ);
                CheckStringLength(EmpfBLZMaxLength, ref value, CFieldEmpfBLZ);
                _empfBLZ = value;
                OnPropertyChanged(null, CFieldEmpfBLZ);
            }
        }

        public int EmpfBLZMaxLength => CEmpfBLZMaxLength;

        public bool SetEmpfBLZSafe(string newContent)
        {
            return SetEmpfBLZSafe(newContent, false);
        }

        /// <summary>
        /// Cuts to CEmpfBLZMaxLength, the same constant that EmpfBLZMaxLength returns. It throws
        /// instead when exceptOnCut is set and text was cut.
        /// </summary>
        public bool SetEmpfBLZSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var shortenedContent =
                Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfBLZMaxLength, out cut);

            if (cut && exceptOnCut)
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(EmpfBLZ),
                    MaxLength = CEmpfBLZMaxLength
                };

            EmpfBLZ = shortenedContent;
            return cut;
        }

        public virtual string EmpfKontonummer
        {
            get => _empfKontonummer;
            set
            {
                if (_empfKontonummer == value)
                    return;

                BeginEdit<Termin>(CFieldEmpfKontonummer);
                CheckStringLength(EmpfKontonummerMaxLength, ref value, CFieldEmpfKontonummer);
                _empfKontonummer = value;
                OnPropertyChanged(null, CFieldEmpfKontonummer);
            }
        }

        public int EmpfKontonummerMaxLength => 50;

        public bool SetEmpfKontonummerSafe(string newContent)
        {
            return SetEmpfKontonummerSafe(newContent, false);
        }

        public bool SetEmpfKontonummerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var shortenedContent =
                Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfKontonummerMaxLength, out cut);

            if (cut && exceptOnCut)
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(EmpfKontonummer),
                    MaxLength = CEmpfKontonummerMaxLength
                };

            EmpfKontonummer = shortenedContent;
            return cut;
        }

        public virtual string Empfaenger
        {
            get => _empfaenger;
            set
            {
                if (_empfaenger == value)
                    return;

                BeginEdit<Termin>(CFieldEmpfaenger);
                CheckStringLength(EmpfaengerMaxLength, ref value, CFieldEmpfaenger);
                _empfaenger = value;
                OnPropertyChanged(null, CFieldEmpfaenger);
            }
        }

        public int EmpfaengerMaxLength => 100;

        public bool SetEmpfaengerSafe(string newContent)
        {
            return SetEmpfaengerSafe(newContent, false);
        }

        /// <summary>
        /// Cuts to CEmpfaengerMaxLength, returns whether text was cut, and throws instead when
        /// exceptOnCut is set.
        /// </summary>
        public bool SetEmpfaengerSafe(string newContent, bool exceptOnCut)
        {
            bool cut;
            var shortenedContent =
                Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfaengerMaxLength, out cut);

            if (cut && exceptOnCut)
                throw new StringPropertyToLongException
                {
                    PropertyName = nameof(Empfaenger),
                    MaxLength = CEmpfaengerMaxLength
                };

            Empfaenger = shortenedContent;
            return cut;
        }

        public virtual string Empfaengerkonto
        {
            get => _empfaengerkonto;
            set
            {
                if (_empfaengerkonto == value)
                    return;

                BeginEdit<Termin>(CFieldEmpfaengerkonto);
                CheckStringLength(EmpfaengerkontoMaxLength, ref value, CFieldEmpfaengerkonto);
                _empfaengerkonto = value;
                OnPropertyChanged(null, CFieldEmpfaengerkonto);
            }
        }

        public int EmpfaengerkontoMaxLength => 100;

        /// <summary>
        /// Delegates with exceptOnCut false, so overlong text is cut instead of raising an
        /// exception.
        /// </summary>
        public bool SetEmpfaengerkontoSafe(string newContent)
        {
            return SetEmpfaengerkontoSafe(newContent, false);
        }

        #endregion
    }
}
