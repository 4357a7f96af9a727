/*
 * Builds and sends one EU STP transfer from an outbox entry. MakeRemitt gets the LetsTrade
 * adapter, fills a single-posting request from the account and the Korb fields, and passes it to
 * EuroSTPPaymt. A missing adapter or a null response becomes a SinglePostingResponseImpl marked
 * TransactionConst.Fehler, so callers receive a response object rather than null.
 */
using LT5Banking.Request;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Kontoticker.Interfaces;
using Rendazo.MeinGeld.Services.SharedUI;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class StpUeberweisung : UeberweisungBase
    {
        public StpUeberweisung(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            Bezeichnung = "EU STP Überweisung versenden";
        }

        protected override IBaseResponse MakeRemitt()
        {
            var adapterInterface = LetsTradeApp.Instance.GetAdapter();
            // Without an adapter no request can be built; the error response carries the
            // SignatureCheckFaild constant as its message.
            if (adapterInterface == null)
            {
                var result = new SinglePostingResponseImpl();
                result.TransactionResult = TransactionConst.Fehler;
                result.Message = MeinGeldKonstanten.SignatureCheckFaild;
                return result;
            }
            var request = adapterInterface.CreateSinglePostingRequest();
            request.Account = Konto.GetLtAccount();
            request.SecurityFunction = GetTanMethod(Korb);

            // Linedaten
            request.Posting = adapterInterface.CreatePosting();
            // The amount object is created only when the outbox entry has an amount; otherwise
            // Posting.Amount is left as CreatePosting produced it.
            if (Korb.AkBetrag.HasValue)
            {
                request.Posting.Amount = adapterInterface.CreateAmount();
                request.Posting.Amount.Currency = Korb.AkBetragWK;
                request.Posting.Amount.Value = Korb.AkBetrag.Value;
            }
            request.Posting.PayeeAccount = adapterInterface.CreateAccount();
            request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
            // Here the payee is addressed by IBAN and BIC, filled from the Korb's account-number
            // and bank-code fields.
            request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
            request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
            request.Posting.PayeeAccount.CountryCode = @"280";

            var purposeList = GetPurposeList(Korb);
            // The array is sized exactly to the list, so two lines from GetPurposeList give a
            // two-element PurposeLines.
            request.Posting.PurposeLines = new string[purposeList.Count];
            for (var i = 0; i < purposeList.Count; i++)
            {
                request.Posting.PurposeLines[i] = purposeList[i];
            }
            request.Posting.PurposeCode = Korb.TextSchluessel;
            string message;
            var response = adapterInterface.EuroSTPPaymt(request, out message);
            // A null response means the adapter call did not succeed; the adapter's out message
            // becomes the error text.
            if (response == null)
            {
                var result = new SinglePostingResponseImpl();
                result.TransactionResult = TransactionConst.Fehler;
                result.Message = message;
                return result;
            }
            request.Dispose();
            return response;
        }

    }
}
