/*
 * Declares a DepotBuchung record. Buchungsdatum, Valuta, Betrag and BetragHauswaehrung are
 * non-nullable. KontoID and WertpapierID are nullable. Name strings such as Kontoname,
 * WertpapierName and Kategoriename sit beside the ids, each with two SetXSafe overloads returning
 * bool.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IDepotBuchungPlain
    {
		int DepotBuchungID { get;set; }
		DateTime Buchungsdatum { get;set; }
		DateTime Valuta { get;set; }
		int? KontoID { get;set; }
		string Kontoname { get;set; }
		bool SetKontonameSafe(string newContent);
		bool SetKontonameSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// Betrag and BetragHauswaehrung are separate non-nullable decimals. This contract does not
		/// derive one from the other.
		/// </summary>
		decimal Betrag { get;set; }
		decimal BetragHauswaehrung { get;set; }
		int? WertpapierID { get;set; }
		string WertpapierName { get;set; }
		bool SetWertpapierNameSafe(string newContent);
		bool SetWertpapierNameSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// Standort is int? here, while IBerichtPlain declares a string Standort. The two members
		/// share a name but not a type.
		/// </summary>
		int? Standort { get;set; }
		string Verwendungszweck { get;set; }
		bool SetVerwendungszweckSafe(string newContent);
		bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);
		string WaehrungKuerzel { get;set; }
		bool SetWaehrungKuerzelSafe(string newContent);
		bool SetWaehrungKuerzelSafe(string newContent, bool exceptOnCut);
		string Kategoriename { get;set; }
		bool SetKategorienameSafe(string newContent);
		bool SetKategorienameSafe(string newContent, bool exceptOnCut);
		byte[] SSMA_TimeStamp { get;set; }
	}
}
