/*
 * Declares a DepotOrder record. WertpapierID, KontoID and OrderDatum are non-nullable, so every
 * instance carries a value for them. VerrechnungskontoID, BuchungID and Valuta may be null. The
 * many decimal? members hold price, fee and further amount fields, each nullable on its own.
 * Waehrung, Bemerkung and Tendenz have SetXSafe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IDepotOrderPlain
    {
		int DepotOrderID { get;set; }
		int? VerrechnungskontoID { get;set; }
		int WertpapierID { get;set; }
		int KontoID { get;set; }
		int? BuchungID { get;set; }
		string Waehrung { get;set; }
		bool SetWaehrungSafe(string newContent);
		bool SetWaehrungSafe(string newContent, bool exceptOnCut);
		DateTime OrderDatum { get;set; }
		DateTime? Valuta { get;set; }
		/// <summary>
		/// OrderTyp is short?, the only short member in these interfaces. A set value must lie
		/// between -32768 and 32767.
		/// </summary>
		short? OrderTyp { get;set; }
		decimal? Cashflow { get;set; }
		decimal? Nennwert { get;set; }
		decimal? Kurs { get;set; }
		/// <summary>
		/// Kurs, WechselKurs, Kurs2 and the other amount members are decimal? rather than double,
		/// so set values keep exact decimal digits.
		/// </summary>
		decimal? WechselKurs { get;set; }
		decimal? Courtage { get;set; }
		decimal? Spesen { get;set; }
		decimal? FremdSpesen { get;set; }
		decimal? Gebuehren { get;set; }
		decimal? Zwischengewinn { get;set; }
		decimal? ZASt { get;set; }
		decimal? SolZ { get;set; }
		decimal? Nennwert2 { get;set; }
		decimal? Stueckzinsen { get;set; }
		int? OSTyp { get;set; }
		decimal? Kurs2 { get;set; }
		decimal? KESt { get;set; }
		decimal? KOSt { get;set; }
		decimal? QSt_Anrechenbar { get;set; }
		decimal? QSt_Erstattbar { get;set; }
		decimal? Dividendenanteil { get;set; }
		string Bemerkung { get;set; }
		bool SetBemerkungSafe(string newContent);
		bool SetBemerkungSafe(string newContent, bool exceptOnCut);
		decimal? Bestand { get;set; }
		decimal? MittKaufKurs { get;set; }
		decimal? MittKaufDevKurs { get;set; }
		decimal? ZinsUndDivi { get;set; }
		string Tendenz { get;set; }
		bool SetTendenzSafe(string newContent);
		bool SetTendenzSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// DSV_Valuta is a nullable date and DSV_Wert a nullable decimal. Either can be null while
		/// the other is set.
		/// </summary>
		DateTime? DSV_Valuta { get;set; }
		decimal? DSV_Wert { get;set; }
		/// <summary>
		/// Changed is bool? and capitalised here, whereas IBuchungPlain declares lowercase changed.
		/// </summary>
		bool? Changed { get;set; }
		int? KennzeichnungID { get;set; }
		decimal? Kirchensteuer { get;set; }
		decimal? Abgeltungssteuer { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
		int? ErinnerungID { get;set; }
	}
}
