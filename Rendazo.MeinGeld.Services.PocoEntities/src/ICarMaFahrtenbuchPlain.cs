/*
 * Declares a CarMaFahrtenbuch entry linked through a nullable VDAutoTypID. It holds Abfahrt and
 * Ankunft times, place and purpose strings, the decimals Entfernung and Kilometerstand, a Vorlage
 * flag and a Bezeichnung. Each string has two SetXSafe overloads returning bool.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ICarMaFahrtenbuchPlain
    {
		/// <summary>
		/// The key is named FahrtenbuchID, not CarMaFahrtenbuchID, so code that builds key names
		/// from the interface name would not match it.
		/// </summary>
		int FahrtenbuchID { get;set; }
		int? VDAutoTypID { get;set; }
		/// <summary>
		/// Abfahrt and Ankunft are independent nullable DateTime values. The interface requires
		/// neither to be set and does not order them.
		/// </summary>
		DateTime? Abfahrt { get;set; }
		DateTime? Ankunft { get;set; }
		string Anlass { get;set; }
		bool SetAnlassSafe(string newContent);
		bool SetAnlassSafe(string newContent, bool exceptOnCut);
		string Abfahrtsort { get;set; }
		bool SetAbfahrtsortSafe(string newContent);
		bool SetAbfahrtsortSafe(string newContent, bool exceptOnCut);
		string Ankunftsort { get;set; }
		bool SetAnkunftsortSafe(string newContent);
		bool SetAnkunftsortSafe(string newContent, bool exceptOnCut);
		string Fahrtzweck { get;set; }
		bool SetFahrtzweckSafe(string newContent);
		bool SetFahrtzweckSafe(string newContent, bool exceptOnCut);
		decimal? Entfernung { get;set; }
		decimal? Kilometerstand { get;set; }
		bool? Vorlage { get;set; }
		string Bezeichnung { get;set; }
		bool SetBezeichnungSafe(string newContent);
		bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
		byte[] SSMA_TimeStamp { get;set; }
	}
}
