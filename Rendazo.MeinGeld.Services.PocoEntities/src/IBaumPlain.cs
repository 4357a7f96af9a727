/*
 * Declares a partial interface with an int BaumID, a Baumbezeichnung text plus its two Set…Safe
 * overloads, nullable int Fest and Typ, and a byte-array stamp.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBaumPlain
	{

	int BaumID { get; set; }
	string Baumbezeichnung { get; set; }
	bool SetBaumbezeichnungSafe(string newContent);
	bool SetBaumbezeichnungSafe(string newContent, bool exceptOnCut);
	System.Nullable<int> Fest { get; set; }
	byte[] SSMA_TimeStamp { get; set; }
	System.Nullable<int> Typ { get; set; }

	}

	 // IBaumPlain
} // Namespace
