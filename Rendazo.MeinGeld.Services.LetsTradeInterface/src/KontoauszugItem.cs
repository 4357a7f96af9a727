/*
 * Holds one account statement entry with its entry date, validity date, purpose text and amount.
 */
using System;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
	public class KontoauszugItem
	{
		public DateTime EntryDate { get; set; }
		public DateTime ValidityDate { get; set; }
		public string Purpose { get; set; }
		public decimal Amount { get; set; }
	}
}
