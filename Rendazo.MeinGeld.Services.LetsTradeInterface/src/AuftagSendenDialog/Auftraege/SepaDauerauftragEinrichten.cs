/*
 * Sets up a SEPA standing order. Execute first writes a multi-line business log of account and
 * basket fields. It then builds one single-posting request with payee, amount, purpose and
 * schedule data from the basket entry and sends it through SetupSEPAStandingOrder. Optional
 * schedule fields are set only when the basket entry has values for them. Without an adapter, a
 * local failure response is returned and nothing is logged or sent.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Request;
using LT5Banking.Response;
using System;
using System.Text;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  /// <summary>
  ///   Auftrag für einen SEPA-Dauerauftrageinrichtung
  /// </summary>
  public class SepaDauerauftragEinrichten : DauerauftragEinrichtenBase
  {
    #region public

    public SepaDauerauftragEinrichten(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "SEPA-Dauerauftrag";
      Bezeichnung = TypeDescription + " versenden";
    }

    protected override ISinglePostingResponse Execute()
    {
      IMGGlobalAdapterInterface imgAdap = LetsTradeApp.Instance.GetAdapter();

      if (imgAdap == null)
      {
        SinglePostingResponseImpl httpResponse = new SinglePostingResponseImpl();
        httpResponse.TransactionResult = TransactionConst.Fehler;
        httpResponse.Message = MeinGeldKonstanten.SignatureCheckFaild;
        return httpResponse;
      }

      // The log is written before the request is created, so it records the input even if building
      // or sending the request fails afterwards.
      StringBuilder multiLineMessage = new StringBuilder("MakeLtStandingOrderRemittal");
      multiLineMessage.AppendLine("Zugang:             " + Konto.ZugangString);
      multiLineMessage.AppendLine("Kontonummer:        " + Konto.Kontonummer);
      multiLineMessage.AppendLine("Betrag:             " + Korb.AkBetrag);
      multiLineMessage.AppendLine("BIC:                " + Konto.BIC);
      multiLineMessage.AppendLine("BLZ:                " + Konto.BLZ);
      multiLineMessage.AppendLine("KontaktID:          " + Konto.KontaktID);
      multiLineMessage.AppendLine("HBCIName:           " + Konto.HBCIName);
      multiLineMessage.AppendLine("Iban:               " + Konto.IBAN);
      multiLineMessage.AppendLine("AkEmpfKtoNr:        " + Korb.AkEmpfKtoNr);
      multiLineMessage.AppendLine("AkEmpfBlz:          " + Korb.AkEmpfBlz);
      multiLineMessage.AppendLine("AkEmpfName:         " + Korb.AkEmpfName);
      multiLineMessage.AppendLine("AkText:             " + Korb.AkText);
      // A null date is logged as an empty string instead of reading Value.
      multiLineMessage.AppendLine("Datum:              " + ((Korb.Datum == null) ? string.Empty : Korb.Datum.Value.ToShortDateString())); 
      multiLineMessage.AppendLine("HBCIUnterkonto:     " + Konto.HBCIUnterkonto);
      multiLineMessage.AppendLine("Waehrungskuerzel:   " + Konto.Waehrungskuerzel);
      multiLineMessage.AppendLine("TextSchluessel:     " + Korb.TextSchluessel);
      multiLineMessage.AppendLine("AkLetztmals:        " + Korb.AkLetztmals);
      multiLineMessage.AppendLine("AkTurnus:           " + Korb.AkTurnus.ToString());
      multiLineMessage.AppendLine("AkZeiteinheit:      " + Korb.AkZeiteinheit);
      LogBusiness(multiLineMessage.ToString());

      ISinglePostingRequest request = imgAdap.CreateSinglePostingRequest();

      request.Account = this.Konto.GetLtAccount();
      request.SecurityFunction = this.GetTanMethod(this.Korb);
      // The request itself is dated today; the first execution of the standing order comes from
      // Korb.Datum below.
      request.ScheduledDate = DateTime.Today;
      request.Posting = imgAdap.CreatePosting();

      if (Korb.AkBetrag != null)
      {
        request.Posting.Amount = imgAdap.CreateAmount();
        request.Posting.Amount.Currency = Korb.AkBetragWK;
        request.Posting.Amount.Value = Korb.AkBetrag.Value;
      }

      request.Posting.PayeeAccount = imgAdap.CreateAccount();
      request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
      // For SEPA orders, the basket's account number and bank code fields carry the payee IBAN and
      // BIC.
      request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
      request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
      request.Posting.PayeeAccount.CountryCode = "280";
      request.Posting.Purpose = Korb.AkText;
      request.Posting.PurposeCode = Korb.TextSchluessel;

      // First execution date, execution day, last date and period length are each left at the
      // request's default when the basket value is null.
      if (Korb.Datum != null)
      {
        request.Posting.FirstExecutionDate = Korb.Datum.Value;
      }

      if (Korb.AkAusfuehrung != null)
      {
        request.Posting.ExecutionDay = Korb.AkAusfuehrung.Value;
      }

      if (Korb.AkLetztmals != null)
      {
        request.Posting.LastScheduledDate = Korb.AkLetztmals.Value;
      }

      if (Korb.AkTurnus != null)
      {
        request.Posting.PeriodLen = Korb.AkTurnus.Value;
      }

      // Unlike the nullable fields above, TimeUnit and EndToEndId are copied without any check.
      request.Posting.TimeUnit = Korb.AkZeiteinheit;
      request.Posting.EndToEndId = this.Korb.EndToEndID;


      string error;
      ISinglePostingResponse response = imgAdap.SetupSEPAStandingOrder(request, out error);
      // The request is disposed after the call returns, and the response goes back to the caller.
      request.Dispose();

      return response;
    }
    #endregion
  }
}
