/*
 * Modifies a SEPA standing order. Execute starts from GetSepaRequest, overlays the schedule fields
 * from Korb and calls ModifySEPAStandingOrder. SetValues copies the order id from a single-posting
 * reply onto Korb.Termin. It follows the non-SEPA modify order but sets no text key.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaDauerauftragAendern : DauerauftragLoeschenAendernBase
    {
        public SepaDauerauftragAendern(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Änderungsauftrag";
            Bezeichnung = "SEPA-Dauerauftrag ändern";
        }

        /// <summary>
        /// Any reply that is not an ISinglePostingResponse leaves Korb.Termin.OrderID unchanged.
        /// </summary>
        protected override void SetValues(IBaseResponse transaction)
        {
            if (transaction is ISinglePostingResponse spr)
            {
                Korb.Termin.OrderID = spr.OrderId;
            }
        }

        protected override IBaseResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            // With no adapter nothing is sent. A SinglePostingResponseImpl with
            // TransactionConst.Fehler and the SignatureCheckFaild message is returned instead, so
            // callers still get a response to evaluate.
            if (adapter == null)
            {
                return new SinglePostingResponseImpl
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
            // Datum, not AkErstmals, supplies the first execution date for a modification, and
            // only when it is set.
            if (Korb.Datum.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.Datum.Value;
            }
            var antwort = adapter.ModifySEPAStandingOrder(anfrage, out string _);
            anfrage.Dispose();
            return antwort;
        }
    }
}
