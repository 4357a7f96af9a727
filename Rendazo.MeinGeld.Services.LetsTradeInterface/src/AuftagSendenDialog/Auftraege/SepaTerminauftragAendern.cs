/*
 * Modifies a scheduled SEPA single transfer using the request from GetSepaRequest unchanged. Both
 * a missing adapter and a null reply are turned into an error response.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Terminauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaTerminauftragAendern : TerminauftragAendernLoeschenBase
    {
        public SepaTerminauftragAendern(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Änderungsauftrag";
            Bezeichnung = "SEPA-Terminauftrag ändern";
        }

        protected override IBaseResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            // A missing adapter yields an error response with the SignatureCheckFaild message, and
            // no request is built.
            if (adapter == null)
            {
                return new BaseResponseImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }

            var anfrage = GetSepaRequest(adapter);
            // Unlike the other orders here, the status text is kept: when the adapter returns
            // null, it becomes the Message of an error response with TransactionConst.Fehler.
            var antwort = adapter.ModifyPostdatedSEPASingRemitt(anfrage, out string statusText);
            if (antwort == null)
            {
                return new BaseResponseImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = statusText
                };
            }
            anfrage.Dispose();
            return antwort;
        }
    }
}
