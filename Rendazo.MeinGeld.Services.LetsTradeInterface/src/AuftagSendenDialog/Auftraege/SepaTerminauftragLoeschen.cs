/*
 * Cancels a scheduled SEPA single transfer. The request from GetSepaRequest goes straight to
 * CancelPostdatedSEPASingRemitt without any extra fields, and a missing adapter returns an error
 * response instead.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Terminauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaTerminauftragLoeschen : TerminauftragAendernLoeschenBase
    {
        public SepaTerminauftragLoeschen(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Löschauftrag";
            Bezeichnung = "SEPA-Terminauftrag löschen";
        }

        protected override IBaseResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            // When no adapter is available no request is built; the error response carries
            // TransactionConst.Fehler and the SignatureCheckFaild message.
            if (adapter == null)
            {
                return new BaseResponseImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }
            var anfrage = GetSepaRequest(adapter);
            // The status text is discarded, and the request is disposed before the reply is
            // returned.
            var antwort = adapter.CancelPostdatedSEPASingRemitt(anfrage, out string _);
            anfrage.Dispose();
            return antwort;
        }
    }
}
