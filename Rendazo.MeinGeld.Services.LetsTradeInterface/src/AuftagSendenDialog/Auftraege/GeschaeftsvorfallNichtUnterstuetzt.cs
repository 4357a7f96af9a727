/*
 * Stands in for an order the account cannot carry out. It never contacts the bank. Senden passes a
 * fabricated failed response to the shared error handling, and that response names the account.
 */
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
	public class GeschaeftsvorfallNichtUnterstuetzt : AuftragBase
	{
		public GeschaeftsvorfallNichtUnterstuetzt(Konto konto) : base(konto, TransactionType.Unknown)
		{
			Bezeichnung = konto.Kontoname;
		}

		/// <summary>
		/// Neither a PIN nor a TAN is asked for, since nothing is sent.
		/// </summary>
		public override bool IsPinOrder => false;
		public override bool IsTanOrder => false;

		protected override Task<TransactionResult> Senden()
		{
			return HandleErrorAsync(new BaseResponseImpl
			{
				DialogBeginSuccess = true,
				TransactionResult = TransactionConst.Fehler,
				Message = $"Dieser Geschäftsvorfall wird für das Konto {Konto.Kontoname} nicht unterstützt."
			});
		}
	}
}
