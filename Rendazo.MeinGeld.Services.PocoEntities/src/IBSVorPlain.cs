/*
 * Declares a partial interface whose members all have public get and set. They are an int HypoID,
 * many nullable decimal, int, bool, byte and DateTime values, five text members and a byte-array
 * stamp. Each text member also has two Set…Safe overloads that return bool, the second taking an
 * exceptOnCut flag, and no other member has them. Because the interface is partial, other
 * declarations of the same name can add members that an implementing type must also supply.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBSVorPlain
	{

	/// <summary>
	/// HypoID is a plain int, so unlike the Nullable members it can never read as null and needs no
	/// HasValue check.
	/// </summary>
	int HypoID { get; set; }
	/// <summary>
	/// BausparID is nullable here but a plain int in IBausparPlain, so moving a value between the
	/// two needs an explicit decision for the null case.
	/// </summary>
	System.Nullable<int> BausparID { get; set; }
	System.Nullable<bool> Variabel { get; set; }
	string Bezeichnung { get; set; }
	bool SetBezeichnungSafe(string newContent);
	bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
	string Institut { get; set; }
	bool SetInstitutSafe(string newContent);
	bool SetInstitutSafe(string newContent, bool exceptOnCut);
	System.Nullable<decimal> NominalBetrag { get; set; }
	System.Nullable<decimal> NominalZins { get; set; }
	/// <summary>
	/// AnfangstilgungProz and AnfangsTilgungDEM are separate properties with no link in the
	/// contract, so setting one leaves the other unchanged; the same holds for the Disagio,
	/// KreditGebuehr and CAPGebuehr pairs.
	/// </summary>
	System.Nullable<decimal> AnfangstilgungProz { get; set; }
	System.Nullable<decimal> AnfangsTilgungDEM { get; set; }
	/// <summary>
	/// VertragAbDate, ErsteRateDate and the other dates are independent nullable values, and
	/// nothing in the contract orders them, so any ordering between them must be checked by the
	/// code that uses them.
	/// </summary>
	System.Nullable<System.DateTime> VertragAbDate { get; set; }
	System.Nullable<System.DateTime> ErsteRateDate { get; set; }
	System.Nullable<int> VMNRatenTermin { get; set; }
	System.Nullable<int> RatenTermin { get; set; }
	System.Nullable<System.DateTime> VerrechnungsDate { get; set; }
	System.Nullable<int> VMNTermin { get; set; }
	System.Nullable<int> Termin { get; set; }
	System.Nullable<int> Zinsfestschreibung { get; set; }
	System.Nullable<int> TilgFreiMonate { get; set; }
	System.Nullable<decimal> DisagioBetrag { get; set; }
	System.Nullable<decimal> DisagioProzent { get; set; }
	System.Nullable<bool> MitFinanziert { get; set; }
	System.Nullable<bool> KontenGebMitFinanz { get; set; }
	System.Nullable<decimal> KontoFuehrungsgebuehr { get; set; }
	System.Nullable<decimal> KreditGebuehrDEM { get; set; }
	System.Nullable<decimal> KreditGebuehrProz { get; set; }
	System.Nullable<bool> KreditgebMitFinanz { get; set; }
	System.Nullable<bool> KreditGebAbschlag { get; set; }
	System.Nullable<decimal> Wertermittlung { get; set; }
	System.Nullable<decimal> Restschuldversicherung { get; set; }
	System.Nullable<decimal> SonstigeGebuehren { get; set; }
	System.Nullable<decimal> BereitstellungsZinsen { get; set; }
	System.Nullable<int> BZinsfreieMonate { get; set; }
	System.Nullable<decimal> TeilZuschlag { get; set; }
	System.Nullable<decimal> TeilZinsZuschlag { get; set; }
	System.Nullable<bool> Abloesung { get; set; }
	System.Nullable<int> AbloeseDBIndex { get; set; }
	System.Nullable<int> AbloeseTyp { get; set; }
	System.Nullable<bool> Tilgungsdarlehen { get; set; }
	System.Nullable<decimal> VorfaelligGeb { get; set; }
	System.Nullable<System.DateTime> VorfaelligDate { get; set; }
	System.Nullable<decimal> CAPGebuehrDEM { get; set; }
	System.Nullable<decimal> CAPGebuehrProz { get; set; }
	System.Nullable<bool> CAPgebMitFinanz { get; set; }
	System.Nullable<bool> CAPGebAbschlag { get; set; }
	System.Nullable<bool> ZinsEndfaellig { get; set; }
	string Verwendungszweck { get; set; }
	bool SetVerwendungszweckSafe(string newContent);
	bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);
	string Infos { get; set; }
	bool SetInfosSafe(string newContent);
	bool SetInfosSafe(string newContent, bool exceptOnCut);
	string Notizen { get; set; }
	bool SetNotizenSafe(string newContent);
	bool SetNotizenSafe(string newContent, bool exceptOnCut);
	/// <summary>
	/// HoeheErsteRate is an int among decimal amounts, so a decimal needs an explicit cast that
	/// truncates toward zero; (int)-3.6m becomes -3.
	/// </summary>
	System.Nullable<int> HoeheErsteRate { get; set; }
	System.Nullable<bool> ZinsKumulu { get; set; }
	System.Nullable<bool> BereitZinsAt { get; set; }
	System.Nullable<bool> TilgSofort { get; set; }
	System.Nullable<System.DateTime> TilgVerrechDate { get; set; }
	System.Nullable<int> TMNTermin { get; set; }
	System.Nullable<int> TilgTermin { get; set; }
	System.Nullable<bool> RateRestschuld { get; set; }
	System.Nullable<decimal> ZinsNachFest { get; set; }
	/// <summary>
	/// Usance is a nullable byte, limited to 0 through 255; an unchecked (byte) cast of the int 256
	/// stores 0.
	/// </summary>
	System.Nullable<byte> Usance { get; set; }
	System.Nullable<decimal> LfdGeb { get; set; }
	System.Nullable<System.DateTime> LfdGebBeginn { get; set; }
	System.Nullable<int> LfdGebIntervall { get; set; }
	System.Nullable<bool> LfdGebMitFinaz { get; set; }
	System.Nullable<bool> TilgungsFrei { get; set; }
	System.Nullable<decimal> LfdGeb2 { get; set; }
	System.Nullable<System.DateTime> LfdGebBeginn2 { get; set; }
	System.Nullable<int> LfdGebIntervall2 { get; set; }
	System.Nullable<bool> LfdGebMitFinaz2 { get; set; }
	System.Nullable<decimal> EinGeb { get; set; }
	System.Nullable<bool> EinGebMitFinaz { get; set; }
	System.Nullable<bool> EinGebZuschlag { get; set; }
	System.Nullable<decimal> EinGeb2 { get; set; }
	System.Nullable<bool> EinGebMitFinaz2 { get; set; }
	System.Nullable<bool> EinGebZuschlag2 { get; set; }
	System.Nullable<int> KtoGebIntervall { get; set; }
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBSVorPlain
} // Namespace
