/*
 * Builds a modify request for an existing standing order from the outbox entry Korb and sends it
 * through the adapter. GetIzvRequest from the base class supplies the request, Execute overlays
 * the schedule fields, and SetValues copies the order id of a single-posting reply back onto
 * Korb.Termin.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class DauerauftragAendern : DauerauftragLoeschenAendernBase
    {
        public DauerauftragAendern(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Änderungsauftrag";
            Bezeichnung = "Dauerauftrag ändern";
        }

        /// <summary>
        /// Only a reply of type ISinglePostingResponse carries an order id; any other reply type
        /// leaves Korb.Termin unchanged.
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
            var anfrage = GetIzvRequest(adapter);
            // A null TextSchluessel falls back to the key "52"; the optional schedule fields below
            // are written only when they hold a value, while TimeUnit is always copied.
            anfrage.Posting.TextKey = Korb.TextSchluessel ?? "52";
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
            if (Korb.Datum.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.Datum.Value;
            }
            // The request is disposed after the adapter call returns, and the out status text is
            // discarded, so only the response reports the outcome.
            var antwort = adapter.ModifyStandingOrder(anfrage, out string _);
            anfrage.Dispose();
            return antwort;
        }
    }
}
