/*
 * Declares a partial interface for a record keyed by int BausparID, with a nullable FPlanID,
 * nullable decimal, int, bool and DateTime values, and a byte-array stamp. Its seven text members
 * each carry two bool-returning Set…Safe overloads. No member depends on another in the contract,
 * so the properties can be set in any order.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBausparPlain
	{

	/// <summary>
	/// BausparID is a non-nullable int here, while IBSVorPlain, IBausparFoerderPlain and
	/// IBausparSonderPlain declare it nullable; explicitly casting a null Nullable&lt;int&gt; into
	/// this one throws InvalidOperationException.
	/// </summary>
	int BausparID { get; set; }
	System.Nullable<int> FPlanID { get; set; }
	string Bezeichnung { get; set; }
	bool SetBezeichnungSafe(string newContent);
	bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
	string Institut { get; set; }
	bool SetInstitutSafe(string newContent);
	bool SetInstitutSafe(string newContent, bool exceptOnCut);
	string Bausparnummer { get; set; }
	bool SetBausparnummerSafe(string newContent);
	bool SetBausparnummerSafe(string newContent, bool exceptOnCut);
	string Tarif { get; set; }
	bool SetTarifSafe(string newContent);
	bool SetTarifSafe(string newContent, bool exceptOnCut);
	System.Nullable<System.DateTime> BausparVertragDate { get; set; }
	System.Nullable<decimal> BausparSumme { get; set; }
	System.Nullable<decimal> AbschlussGebuehrProz { get; set; }
	System.Nullable<decimal> AbschlussGebuehrDEM { get; set; }
	System.Nullable<decimal> MindestGuthabenProz { get; set; }
	System.Nullable<decimal> MindestGuthabenDEM { get; set; }
	System.Nullable<System.DateTime> BeginnDate { get; set; }
	System.Nullable<decimal> Sparzins { get; set; }
	System.Nullable<decimal> MtlSparrate { get; set; }
	System.Nullable<decimal> Soforteinzahlung { get; set; }
	System.Nullable<decimal> KtoGebuehrSpar { get; set; }
	/// <summary>
	/// mitfinaziert, EndeDateFest and the other nullable bools can be true, false or null; the
	/// compiler rejects them as bare if conditions, and == true treats null the same as false.
	/// </summary>
	System.Nullable<bool> mitfinaziert { get; set; }
	System.Nullable<System.DateTime> Ende { get; set; }
	System.Nullable<bool> EndeDateFest { get; set; }
	System.Nullable<bool> WohnPraemBerechtigt { get; set; }
	System.Nullable<System.DateTime> ZuteilungLautBSK { get; set; }
	System.Nullable<decimal> NominalZins { get; set; }
	System.Nullable<decimal> MinTilBetrag { get; set; }
	System.Nullable<decimal> DarlGebuehr { get; set; }
	System.Nullable<decimal> Reschuldvers { get; set; }
	System.Nullable<decimal> KtoGebuehrKredit { get; set; }
	System.Nullable<System.DateTime> Ratentermin { get; set; }
	System.Nullable<int> RateSchuessig { get; set; }
	System.Nullable<int> RatenPeriode { get; set; }
	System.Nullable<System.DateTime> Zinsverech { get; set; }
	System.Nullable<int> VerrechSchuessig { get; set; }
	System.Nullable<int> VerrechPeriode { get; set; }
	/// <summary>
	/// Ratenhoehe is an int, so it holds whole numbers only; (int)12.75m truncates to 12.
	/// </summary>
	System.Nullable<int> Ratenhoehe { get; set; }
	System.Nullable<bool> Abloesung { get; set; }
	System.Nullable<int> AbloeseDBID { get; set; }
	System.Nullable<int> AbloeseTyp { get; set; }
	System.Nullable<bool> AltKredit { get; set; }
	System.Nullable<bool> AblGebmf { get; set; }
	string Verwendungszweck { get; set; }
	bool SetVerwendungszweckSafe(string newContent);
	bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut);
	string Infos { get; set; }
	bool SetInfosSafe(string newContent);
	bool SetInfosSafe(string newContent, bool exceptOnCut);
	string Notizen { get; set; }
	bool SetNotizenSafe(string newContent);
	bool SetNotizenSafe(string newContent, bool exceptOnCut);
	System.Nullable<int> Mindestwartezeit { get; set; }
	System.Nullable<bool> UseVorausdarlehen { get; set; }
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBausparPlain
} // Namespace
