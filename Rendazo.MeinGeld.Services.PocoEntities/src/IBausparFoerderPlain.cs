/*
 * Declares a partial interface with an int key, nullable BausparID, Posten, Jahr as a full
 * DateTime, a decimal WohnPraem and a byte-array stamp; it has no text members.
 */
using System;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public partial interface IBausparFoerderPlain
	{

	int BausparFoerderID { get; set; }
	System.Nullable<int> BausparID { get; set; }
	System.Nullable<int> Posten { get; set; }
	System.Nullable<System.DateTime> Jahr { get; set; }
	System.Nullable<decimal> WohnPraem { get; set; }
	byte[] SSMA_TimeStamp { get; set; }

	}

	 // IBausparFoerderPlain
} // Namespace
