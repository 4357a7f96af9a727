/*
 * Fetches one electronic account statement, identified by the number and year of a statement list
 * item. Senden delegates to CreateAccountStatement, which lets an AccountStatementManager sharing
 * this order's UnitOfWork do the work and copies its ResultString. Senden then maps the response
 * to a TransactionResult, saves the unit of work only on success, and disposes the response.
 */
using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Interface;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
	public class KontoauszugEinzelnAbholen : AuftragBase
	{
		private readonly IAcctStatementListItem _acctStatementListItem;

		public KontoauszugEinzelnAbholen(Konto konto, IAcctStatementListItem accountStatementItem)
			: base(konto, TransactionType.Unknown)
		{
			// A null item makes the constructor return early, leaving _acctStatementListItem null
			// and Bezeichnung unset.
			if (accountStatementItem == null)
				return;

			_acctStatementListItem = accountStatementItem;
			Bezeichnung = $"Elektronischen Kontoauszug {_acctStatementListItem.AcctStatementNo}/{_acctStatementListItem.Year} abholen";
		}

		public override bool IsTanOrder => false;

		protected override async Task<TransactionResult> Senden()
		{
			IAcctStatementResponses response = null;
			try
			{
				response = await CreateAccountStatement(Konto).ConfigureAwait(false);
				// A null response counts as Error without going through HandleErrorAsync.
				if (response == null)
				{
					return TransactionResult.Error;
				}
				TransactionResult result = GetTransactionResult(response);
				if (result == TransactionResult.Error)
				{
					var errorResult = await HandleErrorAsync(response).ConfigureAwait(false);
					response.Dispose();
					return errorResult;
				}
				if (result == TransactionResult.Canceled)
					return result;
				// Commits whatever the shared UnitOfWork tracks, which the manager was also given.
				// This is reached only when the result is neither Error nor Canceled.
				UnitOfWork.Save();
				return HandleOkay();
			}
			catch (Exception ex)
			{
				return HandleException(ex);
			}
			finally
			{
				response?.Dispose();
			}
		}

		private async Task<IAcctStatementResponses> CreateAccountStatement(Konto account)
		{
			AccountStatementManager manager = new AccountStatementManager(account, UnitOfWork);
			IAcctStatementResponses result =
				await manager.CreateAccountStatement(account, _acctStatementListItem.AcctStatementNo, _acctStatementListItem.Year)
					.ConfigureAwait(false);
			// Copied after the await so the order reports the manager's result text.
			ResultString = manager.ResultString;
			return result;
		}
	}
}
