/*
 * Queries an account's balance and its transactions through the banking core's singleton adapter
 * and converts the core's responses into the program's own response types. Each public method runs
 * a synchronous private worker on the thread pool. The worker maps the account into the core's
 * format, passes along the dialog parameters stored on the account's bank contact, and after the
 * call writes the returned dialog parameters and contact blob back to that contact. That contact
 * is the state shared between calls, so the next call made through the same contact continues from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LT5Banking.Interface;
using LT5Banking.Response;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;

namespace Rendazo.Banking.Adapter
{
    /// <summary>
    /// Banking-Adapter über dem Banking-Kern (<see cref="LetsTradeApp"/>): Saldo- und Umsatzabfrage eines Kontos.
    /// Der Dialogzustand eines offen gehaltenen Bankdialogs läuft über <see cref="IBankContact.DialogParameters"/>.
    /// </summary>
    public class LtBankingAdapter : IBankingAdapterBase
    {
        #region Public Methods

        public Task<IBalanceResponse> GetBalanceAsync(IBankAccount account, bool holdConnection)
        {
            // The banking call blocks, so it runs on a pool thread; an exception from it faults
            // the returned task.
            return Task.Run(() => GetBalance(account, holdConnection));
        }

        public Task<IMovementResponse> GetMovementsAsync(IBankAccount account, string startingPoint, bool holdConnection)
        {
            return Task.Run(() => GetMovements(account, startingPoint, holdConnection));
        }

        #endregion

        #region Private Methods

        private static IBalanceResponse GetBalance(IBankAccount account, bool holdConnection)
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            using (var request = adapter.CreateAccountBalanceRequest())
            {
                request.Account = ToLtAccount(account);
                request.HoldConnection = holdConnection;
                // The as-cast gives null when the contact is missing or holds another type, and
                // the request then carries no dialog parameters.
                request.DialogParameters = account.BankContact?.DialogParameters as IDialogParameters;
                using (var response = adapter.AccountBalance(request, out _))
                {
                    // This runs for every response, including errors, so the contact always holds
                    // the dialog state of the latest call.
                    UpdateContact(account, response);
                    // Missing values get defaults: without a current balance the amount is 0 and
                    // the timestamp is the local time now, while a missing non-booked balance
                    // stays null.
                    return new BalanceResponse
                    {
                        Status = ToStatus(response.TransactionResult),
                        Message = response.Message,
                        CurrentValutaBalance = response.CurrentValutaBalance?.Amount?.Value ?? 0m,
                        BalanceTimestamp = response.CurrentValutaBalance?.Timestamp ?? DateTime.Now,
                        NonBookedBalance = response.NonBookedBalance?.Amount?.Value,
                        OverdraftLimit = response.OverdraftLimit,
                        BankNotes = ToNotes(response.InfoList)
                    };
                }
            }
        }

        private static IMovementResponse GetMovements(IBankAccount account, string startingPoint, bool holdConnection)
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();
            using (var request = adapter.CreateAccountMovementsRequest())
            {
                request.Account = ToLtAccount(account);
                request.StartingPoint = startingPoint;
                request.HoldConnection = holdConnection;
                request.DialogParameters = account.BankContact?.DialogParameters as IDialogParameters;
                using (var response = adapter.AccountMovements(request, out _))
                {
                    UpdateContact(account, response);
                    var status = ToStatus(response.TransactionResult);
                    // A missing list becomes empty, so the sum and minimum below never see null.
                    var gebucht = (response.BookedTransactions ?? new IBooking[0]).Select(b => (IBankBooking)new BankBooking(b)).ToList();
                    var vorgemerkt = (response.NonBookedTransactions ?? new IBooking[0]).Select(b => (IBankBooking)new BankBooking(b)).ToList();
                    var endsaldo = ToBalance(response.ClosingBalance);
                    // The opening balance is also derived by taking the booked amounts back off
                    // the closing balance. Closing 1000.00 with bookings +200.00 and -50.00 gives
                    // 850.00, dated at the earliest entry date, or at the closing timestamp when
                    // there are no bookings; without a closing balance it is null. The starting
                    // point advances only on success or warning; otherwise the caller's value is
                    // returned, so the next call repeats the same range.
                    return new MovementResponse
                    {
                        Status = status,
                        Message = response.Message,
                        IsExecuted = status == BankingResponseResult.Success || status == BankingResponseResult.Warning,
                        BookedBookings = gebucht,
                        NonBookedBookings = vorgemerkt,
                        ClosingBalance = endsaldo,
                        OpeningBalance = ToBalance(response.OpeningBalance),
                        OpeningBalanceCalculated = endsaldo == null
                            ? null
                            : new BankBalance
                            {
                                Amount = endsaldo.Amount - gebucht.Sum(b => b.Amount),
                                Timestamp = gebucht.Count > 0 ? gebucht.Min(b => b.EntryDate) : endsaldo.Timestamp
                            },
                        NewStartingPoint = status == BankingResponseResult.Success || status == BankingResponseResult.Warning ? response.NewStartingPoint : startingPoint,
                        BankNotes = ToNotes(response.InfoList)
                    };
                }
            }
        }

        /// <summary>Konto im Format des Banking-Kerns.</summary>
        private static IAccount ToLtAccount(IBankAccount account)
        {
            // Each call builds a new account object through the core's factory interface; the
            // contact id and blob are null when the account has no contact.
            var ltAccount = ((IMGFactoryAdapter)LetsTradeApp.Instance.GetAdapter()).CreateAccount();
            ltAccount.AccessType = AccessTypeFactory.GetLtAccessType(account.AccessType);
            ltAccount.AccountNumber = account.AccountNumber;
            ltAccount.AccountType = AccountTypeFactory.GetLtAccountType((int)account.AccountType);
            ltAccount.BankCode = account.BankCode;
            ltAccount.Currency = account.Currency;
            ltAccount.ProductName = account.ProductName;
            ltAccount.ProgramAccountName = account.Displayname;
            ltAccount.SubAccountCharacteristic = account.SubAccountCharacteristic;
            ltAccount.ContactId = account.BankContact?.ContactId;
            ltAccount.ContactBLOB = account.BankContact?.ContactBLOB;
            return ltAccount;
        }

        /// <summary>Übernimmt Dialogzustand und geänderten Kontakt-Blob der Antwort in den Bankkontakt.</summary>
        private static void UpdateContact(IBankAccount account, IBaseResponse response)
        {
            var contact = account.BankContact;
            if (contact == null)
            {
                return;
            }
            // The value is overwritten without a check, so a response without dialog parameters
            // clears the stored ones.
            contact.DialogParameters = response.DialogParameters;
            // An empty blob in the response keeps the stored one, and an equal blob is not written
            // again.
            if (!string.IsNullOrEmpty(response.ContactBlob) && response.ContactBlob != contact.ContactBLOB)
            {
                contact.ContactBLOB = response.ContactBlob;
            }
        }

        private static BankingResponseResult ToStatus(int transactionResult)
        {
            // Any code other than Ok, Warning and Canceled, including values the enum does not
            // define, maps to Error.
            switch ((TransactionResult)transactionResult)
            {
                case TransactionResult.Ok:
                    return BankingResponseResult.Success;
                case TransactionResult.Warning:
                    return BankingResponseResult.Warning;
                case TransactionResult.Canceled:
                    return BankingResponseResult.Canceled;
                default:
                    return BankingResponseResult.Error;
            }
        }

        private static IBankBalance ToBalance(IBalance balance)
        {
            // This returns null when the bank sent no balance or a balance without an amount, so
            // callers can tell a missing balance from zero.
            return balance?.Amount == null ? null : new BankBalance { Amount = balance.Amount.Value, Timestamp = balance.Timestamp };
        }

        private static IEnumerable<IBankNote> ToNotes(IBankInfo[] infos)
        {
            // A null info list gives an empty list; the info date becomes the start of the note's
            // validity and Valid becomes its end.
            return (infos ?? new IBankInfo[0]).Select(i => (IBankNote)new BankNote { Subject = i.Subject, Message = i.Message, ValidFrom = i.InfoDate, ValidTo = i.Valid }).ToList();
        }

        #endregion
    }
}
