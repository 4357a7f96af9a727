/*
 * Declares a partial interface for a small record: an int key HypoSonderID, a nullable HypothID,
 * Datum, Betrag, Periode and Anzahl, a sComment text with two bool-returning Set…Safe overloads,
 * and a byte-array stamp.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBSVorSonderPlain
	{

	int HypoSonderID { get; set; }
	System.Nullable<int> HypothID { get; set; }
	System.Nullable<System.DateTime> Datum { get; set; }
	System.Nullable<decimal> Betrag { get; set; }
	System.Nullable<int> Periode { get; set; }
	System.Nullable<int> Anzahl { get; set; }
	string sComment { get; set; }
	bool SetsCommentSafe(string newContent);
	bool SetsCommentSafe(string newContent, bool exceptOnCut);
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBSVorSonderPlain
} // Namespace
