/*
 * Turns a banking booking or an account-movements response into one readable string for debugging.
 * Each value goes after a short German label, and values are separated by a delimiter that
 * defaults to "; ".
 */
using System;
using System.Linq;
using System.Text;
using LT5Banking.Interface;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public static class DebugValues
    {
        public static string DebugBooking(IBooking booking)
        {
            return DebugBooking(booking, "; ");
        }

        public static string DebugBooking(IBooking booking, string delimiter)
        {
            // A null booking raises ArgumentException, not ArgumentNullException, with "booking"
            // as the parameter name.
            if (booking == null)
                throw new ArgumentException("Paramenter darf nicht NULL sein", "booking");

            var sb = new StringBuilder();
            sb.Append("Action " + booking.Action);
            sb.Append(delimiter);
            sb.Append("Konto " + booking.AccountNumber);
            sb.Append(delimiter);
            sb.Append("Bank " + booking.BankCode);
            sb.Append(delimiter);
            sb.Append("Valuta " + booking.ValidityDate);
            sb.Append(delimiter);
            sb.Append("Art " + booking.BusinessTransactionCode);
            sb.Append(delimiter);
            // If Amount is null, the null-conditional yields null and the concatenation produces
            // just "Betrag " with no number.
            sb.Append("Betrag " + booking.Amount?.Value);
            sb.Append(delimiter);
            sb.Append("Grenztag " + booking.Grenztag);
            sb.Append(delimiter);
            // The purpose text goes on a second line indented by two spaces. For example: "Action
            // …; Konto 123; …; Grenztag …; " and then a newline and "  Vwz text; ".
            sb.AppendLine();
            sb.Append("  Vwz " + booking.Purpose);
            sb.Append(delimiter);
            return sb.ToString();
        }

        public static string DebugResponse(IAccountMovementsResponse response)
        {
            return DebugResponse(response, "; ");
        }

        public static string DebugResponse(IAccountMovementsResponse response, string delimiter)
        {
            if (response == null)
                throw new ArgumentException("Paramenter darf nicht NULL sein", "response");

            var sb = new StringBuilder();
            // TransactionResult is read through the IBaseResponse interface, so a cast is needed.
            sb.Append("TransactionResult " + ((IBaseResponse)response).TransactionResult);
            sb.Append(delimiter);

            // A null BookedTransactions array gives "BookedTransactions " with no count rather
            // than 0.
            sb.Append("BookedTransactions " + response.BookedTransactions?.Length);
            sb.Append(delimiter);

            // The balance and its date are added only when ClosingBalance exists. Otherwise the
            // string ends after the transaction count.
            if (response.ClosingBalance != null)
            {
                sb.Append("Kontostand " + response.ClosingBalance.Amount?.Value);
                sb.Append(delimiter);
                // Rebuilds a DateTime from the year through second fields, so fractions of a
                // second are dropped. ToString then formats it with the current culture.
                var tt = new DateTime(response.ClosingBalance.Timestamp.Year, response.ClosingBalance.Timestamp.Month, response.ClosingBalance.Timestamp.Day,
                    response.ClosingBalance.Timestamp.Hour, response.ClosingBalance.Timestamp.Minute, response.ClosingBalance.Timestamp.Second);
                sb.Append("SaldoVom " + tt.ToString());
                sb.Append(delimiter);
            }

            return sb.ToString();
        }
    }
}
