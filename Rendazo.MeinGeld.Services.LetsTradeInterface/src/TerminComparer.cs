/*
 * Decides whether a Termin matches an IPosting or another Termin by combining several field checks
 * with AND. Empfaenger and purpose texts pass through SpecialCharacterRemover and are compared
 * case-insensitively. Account and bank code go through BvUtils, Betrag is compared by absolute
 * value against postings, and dates are compared by calendar day. MakeAbgleichDauerauftrag adds
 * Turnus, AnfangsTag, WocheMonat and Verwendungszweck checks. Null arguments give false, and any
 * exception inside a check is logged and then gives false.
 */
using System;
using System.Linq;
using System.Text;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.Utils.Classes;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class TerminComparer
    {
        /// <summary>
        /// Virtual so a subclass can supply its own BankverbindungUtils; the default instance is
        /// created once per comparer.
        /// </summary>
        protected virtual BankverbindungUtils BvUtils { get; } = new BankverbindungUtils();

        public bool MakeAbgleichTermin(IPosting posting, Termin termin)
        {
            bool isTerminEqual;

            try
            {
                if (posting == null || termin == null)
                {
                    isTerminEqual = false;
                }
                else if (termin.SammlerSet.Any())
                {
                    // When SammlerSet has entries, the posting is compared as a whole: SumAmount
                    // and NumberOfOrders replace the Empfaenger and account checks. A null Betrag
                    // counts as 0 and signs are ignored, so a Betrag of -50 matches a SumAmount of
                    // 50. A null SumAmount throws and ends in the catch as false.
                    bool isBetragEqual = Math.Abs(termin.Betrag ?? 0) == Math.Abs(posting.SumAmount.Value);
                    bool isDateEqual = IsDateEqual(posting, termin);
                    bool isCountOfPaymentsEqual = posting.NumberOfOrders == termin.SammlerSet.Count;
                    isTerminEqual = isBetragEqual && isDateEqual && isCountOfPaymentsEqual;
                }
                else
                {
                    // Without SammlerSet entries, all four checks must hold against the single
                    // posting.
                    bool isEmpfaengerEqual = IsEmpfaengerEqual(posting, termin);
                    bool IsBvEqual = this.IsBvEqual(posting, termin);
                    bool isBetragEqual = Math.Abs(termin.Betrag ?? 0) == Math.Abs(posting.Amount.Value);
                    bool isDateEqual = IsDateEqual(posting, termin);
                    isTerminEqual = isEmpfaengerEqual && IsBvEqual && isBetragEqual && isDateEqual;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as from a null SammlerSet or Amount, is logged and reported
                // as no match.
                DefaultLogging.Log(ex);
                isTerminEqual = false;
            }

            return isTerminEqual;
        }

        public bool MakeAbgleichTermin(Termin newtermin, Termin oldTermin)
        {
            bool isTerminEqual;
            string sOldEmpfaenger;
            string sNewEmpfaenger;

            try
            {
                if (newtermin == null || oldTermin == null)
                {
                    isTerminEqual = false;
                }
                else
                {
                    SpecialCharacterRemover specialCharacterRemover = new SpecialCharacterRemover();
                    sOldEmpfaenger = specialCharacterRemover.EntferneSonderzeichen(oldTermin.Empfaenger);
                    sNewEmpfaenger = specialCharacterRemover.EntferneSonderzeichen(newtermin.Empfaenger);
                    // Besides a case-insensitive ordinal match, a null new Empfaenger against an
                    // empty old one also counts as equal.
                    bool isEmpfaengerEqual = string.Compare(sOldEmpfaenger, sNewEmpfaenger, StringComparison.OrdinalIgnoreCase) == 0 ||
                        sNewEmpfaenger == null && sOldEmpfaenger == string.Empty;

                    bool isBvEqual = BvUtils.IsEqualBankverbindung(oldTermin.EmpfKontonummer, oldTermin.EmpfBLZ, 
                        newtermin.EmpfKontonummer, newtermin.EmpfBLZ);
                    // Unlike the posting comparisons, Betrag must match exactly, sign included;
                    // two null values count as equal.
                    bool isBetragEqual = oldTermin.Betrag == newtermin.Betrag;
                    bool isDateEqual = IsDateEqual(newtermin, oldTermin);

                    isTerminEqual = isEmpfaengerEqual && isBvEqual && isBetragEqual && isDateEqual;
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                isTerminEqual = false;
            }

            return isTerminEqual;
        }

        /// <summary>
        /// Joins the elements with Environment.NewLine between them and none at the end, so ["a",
        /// "b"] gives "a", NewLine, "b". A null array gives an empty string.
        /// </summary>
        public string PaymentPurposeInOneLine(string[] paymentPurposeList)
        {
            StringBuilder paymentPurpose = new StringBuilder();

            if (paymentPurposeList != null)
            {
                int index = paymentPurposeList.Length;

                for (int i = 0; i < index; i++)
                {
                    paymentPurpose.Append(paymentPurposeList[i]);

                    if (i != index - 1)
                    {
                        paymentPurpose.Append(Environment.NewLine);
                    }
                }
            }

            return paymentPurpose.ToString();
        }

        public bool MakeAbgleichDauerauftrag(IPosting posting, Termin termin)
        {
            // Checked before the try, so null arguments return false without logging.
            if (posting == null || termin == null)
                return false;

            try
            {
                string sPaymentPurpose;
                string sTerminPurpose;

                // When IsSepa1 holds for the payee's IBAN and BIC, posting.Purpose is compared
                // with Verwendungszweck as flattened by GetSepaPurpose. Otherwise the joined
                // PurposeLines are compared with Verwendungszweck as is. A null PayeeAccount
                // throws here and ends as false.
                if (BvUtils.IsSepa1(posting.PayeeAccount.IBAN, posting.PayeeAccount.BIC))
                {
                    sPaymentPurpose = posting.Purpose;
                    sTerminPurpose = GetSepaPurpose(termin.Verwendungszweck);
                }
                else
                {
                    sPaymentPurpose = PaymentPurposeInOneLine(posting.PurposeLines);
                    sTerminPurpose = termin.Verwendungszweck;
                }

                SpecialCharacterRemover specialCharacterRemover = new SpecialCharacterRemover();
                string sTerminVwzRemovedSpecialCharacter = specialCharacterRemover.EntferneSonderzeichen(sTerminPurpose);
                string sOrderVwzRemovedSpecialCharacter = specialCharacterRemover.EntferneSonderzeichen(sPaymentPurpose);

                bool isEmpfaengerEqual = IsEmpfaengerEqual(posting, termin);
                bool isBvEqual = IsBvEqual(posting, termin);
                bool isBetragEqual = Math.Abs(termin.Betrag ?? 0) == Math.Abs(posting.Amount.Value);
                bool isTurnusEqual = termin.Turnus == posting.PeriodLen;
                bool isAnfangsTag = termin.AnfangsTag == posting.ExecutionDay;
                // A TimeUnit of "W" must meet a true WocheMonat, and any other TimeUnit, null
                // included, must meet false.
                bool isWocheMonat = termin.WocheMonat == (posting.TimeUnit == "W");
                bool sVwzCheck = IsVwzEqaul(sTerminVwzRemovedSpecialCharacter, sOrderVwzRemovedSpecialCharacter);
                return isEmpfaengerEqual && isBvEqual && isBetragEqual && isTurnusEqual && 
                    isAnfangsTag && isWocheMonat && sVwzCheck;
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// AccountHolder1 and AccountHolder2 are joined without a separator, so "AB" and "CD" give
        /// "ABCD". A missing PayeeAccount yields an empty string, since concatenating null strings
        /// gives empty.
        /// </summary>
        private static bool IsEmpfaengerEqual(IPosting posting, Termin termin)
        {
            SpecialCharacterRemover specialCharacterRemover = new SpecialCharacterRemover();
            string sTerminEmpfaenger = specialCharacterRemover.EntferneSonderzeichen(termin.Empfaenger);
            string sOrderEmpfaenger = specialCharacterRemover.EntferneSonderzeichen(posting.PayeeAccount?.AccountHolder1 + posting.PayeeAccount?.AccountHolder2);

            return string.Compare(sTerminEmpfaenger, sOrderEmpfaenger, StringComparison.OrdinalIgnoreCase) == 0 ||
                sOrderEmpfaenger == null && sTerminEmpfaenger == string.Empty;
        }

        private bool IsBvEqual(IPosting posting, Termin termin)
        {
            // termin.IsSepa picks which pair of payee fields to compare: IBAN and BIC, or
            // AccountNumber and BankCode.
            string sOrderBv = termin.IsSepa ? posting.PayeeAccount?.IBAN : posting.PayeeAccount?.AccountNumber;
            string sOrderBlz = termin.IsSepa ? posting.PayeeAccount?.BIC : posting.PayeeAccount?.BankCode;

            return BvUtils.IsEqualBankverbindung(termin.EmpfKontonummer, termin.EmpfBLZ, sOrderBv, sOrderBlz);
        }

        /// <summary>
        /// Replaces line breaks with spaces and keeps at most the first 140 characters, so a
        /// 150-character text loses its last 10. Null or empty input is returned unchanged.
        /// </summary>
        private string GetSepaPurpose(string akText)
        {
            if (string.IsNullOrEmpty(akText))
            {
                return akText;
            }

            string sText = akText.Replace(Environment.NewLine, " ");

            if (sText.Length > 140)
            {
                sText = sText.Substring(0, 140);
            }

            return sText;
        }

        private static bool IsVwzEqaul(string terminVwzRemovedSpecialCharacter, string orderVwzRemovedSpecialCharacter)
        {
            // Both texts null or empty, in any mix, count as equal; otherwise they must match
            // ordinally, ignoring case.
            if (string.IsNullOrEmpty(terminVwzRemovedSpecialCharacter) && string.IsNullOrEmpty(orderVwzRemovedSpecialCharacter))
                return true;

            return string.Compare(terminVwzRemovedSpecialCharacter, orderVwzRemovedSpecialCharacter, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private static bool IsDateEqual(IPosting newtermin, Termin oldTermin)
        {
            // The posting's ExecutionDate is compared with the Termin's StartDatum.
            DateTime? newDate = newtermin.ExecutionDate;
            DateTime? oldDate = oldTermin.StartDatum;
            return IsDateEqual(oldDate, newDate);
        }

        private static bool IsDateEqual(Termin newtermin, Termin oldTermin)
        {
            DateTime? newDate = newtermin.StartDatum;
            DateTime? oldDate = oldTermin.StartDatum;
            return IsDateEqual(oldDate, newDate);
        }

        /// <summary>
        /// Only the calendar date counts, so two times on the same day match. If either value is
        /// missing the result is false, even when both are missing.
        /// </summary>
        private static bool IsDateEqual(DateTime? oldDate, DateTime? newDate)
        {
            if (oldDate.HasValue && newDate.HasValue)
            {
                return oldDate.Value.Date == newDate.Value.Date;
            }

            return false;
        }
    }
}
