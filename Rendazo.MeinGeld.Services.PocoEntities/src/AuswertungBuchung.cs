/*
 * Holds one booking as a bindable row for evaluations and grids, and derives display text, debit
 * and credit splits, tax shares and rounded values from its stored fields. The constructor sets
 * defaults and takes a unique negative ID from a static counter guarded by a lock. CloneFrom
 * builds such a row from any IAuswertungBuchung. Some setters raise extra change notifications for
 * computed properties that read them. The static InitSteuerkategorie picks, for all instances at
 * once, which of the five category slots Steuerkategorie reads and writes, so it must run before
 * Steuerkategorie returns anything but null.
 */
using System;
using System.Collections.Generic;
using Rendazo.Utils.Classes.BaseClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class AuswertungBuchung : NotifyPropertyChanged, IAuswertungBuchung, IAuswertungBuchungNonNullProperties
    {
        /// <summary>
        /// Shared by every instance so that two threads creating rows at the same time never read
        /// the same counter value.
        /// </summary>
        private static readonly object LockObj = new object();
        /// <summary>
        /// Starts at 0 and only goes down, so the first instance gets -1, the next -2, and so on
        /// for the life of the process.
        /// </summary>
        private static int _id;

        public AuswertungBuchung()
        {
            // Kurs starts at 1 and KursManuell at false; CloneFrom overwrites these and the
            // amounts right after construction.
            this.Betrag = 0M;
            this.BetragHauswaehrung = 0M;
            this.KursManuell = false;
            this.Kurs = 1M;
            lock (LockObj)
            {
                // Decrementing and reading inside one lock makes the step atomic, so each instance
                // gets its own value.
                this.ID = _id = _id - 1;
            }

            this.IstAutomatischeGegenbuchung = false;

            // TreeviewKeyField has no setter, so this line is the only place it gets its value,
            // and it always equals ID.
            this.TreeviewKeyField = this.ID;
            this.Legitimiert = true;
        }

        /// <summary>
        /// The clone gets a fresh negative ID from the constructor; only BuchungID carries the
        /// source's key. Kontoname, KontoauszugNr, IstAutomatischeGegenbuchung,
        /// IsUmbuchungWithoutGegenbuchung, the SEPA reference fields and the three Auswertung*
        /// links are not copied and keep their constructor values. A null source throws
        /// ValueNullException.
        /// </summary>
        public static AuswertungBuchung CloneFrom(IAuswertungBuchung buchung)
        {
            if (buchung == null)
            {
                throw new ValueNullException("buchung");
            }

            // The initializer runs through the property setters, so Valuta, Empfaenger,
            // Verwendungszweck, KategorieID1, Betrag and BetragHauswaehrung raise change
            // notifications while the clone is being built.
            return new AuswertungBuchung()
            {
                BuchungID = buchung.BuchungID,
                Buchungsdatum = buchung.Buchungsdatum,
                Valuta = buchung.Valuta,
                KontoID = buchung.KontoID,
                AdresseID = buchung.AdresseID,
                EmpfBLZ = buchung.EmpfBLZ,
                EmpfKontonummer = buchung.EmpfKontonummer,
                Empfaenger = buchung.Empfaenger,
                Vorgang = buchung.Vorgang,
                KategorieID1 = buchung.KategorieID1,
                KategorieID2 = buchung.KategorieID2,
                KategorieID3 = buchung.KategorieID3,
                KategorieID4 = buchung.KategorieID4,
                KategorieID5 = buchung.KategorieID5,
                MWSTSatz = buchung.MWSTSatz,
                Verwendungszweck = buchung.Verwendungszweck,
                Notiz = buchung.Notiz,
                BetragHauswaehrung = buchung.BetragHauswaehrung,
                Buchungstyp = buchung.Buchungstyp,
                Art = buchung.Art,
                GegenkontoID = buchung.GegenkontoID,
                SplittID = buchung.SplittID,
                Stand = buchung.Stand,
                KennzeichnungID = buchung.KennzeichnungID,
                TextSchluessel = buchung.TextSchluessel,
                TSErgaenzung = buchung.TSErgaenzung,
                Betrag = buchung.Betrag,
                KursManuell = buchung.KursManuell,
                Kurs = buchung.Kurs,
                GegenBuchungID = buchung.GegenBuchungID,
                ErinnerungID = buchung.ErinnerungID,
                TerminID = buchung.TerminID,
                StandHauswaehrung = buchung.StandHauswaehrung,
                SteuerRelevanz = buchung.SteuerRelevanz,
                
                Adresse = buchung.Adresse,
                SplittBuchungSet = buchung.SplittBuchungSet,
                SplittHauptBuchung = buchung.SplittHauptBuchung,
                Konto = buchung.Konto,
                GegenKonto = buchung.GegenKonto,
                Erinnerung = buchung.Erinnerung,
                Kategorie1 = buchung.Kategorie1,
                Kategorie2 = buchung.Kategorie2,
                Kategorie3 = buchung.Kategorie3,
                Kategorie4 = buchung.Kategorie4,
                Kategorie5 = buchung.Kategorie5,
                Kennzeichnung = buchung.Kennzeichnung,
                Termin = buchung.Termin,
                GegenBuchung = buchung.GegenBuchung,
                SplitCount = buchung.SplitCount,
                Netto = buchung.Netto,
                BuchNummer = buchung.BuchNummer,
                Gelesen = buchung.Gelesen,
                Legitimiert = buchung.Legitimiert,
                PrognoseType = buchung.PrognoseType,
                AnzahlDokumente = buchung.AnzahlDokumente,
                Fixkosten = buchung.Fixkosten,
                Vertrag = buchung.Vertrag
            };
        }

        public int AnzahlDokumente { get; set; }
        public bool Legitimiert { get; set; }
        public bool Gelesen { get; set; }
        /// <summary>
        /// Read-only; set once in the constructor from ID.
        /// </summary>
        public long TreeviewKeyField { get; }

        /// <summary>
        /// Returns 0 when SplittID is null, so rows without a split parent all report the same
        /// parent value.
        /// </summary>
        public long TreeviewParentId
        {
            get { return this.SplittID.GetValueOrDefault(); }
        }

        public int ID { get; }
        public int BuchungID { get; set; }
        public DateTime Buchungsdatum { get; set; }

        private DateTime _valuta;
        public DateTime Valuta
        {
            get { return this._valuta; }
            set
            {
                // Raises a notification only on a real change, so assigning the same date again
                // stays silent.
                if (this._valuta != value)
                {
                    this._valuta = value;
                    this.OnPropertyChanged(null, nameof(this.Valuta));
                }
            }
        }

        public int? KontoID { get; set; }
        public int? AdresseID { get; set; }
        public string EmpfBLZ { get; set; }
        public string EmpfKontonummer { get; set; }

        private string _empfaenger;

        public string Empfaenger
        {
            get { return this._empfaenger; }
            set
            {
                if (this._empfaenger != value)
                {
                    this._empfaenger = value;
                    this.OnPropertyChanged(null, nameof(this.Empfaenger));
                    // A second notification naming AnstehendeZahlungenString, because that getter
                    // reads Empfaenger first.
                    this.OnPropertyChanged(nameof(AnstehendeZahlungenString), nameof(this.Empfaenger));
                }
            }
        }

        /// <summary>
        /// Falls back in a fixed order: Empfaenger, then Verwendungszweck, then the first category
        /// name, then Kontoname. For example, with an empty Empfaenger and Verwendungszweck "Miete"
        /// it returns "Miete". If KategorieID1 is not 0 but Kategorie1 is null, it returns "" and
        /// does not fall through to Kontoname.
        /// </summary>
        public string AnstehendeZahlungenString
        {
            get
            {
                if (!String.IsNullOrEmpty(Empfaenger))
                {
                    return Empfaenger;
                }
                else if (!String.IsNullOrEmpty(Verwendungszweck))
                {
                    return Verwendungszweck;
                }
                else if (this.KategorieID1 != 0)
                {
                    return this.Kategoriename;
                }
                else
                {
                    return Kontoname;
                }
            }
        }

        public string Vorgang { get; set; }

        private int _kategorieId1;

        public int KategorieID1
        {
            get { return this._kategorieId1; }
            set
            {
                if (this._kategorieId1 != value)
                {
                    this._kategorieId1 = value;
                    this.OnPropertyChanged(null, nameof(this.KategorieID1));
                    // KategorieID1 decides whether AnstehendeZahlungenString uses the category
                    // name, so that property is notified too.
                    this.OnPropertyChanged(nameof(AnstehendeZahlungenString), nameof(this.KategorieID1));
                }
            }
        }

        public int KategorieID2 { get; set; }
        public int KategorieID3 { get; set; }
        public int KategorieID4 { get; set; }
        public int KategorieID5 { get; set; }
        public decimal MWSTSatz { get; set; }

        private string _verwendungszweck;

        public string Verwendungszweck
        {
            get { return this._verwendungszweck; }
            set
            {
                if (this._verwendungszweck != value)
                {
                    this._verwendungszweck = value;
                    this.OnPropertyChanged(null, nameof(this.Verwendungszweck));
                    this.OnPropertyChanged(nameof(AnstehendeZahlungenString), nameof(this.Verwendungszweck));
                    // Both computed strings read Verwendungszweck, so each gets its own
                    // notification.
                    this.OnPropertyChanged(nameof(this.VerwendungszweckOhneUmbrueche), nameof(this.Verwendungszweck));
                }
            }
        }

        /// <summary>
        /// Only the exact Environment.NewLine sequence is replaced by a space. On a platform where
        /// that is CR LF, a bare line feed stays in the text. Null or empty input returns an empty
        /// string.
        /// </summary>
        public string VerwendungszweckOhneUmbrueche
        {
            get
            {
                if (String.IsNullOrEmpty(Verwendungszweck))
                {
                    return String.Empty;
                }

                return Verwendungszweck.Replace(Environment.NewLine, " ");
            }
        }

        public string Notiz { get; set; }

        private decimal _betragHauswaehrung;

        public decimal BetragHauswaehrung
        {
            get { return _betragHauswaehrung; }
            set
            {
                // Notifies only on a real change. The computed amounts that read this value
                // (Ausgabe, the Haben/Soll and tax values) get no notification of their own.
                if (this._betragHauswaehrung != value)
                {
                    this._betragHauswaehrung = value;
                    this.OnPropertyChanged(null, "BetragHauswaehrung");
                }
            }
        }

        public int Buchungstyp { get; set; }
        public int Art { get; set; }
        public int? GegenkontoID { get; set; }
        public int? SplittID { get; set; }
        public decimal? Stand { get; set; }
        public int? KennzeichnungID { get; set; }
        public string TextSchluessel { get; set; }
        public string TSErgaenzung { get; set; }

        private decimal _betrag;

        public decimal Betrag
        {
            get { return this._betrag; }
            set
            {
                // Notifies only on a real change; Haben, Soll and their rounded forms read this
                // value.
                if (this._betrag != value)
                {
                    this._betrag = value;
                    this.OnPropertyChanged(null, "Betrag");
                }
            }
        }

        public bool KursManuell { get; set; }
        public decimal Kurs { get; set; }
        public int? GegenBuchungID { get; set; }
        public int? ErinnerungID { get; set; }
        public int? TerminID { get; set; }
        public decimal? StandHauswaehrung { get; set; }

        private string _kontoname;

        /// <summary>
        /// A stored non-empty name wins. Otherwise the linked Konto's Kontoname is used, and ""
        /// when there is no Konto. Setting null or "" therefore falls back to the account's name
        /// again.
        /// </summary>
        public string Kontoname
        {
            get
            {
                if (!string.IsNullOrEmpty(_kontoname)) { return _kontoname; }
                return this.Konto?.Kontoname ?? "";
            }
            set
            {
                // Unlike the other setters, this one does not compare with the old value, so each
                // assignment raises both notifications, even when nothing changed.
                this._kontoname = value;
                this.OnPropertyChanged(null, nameof(this.Kontoname));
                OnPropertyChanged(nameof(AnstehendeZahlungenString), nameof(this.Kontoname));
            }
        }

        public int? SteuerRelevanz { get; set; }
        public Adresse Adresse { get; set; }
        /// <summary>
        /// The setter is protected, so outside the class and its subclasses this can only be filled
        /// through CloneFrom; a newly constructed instance holds null.
        /// </summary>
        public FixupCollection<Buchung> SplittBuchungSet { get; protected set; }
        public Buchung SplittHauptBuchung { get; set; }
        public string KontoauszugNr { get; set; }
        public Konto Konto { get; set; }
        public Konto GegenKonto { get; set; }
        public Erinnerung Erinnerung { get; set; }
        public Kategorie Kategorie1 { get; set; }
        public Kategorie Kategorie2 { get; set; }
        public Kategorie Kategorie3 { get; set; }
        public Kategorie Kategorie4 { get; set; }
        public Kategorie Kategorie5 { get; set; }
        /// <summary>
        /// Each of these five returns an empty string when its Kategorie object is null, whatever
        /// the matching ID holds.
        /// </summary>
        public string Kategorie1Name { get { if(this.Kategorie1 == null) return string.Empty; else return this.Kategorie1.Kategoriename; } }
        public string Kategorie2Name { get { if(this.Kategorie2 == null) return string.Empty; else return this.Kategorie2.Kategoriename; } }
        public string Kategorie3Name { get { if(this.Kategorie3 == null) return string.Empty; else return this.Kategorie3.Kategoriename; } }
        public string Kategorie4Name { get { if(this.Kategorie4 == null) return string.Empty; else return this.Kategorie4.Kategoriename; } }
        public string Kategorie5Name { get { if(this.Kategorie5 == null) return string.Empty; else return this.Kategorie5.Kategoriename; } }
        public Kennzeichnung Kennzeichnung { get; set; }
        public Termin Termin { get; set; }
        public Buchung GegenBuchung { get; set; }
        /// <summary>
        /// Only a strictly negative home-currency amount counts; zero is not an Ausgabe.
        /// </summary>
        public bool Ausgabe { get { return this.BetragHauswaehrung < 0M; } }
        public int SplitCount { get; set; }
        public string BuchNummer { get; set; }

        public string WaehrungKuerzel
        {
            // Empty when Konto, its Waehrung or the Kuerzel is null.
            get { return this.Konto?.Waehrung?.Kuerzel ?? string.Empty; }
        }

        public string Kontogruppierung
        {
            get
            {
                // Without a Konto this returns the fixed text "Unbekannt"; with one, Gruppierung
                // is passed through as it is, even if it is null.
                if (this.Konto == null) { return "Unbekannt"; }
                return this.Konto.Gruppierung;
            }
        }

        /// <summary>
        /// Stored as it was copied, independent of NettoHauswaehrung, which is computed from
        /// BetragHauswaehrung.
        /// </summary>
        public decimal Netto { get; set; }

        public decimal MWSTHauswaehrung
        {
            // Pulls the tax out of a gross amount. For example, BetragHauswaehrung 119 and
            // MWSTSatz 19 give 119 × 19 / 119 = 19. A negative amount keeps its sign: -119 gives
            // -19. A rate of -100 makes the divisor zero, and decimal division then throws
            // DivideByZeroException.
            get { return this.BetragHauswaehrung * this.MWSTSatz / (100M + this.MWSTSatz); }
        }

        public decimal NettoHauswaehrung
        {
            // Gross minus extracted tax: 119 at 19 % gives 100.
            get { return this.BetragHauswaehrung - this.MWSTHauswaehrung; }
        }

        public bool IstAutomatischeGegenbuchung { get; set; }
        public bool IsUmbuchungWithoutGegenbuchung { get; set; }

        public string GegenbuchungKontoName
        {
            get
            {
                // Empty unless the row is an Umbuchung and a GegenKonto object is loaded; a
                // GegenkontoID alone is not enough.
                if (this.IsUmbuchung && this.GegenKonto != null)
                {
                    return this.GegenKonto.Kontoname;
                }
                return string.Empty;
            }
        }

        public decimal Haben
        {
            get
            {
                // Positive part of Betrag only. For example, 50 gives 50, while -50 and 0 give 0.
                if (this.Betrag > 0)
                {
                    return this.Betrag;
                }
                else
                {
                    return 0;
                }
            }
        }

        public decimal Soll
        {
            get
            {
                // Keeps the negative sign. For example, -50 gives -50, and 0 or a positive amount
                // gives 0.
                if (this.Betrag < 0)
                {
                    return this.Betrag;
                }
                else
                {
                    return 0;
                }
            }
        }

        public decimal HabenHauswaehrung
        {
            get
            {
                // Same split as Haben, applied to BetragHauswaehrung.
                if (this.BetragHauswaehrung > 0)
                {
                    return this.BetragHauswaehrung;
                }
                else
                {
                    return 0;
                }
            }
        }

        public decimal SollHauswaehrung
        {
            get
            {
                // Same split as Soll, applied to BetragHauswaehrung; the sign stays negative.
                if (this.BetragHauswaehrung < 0)
                {
                    return this.BetragHauswaehrung;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool IsUmbuchung
        {
            // True when GegenkontoID is above 0 or a GegenKonto object is set. A GegenkontoID of 0
            // or less without a GegenKonto object counts as no Umbuchung. The HasValue check runs
            // first, so Convert.ToInt32 only ever sees a value.
            get { return (this.GegenkontoID.HasValue && Convert.ToInt32(this.GegenkontoID) > 0) || this.GegenKonto != null; }
        }

        public bool IsUmbuchungWithGegenbuchung
        {
            get
            {
                if (this.IsUmbuchung)
                {
                    // Any value in GegenBuchungID counts, including 0; only null makes this false.
                    return this.GegenBuchungID.HasValue;
                }
                return false;
            }
        }

        public string Kategoriename
        {
            get
            {
                if (this.Kategorie1 == null) { return ""; }
                return this.Kategorie1.Kategoriename;
            }
        }

        public string KategorienameWithUmbuchung
        {
            get
            {
                // "Umbuchung" is shown only when no first category is set; an Umbuchung that has a
                // category shows the category name instead.
                if (this.IsUmbuchung && this.KategorieID1 == 0)
                {
                    return "Umbuchung";
                }
                else if (this.Kategorie1 == null) { return ""; }
                return this.Kategorie1.Kategoriename;
            }
        }

        /// <summary>
        /// Compares the ID with the fixed value 1; the Kategorie1 object is not consulted.
        /// </summary>
        public bool IsSplitKategorie { get { return this.KategorieID1 == 1; } }

        /// <summary>
        /// Same value as AdresseSpeichernUntern: empty without an Adresse.
        /// </summary>
        public string AdresseName { get { return this.AdresseSpeichernUntern; } }

        /// <summary>
        /// Each name is preceded by ";", so any non-empty result starts with ";". For example,
        /// Kategorie1 "A" plus Kategorie3 "C" with KategorieID3 7 gives ";A;C". Slot 1 needs only
        /// the object; slots 2 to 5 also need a non-zero ID. With no match the result is empty.
        /// </summary>
        public string KategorieNamen
        {
            get
            {
                string result = string.Empty;

                if (this.Kategorie1 != null)
                {
                    result = result + ";" + this.Kategorie1.Kategoriename;
                }

                if (this.Kategorie2 != null && this.KategorieID2 != 0)
                {
                    result = result + ";" + this.Kategorie2.Kategoriename;
                }

                if (this.Kategorie3 != null && this.KategorieID3 != 0)
                {
                    result = result + ";" + this.Kategorie3.Kategoriename;
                }

                if (this.Kategorie4 != null && this.KategorieID4 != 0)
                {
                    result = result + ";" + this.Kategorie4.Kategoriename;
                }

                if (this.Kategorie5 != null && this.KategorieID5 != 0)
                {
                    result = result + ";" + this.Kategorie5.Kategoriename;
                }

                return result;
            }
        }

        public string GruppeAlleEintraege { get { return "Alle Einträge"; } }

        public bool UseInAuswertung
        {
            get
            {
                // Without a Konto, only Lastschrift and Zahlung prognosis rows are used. With a
                // Konto, the PrognoseType is ignored and only the three listed KontotypID values
                // are left out.
                if (this.Konto == null) { return ((PrognoseType == PrognoseBuchungType.Lastschrift) || (PrognoseType == PrognoseBuchungType.Zahlung)); }
                return ((this.Konto.KontotypID != 401) && (this.Konto.KontotypID != 501) && (this.Konto.KontotypID != 601));
            }
        }

        public string Kontotyp
        {
            get
            {
                // "Unbekannt" when either the Konto or its Kontotyp is missing.
                if (this.Konto == null || this.Konto.Kontotyp == null) { return "Unbekannt"; }
                return this.Konto.Kontotyp.Bezeichnung;
            }
        }

        public string KennzeichnungText { get { return null; } }

        public PrognoseBuchungType PrognoseType { get; set; }
        public string CreditorID { get; set; }
        public string MandateReference { get; set; }
        public string EndToEndID { get; set; }
        public string CustomerReference { get; set; }
        public string DeviatingClient { get; set; }
        public string DifferentOriginator { get; set; }
        public string OriginatorID { get; set; }

        /// <summary>
        /// Reduces to "no Konto, or KontoAktiv is true or null". It is false only when a Konto
        /// exists and its KontoAktiv is false.
        /// </summary>
        public bool KontoAktivNonNull { get { return !((this.Konto != null) && ((this.Konto == null) || !(this.Konto.KontoAktiv ?? true))); } }
        public bool GelesenNonNull { get { return this.Gelesen; } }
        public bool LegitimiertNonNull { get { return this.Legitimiert; } }

        public int KategorieId1NonNull { get { return this.KategorieID1; } }
        public int KategorieId2NonNull { get { return this.KategorieID2; } }
        public int KategorieId3NonNull { get { return this.KategorieID3; } }
        public int KategorieId4NonNull { get { return this.KategorieID4; } }
        public int KategorieId5NonNull { get { return this.KategorieID5; } }
        /// <summary>
        /// GetValueOrDefault turns a null ID into 0 for both of these.
        /// </summary>
        public int KennzeichnungIdNonNull { get { return this.KennzeichnungID.GetValueOrDefault(); } }
        public int AdresseIdNonNull { get { return this.AdresseID.GetValueOrDefault(); } }

        /// <summary>
        /// Static, so one InitSteuerkategorie call changes Steuerkategorie on every instance. Both
        /// are null until that call.
        /// </summary>
        private static Func<IAuswertungBuchung, Kategorie> _getSteuerkategorie = null;
        private static Func<IAuswertungBuchung, Kategorie, object> _setSteuerkategorie = null;
        /// <summary>
        /// Starts at the enum's default value, so a call with that value and force false returns
        /// early and leaves the delegates as they are.
        /// </summary>
        private static CategoryTrees _steuerTree;

        /// <summary>
        /// With force true the delegates are rebuilt even for the same tree. Tree2 to Tree5 map to
        /// slots 2 to 5. Any other value clears both delegates, so Steuerkategorie then reads null
        /// and ignores writes.
        /// </summary>
        public static void InitSteuerkategorie(CategoryTrees tree, bool force)
        {
            //nur wenn der Tree sich ändert muss auch der Func geändert werden.
            if (!force && _steuerTree == tree)
            {
                return;
            }

            _steuerTree = tree;
            switch (_steuerTree)
            {
                case CategoryTrees.Tree2:
                    _getSteuerkategorie = (buchung) => { return buchung.Kategorie2; };
                    // The setter lambdas return the assigned value so they fit the Func return
                    // type; the result is discarded in Steuerkategorie.
                    _setSteuerkategorie = (buchung,kategorie) => { return buchung.Kategorie2 = kategorie; };
                    break;

                case CategoryTrees.Tree3:
                    _getSteuerkategorie = (buchung) => { return buchung.Kategorie3; };
                    _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie3 = kategorie; };
                    break;

                case CategoryTrees.Tree4:
                    _getSteuerkategorie = (buchung) => { return buchung.Kategorie4; };
                    _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie4 = kategorie; };
                    break;

                case CategoryTrees.Tree5:
                    _getSteuerkategorie = (buchung) => { return buchung.Kategorie5; };
                    _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie5 = kategorie; };
                    break;

                default:
                    _getSteuerkategorie = null;
                    _setSteuerkategorie = null;
                    break;
            }
        }

        /// <summary>
        /// Reads and writes only the Kategorie object in the selected slot. The matching
        /// KategorieIDn field stays unchanged, so SteuerkategorieId comes from the object, not from
        /// the int field.
        /// </summary>
        public Kategorie Steuerkategorie
        {
            get
            {
                return _getSteuerkategorie?.Invoke(this);
            }
            set
            {
                _setSteuerkategorie?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Null when no tree is selected or the slot is empty; the NonNull form below gives 0 in
        /// those cases.
        /// </summary>
        public int? SteuerkategorieId { get { return this.Steuerkategorie?.KategorieID; } }
        public int SteuerkategorieIdNonNull { get { return this.Steuerkategorie?.KategorieID ?? 0; } }

        public string AdresseSpeichernUntern
        {
            get
            {
                if (this.Adresse != null)
                {
                    return this.Adresse.SpeichernUnter;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string ValutaDisplayText
        {
            // Formats through DateForGridHelper with Buchungstyp, so the same date can appear
            // differently for different booking types.
            get { return DateForGridHelper.GetDateStringForBuchungsgrid(this.Valuta, this.Buchungstyp); }
        }

        public string BuchungsdatumDisplayText
        {
            get { return DateForGridHelper.GetDateStringForBuchungsgrid(this.Buchungsdatum, this.Buchungstyp); }
        }

        public string AuswertungsdatumDisplayText
        {
            // Auswertungsdatum is the date part of Valuta, so this matches ValutaDisplayText apart
            // from the time part passed in.
            get { return DateForGridHelper.GetDateStringForBuchungsgrid(this.Auswertungsdatum, this.Buchungstyp); }
        }

        public void RaisePropertyChanged(string propertyName) { }
        public decimal CalcAnsetzbar(int steuerjahr)
        {
            return decimal.Zero;
        }
        public void CalcAnsetzbar() { }
        public decimal Ansetzbar
        {
            get { return decimal.Zero; }
        }
        public bool MitAbschreibung { get { return false; } }
        public decimal BetragVorschau
        {
            // Mirrors BetragHauswaehrung and has no separate preview logic.
            get { return this.BetragHauswaehrung; }
        }
        public decimal BetragRounded
        {
            // All rounded variants use the DoRound(2) extension on the value their base property
            // returns.
            get { return this.Betrag.DoRound(2); }
        }
        public decimal BetragHauswaehrungRounded
        {
            get { return this.BetragHauswaehrung.DoRound(2); }
        }
        public decimal MWSTRounded
        {
            // Rounds the tax rate itself, not the tax amount MWSTHauswaehrung.
            get { return this.MWSTSatz.DoRound(2); }
        }
        public decimal HabenRounded
        {
            get { return this.Haben.DoRound(2); }
        }
        public decimal NettoRounded
        {
            // Rounds the stored Netto, not NettoHauswaehrung, which has its own rounded form
            // below.
            get { return this.Netto.DoRound(2); }
        }
        public decimal SollRounded
        {
            get { return this.Soll.DoRound(2); }
        }
        public decimal? StandRounded
        {
            // A null Stand gives null instead of a rounded value.
            get { return this.Stand?.DoRound(2); }
        }
        public decimal? StandHauswaehrungRounded
        {
            get { return this.StandHauswaehrung?.DoRound(2); }
        }
        public decimal NettoHauswaehrungRounded
        {
            get { return this.NettoHauswaehrung.DoRound(2); }
        }
        public bool IsDepotBuchung { get { return false; } }
        public DateTime ValutaDate { get => this.Valuta.Date; }
        public DateTime BuchungsdatumDate { get => this.Buchungsdatum.Date; }
        /// <summary>
        /// Same value as ValutaDate; the time of day is dropped.
        /// </summary>
        public DateTime Auswertungsdatum { get => this.Valuta.Date; }

        public bool Fixkosten { get; set; }
        /// <summary>
        /// The text comes from the Buchung type's static helper, so both entity types show the same
        /// text for the flag.
        /// </summary>
        public string FixkostenText => Buchung.GetFixkostenText(Fixkosten);
        /// <summary>
        /// These three links are not filled by the constructor or CloneFrom and stay null until
        /// assigned.
        /// </summary>
        public IEnumerable<IAuswertungBuchung> AuswertungSplittBuchungSet { get; set; }
        public IAuswertungBuchung AuswertungSplittHauptBuchung { get; set; }
        public IAuswertungBuchung AuswertungGegenBuchung { get; set; }
        #region Vertrag
        public Vertrag Vertrag { get; set; }
        /// <summary>
        /// Both read through a null-conditional, so a missing Vertrag gives null and not an
        /// exception.
        /// </summary>
        public Vertragstyp Vertragstyp => Vertrag?.Vertragstyp;
        public string VertragBezeichnung => Vertrag?.Bezeichnung;
        #endregion
    }
}
