/*
 * Sets up a new dated single transfer from an outbox entry. Execute fills a single-posting request
 * with the account, TAN method, optional execution date, amount, payee, purpose lines and text
 * key. It submits the request through SubmitPostdatedSingRemitt and disposes it. The adapter
 * response is returned unchanged, and the out message is not read.
 */
using Rendazo.Kontoticker.Interfaces;
using LT5Banking.Request;
using LT5Banking.Response;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class TerminauftragEinrichten : TerminauftragEinrichtenBase
    {
        public TerminauftragEinrichten(Konto konto, TransactionType type, Ausgangskorb korb) : base (konto, type, korb)
        {
            TypeDescription = "Terminüberweisung";
            Bezeichnung = TypeDescription + " versenden";
        }

        protected override ISinglePostingResponse Execute()
        {
            var adapterInterface = LetsTradeApp.Instance.GetAdapter();
            var request = adapterInterface.CreateSinglePostingRequest();
            request.Account = Konto.GetLtAccount();
            request.SecurityFunction = GetTanMethod(Korb);
            // Without a date in the outbox entry, ScheduledDate keeps whatever value the created
            // request already had.
            if (Korb.Datum.HasValue)
            {
                request.ScheduledDate = Korb.Datum.Value;
            }

            // Linedaten
            request.Posting = adapterInterface.CreatePosting();
            // The amount object is built only when Korb.AkBetrag has a value.
            if (Korb.AkBetrag.HasValue)
            {
                request.Posting.Amount = adapterInterface.CreateAmount();
                request.Posting.Amount.Currency = Korb.AkBetragWK;
                request.Posting.Amount.Value = Korb.AkBetrag.Value;
            }
            request.Posting.PayeeAccount = adapterInterface.CreateAccount();
            request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
            // The payee is given by national account number and bank code, not by IBAN and BIC as
            // in StpUeberweisung.
            request.Posting.PayeeAccount.AccountNumber = Korb.AkEmpfKtoNr;
            request.Posting.PayeeAccount.BankCode = Korb.AkEmpfBlz;
            request.Posting.PayeeAccount.CountryCode = @"280";

            var purposeList = GetPurposeList(Korb);
            request.Posting.PurposeLines = new string[purposeList.Count];
            // Each purpose line is copied by index into an array of exactly the list's length.
            for (var i = 0; i < purposeList.Count; i++)
            {
                request.Posting.PurposeLines[i] = purposeList[i];
            }
            request.Posting.TextKey = Korb.TextSchluessel;
            // The key and its supplement are passed through from the outbox entry with no default,
            // unlike the change and delete orders, which fall back to a fixed key.
            request.Posting.TextKeySublement = Korb.TsErgaenzung;

            string message;
            var response = adapterInterface.SubmitPostdatedSingRemitt(request, out message);
            request.Dispose();
            return response;
        }

    }
}
