/*
 * Cancels a scheduled SEPA basic collective direct debit at the bank. Execute builds a
 * multi-transaction request from the account, the outbox entry's totals and dates, and the OrderID
 * of the entry's Termin. It then sends the request through the adapter's multi-debit cancel call
 * and returns the response as received.
 */
using System;

using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;

using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaBasisSammelLastschriftLoeschen : SammlerLoeschenBase
  {
    public SepaBasisSammelLastschriftLoeschen(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      Bezeichnung = "SEPA Sammellastschrift löschen";
    }

    protected override IBaseResponse Execute()
    {
      IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();
      // A missing adapter yields an error response with the signature-check message, and no
      // request is built.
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

        // Missing values get defaults rather than failing: the booking count becomes 0, and the
        // execution and submission dates become today.
        request.NumberOfOrders = Korb.AnzahlBuchungen ?? 0;
        request.ScheduledDate = Korb.Datum ?? DateTime.Today;
        request.SubmissionDate = Korb.Einreichungsdatum ?? DateTime.Today;
        request.SumAmount = ltAdapter.CreateAmount();
        // A null outbox amount is sent as 0, and the currency is taken from the account, not from
        // the entry.
        request.SumAmount.Value = Korb.AkBetrag.GetValueOrDefault();
        request.SumAmount.Currency = Konto.Waehrungskuerzel;
        // Korb.Termin must be set, or this line throws NullReferenceException; its OrderID names
        // the bank order to cancel.
        request.OrderId = Korb.Termin.OrderID;
        string succAction;
        IMultiTransactionsResponse response = ltAdapter.CancelPostdatedSEPAMultiDirDeb(request, out succAction);
        return response;
      }
    }
  }
}
