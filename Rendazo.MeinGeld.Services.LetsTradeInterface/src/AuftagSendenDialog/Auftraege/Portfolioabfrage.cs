/*
 * Fetches the securities portfolio for one account without a TAN step. Senden records the balance
 * first and lets the user choose a security medium when a chip-disk access has none. It then calls
 * the transaction service with the hold-connection parameters. On error it deactivates the outbox
 * entry and reports the failure; on success it records the new balance, stores the contact's CID,
 * reports how many securities were fetched and deletes the entry before handing on to the base
 * class. The finally block disposes the response on every path.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;
using Rendazo.UI.Controls;
using System.Globalization;
using System.Threading.Tasks;
using System;
using Microsoft.Practices.Unity;
using Rendazo.MeinGeld.Services.Interfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class Portfolioabfrage : AuftragBase
    {
        /// <summary>
        /// No TAN is requested for this order type; the value is fixed to false.
        /// </summary>
        public override bool IsTanOrder => false;

        /// <summary>
        /// Balance before the query, taken from Programmkontostand with null read as 0. The setter
        /// raises PropertyChanged only when the value actually differs.
        /// </summary>
        private decimal _oldAccountBalance;
        public decimal OldAccountBalance
        {
            get { return _oldAccountBalance; }
            set
            {
                if (value != _oldAccountBalance)
                {
                    _oldAccountBalance = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Balance after a successful query, with the same null-to-0 rule and change notification
        /// as OldAccountBalance; it is set only on the success path.
        /// </summary>
        private decimal _newAccountBalance;
        public decimal NewAccountBalance
        {
            get { return _newAccountBalance; }
            set
            {
                if (value != _newAccountBalance)
                {
                    _newAccountBalance = value;
                    OnPropertyChanged();
                }
            }
        }

        public Portfolioabfrage(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            Bezeichnung = "Depotstatusabfrage";
        }

        protected override async Task<TransactionResult> Senden()
        {
            IPortfListResponse accountPortfolioSetResponse = null;

            try
            {
                OldAccountBalance = Konto.Programmkontostand ?? 0;
                // Only a chip-disk access without a stored security function prompts the user. Yes
                // picks "Chipkarte", No picks "File", and any other answer leaves
                // Sicherheitsfunktion empty.
                if (Konto.GetLtAccessType().IsChipDisk && string.IsNullOrEmpty(Konto.Sicherheitsfunktion))
                {
                    switch (HinweisProvider.Show(HinweisKonstanten.HHbciSicherheitsVerfahrenFehlt))
                    {
                        case HinweisResult.Yes:
                            Konto.Sicherheitsfunktion = "Chipkarte";
                            break;
                        case HinweisResult.No:
                            Konto.Sicherheitsfunktion = "File";
                            break;
                    }
                }

                HoldConnectionEventArgs args = InvokeGetHoldConnectionParametersEvent();
                accountPortfolioSetResponse = Container.Resolve<ITransactionServices>().FetchPortfolioById(Konto, args.HoldConnection, args.DialogParameters);

                // The null-conditional passes null dialog parameters when the service returns no
                // response.
                InvokeSaveHoldConnectionParametersEvent(accountPortfolioSetResponse?.DialogParameters);

                TransactionResult result = GetTransactionResult(accountPortfolioSetResponse);

                // CheckChangeContacts runs before the result is examined, so it also sees canceled
                // and failed replies.
                CheckChangeContacts(accountPortfolioSetResponse);

                // A cancellation returns at once, leaving the outbox entry untouched and showing
                // no message.
                if (result == TransactionResult.Canceled)
                {
                    return result;
                }
                if (result == TransactionResult.Error)
                {
                    // On error the entry is kept but deactivated by setting AkAktiv to 0 and
                    // saving, before the status bar message and HandleErrorAsync.
                    if (Korb != null)
                    {
                        Korb.AkAktiv = 0;
                        UnitOfWork.Save();
                    }
                    if (accountPortfolioSetResponse != null)
                    {
                        StatusbarProvider.ShowMessage(HistoryMessageType.Error, Konto.KontoID, "Das Portfolio für das Konto " + Konto.Kontoname + " konnte nicht abgerufen werden!", string.Empty, accountPortfolioSetResponse.Message);
                    }
                    else
                    {
                        StatusbarProvider.ShowMessage(HistoryMessageType.Error, Konto.KontoID, "Das Portfolio für das Konto " + Konto.Kontoname + " konnte nicht abgerufen werden!", string.Empty, "Unbekannter Fehler");
                    }
                    return await HandleErrorAsync(accountPortfolioSetResponse).ConfigureAwait(false);
                }
                else
                {
                    NewAccountBalance = Konto.Programmkontostand ?? 0;
                    // The contact is looked up from the reply's ContactBlob, and CID is
                    // overwritten only when the contact has a non-empty one.
                    var contact = LetsTradeApp.Instance.GetAdapter().GetContactByBlob(accountPortfolioSetResponse?.ContactBlob);
                    if (!string.IsNullOrEmpty(contact?.CID))
                    {
                        Konto.CID = contact.CID;
                    }

                    // The message is singular for exactly one item. For example, NewItemsCount 1
                    // gives "Es wurde 1 Wertpapier abgerufen.", while 3 gives "Es wurden 3
                    // Wertpapiere abgerufen."
                    ResultString = Konto.NewItemsCount == 1 ? "Es wurde 1 Wertpapier abgerufen." : "Es wurden " + Konto.NewItemsCount + " Wertpapiere abgerufen.";
                    StatusbarProvider.ShowMessage(HistoryMessageType.Success, Konto.KontoID, "Depotstatusabfrage (" + Konto.Kontoname + ")",
                        string.Format(CultureInfo.CurrentCulture, "Depotstand: {0:N2} {1}", Konto.Programmkontostand, Konto.Waehrung.Symbol) + "\n" + ResultString, false);
                    // The outbox entry is deleted only after success, and base.Senden runs last.
                    if (Korb != null)
                    {
                        AusgangskorbRepository.Delete(Korb);
                        UnitOfWork.Save();
                    }

                    return await base.Senden().ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the hint dialog or the save, goes to
                // HandleExceptionAsync; the finally block still disposes the response.
                return await HandleExceptionAsync(e).ConfigureAwait(false);
            }
            finally
            {
                accountPortfolioSetResponse?.Dispose();
            }
        }
    }
}
