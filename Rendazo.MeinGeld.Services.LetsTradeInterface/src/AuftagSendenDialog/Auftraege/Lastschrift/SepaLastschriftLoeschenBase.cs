/*
 * Builds a single-posting request for a SEPA direct-debit order from the Konto and Ausgangskorb
 * held by the base class. GetRequest sets the account and TAN method, then fills a posting created
 * by the adapter. The posting gets amount, payee, purpose, mandate and creditor data, and optional
 * fields are set only when the Korb has a value for them.
 */
namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.Lastschrift
{
    using System;
    using Base.Enums;
    using LetsTrade.Contracts;
    using LetsTrade.Constanten;
    using LT5Banking.Request;
    using OrderTypes;
    using PocoEntities;

    public class SepaLastschriftLoeschenBase : AuftragAendernLoeschenBase
    {
        public SepaLastschriftLoeschenBase(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
        }

        protected ISinglePostingRequest GetRequest(IMGGlobalAdapterInterface adapter)
        {
            var request = adapter.CreateSinglePostingRequest();
            request.Account = Konto.GetLtAccount();
            request.SecurityFunction = GetTanMethod(Korb);
            request.VerifySchema = true;

            if (Korb.Datum.HasValue)
            {
                request.ScheduledDate = Korb.Datum.Value;
            }

            // The posting must exist before its Amount and PayeeAccount sub-objects are created
            // and attached below.
            request.Posting = adapter.CreatePosting();

            // When AkBetrag is null the posting carries no amount; otherwise AkBetragWK supplies
            // its currency.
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
            request.Posting.PayeeAccount.CountryCode = "280";
            request.Posting.Purpose = Korb.AkText;
            request.Posting.PurposeCode = Korb.TextSchluessel;

            if (Korb.MandateDate != null)
            {
                // Only the date part of MandateDate is sent, so any time of day is dropped.
                request.Posting.MandateDate = ((DateTime) Korb.MandateDate).Date;
            }

            request.Posting.MandateId = Korb.MandateId;
            request.Posting.EndToEndId = Korb.EndToEndID;
            request.Posting.CreditorId = Korb.CreditorId;

            // DirDebMapper turns the enum into its string form; when it is null, DirDebType stays
            // unset.
            if (Korb.DirDebType != null)
            {
                request.Posting.DirDebType = DirDebMapper.GetStringValue(Korb.DirDebType.Value);
            }

            // Both flags come only from the transaction type, so at most one of them is true.
            request.Posting.B2B = Type == TransactionType.SepaNonSepaFirstLastschriftB2B;
            request.Posting.Cor1 = Type == TransactionType.SepaGiroCoreAlt01FirstLastschrift;

            // OrderId is taken from the Korb's Termin and stays unset when there is none.
            if (Korb.Termin != null)
            {
                request.Posting.OrderId = Korb.Termin.OrderID;
            }

            request.Posting.EndToEndId = Korb.EndToEndID;
            return request;
        }
    }
}
