/*
 * Declares the full get/set property set for a record keyed by the non-nullable KontoID. Its
 * members are identifiers, balances, rates and fees as nullable decimals, many nullable int and
 * bool options, dates, a Guid and byte[] data. Every string property is followed by two
 * bool-returning Set<Name>Safe overloads, one with an extra exceptOnCut flag, so callers can
 * assign a string either through the plain setter or through those methods. A small group of
 * value-type members is non-nullable and must always carry a value.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public interface IKontoPlain
	{
		int KontoID { get; set; }
		/// <summary>
		/// KontotypID cannot be null, unlike the other int references such as GegenkontoID or
		/// WaehrungID.
		/// </summary>
		int KontotypID { get; set; }
		string BLZ { get; set; }
		bool SetBLZSafe(string newContent);
		bool SetBLZSafe(string newContent, bool exceptOnCut);
		string Kontonummer { get; set; }
		bool SetKontonummerSafe(string newContent);
		bool SetKontonummerSafe(string newContent, bool exceptOnCut);
		string Kontoname { get; set; }
		bool SetKontonameSafe(string newContent);
		bool SetKontonameSafe(string newContent, bool exceptOnCut);
		string Kontowaehrung { get; set; }
		bool SetKontowaehrungSafe(string newContent);
		bool SetKontowaehrungSafe(string newContent, bool exceptOnCut);
		string HBCIUnterkonto { get; set; }
		bool SetHBCIUnterkontoSafe(string newContent);
		bool SetHBCIUnterkontoSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// AdresseID is a required int while AdresseID2 is int?, so only the second address
		/// reference may be absent.
		/// </summary>
		int AdresseID { get; set; }
		int? AdresseID2 { get; set; }
		/// <summary>
		/// Eroeffnungssaldo, Kontostand and Bankkontostand are separate nullable decimals, and none
		/// is derived from another within this contract.
		/// </summary>
		decimal? Eroeffnungssaldo { get; set; }
		decimal? Kontostand { get; set; }
		int? OnlineZugang { get; set; }
		int? OnlineZeitraum { get; set; }
		/// <summary>
		/// AbgleichArt and AbgleichGenauigkeit are non-nullable ints, so every implementer must
		/// supply a value for them.
		/// </summary>
		int AbgleichArt { get; set; }
		int AbgleichGenauigkeit { get; set; }
		/// <summary>
		/// SaldoVom, LUAbfrage, Vertragsabschluss and LetzteAktualisierungAm are nullable dates, so
		/// code reading them must handle null before comparing.
		/// </summary>
		DateTime? SaldoVom { get; set; }
		DateTime? LUAbfrage { get; set; }
		decimal? Bankkontostand { get; set; }
		int? GegenkontoID { get; set; }
		int? ZinskategorieID { get; set; }
		decimal? Dispolimit { get; set; }
		decimal? Dispozins { get; set; }
		decimal? HabenZins { get; set; }
		decimal? SollZins { get; set; }
		decimal? Kontofuehrungsgebuehr { get; set; }
		decimal? MwstVorgabe { get; set; }
		decimal? Freistellungssumme { get; set; }
		string Kontobeschreibung { get; set; }
		bool SetKontobeschreibungSafe(string newContent);
		bool SetKontobeschreibungSafe(string newContent, bool exceptOnCut);
		int? Verrechnungstyp { get; set; }
		int? MinMaxStatus { get; set; }
		/// <summary>
		/// Max and Min are independent nullable decimals, and the contract itself does not require
		/// Min to be at most Max.
		/// </summary>
		decimal? Max { get; set; }
		decimal? Min { get; set; }
		DateTime? Vertragsabschluss { get; set; }
		int? Laufzeit { get; set; }
		int? Laufzeittyp { get; set; }
		int? Zahlungshaeufigkeit { get; set; }
		string KKHerausgeber { get; set; }
		bool SetKKHerausgeberSafe(string newContent);
		bool SetKKHerausgeberSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// Validbis is typed string, not DateTime like SaldoVom or Vertragsabschluss, so date
		/// comparisons on it need parsing first.
		/// </summary>
		string Validbis { get; set; }
		bool SetValidbisSafe(string newContent);
		bool SetValidbisSafe(string newContent, bool exceptOnCut);
		string Notrufnummer { get; set; }
		bool SetNotrufnummerSafe(string newContent);
		bool SetNotrufnummerSafe(string newContent, bool exceptOnCut);
		decimal? Jahresgebuehr { get; set; }
		/// <summary>
		/// AbhebungsgebuehrBetrag and AbhebungsgebuehrProzent are two independent nullable
		/// decimals, so either, both or neither may be set.
		/// </summary>
		decimal? AbhebungsgebuehrBetrag { get; set; }
		decimal? AbhebungsgebuehrProzent { get; set; }
		decimal? Auslandsgebuehr { get; set; }
		int? Abrechnungstag { get; set; }
		decimal? KreditAnlageBetrag { get; set; }
		int? Disagiotyp { get; set; }
		decimal? Disagio { get; set; }
		decimal? Laufenderbetrag { get; set; }
		decimal? Teilauszahlungsgebuehr { get; set; }
		decimal? Restzahlung { get; set; }
		bool? AutoErzeugung { get; set; }
		int? Verzinsungstyp { get; set; }
		int? Verzinsungam { get; set; }
		bool? Hypothek { get; set; }
		bool? KreditZinssteuer { get; set; }
		int? Kreditgebuehrtyp { get; set; }
		decimal? Kreditgebuehr { get; set; }
		int? TilgungskategorieID { get; set; }
		int? VLWann { get; set; }
		decimal? VLBetrag { get; set; }
		int? VLZahlungam { get; set; }
		/// <summary>
		/// Bestaetigung and Aktualisieren are non-nullable, unlike the neighbouring Uebernehmen and
		/// Anzeigen, so they have no unset state.
		/// </summary>
		int Bestaetigung { get; set; }
		bool? Uebernehmen { get; set; }
		bool Aktualisieren { get; set; }
		int? Medium { get; set; }
		bool? Anzeigen { get; set; }
		/// <summary>
		/// Wertsteigerung1 and Wertsteigerung2 are two parallel nullable decimals with no declared
		/// relation between them.
		/// </summary>
		decimal? Wertsteigerung1 { get; set; }
		decimal? Wertsteigerung2 { get; set; }
		bool? SammlerSeparat { get; set; }
		int? FPlanMasterID { get; set; }
		int? KreditId { get; set; }
		int? KreditTyp { get; set; }
		bool? KreditAuto { get; set; }
		int? KreditZvId { get; set; }
		bool? KontoAktiv { get; set; }
		int? NewOrder { get; set; }
		string URL { get; set; }
		bool SetURLSafe(string newContent);
		bool SetURLSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// AccountSetupData, like Settings and Additional, is a plain string, and any structure
		/// inside it is not expressed by this contract.
		/// </summary>
		string AccountSetupData { get; set; }
		bool SetAccountSetupDataSafe(string newContent);
		bool SetAccountSetupDataSafe(string newContent, bool exceptOnCut);
		int? AuszugOrdner { get; set; }
		int? WaehrungID { get; set; }
		/// <summary>
		/// WaehrungSymbol is a string that sits beside the int? WaehrungID and the string
		/// Kontowaehrung, and the contract does not keep the three in step.
		/// </summary>
		string WaehrungSymbol { get; set; }
		bool SetWaehrungSymbolSafe(string newContent);
		bool SetWaehrungSymbolSafe(string newContent, bool exceptOnCut);
		int? LetzteKtoAuszugNr { get; set; }
		string InstitutsMeldungMD5 { get; set; }
		bool SetInstitutsMeldungMD5Safe(string newContent);
		bool SetInstitutsMeldungMD5Safe(string newContent, bool exceptOnCut);
		bool? AutoBestandsabfrage { get; set; }
		string GKInterneID { get; set; }
		bool SetGKInterneIDSafe(string newContent);
		bool SetGKInterneIDSafe(string newContent, bool exceptOnCut);
		decimal? GKMaxBetrag { get; set; }
		decimal? GKLimit { get; set; }
		string GKKartentyp { get; set; }
		bool SetGKKartentypSafe(string newContent);
		bool SetGKKartentypSafe(string newContent, bool exceptOnCut);
		string ShortCut { get; set; }
		bool SetShortCutSafe(string newContent);
		bool SetShortCutSafe(string newContent, bool exceptOnCut);
		int? KennzeichnungID { get; set; }
		int? ErinnerungID { get; set; }
		/// <summary>
		/// IBAN and BIC sit beside BLZ and Kontonummer as separate string members, each with its
		/// own Set...Safe pair.
		/// </summary>
		string IBAN { get; set; }
		bool SetIBANSafe(string newContent);
		bool SetIBANSafe(string newContent, bool exceptOnCut);
		string BIC { get; set; }
		bool SetBICSafe(string newContent);
		bool SetBICSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// KontaktID is a string with Set...Safe overloads, whereas ContactID further down is int?.
		/// They are distinct members, and neither is derived from the other.
		/// </summary>
		string KontaktID { get; set; }
		bool SetKontaktIDSafe(string newContent);
		bool SetKontaktIDSafe(string newContent, bool exceptOnCut);
		string HBCIName { get; set; }
		bool SetHBCINameSafe(string newContent);
		bool SetHBCINameSafe(string newContent, bool exceptOnCut);
		bool? UAKeinBisDatum { get; set; }
		bool? AktualisierenBestand { get; set; }
		bool? AktualisierenBoerse { get; set; }
		string BankKontonummer { get; set; }
		bool SetBankKontonummerSafe(string newContent);
		bool SetBankKontonummerSafe(string newContent, bool exceptOnCut);
		bool? Favorit { get; set; }
		string Blob { get; set; }
		bool SetBlobSafe(string newContent);
		bool SetBlobSafe(string newContent, bool exceptOnCut);
		string TANMedium { get; set; }
		bool SetTANMediumSafe(string newContent);
		bool SetTANMediumSafe(string newContent, bool exceptOnCut);
		string Sicherheitsfunktion { get; set; }
		bool SetSicherheitsfunktionSafe(string newContent);
		bool SetSicherheitsfunktionSafe(string newContent, bool exceptOnCut);
		int? KontotickerAktiv { get; set; }
		int? BSEAktiv { get; set; }
		bool? IgnoreForBudget { get; set; }
		string UmsaetzeAmGrenztag { get; set; }
		bool SetUmsaetzeAmGrenztagSafe(string newContent);
		bool SetUmsaetzeAmGrenztagSafe(string newContent, bool exceptOnCut);
		DateTime? LetzteAktualisierungAm { get; set; }
		string HBCIVersion { get; set; }
		bool SetHBCIVersionSafe(string newContent);
		bool SetHBCIVersionSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// SSMA_TimeStamp, like the other non-string members, has only the property setter and no
		/// Set...Safe overload.
		/// </summary>
		byte[] SSMA_TimeStamp { get; set; }
		string Settings { get; set; }
		bool SetSettingsSafe(string newContent);
		bool SetSettingsSafe(string newContent, bool exceptOnCut);
		DateTime? AgreedServerBanking { get; set; }
		bool? BatchBooking { get; set; }
		string PinBezeichnung { get; set; }
		bool SetPinBezeichnungSafe(string newContent);
		bool SetPinBezeichnungSafe(string newContent, bool exceptOnCut);
		bool? AusgleichErstellen { get; set; }
		string CID { get; set; }
		bool SetCIDSafe(string newContent);
		bool SetCIDSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// HandlePortfolioMethod and HandleDevisenMethod are non-nullable ints, so a value is
		/// always present.
		/// </summary>
		int HandlePortfolioMethod { get; set; }
		int HandleDevisenMethod { get; set; }
		string CreditorId { get; set; }
		bool SetCreditorIdSafe(string newContent);
		bool SetCreditorIdSafe(string newContent, bool exceptOnCut);
		bool? GegenbuchungErzeugen { get; set; }
		int? ContactID { get; set; }
		string Additional { get; set; }
		bool SetAdditionalSafe(string newContent);
		bool SetAdditionalSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// AutoAccountStatementOption and AutoAccountStatementTime are non-nullable ints, while
		/// LastAutoAccountStatement is DateTime? and may be absent.
		/// </summary>
		int AutoAccountStatementOption { get; set; }
		int AutoAccountStatementTime { get; set; }
		DateTime? LastAutoAccountStatement { get; set; }
		/// <summary>
		/// FbGuid is Guid?, so it can be null rather than carrying a Guid value.
		/// </summary>
		Guid? FbGuid { get; set; }
		string UserBankname { get; set; }
		bool SetUserBanknameSafe(string newContent);
		bool SetUserBanknameSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// SaldoDifferenceFutureBookings is non-nullable, unlike every other decimal member here,
		/// so it always holds a number.
		/// </summary>
		decimal SaldoDifferenceFutureBookings { get; set; }
		/// <summary>
		/// AddNonBookedToProgrammSaldo is bool?, giving three states: true, false and unset.
		/// </summary>
		bool? AddNonBookedToProgrammSaldo { get; set; }


	}
}
