/*
 * Cancels one scheduled SEPA basic direct debit at the bank. Execute gets the banking adapter and
 * builds the single-posting request through the inherited GetRequest. It sends the request with
 * the adapter's cancel call for basic debits and returns the bank's response unchanged.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Lastschrift;

using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaBasisLastschriftLoeschen : SepaLastschriftLoeschenBase
  {
    public SepaBasisLastschriftLoeschen(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "Löschauftrag";
      Bezeichnung = "SEPA Basislastschrift löschen";
    }

    protected override IBaseResponse Execute()
    {
      IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();
      // Without an adapter nothing is sent; the caller gets an error response with the
      // signature-check message instead of an exception.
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
        // The request is disposed when the using block ends, after the response has been taken.
        ISinglePostingResponse response = ltAdapter.CancelPostdatedSEPASingDirDeb(request, out succAction);
        return response;
      }
    }
  }
}
