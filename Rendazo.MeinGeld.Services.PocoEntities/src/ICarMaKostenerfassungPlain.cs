/*
 * Declares a CarMaKostenerfassung entry: a key, nullable links VDAutoTypID, DokumentID, BuchungID
 * and AdresseID, a date, several nullable decimals, a Vollgetankt flag, and strings such as
 * Kategorie, Ort and Kraftstoffart, each with two SetXSafe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ICarMaKostenerfassungPlain
    {
		int KostenID { get;set; }
		int? VDAutoTypID { get;set; }
		int? DokumentID { get;set; }
		DateTime? Datum { get;set; }
		decimal? Kilometerstand { get;set; }
		decimal? Fuellmenge { get;set; }
		string Kategorie { get;set; }
		bool SetKategorieSafe(string newContent);
		bool SetKategorieSafe(string newContent, bool exceptOnCut);
		string Bezeichnung { get;set; }
		bool SetBezeichnungSafe(string newContent);
		bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
		decimal? Betrag { get;set; }
		string Details { get;set; }
		bool SetDetailsSafe(string newContent);
		bool SetDetailsSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// Tankkilometer, Preis, LiterPro100 and PreisKm are settable decimal? members next to
		/// Fuellmenge and Betrag. This contract declares no formula linking them, so each can be
		/// set or left null on its own.
		/// </summary>
		decimal? Tankkilometer { get;set; }
		decimal? Preis { get;set; }
		decimal? LiterPro100 { get;set; }
		decimal? PreisKm { get;set; }
		bool? Vollgetankt { get;set; }
		int? BuchungID { get;set; }
		string Ort { get;set; }
		bool SetOrtSafe(string newContent);
		bool SetOrtSafe(string newContent, bool exceptOnCut);
		string Kraftstoffart { get;set; }
		bool SetKraftstoffartSafe(string newContent);
		bool SetKraftstoffartSafe(string newContent, bool exceptOnCut);
		int? AdresseID { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
	}
}
