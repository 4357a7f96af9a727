/*
 * These are the plain result types that the banking adapter fills: bank notes, dated balances, the
 * results of the balance and transaction queries, and bookings built from the banking core's
 * bookings. The result classes are settable property bags. A booking is immutable and takes all
 * its values in its constructor, which turns the core's string action and string transaction code
 * into typed values with fallbacks. The constant class holds the card transaction type codes as
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LT5Banking.Interface;
using Rendazo.Banking.Adapter.Interfaces;

namespace Rendazo.Banking.Adapter
{
    /// <summary>Mitteilung der Bank.</summary>
    public class BankNote : IBankNote
    {
        public string Subject { get; set; }
        public string Message { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }

    /// <summary>Saldo zu einem Zeitpunkt.</summary>
    public class BankBalance : IBankBalance
    {
        public decimal Amount { get; set; }
        public DateTime Timestamp { get; set; }
    }

    /// <summary>Saldenabfrage.</summary>
    public class BalanceResponse : IBalanceResponse
    {
        public BankingResponseResult Status { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// The adapter sets this to 0 when the bank reports no current balance, whereas
        /// NonBookedBalance stays null in that case.
        /// </summary>
        public decimal CurrentValutaBalance { get; set; }
        public DateTime BalanceTimestamp { get; set; }
        public decimal? NonBookedBalance { get; set; }
        public decimal? OverdraftLimit { get; set; }
        public IEnumerable<IBankNote> BankNotes { get; set; }
    }

    /// <summary>Umsatzabfrage.</summary>
    public class MovementResponse : IMovementResponse
    {
        public BankingResponseResult Status { get; set; }
        public string Message { get; set; }
        public bool IsExecuted { get; set; }
        public IList<IBankBooking> BookedBookings { get; set; }
        public IList<IBankBooking> NonBookedBookings { get; set; }
        public IBankBalance ClosingBalance { get; set; }
        public IBankBalance OpeningBalance { get; set; }
        /// <summary>
        /// This is the closing balance minus the sum of booked amounts, so it is set whenever a
        /// closing balance is, even when the bank sent no opening balance.
        /// </summary>
        public IBankBalance OpeningBalanceCalculated { get; set; }
        /// <summary>
        /// After a failed or canceled query this equals the requested starting point, so passing it
        /// on repeats the same range.
        /// </summary>
        public string NewStartingPoint { get; set; }
        public IEnumerable<IBankNote> BankNotes { get; set; }
    }

    /// <summary>Umsatzbuchung aus einer Buchung des Banking-Kerns.</summary>
    public class BankBooking : IBankBooking
    {
        public BankBooking(IBooking booking)
        {
            // The action string is matched case-sensitively against the enum member names; a
            // numeric string also parses, even to a value with no named member. Anything else,
            // including null, gives Undefined.
            Action = Enum.TryParse(booking.Action, out BookingAction action) ? action : BookingAction.Undefined;
            // A booking without an amount counts as 0, which keeps it neutral in the adapter's
            // calculated opening balance.
            Amount = booking.Amount?.Value ?? 0m;
            EntryDate = booking.EntryDate;
            ValidityDate = booking.ValidityDate;
            BookingIdentifier = booking.BookingIdentifier;
            Purpose = booking.Purpose;
            Name = booking.Name;
            AccountNumber = booking.AccountNumber;
            BankCode = booking.BankCode;
            // Parsing uses the invariant culture with NumberStyles.Integer, so " 12" gives 12 and
            // "-5" gives -5, while an empty, null or non-numeric code gives 0.
            BusinessTransactionCode = int.TryParse(booking.BusinessTransactionCode, NumberStyles.Integer, CultureInfo.InvariantCulture, out var code) ? code : 0;
            BusinessTransactionText = booking.BusinessTransactionText;
            TextKeySupplement = booking.TextKeySupplement;
            EndToEndID = booking.EndToEndID;
            MandateReference = booking.MandateReference;
            CreditorID = booking.CreditorID;
            Grenztag = booking.Grenztag;
        }

        public BookingAction Action { get; }
        public decimal Amount { get; }
        public DateTime EntryDate { get; }
        public DateTime ValidityDate { get; }
        public string BookingIdentifier { get; }
        public string OldBookingIdentifier { get; }
        public string Purpose { get; }
        public string Name { get; }
        public string AccountNumber { get; }
        public string BankCode { get; }
        public int BusinessTransactionCode { get; }
        public string BusinessTransactionText { get; }
        public string TextKeySupplement { get; }
        public string EndToEndID { get; }
        public string CustomerReference { get; }
        public string MandateReference { get; }
        public string CreditorID { get; }
        public string OriginatorID { get; }
        public string DifferentRecipient { get; }
        public string DifferentOriginator { get; }
        public DateTime? Grenztag { get; }
    }

    /// <summary>
    /// Buchungsarten der Geldkarte, wie der Banking-Kern sie in <c>IGKTransaction.TransactionType</c> meldet
    /// (englische Codes der neueren, deutsche der älteren Kartengeneration).
    /// </summary>
    public static class TransactionTypes
    {
        public const int CardPayment = 1;
        public const int CardReversal = 2;
        public const int CardLoad = 3;
        public const int CardUnload = 4;
        public const int GeldKarteZahlung = 11;
        public const int GeldKarteRueckzahlung = 12;
        public const int GeldKarteAufladung = 13;
        public const int GeldKarteEntladung = 14;
    }
}
