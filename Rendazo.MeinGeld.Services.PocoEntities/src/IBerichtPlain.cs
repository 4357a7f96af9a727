/*
 * Declares the property contract for one Bericht record: an int key, text settings, nullable
 * integer codes, date and amount bounds, display flags and a byte array. Each string property has
 * two SetXSafe overloads that return bool, the second adding an exceptOnCut flag. Properties of
 * every other type have only a getter and a setter. Every value-typed member except BerichtID is
 * nullable, so implementers and callers must treat null as its own state, separate from 0 or
 * false.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBerichtPlain
    {
		/// <summary>
		/// BerichtID is the one value-typed member here that cannot be null. Every int, bool,
		/// decimal and DateTime member below is nullable.
		/// </summary>
		int BerichtID { get;set; }
		string BerichtTitel { get;set; }
		/// <summary>
		/// Both overloads return bool. The interface fixes no relation between them, or between
		/// them and the BerichtTitel setter, so a caller that needs the outcome must read the
		/// returned value.
		/// </summary>
		bool SetBerichtTitelSafe(string newContent);
		bool SetBerichtTitelSafe(string newContent, bool exceptOnCut);
		string BerichtBeschreibung { get;set; }
		bool SetBerichtBeschreibungSafe(string newContent);
		bool SetBerichtBeschreibungSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// BerichtTyp and the many int? members below are plain integer codes with no enumeration
		/// attached in this contract. Consumers must handle null apart from any numeric code.
		/// </summary>
		int? BerichtTyp { get;set; }
		string Felder { get;set; }
		bool SetFelderSafe(string newContent);
		bool SetFelderSafe(string newContent, bool exceptOnCut);
		string Sort { get;set; }
		bool SetSortSafe(string newContent);
		bool SetSortSafe(string newContent, bool exceptOnCut);
		int? Anzeige { get;set; }
		string Felderbreite { get;set; }
		bool SetFelderbreiteSafe(string newContent);
		bool SetFelderbreiteSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// DiagrammLegende, b3D, LegendePosition and Linienanzeigen each have their own nullable
		/// type. Any one of them can be null without the others being null.
		/// </summary>
		int? DiagrammLegende { get;set; }
		bool? b3D { get;set; }
		int? LegendePosition { get;set; }
		bool? Linienanzeigen { get;set; }
		/// <summary>
		/// Restsumme is decimal? rather than double, so a set value keeps exact decimal digits.
		/// </summary>
		decimal? Restsumme { get;set; }
		int? BerichtForm { get;set; }
		int? BerichtIcon { get;set; }
		int? Vertikal { get;set; }
		int? Horizontal { get;set; }
		int? Horizontal2 { get;set; }
		int? DetailBerichtArt { get;set; }
		int? Datum { get;set; }
		/// <summary>
		/// DatumMin and DatumMax are separate nullable members. The interface does not require both
		/// to be set or require DatumMin &lt;= DatumMax, so consumers must cope with one bound
		/// missing or the bounds in either order.
		/// </summary>
		DateTime? DatumMin { get;set; }
		DateTime? DatumMax { get;set; }
		int? Zeitraum { get;set; }
		string BetragWaehrung { get;set; }
		bool SetBetragWaehrungSafe(string newContent);
		bool SetBetragWaehrungSafe(string newContent, bool exceptOnCut);
		int? BetragEinAus { get;set; }
		int? BetragTyp { get;set; }
		bool? BetragFilterBuchung { get;set; }
		/// <summary>
		/// BetragMin and BetragMax work like DatumMin and DatumMax. They are two independent
		/// decimal? bounds with no ordering enforced by this contract.
		/// </summary>
		decimal? BetragMin { get;set; }
		decimal? BetragMax { get;set; }
		int? Gesamtverlauf { get;set; }
		int? EmpfaengerFilter { get;set; }
		string Empfaenger { get;set; }
		bool SetEmpfaengerSafe(string newContent);
		bool SetEmpfaengerSafe(string newContent, bool exceptOnCut);
		string Konto { get;set; }
		bool SetKontoSafe(string newContent);
		bool SetKontoSafe(string newContent, bool exceptOnCut);
		string Kontengruppe { get;set; }
		bool SetKontengruppeSafe(string newContent);
		bool SetKontengruppeSafe(string newContent, bool exceptOnCut);
		string Art { get;set; }
		bool SetArtSafe(string newContent);
		bool SetArtSafe(string newContent, bool exceptOnCut);
		string Standort { get;set; }
		bool SetStandortSafe(string newContent);
		bool SetStandortSafe(string newContent, bool exceptOnCut);
		string Kategorie1 { get;set; }
		bool SetKategorie1Safe(string newContent);
		bool SetKategorie1Safe(string newContent, bool exceptOnCut);
		string Kategorie2 { get;set; }
		bool SetKategorie2Safe(string newContent);
		bool SetKategorie2Safe(string newContent, bool exceptOnCut);
		string Kategorie3 { get;set; }
		bool SetKategorie3Safe(string newContent);
		bool SetKategorie3Safe(string newContent, bool exceptOnCut);
		string Kategorie4 { get;set; }
		bool SetKategorie4Safe(string newContent);
		bool SetKategorie4Safe(string newContent, bool exceptOnCut);
		string Kategorie5 { get;set; }
		bool SetKategorie5Safe(string newContent);
		bool SetKategorie5Safe(string newContent, bool exceptOnCut);
		string Mwst { get;set; }
		bool SetMwstSafe(string newContent);
		bool SetMwstSafe(string newContent, bool exceptOnCut);
		string Freitext { get;set; }
		bool SetFreitextSafe(string newContent);
		bool SetFreitextSafe(string newContent, bool exceptOnCut);
		string Freitexttyp { get;set; }
		bool SetFreitexttypSafe(string newContent);
		bool SetFreitexttypSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// BuchungsnummerVon and BuchungsnummerBis are int?, while BuchNummerVon and BuchNummerBis
		/// further down are strings. The two pairs are distinct members with different types, and
		/// neither pair is tied to the other here.
		/// </summary>
		int? BuchungsnummerVon { get;set; }
		int? BuchungsnummerBis { get;set; }
		int? BerichtSort { get;set; }
		bool? Gestuft { get;set; }
		int? Marks { get;set; }
		string BuchNummerVon { get;set; }
		bool SetBuchNummerVonSafe(string newContent);
		bool SetBuchNummerVonSafe(string newContent, bool exceptOnCut);
		string BuchNummerBis { get;set; }
		bool SetBuchNummerBisSafe(string newContent);
		bool SetBuchNummerBisSafe(string newContent, bool exceptOnCut);
		/// <summary>
		/// Datum2, DatumMin2, DatumMax2 and Zeitraum2 repeat the types of Datum, DatumMin, DatumMax
		/// and Zeitraum as a second, independent set of members.
		/// </summary>
		int? Datum2 { get;set; }
		DateTime? DatumMin2 { get;set; }
		DateTime? DatumMax2 { get;set; }
		int? Zeitraum2 { get;set; }
		int? Ansicht { get;set; }
		int? ArtKonto { get;set; }
		bool? ZeigeUmbuchung { get;set; }
		bool? ZeigeSplitbuchung { get;set; }
		int? LinesPerRow { get;set; }
		bool? TreeView { get;set; }
		string Kennzeichnung { get;set; }
		bool SetKennzeichnungSafe(string newContent);
		bool SetKennzeichnungSafe(string newContent, bool exceptOnCut);
		int? GelesenStatus { get;set; }
		int? LastschriftStatus { get;set; }
		/// <summary>
		/// There is one nullable flag for each of Kategorie1 through Kategorie5. The Keine flags
		/// are independent of the Kategorie strings themselves.
		/// </summary>
		bool? ZeigeKategorie1Keine { get;set; }
		bool? ZeigeKategorie2Keine { get;set; }
		bool? ZeigeKategorie3Keine { get;set; }
		bool? ZeigeKategorie4Keine { get;set; }
		bool? ZeigeKategorie5Keine { get;set; }
		string Depots { get;set; }
		bool SetDepotsSafe(string newContent);
		bool SetDepotsSafe(string newContent, bool exceptOnCut);
		bool? ZeigeAktienGewinn { get;set; }
		bool? ZeigeAktienVerlust { get;set; }
		bool? ZeigeAktienBestand { get;set; }
		bool? Aufsummieren { get;set; }
		bool? NurVerwendeteKategorien { get;set; }
		/// <summary>
		/// SSMA_TimeStamp is a byte array, so it can be null. Using == on two arrays compares
		/// references, not contents.
		/// </summary>
		byte[] SSMA_TimeStamp { get;set; }
	}
}
