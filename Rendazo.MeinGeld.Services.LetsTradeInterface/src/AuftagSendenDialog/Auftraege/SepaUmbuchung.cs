/*
 * Sends a single SEPA transfer to a payee account using the basket's amount, payee and purpose. It
 * differs from SepaInstantUeberweisung in sending TextKey and its supplement instead of
 * PurposeCode, in calling SEPASingRemittPayeeAcct, and in evaluating no status fields from the
 * response. Without an adapter, it returns a prepared error response instead of contacting the
 * bank.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaUmbuchung : UeberweisungBase
    {
        public SepaUmbuchung(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            Bezeichnung = "SEPA Umbuchung versenden";
        }

        protected override IBaseResponse MakeRemitt()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            if (adapter == null)
            {
                // The catch disposes this response only if setting its fields throws, and then
                // rethrows.
                var response = new SinglePostingResponseImpl();
                try
                {
                    response.TransactionResult = TransactionConst.Fehler;
                    response.Message = Services.MeinGeldKonstanten.SignatureCheckFaild;
                }
                catch
                {
                    response.Dispose();
                    throw;
                }
                return response;
            }

            using (var request = adapter.CreateSinglePostingRequest())
            {
                request.Account = Konto.GetLtAccount();
                request.SecurityFunction = GetTanMethod(Korb);
                request.Posting = adapter.CreatePosting();
                // Amount is set only when the basket has one.
                if (Korb.AkBetrag != null)
                {
                    request.Posting.Amount = adapter.CreateAmount();
                    request.Posting.Amount.Currency = Korb.AkBetragWK;
                    request.Posting.Amount.Value = (decimal) Korb.AkBetrag;
                }

                request.Posting.PayeeAccount = adapter.CreateAccount();
                request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
                request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
                request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
                // The payee country code is a fixed literal, not taken from the basket.
                request.Posting.PayeeAccount.CountryCode = "280";
                request.Posting.Purpose = Korb.AkText;
                request.Posting.TextKey = Korb.TextSchluessel;
                request.Posting.TextKeySublement = Korb.TsErgaenzung;
                request.Posting.EndToEndId = Korb.EndToEndID;

                string xmlResponse;
                // The request is disposed when the block ends; the response is returned without
                // being checked here.
                var response = adapter.SEPASingRemittPayeeAcct(request, out xmlResponse);
                return response;
            }
        }
    }
}
