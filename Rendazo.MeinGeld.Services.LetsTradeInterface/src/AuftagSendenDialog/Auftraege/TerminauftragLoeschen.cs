/*
 * Deletes an existing dated single transfer. The request comes from the shared GetIzvRequest, gets
 * its text key and is sent to CancelPostdatedSingRemitt.
 */
using LT51Banking.Postdated;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Terminauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Kontoticker.Interfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class TerminauftragLoeschen : TerminauftragAendernLoeschenBase
    {
        public TerminauftragLoeschen(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Löschauftrag";
            Bezeichnung = "Terminauftrag löschen";
        }

        protected override IBaseResponse Execute()
        {
            var adapterInterface = LetsTradeApp.Instance.GetAdapter();
            var request = GetIzvRequest(adapterInterface);

            request.Posting.TextKey = Korb.TextSchluessel ?? "51";  // BLZ Schlüssel Default auf 51

            string message;
            var response = adapterInterface.CancelPostdatedSingRemitt(request, out message);
            // A null response is replaced by a BaseResponseImpl marked TransactionConst.Fehler,
            // with the adapter's out message as its text, so the caller sees an error result
            // instead of null. The change order in TerminauftragAendern returns null unchanged.
            if (response == null)
            {
                var result = new BaseResponseImpl();
                result.TransactionResult = TransactionConst.Fehler;
                result.Message = message;
                return result;
            }
            request.Dispose();
            return response;
        }
    }
}
