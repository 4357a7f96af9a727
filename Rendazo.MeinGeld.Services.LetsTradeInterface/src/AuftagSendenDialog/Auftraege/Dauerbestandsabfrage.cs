/*
 * Queries the standing orders held at the bank for one account. The query runs only if the account
 * offers either the classic or the SEPA standing-order listing transaction; otherwise Execute
 * returns null.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;
using Microsoft.Practices.Unity;
using LT5Banking.Response;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class Dauerbestandsabfrage : AuftragBestandsabfrageBase
    {
        public Dauerbestandsabfrage(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Dauerauftrag";
            TypeDescriptionMulti = "Daueraufträge";
            Bezeichnung = "Abfrage von Daueraufträgen";
        }

        protected override IOutstandingOrdersResponse Execute()
        {
            if (Konto.IsTransactionAvailable(TransactionType.StandingOrderBookings) ||
                Konto.IsTransactionAvailable(TransactionType.SepaStandingOrderBookings))
            {
                // The hold-connection parameters are read through an event before the service
                // call. The reply's DialogParameters are handed back through another event right
                // after it, so the service call always sits between the two events.
                HoldConnectionEventArgs args = InvokeGetHoldConnectionParametersEvent();
                IOutstandingOrdersResponse response = Container.Resolve<ITransactionServices>().HoleDauerauftrag(Konto, true, args.HoldConnection, args.DialogParameters);
                InvokeSaveHoldConnectionParametersEvent(response.DialogParameters);
                return response;
            }
            return null;
        }
    }
}
