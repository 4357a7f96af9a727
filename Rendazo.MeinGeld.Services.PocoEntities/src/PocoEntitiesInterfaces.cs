/*
 * Declares fifteen property contracts, one per record kind, made only of get/set properties and
 * paired setter methods, with no behaviour of its own. Every string property has two companions
 * named Set<Property>Safe: one taking only the new text, one also taking a bool exceptOnCut, and
 * both returning bool. Every interface also carries a byte array named SSMA_TimeStamp, and most
 * carry an int identifier property. Code that holds a record through one of these interfaces can
 * read and assign its fields without knowing the implementing class.
 */
using System;
using System.ComponentModel;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Receipt fields: number, tax number, four amounts, sender and recipient text, a chosen date,
    /// account and category, and two tri-state flags.
    /// </summary>
    public interface IQuittungPlain
    {
      int QuittungID { get; set; }
      /// <summary>
      /// A direct set and a SetNummerSafe call reach the same field; the interface gives only the
      /// signatures, so what the bool result and exceptOnCut mean is decided by the implementing
      /// class, and callers should not assume one form checks more than the other.
      /// </summary>
      string Nummer { get; set; }
      bool SetNummerSafe(string newContent);
      bool SetNummerSafe(string newContent, bool exceptOnCut);
      string Steuernr { get; set; }
      bool SetSteuernrSafe(string newContent);
      bool SetSteuernrSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// All four amounts are nullable, so null stands apart from zero; callers that add them up
      /// need to handle null before the arithmetic.
      /// </summary>
      System.Nullable<decimal> Nettobetrag { get; set; }
      System.Nullable<decimal> MwstBetrag { get; set; }
      System.Nullable<decimal> Gesamtbetrag { get; set; }
      System.Nullable<decimal> MwstValue { get; set; }
      string Von { get; set; }
      bool SetVonSafe(string newContent);
      bool SetVonSafe(string newContent, bool exceptOnCut);
      string Fuer { get; set; }
      bool SetFuerSafe(string newContent);
      bool SetFuerSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// The address text and SelectedEmpfaengerAdresseID are separate members with separate
      /// setters, so setting one does not change the other through this interface.
      /// </summary>
      string SelectedEmpfaengerAdresse { get; set; }
      bool SetSelectedEmpfaengerAdresseSafe(string newContent);
      bool SetSelectedEmpfaengerAdresseSafe(string newContent, bool exceptOnCut);
      System.Nullable<int> SelectedEmpfaengerAdresseID { get; set; }
      System.Nullable<System.DateTime> SelectedDate { get; set; }
      /// <summary>
      /// Both flags are bool?, giving three states, and a null here is not the same as false.
      /// </summary>
      System.Nullable<bool> IsBuchungErzeugenChecked { get; set; }
      System.Nullable<int> SelectedKontoID { get; set; }
      System.Nullable<int> SelectedKategorieID { get; set; }
      System.Nullable<bool> IsDokumentErzeugenChecked { get; set; }
      byte[] SSMA_TimeStamp { get; set; }
    }
    

    /// <summary>
    /// Rule records: a name, a text list of accounts, an exceptions text, an order index, a type
    /// code as short? and a set of nullable flags, plus a Data byte array.
    /// </summary>
    public interface IRegelverwaltungPlain
    {
      int RegelverwaltungID { get; set; }
      string Bezeichnung { get; set; }
      bool SetBezeichnungSafe(string newContent);
      bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
      string Kontenliste { get; set; }
      bool SetKontenlisteSafe(string newContent);
      bool SetKontenlisteSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// The one date is nullable, so a rule can exist with no value recorded here.
      /// </summary>
      System.Nullable<System.DateTime> ZuletztAngewendet { get; set; } 
      /// <summary>
      /// Aktiv through VorgemerkteAusschliessen are all bool?, so any consumer must decide how null
      /// counts; treating it as false is a choice the type does not make for it.
      /// </summary>
      System.Nullable<bool> Aktiv            { get; set; } 
      System.Nullable<bool> NurBeiUmsatzabfrage         { get; set; } 
      /// <summary>
      /// RegelIndex is nullable, so code that sorts rules by it has to place null entries
      /// somewhere.
      /// </summary>
      System.Nullable<int> RegelIndex            { get; set; } 
      System.Nullable<bool> NurWennKeineAndere            { get; set; } 
      System.Nullable<bool> Systemregel            { get; set; } 
      System.Nullable<bool> KeineWeiteren { get; set; }
      System.Nullable<bool> VorgemerkteAusschliessen { get; set; }
      string Ausnahmen { get; set; }
      bool SetAusnahmenSafe(string newContent);
      bool SetAusnahmenSafe(string newContent, bool exceptOnCut);
      System.Nullable<short> Regelart            { get; set; } 
      byte[] SSMA_TimeStamp  { get; set; } 
      /// <summary>
      /// Data and SSMA_TimeStamp are both byte arrays with no structure given here.
      /// </summary>
      byte[] Data { get; set; }
    }


    /// <summary>
    /// Links an optional account, as a nullable KontoID, to one Macro string.
    /// </summary>
    public interface IScreenParserPlain
    {
      int ScreenParserID { get; set; }
      System.Nullable<int> KontoID { get; set; }
      string Macro { get; set; }
      bool SetMacroSafe(string newContent);
      bool SetMacroSafe(string newContent, bool exceptOnCut);
      byte[] SSMA_TimeStamp { get; set; }
    }
    

    /// <summary>
    /// Short record with a code, a name and the timestamp; both strings carry the paired safe
    /// setters.
    /// </summary>
    public interface ISegmentPlain
    {
      int SegmentID          { get; set; } 
      string Kuerzel         { get; set; } 
      bool SetKuerzelSafe(string newContent);
      bool SetKuerzelSafe(string newContent, bool exceptOnCut);
      string Name            { get; set; } 
      bool SetNameSafe(string newContent);
      bool SetNameSafe(string newContent, bool exceptOnCut);
      byte[] SSMA_TimeStamp  { get; set; } 
    }


    /// <summary>
    /// Recipient records held per account: KontoID is a plain int here, so unlike the nullable
    /// KontoID on other interfaces it cannot be left empty.
    /// </summary>
    public interface ISepaBankseitigeEmpfaengerPlain
    {
      int SepaBankseitigeEmpfaengerID { get; set; } 
      int KontoID            { get; set; } 
      string Name            { get; set; } 
      bool SetNameSafe(string newContent);
      bool SetNameSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// Name and DisplayedName are distinct properties, each with its own setter pair, so one can
      /// change while the other stays.
      /// </summary>
      string DisplayedName   { get; set; } 
      bool SetDisplayedNameSafe(string newContent);
      bool SetDisplayedNameSafe(string newContent, bool exceptOnCut);
      string Kontoname       { get; set; } 
      bool SetKontonameSafe(string newContent);
      bool SetKontonameSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// BLZ, Kontonummer, BIC and IBAN are all plain strings; the interface imposes no format or
      /// length, and any such rule would live behind the Safe setters of the implementing class.
      /// </summary>
      string BLZ             { get; set; } 
      bool SetBLZSafe(string newContent);
      bool SetBLZSafe(string newContent, bool exceptOnCut);
      string Kontonummer     { get; set; } 
      bool SetKontonummerSafe(string newContent);
      bool SetKontonummerSafe(string newContent, bool exceptOnCut);
      string BIC             { get; set; } 
      bool SetBICSafe(string newContent);
      bool SetBICSafe(string newContent, bool exceptOnCut);
      string IBAN            { get; set; } 
      bool SetIBANSafe(string newContent);
      bool SetIBANSafe(string newContent, bool exceptOnCut);
      byte[] SSMA_TimeStamp  { get; set; } 
    }


    /// <summary>
    /// Page records with a title and nullable column count and order value.
    /// </summary>
    public interface IStartseitePlain
    {
      int StartseiteID       { get; set; } 
      string Bezeichnung     { get; set; } 
      bool SetBezeichnungSafe(string newContent);
      bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// Null is allowed for both, so code laying out pages needs a fallback when either is
      /// missing.
      /// </summary>
      System.Nullable<int> AnzahlSpalten { get; set; } 
      System.Nullable<int> Reihenfolge   { get; set; } 
      byte[] SSMA_TimeStamp  { get; set; } 
    }


    /// <summary>
    /// Block records placed on a page, linked by StartseiteID, with layout data as plain
    /// non-nullable values.
    /// </summary>
    public interface IStartseitenBlockPlain
    {
      int StartseitenBlockID { get; set; } 
      int StartseiteID       { get; set; } 
      /// <summary>
      /// BlockTyp, Minimiert, Position, Spalte and Visible are non-nullable, so every block always
      /// has a value for each, defaulting to 0 or false if never set.
      /// </summary>
      int BlockTyp           { get; set; } 
      bool Minimiert         { get; set; } 
      int Position           { get; set; } 
      int Spalte             { get; set; } 
      string Titel           { get; set; } 
      bool SetTitelSafe(string newContent);
      bool SetTitelSafe(string newContent, bool exceptOnCut);
      bool Visible           { get; set; } 
      System.Nullable<int> ZeitraumID    { get; set; } 
      /// <summary>
      /// Einstellungen is an opaque byte array; its layout is not defined by this interface.
      /// </summary>
      byte[] Einstellungen   { get; set; } 
      System.Nullable<int> SysID         { get; set; } 
      byte[] SSMA_TimeStamp  { get; set; }
      /// <summary>
      /// UseFixHeight and FixHeight, and UseMaxHeight and MaxHeight, are flag and value pairs, but
      /// the interface does not link them, so a height can be set while its flag is false and the
      /// reverse.
      /// </summary>
      bool UseFixHeight { get; set; }
      int FixHeight { get; set; }
      bool UseMaxHeight { get; set; }
      int MaxHeight { get; set; }
      /// <summary>
      /// LastHeight stands apart from the two pairs and has no flag of its own.
      /// </summary>
      int LastHeight { get; set; }
    }


    /// <summary>
    /// A wide set of inputs keyed by steuerjahrID, most of them in pairs that differ only by a
    /// trailing 1 or 2.
    /// </summary>
    public interface ISteuerschaetzerPlain
    {
      /// <summary>
      /// Member names mix lower-case and Pascal case, and code that maps them by name must match
      /// each spelling exactly.
      /// </summary>
      int steuerjahrID { get; set; }
      /// <summary>
      /// familienstand, religion1, religion2 and the dienstreisefahrzeug pair are bytes, so they
      /// hold codes from 0 to 255 rather than text.
      /// </summary>
      byte familienstand { get; set; }
      bool alleinestehend { get; set; }
      byte religion1 {get; set;}
      byte religion2 {get; set;}
      /// <summary>
      /// Both dates are non-nullable DateTime, so the second is always present, holding
      /// default(DateTime) if nothing was assigned.
      /// </summary>
      DateTime geburtstag1 {get; set;}
      DateTime geburtstag2 {get; set;}
      /// <summary>
      /// kinderunter18 is a plain decimal while the two kinderueber18 members are nullable, so only
      /// the latter can be left unset.
      /// </summary>
      decimal kinderunter18 {get; set;}
      decimal? kinderueber18ausb {get; set;}
      decimal? kinderueber18sonst {get; set;}
      decimal bruttolohn1 {get; set;}
      decimal bruttolohn2 {get; set;}
      decimal lohnsteuer1 {get; set;}
      decimal lohnsteuer2 {get; set;}
      decimal soli1 {get; set;}
      decimal soli2 {get; set;}
      decimal kirchensteuer1 {get; set;}
      decimal kirchensteuer2 {get; set;}
      bool altersbezuege1 {get; set;}
      bool altersbezuege2 {get; set;}
      bool sozialversicherung1 {get; set;}
      bool sozialversicherung2 {get; set;}
      bool svfreimitvorsorge1 {get; set;}
      bool svfreimitvorsorge2 {get; set;}
      int arbeitkm1 {get; set;}
      int arbeitkm2 {get; set;}
      int tagemitpkw1 {get; set;}
      int tagemitpkw2 {get; set;}
      int tagemitsonstigem1 {get; set;}
      int tagemitsonstigem2 {get; set;}
      byte dienstreisefahrzeug1 {get; set;}
      byte dienstreisefahrzeug2 {get; set;}
      int dienstreisekm1 {get; set;}
      int dienstreisekm2 {get; set;}
      int dienstreise24h1 {get; set;}
      int dienstreise24h2 {get; set;}
      int dienstreise14h1 {get; set;}
      int dienstreise14h2 {get; set;}
      int dienstreise8h1 {get; set;}
      int dienstreise8h2 {get; set;}
      decimal kontofuehrung1 { get; set; }
      decimal kontofuehrung2 { get; set; }
      decimal arbeitsmittel1 { get; set; }
      decimal arbeitsmittel2 { get; set; }
      decimal berufsverbaende1 { get; set; }
      decimal berufsverbaende2 { get; set; }
      decimal bewerbung1 { get; set; }
      decimal bewerbung2 { get; set; }
      decimal haushaltumzug1 { get; set; }
      decimal haushaltumzug2 { get; set; }
      decimal einsatzwechsel1 { get; set; }
      decimal einsatzwechsel2 { get; set; }
      decimal unfall1 { get; set; }
      decimal unfall2 { get; set; }
      decimal erstattungen1 {get; set;}
      decimal erstattungen2 {get; set;}
      /// <summary>
      /// From kapitalsteuerfrei down to progressionsvb the amounts are single, not paired, and all
      /// non-nullable.
      /// </summary>
      decimal kapitalsteuerfrei {get; set;}
      decimal werbungskosten {get; set;}
      decimal selbstarbeit {get; set;}
      decimal gewerbe {get; set;}
      decimal landforst {get; set;}
      decimal vermietung {get; set;}
      decimal sonstiges {get; set;}
      decimal abziehbar {get; set;}
      decimal spenden {get; set;}
      decimal schulgeld {get; set;}
      decimal riestereigen {get; set;}
      decimal riesterzulage { get; set; }
      decimal pflegefreiwillig { get; set; }
      decimal vskapitalwahl { get; set; }
      decimal vsohnekapitalwahl { get; set; }
      decimal agbelastungen {get; set;}
      decimal andereabzuege {get; set;}
      decimal vorauszahlungen {get; set;}
      decimal progressionsvb {get; set;}
      /// <summary>
      /// Later additions switch to nullable types, so code reading these must handle null where the
      /// older members could not be null.
      /// </summary>
      decimal? fahrtenaufwendung1 { get; set; }
      decimal? fahrtenaufwendung2 { get; set; }
      decimal? RuerupRente { get;set;}
      decimal? SteuerfreiAGBeitrag { get;set;}
      bool? SteuerfreiZuRV1 {get;set;}
      bool? SteuerfreiZuRV2 {get;set;}
      Int32? SozialVersicherung1_ab2006 {get;set;}
      Int32? SozialVersicherung2_ab2006 {get;set;}
      DateTime? PrognoseDatum        {get;set;}
      Int32? KontoID                 { get;set; }
      bool? PrognoseAktiv            {get;set;}
      Decimal? RuerupRente07         {get;set;}
      Decimal? Kinderbetreuung       {get;set;}
      Decimal? Kinderunter15         {get;set;}
      Decimal? Kinder3bis6           {get;set;}
      Int32? BetreuungWegen1         {get;set;}
      Int32? BetreuungWegen2         {get;set;}
      bool? Elternzusammen           {get;set;}
      decimal? ParteiSpenden { get; set; }
      /// <summary>
      /// SSMA_TimeStamp sits between the nullable amounts here rather than at the end, which does
      /// not matter to callers of an interface.
      /// </summary>
      byte[] SSMA_TimeStamp          {get;set;}
      Decimal? Basisversorgung       {get;set;}
      Decimal? VorschauergebnisBetrag {get;set;}
      /// <summary>
      /// XMLInDefinition and XMLOutDefinition are plain strings with setter pairs; the interface
      /// does not check that they hold well-formed XML.
      /// </summary>
      string XMLInDefinition         {get;set; }
      bool SetXMLInDefinitionSafe(string newContent);
      bool SetXMLInDefinitionSafe(string newContent, bool exceptOnCut);
      string XMLOutDefinition        {get;set; }
      bool SetXMLOutDefinitionSafe(string newContent);
      bool SetXMLOutDefinitionSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// Five byte values, one per group of inputs, each limited to 0 to 255.
      /// </summary>
      byte ValueSelectorWerbungskosten { get; set; }
      byte ValueSelectorWeitereEinkuenfte { get; set; }
      byte ValueSelectorVersicherungen { get; set; }
      byte ValueSelectorSonderausgaben { get; set; }
      byte ValueSelectorWeitereAbzuege { get; set; }
      int dienstreiseAnAbreiseTag1 { get; set; }
      int dienstreiseAnAbreiseTag2 { get; set; }
      decimal AufwendungenMiniJobs { get; set; }
      decimal AufwendungenHandwerker { get; set; }
      decimal AufwendungenDienstleister { get; set; }
      /// <summary>
      /// These second-slot amounts are non-nullable decimals while their first-slot counterparts
      /// Basisversorgung, SteuerfreiAGBeitrag, RuerupRente and RuerupRente07 are decimal?, so
      /// copying from first to second slot needs a null check and a default.
      /// </summary>
      decimal Basisversorgung2 { get; set; }
      decimal pflegefreiwillig2 { get; set; }
      decimal vskapitalwahl2 { get; set; }
      decimal vsohnekapitalwahl2 { get; set; }
      decimal SteuerfreiAGBeitrag2 { get; set; }
      decimal RuerupRente2 { get; set; }
      decimal RuerupRente072 { get; set; }
    }

    /// <summary>
    /// Scheduled payment records: dates and repeat settings, recipient data, up to five category
    /// links, liquidity values, direct debit and SEPA fields, and view settings.
    /// </summary>
    public interface ITerminPlain
    {
      int TerminID           { get; set; } 
      /// <summary>
      /// StartDatum, EndDatum, LetzteAusfuehrung and NextTermin are nullable, so a record can exist
      /// with any of them unset.
      /// </summary>
      DateTime? StartDatum   { get; set; } 
      DateTime? EndDatum     { get; set; } 
      DateTime? LetzteAusfuehrung { get; set; } 
      /// <summary>
      /// WocheMonat is a bool? beside Turnus and AnfangsTag, all nullable, so the repeat settings
      /// can be partly empty.
      /// </summary>
      bool? WocheMonat       { get; set; } 
      Int32? Turnus          { get; set; } 
      Int32? AnfangsTag      { get; set; } 
      string Titel           { get; set; } 
      bool SetTitelSafe(string newContent);
      bool SetTitelSafe(string newContent, bool exceptOnCut);
      Int32? Status          { get; set; } 
      string OrderID         { get; set; } 
      bool SetOrderIDSafe(string newContent);
      bool SetOrderIDSafe(string newContent, bool exceptOnCut);
      Int32? Vorlaufzeit     { get; set; } 
      /// <summary>
      /// Status and State are two separate nullable ints with no link stated between them.
      /// </summary>
      Int32? State           { get; set; } 
      DateTime? NextTermin   { get; set; } 
      Int32? NochFaellige    { get; set; } 
      bool? Nachfragen       { get; set; } 
      /// <summary>
      /// KontoID is a plain Int32 and always has a value, while GegenkontoID further down is
      /// nullable.
      /// </summary>
      Int32 KontoID              { get; set; } 
      Int32? EmpfAdresseID       { get; set; } 
      string EmpfBLZ         { get; set; } 
      bool SetEmpfBLZSafe(string newContent);
      bool SetEmpfBLZSafe(string newContent, bool exceptOnCut);
      string EmpfKontonummer { get; set; } 
      bool SetEmpfKontonummerSafe(string newContent);
      bool SetEmpfKontonummerSafe(string newContent, bool exceptOnCut);
      string Empfaenger      { get; set; } 
      bool SetEmpfaengerSafe(string newContent);
      bool SetEmpfaengerSafe(string newContent, bool exceptOnCut);
      string Empfaengerkonto { get; set; } 
      bool SetEmpfaengerkontoSafe(string newContent);
      bool SetEmpfaengerkontoSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// Five fixed category slots as separate nullable ints rather than a list; code looping over
      /// them has to name each one.
      /// </summary>
      Int32? KategorieID1    { get; set; } 
      Int32? KategorieID2    { get; set; } 
      Int32? KategorieID3    { get; set; } 
      Int32? KategorieID4    { get; set; } 
      Int32? KategorieID5    { get; set; } 
      decimal? MWSTSatz      { get; set; } 
      string Notiz           { get; set; } 
      bool SetNotizSafe(string newContent);
      bool SetNotizSafe(string newContent, bool exceptOnCut);
      string Verwendungszweck { get; set; } 
      bool SetVerwendungszweckSafe(string newContent);
      bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);
      decimal? ZAst          { get; set; } 
      decimal? SolZ          { get; set; } 
      Int32? GegenkontoID    { get; set; } 
      Int32? SplittID        { get; set; } 
      string TextSchluessel  { get; set; } 
      bool SetTextSchluesselSafe(string newContent);
      bool SetTextSchluesselSafe(string newContent, bool exceptOnCut);
      string TsErgaenzung    { get; set; } 
      bool SetTsErgaenzungSafe(string newContent);
      bool SetTsErgaenzungSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// The liquidity group holds a percentage, an amount and three dates, all nullable and set on
      /// their own.
      /// </summary>
      decimal? LiquidProzent { get; set; } 
      decimal? LiquidBetrag  { get; set; } 
      DateTime? LiquidStart  { get; set; } 
      DateTime? LiquidEnd    { get; set; } 
      DateTime? LiquidDatum  { get; set; } 
      // liquiditätswirksam: sonst "Forward"
      bool? LiquidActive     { get; set; } 
      bool? BetragIstVariabel { get; set; } 
      /// <summary>
      /// Betrag is nullable and sits beside the bool? BetragIstVariabel; the interface does not
      /// require one when the other is set.
      /// </summary>
      decimal? Betrag        { get; set; } 
      bool? VonBank          { get; set; } 
      Int32? VerweisID       { get; set; } 
      byte[] SSMA_TimeStamp { get; set; }
      // evtl. fehlerhafter Termine Abbuchung/Gutschrift
      Int32? AnfangsTagBank  { get; set; } 
      // DirDeb Anfang
      string CreditorId      { get; set; } 
      /// <summary>
      /// CreditorId and MandateId strings have setter pairs, while MandateDate, B2B, DirDebType and
      /// SammlerId are nullable values set directly.
      /// </summary>
      bool SetCreditorIdSafe(string newContent);
      bool SetCreditorIdSafe(string newContent, bool exceptOnCut);
      DateTime? MandateDate  { get; set; } 
      string MandateId       { get; set; } 
      bool SetMandateIdSafe(string newContent);
      bool SetMandateIdSafe(string newContent, bool exceptOnCut);
      bool? B2B              { get; set; } 
      Int32? DirDebType      { get; set; } 
      Int32? SammlerId       { get; set; } 
      // DirDeb Ende
      // SEPASub Anfang
      Int32? VertragID            { get; set; }
      /// <summary>
      /// Deletable, Changeable and Suspendable are bool?, so null is a third answer alongside true
      /// and false.
      /// </summary>
      bool? Deletable             { get; set; }
      bool? Changeable            { get; set; }
      /// <summary>
      /// PainMessage is a plain string with its setter pair and no length or format given by the
      /// interface.
      /// </summary>
      string PainMessage          { get; set; }
      bool SetPainMessageSafe(string newContent);
      bool SetPainMessageSafe(string newContent, bool exceptOnCut);
      bool? Suspendable           { get; set; }
      // SEPASub Ende
      // SEPA 2018 Anfang 
      string EndToEndID           { get; set; }
      bool SetEndToEndIDSafe(string newContent);
      bool SetEndToEndIDSafe(string newContent, bool exceptOnCut);
      string Descriptor           { get; set; }
      bool SetDescriptorSafe(string newContent);
      bool SetDescriptorSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// These two are nullable, so unlike the view members below they can be left empty.
      /// </summary>
      Int32? AnzahlBuchungen { get; set; }
      DateTime? Einreichungsdatum { get; set; }
      Int32? KennzeichnungID { get; set; }
      // SEPA 2018 Ende 
      // ViewInfo
      bool Fixkosten { get; set; }
      /// <summary>
      /// Location and Type are non-nullable ints, defaulting to 0, and Fixkosten is a plain bool.
      /// </summary>
      int Location { get; set; }
      int Type { get; set; }
    }


    /// <summary>
    /// Filter records with both an int Id and a Guid, a name and description, and an opaque Data
    /// byte array.
    /// </summary>
    public interface IUserFilterPlain
    {
      int Id { get; set; }
      /// <summary>
      /// Guid is a value type, so it always holds a value, Guid.Empty when never assigned.
      /// </summary>
      Guid Guid { get; set; }
      string Name { get; set; }
      bool SetNameSafe(string newContent);
      bool SetNameSafe(string newContent, bool exceptOnCut);
      string Description { get; set; }
      bool SetDescriptionSafe(string newContent);
      bool SetDescriptionSafe(string newContent, bool exceptOnCut);
      byte[] Data { get; set; }
      byte[] SSMA_TimeStamp { get; set; }
    }


    /// <summary>
    /// Rows of three strings, Gruppe, Eintrag and Wert, each with its setter pair; Wert holds any
    /// value as text, so callers parse it themselves.
    /// </summary>
    public interface IUserdatenPlain
    {
      int UserdatenID        { get; set; } 
      string Gruppe          { get; set; } 
      bool SetGruppeSafe(string newContent);
      bool SetGruppeSafe(string newContent, bool exceptOnCut);
      string Eintrag         { get; set; } 
      bool SetEintragSafe(string newContent);
      bool SetEintragSafe(string newContent, bool exceptOnCut);
      string Wert            { get; set; } 
      bool SetWertSafe(string newContent);
      bool SetWertSafe(string newContent, bool exceptOnCut);
      byte[] SSMA_TimeStamp  { get; set; } 
    }


    /// <summary>
    /// Fuel records: purchase date, distances, litres and prices, vehicle link, station, fuel type
    /// and several optional references.
    /// </summary>
    public interface IVDAutoBenzinPlain
    {
      int VDAutoBenzinID     { get; set; } 
      DateTime? Kaufdatum    { get; set; } 
      /// <summary>
      /// Every numeric member here is decimal? or Int32?, so a derived value such as literPro100 or
      /// PreisKm may be null even when Liter and Tageskilometer are set.
      /// </summary>
      decimal? KilometerGesamt { get; set; } 
      decimal? Tageskilometer { get; set; } 
      decimal? Liter         { get; set; } 
      decimal? Preis         { get; set; } 
      Int32? AutoTypID       { get; set; } 
      /// <summary>
      /// literPro100, gesamteur and PreisKm are plain settable properties, and the interface does
      /// not compute them from the other fields.
      /// </summary>
      decimal? literPro100   { get; set; } 
      decimal? gesamteur     { get; set; } 
      string Notiz           { get; set; } 
      bool SetNotizSafe(string newContent);
      bool SetNotizSafe(string newContent, bool exceptOnCut);
      decimal? PreisKm       { get; set; } 
      bool? Vollgetankt      { get; set; } 
      Int32? BuchungID       { get; set; } 
      /// <summary>
      /// TankstelleID and the Tankstelle string are independent members, as are Kategorie text and
      /// the KennzeichnungID link.
      /// </summary>
      Int32? TankstelleID    { get; set; } 
      string Tankstelle      { get; set; } 
      bool SetTankstelleSafe(string newContent);
      bool SetTankstelleSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// KraftstoffArt here is Int32?, whereas IVDAutoTypPlain has a string property spelled
      /// Kraftstoffart; the two differ in both case and type.
      /// </summary>
      Int32? KraftstoffArt   { get; set; } 
      Int32? KennzeichnungID { get; set; } 
      Int32? ErinnerungID    { get; set; } 
      bool? Uploaded         { get; set; } 
      byte[] SSMA_TimeStamp  { get; set; } 
      Int32? DokumentID      { get; set; } 
      string Kategorie       { get; set; } 
      bool SetKategorieSafe(string newContent);
      bool SetKategorieSafe(string newContent, bool exceptOnCut);
      string Bezeichnung     { get; set; } 
      bool SetBezeichnungSafe(string newContent);
      bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
      Int32? AdresseID       { get; set; } 
    }


    /// <summary>
    /// Vehicle records: name, maker and model as both nullable ids and text, engine and
    /// registration data, inspection dates, tyre text, tax data and an Inactive flag.
    /// </summary>
    public interface IVDAutoTypPlain
    {
      int  VDAutoTypID       { get; set; } 
      string Name            { get; set; } 
      bool SetNameSafe(string newContent);
      bool SetNameSafe(string newContent, bool exceptOnCut);
      string Beschreibung    { get; set; } 
      bool SetBeschreibungSafe(string newContent);
      bool SetBeschreibungSafe(string newContent, bool exceptOnCut);
      DateTime? Versicherungsbeginn { get; set; } 
      DateTime? Kaufdatum    { get; set; } 
      decimal? Kilometerstand { get; set; } 
      decimal? FahrleistungPA { get; set; } 
      /// <summary>
      /// HerstellerID and ModellID can be null while the Hersteller and Modell strings hold text,
      /// as the interface sets no rule between them.
      /// </summary>
      Nullable<int> HerstellerID    { get; set; } 
      string Hersteller      { get; set; } 
      bool SetHerstellerSafe(string newContent);
      bool SetHerstellerSafe(string newContent, bool exceptOnCut);
      Nullable<int> ModellID        { get; set; } 
      string Modell          { get; set; } 
      bool SetModellSafe(string newContent);
      bool SetModellSafe(string newContent, bool exceptOnCut);
      Int32? Hubraum         { get; set; } 
      Int32? Getriebe        { get; set; } 
      Int32? Baujahr         { get; set; } 
      Int32? PS              { get; set; } 
      Int32? KW              { get; set; } 
      Int32? OnlineVerbraucherID { get; set; } 
      /// <summary>
      /// SchluesselZu1 and SchluesselZu2 are nullable ints but SchluesselZu3 is a string with
      /// setter pair, so the three are not handled alike.
      /// </summary>
      Int32? SchluesselZu1   { get; set; } 
      Int32? SchluesselZu2   { get; set; } 
      string SchluesselZu3   { get; set; } 
      bool SetSchluesselZu3Safe(string newContent);
      bool SetSchluesselZu3Safe(string newContent, bool exceptOnCut);
      string Fahrzeugart     { get; set; } 
      bool SetFahrzeugartSafe(string newContent);
      bool SetFahrzeugartSafe(string newContent, bool exceptOnCut);
      string Kennzeichen     { get; set; } 
      bool SetKennzeichenSafe(string newContent);
      bool SetKennzeichenSafe(string newContent, bool exceptOnCut);
      string Emissionsgruppe { get; set; } 
      bool SetEmissionsgruppeSafe(string newContent);
      bool SetEmissionsgruppeSafe(string newContent, bool exceptOnCut);
      string FahrzIdentNr    { get; set; } 
      bool SetFahrzIdentNrSafe(string newContent);
      bool SetFahrzIdentNrSafe(string newContent, bool exceptOnCut);
      string Farbe           { get; set; } 
      bool SetFarbeSafe(string newContent);
      bool SetFarbeSafe(string newContent, bool exceptOnCut);
      DateTime? Erstzulassung { get; set; } 
      decimal? Kaufpreis     { get; set; } 
      string Zustand         { get; set; } 
      bool SetZustandSafe(string newContent);
      bool SetZustandSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// TUEV and ASU are nullable dates; code showing due dates must handle null.
      /// </summary>
      DateTime? TUEV         { get; set; } 
      DateTime? ASU          { get; set; } 
      /// <summary>
      /// Four tyre strings, each with its own setter pair.
      /// </summary>
      string BereifungVorn   { get; set; } 
      bool SetBereifungVornSafe(string newContent);
      bool SetBereifungVornSafe(string newContent, bool exceptOnCut);
      string BereifungHinten { get; set; } 
      bool SetBereifungHintenSafe(string newContent);
      bool SetBereifungHintenSafe(string newContent, bool exceptOnCut);
      string BereifungOderVorn { get; set; } 
      bool SetBereifungOderVornSafe(string newContent);
      bool SetBereifungOderVornSafe(string newContent, bool exceptOnCut);
      string BereifungOderHinten { get; set; } 
      bool SetBereifungOderHintenSafe(string newContent);
      bool SetBereifungOderHintenSafe(string newContent, bool exceptOnCut);
      string SteuerNr        { get; set; } 
      bool SetSteuerNrSafe(string newContent);
      bool SetSteuerNrSafe(string newContent, bool exceptOnCut);
      decimal? Jahresbetrag  { get; set; } 
      string Kraftstoffart   { get; set; } 
      bool SetKraftstoffartSafe(string newContent);
      bool SetKraftstoffartSafe(string newContent, bool exceptOnCut);
      /// <summary>
      /// Inactive is a plain bool, so it defaults to false and cannot be null, unlike most flags on
      /// other interfaces.
      /// </summary>
      bool Inactive  { get; set; } 
      byte[] SSMA_TimeStamp  { get; set; } 
    }


    /// <summary>
    /// Meter readings keyed by AbleseID, linked to a meter by nullable ZaehlerID.
    /// </summary>
    public interface IVdSwhDatenPlain
    {
      int  AbleseID          { get; set; } 
      Int32? ZaehlerID       { get; set; } 
      /// <summary>
      /// Datum is non-nullable, so every reading always has a date, default(DateTime) if never set.
      /// </summary>
      DateTime Datum        { get; set; } 
      /// <summary>
      /// Zaehlerstand, Verbrauch, ZaehlerOffset and ZaehlerAnzeige are separate nullable decimals;
      /// the interface does not derive one from the others.
      /// </summary>
      decimal? Zaehlerstand  { get; set; } 
      decimal? Verbrauch     { get; set; } 
      bool? Versorgerablese  { get; set; } 
      decimal? ZaehlerOffset { get; set; } 
      decimal? ZaehlerAnzeige { get; set; } 
      /// <summary>
      /// UseFaktor is bool?, and EinheitNachFaktor text is set on its own with its setter pair.
      /// </summary>
      bool? UseFaktor        { get; set; } 
      string EinheitNachFaktor { get; set; } 
      bool SetEinheitNachFaktorSafe(string newContent);
      bool SetEinheitNachFaktorSafe(string newContent, bool exceptOnCut);
      string Notiz           { get; set; } 
      bool SetNotizSafe(string newContent);
      bool SetNotizSafe(string newContent, bool exceptOnCut);
      bool? ZaehlerOffsetChanged { get; set; } 
      Int32? KennzeichnungID { get; set; } 
      Int32? ErinnerungID    { get; set; } 
      byte[] SSMA_TimeStamp  { get; set; } 
    }


    /// <summary>
    /// Price records per meter and date, with nullable yearly price, monthly payment, unit price,
    /// tax and factor, and no string members, so no safe setters.
    /// </summary>
    public interface IVdSwhGrundwertPlain
    {
      int GrundwertID        { get; set; }
      Int32? ZaehlerID       { get; set; }
      /// <summary>
      /// As in the readings interface, Datum is a non-nullable DateTime while every amount here is
      /// nullable.
      /// </summary>
      DateTime Datum         { get; set; }
      decimal? PreisProJahr  { get; set; }
      decimal? AbschlagProMonat { get; set; }
      decimal? PreisProEinheit { get; set; }
      decimal? MwST          { get; set; }
      decimal? Faktor        { get; set; }
      byte[] SSMA_TimeStamp  { get; set; }
    }
}
