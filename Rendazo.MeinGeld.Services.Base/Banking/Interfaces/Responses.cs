/*
 * Declares what the banking adapter returns: result and booking enums, a shared status-and-message
 * base, balance and movement responses, balances, bank notes and bookings. Every member is
 * read-only, so consumers only read what the adapter filled in. NewStartingPoint of a movement
 * response ties back to the startingPoint parameter of GetMovementsAsync.
 */
using System;
using System.Collections.Generic;

namespace Rendazo.Banking.Adapter.Interfaces
{
    /// <summary>Ergebnis einer Abfrage des Banking-Adapters.</summary>
    public enum BankingResponseResult
    {
        Success,
        Warning,
        Error,
        Canceled
    }

    /// <summary>Art einer Umsatzbuchung: neu, geändert (mit alter Kennung) oder gelöscht.</summary>
    public enum BookingAction
    {
        Undefined,
        Insert,
        Change,
        Delete
    }

    /// <summary>Gemeinsame Antwort des Banking-Adapters.</summary>
    public interface IBankingBaseResponse
    {
        BankingResponseResult Status { get; }
        string Message { get; }
    }

    /// <summary>Saldo zu einem Zeitpunkt.</summary>
    public interface IBankBalance
    {
        /// <summary>
        /// Pairs an amount with its time. A movement response uses it for the opening, closing and
        /// calculated opening balance.
        /// </summary>
        decimal Amount { get; }
        DateTime Timestamp { get; }
    }

    /// <summary>Mitteilung der Bank.</summary>
    public interface IBankNote
    {
        string Subject { get; }
        string Message { get; }
        DateTime ValidFrom { get; }
    }

    /// <summary>Saldenabfrage.</summary>
    public interface IBalanceResponse : IBankingBaseResponse
    {
        decimal CurrentValutaBalance { get; }
        DateTime BalanceTimestamp { get; }
        /// <summary>
        /// These two are nullable, so a missing value stays distinct from zero, unlike the
        /// non-nullable current valuta balance.
        /// </summary>
        decimal? NonBookedBalance { get; }
        decimal? OverdraftLimit { get; }
        IEnumerable<IBankNote> BankNotes { get; }
    }

    /// <summary>Umsatzabfrage.</summary>
    public interface IMovementResponse : IBankingBaseResponse
    {
        bool IsExecuted { get; }
        /// <summary>
        /// Booked and not yet booked bookings come in two separate lists of the same booking type.
        /// </summary>
        IList<IBankBooking> BookedBookings { get; }
        IList<IBankBooking> NonBookedBookings { get; }
        IBankBalance ClosingBalance { get; }
        IBankBalance OpeningBalance { get; }

        /// <summary>Saldo vor der ersten gelieferten Buchung, aus Endsaldo und Buchungen errechnet.</summary>
        IBankBalance OpeningBalanceCalculated { get; }

        /// <summary>Aufsetzpunkt für die nächste Umsatzabfrage.</summary>
        string NewStartingPoint { get; }

        IEnumerable<IBankNote> BankNotes { get; }
    }

    /// <summary>Eine Umsatzbuchung der Bank.</summary>
    public interface IBankBooking
    {
        BookingAction Action { get; }
        decimal Amount { get; }
        DateTime EntryDate { get; }
        DateTime ValidityDate { get; }
        string BookingIdentifier { get; }
        string OldBookingIdentifier { get; }
        string Purpose { get; }
        string Name { get; }
        string AccountNumber { get; }
        string BankCode { get; }
        int BusinessTransactionCode { get; }
        string BusinessTransactionText { get; }
        string TextKeySupplement { get; }
        string EndToEndID { get; }
        string CustomerReference { get; }
        string MandateReference { get; }
        string CreditorID { get; }
        string OriginatorID { get; }
        string DifferentRecipient { get; }
        string DifferentOriginator { get; }
        /// <summary>
        /// This is nullable, unlike EntryDate and ValidityDate, which always carry a value.
        /// </summary>
        DateTime? Grenztag { get; }
    }
}
