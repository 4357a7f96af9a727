/*
 * Sends a change to an existing dated single transfer. The base class builds the request through
 * GetIzvRequest, and Execute sets the text key, passes the request to ModifyPostdatedSingRemitt
 * and disposes it afterwards.
 */
using LT51Banking.Postdated;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Terminauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Kontoticker.Interfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class TerminauftragAendern : TerminauftragAendernLoeschenBase
    {
        public TerminauftragAendern(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Änderungsauftag";
            Bezeichnung = "Terminauftrag ändern";
        }

        protected override IBaseResponse Execute()
        {
            var adapterInterface = LetsTradeApp.Instance.GetAdapter();
            var request = GetIzvRequest(adapterInterface);

            request.Posting.TextKey = Korb.TextSchluessel ?? "51";  // BLZ Schlüssel Default auf 51

            string message;
            // The adapter's response is returned as it is, including null, and the out message is
            // not read.
            var response = adapterInterface.ModifyPostdatedSingRemitt(request, out message);
            request.Dispose();
            return response;
        }
    }
}
