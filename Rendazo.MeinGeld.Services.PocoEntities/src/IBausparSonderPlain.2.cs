using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBausparSonderPlain
	{

	/// <summary>
	/// Primary key of one special payment on a building-savings contract.
	/// </summary>
	int BausparSonderID { get; set; }
	/// <summary>
	/// Owning contract by BausparID. It is nullable, so orphan rows are possible.
	/// </summary>
	System.Nullable<int> BausparID { get; set; }
	System.Nullable<int> Posten { get; set; }
	System.Nullable<System.DateTime> Datum { get; set; }
	System.Nullable<decimal> Betrag { get; set; }
	System.Nullable<int> Periode { get; set; }
	System.Nullable<int> Anzahl { get; set; }
	string sComment { get; set; }
	/// <summary>
	/// Length-checked setter for the comment. exceptOnCut chooses between an error and shortening.
	/// </summary>
	bool SetsCommentSafe(string newContent);
	bool SetsCommentSafe(string newContent, bool exceptOnCut);
	/// <summary>
	/// Concurrency time stamp.
	/// </summary>
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBausparSonderPlain
} // Namespace
