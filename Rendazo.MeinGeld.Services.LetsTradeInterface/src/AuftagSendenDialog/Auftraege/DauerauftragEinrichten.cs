/*
 * Creates a new standing order. Execute builds a single-posting request from the account Konto and
 * the outbox entry Korb, fills in amount, payee, purpose lines, text key and schedule, and submits
 * it with SetupStandingOrder. The constructor derives Bezeichnung from TypeDescription, so it
 * reads "Dauerauftrag versenden".
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Dauerauftrag;
using Rendazo.MeinGeld.Services.PocoEntities;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class DauerauftragEinrichten : DauerauftragEinrichtenBase
    {
        public DauerauftragEinrichten(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "Dauerauftrag";
            Bezeichnung = TypeDescription + " versenden";
        }

        protected override ISinglePostingResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            var anfrage = adapter.CreateSinglePostingRequest();
            anfrage.Account = Konto.GetLtAccount();
            anfrage.SecurityFunction = GetTanMethod(Korb);
            // The request date is today; the first execution date goes separately into
            // Posting.FirstExecutionDate further down.
            anfrage.ScheduledDate = System.DateTime.Today;
            anfrage.Posting = adapter.CreatePosting();
            // Without AkBetrag no Amount object is created, so no amount or currency is set here.
            if (Korb.AkBetrag.HasValue)
            {
                anfrage.Posting.Amount = adapter.CreateAmount();
                anfrage.Posting.Amount.Currency = Korb.AkBetragWK;
                anfrage.Posting.Amount.Value = Korb.AkBetrag.Value;
            }
            // The payee is given by account number and bank code with country code "280", not by
            // IBAN and BIC as in the SEPA scheduled transfer.
            anfrage.Posting.PayeeAccount = adapter.CreateAccount();
            anfrage.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
            anfrage.Posting.PayeeAccount.AccountNumber = Korb.AkEmpfKtoNr;
            anfrage.Posting.PayeeAccount.BankCode = Korb.AkEmpfBlz;
            anfrage.Posting.PayeeAccount.CountryCode = "280";
            // The entries from GetPurposeList are copied one by one into a new array of the same
            // length; an empty list gives an empty array.
            var purposeList = GetPurposeList(Korb);
            anfrage.Posting.PurposeLines = new string[purposeList.Count];
            for (int i = 0; i < purposeList.Count; i++)
            {
                anfrage.Posting.PurposeLines[i] = purposeList[i];
            }
            // TextSchluessel is passed as is, with no default, unlike the modify and cancel
            // orders, which fall back to "52".
            anfrage.Posting.TextKey = Korb.TextSchluessel;
            anfrage.Posting.TextKeySublement = Korb.TsErgaenzung;
            if (Korb.Datum.HasValue)
            {
                anfrage.Posting.FirstExecutionDate = Korb.Datum.Value;
            }
            if (Korb.AkAusfuehrung.HasValue)
            {
                anfrage.Posting.ExecutionDay = Korb.AkAusfuehrung.Value;
            }
            if (Korb.AkLetztmals.HasValue)
            {
                anfrage.Posting.LastScheduledDate = Korb.AkLetztmals.Value;
            }
            if (Korb.AkTurnus.HasValue)
            {
                anfrage.Posting.PeriodLen = Korb.AkTurnus.Value;
            }
            anfrage.Posting.TimeUnit = Korb.AkZeiteinheit;
            // The out status text is discarded, and the response is returned after the request is
            // disposed.
            var antwort = adapter.SetupStandingOrder(anfrage, out string _);
            anfrage.Dispose();
            return antwort;
        }
    }
}
