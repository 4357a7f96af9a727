/*
 * Declares a CarMaVertrag record: a key, nullable links VDAutoTypID, DokumentID and AdresseID,
 * several strings with their SetXSafe overloads, and nullable numeric and date fields.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ICarMaVertragPlain
    {
		int VertragID { get;set; }
		int? VDAutoTypID { get;set; }
		int? DokumentID { get;set; }
		string Bezeichnung { get;set; }
		bool SetBezeichnungSafe(string newContent);
		bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
		int? AdresseID { get;set; }
		string VersScheinNr { get;set; }
		bool SetVersScheinNrSafe(string newContent);
		bool SetVersScheinNrSafe(string newContent, bool exceptOnCut);
		string VersArt { get;set; }
		bool SetVersArtSafe(string newContent);
		bool SetVersArtSafe(string newContent, bool exceptOnCut);
		decimal? Selbstbeteiligung { get;set; }
		DateTime? VersichertSeit { get;set; }
		/// <summary>
		/// SFKlasse is int?, while Selbstbeteiligung, Beitragssatz, ZuschlagNachlass and Preis are
		/// decimal?. Any of them may be null independently of the others.
		/// </summary>
		int? SFKlasse { get;set; }
		decimal? Beitragssatz { get;set; }
		decimal? ZuschlagNachlass { get;set; }
		decimal? Preis { get;set; }
		string Zahlweise { get;set; }
		bool SetZahlweiseSafe(string newContent);
		bool SetZahlweiseSafe(string newContent, bool exceptOnCut);
		string Details { get;set; }
		bool SetDetailsSafe(string newContent);
		bool SetDetailsSafe(string newContent, bool exceptOnCut);
		byte[] SSMA_TimeStamp { get;set; }
	}
}
