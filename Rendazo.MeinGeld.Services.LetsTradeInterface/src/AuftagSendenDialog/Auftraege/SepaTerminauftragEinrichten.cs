/*
 * Submits a new scheduled SEPA single transfer. Execute first writes a business log entry of
 * account and outbox fields. It then builds a single-posting request whose scheduled date is
 * Korb.Datum and whose payee is given by IBAN and BIC, and sends it with
 * SubmitPostdatedSepaSingleRemitt. GetInfoForHistory supplies the two-line history text, and a
 * missing adapter yields an error response instead of a request.
 */
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;
using System;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using LT5Banking.Response;
using System.Text;
using System.Globalization;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class SepaTerminauftragEinrichten : TerminauftragEinrichtenBase
    {
        public SepaTerminauftragEinrichten(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            TypeDescription = "SEPA-Terminüberweisung";
            Bezeichnung = TypeDescription + " versenden";
        }
        /// <summary>
        /// Builds the history text as the recipient name, a line break, then date and amount. For
        /// example, AkBetrag 1234.5 in a German culture gives "Termin: &lt;short date&gt;, Betrag:
        /// 1.234,50 &lt;symbol&gt;". A null Datum or AkBetrag formats as empty text, and the symbol
        /// comes from Konto, not from korb.
        /// </summary>
        protected override string GetInfoForHistory(Ausgangskorb korb)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}{1}Termin: {2:d}, Betrag: {3:N2} {4}",
                korb.AkEmpfName,
                Environment.NewLine,
                korb.Datum,
                korb.AkBetrag,
                Konto.Waehrung.Symbol);
        }
        protected override ISinglePostingResponse Execute()
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            if (adapter == null)
            {
                return new SinglePostingResponseImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }
            // The log starts with "MakeLtTerminatedRemittal" on the same line as the first
            // AppendLine text, since the constructor adds no line break; a null Datum logs as
            // empty text.
            var logtext = new StringBuilder("MakeLtTerminatedRemittal");
            logtext.AppendLine("Zugang:             " + Konto.ZugangString);
            logtext.AppendLine("Kontonummer:        " + Konto.Kontonummer);
            logtext.AppendLine("Betrag:             " + Korb.AkBetrag);
            logtext.AppendLine("BIC:                " + Konto.BIC);
            logtext.AppendLine("BLZ:                " + Konto.BLZ);
            logtext.AppendLine("KontaktID:          " + Konto.KontaktID);
            logtext.AppendLine("HBCIName:           " + Konto.HBCIName);
            logtext.AppendLine("Iban:               " + Konto.IBAN);
            logtext.AppendLine("AkEmpfKtoNr:        " + Korb.AkEmpfKtoNr);
            logtext.AppendLine("AkEmpfBlz:          " + Korb.AkEmpfBlz);
            logtext.AppendLine("AkEmpfName:         " + Korb.AkEmpfName);
            logtext.AppendLine("AkText:             " + Korb.AkText);
            logtext.AppendLine("Datum:              " + (Korb.Datum?.ToShortDateString() ?? string.Empty));
            logtext.AppendLine("HBCIUnterkonto:     " + Konto.HBCIUnterkonto);
            logtext.AppendLine("Waehrungskuerzel:   " + Konto.Waehrungskuerzel);
            logtext.AppendLine("TextSchluessel:     " + Korb.TextSchluessel);
            LogBusiness(logtext.ToString());
            var request = adapter.CreateSinglePostingRequest();
            request.Account = Konto.GetLtAccount();
            request.SecurityFunction = GetTanMethod(Korb);
            // Without Datum, ScheduledDate is not set here at all, unlike the standing-order
            // setup, which uses today.
            if (Korb.Datum.HasValue)
            {
                request.ScheduledDate = Korb.Datum.Value;
            }

            request.Posting = adapter.CreatePosting();
            if (Korb.AkBetrag.HasValue)
            {
                request.Posting.Amount = adapter.CreateAmount();
                request.Posting.Amount.Currency = Korb.AkBetragWK;
                request.Posting.Amount.Value = Korb.AkBetrag.Value;
            }
            request.Posting.PayeeAccount = adapter.CreateAccount();
            request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
            // Here AkEmpfKtoNr and AkEmpfBlz are used as IBAN and BIC, whereas the non-SEPA
            // standing order puts them into AccountNumber and BankCode.
            request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
            request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
            request.Posting.PayeeAccount.CountryCode = "280";
            // The free-text purpose comes from AkText as a single string, TextSchluessel serves as
            // the purpose code, and EndToEndID is passed through unchanged.
            request.Posting.Purpose = Korb.AkText;
            request.Posting.PurposeCode = Korb.TextSchluessel;
            request.Posting.EndToEndId = Korb.EndToEndID;
            var response = adapter.SubmitPostdatedSepaSingleRemitt(request, out string _);
            request.Dispose();
            return response;
        }
    }
}
