/*
 * Cancels one scheduled SEPA company direct debit at the bank. Execute uses the inherited
 * GetRequest to build the single-posting request and sends it with the adapter's B2B single-debit
 * cancel call. The bank's response is returned unchanged.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Lastschrift;

using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaFirmenlastschriftLoeschen : SepaLastschriftLoeschenBase
  {
    public SepaFirmenlastschriftLoeschen(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "Löschauftrag";
      Bezeichnung = "SEPA Firmenlastschrift löschen";
    }

    protected override IBaseResponse Execute()
    {
      IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();
      // Without an adapter an error response with the signature-check message is returned instead
      // of sending anything.
      if (ltAdapter == null)
      {
        return new BaseResponseImpl()
        {
          TransactionResult = TransactionConst.Fehler,
          Message = MeinGeldKonstanten.SignatureCheckFaild
        };
      }
      //Initialisiere Request
      using (ISinglePostingRequest request = GetRequest(ltAdapter))
      {
        string succAction;
        // This is the B2B cancel call; the request itself is built the same way as for the basic
        // debit cancel.
        ISinglePostingResponse response = ltAdapter.CancelPostdatedSEPAB2BSingDirDeb(request, out succAction);
        return response;
      }
    }
  }
}
