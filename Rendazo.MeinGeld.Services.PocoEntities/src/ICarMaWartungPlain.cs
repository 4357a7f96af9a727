/*
 * Declares a CarMaWartung entry: a key, nullable links, a Wartungsdatum, Kilometerstand and
 * Rechnungsbetrag, plus Kategorie, Bezeichnung and Details strings with SetXSafe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ICarMaWartungPlain
    {
		int WartungID { get;set; }
		int? VDAutoTypID { get;set; }
		int? DokumentID { get;set; }
		DateTime? Wartungsdatum { get;set; }
		/// <summary>
		/// RechnungVonAdresseID is int?, so an entry can exist without it.
		/// </summary>
		int? RechnungVonAdresseID { get;set; }
		decimal? Kilometerstand { get;set; }
		string Kategorie { get;set; }
		bool SetKategorieSafe(string newContent);
		bool SetKategorieSafe(string newContent, bool exceptOnCut);
		decimal? Rechnungsbetrag { get;set; }
		string Bezeichnung { get;set; }
		bool SetBezeichnungSafe(string newContent);
		bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
		string Details { get;set; }
		bool SetDetailsSafe(string newContent);
		bool SetDetailsSafe(string newContent, bool exceptOnCut);
		byte[] SSMA_TimeStamp { get;set; }
	}
}
