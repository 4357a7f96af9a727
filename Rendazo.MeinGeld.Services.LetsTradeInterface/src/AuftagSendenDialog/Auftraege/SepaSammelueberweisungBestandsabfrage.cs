/*
 * Queries the bank for outstanding SEPA collective transfer orders, but only if the account offers
 * the same-day multi-transaction type; otherwise Execute returns null. Connection hold parameters
 * are obtained through an event before the service call. The dialog parameters from the result are
 * handed back through a second event before the result is returned.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaSammelueberweisungBestandsabfrage : AuftragBestandsabfrageBase
    {
        public SepaSammelueberweisungBestandsabfrage(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            TypeDescription = "SEPA Sammelüberweisung";
            TypeDescriptionMulti = "SEPA Sammelüberweisungen";
            Bezeichnung = "Abfrage von SEPA Sammelüberweisung";
        }

        protected override IOutstandingOrdersResponse Execute()
        {
            if (Konto.IsTransactionAvailable(TransactionType.MultiTransaktionSepaSameDay))
            {
                var parameters = InvokeGetHoldConnectionParametersEvent();
                var responseResult = Container.Resolve<ITransactionServices>().HoleSepaSammelueberweisungauftrag(Konto, parameters.HoldConnection, parameters.DialogParameters);
                // responseResult is dereferenced here, so the service call must return a non-null
                // result.
                InvokeSaveHoldConnectionParametersEvent(responseResult.DialogParameters);
                return responseResult;
            }
            return null;
        }
    }
}
