/*
 * Holds one row of a securities-depot booking table. The fourteen persisted columns sit in backing
 * fields whose setters track edits, and those fields are filled from a DbDataReader through column
 * ordinals cached in static state. The same object also serves the booking-evaluation interfaces:
 * it derives values such as debit, credit, display texts and names, and returns fixed answers for
 * splits, transfers and tax amounts. The tax category is read and written through static
 * delegates, and these stay null until InitSteuerkategorie has chosen a category tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Contracts.Interfaces;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  /// <summary>
  /// A class to implement a Table DepotBuchung
  /// 
  /// </summary>
  public class DepotBuchung : DepotBuchungBase, IDepotBuchungPlain, IAuswertungBuchung, IAuswertungBuchungNonNullProperties
  {
    #region Instance infrastructure

    /// <summary>
    /// Sets defaults for a fresh booking. Both dates are assigned to the backing fields rather than
    /// through the setters, so construction neither opens an edit nor raises a change notification.
    /// </summary>
    public DepotBuchung()
      : base()
    {
      Buchungstyp = 3;
      Gelesen = true;
      Art = 0;
      // Each instance gets its own key for tree views at construction time, independent of the
      // database id.
      this.TreeviewKeyField = DataProviderContainer.GetUniqueId(true);
      _valuta = DateUtils.SqlCeMinDate;
      _buchungsdatum = DateUtils.SqlCeMinDate;
      Kurs = 1;
    }

    public long TreeviewKeyField { get; private set; }

    /// <summary>
    /// Links a row to its parent in a tree view through SplittID; a booking without SplittID
    /// reports 0.
    /// </summary>
    public long TreeviewParentId
    {
      get
      {
        return SplittID.GetValueOrDefault();
      }
    }

    #endregion

    #region nonNullable getter

    public bool LegitimiertNonNull
    {
      get { return true; }
    }

    public bool GelesenNonNull
    {
      get { return true; }
    }

    /// <summary>
    /// Reads the id from the Kennzeichnung navigation object, not from the KennzeichnungID
    /// property, so it is 0 whenever that object is not loaded, even if KennzeichnungID has a
    /// value.
    /// </summary>
    public int KennzeichnungIdNonNull
    {
      get
      {
        if (Kennzeichnung != null)
          return Kennzeichnung.KennzeichnungID;
        else
          return 0;
      }
    }

    /// <summary>
    /// Like KennzeichnungIdNonNull, this takes the id from the loaded Adresse object and ignores
    /// AdresseID.
    /// </summary>
    public int AdresseIdNonNull
    {
      get
      {
        if (Adresse != null)
          return Adresse.AdresseID;
        else
          return 0;
      }
    }

    public int KategorieId1NonNull
    {
      get { return KategorieID1; }
    }

    public int KategorieId2NonNull
    {
      get { return KategorieID2; }
    }

    public int KategorieId3NonNull
    {
      get { return KategorieID3; }
    }

    public int KategorieId4NonNull
    {
      get { return KategorieID4; }
    }

    public int KategorieId5NonNull
    {
      get { return KategorieID5; }
    }
    #endregion

    #region IAuswertungBuchung

    /// <summary>
    /// These statics are shared by all instances and written only by InitSteuerkategorie. They work
    /// on IAuswertungBuchung, so one choice of tree applies to every booking type that uses them.
    /// </summary>
    private static Func<IAuswertungBuchung, Kategorie> _getSteuerkategorie;

    private static Func<IAuswertungBuchung, Kategorie, object> _setSteuerkategorie;

    private static CategoryTrees _steuerTree;

    /// <summary>
    /// initialisiert die Steuerkategorie für GetSteuerkategorie/SetSteuerkategorie
    /// </summary>
    /// <param name="tree"></param>
    /// <param name="force"></param>
    public static void InitSteuerkategorie(CategoryTrees tree, bool force)
    {
      if (force == false)
      {
        if (_steuerTree == tree)
          return;
      }

      _steuerTree = tree;
      switch (_steuerTree)
      {
        case CategoryTrees.Tree2:
          _getSteuerkategorie = buchung => { return buchung.Kategorie2; };
          // The assignment expression yields the assigned category, which becomes the object
          // result the Func signature requires.
          _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie2 = kategorie; };
          break;

        case CategoryTrees.Tree3:
          _getSteuerkategorie = buchung => { return buchung.Kategorie3; };
          _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie3 = kategorie; };
          break;

        case CategoryTrees.Tree4:
          _getSteuerkategorie = buchung => { return buchung.Kategorie4; };
          _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie4 = kategorie; };
          break;

        case CategoryTrees.Tree5:
          _getSteuerkategorie = buchung => { return buchung.Kategorie5; };
          _setSteuerkategorie = (buchung, kategorie) => { return buchung.Kategorie5 = kategorie; };
          break;

        default:
          _getSteuerkategorie = null;
          _setSteuerkategorie = null;
          break;
      }
    }

    /// <summary>
    /// Forwards to whichever Kategorie slot InitSteuerkategorie picked. For example, after
    /// InitSteuerkategorie(CategoryTrees.Tree3, false), reading this property returns Kategorie3
    /// and setting it writes Kategorie3.
    /// </summary>
    public Kategorie Steuerkategorie
    {
      get { return _getSteuerkategorie?.Invoke(this); }
      set { _setSteuerkategorie?.Invoke(this, value); }
    }

    /// <summary>
    /// Null when no tree is selected or the chosen slot holds no category; SteuerkategorieIdNonNull
    /// maps both of these cases to 0.
    /// </summary>
    public int? SteuerkategorieId
    {
      get { return Steuerkategorie?.KategorieID; }
    }

    public int SteuerkategorieIdNonNull
    {
      get { return Steuerkategorie?.KategorieID ?? 0; }
    }

    /// <summary>
    /// For a new booking whose id is still 0 or below, HasId is false, so this returns 0 without
    /// calling GetId and so without allocating an id through the DepotBuchungID getter.
    /// </summary>
    public int ID => (HasId() == false) ? 0 : GetId();

    public int BuchungID { get; set; }

    public int? AdresseID { get; set; }

    public string EmpfBLZ { get; set; }

    public string EmpfKontonummer { get; set; }

    public string Empfaenger { get; set; }

    /// <summary>
    /// Picks the first usable label in this order: recipient, purpose text, category name, account
    /// name. For example, with an empty Empfaenger and a Verwendungszweck of "Zins", it returns
    /// "Zins". Checking KategorieID1 can itself fill the cached category id as a side effect.
    /// </summary>
    public string AnstehendeZahlungenString
    {
      get
      {
        if (!string.IsNullOrEmpty(Empfaenger))
        {
          return Empfaenger;
        }

        if (!string.IsNullOrEmpty(Verwendungszweck))
        {
          return Verwendungszweck;
        }

        if (KategorieID1 != 0)
        {
          return Kategoriename;
        }

        return Kontoname;
      }
    }
    
    public string Vorgang { get; set; }

    /// <summary>
    /// True when no Konto is attached or the attached one is not marked inactive, so a missing
    /// account counts as active.
    /// </summary>
    public bool KontoAktivNonNull
    {
      get
      {
        if (Konto == null)
        {
          return true;
        }
        if (Konto != null && Konto.KontoAktiv != false)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Null means not yet known, which lets the getter derive the value once from Kategoriename.
    /// </summary>
    private int? _kategorieID1;

    public int KategorieID1
    {
      // On first read with a non-empty Kategoriename, the name is mapped through
      // DepotKategorieEnums.GetKategorie and cached through the setter. Once any value is set,
      // even 0, later changes to Kategoriename no longer affect it. With an empty name, nothing is
      // cached and 0 is returned.
      get
      {
        if (!_kategorieID1.HasValue && !string.IsNullOrEmpty(Kategoriename))
        {
          KategorieID1 = (int)DepotKategorieEnums.GetKategorie(Kategoriename);
        }

        return _kategorieID1 ?? 0;
      }
      set { _kategorieID1 = value; }
    }

    public int KategorieID2 { get; set; }

    public int KategorieID3 { get; set; }

    public int KategorieID4 { get; set; }

    public int KategorieID5 { get; set; }

    public decimal MWSTSatz { get; set; }

    public int Buchungstyp { get; set; }

    public int Art { get; set; }

    public int? GegenkontoID { get; set; }

    public int? SplittID { get; set; }

    public decimal? Stand { get; set; }

    public int? KennzeichnungID { get; set; }

    public string TextSchluessel { get; set; }

    public string TSErgaenzung { get; set; }

    public bool KursManuell { get; set; }

    public decimal Kurs { get; set; }

    public int? GegenBuchungID { get; set; }

    public int? ErinnerungID { get; set; }

    public int? TerminID { get; set; }

    public decimal? StandHauswaehrung { get; set; }

    public int AnzahlDokumente { get; set; }

    public bool Legitimiert { get; set; }

    public bool Gelesen { get; set; }

    public string BuchNummer
    {
      get { return string.Empty; }
    }

    /// <summary>
    /// Decided on the home-currency amount, not on Betrag, so a booking with a positive Betrag but
    /// a negative BetragHauswaehrung counts as an expense.
    /// </summary>
    public bool Ausgabe
    {
      get { return BetragHauswaehrung < 0; }
    }

    public int SplitCount
    {
      get { return 0; }
    }

    public decimal Netto { get; set; }

    /// <summary>
    /// Credit side: a positive Betrag is returned as is, and zero or negative amounts give 0.
    /// </summary>
    public decimal Haben
    {
      get
      {
        if (Betrag > 0)
        {
          return Betrag;
        }
        return 0;
      }
    }

    /// <summary>
    /// Debit side keeps the negative sign, so Betrag -12.50 gives Soll -12.50 and Haben 0, while a
    /// Betrag of 0 makes both 0.
    /// </summary>
    public decimal Soll
    {
      get
      {
        if (Betrag < 0)
        {
          return Betrag;
        }
        return 0;
      }
    }

    /// <summary>
    /// Same split as Haben and Soll, applied to BetragHauswaehrung.
    /// </summary>
    public decimal HabenHauswaehrung
    {
      get
      {
        if (BetragHauswaehrung > 0)
        {
          return BetragHauswaehrung;
        }
        return 0;
      }
    }

    public decimal SollHauswaehrung
    {
      get
      {
        if (BetragHauswaehrung < 0)
        {
          return BetragHauswaehrung;
        }
        return 0;
      }
    }

    public bool IstAutomatischeGegenbuchung
    {
      get { return false; }
    }

    public bool IsUmbuchung
    {
      get { return false; }
    }

    public bool IsUmbuchungWithGegenbuchung
    {
      get { return false; }
    }

    public bool IsUmbuchungWithoutGegenbuchung
    {
      get { return false; }
    }

    public string GruppeAlleEintraege
    {
      get { return Filter_Group_Constants.AlleEintraege; }
    }

    public string KontoauszugNr { get; set; }

    public Konto Konto { get; set; }

    public bool UseInAuswertung
    {
      get { return true; }
    }

    //Gegenkonto, wenn es eine Umbuchung ist
    public Konto GegenKonto { get; set; }

    public Adresse Adresse { get; set; }

    public FixupCollection<Buchung> SplittBuchungSet { get; set; }

    public Buchung SplittHauptBuchung { get; set; }

    public Erinnerung Erinnerung { get; set; }

    public Kategorie Kategorie1 { get; set; }

    public Kategorie Kategorie2 { get; set; }

    public Kategorie Kategorie3 { get; set; }

    public Kategorie Kategorie4 { get; set; }

    public Kategorie Kategorie5 { get; set; }

    public string Kategorie1Name
    {
      get
      {
        if (Kategorie1 == null)
        {
          return string.Empty;
        }
        return Kategorie1.Kategoriename;
      }
    }

    public string Kategorie2Name
    {
      get
      {
        if (Kategorie2 == null)
        {
          return string.Empty;
        }
        return Kategorie2.Kategoriename;
      }
    }

    public string Kategorie3Name
    {
      get
      {
        if (Kategorie3 == null)
        {
          return string.Empty;
        }
        return Kategorie3.Kategoriename;
      }
    }

    public string Kategorie4Name
    {
      get
      {
        if (Kategorie4 == null)
        {
          return string.Empty;
        }
        return Kategorie4.Kategoriename;
      }
    }

    public string Kategorie5Name
    {
      get
      {
        if (Kategorie5 == null)
        {
          return string.Empty;
        }
        return Kategorie5.Kategoriename;
      }
    }

    public Kennzeichnung Kennzeichnung { get; set; }

    public Termin Termin { get; set; }

    public Buchung GegenBuchung { get; set; }

    /// <summary>
    /// Replaces only the sequence Environment.NewLine with a space. A lone line break character
    /// that differs from that sequence stays in the text.
    /// </summary>
    public string VerwendungszweckOhneUmbrueche
    {
      get
      {
        if (string.IsNullOrEmpty(Verwendungszweck))
        {
          return string.Empty;
        }

        return Verwendungszweck.Replace(Environment.NewLine, " ");
      }
    }

    public string Notiz { get; set; }

    /// <summary>
    /// Caches the grouping text after its first non-empty result.
    /// </summary>
    private string _gruppierung;

    /// <summary>
    /// Once cached, the value is not refreshed if Konto changes later. An empty cached value is
    /// computed again on every read.
    /// </summary>
    public string Kontogruppierung
    {
      get
      {
        if (!string.IsNullOrEmpty(_gruppierung))
        {
          return _gruppierung;
        }

        if (Konto == null)
        {
          // With no account attached, the grouping is asked of the Konto type for an undefined
          // account type, with "Unbekannt" as the name.
          _gruppierung = Konto.GetGruppierung(Rendazo.MeinGeld.LetsTrade.Constanten.AccountType.Undefiniert, "Unbekannt");
          return _gruppierung;
        }
        _gruppierung = Konto.Gruppierung;
        return _gruppierung;
      }
    }

    public string AdresseSpeichernUntern
    {
      get
      {
        if (Adresse != null)
        {
          return Adresse.SpeichernUnter;
        }

        return string.Empty;
      }
    }

    public string AdresseName => AdresseSpeichernUntern;

    public string KategorienameWithUmbuchung
    {
      get
      {
        if (IsUmbuchung && KategorieID1 == 0)
        {
          return "Umbuchung";
        }

        if (Kategorie1 == null)
        {
          return "";
        }
        return Kategorie1.Kategoriename;
      }
    }

    /// <summary>
    /// True only when KategorieID1 equals 1. Reading it can trigger the lazy derivation of
    /// KategorieID1 from Kategoriename.
    /// </summary>
    public bool IsSplitKategorie
    {
      get { return KategorieID1 == 1; }
    }

    /// <summary>
    /// Builds a list with ';' before each name, so a non-empty result starts with ';'. Kategorie1
    /// is included whenever it is loaded; slots 2 to 5 also need a non-zero id. For example,
    /// Kategorie1 "A" plus Kategorie3 "C" with KategorieID3 7 gives ";A;C". With nothing loaded,
    /// the result is an empty string.
    /// </summary>
    public string KategorieNamen
    {
      get
      {
        string liste = string.Empty;
        if (Kategorie1 != null)
        {
          liste = liste + ";" + Kategorie1.Kategoriename;
        }
        if (Kategorie2 != null && KategorieID2 != 0)
        {
          liste = liste + ";" + Kategorie2.Kategoriename;
        }
        if (Kategorie3 != null && KategorieID3 != 0)
        {
          liste = liste + ";" + Kategorie3.Kategoriename;
        }
        if (Kategorie4 != null && KategorieID4 != 0)
        {
          liste = liste + ";" + Kategorie4.Kategoriename;
        }
        if (Kategorie5 != null && KategorieID5 != 0)
        {
          liste = liste + ";" + Kategorie5.Kategoriename;
        }

        return liste;
      }
    }

    /// <summary>
    /// All three date texts are formatted by DateForGridHelper together with Buchungstyp, so the
    /// booking type can change how a date is shown.
    /// </summary>
    public string ValutaDisplayText
    {
      get { return DateForGridHelper.GetDateStringForBuchungsgrid(Valuta, Buchungstyp); }
    }

    public string BuchungsdatumDisplayText
    {
      get { return DateForGridHelper.GetDateStringForBuchungsgrid(Buchungsdatum, Buchungstyp); }
    }

    public string AuswertungsdatumDisplayText
    {
      get { return DateForGridHelper.GetDateStringForBuchungsgrid(Auswertungsdatum, Buchungstyp); }
    }

    public void RaisePropertyChanged(string propertyName)
    {
    }

    public decimal MWSTHauswaehrung { get; set; }

    public decimal NettoHauswaehrung { get; set; }

    public string Kontotyp
    {
      get { return "Wertpapierdepot"; }
    }

    public string KennzeichnungText
    {
      get { return null; }
    }

    public PrognoseBuchungType PrognoseType
    {
      get { return PrognoseBuchungType.Keine; }
    }

    public string CreditorID { get; set; }

    public string MandateReference { get; set; }

    public string EndToEndID { get; set; }

    public string CustomerReference { get; set; }

    public string DeviatingClient { get; set; }

    public string DifferentOriginator { get; set; }

    public string OriginatorID { get; set; }

    public int? SteuerRelevanz { get; set; }

    public decimal CalcAnsetzbar(int steuerjahr)
    {
      return 0;
    }

    public void CalcAnsetzbar()
    {
      return;
    }

    public decimal Ansetzbar
    {
      get { return 0; }
    }

    public bool MitAbschreibung
    {
      get { return false; }
    }

    public decimal BetragVorschau
    {
      get { return BetragHauswaehrung; }
    }
    #region GegenbuchungKontoName
    public string GegenbuchungKontoName
    {
      get
      {
        if (!IsUmbuchung || GegenKonto == null)
        {
          return string.Empty;
        }

        return GegenKonto.Kontoname;
      }
    }
    #endregion
    #region Rounded get-properties

    /// <summary>
    /// The rounded values all round to two decimals through RoundExtension.DoRound, and the
    /// nullable ones stay null when their source is null.
    /// </summary>
    public decimal BetragRounded
    {
      get { return RoundExtension.DoRound(Betrag, 2); }
    }

    public decimal BetragHauswaehrungRounded
    {
      get { return RoundExtension.DoRound(BetragHauswaehrung, 2); }
    }

    public decimal MWSTRounded
    {
      get { return RoundExtension.DoRound(MWSTSatz, 2); }
    }

    public decimal HabenRounded
    {
      get { return RoundExtension.DoRound(Haben, 2); }
    }

    public decimal NettoRounded
    {
      get { return RoundExtension.DoRound(Netto, 2); }
    }

    public decimal SollRounded
    {
      get { return RoundExtension.DoRound(Soll, 2); }
    }

    public decimal? StandRounded
    {
      get { return Stand?.DoRound(2); }
    }

    public decimal? StandHauswaehrungRounded
    {
      get
      {
        return StandHauswaehrung?.DoRound(2);
      }
    }

    public decimal NettoHauswaehrungRounded
    {
      // Rounds with Math.Round directly, unlike the other rounded properties.
      get { return Math.Round(NettoHauswaehrung, 2); }
    }
    #endregion

    public bool IsDepotBuchung
    {
      get { return true; }
    }

    public DateTime ValutaDate
    {
      get { return Valuta.Date; }
    }

    public DateTime BuchungsdatumDate
    {
      get { return Buchungsdatum.Date; }
    }

    /// <summary>
    /// Evaluation dates for this booking come from Valuta with the time part dropped, not from
    /// Buchungsdatum.
    /// </summary>
    public DateTime Auswertungsdatum
    {
      get { return Valuta.Date; }
    }

    public bool Fixkosten { get; set; }

    public string FixkostenText
    {
      get { return Buchung.GetFixkostenText(Fixkosten); }
    }

    public IEnumerable<IAuswertungBuchung> AuswertungSplittBuchungSet { get; set; }

    public IAuswertungBuchung AuswertungSplittHauptBuchung { get; set; }

    public IAuswertungBuchung AuswertungGegenBuchung { get; set; }

    #endregion

    #region Vertrag
    public Vertrag Vertrag { get; set; }

    /// <summary>
    /// Null when no Vertrag is attached.
    /// </summary>
    public Vertragstyp Vertragstyp
    {
      get
      {
        return Vertrag?.Vertragstyp;
      }
    }
    #endregion

    #region Basisimplementierung

    /// <inheritdoc />
    public override bool HasId()
    {
      // An id counts as present for any row that is not new, or for a new row that already holds a
      // positive id.
      return IsNew == false || _depotBuchungID > 0;
    }

    public override int GetId()
    {
      return DepotBuchungID;
    }

    /// <summary>
    /// Reading this on a new row whose id is 0 or below fetches an id from GetNextId and keeps it.
    /// So reading the property, including through GetId, can change the stored id.
    /// </summary>
    public virtual int DepotBuchungID
    {
      get
      {
        if (_depotBuchungID <= 0 && IsNew)
        {
          _depotBuchungID = GetNextId(_depotBuchungID);
        }
        return _depotBuchungID;
      }
      set
      {
        // Each tracked setter follows the same order: it acts only on a real change, opens the
        // edit with BeginEdit before writing so the prior state can be recorded, and raises
        // OnPropertyChanged after the write.
        if (_depotBuchungID != value)
        {
          BeginEdit<DepotBuchung>(CFieldDepotBuchungID);
          _depotBuchungID = value;
          OnPropertyChanged(null, CFieldDepotBuchungID);
        }
      }
    }

    public virtual DateTime Buchungsdatum
    {
      get { return _buchungsdatum; }
      set
      {
        // While the field still holds DateTime.MinValue, even an equal value passes this check, so
        // it is clamped and tracked. A value earlier than MinPocoDate is stored as MinPocoDate,
        // and one later than MaxPocoDate as MaxPocoDate.
        if (_buchungsdatum == DateTime.MinValue || _buchungsdatum != value)
        {
          BeginEdit<DepotBuchung>(CFieldBuchungsdatum);
          if (value < MinPocoDate)
          {
            value = MinPocoDate;
          }
          else if (value > MaxPocoDate)
          {
            value = MaxPocoDate;
          }
          _buchungsdatum = value;
          OnPropertyChanged(null, CFieldBuchungsdatum);
        }
      }
    }

    public virtual DateTime Valuta
    {
      get { return _valuta; }
      set
      {
        // Same clamping and MinValue rule as Buchungsdatum. Auswertungsdatum and ValutaDate read
        // their values from this field.
        if (_valuta == DateTime.MinValue || _valuta != value)
        {
          BeginEdit<DepotBuchung>(CFieldValuta);
          if (value < MinPocoDate)
          {
            value = MinPocoDate;
          }
          else if (value > MaxPocoDate)
          {
            value = MaxPocoDate;
          }
          _valuta = value;
          OnPropertyChanged(null, CFieldValuta);
        }
      }
    }

    public virtual int? KontoID
    {
      get { return _kontoID; }
      set
      {
        if (_kontoID != value)
        {
          BeginEdit<DepotBuchung>(CFieldKontoID);
          _kontoID = value;
          OnPropertyChanged(null, CFieldKontoID);
        }
      }
    }

    public virtual string Kontoname
    {
      get { return _kontoname; }
      set
      {
        if (_kontoname != value)
        {
          BeginEdit<DepotBuchung>(CFieldKontoname);
          // The value goes in by reference, so the stored string is whatever CheckStringLength
          // leaves after checking it against the property's maximum length.
          CheckStringLength(KontonameMaxLength, ref value, CFieldKontoname);
          _kontoname = value;
          OnPropertyChanged(null, CFieldKontoname);
        }
      }
    }


    /// <summary>
    /// The constant drives the Safe setters, while the KontonameMaxLength property drives the
    /// normal setter's check. Both hold 100, and changing one without the other would let the two
    /// limits differ.
    /// </summary>
    public const int CKontonameMaxLength = 100;

    public int KontonameMaxLength => 100;


    public bool SetKontonameSafe(string newContent)
    {
      return SetKontonameSafe(newContent, false);
    }

    /// <summary>
    /// Cuts the input to the constant limit first. If it was cut and exceptOnCut is set, a
    /// StringPropertyToLongException is thrown and nothing is assigned. Otherwise the result goes
    /// through the tracked setter, and the method returns whether a cut happened.
    /// </summary>
    public bool SetKontonameSafe(string newContent, bool exceptOnCut)
    {
      var newContentWasCut = false;
      var cutContent = newContent.CutStringToLength(CKontonameMaxLength, out newContentWasCut);

      if (newContentWasCut && exceptOnCut)
      {
        var e = new StringPropertyToLongException();
        e.PropertyName = Kontoname;
        e.MaxLength = CKontonameMaxLength;
        throw e;
      }

      Kontoname = cutContent;

      return newContentWasCut;
    }
    public virtual decimal Betrag
    {
      get { return _betrag; }
      set
      {
        if (_betrag != value)
        {
          BeginEdit<DepotBuchung>(CFieldBetrag);
          _betrag = value;
          OnPropertyChanged(null, CFieldBetrag);
        }
      }
    }

    public virtual decimal BetragHauswaehrung
    {
      get { return _betragHauswaehrung; }
      set
      {
        if (_betragHauswaehrung != value)
        {
          BeginEdit<DepotBuchung>(CFieldBetragHauswaehrung);
          _betragHauswaehrung = value;
          OnPropertyChanged(null, CFieldBetragHauswaehrung);
        }
      }
    }

    public virtual int? WertpapierID
    {
      get { return _wertpapierID; }
      set
      {
        if (_wertpapierID != value)
        {
          BeginEdit<DepotBuchung>(CFieldWertpapierID);
          _wertpapierID = value;
          OnPropertyChanged(null, CFieldWertpapierID);
        }
      }
    }

    public virtual string WertpapierName
    {
      get { return _wertpapierName; }
      set
      {
        if (_wertpapierName != value)
        {
          BeginEdit<DepotBuchung>(CFieldWertpapierName);
          CheckStringLength(WertpapierNameMaxLength, ref value, CFieldWertpapierName);
          _wertpapierName = value;
          OnPropertyChanged(null, CFieldWertpapierName);
        }
      }
    }


    public const int CWertpapierNameMaxLength = 100;

    public int WertpapierNameMaxLength => 100;


    public bool SetWertpapierNameSafe(string newContent)
    {
      return SetWertpapierNameSafe(newContent, false);
    }

    /// <summary>
    /// Same cut-then-assign pattern as SetKontonameSafe, here with the limit of 100 characters.
    /// </summary>
    public bool SetWertpapierNameSafe(string newContent, bool exceptOnCut)
    {
      var newContentWasCut = false;
      var cutContent = newContent.CutStringToLength(CWertpapierNameMaxLength, out newContentWasCut);

      if (newContentWasCut && exceptOnCut)
      {
        var e = new StringPropertyToLongException();
        e.PropertyName = WertpapierName;
        e.MaxLength = CWertpapierNameMaxLength;
        throw e;
      }

      WertpapierName = cutContent;

      return newContentWasCut;
    }
    public virtual int? Standort
    {
      get { return _standort; }
      set
      {
        if (_standort != value)
        {
          BeginEdit<DepotBuchung>(CFieldStandort);
          _standort = value;
          OnPropertyChanged(null, CFieldStandort);
        }
      }
    }

    public virtual string Verwendungszweck
    {
      get { return _verwendungszweck; }
      set
      {
        if (_verwendungszweck != value)
        {
          BeginEdit<DepotBuchung>(CFieldVerwendungszweck);
          CheckStringLength(VerwendungszweckMaxLength, ref value, CFieldVerwendungszweck);
          _verwendungszweck = value;
          OnPropertyChanged(null, CFieldVerwendungszweck);
        }
      }
    }


    public const int CVerwendungszweckMaxLength = 100;

    public int VerwendungszweckMaxLength => 100;


    public bool SetVerwendungszweckSafe(string newContent)
    {
      return SetVerwendungszweckSafe(newContent, false);
    }

    /// <summary>
    /// Same pattern again for the purpose text, with a limit of 100 characters.
    /// </summary>
    public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
    {
      var newContentWasCut = false;
      var cutContent = newContent.CutStringToLength(CVerwendungszweckMaxLength, out newContentWasCut);

      if (newContentWasCut && exceptOnCut)
      {
        var e = new StringPropertyToLongException();
        e.PropertyName = Verwendungszweck;
        e.MaxLength = CVerwendungszweckMaxLength;
        throw e;
      }

      Verwendungszweck = cutContent;

      return newContentWasCut;
    }
    public virtual string WaehrungKuerzel
    {
      get { return _waehrungKuerzel; }
      set
      {
        if (_waehrungKuerzel != value)
        {
          BeginEdit<DepotBuchung>(CFieldWaehrungKuerzel);
          CheckStringLength(WaehrungKuerzelMaxLength, ref value, CFieldWaehrungKuerzel);
          _waehrungKuerzel = value;
          OnPropertyChanged(null, CFieldWaehrungKuerzel);
        }
      }
    }


    /// <summary>
    /// The currency code is limited to three characters, both here and in WaehrungKuerzelMaxLength.
    /// </summary>
    public const int CWaehrungKuerzelMaxLength = 3;

    public int WaehrungKuerzelMaxLength => 3;


    public bool SetWaehrungKuerzelSafe(string newContent)
    {
      return SetWaehrungKuerzelSafe(newContent, false);
    }

    /// <summary>
    /// For example, a four-character input such as "EURO" exceeds the limit of 3, so this returns
    /// true, or throws when exceptOnCut is set.
    /// </summary>
    public bool SetWaehrungKuerzelSafe(string newContent, bool exceptOnCut)
    {
      var newContentWasCut = false;
      var cutContent = newContent.CutStringToLength(CWaehrungKuerzelMaxLength, out newContentWasCut);

      if (newContentWasCut && exceptOnCut)
      {
        var e = new StringPropertyToLongException();
        e.PropertyName = WaehrungKuerzel;
        e.MaxLength = CWaehrungKuerzelMaxLength;
        throw e;
      }

      WaehrungKuerzel = cutContent;

      return newContentWasCut;
    }
    public virtual string Kategoriename
    {
      get { return _kategoriename; }
      set
      {
        if (_kategoriename != value)
        {
          BeginEdit<DepotBuchung>(CFieldKategoriename);
          CheckStringLength(KategorienameMaxLength, ref value, CFieldKategoriename);
          _kategoriename = value;
          OnPropertyChanged(null, CFieldKategoriename);
        }
      }
    }


    public const int CKategorienameMaxLength = 100;

    public int KategorienameMaxLength => 100;


    public bool SetKategorienameSafe(string newContent)
    {
      return SetKategorienameSafe(newContent, false);
    }

    /// <summary>
    /// Assigning Kategoriename does not reset a KategorieID1 that is already cached.
    /// </summary>
    public bool SetKategorienameSafe(string newContent, bool exceptOnCut)
    {
      var newContentWasCut = false;
      var cutContent = newContent.CutStringToLength(CKategorienameMaxLength, out newContentWasCut);

      if (newContentWasCut && exceptOnCut)
      {
        var e = new StringPropertyToLongException();
        e.PropertyName = Kategoriename;
        e.MaxLength = CKategorienameMaxLength;
        throw e;
      }

      Kategoriename = cutContent;

      return newContentWasCut;
    }
    public virtual byte[] SSMA_TimeStamp
    {
      get { return _sSMA_TimeStamp; }
      set
      {
        // Row versions are compared by content, so assigning a new array with the same bytes does
        // not open an edit.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<DepotBuchung>(CFieldSSMA_TimeStamp);
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    #region Basisimplementierung

    protected override PocoBase CreatePoco()
    {
      return new DepotBuchung();
    }

    public override void RestorePocoState()
    {
      base.RestorePocoState();
    }

    /// <summary>
    /// The optimistic-concurrency version is kept as a byte array and converted to and from UInt64
    /// by the base class helpers in both directions.
    /// </summary>
    protected override UInt64 GetRowVersion()
    {
      return ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }

    protected override void SetRowVersion(UInt64 rowVersion)
    {
      SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
    }

    #region Fields

    private int _depotBuchungID;
    private DateTime _buchungsdatum;
    private DateTime _valuta;
    private int? _kontoID;
    private string _kontoname;
    private decimal _betrag;
    private decimal _betragHauswaehrung;
    private int? _wertpapierID;
    private string _wertpapierName;
    private int? _standort;
    private string _verwendungszweck;
    private string _waehrungKuerzel;
    private string _kategoriename;
    private byte[] _sSMA_TimeStamp;

    #endregion Fields

    #region ST4 Induced Code 
    // INSERT HERE BEGIN CATEGORIY ST4_INDUCED_CODE if True

    /// <summary>
    /// Setzt alle Member mit Sets wieder auf null (besser wäre eigentlich Dispose, aber im Moment
    /// keine gute Idee, da das Objekt dann ja ungültig ist und nicht mehr benutzt werden kann. Dafür
    /// bräuchte man einen abhängigen Container, weill die SplittBuchungsSets, SplittHauptBuchung
    /// etc den Owner nutzen. Damit wüssten wir aber, welcher Zustand hergestellt wird, welchen wir sonst
    /// aus Unabhängigkeitsgründen nicht hätten, da das SplittBuchungsSet ja auhc ohne Owner genutzt werden
    /// kann.
    /// </summary>
    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
    }

    /// <summary>
    /// Copies only the fourteen backing fields, directly and without BeginEdit or change
    /// notifications; navigation objects and the evaluation-only properties are not copied. A
    /// destination that is null or not a DepotBuchung raises InvalidCastException.
    /// </summary>
    public override void CopyTo(IPocoBase destination)
    {
      var destCast = destination as DepotBuchung;
      if (destination as DepotBuchung == null)
      {
        throw new InvalidCastException();
      }

      destCast._depotBuchungID = _depotBuchungID;
      destCast._buchungsdatum = _buchungsdatum;
      destCast._valuta = _valuta;
      destCast._kontoID = _kontoID;
      destCast._kontoname = _kontoname;
      destCast._betrag = _betrag;
      destCast._betragHauswaehrung = _betragHauswaehrung;
      destCast._wertpapierID = _wertpapierID;
      destCast._wertpapierName = _wertpapierName;
      destCast._standort = _standort;
      destCast._verwendungszweck = _verwendungszweck;
      destCast._waehrungKuerzel = _waehrungKuerzel;
      destCast._kategoriename = _kategoriename;
      // The destination gets the same timestamp array reference, not a copy of its bytes.
      destCast._sSMA_TimeStamp = _sSMA_TimeStamp;
    }

    #region IDx Fields

    /// <summary>
    /// Column ordinals are static, so they apply to every reader this type loads from. They stay
    /// set after cleanup and are overwritten when the dictionary is rebuilt.
    /// </summary>
    public static int IdxDepotBuchungID { get; private set; }

    public static int IdxBuchungsdatum { get; private set; }

    public static int IdxValuta { get; private set; }

    public static int IdxKontoID { get; private set; }

    public static int IdxKontoname { get; private set; }

    public static int IdxBetrag { get; private set; }

    public static int IdxBetragHauswaehrung { get; private set; }

    public static int IdxWertpapierID { get; private set; }

    public static int IdxWertpapierName { get; private set; }

    public static int IdxStandort { get; private set; }

    public static int IdxVerwendungszweck { get; private set; }

    public static int IdxWaehrungKuerzel { get; private set; }

    public static int IdxKategoriename { get; private set; }

    public static int IdxSSMA_TimeStamp { get; private set; }

    #endregion

    #region CFields

    /// <summary>
    /// Null until the first load and again after the registered cleanup runs; a null value makes
    /// the next load build it again.
    /// </summary>
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    public const string CFieldDepotBuchungID = "DepotBuchungID";
    public const string CFieldBuchungsdatum = "Buchungsdatum";
    public const string CFieldValuta = "Valuta";
    public const string CFieldKontoID = "KontoID";
    public const string CFieldKontoname = "Kontoname";
    public const string CFieldBetrag = "Betrag";
    public const string CFieldBetragHauswaehrung = "BetragHauswaehrung";
    public const string CFieldWertpapierID = "WertpapierID";
    public const string CFieldWertpapierName = "WertpapierName";
    public const string CFieldStandort = "Standort";
    public const string CFieldVerwendungszweck = "Verwendungszweck";
    public const string CFieldWaehrungKuerzel = "WaehrungKuerzel";
    public const string CFieldKategoriename = "Kategoriename";
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

    #endregion

    #region read methods

    /// <summary>
    /// see <see cref="PocoBase.InitFieldIdxDict"/>
    /// </summary>
    /// <param name="reader"></param>
    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      //the idx are all the same
      if (CFieldIdxDict != null)
        return;

      // The reader is checked only when the dictionary has to be built; a null reader with the
      // dictionary already cached returns without error.
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }
      // Registers a cleanup that discards the cached dictionary, so a later reader with a
      // different column layout causes a fresh lookup.
      PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
      CFieldIdxDict = new Dictionary<string, int>();
      // ReSharper disable once PossibleInvalidOperationException
      IdxDepotBuchungID = reader.GetOrdinal(CFieldDepotBuchungID);
      CFieldIdxDict.Add(CFieldDepotBuchungID, IdxDepotBuchungID);
      IdxBuchungsdatum = reader.GetOrdinal(CFieldBuchungsdatum);
      CFieldIdxDict.Add(CFieldBuchungsdatum, IdxBuchungsdatum);
      IdxValuta = reader.GetOrdinal(CFieldValuta);
      CFieldIdxDict.Add(CFieldValuta, IdxValuta);
      IdxKontoID = reader.GetOrdinal(CFieldKontoID);
      CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
      IdxKontoname = reader.GetOrdinal(CFieldKontoname);
      CFieldIdxDict.Add(CFieldKontoname, IdxKontoname);
      IdxBetrag = reader.GetOrdinal(CFieldBetrag);
      CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
      IdxBetragHauswaehrung = reader.GetOrdinal(CFieldBetragHauswaehrung);
      CFieldIdxDict.Add(CFieldBetragHauswaehrung, IdxBetragHauswaehrung);
      IdxWertpapierID = reader.GetOrdinal(CFieldWertpapierID);
      CFieldIdxDict.Add(CFieldWertpapierID, IdxWertpapierID);
      IdxWertpapierName = reader.GetOrdinal(CFieldWertpapierName);
      CFieldIdxDict.Add(CFieldWertpapierName, IdxWertpapierName);
      IdxStandort = reader.GetOrdinal(CFieldStandort);
      CFieldIdxDict.Add(CFieldStandort, IdxStandort);
      IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck);
      CFieldIdxDict.Add(CFieldVerwendungszweck, IdxVerwendungszweck);
      IdxWaehrungKuerzel = reader.GetOrdinal(CFieldWaehrungKuerzel);
      CFieldIdxDict.Add(CFieldWaehrungKuerzel, IdxWaehrungKuerzel);
      IdxKategoriename = reader.GetOrdinal(CFieldKategoriename);
      CFieldIdxDict.Add(CFieldKategoriename, IdxKategoriename);
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    /// <summary>
    /// Liest alle Daten aus dem Reader und setzt damit dieses Objekt.
    /// </summary>
    /// <param name="reader">Der Reader.</param>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      // Builds the ordinal cache on the first load only. Each later reader must therefore have the
      // same column positions as the first one.
      if (CFieldIdxDict == null)
        InitFieldIdxDict(reader);

      PocoDataReader pocoReader = new PocoDataReader(reader);

      // Values go straight into the backing fields, bypassing the setters, so loaded data is
      // neither clamped nor length-checked and raises no edit or change notification.
      pocoReader.SetValue(ref _depotBuchungID, IdxDepotBuchungID);
      pocoReader.SetValue(ref _buchungsdatum, IdxBuchungsdatum);
      pocoReader.SetValue(ref _valuta, IdxValuta);
      pocoReader.SetValue(ref _kontoID, IdxKontoID);
      pocoReader.SetValue(ref _kontoname, IdxKontoname);
      pocoReader.SetValue(ref _betrag, IdxBetrag);
      pocoReader.SetValue(ref _betragHauswaehrung, IdxBetragHauswaehrung);
      pocoReader.SetValue(ref _wertpapierID, IdxWertpapierID);
      pocoReader.SetValue(ref _wertpapierName, IdxWertpapierName);
      pocoReader.SetValue(ref _standort, IdxStandort);
      pocoReader.SetValue(ref _verwendungszweck, IdxVerwendungszweck);
      pocoReader.SetValue(ref _waehrungKuerzel, IdxWaehrungKuerzel);
      pocoReader.SetValue(ref _kategoriename, IdxKategoriename);
      pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    #endregion


    /// <summary>
    /// Fügt das PocoObjekt dem Poco-Repository hinzu.
    /// </summary>
    public override void AddToRepository()
    {
      // Without a unit of work, the object is not added anywhere. A null repository is also
      // skipped without an error.
      if (UnitOfWork != null)
      {
        IEntityRepository<DepotBuchung> depotBuchungRepository = GetRepository<DepotBuchung>();
        depotBuchungRepository?.Add(this);
      }
    }



    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
    }
    #endregion


    #endregion

    #endregion
  }
}
