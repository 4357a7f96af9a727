/*
 * Declares a partial interface keyed by int BankverbindungID, with a nullable AdresseID, four text
 * members that each have two bool-returning Set…Safe overloads, four nullable bool flags and a
 * byte-array stamp.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBankverbindungPlain
	{

	int BankverbindungID { get; set; }
	System.Nullable<int> AdresseID { get; set; }
	string Kontonummer { get; set; }
	bool SetKontonummerSafe(string newContent);
	bool SetKontonummerSafe(string newContent, bool exceptOnCut);
	string BLZ { get; set; }
	bool SetBLZSafe(string newContent);
	bool SetBLZSafe(string newContent, bool exceptOnCut);
	string IBAN { get; set; }
	bool SetIBANSafe(string newContent);
	bool SetIBANSafe(string newContent, bool exceptOnCut);
	string BIC { get; set; }
	bool SetBICSafe(string newContent);
	bool SetBICSafe(string newContent, bool exceptOnCut);
	System.Nullable<bool> Abbuchungserlaubnis { get; set; }
	System.Nullable<bool> AlsEmpfaengerVerwenden { get; set; }
	System.Nullable<bool> IstBevorzugteBV { get; set; }
	/// <summary>
	/// IbanBicBerechnet is a nullable bool stored apart from the IBAN and BIC strings, and the
	/// contract does not keep it in step with them.
	/// </summary>
	System.Nullable<bool> IbanBicBerechnet { get; set; }
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBankverbindungPlain
} // Namespace
