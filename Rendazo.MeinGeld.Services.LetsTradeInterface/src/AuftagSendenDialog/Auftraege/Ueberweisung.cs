/*
 * Sends an ordinary single transfer. MakeRemitt gets the adapter, builds the request with the
 * shared GetRequestForUeberweisungUmbuchung and submits it through SingleRemitt.
 */
using LT5Banking.Request;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class Ueberweisung : UeberweisungBase
    {
        public Ueberweisung(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            Bezeichnung = "Überweisung versenden";
        }

        protected override IBaseResponse MakeRemitt()
        {
            var adapterInterface = LetsTradeApp.Instance.GetAdapter();
            // A missing adapter yields an error response with the SignatureCheckFaild message, and
            // no request is built.
            if (adapterInterface == null)
            {
                var result = new SinglePostingResponseImpl();
                result.TransactionResult = TransactionConst.Fehler;
                result.Message = MeinGeldKonstanten.SignatureCheckFaild;
                return result;
            }
            var request = GetRequestForUeberweisungUmbuchung(adapterInterface);
            string message;
            // The response is returned unchanged even when null, and the out message is not used.
            // Umbuchung takes the same path with a different adapter call.
            var response = adapterInterface.SingleRemitt(request, out message);
            request.Dispose();
            return response;                
        }

    }
}
