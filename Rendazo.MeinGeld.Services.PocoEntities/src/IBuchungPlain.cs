/*
 * Declares the property contract for a Buchung record. Unlike most interfaces in this namespace,
 * many members are non-nullable value types: the dates, the five KategorieID slots, MWSTSatz,
 * Kurs, Betrag, BetragHauswaehrung and several bool and int fields. These always hold some value.
 * Links such as KontoID, AdresseID and GegenkontoID are int? and may be null. Each string member
 * has two SetXSafe overloads returning bool.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBuchungPlain
    {
		int BuchungID { get;set; }
		/// <summary>
		/// Buchungsdatum and Valuta are non-nullable DateTime, so they cannot express a missing
		/// date. An unset value is default(DateTime), not null.
		/// </summary>
		DateTime Buchungsdatum { get;set; }
		DateTime Valuta { get;set; }
		int? KontoID { get;set; }
		int? AdresseID { get;set; }
		string EmpfBLZ { get;set; }
		bool SetEmpfBLZSafe(string newContent);
		bool SetEmpfBLZSafe(string newContent, bool exceptOnCut);
		string EmpfKontonummer { get;set; }
		bool SetEmpfKontonummerSafe(string newContent);
		bool SetEmpfKontonummerSafe(string newContent, bool exceptOnCut);
		string Empfaenger { get;set; }
		bool SetEmpfaengerSafe(string newContent);
		bool SetEmpfaengerSafe(string newContent, bool exceptOnCut);
		string Vorgang { get;set; }
		bool SetVorgangSafe(string newContent);
		bool SetVorgangSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// KategorieID1 to KategorieID5 are plain int, unlike the int? links around them, so no
		/// slot can be null. An empty slot must be represented by some integer value.
		/// </summary>
		int KategorieID1 { get;set; }
		int KategorieID2 { get;set; }
		int KategorieID3 { get;set; }
		int KategorieID4 { get;set; }
		int KategorieID5 { get;set; }
		int? AutokategorieID1 { get;set; }
		/// <summary>
		/// MWSTSatz, Kurs, BetragHauswaehrung and Betrag are decimal, so rates and amounts use
		/// exact base-10 arithmetic rather than binary floating point.
		/// </summary>
		decimal MWSTSatz { get;set; }
		string Notiz { get;set; }
		bool SetNotizSafe(string newContent);
		bool SetNotizSafe(string newContent, bool exceptOnCut);
		string Verwendungszweck { get;set; }
		bool SetVerwendungszweckSafe(string newContent);
		bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);
		decimal Kurs { get;set; }
		decimal BetragHauswaehrung { get;set; }
		bool Gelesen { get;set; }
		int Buchungstyp { get;set; }
		int Art { get;set; }
		int? GegenkontoID { get;set; }
		/// <summary>
		/// SplittID, GegenkontoID, GegenBuchungID and KtBuchungId are nullable int links. The
		/// interface does not say which records they point to.
		/// </summary>
		int? SplittID { get;set; }
		/// <summary>
		/// The member changed is bool? and spelled in lower case, whereas IDepotOrderPlain declares
		/// Changed. The two members differ in name case.
		/// </summary>
		bool? changed { get;set; }
		string BuchNummer { get;set; }
		bool SetBuchNummerSafe(string newContent);
		bool SetBuchNummerSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// SammlerGuid is a string, while FbGuid further down is typed Guid?. They therefore need
		/// different handling for null, empty and format checks.
		/// </summary>
		string SammlerGuid { get;set; }
		bool SetSammlerGuidSafe(string newContent);
		bool SetSammlerGuidSafe(string newContent, bool exceptOnCut);
		int AnzahlDokumente { get;set; }
		int BelegDruck { get;set; }
		string KontoauszugNr { get;set; }
		bool SetKontoauszugNrSafe(string newContent);
		bool SetKontoauszugNrSafe(string newContent, bool exceptOnCut);
		bool Legitimiert { get;set; }
		int? KennzeichnungID { get;set; }
		string VorlagenName { get;set; }
		bool SetVorlagenNameSafe(string newContent);
		bool SetVorlagenNameSafe(string newContent, bool exceptOnCut);
		string TextSchluessel { get;set; }
		bool SetTextSchluesselSafe(string newContent);
		bool SetTextSchluesselSafe(string newContent, bool exceptOnCut);
		string TSErgaenzung { get;set; }
		bool SetTSErgaenzungSafe(string newContent);
		bool SetTSErgaenzungSafe(string newContent, bool exceptOnCut);
		decimal Betrag { get;set; }
		bool KursManuell { get;set; }
		int? GegenBuchungID { get;set; }
		int? InterneKontoauszugNr { get;set; }
		int? InterneUmsatzabfrageNr { get;set; }
		int? ErinnerungID { get;set; }
		int? TerminID { get;set; }
		int? VertragID { get;set; }
		bool ManuellErwartet { get;set; }
		int? GKTransactionID { get;set; }
		string Hash { get;set; }
		bool SetHashSafe(string newContent);
		bool SetHashSafe(string newContent, bool exceptOnCut);
		DateTime? LTGrenztag { get;set; }
		string Buchungstext { get;set; }
		bool SetBuchungstextSafe(string newContent);
		bool SetBuchungstextSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// This byte array can be null, and == compares array references, not the bytes they hold.
		/// </summary>
		byte[] SSMA_TimeStamp { get;set; }
		string EndToEndID { get;set; }
		bool SetEndToEndIDSafe(string newContent);
		bool SetEndToEndIDSafe(string newContent, bool exceptOnCut);
		string CustomerReference { get;set; }
		bool SetCustomerReferenceSafe(string newContent);
		bool SetCustomerReferenceSafe(string newContent, bool exceptOnCut);
		string MandateReference { get;set; }
		bool SetMandateReferenceSafe(string newContent);
		bool SetMandateReferenceSafe(string newContent, bool exceptOnCut);
		string CreditorID { get;set; }
		bool SetCreditorIDSafe(string newContent);
		bool SetCreditorIDSafe(string newContent, bool exceptOnCut);
		string OriginatorID { get;set; }
		bool SetOriginatorIDSafe(string newContent);
		bool SetOriginatorIDSafe(string newContent, bool exceptOnCut);
		string DeviatingClient { get;set; }
		bool SetDeviatingClientSafe(string newContent);
		bool SetDeviatingClientSafe(string newContent, bool exceptOnCut);
		int? DirDebType { get;set; }
		DateTime? MandateDate { get;set; }
		int? SteuerRelevanz { get;set; }
		/// <summary>
		/// SteuerAbschreibung and SteuerAbschreibungsdauer are non-nullable bool and int. A default
		/// false or 0 therefore cannot be told apart from a value that was set explicitly.
		/// </summary>
		bool SteuerAbschreibung { get;set; }
		int SteuerAbschreibungsdauer { get;set; }
		int? KtBuchungId { get;set; }
		DateTime? AuswDate { get;set; }
		bool Fixkosten { get;set; }
		/// <summary>
		/// FbGuid is the only Guid-typed member in these interfaces. Being nullable, it separates
		/// no value from Guid.Empty.
		/// </summary>
		Guid? FbGuid { get;set; }
		string DifferentOriginator { get;set; }
		bool SetDifferentOriginatorSafe(string newContent);
		bool SetDifferentOriginatorSafe(string newContent, bool exceptOnCut);
	}
}
