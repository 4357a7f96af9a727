/*
 * Declares part of a partial interface: an int BausparSonderID, a nullable BausparID and a
 * byte-array stamp.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBausparSonderPlain
	{

	int BausparSonderID { get; set; }
	System.Nullable<int> BausparID { get; set; }
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBausparSonderPlain
} // Namespace
