/*
 * Sends a single SEPA transfer. MakeRemitt builds one posting from the basket entry, with payee
 * name, IBAN, BIC, optional amount, purpose text, purpose code and end-to-end id. It submits the
 * posting through SepaSingleRemitt and disposes the request afterwards. Without an adapter it
 * returns a locally built failure response with MeinGeldKonstanten.SignatureCheckFaild as message
 * and contacts no bank.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  /// <summary>
  ///   Auftrag für SEPA-Überweisungen
  /// </summary>
  public class SepaUeberweisung : UeberweisungBase
  {
    public SepaUeberweisung(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "SEPA Überweisung";
      Bezeichnung = TypeDescription + " versenden";
    }
    #region Overrides

    protected override IBaseResponse MakeRemitt()
    {
      IMGGlobalAdapterInterface imgAdap = LetsTradeApp.Instance.GetAdapter();

      if (imgAdap == null)
      {
        SinglePostingResponseImpl httpResponse = new SinglePostingResponseImpl();
        
        try
        {
            httpResponse.TransactionResult = TransactionConst.Fehler;
            httpResponse.Message = MeinGeldKonstanten.SignatureCheckFaild;
        }
        catch
        {
            httpResponse.Dispose();
            throw;
        }

        return httpResponse;
      }

      ISinglePostingRequest request = imgAdap.CreateSinglePostingRequest();

      request.Account = this.Konto.GetLtAccount();
      request.SecurityFunction = this.GetTanMethod(this.Korb);

      request.Posting = imgAdap.CreatePosting();

      // When AkBetrag is null no amount object is created, and the request goes out without one.
      if (this.Korb.AkBetrag != null)
      {
        request.Posting.Amount = imgAdap.CreateAmount();
        request.Posting.Amount.Currency = this.Korb.AkBetragWK;
        request.Posting.Amount.Value = this.Korb.AkBetrag.Value;
      }

      request.Posting.PayeeAccount = imgAdap.CreateAccount();
      request.Posting.PayeeAccount.AccountHolder1 = this.Korb.AkEmpfName;
      // As with the standing order, AkEmpfKtoNr and AkEmpfBlz hold the payee IBAN and BIC for this
      // order type.
      request.Posting.PayeeAccount.IBAN = this.Korb.AkEmpfKtoNr;
      request.Posting.PayeeAccount.BIC = this.Korb.AkEmpfBlz;
      request.Posting.PayeeAccount.CountryCode = "280";
      request.Posting.Purpose = this.Korb.AkText;
      request.Posting.PurposeCode = this.Korb.TextSchluessel;
      request.Posting.EndToEndId = this.Korb.EndToEndID;

      string error;
      ISinglePostingResponse response = imgAdap.SepaSingleRemitt(request, out error);
      request.Dispose();

      return response;
    }

    #endregion

  }
}
