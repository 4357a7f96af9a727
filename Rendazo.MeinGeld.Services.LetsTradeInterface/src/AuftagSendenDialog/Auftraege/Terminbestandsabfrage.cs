/*
 * Queries the dated transfers held at the bank for one account, through ITransactionServices
 * resolved from the Unity container, and passes dialog connection state around the call.
 */
using Rendazo.Kontoticker.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class Terminbestandsabfrage : AuftragBestandsabfrageBase
    {
        public Terminbestandsabfrage(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Terminauftrag";
            TypeDescriptionMulti = "Terminaufträge";
            Bezeichnung = "Abfrage von Terminaufträgen";
        }

        protected override IOutstandingOrdersResponse Execute()
        {
            // The query runs only if the account offers either of the two dated-order transaction
            // types; otherwise Execute returns null and sends nothing.
            if (Konto.IsTransactionAvailable(TransactionType.PostdatedSinglePostingBankWorkflow)
                || Konto.IsTransactionAvailable(TransactionType.ReadPostdatedSinglePosting))
            {
                // Hold-connection parameters are fetched before the call, and those returned in
                // the response are saved after it, so the get, call, save order carries dialog
                // state through this query.
                var e = InvokeGetHoldConnectionParametersEvent();
                var response = Container.Resolve<ITransactionServices>().HoleTerminauftrag(Konto, true, e.HoldConnection, e.DialogParameters);
                InvokeSaveHoldConnectionParametersEvent(response.DialogParameters);
                return response;
            }
            return null;
        }
    }
}
