/*
 * Declares a BestandsdepotOrder record: an int key, a nullable KontoID, the strings
 * Objektbezeichnung and Bemerkung with their SetXSafe overloads, a nullable Datum, the nullable
 * decimals Bestand, Einzelwert and Gesamtwert, and a byte array.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBestandsdepotOrderPlain
    {
		int BestandsdepotOrderID { get;set; }
		int? KontoID { get;set; }
		string Objektbezeichnung { get;set; }
		bool SetObjektbezeichnungSafe(string newContent);
		bool SetObjektbezeichnungSafe(string newContent, bool exceptOnCut);
		string Bemerkung { get;set; }
		bool SetBemerkungSafe(string newContent);
		bool SetBemerkungSafe(string newContent, bool exceptOnCut);
		DateTime? Datum { get;set; }
		decimal? Bestand { get;set; }
		decimal? Einzelwert { get;set; }
		decimal? Gesamtwert { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
	}
}
