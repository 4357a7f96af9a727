using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Interfaces;
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
	/// <summary>
	/// Published payload carrying the account list and the state flags that go with it.
	/// </summary>
	public class KontotickerAccountArgs : PublishArgs
	{
		public List<Konto> Konten { get; set; }

		/// <summary>
		/// When set, the receiver is expected to activate the accounts in Konten.
		/// </summary>
		public bool ActivateAccounts { get; set; }

		// Kontakt vorher vorhanden geweswen, jetzt aber nicht mehr
		public bool ContactChanged { get; set; }

		// true, falls Pin gültig
		public bool PinValid { get; set; }

		// Verschlüsselte Pin
		public string EncryptedPin { get; set; }
	}
}
