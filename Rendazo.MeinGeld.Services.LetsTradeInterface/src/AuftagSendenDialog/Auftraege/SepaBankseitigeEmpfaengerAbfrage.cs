/*
 * Fetches the payee accounts that the bank holds for this account, stores them and reports how
 * many arrived; no TAN is requested. Senden resolves the transaction service from the container
 * and runs the blocking fetch on a worker thread. It maps the response to a result, and only when
 * the result is neither error nor canceled does it hand the response to the service for storage
 * and save the unit of work. The response is disposed in the finally block on every path where it
 * was received.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaBankseitigeEmpfaengerAbfrage : AuftragBase
    {
        public SepaBankseitigeEmpfaengerAbfrage(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            Bezeichnung = "Bestand SEPA Umbuchungskonten";
        }

        public override bool IsTanOrder
        {
            get { return false; }
        }

        protected override async Task<TransactionResult> Senden()
        {
            IExistentPayeeAcctResponse response = null;

            try
            {
                // The same service instance is used for both the fetch and the storage step below.
                var transactionService = Container.Resolve<ITransactionServices>();
                response = await GetSepaBankseitigeEmpfaenger(transactionService).ConfigureAwait(false);
                // A null response is wrapped in a synthetic error response carrying
                // TransactionConst.Fehler, so that it goes through the same error handling as a
                // bank-reported error.
                if (response == null)
                {
                    return await HandleErrorAsync(new BaseResponseImpl { TransactionResult = TransactionConst.Fehler, Message = "response is NULL" }).ConfigureAwait(false);
                }

                var ltResult = GetTransactionResult(response);
                if (ltResult == TransactionResult.Error)
                {
                    return await HandleErrorAsync(response).ConfigureAwait(false);
                }

                // A canceled result returns directly, without storing anything and without the
                // error handling.
                if (ltResult == TransactionResult.Canceled)
                {
                    return TransactionResult.Canceled;
                }

                // Storing and saving happen before the result text is built, so an exception here
                // lands in the catch and no success text is set.
                transactionService.MakeSepaBankseitigeEmpfaenger(Konto, response);
                UnitOfWork.Save();

                // The text is chosen by account count; for example, 3 accounts takes the last
                // branch and inserts 3 between the bold markers.
                if (response.Accounts.Length == 0)
                    ResultString = "Es wurden keine Umbuchungskonten abgerufen.";
                else if (response.Accounts.Length == 1)
                    ResultString = "Es wurde [b]1[/b] Umbuchungskonto abgerufen.";
                else if (response.Accounts.Length > 1)
                    ResultString = String.Format(CultureInfo.CurrentCulture, "Es wurde [b]{0}[/b] Umbuchungskonto abgerufen.", response.Accounts.Length);

                return HandleOkay();
            }
            catch (Exception exception)
            {
                return HandleException(exception);
            }
            finally
            {
                // response stays null if the fetch threw, so it is only disposed when one was
                // actually received.
                if (response != null)
                {
                    response.Dispose();
                }
            }
        }

        private async Task<IExistentPayeeAcctResponse> GetSepaBankseitigeEmpfaenger(ITransactionServices transactionService)
        {
            IExistentPayeeAcctResponse result = null;

            // The service call is synchronous; Task.Run moves it off the calling thread, and the
            // captured local carries its return value back out.
            await Task.Run(() =>
            {
                result = transactionService.GetSepaBankseitigeEmpfaenger(Konto, true);
            }).ConfigureAwait(false);

            return result;
        }
    }
}
