/*
 * Declares a DokumentKeyword row: nullable KeywordID, DokumentID and AdresseID links, plus value
 * fields Wert, Datum, Betrag and Waehrung, with SetXSafe overloads for the strings.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IDokumentKeywordPlain
    {
		int DokumentKeywordID { get;set; }
		int? KeywordID { get;set; }
		int? DokumentID { get;set; }
		int? AdresseID { get;set; }
		/// <summary>
		/// Wert, Datum and Betrag are separate members of different types. Any of them may be set
		/// or left null independently.
		/// </summary>
		string Wert { get;set; }
		bool SetWertSafe(string newContent);
		bool SetWertSafe(string newContent, bool exceptOnCut);
		DateTime? Datum { get;set; }
		decimal? Betrag { get;set; }
		string Waehrung { get;set; }
		bool SetWaehrungSafe(string newContent);
		bool SetWaehrungSafe(string newContent, bool exceptOnCut);
		byte[] SSMA_TimeStamp { get;set; }
	}
}
