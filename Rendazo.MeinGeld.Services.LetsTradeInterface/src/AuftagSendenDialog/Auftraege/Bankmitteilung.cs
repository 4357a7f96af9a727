/*
 * Sends a free-text customer message, taken from the outbox entry's AkText, to the bank through
 * the LetsTrade adapter as a TAN order. Senden calls HandleSenden, which calls Execute. Execute
 * builds and sends the request on a thread-pool task. HandleSenden records the response in the
 * history and updates or deletes the outbox entry. Senden then maps the response to a
 * TransactionResult and always disposes it. The hold-connection dialog parameters are read before
 * the request is built and written back once the adapter has answered.
 */
using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
	public class Bankmitteilung : AuftragBase
	{
		public Bankmitteilung(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
		{
			Bezeichnung = "Bankmitteilung versenden";
		}

		public override Boolean IsTanOrder => true;

		protected override async Task<TransactionResult> Senden()
		{
			// Declared outside the try block so that the finally block can dispose the response,
			// even when a later step throws.
			IBaseResponse response = null;
			try
			{
				response = await HandleSenden().ConfigureAwait(false);
				// A null response is reported as Error without going through HandleErrorAsync.
				if (response == null)
				{
					return TransactionResult.Error;
				}
				TransactionResult result = GetTransactionResult(response);
				if (result == TransactionResult.Error)
				{
					return await HandleErrorAsync(response).ConfigureAwait(false);
				}
				// A cancel returns without HandleOkay, so no success handling runs.
				if (result == TransactionResult.Canceled)
					return result;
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


		private async Task<IBaseResponse> HandleSenden()
		{
			IBaseResponse response = await Execute().ConfigureAwait(true);
			// The history entry is added before branching, so both failed and successful sends are
			// recorded.
			AddToHistory(response);
			if (ErrorOccured(response))
			{
				String title;
				String msg;
				HistoryMessageType type;
				// In both error cases the outbox entry is kept. Only its AkAktiv value differs: 2
				// after a user cancel and 0 after any other error.
				if (UserCanceled(response))
				{
					Korb.AkAktiv = 2;
					title = AusfuehrungUnterbrochen;
					msg = TransaktionLiegtImAuftragscenter;
					type = HistoryMessageType.Warning;
				}
				else
				{
					Korb.AkAktiv = 0;
					title = AuftragKonnteNichtGesendetWerden;
					msg = response.Message + Environment.NewLine + AuftragImAuftragscenterHinterlegt;
					type = HistoryMessageType.Error;
				}
				// Persists the AkAktiv change before the status bar message is shown.
				UnitOfWork.Save();
				StatusbarProvider.ShowMessage(type, Konto.KontoID, title, String.Empty, msg);
				return response;
			}

			// The text is read before Delete so that the success message can still quote it once
			// the entry is removed.
			String message = Korb.AkText;
			AusgangskorbRepository.Delete(Korb);
			CheckChangeContacts(response);
			// The deletion and any contact changes are committed together in one Save.
			UnitOfWork.Save();
			StatusbarProvider.ShowMessage(HistoryMessageType.Info, Konto.KontoID, "Senden der Bankmitteilung erfolgreich.",
				"Nachricht: " + message);
			ResultString = "Auftrag erfolgreich versandt.";
			return response;
		}

		private async Task<IBaseResponse> Execute()
		{
			IBaseResponseNew response = null;
			// The parameters are fetched before Task.Run, so the event runs on the calling thread.
			HoldConnectionEventArgs args = InvokeGetHoldConnectionParametersEvent();
			await Task.Run(() =>
			{
				IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();

				ICustMsgRequest request = ltAdapter.CreateCustMsgRequest();
				request.SecurityFunction = Konto.Sicherheitsfunktion;
				request.Account = Konto.GetLtAccount(ltAdapter);

				request.CustomerMessageText = Korb.AkText;
				request.HoldConnection = args.HoldConnection;
				request.DialogParameters = args.DialogParameters;

				// The second (out) result of CustMsg is discarded.
				response = ltAdapter.CustMsg(request, out _);
			}).ConfigureAwait(false);
			// The dialog parameters returned by the bank are handed back through the save event
			// after the task has finished.
			InvokeSaveHoldConnectionParametersEvent(response.DialogParameters);
			return response;
		}
	}
}
