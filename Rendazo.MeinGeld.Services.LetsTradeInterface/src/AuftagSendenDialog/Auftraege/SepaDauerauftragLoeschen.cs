/*
 * Cancels a SEPA standing order. The request from GetSepaRequest is filled with Korb's schedule
 * fields and passed to CancelSEPAStandingOrder; without an adapter an error response is returned
 * instead of sending.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaDauerauftragLoeschen : DauerauftragLoeschenAendernBase
    {
        public SepaDauerauftragLoeschen(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Löschauftrag";
            Bezeichnung = "SEPA-Dauerauftrag löschen";
        }

        protected override IBaseResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            // The fallback is a plain BaseResponseImpl marked TransactionConst.Fehler with the
            // SignatureCheckFaild message, and no request is created in this case.
            if (adapter == null)
            {
                return new BaseResponseImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }
            var anfrage = GetSepaRequest(adapter);
            // Each optional schedule value is written only when present, while TimeUnit is copied
            // unconditionally.
            if (Korb.AkAusfuehrung.HasValue)
            {
                anfrage.Posting.ExecutionDay = Korb.AkAusfuehrung.Value;
            }
            if (Korb.AkLetztmals.HasValue)
            {
                anfrage.Posting.LastScheduledDate = Korb.AkLetztmals.Value;
            }
            if (Korb.AkTurnus.HasValue)
            {
                anfrage.Posting.PeriodLen = Korb.AkTurnus.Value;
            }
            anfrage.Posting.TimeUnit = Korb.AkZeiteinheit;
            // The first execution date comes from AkErstmals when set, otherwise from Datum,
            // otherwise it stays unset. For example, with both set, AkErstmals wins.
            if (Korb.AkErstmals.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.AkErstmals.Value;
            }
            else if (Korb.Datum.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.Datum.Value;
            }
            // The request is disposed after the call and before returning, and the out status text
            // is ignored.
            var antwort = adapter.CancelSEPAStandingOrder(anfrage, out string _);
            anfrage.Dispose();
            return antwort;
        }
    }
}
