/*
 * Sends a collective transfer. Execute turns each sub-entry in the basket entry's SammlerSet into
 * one posting of a single multi-transaction request and submits it through MultiRemitt.
 * HandleAusgangskorb then links each sub-entry's booking to the collector's SammlerGuid, passes it
 * to HandleBuchungForOk, and deletes every sub-entry followed by the collector entry itself.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;
using System.Linq;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  /// <summary>
  ///   Auftrag zum Senden einer Sammelüberweisung
  /// </summary>
  public class Sammelueberweisung : AuftragSammlerEinrichtenBase
  {
    public Sammelueberweisung(Konto konto, TransactionType type, Ausgangskorb korb)
      : base(konto, type, korb)
    {
      TypeDescription = "Sammelüberweisung";
      Bezeichnung = TypeDescription + " versenden";
      IsTerminiert = false;
    }

    public override bool ValidForBelegdruck
    {
      get { return true; }
    }

    protected override void HandleAusgangskorb()
    {
      // Iterates a copy of the set, so the deletes below cannot change the collection being
      // enumerated.
      foreach (Ausgangskorb unterKorb in this.Korb.SammlerSet.ToList())
      {
        Buchung buchung = unterKorb.Buchung;

        if (buchung != null)
        {
          buchung.SammlerGuid = Korb.SammlerGuid;
          this.HandleBuchungForOk(buchung);
        }

        this.AusgangskorbRepository.Delete(unterKorb);
      }

      this.AusgangskorbRepository.Delete(this.Korb);
    }

    protected override IMultiTransactionsResponse Execute()
    {
      IMGGlobalAdapterInterface imgAdap = LetsTradeApp.Instance.GetAdapter();

      if (imgAdap == null)
      {
        // Without an adapter, a locally built failure response with
        // MeinGeldKonstanten.SignatureCheckFaild as message is returned in place of a bank answer.
        MultiTransactionsResponseImpl httpResponse = new MultiTransactionsResponseImpl();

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

      IMultiTransactionsRequest request = imgAdap.CreateMultiTransactionRequest();
      request.Account = this.Konto.GetLtAccount();
      request.SecurityFunction = this.GetTanMethod(this.Korb);

      // One posting per sub-entry at the same index; for example, three sub-entries fill
      // postings[0] to postings[2]. An amount is set only when AkBetrag has a value.
      IPosting[] postings = new IPosting[this.Korb.SammlerSet.Count];

      for (int i = 0; i < this.Korb.SammlerSet.Count; i++)
      {
        Ausgangskorb unterkorb = this.Korb.SammlerSet[i];

        IPosting posting = imgAdap.CreatePosting();

        posting.PayeeAccount = imgAdap.CreateAccount();
        posting.PayeeAccount.AccountHolder1 = unterkorb.AkEmpfName;
        posting.PayeeAccount.AccountNumber = unterkorb.AkEmpfKtoNr;
        posting.PayeeAccount.BankCode = unterkorb.AkEmpfBlz;
        posting.PayeeAccount.CountryCode = "280";

        if (unterkorb.AkBetrag.HasValue)
        {
          posting.Amount = imgAdap.CreateAmount();
          posting.Amount.Currency = unterkorb.AkBetragWK;
          posting.Amount.Value = unterkorb.AkBetrag.Value;
        }

        var lines = GetPurposeList(unterkorb);
        // Purpose lines are copied one by one into a new array of the same length.
        posting.PurposeLines = new string[lines.Count];

        for (int j = 0; j < lines.Count; j++)
        {
          posting.PurposeLines[j] = lines[j];
        }

        posting.TextKey = unterkorb.TextSchluessel;
        posting.TextKeySublement = unterkorb.TsErgaenzung;

        postings[i] = posting;
      }

      request.Postings = postings;

      string error;
      IMultiTransactionsResponse response = imgAdap.MultiRemitt(request, out error);
      // The request is disposed once MultiRemitt returns, and the response goes back to the
      // caller.
      request.Dispose();

      return response;
    }
  }
}
