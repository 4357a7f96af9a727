/*
 * Sends one banking request for an outbox entry (Korb) and updates local data from the reply.
 * Senden calls InternalSend, which runs the subclass's Execute on a worker thread and records the
 * response in history. On error InternalSend marks the entry postponed or failed; on success it
 * deletes the entry with its booking. Senden then maps the response to a TransactionResult and
 * disposes it. GetIzvRequest and GetSepaRequest are protected builders for a single-posting
 * request filled from Korb.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.LetsTrade.Constanten;
    using Rendazo.MeinGeld.LetsTrade.Contracts;
    using Rendazo.MeinGeld.Services.PocoEntities;
    using Rendazo.UI.Controls;
    using global::LT5Banking.Request;
    using global::LT5Banking.Response;
    using StatusbarProvider = Rendazo.MeinGeld.Services.StatusbarProvider;

    public class AuftragAendernLoeschenBase : AuftragBase
    {
        public AuftragAendernLoeschenBase(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
        }

        /// <summary>
        /// Prefix of ResultString: "Terminauftrag" yields "Terminauftrag erfolgreich versandt."; a
        /// null value leaves only the suffix with its leading space.
        /// </summary>
        public string TypeDescription { get; set; }

        /// <summary>
        /// Sends the order
        /// </summary>
        protected override async Task<TransactionResult> Senden()
        {
            // Declared outside the try so finally can dispose whatever InternalSend returned, even
            // when a later step throws.
            IBaseResponse postdatedSingRemittResponse = null;
            try
            {
                postdatedSingRemittResponse = await InternalSend().ConfigureAwait(false);
                // No response means there is nothing to classify, so it counts as Error directly.
                if (postdatedSingRemittResponse == null)
                {
                    return TransactionResult.Error;
                }

                TransactionResult result = GetTransactionResult(postdatedSingRemittResponse);
                if (result == TransactionResult.Error)
                {
                    // Awaited inside the try, so the response is disposed only after
                    // HandleErrorAsync has finished with it.
                    return await HandleErrorAsync(postdatedSingRemittResponse).ConfigureAwait(false);
                }

                if (result == TransactionResult.Canceled)
                {
                    return result;
                }

                return HandleOkay();
            }
            catch (Exception ex)
            {
                // Exceptions from sending, saving or the handlers become a result via
                // HandleException instead of propagating.
                return HandleException(ex);
            }
            finally
            {
                postdatedSingRemittResponse?.Dispose();
            }
        }

        /// <summary>
        /// History is written for every response. On error the entry is kept and only its status
        /// changes; on success it is deleted. Both branches end with UnitOfWork.Save and return the
        /// response for Senden to classify.
        /// </summary>
        private async Task<IBaseResponse> InternalSend()
        {
            IBaseResponse postdatedSingRemittResponse =
                await ExecuteAsync().ConfigureAwait(true);

            AddToHistory(postdatedSingRemittResponse, Korb);

            if (ErrorOccured(postdatedSingRemittResponse))
            {
                HistoryMessageType historyMessage = HistoryMessageType.Warning;
                string title;
                string message;

                // A user cancel sets AuftragwurdebisZumTerminverschoben and shows an information
                // message. Any other error sets AuftragIstImFehlerkorb and shows a warning
                // carrying the response message. Korb and Korb.Termin always get the same status,
                // so Termin must be non-null here.
                if (UserCanceled(postdatedSingRemittResponse))
                {
                    Korb.AkAktiv = (int)AusgangsKorbAktiv.AuftragwurdebisZumTerminverschoben;
                    Korb.Termin.Status = (int)AusgangsKorbAktiv.AuftragwurdebisZumTerminverschoben;
                    title = AusfuehrungUnterbrochen;
                    message = TransaktionLiegtImAuftragscenter;
                    historyMessage = HistoryMessageType.Information;
                }
                else
                {
                    Korb.AkAktiv = (int)AusgangsKorbAktiv.AuftragIstImFehlerkorb;
                    Korb.Termin.Status = (int)AusgangsKorbAktiv.AuftragIstImFehlerkorb;
                    title = AuftragKonnteNichtGesendetWerden;
                    message = postdatedSingRemittResponse.Message + Environment.NewLine +
                              AuftragImAuftragscenterHinterlegt;
                }

                StatusbarProvider.ShowMessage(historyMessage, Korb.KontoID, title, string.Empty, message);
                UnitOfWork.Save();
                return postdatedSingRemittResponse;
            }

            // Runs before the deletions and Save, so whatever a subclass changes here is committed
            // in the same Save.
            SetValues(postdatedSingRemittResponse);

            if (Korb.Buchung != null)
            {
                UnitOfWork.GetRepository<Buchung>().Delete(Korb.Buchung);
            }

            AusgangskorbRepository.Delete(Korb);
            CheckChangeContacts(postdatedSingRemittResponse);
            UnitOfWork.Save();
            // The messages and ResultString come after Save, so a failed save shows no success
            // message.
            ShowUsedTanMessage(postdatedSingRemittResponse);
            ShowSuccessMessage();
            ResultString = TypeDescription + " erfolgreich versandt.";

            return postdatedSingRemittResponse;
        }

        /// <summary>
        /// Runs the synchronous Execute on a thread-pool thread so the caller is not blocked. The
        /// result comes back through the captured local, and an exception from Execute surfaces at
        /// the await.
        /// </summary>
        private async Task<IBaseResponse> ExecuteAsync()
        {
            IBaseResponse response = null;

            await Task.Run(
                    () =>
                        {
                            response = Execute();
                        })
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sets response values for updating the order record
        /// </summary>
        /// <param name="transaction"></param>
        protected virtual void SetValues(IBaseResponse transaction)
        {
        }

        /// <summary>
        /// Executes the specific request
        /// </summary>
        protected virtual IBaseResponse Execute()
        {
            // The base returns null; a subclass overrides Execute to perform its request.
            return null;
        }

        /// <summary>
        /// Gets the postdated Giricode transfer request
        /// </summary>
        protected ISinglePostingRequest GetIzvRequest(IMGGlobalAdapterInterface adapter)
        {
            // Builds the request in account-number and bank-code form. ScheduledDate and Amount
            // are set only when Korb.Datum and Korb.AkBetrag have values. Korb.Termin must be
            // non-null for OrderId.
            ISinglePostingRequest request = adapter.CreateSinglePostingRequest();

            request.Account = Konto.GetLtAccount();
            request.SecurityFunction = GetTanMethod(Korb);

            if (Korb.Datum != null)
            {
                request.ScheduledDate = Korb.Datum.Value;
            }

            request.Posting = adapter.CreatePosting();

            if (Korb.AkBetrag != null)
            {
                request.Posting.Amount = adapter.CreateAmount();
                request.Posting.Amount.Currency = Korb.AkBetragWK;
                request.Posting.Amount.Value = Korb.AkBetrag.Value;
            }

            request.Posting.PayeeAccount = adapter.CreateAccount();
            request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
            request.Posting.PayeeAccount.AccountNumber = Korb.AkEmpfKtoNr;
            request.Posting.PayeeAccount.BankCode = Korb.AkEmpfBlz;
            request.Posting.PayeeAccount.CountryCode = "280";

            // The array matches the list length: three lines fill PurposeLines[0] to [2], and an
            // empty list gives an empty array.
            List<string> purposeList = GetPurposeList(Korb);
            request.Posting.PurposeLines = new string[purposeList.Count];
            for (int i = 0; i < purposeList.Count; i++)
            {
                request.Posting.PurposeLines[i] = purposeList[i];
            }

            request.Posting.OrderId = Korb.Termin.OrderID;

            return request;
        }

        /// <summary>
        /// Gets the postdated SEPA transfer request
        /// </summary>
        protected ISinglePostingRequest GetSepaRequest(IMGGlobalAdapterInterface adapter)
        {
            // Same as GetIzvRequest, except that AkEmpfKtoNr and AkEmpfBlz are sent as IBAN and
            // BIC. The purpose is one text with a purpose code, an end-to-end id and the Termin's
            // pain message.
            ISinglePostingRequest request = adapter.CreateSinglePostingRequest();

            request.Account = Konto.GetLtAccount();
            request.SecurityFunction = GetTanMethod(Korb);

            if (Korb.Datum != null)
            {
                request.ScheduledDate = Korb.Datum.Value;
            }

            request.Posting = adapter.CreatePosting();

            if (Korb.AkBetrag != null)
            {
                request.Posting.Amount = adapter.CreateAmount();
                request.Posting.Amount.Currency = Korb.AkBetragWK;
                request.Posting.Amount.Value = Korb.AkBetrag.Value;
            }

            request.Posting.PayeeAccount = adapter.CreateAccount();
            request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
            request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
            request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
            request.Posting.PayeeAccount.CountryCode = "280";
            request.Posting.Purpose = Korb.AkText;
            request.Posting.PurposeCode = Korb.TextSchluessel;
            request.Posting.EndToEndId = Korb.EndToEndID;
            request.Posting.OrderId = Korb.Termin.OrderID;
            request.Posting.SEPAPainInformation = Korb.Termin.PainMessage;

            return request;
        }
    }
}
