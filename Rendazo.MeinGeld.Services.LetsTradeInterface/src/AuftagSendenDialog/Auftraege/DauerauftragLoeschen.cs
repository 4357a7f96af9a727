/*
 * Sends a cancel request for a standing order. The request comes from the base class's
 * GetIzvRequest and is filled with Korb's text key and schedule before CancelStandingOrder is
 * called.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class DauerauftragLoeschen : DauerauftragLoeschenAendernBase
    {
        public DauerauftragLoeschen(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Löschauftrag";
            Bezeichnung = "Dauerauftrag löschen";
        }

        protected override IBaseResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            var anfrage = GetIzvRequest(adapter);
            // A missing TextSchluessel defaults to "52", the same default the standing-order
            // modification uses.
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
            // AkErstmals takes precedence over Datum for the first execution date. For example,
            // with AkErstmals set, Datum is ignored; with neither set, the field is not written.
            if (Korb.AkErstmals.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.AkErstmals.Value;
            }
            else if (Korb.Datum.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.Datum.Value;
            }
            // The out status text is dropped, so only the response object reports the outcome.
            var antwort = adapter.CancelStandingOrder(anfrage, out string _);
            anfrage.Dispose();
            return antwort;
        }
    }
}
