/*
 * Cancels a scheduled SEPA company collective direct debit at the bank. The request is filled the
 * same way as for the basic collective cancel: account, TAN method, booking count, dates, total
 * amount and the OrderID of the entry's Termin. Only the adapter call differs, which is the B2B
 * multi-debit cancel.
 */
using System;

using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;

using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaFirmenSammellastschriftLoeschen : SammlerLoeschenBase
  {
    public SepaFirmenSammellastschriftLoeschen(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      Bezeichnung = "SEPA Firmensammellastschrift löschen";
    }

    protected override IBaseResponse Execute()
    {
      IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();
      // A missing adapter yields an error response with the signature-check message, and nothing
      // is sent.
      if (ltAdapter == null)
      {
        return new BaseResponseImpl()
        {
          TransactionResult = TransactionConst.Fehler,
          Message = MeinGeldKonstanten.SignatureCheckFaild
        };
      }
      //Initialisiere Request
      using (IMultiTransactionsRequest request = ltAdapter.CreateMultiTransactionRequest())
      {
        request.Account = Konto.GetLtAccount();
        request.SecurityFunction = GetTanMethod(Korb);

        // Missing values get defaults: the booking count becomes 0, and both dates become today.
        request.NumberOfOrders = Korb.AnzahlBuchungen ?? 0;
        request.ScheduledDate = Korb.Datum ?? DateTime.Today;
        request.SubmissionDate = Korb.Einreichungsdatum ?? DateTime.Today;
        request.SumAmount = ltAdapter.CreateAmount();
        // A null total is sent as 0, in the account's currency.
        request.SumAmount.Value = Korb.AkBetrag.GetValueOrDefault();
        request.SumAmount.Currency = Konto.Waehrungskuerzel;
        // Korb.Termin must not be null here; its OrderID identifies the bank order to cancel.
        request.OrderId = Korb.Termin.OrderID;
        string succAction;
        IMultiTransactionsResponse response = ltAdapter.CancelPostdatedSEPAB2BMultiDirDeb(request, out succAction);
        return response;
      }
    }
  }
}
