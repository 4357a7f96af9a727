/*
 * Sends a reclassification posting. It uses the same request builder as Ueberweisung,
 * GetRequestForUeberweisungUmbuchung, but submits through the adapter's Reclassification call.
 */
using LT5Banking.Request;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class Umbuchung : UeberweisungBase
    {
        public Umbuchung(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            Bezeichnung = "Umbuchung versenden";
        }

        protected override IBaseResponse MakeRemitt()
        {

            var adapterInterface = LetsTradeApp.Instance.GetAdapter();
            // Without an adapter the method returns an error response marked
            // TransactionConst.Fehler with the SignatureCheckFaild message.
            if (adapterInterface == null)
            {
                var result = new SinglePostingResponseImpl();
                result.TransactionResult = TransactionConst.Fehler;
                result.Message = MeinGeldKonstanten.SignatureCheckFaild;
                return result;
            }
            var request = GetRequestForUeberweisungUmbuchung(adapterInterface);
            string message;
            // The request is disposed after the call, and the response is returned as it is, even
            // when null.
            var response = adapterInterface.Reclassification(request, out message);
            request.Dispose();
            return response;
        }

    }
}
