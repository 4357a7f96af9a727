/*
 * Checks payment execution dates against the days per month that the bank allows for an account
 * and transaction type, and maps dates to the matching day codes. GetValidDates reads the bank
 * parameter string through the adapter and splits it into two-character codes. The code "00"
 * allows any day, and "97", "98" and "99" stand for the third-last, second-last and last day of
 * the month. GetAusfuehrungByDate turns a date into the code to send. IsAusfuehrungsdatumValid
 * builds a German error text from the minimum and maximum lead times and the allowed days, and
 * that text is empty when the date passes. The adapter calls sit in protected virtual methods so a
 * subclass can supply the parameters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Zahlungsverkehr
{
    public class AusfuehrungstageProMonatHelper
    {
        #region Public
        /// <summary>
        /// Returns the plain day unless the day itself is not allowed and the date falls on a
        /// month-end position that the bank allows. For example, with codes "15" and "99", the last
        /// day of a 30-day month gives 99 and the 15th gives 15. Any exception also falls back to
        /// date.Day.
        /// </summary>
        public int GetAusfuehrungByDate(Konto konto, DateTime date, TransactionType type)
        {
            try
            {
                IEnumerable<String> dates = GetValidDates(konto, type);
                // No account or no parameter means no restriction, so the plain day is used.
                if (dates == null)
                {
                    return date.Day;
                }

                // Codes are two digits, so day 5 is looked up as "05".
                String tag = date.Day.ToString("00", CultureInfo.InvariantCulture);
                if (!dates.Contains(tag) && !dates.Contains("00"))
                {
                    DateTime monatsEnde = date.GetMonthEnd();

                    if (dates.Contains("99"))
                    {
                        if (date.Date.CompareTo(monatsEnde.Date) == 0)
                        {
                            return 99;
                        }
                    }
                    if (dates.Contains("98"))
                    {
                        if (date.Date.CompareTo(monatsEnde.Date.AddDays(-1)) == 0)
                        {
                            return 98;
                        }
                    }
                    if (dates.Contains("97"))
                    {
                        if (date.Date.CompareTo(monatsEnde.Date.AddDays(-2)) == 0)
                        {
                            return 97;
                        }
                    }
                    
                    return date.Day;
                }

                return date.Day;
            }
            catch (Exception)
            {
                return date.Day;
            }
        }

        /// <summary>
        /// Returns an empty string when every check passes; otherwise each failed check appends its
        /// own line.
        /// </summary>
        public String IsAusfuehrungsdatumValid(Konto konto, DateTime date, TransactionType type)
        {
            if (konto == null)
            {
                throw new ValueNullException("konto");
            }
            String message = String.Empty;
            // This account handle serves only the two lead-time lookups and is disposed before the
            // day check, which opens its own handle.
            IAccount ltAccount = GetLtAccount(konto);

            String vorlaufzeit = GetVorlaufzeit(type, ltAccount, "MinVorlaufzeit");
            if (!String.IsNullOrEmpty(vorlaufzeit))
            {
                // TimeSpan.Days counts whole days, so any part of a day is dropped. The parameter
                // must be an integer string, or Int32.Parse throws.
                TimeSpan t = date - DateUtil.Today;
                if (t.Days < Int32.Parse(vorlaufzeit, CultureInfo.InvariantCulture))
                {
                    message += "Das angegebene Ausführungsdatum hält die Mindestvorlaufzeit nicht ein! Das Ausführungsdatum muss mindestens " + vorlaufzeit + " Tage in der Zukunft liegen. \r\n";
                }
            }
            vorlaufzeit = GetVorlaufzeit(type, ltAccount, "MaxVorlaufzeit");
            if (!String.IsNullOrEmpty(vorlaufzeit))
            {
                // Uses the same whole-day difference, so a date exactly MaxVorlaufzeit days ahead
                // still passes.
                if ((date - DateUtil.Today).Days > Int32.Parse(vorlaufzeit, CultureInfo.InvariantCulture))
                {
                    message += "Das angegebene Ausführungsdatum liegt zu weit in der Zukunft! Das Ausführungsdatum darf maximal " + vorlaufzeit + " Tage in der Zukunft liegen. \r\n";
                }
            }
            if (ltAccount != null)
            {
                ltAccount.Dispose();
            }

            bool isValid = false;

            var validDays = new System.Text.StringBuilder();
            IEnumerable<String> ausfuehrung = GetValidDates(konto, type);
            // Without a day list the day check is skipped entirely.
            if (ausfuehrung != null)
            {
                foreach (string tag in ausfuehrung)
                {
                    string day;
                    // The leading zero is dropped so that "05" compares as "5", which matches the
                    // unpadded form of date.Day.
                    if (tag.StartsWith("0", StringComparison.Ordinal))
                    {
                        day = tag.Substring(1);
                        validDays.Append(day + ", ");
                    }
                    else if (tag.Equals("97"))
                    {
                        validDays.Append(" Monatsvorvorletzter ");
                        // Turns the end-of-month code into a concrete day of the date's month.
                        // This value is only compared and is not added to the message.
                        day = date.GetMonthEnd().AddDays(-2).Day.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (tag.Equals("98"))
                    {
                        validDays.Append(" Monatsvorletzter ");
                        day = date.GetMonthEnd().AddDays(-1).Day.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (tag.Equals("99"))
                    {
                        validDays.Append("und Monatsletzter");
                        day = date.GetMonthEnd().Day.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        day = tag;
                        validDays.Append(day + ", ");
                    }
                    // Code "00" accepts any day. The first match ends the loop, and the collected
                    // days reach the message only when no code matched.
                    if (date.Day.ToString(CultureInfo.InvariantCulture) == day || tag == "00")
                    {
                        isValid = true;
                        break;
                    }
                }
                if (!isValid)
                {
                    message += "Die Bank gibt als gültige Ausführungstage nur " + validDays + " an! \r\n";
                }
            }

            return message;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Yields null when there is no account, when the parameter is empty, or on any failure,
        /// which is logged; every caller treats null as "no restriction". For example, "0115"
        /// yields "01" and "15", and an odd last character is dropped by the integer division.
        /// </summary>
        IEnumerable<String> GetValidDates(Konto konto, TransactionType type)
        {
            if (konto == null)
            {
                return null;
            }
            try
            {
                var tage = GetAusfuehrungstageProMonat(konto, type);
                if (string.IsNullOrEmpty(tage))
                {
                    return null;
                }

                return Enumerable.Range(0, tage.Length / 2)
                                 .Select(i => tage.Substring(i * 2, 2));
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
                return null;
            }
        }

        protected virtual String GetAusfuehrungstageProMonat(Konto konto, TransactionType type)
        {
            // Each call fetches the parameter again through the adapter, and the account handle is
            // disposed once the value is read.
            IMGGlobalAdapterInterface provider = LetsTradeApp.Instance.GetAdapter();

            String tage;
            using (var ltAccount = konto?.GetLtAccount())
            {
                tage = provider.GetTransactionParameter(ltAccount, type.ToString(), "AusfuehrungstageProMonat");
            }

            return tage;
        }

        protected virtual IAccount GetLtAccount(Konto konto)
        {
            return konto.GetLtAccount();
        }

        /// <summary>
        /// Passes the lead-time parameter name straight to the adapter; the value comes back as
        /// text and may be empty.
        /// </summary>
        protected virtual String GetVorlaufzeit(TransactionType type, IAccount ltAccount, String parameter)
        {
            IMGGlobalAdapterInterface provider = LetsTradeApp.Instance.GetAdapter();
            return provider.GetTransactionParameter(ltAccount, type.ToString(), parameter);
        }
        #endregion
    }
}
