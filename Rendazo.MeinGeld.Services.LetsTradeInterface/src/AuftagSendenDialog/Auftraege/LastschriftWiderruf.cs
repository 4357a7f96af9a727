/*
 * Submits a SEPA direct debit rejection for an outbox entry through the LetsTrade adapter as a TAN
 * order. Senden calls HandleSenden, which calls Execute. Execute copies the entry's amount, dates,
 * payee account and SEPA identifiers into a posting request and sends it on a thread-pool task.
 * HandleSenden records the response in the history. On error it sets AkAktiv and saves. On success
 * it deletes the entry and saves. Senden maps the outcome to a TransactionResult and disposes the
 * response in every case.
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
	public class LastschriftWiderruf : AuftragBase
	{
		public LastschriftWiderruf(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
		{
			Bezeichnung = "SEPA-Lastschriftwiderspruch  einreichen";
		}

		public override Boolean IsTanOrder => true;

		protected override async Task<TransactionResult> Senden()
		{
			// Kept outside the try block so the finally block can dispose it whatever happens.
			IBaseResponse response = null;
			try
			{
				response = await HandleSenden().ConfigureAwait(false);
				if (response == null)
				{
					return TransactionResult.Error;
				}
				TransactionResult result = GetTransactionResult(response);
				if (result == TransactionResult.Error)
				{
					return await HandleErrorAsync(response).ConfigureAwait(false);
				}
				// A cancel also sets Status to Cancel and a status message before returning, so
				// the dialog shows the abort.
				if (result == TransactionResult.Canceled)
				{
					Status = StatusType.Cancel;
					SetStatusMeldung("Ausführung abgebrochen");
					return result;
				}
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
			// Recorded before branching, so failed and successful submissions both reach the
			// history.
			AddToHistory(response);
			if (ErrorOccured(response))
			{
				String title;
				String msg;
				HistoryMessageType type;
				// The entry stays in the outbox either way: AkAktiv becomes 2 after a user cancel
				// and 0 after any other error.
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
				// Saves the AkAktiv change before the status bar message.
				UnitOfWork.Save();
				StatusbarProvider.ShowMessage(type, Konto.KontoID, title, String.Empty, msg);
				return response;
			}
			// The outbox entry is removed only on this success path, in the same Save as any
			// contact changes.
			AusgangskorbRepository.Delete(Korb);
			CheckChangeContacts(response);
			UnitOfWork.Save();
			StatusbarProvider.ShowMessage(HistoryMessageType.Info, Konto.KontoID, "Senden des Lastschriftwiderrufs erfolgreich.");
			ResultString = "Auftrag erfolgreich versandt.";
			return response;
		}

		private async Task<IBaseResponse> Execute()
		{
			IBaseResponseNew response = null;

			await Task.Run(() =>
			{
				IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();

				ISinglePostingRequest request = ltAdapter.CreateSinglePostingRequest();
				// Unlike other orders here, the account is built without passing the adapter.
				request.Account = Konto.GetLtAccount();
				request.Posting = ltAdapter.CreatePosting();
				request.Posting.Amount = ltAdapter.CreateAmount();
				// AkBetrag is nullable and is copied only when set. Otherwise Value keeps whatever
				// CreateAmount produced. The same applies to both dates below.
				if (Korb.AkBetrag != null)
					request.Posting.Amount.Value = ((Decimal)Korb.AkBetrag);
				request.Posting.Amount.Currency = Korb.AkBetragWK;
				if (Korb.Einreichungsdatum != null)
					request.Posting.Booking_Date = (DateTime)Korb.Einreichungsdatum;
				if (Korb.Datum != null)
					request.Posting.Booking_Time = (DateTime)Korb.Datum;
				request.Posting.PayeeAccount = ltAdapter.CreateAccount();
				// BIC is taken from AkEmpfBlz and IBAN from AkEmpfKtoNr.
				request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
				request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
				request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
				request.Posting.EndToEndId = Korb.EndToEndID;
				request.Posting.IdentificationCode = Korb.AuftragsId;
				request.Posting.MandateId = Korb.MandateId;
				// The mapping is as written: OrderId gets CreditorId and PayeeID gets Descriptor.
				request.Posting.OrderId = Korb.CreditorId;
				request.Posting.PayeeID = Korb.Descriptor;
				request.Posting.Purpose = Korb.AkText;
				// Fetched inside Task.Run, so the event handlers run on a thread-pool thread.
				HoldConnectionEventArgs args = InvokeGetHoldConnectionParametersEvent();
				request.HoldConnection = args.HoldConnection;
				request.DialogParameters = args.DialogParameters;

				response = ltAdapter.SubmitSEPADirDebReject(request, out _);
				// The returned dialog parameters are saved inside the task, before the request is
				// disposed.
				InvokeSaveHoldConnectionParametersEvent(response.DialogParameters);
				request.Dispose();
			}).ConfigureAwait(false);
			return response;
		}
	}
}
