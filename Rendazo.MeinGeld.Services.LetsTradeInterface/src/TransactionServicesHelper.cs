/*
 * Moves data fetched through the banking adapter into the unit of work. Account movements and card
 * transactions become Buchung entries; standing orders, postdated orders, single and collective
 * direct debits and collective transfers become Termin entries; bank notes become Info entries;
 * bank-side payees become their own records. Fetch methods build an adapter request, send it,
 * dispose it and pass the response to a matching Handle method, which adds, updates or deletes
 * entities through repositories of the one unit of work given to the constructor; no save is
 * called here. Every order reconciliation follows one pattern: mark local entries for deletion,
 * pick the reusable ones, match each bank entry, rebuild it, then delete whatever is still marked.
 * Movement handling applies the booked list before the pending one and then stores the starting
 * point for the next query.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Data;

using System.Diagnostics;

using System.Globalization;

using System.IO;

using System.Linq;

using System.Reflection;

using System.Security.Cryptography;

using System.Text;

using System.Threading.Tasks;

using Rendazo.Banking.Adapter;

using Rendazo.Banking.Adapter.Extensions;

using Rendazo.Banking.Adapter.Interfaces;

using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

using Rendazo.MeinGeld.LetsTrade.Constanten;

using Rendazo.MeinGeld.LetsTrade.Contracts;

using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;

using Rendazo.MeinGeld.Services.Base;

using Rendazo.MeinGeld.Services.Base.Enums;

using Rendazo.MeinGeld.Services.Base.Helper;

using Rendazo.MeinGeld.Services.Configurations.Einstellungen;

using Rendazo.MeinGeld.Services.Interfaces;

using Rendazo.MeinGeld.Services.PocoEntities;

using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;

using Rendazo.UI.Controls;

using Rendazo.Utils.Classes;

using Rendazo.Utils.Interfaces;

using LT5Banking.Interface;

using LT5Banking.Response;



namespace Rendazo.MeinGeld.Services.LetsTradeInterface

{

    /// <summary>
    /// Holds one unit of work for its whole lifetime. Every repository, created entity and
    /// added-entity count below comes from it, so an instance belongs to that unit of work and sees
    /// everything other callers added to it. ReportProgress carries short status texts to listeners
    /// while order queries run.
    /// </summary>
    public class TransactionServicesHelper

    {

        /// <summary>
        /// Status text raised through ReportProgress just before each order request is sent to the
        /// adapter, so a listener can show it while the bank call blocks.
        /// </summary>
        public const string AuftraegeWerdenAbgerufen = "Aufträge werden abgerufen...";



        /// <summary>
        /// Status text raised only after an order response came back without TechnicalError or
        /// Warning, when local reconciliation begins.
        /// </summary>
        public const string AuftraegeWerdenVerarbeitet = "Aufträge werden verarbeitet...";



        public static readonly DateTime EarliestDate = new DateTime(1753, 1, 1);



        public static readonly DateTime LargestDate = new DateTime(9999, 12, 31);





        /// <summary>
        /// The unit of work is stored as given, with no null check; a null value only surfaces
        /// later, when a method asks it for a repository or a new entity.
        /// </summary>
        public TransactionServicesHelper(IUnitOfWork unitOfWork)

        {

            UnitOfWork = unitOfWork;
        }





        public IUnitOfWork UnitOfWork { get; }



        /// <summary>
        /// Raised synchronously on the calling thread by the order queries and their handlers, so a
        /// slow handler delays the bank call that follows it.
        /// </summary>
        public event EventHandler<ReportProgressEventArgs> ReportProgress;



        /// <summary>
        /// Imports card transactions into the account's bookings. The array is walked from its last
        /// element to its first, and the last element's day also dates the opening balance created
        /// for an empty account. It counts how many bookings MakeGkTransaction actually created and
        /// reports that number on the status bar. Exceptions are logged and swallowed, so the
        /// caller never learns of a failure.
        /// </summary>
        public void SaveMoneyCardTransactions(IGKTransaction[] transactions, Konto konto, bool fromUmsatzabfrage)

        {
            // A null account ends the call silently: no status message and no query time stamp.
            if (konto == null)

            {
                return;
            }



            // Empty or null input is not an error. The user sees the "no new transactions" notice
            // and nothing is written.
            if (transactions == null || transactions.Length == 0)

            {
                StatusbarProvider.ShowMessage(HistoryMessageType.Information, konto.KontoID,

                    "Es liegen keine neuen Umsätze vor!",

                    $"Es liegen keine neuen Umsätze für das Konto {konto.Kontoname} vor.");

                return;
            }



            try

            {
                // Despite its name, startindex counts the bookings created, not a position. It
                // chooses between the two status messages below.
                var startindex = 0;

                var buchungen = konto.BuchungKontoIDSet;

                // The query time is stamped before any booking is built, so it is set even when
                // every transaction turns out to be a duplicate.
                konto.LUAbfrage = DateTime.Now;



                // An account without any bookings first gets a zero opening-balance entry, so the
                // card bookings that follow have a starting row.
                if (!buchungen.Any() && transactions.Length != 0)

                {
                    var eroeffnungssaldo = UnitOfWork.CreateObject<Buchung>();

                    eroeffnungssaldo.Konto = konto;

                    // Built from year, month and day so the time of day is dropped. A timestamp of
                    // some day at 17:32 gives that same day at midnight, and the booking date
                    // below uses the same value.
                    eroeffnungssaldo.Valuta = new DateTime(transactions[transactions.Length - 1].TimeStamp.Year,

                        transactions[transactions.Length - 1].TimeStamp.Month,

                        transactions[transactions.Length - 1].TimeStamp.Day);

                    eroeffnungssaldo.Buchungsdatum = new DateTime(transactions[transactions.Length - 1].TimeStamp.Year,

                        transactions[transactions.Length - 1].TimeStamp.Month,

                        transactions[transactions.Length - 1].TimeStamp.Day);

                    eroeffnungssaldo.Vorgang = "Eröffnungssaldo";

                    eroeffnungssaldo.KategorieID1 = 0;

                    eroeffnungssaldo.KategorieID2 = 0;

                    eroeffnungssaldo.KategorieID3 = 0;

                    eroeffnungssaldo.KategorieID4 = 0;

                    eroeffnungssaldo.KategorieID5 = 0;

                    // Gelesen is the negation of fromUmsatzabfrage, so an entry created during an
                    // account query starts unread.
                    eroeffnungssaldo.Gelesen = !fromUmsatzabfrage;

                    eroeffnungssaldo.Verwendungszweck = "Eröffnungssaldo, automatisch erzeugt";

                    eroeffnungssaldo.BetragHauswaehrung = decimal.Zero;

                    eroeffnungssaldo.Betrag = decimal.Zero;

                    eroeffnungssaldo.Stand = decimal.Zero;

                    eroeffnungssaldo.Kurs = decimal.One;

                    eroeffnungssaldo.changed = false;

                    eroeffnungssaldo.ArtEnum = Buchungsart.Eroeffungssaldo;

                    eroeffnungssaldo.Buchungstyp = (int)BuchungsTyp.Gebucht;

                    eroeffnungssaldo.Legitimiert = true;

                    eroeffnungssaldo.KursManuell = false;

                    eroeffnungssaldo.InterneUmsatzabfrageNr = 0;

                    // The entry is only added to the repository; persisting it is left to whoever
                    // saves the unit of work.
                    UnitOfWork.GetRepository<Buchung>().Add(eroeffnungssaldo);
                }



                // Walks from the end toward index 0, so bookings are created in reverse array
                // order. Each MakeGkTransaction call returns false for a duplicate and true for a
                // created booking.
                for (var i = transactions.Length - 1; i >= 0; i--)

                {
                    if (MakeGkTransaction(buchungen, transactions[i], konto, fromUmsatzabfrage))

                    {
                        startindex++;
                    }
                }



                // A zero count means every transaction was already present, or nothing matched a
                // known card transaction kind that had not been seen before.
                if (startindex == 0)

                {
                    StatusbarProvider.ShowMessage(HistoryMessageType.Information, konto.KontoID,

                        "Es liegen keine neuen Umsätze vor!",

                        string.Format(CultureInfo.CurrentCulture, "Es liegen keine neuen Umsätze für das Konto {0} vor.",

                            konto.Kontoname));
                }

                else

                {
                    // The success message carries the count. Three created bookings, for example,
                    // give "Es wurden 3 Umsätze erfolgreich abgerufen!".
                    StatusbarProvider.ShowMessage(HistoryMessageType.Success, konto.KontoID,

                        string.Format(CultureInfo.CurrentCulture, "Es wurden {0} Umsätze erfolgreich abgerufen!",

                            startindex),

                        string.Format(CultureInfo.CurrentCulture, "Umsätze für Konto {0} wurden erfolgreich abgerufen",

                            konto.Kontoname));
                }
            }



            catch (Exception ex)

            {
                // Any failure is only logged. Entities added before the failure stay in the unit
                // of work, because nothing here removes them.
                DefaultLogging.Log(ex);
            }
        }



        /// <summary>
        /// Checks the argument synchronously, so a null account throws at the call site instead of
        /// inside the returned task. The actual query runs in GetTransactionInternalAsync.
        /// </summary>
        public Task<IMovementResponse> GetTransactionAsync(Konto konto, bool holdConnection)

        {
            LogBusiness($"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType} betreten");



            if (konto == null)

            {
                throw new ArgumentNullException(nameof(konto));
            }



            return GetTransactionInternalAsync(konto, holdConnection);
        }



        /// <summary>
        /// Logs the query parameters, then asks the account for its movements starting from the
        /// stored Blob. HandleTransactions later replaces that Blob with the response's
        /// NewStartingPoint, so the two methods are meant to be called in that order.
        /// </summary>
        private async Task<IMovementResponse> GetTransactionInternalAsync(Konto konto, bool holdConnection)

        {
            LogBusiness($"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType} betreten");



            // Building the parameter log is wrapped on its own, so a failure while reading account
            // properties never prevents the query.
            try

            {
                var msg = new StringBuilder("Parameter der Umsatzabfrage");

                msg.AppendLine();

                msg.AppendLine("           Zugang: " + konto.ZugangString);

                msg.AppendLine("           Kontonummer: " + konto.Kontonummer);

                msg.AppendLine("           BLZ: " + konto.BLZ);

                msg.AppendLine("           KontaktID: " + konto.KontaktID);

                msg.AppendLine("           Blob: " + konto.Blob);

                msg.AppendLine("           IsWertpapierDepot: " + konto.IsWertpapierDepot);

                msg.AppendLine("           HBCIUnterkonto: " + konto.HBCIUnterkonto);

                msg.AppendLine("           HBCIName: " + konto.HBCIName);

                msg.AppendLine("           Waehrungskuerzel: " + konto.Waehrungskuerzel);

                msg.AppendLine("           KontotypID: " + konto.KontotypID);

                // The SEPA line is a fixed text and is not read from the account.
                msg.AppendLine("           sepaUmsatzabfrage: true");

                msg.AppendLine("           Grenztag: " + konto.UmsaetzeAmGrenztag);



                LogBusiness(msg.ToString());
            }



            catch (Exception ex)

            {
                DefaultLogging.Log(ex);
            }



            // A null Blob is sent as an empty string. Because of ConfigureAwait(false), the rest
            // of this method may run on a thread-pool thread instead of the caller's context.
            var response = await konto.GetMovementsAsync(konto.Blob ?? "", holdConnection).ConfigureAwait(false);



            LogBusiness(
                $"{MethodBase.GetCurrentMethod().DeclaringType} {MethodBase.GetCurrentMethod().Name} mit {response.Status} verlassen");



            return response;
        }



        /// <summary>
        /// Every business trace in this class goes through this one helper into the Business
        /// logging category.
        /// </summary>
        private static void LogBusiness(string logMessage)

        {
            DefaultLogging.Log(RendazoLoggingCategory.Business, logMessage);
        }



        /// <summary>
        /// Fetches the securities portfolio synchronously through the shared adapter. It never
        /// throws: a null account or any exception becomes a response with TransactionResult set to
        /// TechnicalError and a message. Entries are normalised in place before the response is
        /// returned, and HandlePortfolio stores them afterwards.
        /// </summary>
        public LT5Banking.Response.IPortfListResponse GetPortfolio(Konto konto, bool holdConnection,

            IDialogParameters dialogParameters)

        {
            try

            {
                if (konto == null)

                {
                    return new PortfListResponseImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = "Konto is NULL" };
                }



                LogBusiness($"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType} betreten");



                // The adapter comes from the LetsTradeApp singleton. Any failure from here on,
                // including a missing adapter, is caught below and returned as a TechnicalError
                // response.
                var jetClient = LetsTradeApp.Instance.GetAdapter();

                var req = jetClient.CreatePortfListRequest();

                req.Account = konto.GetLtAccount();

                req.HoldConnection = holdConnection;

                req.DialogParameters = dialogParameters;

                // The out value is discarded. The request is disposed right after the call, before
                // the response is inspected.
                var response = jetClient.PortfList(req, out _);

                req.Dispose();



                // Contact data is saved only when the result is neither TechnicalError nor
                // Warning. The entries are still normalised in both of those cases.
                if (response.TransactionResult != (int)TransactionResult.TechnicalError &&

                    response.TransactionResult != (int)TransactionResult.Warning)

                {
                    konto.CheckAndSaveContact(response, false);
                }



                if (response.StatementEntries != null)

                {
                    foreach (var geld in response.StatementEntries)

                    {
                        // When the WKN just repeats the ISIN and is longer than six characters, it
                        // is cleared. Two equal 12-character values give an empty WKN, while a
                        // distinct 6-character WKN is kept.
                        if (geld.WKN == geld.ISIN && geld.WKN.Length > 6)

                        {
                            geld.WKN = string.Empty;
                        }



                        // Carriage returns and line feeds are removed, so the identification text
                        // is stored on one line.
                        geld.IdentificationOfSecurities =

                            geld.IdentificationOfSecurities.Replace("\r", string.Empty).Replace("\n", string.Empty);



                        // A single ISIN longer than 15 characters rejects the whole response. The
                        // exception is caught below and turned into a TechnicalError whose message
                        // is this user-facing text, so no entries reach the caller.
                        if (geld.ISIN?.Length > 15)

                        {
                            DefaultLogging.Log(RendazoLoggingCategory.Warning, "ISIN ist zu lang max " + 15 + " akt " + geld.ISIN?.Length);



                            throw new InvalidDataException(
                                "Von der Bank wurden ungültige Daten geliefert. Bitte wenden Sie sich an unseren Support.");
                        }
                    }
                }



                LogBusiness(
                    $"{MethodBase.GetCurrentMethod().DeclaringType} {MethodBase.GetCurrentMethod().Name} verlassen");



                return response;
            }



            catch (Exception ex)

            {
                DefaultLogging.Log(ex);

                LogBusiness($"{MethodBase.GetCurrentMethod().DeclaringType} {MethodBase.GetCurrentMethod().Name} Exception");



                return new PortfListResponseImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ex.Message };
            }
        }



        /// <summary>
        /// Tells whether a bank Change carries new content. Only identifiers starting with "01" are
        /// compared, and only from character 21 on, so differences in the first 21 characters are
        /// not a change. Any other prefix always counts as changed. For "01" identifiers, both
        /// strings must be at least 21 characters long, or Substring throws. Example: two
        /// identifiers that differ only before position 21 give false, and HandleTransactionList
        /// updates the existing booking in place instead of replacing it.
        /// </summary>
        private bool IsBookingContentChanged(string oldHash, string newHash)

        {
            if (newHash.StartsWith("01"))

            {
                if (oldHash.Substring(21) != newHash.Substring(21))

                {
                    return true;
                }



                return false;
            }



            return true;
        }



        /// <summary>
        /// Diagnostic only. Counts booked entries of the account that have no Hash and whose
        /// booking date is later than seven days before the given date; there is no upper bound.
        /// For a given day 10, dates after day 3 are counted. It runs when a Change or Delete
        /// cannot find its target and writes only a log line, never data.
        /// </summary>
        private static void CheckForBookingsWithoutHash(IEntityRepository<Buchung> buchungRepo, Konto konto,

            DateTime buchungsDatum)

        {
            try

            {
                var count =
                    buchungRepo.Select(b =>

                            b.Konto == konto && b.BuchungsdatumDate > buchungsDatum.AddDays(-7) &&

                            string.IsNullOrEmpty(b.Hash) &&

                            b.BuchungstypEnum == BuchungsTyp.Gebucht)

                        .Count();



                if (count > 0)

                {
                    LogBusiness(string.Format(CultureInfo.InvariantCulture,

                        "{0} Buchung(en) ohne Hash im aktuellen Zeitraum gefunden", count));
                }
            }



            catch

            {
                // The bare catch keeps no exception details; only a fixed warning text is logged.
                DefaultLogging.Log(RendazoLoggingCategory.Warning, "Fehler beim ermitteln der Buchungen ohne Hash");
            }
        }



        /// <summary>
        /// Applies one list of bank bookings to the account, booked or pending as chosen by
        /// isBooked, in ValidityDate order. Insert creates a booking, Change updates or replaces
        /// the booking whose Hash equals OldBookingIdentifier, and Delete removes or demotes the
        /// booking whose Hash equals BookingIdentifier. Each applied item goes into
        /// storedTransactions when that dictionary is given. The returned counter grows once per
        /// insert and per found change, never for deletes. The caller passes it into the next list,
        /// so progress keeps growing across both lists.
        /// </summary>
        private int HandleTransactionList(IEnumerable<IBankBooking> transactions, bool isBooked,

            BackgroundWorker worker, Konto konto, KontotickerAbgleich ktAbgleich,

            Dictionary<object, bool> storedTransactions, int interneUmsatzabfrageNr, int progressStep,

            bool fromUmsatzabfrage)

        {
            // Every booking created or updated from this list gets this type, which is how a
            // pending booking becomes booked when it reappears in the booked list.
            var bookingTypeOfListItem = isBooked ? BuchungsTyp.Gebucht : BuchungsTyp.Vorgemerkt;



            // The statistics line enumerates the sequence four times. It is wrapped so a logging
            // failure cannot stop the processing below.
            try

            {
                LogBusiness(string.Format(CultureInfo.InvariantCulture,

                    "AccountTransactions Count = {0} davon {1} Insert, {2} Change und {3} Delete",

                    transactions.Count(),

                    transactions.Count(t => t.Action == BookingAction.Insert),

                    transactions.Count(t => t.Action == BookingAction.Change),

                    transactions.Count(t => t.Action == BookingAction.Delete)));
            }



            catch (Exception ex)

            {
                DefaultLogging.Log(ex);
            }



            var buchungRepo = UnitOfWork.GetRepository<Buchung>();



            // Every Hash lookup for Change and Delete below searches this account collection.
            var allBookings = konto.BuchungKontoIDSet;



            // Ordered by ValidityDate so older value dates are applied first. LINQ OrderBy is
            // stable, so items with equal dates keep the bank's order.
            foreach (var transaction in transactions.OrderBy(c => c.ValidityDate))

            {
                // With the zero-amount filter setting on, zero-amount inserts and changes are
                // skipped entirely: they are not counted, not recorded and no progress is reported
                // for them. Zero-amount deletes still run, so an earlier booking can still be
                // removed.
                if (transaction.Amount == decimal.Zero && transaction.Action != BookingAction.Delete &&

                    ProgrammEinstellungen.OnlineCenterFilterZeroBookings)

                {
                    continue;
                }



                KtAbgleichItem ktAbgleichItem = null;



                // With a reconciliation object, each bank booking asks it for a free item, passing
                // its identifier and the existing bookings that carry the same Hash. Without one,
                // ktAbgleichItem stays null.
                if (ktAbgleich != null)

                {
                    var hash = transaction.BookingIdentifier;

                    ktAbgleichItem = ktAbgleich.GetFirstFreeItem(hash, allBookings.Where(b => b.Hash == hash).ToList());
                }



                if (transaction.Action == BookingAction.Insert)

                {
                    // Without reconciliation every insert creates a booking. With it, only inserts
                    // that received a free item do. The progress counter advances in both cases.
                    if (ktAbgleich == null || ktAbgleichItem != null)

                    {
                        var newBookings = MakeBuchungAndAddToRepo(transaction, konto, interneUmsatzabfrageNr,

                            bookingTypeOfListItem, fromUmsatzabfrage);



                        // Links the created booking back to its reconciliation item with the
                        // status BuchungNeu.
                        ktAbgleichItem?.SetBuchung(newBookings, KtAbgleichStatus.BuchungNeu);



                        // Dictionary.Add throws on a duplicate key, so the same transaction must
                        // not be applied twice with one dictionary, whether in the booked or the
                        // pending list.
                        storedTransactions?.Add(transaction, isBooked);
                    }



                    progressStep++;
                }

                else if (transaction.Action == BookingAction.Change)

                {
                    // Matched by the previous identifier. If several bookings share it,
                    // FirstOrDefault takes the first one.
                    var bookingsToChange =
                        allBookings.FirstOrDefault(b => b.Hash == transaction.OldBookingIdentifier);



                    if (bookingsToChange != null)

                    {
                        // When the content changed, the old booking is deleted or demoted to
                        // expected and a fresh one is built, so user data such as categories stays
                        // with the old entry. Otherwise CheckChanges updates only the identifier,
                        // dates, type and read state of the existing booking.
                        if (IsBookingContentChanged(transaction.OldBookingIdentifier, transaction.BookingIdentifier))

                        {
                            DeleteOrMove(bookingsToChange, buchungRepo);



                            MakeBuchungAndAddToRepo(transaction, konto, interneUmsatzabfrageNr, bookingTypeOfListItem,

                                fromUmsatzabfrage);
                        }

                        else

                        {
                            CheckChanges(bookingsToChange, transaction, bookingTypeOfListItem, fromUmsatzabfrage);
                        }



                        progressStep++;



                        storedTransactions?.Add(transaction, isBooked);
                    }

                    else

                    {
                        // A missing target is only logged, not counted or recorded. The hash-less
                        // check may explain why the lookup failed.
                        LogBusiness(string.Format(CultureInfo.InvariantCulture,

                            "Zu ändernde Buchung nicht gefunden. Hash:{0}", transaction.OldBookingIdentifier));



                        CheckForBookingsWithoutHash(buchungRepo, konto, transaction.EntryDate);
                    }
                }

                else if (transaction.Action == BookingAction.Delete)

                {
                    // Delete matches on the current identifier, unlike Change, which matches on
                    // the old one.
                    var toDelete = allBookings.FirstOrDefault(b => b.Hash == transaction.BookingIdentifier);



                    if (toDelete != null)

                    {
                        DeleteOrMove(toDelete, buchungRepo);



                        storedTransactions?.Add(transaction, isBooked);
                    }

                    else

                    {
                        LogBusiness(string.Format(CultureInfo.InvariantCulture, "Zu löschende Buchung nicht gefunden. Hash:{0}",

                            transaction.BookingIdentifier));



                        CheckForBookingsWithoutHash(buchungRepo, konto, transaction.EntryDate);
                    }
                }



                // Progress is reported after every processed item, even when the counter did not
                // move, as it does for deletes.
                worker?.ReportProgress(progressStep);
            }



            return progressStep;
        }



        /// <summary>
        /// Moves pending (Vorgemerkt) bookings of the account that carry a date before today. Each
        /// past date is replaced by the account's next value or booking date for today. The two
        /// dates are handled independently: a booking with only a past value date keeps its booking
        /// date.
        /// </summary>
        internal void CheckExpectedBookingsDate(IEntityRepository<Buchung> buchungRepo, Konto konto)

        {
            var expectedBookings = buchungRepo.Where(b =>

                b.Konto == konto && b.BuchungstypEnum == BuchungsTyp.Vorgemerkt &&

                (b.Buchungsdatum < DateTime.Today || b.Valuta < DateTime.Today));



            foreach (var buchung in expectedBookings)

            {
                if (buchung.Valuta < DateTime.Today)

                {
                    buchung.Valuta = konto.GetNextValuta(DateTime.Today);
                }



                if (buchung.Buchungsdatum < DateTime.Today)

                {
                    buchung.Buchungsdatum = konto.GetNextBuchungsdatum(DateTime.Today);
                }
            }
        }



        /// <summary>
        /// Applies a movement response to the account in this order: bank notes, closing balance,
        /// an opening balance for an account without bookings, the booked list, then the pending
        /// list, and finally the new starting point, the recalculated balance and the date
        /// corrections. Nothing happens unless both the response and the account are non-null. When
        /// the response was not executed, only the added-entity count is refreshed. Exceptions
        /// inside the executed branch are logged and rethrown. The same response object is
        /// returned.
        /// </summary>
        public IMovementResponse HandleTransactions(BackgroundWorker worker, IMovementResponse transactions,

            Konto konto, object ktAbgleichObj, Dictionary<object, bool> storedTransactions, bool fromUmsatzabfrage)

        {
            LogBusiness($"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType} betreten");



            var progressStep = 0;



            // A ktAbgleichObj of any other type, or null, disables reconciliation for both lists.
            var ktAbgleich = ktAbgleichObj as KontotickerAbgleich;



            if (transactions != null && konto != null)

            {
                if (transactions.IsExecuted)

                {
                    try

                    {
                        AddBankInfo(transactions.BankNotes, konto);



                        // The query number written to each new booking is the highest one already
                        // on the account, or 1 if that booking has none, or 0 for an account with
                        // no bookings. It is not incremented here. Example: existing numbers 3 and
                        // 5 give 5 for every booking of this query.
                        var interneUmsatzabfrageNr = 0;



                        var lastBooking = konto

                            .BuchungKontoIDSet.OrderByDescending(b => b.InterneUmsatzabfrageNr).FirstOrDefault();



                        if (lastBooking != null)

                        {
                            interneUmsatzabfrageNr = lastBooking.InterneUmsatzabfrageNr ?? 1;
                        }



                        var buchungRepo = UnitOfWork.GetRepository<Buchung>();



                        LogBusiness("gebuchte Buchungen");



                        // The bank's closing balance, when present, overwrites the stored bank
                        // balance and its date before any booking is applied.
                        if (transactions.ClosingBalance != null)

                        {
                            konto.Bankkontostand = transactions.ClosingBalance.Amount;

                            konto.SaldoVom = transactions.ClosingBalance.Timestamp;
                        }



                        // Only an account with no bookings at all gets an opening balance.
                        // CreateEroeffnungssaldo returns null when there is nothing to add, for
                        // example when the amount is zero.
                        if (lastBooking == null)

                        {
                            var eroeffnungssaldo = CreateEroeffnungssaldo(konto, transactions);



                            if (eroeffnungssaldo != null)

                            {
                                buchungRepo.Add(eroeffnungssaldo);
                            }
                        }



                        progressStep = HandleTransactionList(transactions.BookedBookings, true, worker, konto, ktAbgleich,

                            storedTransactions, interneUmsatzabfrageNr, progressStep, fromUmsatzabfrage);



                        // The pending list is optional; null or empty skips it and its log line.
                        if (transactions.NonBookedBookings?.Any() == true)

                        {
                            LogBusiness("vorgemerkte Buchungen");



                            progressStep = HandleTransactionList(transactions.NonBookedBookings, false, worker, konto,

                                ktAbgleich, storedTransactions, interneUmsatzabfrageNr, progressStep, fromUmsatzabfrage);
                        }



                        // These steps run after both lists, so the next query starts at
                        // NewStartingPoint and the balance calculation sees every change.
                        // LetzteAktualisierungAm gets the full time, while LUAbfrage gets only the
                        // date.
                        konto.LetzteAktualisierungAm = DateTime.Now;

                        konto.Blob = transactions.NewStartingPoint;

                        konto.CalculateAccountBalance(false, true);

                        konto.LUAbfrage = DateTime.Today;



                        // Corrects the dates of pending bookings only after both lists have been
                        // applied.
                        CheckExpectedBookingsDate(buchungRepo, konto);



                        worker?.ReportProgress(progressStep);
                    }



                    catch (Exception ex)

                    {
                        DefaultLogging.Log(ex);

                        LogBusiness($"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType} --> Exception");



                        // The rethrow keeps the original stack trace for the caller.
                        throw;
                    }
                }



                // Set from the unit of work's added Buchung entities. This also runs when the
                // response was not executed.
                konto.NewItemsCount = UnitOfWork.GetAddedEntities<Buchung>().Count();
            }



            LogBusiness($"{MethodBase.GetCurrentMethod().Name} in {MethodBase.GetCurrentMethod().DeclaringType} verlassen");



            return transactions;
        }



        /// <summary>
        /// Handles a booking that the bank no longer reports. Only booked or pending entries are
        /// touched. An entry with a counter booking, transfer flag, any category, a marker, note,
        /// book number, collector id or attached documents is kept as an expected booking with its
        /// Hash cleared, and its split parts become expected too; any other entry is deleted. Other
        /// booking types are never deleted, and the attempt is logged with the call stack.
        /// </summary>
        public static void DeleteOrMove(Buchung delete, IEntityRepository<Buchung> buchungRepo)

        {
            if (delete.BuchungstypEnum == BuchungsTyp.Gebucht || delete.BuchungstypEnum == BuchungsTyp.Vorgemerkt)

            {
                if (delete.GegenBuchung != null || delete.IsUmbuchung || delete.KategorieID1 != 0 ||

                    delete.KategorieID2 != 0 || delete.KategorieID3 != 0 || delete.KategorieID4 != 0 ||

                    delete.KategorieID5 != 0 || delete.KennzeichnungID.HasValue || !string.IsNullOrEmpty(delete.Notiz) ||

                    !string.IsNullOrEmpty(delete.BuchNummer) || !string.IsNullOrEmpty(delete.SammlerGuid) ||

                    delete.DokumentZuordnungSet.Any())

                {
                    // Clearing the Hash means later Change or Delete lookups by identifier no
                    // longer find this kept entry.
                    delete.BuchungstypEnum = BuchungsTyp.Erwartet;

                    delete.Hash = null;



                    if (delete.SplittBuchungSet != null)

                    {
                        foreach (var splittBuchung in delete.SplittBuchungSet)

                        {
                            splittBuchung.BuchungstypEnum = BuchungsTyp.Erwartet;
                        }
                    }



                    // The log line is written after the type change, so it shows the new expected
                    // type.
                    LogBusiness(string.Format(CultureInfo.InvariantCulture,

                        "Buchung {0}, {1}, {2}, {3} wird zur erwarteten Buchung", delete.Valuta, delete.Betrag,

                        delete.Empfaenger, delete.BuchungstypEnum));
                }

                else

                {
                    LogBusiness(string.Format(CultureInfo.InvariantCulture,

                        "Buchung {0}, {1}, {2}, {3} wird gelöscht", delete.Valuta, delete.Betrag, delete.Empfaenger,

                        delete.BuchungstypEnum));

                    buchungRepo.Delete(delete);
                }
            }

            else

            {
                // Wir wollen normalerweise keine anderen Buchungsarten löschen!

                LogBusiness(string.Format(CultureInfo.InvariantCulture,

                    "Er wurde versucht die Buchung {0}, {1}, {2}, {3} zu löschen", delete.Valuta, delete.Betrag,

                    delete.Empfaenger, delete.BuchungstypEnum));



                // Environment.StackTrace records who asked for the deletion of a type that is not
                // allowed.
                LogBusiness("Aufruf stammt aus -> " + Environment.StackTrace);
            }
        }



        /// <summary>
        /// Runs one order query after another for each kind the account supports: standing orders
        /// (the SEPA kind preferred over the older one), postdated single orders (same preference),
        /// then the kinds checked as SEPADirectDebitB2B, SEPADirectDebitB2BUrgent, SEPAMultiDirDeb,
        /// SEPAMultiB2BDirDeb and SEPAMultiRemitt. Each query receives the dialog parameters
        /// returned by the previous one. The first step whose response is null, TechnicalError or
        /// Warning ends the sequence with a TechnicalError result; later kinds are not queried.
        /// </summary>
        public IBaseResponseNew Bestandsabfrage(Konto konto, IDialogParameters dialogParameters)

        {
            if (konto == null)

            {
                return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = "Konto is NULL" };
            }



            // dialogParam is threaded through every step. A null response turns it into null for
            // the next query.
            var dialogParam = dialogParameters;



            IOutstandingOrdersResponse ltResponse = null;



            var transactionTypeAvailable = false;



            // Only one of the two standing-order kinds is queried: the SEPA kind when available,
            // otherwise the older one.
            if (konto.IsTransactionAvailable(TransactionType.SEPAStandingOrdersAll))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleSepaDauerauftrag(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }

            else if (konto.IsTransactionAvailable(TransactionType.StandingOrdersAll))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleDauerauftrag(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                // A failing step returns at once with the response's message, or an empty message
                // when no response came back.
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            // Disposes the response once its dialog parameters have been taken, then resets the
            // variables so the next block judges only its own query.
            ltResponse?.Dispose();



            ltResponse = null;



            transactionTypeAvailable = false;



            // The same preference applies to postdated single orders: SEPA first, the older kind
            // only as a fallback.
            if (konto.IsTransactionAvailable(TransactionType.SEPAPostdatedSingRemitt))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleSepaTerminauftrag(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }

            else if (konto.IsTransactionAvailable(TransactionType.PostdatedSingleRemitt))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleTerminauftrag(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            ltResponse?.Dispose();



            ltResponse = null;



            transactionTypeAvailable = false;



            // The remaining kinds have no fallback; each is queried only when the account supports
            // exactly that transaction type.
            if (konto.IsTransactionAvailable(TransactionType.SEPADirectDebitB2B))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleSepaBasislastschrift(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            ltResponse?.Dispose();



            ltResponse = null;



            transactionTypeAvailable = false;



            if (konto.IsTransactionAvailable(TransactionType.SEPADirectDebitB2BUrgent))

            {
                transactionTypeAvailable = true;



                ltResponse = HoleSepaFirmenlastschrift(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            ltResponse?.Dispose();



            ltResponse = null;



            transactionTypeAvailable = false;



            if (konto.IsTransactionAvailable(TransactionType.SEPAMultiDirDeb))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleSepaBasisSammellastschrift(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            ltResponse?.Dispose();



            ltResponse = null;



            transactionTypeAvailable = false;



            if (konto.IsTransactionAvailable(TransactionType.SEPAMultiB2BDirDeb))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleSepaFirmenSammellastschrift(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            ltResponse?.Dispose();



            ltResponse = null;



            transactionTypeAvailable = false;



            if (konto.IsTransactionAvailable(TransactionType.SEPAMultiRemitt))

            {
                transactionTypeAvailable = true;

                ltResponse = HoleSepaSammelueberweisung(konto, false, true, dialogParam);



                dialogParam = ltResponse?.DialogParameters;
            }



            if (transactionTypeAvailable)

            {
                if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError ||

                    ltResponse.TransactionResult == (int)TransactionResult.Warning)

                {
                    return new BaseResponseNewImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = ltResponse != null ? ltResponse.Message : string.Empty };
                }
            }

            ltResponse?.Dispose();



            // Only the last dialog parameters are returned; TransactionResult is not set here.
            return new BaseResponseNewImpl { DialogParameters = dialogParam };
        }



        /// <summary>
        /// Turns one card transaction into a booking unless a booking with the same sequence number
        /// and the matching kind exists. Payments and reversals are checked against
        /// GeldKarteZahlung bookings, loads and unloads against GeldKarteAufladung bookings, so a
        /// payment and a load may share a sequence number. Other transaction types are never
        /// treated as duplicates. Returns true only when a booking was added.
        /// </summary>
        private bool MakeGkTransaction(IEnumerable<Buchung> buchungen, IGKTransaction transaction, Konto konto,

            bool fromUmsatzabfrage)

        {
            if (buchungen != null)

            {
                foreach (var gkbooking in buchungen.Where(b =>

                             b.GKTransactionID != null && b.GKTransactionID == transaction.SequenceNumber))

                {
                    switch (transaction.TransactionType)

                    {
                        case TransactionTypes.CardPayment:

                        case TransactionTypes.GeldKarteZahlung:

                        case TransactionTypes.CardReversal:

                        case TransactionTypes.GeldKarteRueckzahlung:

                            if (gkbooking.ArtEnum == Buchungsart.GeldKarteZahlung)

                            {
                                return false;
                            }



                            break;

                        case TransactionTypes.CardLoad:

                        case TransactionTypes.GeldKarteAufladung:

                        case TransactionTypes.CardUnload:

                        case TransactionTypes.GeldKarteEntladung:

                            if (gkbooking.ArtEnum == Buchungsart.GeldKarteAufladung)

                            {
                                return false;
                            }



                            break;
                    }
                }
            }



            var amount = transaction.Amount;

            string verwendungszweck;

            Buchungsart buchungsart;



            // Payments and unloads are negated, while reversals and loads keep the bank's sign. A
            // payment of 12.50 becomes -12.50, and a load of 20 stays 20.
            switch (transaction.TransactionType)

            {
                case TransactionTypes.CardPayment:

                case TransactionTypes.GeldKarteZahlung:

                    verwendungszweck = string.Format(CultureInfo.CurrentCulture, "ID= {0} Zahlung",

                        transaction.SequenceNumber);

                    amount = decimal.Negate(amount);

                    buchungsart = Buchungsart.GeldKarteZahlung;



                    break;

                case TransactionTypes.CardReversal:

                case TransactionTypes.GeldKarteRueckzahlung:

                    verwendungszweck = string.Format(CultureInfo.CurrentCulture, "ID= {0} Rückzahlung",

                        transaction.SequenceNumber);

                    buchungsart = Buchungsart.GeldKarteZahlung;



                    break;

                case TransactionTypes.CardLoad:

                case TransactionTypes.GeldKarteAufladung:

                    verwendungszweck = string.Format(CultureInfo.CurrentCulture, "ID= {0} Aufladung",

                        transaction.SequenceNumber);

                    buchungsart = Buchungsart.GeldKarteAufladung;



                    break;

                case TransactionTypes.CardUnload:

                case TransactionTypes.GeldKarteEntladung:

                    verwendungszweck = string.Format(CultureInfo.CurrentCulture, "ID= {0} Entladung",

                        transaction.SequenceNumber);

                    amount = decimal.Negate(amount);

                    buchungsart = Buchungsart.GeldKarteAufladung;



                    break;

                // An unknown transaction type still creates a booking, with an empty purpose and
                // the kind Sonstige.
                default:

                    verwendungszweck = string.Empty;

                    buchungsart = Buchungsart.Sonstige;



                    break;
            }



            var buchung = UnitOfWork.CreateObject<Buchung>();

            buchung.Konto = konto;

            buchung.GKTransactionID = transaction.SequenceNumber;

            buchung.Verwendungszweck = verwendungszweck;

            buchung.ArtEnum = buchungsart;



            // Both the value date and the booking date come from the account's next value date for
            // the timestamp.
            var valuta = konto.GetNextValuta(transaction.TimeStamp);



            buchung.Valuta = valuta;

            buchung.Buchungsdatum = valuta;

            buchung.Betrag = amount;

            buchung.Stand = transaction.NewBalance;

            buchung.SetHauswaehrungsBetraege();

            buchung.Vorgang = "Geldkarte";

            buchung.Buchungstyp = (int)BuchungsTyp.Gebucht;

            buchung.Gelesen = !fromUmsatzabfrage;

            buchung.KategorieID1 = 0;

            buchung.KategorieID2 = 0;

            buchung.KategorieID3 = 0;

            buchung.KategorieID4 = 0;

            buchung.KategorieID5 = 0;



            // The peer card ID serves as the address key. An address stored under that ID is
            // reused; otherwise a new one is created and added with AlsEmpfaengerVerwenden set to
            // false.
            var addr = UnitOfWork.GetRepository<Adresse>();



            var adrguk =
                addr.FirstOrDefault(a => a.SpeichernUnter == transaction.PeerCardID);



            if (adrguk == null)

            {
                adrguk = addr.CreateObject();

                adrguk.AlsEmpfaengerVerwenden = false;

                adrguk.SetSpeichernUnterSafe(transaction.PeerCardID);



                addr.Add(adrguk);
            }



            buchung.Adresse = adrguk;

            buchung.Empfaenger = transaction.PeerCardID;

            // The query number is one more than the highest existing number, with null counting as
            // 0, or 0 for an account without bookings. A highest number of 4 gives 5.
            if (buchungen != null && buchungen.Any())

            {
                buchung.InterneUmsatzabfrageNr =
                    (buchungen.OrderByDescending(b => b.InterneUmsatzabfrageNr).First().InterneUmsatzabfrageNr ?? 0) + 1;
            }

            else

            {
                buchung.InterneUmsatzabfrageNr = 0;
            }



            UnitOfWork.GetRepository<Buchung>().Add(buchung);



            return true;
        }



        /// <summary>
        /// Wraps bank info items as bank notes and passes them to the other overload; a null array
        /// does nothing. The other overload does not read ValidTo.
        /// </summary>
        public void AddBankInfo(IBankInfo[] infos, Konto konto)

        {
            if (infos != null)

            {
                var bankNotes = new List<BankNote>();



                foreach (var info in infos)

                {
                    bankNotes.Add(new BankNote { Message = info.Message, Subject = info.Subject, ValidFrom = info.InfoDate, ValidTo = info.Valid });
                }



                AddBankInfo(bankNotes, konto);
            }
        }



        /// <summary>
        /// Creates one Info entry per bank note, made of a header line (when there is a subject)
        /// and the message, and skips notes already seen. Seen notes are tracked in the account's
        /// InstitutsMeldungMD5 as 32-character hex MD5 digests of subject, newline and message,
        /// concatenated in order. Null notes or a null account return at once. Failures are logged
        /// and swallowed.
        /// </summary>
        public void AddBankInfo(IEnumerable<IBankNote> infos, Konto konto)

        {
            try

            {
                if (infos == null || konto == null)

                {
                    return;
                }



                var md5 = string.Empty;



                foreach (var banknote in infos)

                {
                    var info = UnitOfWork.CreateObject<Info>();



                    info.DateFrom = banknote.ValidFrom;

                    // DateTo is always the maximum date, not the note's own end date.
                    info.DateTo = DateUtils.SqlCeMaxDate;

                    info.Show = 1;

                    info.Priority = 1;

                    info.Hideable = 1;



                    if (!string.IsNullOrEmpty(banknote.Subject))

                    {
                        // The account name is passed through the character-replacement helper
                        // before it goes into the markup header.
                        var kontoname = Rendazo.Utils.Classes.Utils.ReplaceSonderzeichenForXaml(konto.Kontoname);

                        // Bold header with the date as dd.MM.yyyy, the subject and the account
                        // name in brackets, followed by a line-break tag, placed in front of the
                        // message text.
                        var header = string.Format(CultureInfo.CurrentCulture, "<b>{0:dd.MM.yyyy} {1}</b> ({2})<br>",

                            banknote.ValidFrom, banknote.Subject, kontoname);



                        info.MessageText += header;
                    }



                    info.MessageText += banknote.Message;



                    using (var md5Hash = MD5.Create())

                    {
                        var addmd5 = banknote.Subject + Environment.NewLine + banknote.Message;



                        // md5 grows by 32 uppercase hex characters per note, so it holds 64 after
                        // two notes. It grows before the duplicate test, so skipped notes still
                        // count toward the value stored at the end.
                        md5 += BitConverter.ToString(md5Hash.ComputeHash(Encoding.Default.GetBytes(addmd5)))

                            .Replace("-", "");
                    }



                    var repository = UnitOfWork.GetRepository<Info>();



                    if (!string.IsNullOrEmpty(konto.InstitutsMeldungMD5))

                    {
                        // Searches the stored value for the whole accumulated string, ignoring
                        // case, and accepts only positions on a 32-character boundary. If the
                        // stored value holds digests A then B, a first note hashing to A is found
                        // at 0 and skipped, and a second note hashing to B makes AB, also found at
                        // 0 and skipped. A different second note gives a string that is not found,
                        // so its Info is added.
                        var idx = konto.InstitutsMeldungMD5.IndexOf(md5, StringComparison.OrdinalIgnoreCase);



                        if (idx >= 0 && idx % 32 == 0)

                        {
                            continue;
                        }



                        // With no stored digests, every note is added.
                        repository.Add(info);
                    }

                    else

                    {
                        repository.Add(info);
                    }
                }



                // Afterwards the stored value is exactly the digests of this call's notes, in
                // order, replacing the earlier ones. An empty note list stores an empty string,
                // including when the old value was null.
                if (konto.InstitutsMeldungMD5 != md5)

                {
                    konto.InstitutsMeldungMD5 = md5;
                }

                else if (string.IsNullOrEmpty(md5))

                {
                    konto.InstitutsMeldungMD5 = string.Empty;
                }
            }



            catch (Exception ex)

            {
                DefaultLogging.Log(ex);
            }
        }



        /// <summary>
        /// Builds an opening-balance booking from the response but does not add it; the caller
        /// does. The calculated opening balance is used unless the bank's own opening balance is
        /// dated on or before it. A missing calculated balance, a zero amount or any exception
        /// gives null.
        /// </summary>
        public Buchung CreateEroeffnungssaldo(Konto konto, IMovementResponse transactionSet)

        {
            try

            {
                if (konto == null || transactionSet == null || transactionSet.OpeningBalanceCalculated == null)

                {
                    return null;
                }



                LogBusiness(string.Format(CultureInfo.InvariantCulture, "{0} in {1} betreten",

                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));



                var eroeffnungssaldo = transactionSet.OpeningBalanceCalculated;



                if (transactionSet.OpeningBalance != null)

                {
                    // Dates are compared without time. A bank balance dated day 1 against a
                    // calculated one dated day 3 uses the bank's value; bank day 5 against
                    // calculated day 3 keeps the calculated one.
                    if (transactionSet.OpeningBalance.Timestamp.Date <=

                        transactionSet.OpeningBalanceCalculated.Timestamp.Date)

                    {
                        eroeffnungssaldo = transactionSet.OpeningBalance;
                    }
                }



                if (eroeffnungssaldo.Amount == decimal.Zero)

                {
                    return null;
                }



                // Betrag and Stand both take the balance amount, and both dates take its day.
                var erb = new Buchung

                {
                    Konto = konto,

                    Valuta = eroeffnungssaldo.Timestamp.Date,

                    Buchungsdatum = eroeffnungssaldo.Timestamp.Date,

                    Vorgang = "Eröffnungssaldo",

                    KategorieID1 = 0,

                    KategorieID2 = 0,

                    KategorieID3 = 0,

                    KategorieID4 = 0,

                    KategorieID5 = 0,

                    Verwendungszweck = "Eröffnungssaldo, automatisch erzeugt",

                    Betrag = eroeffnungssaldo.Amount,

                    Stand = eroeffnungssaldo.Amount

                };



                erb.SetHauswaehrungsBetraege();

                erb.KursManuell = false;

                erb.ArtEnum = Buchungsart.Eroeffungssaldo;

                erb.Buchungstyp = (int)BuchungsTyp.Gebucht;

                erb.changed = false;

                erb.Legitimiert = true;

                // Always marked read, whatever the query source.
                erb.Gelesen = true;

                erb.InterneUmsatzabfrageNr = 0;



                LogBusiness(string.Format(CultureInfo.InvariantCulture, "{0} in {1} verlassen",

                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));



                return erb;
            }



            catch (Exception ex)

            {
                LogBusiness(string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception",

                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));



                DefaultLogging.Log(ex);



                return null;
            }
        }



        /// <summary>
        /// Copies a bank booking's SEPA references, counterparty data, purpose, text key and amount
        /// into a new booking, then sets identifier, dates, type and read state through
        /// ChangeBuchungFromTransaction. The result is not added to any repository;
        /// MakeBuchungAndAddToRepo does that.
        /// </summary>
        internal Buchung MakeBuchung(IBankBooking transaction, Konto konto, int interneUmsatzabfrageNr,

            BuchungsTyp buchungstyp, bool fromUmsatzabfrage)

        {
            var newItem = new Buchung();



            newItem.Konto = konto;

            newItem.EndToEndID = transaction.EndToEndID;

            newItem.CustomerReference = transaction.CustomerReference;

            newItem.MandateReference = transaction.MandateReference;

            newItem.CreditorID = transaction.CreditorID;

            newItem.OriginatorID = transaction.OriginatorID;

            newItem.DeviatingClient = transaction.DifferentRecipient;

            newItem.DifferentOriginator = transaction.DifferentOriginator;



            // The numeric transaction code, as invariant text, becomes the text key (cut to 50
            // characters) and selects the booking kind. The same number picks the Vorgang label
            // through GetVorgangByTransactionCode.
            var ltTextKey = transaction.BusinessTransactionCode.ToString(CultureInfo.InvariantCulture);



            newItem.Vorgang = GetVorgangByTransactionCode(transaction.BusinessTransactionCode);

            newItem.SetBuchungstextSafe(transaction.BusinessTransactionText);

            newItem.EmpfBLZ = transaction.BankCode;

            newItem.SetEmpfKontonummerSafe(transaction.AccountNumber);

            newItem.Empfaenger = transaction.Name;

            newItem.Verwendungszweck = transaction.Purpose;

            newItem.TextSchluessel = ltTextKey.CutStringToLength(50);

            newItem.TSErgaenzung = transaction.TextKeySupplement;

            newItem.Art = BuchungsartHelper.GetBuchungsartIdByTextschluessel(ltTextKey);

            newItem.InterneUmsatzabfrageNr = interneUmsatzabfrageNr;

            newItem.Betrag = transaction.Amount;

            newItem.SetHauswaehrungsBetraege();



            // Passing true means the read flag is set for every new booking when the call comes
            // from a query.
            ChangeBuchungFromTransaction(newItem, transaction, buchungstyp, true, fromUmsatzabfrage);



            return newItem;
        }



        /// <summary>
        /// Adds the new booking first and then assigns its address through the same unit of work.
        /// fromUmsatzabfrage is forwarded as the flag that allows the debit authorisation check.
        /// </summary>
        internal Buchung MakeBuchungAndAddToRepo(IBankBooking transaction, Konto konto, int interneUmsatzabfrageNr,

            BuchungsTyp buchungstyp, bool fromUmsatzabfrage)

        {
            var newItem = MakeBuchung(transaction, konto, interneUmsatzabfrageNr, buchungstyp, fromUmsatzabfrage);



            UnitOfWork.GetRepository<Buchung>().Add(newItem);



            AssignAdresse(newItem, fromUmsatzabfrage);



            return newItem;
        }



        /// <summary>
        /// Links the booking to the address returned by Adresse.GetAdresse and replaces Empfaenger
        /// with that address's stored name. Accounts of type 601 are skipped, and nothing changes
        /// when no address comes back. Legitimiert becomes false only when checking is requested,
        /// the program setting asks for direct debit checks, the booking needs checking and the
        /// bank connection lacks a debit permission; otherwise it is true.
        /// </summary>
        private void AssignAdresse(Buchung buchung, bool setLegitimierenStatus)

        {
            if (buchung.Konto == null || buchung.Konto.KontotypID != 601)

            {
                var isSepa = SepaUtils.IsSepa(buchung.EmpfKontonummer, buchung.EmpfBLZ);



                var adresse = Adresse.GetAdresse(buchung.Empfaenger, buchung.EmpfBLZ, buchung.EmpfKontonummer,

                    out var bankverbindung, true, false, isSepa, false, null, UnitOfWork);



                if (adresse != null)

                {
                    buchung.Adresse = adresse;

                    buchung.Empfaenger = adresse.SpeichernUnter;



                    if (setLegitimierenStatus && ProgrammEinstellungen.LastschriftenOption == LastschriftenPruefen.Ja)

                    {
                        if (buchung.CheckLegitimieren)

                        {
                            // A null bank connection or a missing permission value counts as not
                            // legitimised.
                            buchung.Legitimiert = bankverbindung != null && bankverbindung.Abbuchungserlaubnis.GetValueOrDefault();
                        }

                        else

                        {
                            buchung.Legitimiert = true;
                        }
                    }

                    else

                    {
                        buchung.Legitimiert = true;
                    }
                }
            }
        }



        /// <summary>
        /// Writes identifier, cut-off marker, dates and type from a bank booking onto a booking and
        /// its split parts; the dates go through the account's next-date functions. Outside a query
        /// the read flag is always set to true. During a query it is set from the highlight setting
        /// only when setzeBuchungGelesenProp is true, and otherwise left as it is. Exceptions are
        /// logged and rethrown.
        /// </summary>
        internal void ChangeBuchungFromTransaction(Buchung buchung, IBankBooking transaction,

            BuchungsTyp buchungstyp, bool setzeBuchungGelesenProp, bool fromUmsatzabfrage)

        {
            try

            {
                // A missing identifier is logged as an error, but the booking is still written
                // with a null Hash; such bookings are what CheckForBookingsWithoutHash counts.
                if (transaction.BookingIdentifier == null)

                {
                    DefaultLogging.Log(new Exception(string.Format(CultureInfo.InvariantCulture,

                        "Transaction mit Kto:'{0}', BLZ:'{1}, Wertstellung: '{2}' mit Vwz:'{3}' und  Betrag: '{4}' HAT KEINEN HASH !!!! ",

                        transaction.AccountNumber, transaction.BankCode, transaction.ValidityDate, transaction.Purpose,

                        transaction.Amount)));
                }



                buchung.Hash = transaction.BookingIdentifier;

                buchung.LTGrenztag = transaction.Grenztag;

                buchung.Valuta = buchung.Konto.GetNextValuta(transaction.ValidityDate);

                buchung.Buchungsdatum = buchung.Konto.GetNextBuchungsdatum(transaction.EntryDate);

                buchung.Buchungstyp = (int)buchungstyp;



                // Split parts take the parent's type, so they follow it when a pending booking
                // becomes booked.
                if (buchung.SplittBuchungSet != null && buchung.SplittBuchungSet.Any())

                {
                    foreach (var splitb in buchung.SplittBuchungSet)

                    {
                        splitb.Buchungstyp = buchung.Buchungstyp;
                    }
                }



                if (fromUmsatzabfrage)

                {
                    if (setzeBuchungGelesenProp)

                    {
                        buchung.Gelesen = !ProgrammEinstellungen.BuchungslisteMarkNeueBuchungen;
                    }
                }

                else

                {
                    buchung.Gelesen = true;
                }
            }



            catch (Exception ex)

            {
                DefaultLogging.Log(ex);

                LogBusiness(string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception",

                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));



                throw;
            }
        }



        /// <summary>
        /// Maps a numeric transaction code to a fixed display label. Each code is listed
        /// individually rather than by range, and any code not listed gives "Unbekannt". Changing a
        /// label here changes it for every booking built afterwards, since MakeBuchung reads it for
        /// each new entry.
        /// </summary>
        public string GetVorgangByTransactionCode(int p)

        {
            switch (p)

            {
                case 15:

                case 16:

                case 17:

                case 18:

                case 19:

                case 20:

                case 51:

                case 56:

                case 77:

                case 78:

                case 87:

                case 89:

                case 91:

                case 602:

                    return "Überweisung";



                case 4:

                case 5:

                case 14:

                case 71:

                case 92:

                case 601:

                case 818:

                    return "Lastschrift";



                case 53:

                case 58:

                case 65:

                case 66:

                case 67:

                case 68:

                case 69:

                case 80:

                case 81:

                case 82:

                case 88:

                case 90:

                case 819:

                    return "Gutschrift";



                case 1:

                case 2:

                case 3:

                case 11:

                case 12:

                case 70:

                case 74:

                case 75:

                    return "Scheck";



                case 8:

                case 52:

                    return "Dauerauftrag";



                case 9:

                case 59:

                    return "Retourenhülle";



                case 6:

                    return "EC Karte";



                case 72:

                case 73:

                case 93:

                case 94:

                case 95:

                    return "Wechsel";



                case 83:

                    return "Auszahlung";



                case 98:

                case 99:

                    return "Geldkarte";



                case 804:

                case 805:

                case 806:

                case 807:

                case 808:

                case 809:

                case 810:

                case 811:

                case 812:

                case 813:

                case 814:

                case 815:

                case 816:

                case 817:

                    return "Zinsen und Gebühren";



                case 899:

                    return "Storno";



                case 820:

                    return "Umbuchung";



                case 302:

                    return "Dividendengutschrift";



                case 10:

                    return "Lastschriftrückgabe";



                // Codes 10000 to 10003 return English or standalone labels and don't belong to any
                // of the groups above.
                case 10000:

                    return "Payment";



                case 10001:

                    return "Order";



                case 10002:

                    return "Authorization";



                case 10003:

                    return "Gebühren";



                case 153:

                case 154:

                case 156:

                case 159:

                case 166:

                case 171:

                case 174:

                case 181:

                case 184:

                case 192:

                case 194:

                case 196:

                    return "SEPA-Überweisung";



                case 104:

                case 105:

                case 108:

                case 109:

                case 116:

                case 177:

                case 191:

                case 193:

                case 195:

                case 197:

                    return "SEPA-Lastschrift";



                default:

                    return "Unbekannt";
            }
        }



        /// <summary>
        /// Updates a booking whose content did not change. The read flag is reset only when the
        /// type changes, for example when a pending booking is now booked, so a repeated entry of
        /// the same type keeps the user's read state.
        /// </summary>
        private void CheckChanges(Buchung changed, IBankBooking transaction, BuchungsTyp buchungstyp,

            bool fromUmsatzabfrage)

        {
            var changedType = changed.BuchungstypEnum;



            ChangeBuchungFromTransaction(changed, transaction, buchungstyp, changedType != buchungstyp,

                fromUmsatzabfrage);
        }



        /// <summary>
        /// Queries standing orders of the older kind. Without an adapter or an account it returns a
        /// TechnicalError response and never calls the bank; the adapter case carries the
        /// signature-check message. Otherwise it builds the request, raises progress, sends it,
        /// disposes it and hands the response to HandleHoleDauerauftrag.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleDauerauftrag(Konto konto, bool showStatusbarMessage,

            bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();

            if (jetClient == null)

            {
                return new OutstandingOrdersResponseImpl

                {
                    TransactionResult = (int)TransactionResult.TechnicalError,

                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }



            if (konto == null)

            {
                return new OutstandingOrdersResponseImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = "Konto is NULL" };
            }



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var standingOrders = jetClient.AllStandingOrders(req, out _);



            req.Dispose();



            return HandleHoleDauerauftrag(konto, showStatusbarMessage, standingOrders);
        }



        /// <summary>
        /// Same flow as HoleDauerauftrag; only the adapter call fetches the SEPA standing orders.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaDauerauftrag(Konto konto, bool showStatusbarMessage,

            bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();

            if (jetClient == null)

            {
                return new OutstandingOrdersResponseImpl

                {
                    TransactionResult = (int)TransactionResult.TechnicalError,

                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }



            if (konto == null)

            {
                return new OutstandingOrdersResponseImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = "Konto is NULL" };
            }



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var standingOrders = jetClient.AllSEPAStandingOrders(req, out _);



            req.Dispose();



            return HandleHoleDauerauftrag(konto, showStatusbarMessage, standingOrders);
        }



        /// <summary>
        /// Reconciles standing orders from the bank with the account's local online orders; error
        /// and warning responses are returned untouched. Existing candidates are first marked for
        /// deletion, then each bank entry is matched by three matchers in turn against the entries
        /// CleanUpTermine picked. A match is rebuilt from the bank data, and no match creates a new
        /// entry. Entries still marked for deletion afterwards are deleted together with their
        /// outbox entry.
        /// </summary>
        private IOutstandingOrdersResponse HandleHoleDauerauftrag(Konto konto, bool showStatusbarMessage,

            IOutstandingOrdersResponse standingOrders)

        {
            if (standingOrders.TransactionResult == (int)TransactionResult.TechnicalError ||

                standingOrders.TransactionResult == (int)TransactionResult.Warning)

            {
                return standingOrders;
            }



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenVerarbeitet));



            konto.CheckAndSaveContact(standingOrders, false);



            var repo = UnitOfWork.GetRepository<Termin>();

            var repoAk = UnitOfWork.GetRepository<Ausgangskorb>();



            if (standingOrders.EntryList != null)

            {
                AddBankInfo(standingOrders.InfoList, konto);



                //OnlineCenter-Aufträge gesperrt und Markiert abfragen

                IList<Termin> existing =

                    konto.TerminZuKontoIDSet.Where(t =>

                            (t.LocationEnum == Buchungsstandort.NichtAbgebucht ||

                             t.TerminStatus == TerminStatus.Gesperrt) &&

                            t.Type == (int)OrderType.Online && t.HauptSplit == null)

                        .ToList();



                var itemsToRemove = new List<Termin>();



                // Marking runs before cleanup so CleanUpTermine sees the MarkedForDelete and
                // LockDelete states; Gesperrt entries keep their status.
                if (existing.Any())

                {
                    SetMarkiertOnExistingTermin(existing);



                    itemsToRemove = CleanUpTermine(existing);
                }



                LogResponseAllStandingOrdersBucket(standingOrders.EntryList);



                for (var i = 0; i < standingOrders.EntryList.Length; i++)

                {
                    var ltTermin = standingOrders.EntryList[i];



                    // The matchers are tried from most to least specific. Each one searches only
                    // itemsToRemove, and the first non-null result is used.
                    var termin = AbgleichMarkiertGesperrtDauerauftrag(ltTermin, itemsToRemove);



                    if (termin == null)

                    {
                        termin = DauerauftragAbgleichKursiv(ltTermin, itemsToRemove);
                    }



                    if (termin == null)

                    {
                        termin = DauerauftragAbgleichMarkiert(ltTermin, itemsToRemove);
                    }



                    Adresse adresse;



                    // SEPA orders look up the address by BIC and IBAN, others by bank code and
                    // account number. The name is the two holder lines joined without a separator.
                    if (SepaUtils.IsSepa(ltTermin.PayeeAccount.IBAN, ltTermin.PayeeAccount.BIC))

                    {
                        adresse = GetAdresse(ltTermin.PayeeAccount.AccountHolder1 + ltTermin.PayeeAccount.AccountHolder2,

                            ltTermin.PayeeAccount.BIC, ltTermin.PayeeAccount.IBAN, true);
                    }

                    else

                    {
                        adresse = GetAdresse(ltTermin.PayeeAccount.AccountHolder1 + ltTermin.PayeeAccount.AccountHolder2,

                            ltTermin.PayeeAccount.BankCode, ltTermin.PayeeAccount.AccountNumber, false);
                    }



                    // Whether matched or new, the entry leaves here as MarkedForInsert or
                    // LockInsert, which keeps it out of the deletion pass below.
                    termin = MakeDauerauftragErzeugeTermin(termin, konto, adresse, ltTermin);



                    // Only new entries are added; matched ones came from the account's existing
                    // list.
                    if (!existing.Contains(termin))

                    {
                        repo.Add(termin);
                    }
                }



                // Whatever is still MarkedForDelete or LockDelete had no bank counterpart. The
                // first outbox entry found for it is deleted, then the entry itself.
                foreach (var deleteIt in existing.Where(t =>

                             t.TerminStatus == TerminStatus.MarkedForDelete || t.TerminStatus == TerminStatus.LockDelete))

                {
                    var ausgangskorb = repoAk.FirstOrDefault(c => c.TerminID == deleteIt.TerminID);



                    if (ausgangskorb != null)

                    {
                        repoAk.Delete(ausgangskorb);
                    }



                    repo.Delete(deleteIt);
                }



                // Counts all not-yet-debited online entries of the account, not only those in this
                // response.
                var count = konto.TerminZuKontoIDSet.Count(t =>

                    t.LocationEnum == Buchungsstandort.NichtAbgebucht && t.TypeEnum == OrderType.Online);



                var msg = count + " Aufträge vorhanden";



                if (showStatusbarMessage)

                {
                    StatusbarProvider.ShowMessage(HistoryMessageType.Success, konto.KontoID,

                        string.Format(CultureInfo.CurrentCulture, "Bestand: Daueraufträge ({0})", konto.Kontoname), string.Empty,

                        msg, false);
                }
            }



            return standingOrders;
        }



        /// <summary>
        /// Works only when the logging setting is on: it serialises each posting to XML and logs
        /// them together as one message. Any error is logged and swallowed, so the reconciliation
        /// goes on.
        /// </summary>
        private void LogResponseAllStandingOrdersBucket(IPosting[] responseAllStandingOrdersBucket)

        {
            try

            {
                if (!ProgrammEinstellungen.LoggingLog)

                {
                    return;
                }



                var msg = new StringBuilder("Log TransactionResponseAllStandingOrders");



                for (var i = 0; i < responseAllStandingOrdersBucket.Length; i++)

                {
                    var p = responseAllStandingOrdersBucket[i];



                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(IPosting));



                    var sb = new StringBuilder();



                    using (var xmlWriter = System.Xml.XmlWriter.Create(sb))

                    {
                        serializer.Serialize(xmlWriter, p);
                    }



                    msg.AppendLine(sb.ToString());
                }



                LogBusiness(msg.ToString());
            }



            catch (Exception ex)

            {
                DefaultLogging.Log(ex);
            }
        }



        /// <summary>
        /// Copies a bank standing order onto a matched Termin or onto a new one from the unit of
        /// work; the caller adds new ones. A null order gives null. The next date is reset to the
        /// start date when none is set or the start date moved. An execution date from today on
        /// overrides it; otherwise it is recalculated. The amount is stored with the opposite sign,
        /// so 50 becomes -50.
        /// </summary>
        public Termin MakeDauerauftragErzeugeTermin(Termin t, Konto konto, Adresse adress, IPosting order)

        {
            if (order == null)

            {
                return null;
            }



            // New entries get the account and the address; matched entries keep their existing
            // address.
            if (t == null)

            {
                t = UnitOfWork.CreateObject<Termin>();

                t.Konto = konto;

                t.Adresse = adress;
            }



            var empfaenger = order.PayeeAccount.AccountHolder1 + order.PayeeAccount.AccountHolder2;



            t.SetEmpfaengerSafe(empfaenger);



            if (SepaUtils.IsSepa(order.PayeeAccount.IBAN, order.PayeeAccount.BIC))

            {
                t.PainMessage = order.SEPAPainInformation;

                t.Deletable = order.CanDelete;

                t.Changeable = order.CanChange;



                t.EmpfBLZ = order.PayeeAccount.BIC;

                t.EmpfKontonummer = order.PayeeAccount.IBAN.CutStringToLength(50);

                t.Verwendungszweck = order.Purpose;
            }



            else

            {
                t.EmpfBLZ = order.PayeeAccount.BankCode;

                t.EmpfKontonummer = order.PayeeAccount.AccountNumber.CutStringToLength(50);

                // The purpose lines of non-SEPA orders are joined into one line by TerminComparer.
                var richtauf = new TerminComparer();



                t.Verwendungszweck = richtauf.PaymentPurposeInOneLine(order.PurposeLines);
            }



            t.OrderID = order.OrderId;



            // Compared before overwriting, so the next date resets only when the start date really
            // changed.
            var startDatumChanged = t.StartDatum != order.FirstExecutionDate;



            t.StartDatum = order.FirstExecutionDate;



            if (t.NextTermin == null || startDatumChanged)

            {
                t.NextTermin = t.StartDatum;
            }



            LogBusiness(string.Format(CultureInfo.InvariantCulture,
                "MakeDauerauftragErzeugeTermin NextTermin = {0} Betrag = {1}", t.NextTermin, decimal.Negate(order.Amount.Value)));



            var recalcNextTermin = true;



            // An execution date of today or later is taken as the next date directly and skips
            // recalculation; an execution date of tomorrow becomes NextTermin as it is.
            if (order.ExecutionDate >= DateUtil.Today)

            {
                t.NextTermin = order.ExecutionDate;



                LogBusiness(string.Format(CultureInfo.InvariantCulture,
                    "MakeDauerauftragErzeugeTermin NextTermin = {0} from ExecutionDate Betrag = {1}", t.NextTermin, decimal.Negate(order.Amount.Value)));



                recalcNextTermin = false;
            }



            // DateTime.MinValue, or anything not later, from the bank means there is no last date,
            // stored as null.
            if (order.LastScheduledDate > DateTime.MinValue)

            {
                t.EndDatum = order.LastScheduledDate;
            }

            else

            {
                t.EndDatum = null;
            }



            // WocheMonat is true only for the unit "W"; any other unit gives false.
            t.WocheMonat = order.TimeUnit == "W";

            t.AnfangsTag = order.ExecutionDay;

            t.Turnus = order.PeriodLen;



            // The recalculation runs after unit, day and period have been assigned from this
            // order.
            if (recalcNextTermin)

            {
                t.CalcNextTerminBasedOnStartDatum();
            }



            // A locked entry scheduled for deletion comes back as LockInsert and keeps its
            // reference. Any other state becomes MarkedForInsert with the reference cleared. Split
            // parts copy the result.
            if (t.TerminStatus == TerminStatus.LockDelete)

            {
                t.TerminStatus = TerminStatus.LockInsert;
            }

            else

            {
                t.VerweisID = null;

                t.TerminStatus = TerminStatus.MarkedForInsert;
            }



            foreach (var splitTermin in t.SplittTerminSet)

            {
                splitTermin.TerminStatus = t.TerminStatus;
            }



            // Missing categories default to 0; categories the user has set are kept.
            if (t.KategorieID1 == null)

            {
                t.KategorieID1 = 0;
            }



            if (t.KategorieID2 == null)

            {
                t.KategorieID2 = 0;
            }



            if (t.KategorieID3 == null)

            {
                t.KategorieID3 = 0;
            }



            if (t.KategorieID4 == null)

            {
                t.KategorieID4 = 0;
            }



            if (t.KategorieID5 == null)

            {
                t.KategorieID5 = 0;
            }



            t.Konto = konto;

            t.TypeEnum = OrderType.Online;

            t.LocationEnum = Buchungsstandort.NichtAbgebucht;

            t.TextSchluessel = order.TextKey;

            t.TsErgaenzung = order.TextKeySublement.CutStringToLength(50);

            t.Betrag = decimal.Negate(order.Amount.Value);

            t.BetragIstVariabel = false;

            t.VonBank = true;

            t.LiquidActive = true;



            return t;
        }



        //# OnlineCenter Dauerauftrag (die auf gesperrt oder markiert sind)



        private Termin AbgleichMarkiertGesperrtDauerauftrag(IPosting ltTermin, IList<Termin> exsistingTermin)

        {
            // Looks only at LockDelete and Marked entries and also compares the entry each one
            // references through VerweisID. An order id match wins and prefers the referenced
            // entry when that one matches too. After that come a content match on the entry, then
            // one on its referenced entry. The first hit in list order is returned, or null when
            // there is none.
            if (ltTermin == null || exsistingTermin == null)

            {
                return null;
            }



            Termin retT = null;



            var termInComparer = new TerminComparer();



            foreach (var termin in exsistingTermin)

            {
                if (termin.TerminStatus != TerminStatus.LockDelete && termin.TerminStatus != TerminStatus.Marked)

                {
                    continue;
                }



                var termin1 = termin;



                // Null when no entry in the list has the referenced id; the comparer then receives
                // null as its second argument.
                var gesperrterone = exsistingTermin.FirstOrDefault(c => c.TerminID == termin1.VerweisID);



                var isEqual = termInComparer.MakeAbgleichDauerauftrag(ltTermin, termin);



                var isAEqual = termInComparer.MakeAbgleichDauerauftrag(ltTermin, gesperrterone);



                if (ltTermin.OrderId != null && termin.OrderID != null && termin.OrderID == ltTermin.OrderId)

                {
                    retT = isAEqual ? gesperrterone : termin;



                    break;
                }



                if (isEqual)

                {
                    retT = termin;



                    break;
                }





                if (isAEqual)

                {
                    retT = gesperrterone;



                    break;
                }
            }



            return retT;
        }



        private Termin DauerauftragAbgleichKursiv(IPosting ltTermin, IList<Termin> exsistingTermin)

        {
            // Considers entries that are Gesperrt or Marked or carry a non-zero VerweisID, and
            // returns the first one whose order id or content matches.
            if (ltTermin == null || exsistingTermin == null)

            {
                return null;
            }



            Termin retT = null;



            var termInComparer = new TerminComparer();



            foreach (var termin in exsistingTermin)

            {
                if (termin.TerminStatus != TerminStatus.Gesperrt &&

                    termin.TerminStatus != TerminStatus.Marked &&

                    (termin.VerweisID == null || termin.VerweisID == 0))

                {
                    continue;
                }



                // Both order ids must be non-null to count, so two missing ids never match here.
                if (ltTermin.OrderId != null && termin.OrderID != null && termin.OrderID == ltTermin.OrderId)

                {
                    retT = termin;



                    break;
                }



                if (termInComparer.MakeAbgleichDauerauftrag(ltTermin, termin))

                {
                    retT = termin;



                    break;
                }
            }



            return retT;
        }



        private Termin DauerauftragAbgleichMarkiert(IPosting ltTermin, IList<Termin> exsistingTermin)

        {
            // Same as DauerauftragAbgleichKursiv, except that MarkedForDelete takes the place of
            // Gesperrt in the status check.
            if (ltTermin == null || exsistingTermin == null)

            {
                return null;
            }



            Termin retT = null;



            var termInComparer = new TerminComparer();



            foreach (var termin in exsistingTermin)

            {
                if (termin.TerminStatus != TerminStatus.MarkedForDelete &&

                    termin.TerminStatus != TerminStatus.Marked &&

                    (termin.VerweisID == null || termin.VerweisID == 0))

                {
                    continue;
                }



                if (ltTermin.OrderId != null && termin.OrderID != null && termin.OrderID == ltTermin.OrderId)

                {
                    retT = termin;



                    break;
                }



                if (termInComparer.MakeAbgleichDauerauftrag(ltTermin, termin))

                {
                    retT = termin;



                    break;
                }
            }



            return retT;
        }



        /// <summary>
        /// Older-format postdated single orders, with the same guards and request flow as
        /// HoleDauerauftrag.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleTerminauftrag(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();

            if (jetClient == null)

            {
                return new OutstandingOrdersResponseImpl

                {
                    TransactionResult = (int)TransactionResult.TechnicalError,

                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }



            if (konto == null)

            {
                return new OutstandingOrdersResponseImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = "Konto is NULL" };
            }



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSingRemitt(req, out _);



            req.Dispose();



            return HandleHoleTerminauftrag(konto, showStatusbarMessage, postdated);
        }



        /// <summary>
        /// Same as HoleTerminauftrag; only the adapter call fetches the SEPA postdated single
        /// orders.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaTerminauftrag(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();

            if (jetClient == null)

            {
                return new OutstandingOrdersResponseImpl

                {
                    TransactionResult = (int)TransactionResult.TechnicalError,

                    Message = MeinGeldKonstanten.SignatureCheckFaild
                };
            }



            if (konto == null)

            {
                return new OutstandingOrdersResponseImpl { TransactionResult = (int)TransactionResult.TechnicalError, Message = "Konto is NULL" };
            }



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSepaSingRemitt(req, out _);



            req.Dispose();



            return HandleHoleTerminauftrag(konto, showStatusbarMessage, postdated);
        }



        /// <summary>
        /// Reconciles postdated single orders in the same way as standing orders, but its
        /// candidates are Termin-type entries without a main split that are not yet debited,
        /// Gesperrt or Marked. It uses two matchers, builds entries with MakeTerminErzeugeTermin
        /// and counts them only when a message is requested.
        /// </summary>
        private IOutstandingOrdersResponse HandleHoleTerminauftrag(Konto konto, bool showStatusbarMessage,

            IOutstandingOrdersResponse postdated)

        {
            if (postdated.TransactionResult == (int)TransactionResult.TechnicalError ||

                postdated.TransactionResult == (int)TransactionResult.Warning)

            {
                return postdated;
            }



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenVerarbeitet));



            konto.CheckAndSaveContact(postdated, false);



            if (postdated.EntryList != null)

            {
                AddBankInfo(postdated.InfoList, konto);



                //OnlineCenter-Aufträge gesperrt und Markiert abfragen

                IList<Termin> existing =

                    konto.TerminZuKontoIDSet.Where(t =>

                            t.Type == (int)OrderType.Termin && t.HauptSplit == null &&

                            (t.LocationEnum == Buchungsstandort.NichtAbgebucht ||

                             t.TerminStatus == TerminStatus.Gesperrt || t.TerminStatus == TerminStatus.Marked))

                        .ToList();



                var itemsToRemove = new List<Termin>();



                if (existing.Any())

                {
                    SetMarkiertOnExistingTermin(existing);

                    itemsToRemove = CleanUpTermine(existing);
                }



                var repo = UnitOfWork.GetRepository<Termin>();



                for (var i = 0; i < postdated.EntryList.Length; i++)

                {
                    var ltTermin = postdated.EntryList[i];



                    // The locked matcher runs first. TerminAbgleich is tried only when it finds
                    // nothing.
                    var termin = AbgleichMarkiertGesperrt(ltTermin, itemsToRemove);



                    if (termin == null)

                    {
                        termin = TerminAbgleich(ltTermin, itemsToRemove);
                    }





                    Adresse adresse;



                    if (SepaUtils.IsSepa(ltTermin.PayeeAccount.IBAN, ltTermin.PayeeAccount.BIC))

                    {
                        adresse = GetAdresse(ltTermin.PayeeAccount.AccountHolder1 + ltTermin.PayeeAccount.AccountHolder2,

                            ltTermin.PayeeAccount.BIC, ltTermin.PayeeAccount.IBAN, true);
                    }

                    else

                    {
                        adresse = GetAdresse(ltTermin.PayeeAccount.AccountHolder1 + ltTermin.PayeeAccount.AccountHolder2,

                            ltTermin.PayeeAccount.BankCode, ltTermin.PayeeAccount.AccountNumber, false);
                    }



                    termin = MakeTerminErzeugeTermin(termin, konto, adresse, ltTermin);



                    if (!existing.Contains(termin))

                    {
                        repo.Add(termin);
                    }
                }





                var repoAk = UnitOfWork.GetRepository<Ausgangskorb>();



                foreach (var deleteIt in existing.Where(t =>

                             t.TerminStatus == TerminStatus.MarkedForDelete || t.TerminStatus == TerminStatus.LockDelete))

                {
                    var ausgangskorb = repoAk.FirstOrDefault(c => c.TerminID == deleteIt.TerminID);



                    if (ausgangskorb != null)

                    {
                        repoAk.Delete(ausgangskorb);
                    }



                    repo.Delete(deleteIt);
                }



                if (showStatusbarMessage)

                {
                    var count = konto.TerminZuKontoIDSet.Count(t =>

                        t.LocationEnum == Buchungsstandort.NichtAbgebucht && t.TypeEnum == OrderType.Termin);



                    var msg = count + " Aufträge vorhanden";



                    StatusbarProvider.ShowMessage(HistoryMessageType.Success, konto.KontoID,

                        "Bestand: Terminaufträge (" + konto.Kontoname + ")", string.Empty, msg, false);
                }
            }



            return postdated;
        }



        /// <summary>
        /// Chooses which existing entries the matchers may reuse: every MarkedForDelete entry,
        /// every Gesperrt entry and, for each LockDelete entry that another entry references
        /// through VerweisID, one of the pair. The referencing entry is chosen when
        /// MakeAbgleichTermin finds both equal; it is then set to MarkedForDelete, loses its
        /// reference and takes the locked entry's VonBank. Otherwise the locked entry is chosen.
        /// LockDelete entries that nothing references are not returned.
        /// </summary>
        private List<Termin> CleanUpTermine(IList<Termin> existing)

        {
            var toRemove = new List<Termin>();



            var markedForDeletes = existing.Where(c => c.TerminStatus == TerminStatus.MarkedForDelete).ToList();



            if (markedForDeletes.Any())

            {
                toRemove.AddRange(markedForDeletes);
            }



            var locked = existing.Where(c => c.TerminStatus == TerminStatus.LockDelete).ToList();



            var termInComparer = new TerminComparer();



            foreach (var termin in locked)

            {
                // Only the first entry that points to the locked one is considered.
                var associatedMarker = existing.FirstOrDefault(c => c.VerweisID == termin.TerminID);



                if (associatedMarker != null)

                {
                    if (termInComparer.MakeAbgleichTermin(associatedMarker, termin))

                    {
                        associatedMarker.TerminStatus = TerminStatus.MarkedForDelete;

                        associatedMarker.VerweisID = null;

                        associatedMarker.VonBank = termin.VonBank;



                        toRemove.Add(associatedMarker);
                    }

                    else

                    {
                        toRemove.Add(termin);
                    }
                }
            }



            var markItems = existing.Where(c => c.TerminStatus == TerminStatus.Gesperrt).ToList();



            if (markItems.Any())

            {
                toRemove.AddRange(markItems);
            }



            return toRemove;
        }





        private Termin AbgleichMarkiertGesperrt(IPosting ltTermin, IList<Termin> existingTermin)

        {
            // Same order of checks as the standing-order variant, but limited to LockDelete
            // entries and using MakeAbgleichTermin. The referenced entry is found through
            // VerweisID and may be null.
            if (ltTermin == null || existingTermin == null)

            {
                return null;
            }



            Termin retT = null;



            var termInComparer = new TerminComparer();



            foreach (var gesperrterone1 in existingTermin.Where(et => et.TerminStatus == TerminStatus.LockDelete))

            {
                var isEqual = termInComparer.MakeAbgleichTermin(ltTermin, gesperrterone1);



                var gesperrterone = existingTermin.FirstOrDefault(c => c.TerminID == gesperrterone1.VerweisID);



                var isAEqual = termInComparer.MakeAbgleichTermin(ltTermin, gesperrterone);



                if (ltTermin.OrderId != null && gesperrterone1.OrderID != null &&

                    gesperrterone1.OrderID == ltTermin.OrderId)

                {
                    retT = isAEqual ? gesperrterone : gesperrterone1;



                    break;
                }



                if (isEqual)

                {
                    retT = gesperrterone1;



                    break;
                }

                if (isAEqual)

                {
                    retT = gesperrterone;



                    break;
                }
            }



            return retT;
        }



        private Termin TerminAbgleich(IPosting ltTermin, IList<Termin> exsistingTermin)

        {
            // Considers entries that are Gesperrt, MarkedForDelete or Marked and have no reference
            // (VerweisID null or 0). An order id match or a content match returns the first such
            // entry.
            if (ltTermin == null || exsistingTermin == null)

            {
                return null;
            }



            Termin retT = null;



            var termInComparer = new TerminComparer();



            foreach (var termin in exsistingTermin.Where(et =>

                         (et.TerminStatus == TerminStatus.Gesperrt ||

                          et.TerminStatus == TerminStatus.MarkedForDelete || et.TerminStatus == TerminStatus.Marked) &&

                         (et.VerweisID == null || et.VerweisID == 0)))

            {
                if (ltTermin.OrderId != null && termin.OrderID != null && termin.OrderID == ltTermin.OrderId)

                {
                    retT = termin;



                    break;
                }



                if (termInComparer.MakeAbgleichTermin(ltTermin, termin))

                {
                    retT = termin;



                    break;
                }
            }



            return retT;
        }



        /// <summary>
        /// Queries the single SEPA direct debits that Bestandsabfrage uses for SEPADirectDebitB2B.
        /// The local filter covers Onlinelastschrift and its urgent kind, not yet debited or
        /// Gesperrt, without a main split, and new entries get the Onlinelastschrift type.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaBasislastschrift(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSEPASingDirDeb(req, out _);



            req.Dispose();



            Func<Termin, bool> filter = t =>

                (t.LocationEnum == Buchungsstandort.NichtAbgebucht || t.TerminStatus == TerminStatus.Gesperrt) &&

                (t.Type == (int)OrderType.Onlinelastschrift || t.Type == (int)OrderType.Onlinelastschrift_Urgent) &&

                t.HauptSplit == null;



            return HandleSepaLastschriften(konto, showStatusbarMessage, postdated, filter,

                OrderType.Onlinelastschrift);
        }



        /// <summary>
        /// Its filter selects only not-yet-debited B2B_Urgent entries without a main split, and new
        /// entries get the B2B_Urgent type.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaFirmenlastschrift(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSEPAB2BSingDirDeb(req, out _);



            req.Dispose();



            Func<Termin, bool> filter = t => t.LocationEnum == Buchungsstandort.NichtAbgebucht && t.Type == (int)OrderType.B2B_Urgent

                                                                                             && t.HauptSplit == null;



            return HandleSepaLastschriften(konto, showStatusbarMessage, postdated, filter,

                OrderType.B2B_Urgent);
        }



        /// <summary>
        /// Reconciles direct debits. Local candidates come from the caller's filter, so one routine
        /// serves both debit kinds. Bank entries match only by order id and are built by
        /// MakeTerminErzeugeSepaLastschriftTermin with the given order type. The message count
        /// applies the same filter to the account again.
        /// </summary>
        private IOutstandingOrdersResponse HandleSepaLastschriften(Konto konto, bool showStatusbarMessage,

            IOutstandingOrdersResponse postdated, Func<Termin, bool> filter, OrderType orderType)

        {
            if (postdated.TransactionResult == (int)TransactionResult.TechnicalError ||

                postdated.TransactionResult == (int)TransactionResult.Warning)

            {
                return postdated;
            }



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenVerarbeitet));



            konto.CheckAndSaveContact(postdated, false);



            var repo = UnitOfWork.GetRepository<Termin>();

            var repoAk = UnitOfWork.GetRepository<Ausgangskorb>();



            if (postdated.EntryList != null)

            {
                AddBankInfo(postdated.InfoList, konto);



                var itemsToRemove = new List<Termin>();



                IList<Termin> existing = konto.TerminZuKontoIDSet.Where(filter).ToList(); //Markiert, Gesperrt

                if (existing.Any())

                {
                    SetMarkiertOnExistingTermin(existing);

                    itemsToRemove = CleanUpTermine(existing);
                }



                for (var i = 0; i < postdated.EntryList.Length; i++)

                {
                    var ltTermin = postdated.EntryList[i];



                    var termin = CompareOnOrderId(ltTermin, itemsToRemove);



                    // The lookup always passes BIC and IBAN; the SEPA check only sets the flag.
                    var adresse = GetAdresse(ltTermin.PayeeAccount.AccountHolder1 + ltTermin.PayeeAccount.AccountHolder2,

                        ltTermin.PayeeAccount.BIC, ltTermin.PayeeAccount.IBAN, SepaUtils.IsSepa(ltTermin.PayeeAccount.IBAN,

                            ltTermin.PayeeAccount.BIC));



                    termin = MakeTerminErzeugeSepaLastschriftTermin(termin, konto, adresse, ltTermin, orderType);



                    if (!existing.Contains(termin))

                    {
                        repo.Add(termin);
                    }
                }



                foreach (var deleteIt in existing.Where(t =>

                             t.TerminStatus == TerminStatus.MarkedForDelete || t.TerminStatus == TerminStatus.LockDelete))

                {
                    var ausgangskorb = repoAk.FirstOrDefault(c => c.TerminID == deleteIt.TerminID);



                    if (ausgangskorb != null)

                    {
                        repoAk.Delete(ausgangskorb);
                    }



                    repo.Delete(deleteIt);
                }



                if (showStatusbarMessage)

                {
                    var itemsInDB = konto.TerminZuKontoIDSet.Count(filter);



                    MakeStatusbarMessage(konto, orderType, itemsInDB);
                }
            }



            return postdated;
        }



        /// <summary>
        /// Returns the first entry whose OrderID equals the bank's, using ==, so an entry without
        /// an id matches a bank order without an id.
        /// </summary>
        private Termin CompareOnOrderId(IPosting ltTermin, IList<Termin> existingTermin)

        {
            if (ltTermin == null || existingTermin == null)

            {
                return null;
            }



            foreach (var termin in existingTermin)

            {
                if (ltTermin.OrderId == termin.OrderID)

                {
                    return termin;
                }
            }



            return null;
        }



        /// <summary>
        /// Unlike the transfer builders, this one keeps the bank's sign on the amount, sets both
        /// start and next date to the execution date, and copies the mandate, creditor and
        /// end-to-end data. TypeEnum comes from the order type passed in, and B2B is true only for
        /// B2B_Urgent.
        /// </summary>
        public Termin MakeTerminErzeugeSepaLastschriftTermin(Termin t, Konto konto, Adresse adress, IPosting order,

            OrderType orderType)

        {
            if (t == null)

            {
                t = UnitOfWork.CreateObject<Termin>();

                t.Konto = konto;

                t.Adresse = adress;
            }



            var empfaenger = order.PayeeAccount.AccountHolder1 + order.PayeeAccount.AccountHolder2;



            t.SetEmpfaengerSafe(empfaenger);

            t.PainMessage = order.SEPAPainInformation;

            t.Changeable = order.CanChange;

            t.Deletable = order.CanDelete;

            t.EmpfBLZ = order.PayeeAccount.BIC;

            t.EmpfKontonummer = order.PayeeAccount.IBAN.CutStringToLength(50);

            t.Verwendungszweck = order.Purpose;

            t.OrderID = order.OrderId;

            t.StartDatum = order.ExecutionDate;

            t.NextTermin = t.StartDatum;



            if (t.TerminStatus == TerminStatus.LockDelete)

            {
                t.TerminStatus = TerminStatus.LockInsert;
            }

            else

            {
                t.VerweisID = null;

                t.TerminStatus = TerminStatus.MarkedForInsert;
            }



            foreach (var splitTermin in t.SplittTerminSet)

            {
                splitTermin.TerminStatus = t.TerminStatus;
            }



            t.Konto = konto;



            if (t.KategorieID1 == null)

            {
                t.KategorieID1 = 0;
            }



            if (t.KategorieID2 == null)

            {
                t.KategorieID2 = 0;
            }



            if (t.KategorieID3 == null)

            {
                t.KategorieID3 = 0;
            }



            if (t.KategorieID4 == null)

            {
                t.KategorieID4 = 0;
            }



            if (t.KategorieID5 == null)

            {
                t.KategorieID5 = 0;
            }



            t.TypeEnum = orderType;

            t.LocationEnum = Buchungsstandort.NichtAbgebucht;

            t.TextSchluessel = order.TextKey;

            t.TsErgaenzung = order.TextKeySublement.CutStringToLength(50);

            t.Betrag = order.Amount.Value;

            t.BetragIstVariabel = false;

            t.VonBank = true;

            t.LiquidActive = true;

            t.EndToEndID = order.EndToEndId;

            t.CreditorId = order.CreditorId;

            t.MandateDate = order.MandateDate;

            t.MandateId = order.MandateId;

            t.B2B = orderType == OrderType.B2B_Urgent;

            t.DirDebType = DirDebMapper.GetIntValue(order.DirDebType);



            return t;
        }



        /// <summary>
        /// Collective direct debits, handled as debits, so the local candidates have positive
        /// amounts.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaBasisSammellastschrift(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSEPAMultiDirDeb(req, out _);



            req.Dispose();



            return HandleSepaSammler(konto, showStatusbarMessage, postdated, OrderType.MultiDebit, true);
        }



        /// <summary>
        /// Collective transfers, handled as transfers, so the local candidates have negative
        /// amounts.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaSammelueberweisung(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSEPAMultiRemitt(req, out _);



            req.Dispose();



            return HandleSepaSammler(konto, showStatusbarMessage, postdated, OrderType.MultiRemittance, false);
        }



        /// <summary>
        /// Business collective direct debits, also handled as debits with positive amounts.
        /// </summary>
        public LT5Banking.Response.IOutstandingOrdersResponse HoleSepaFirmenSammellastschrift(Konto konto,

            bool showStatusbarMessage, bool holdConnection, IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();



            var req = jetClient.CreateOutstandingOrdersRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenAbgerufen));



            var postdated = jetClient.OutstandingPostdatedSEPAB2BMultiDirDeb(req, out _);



            req.Dispose();



            return HandleSepaSammler(konto, showStatusbarMessage, postdated, OrderType.B2B_MultiDebit, true);
        }



        /// <summary>
        /// Reconciles collective orders. Candidates are top-level entries (no main split, no main
        /// collector) of the given type that are not yet debited, with positive amounts for debits
        /// and negative ones for transfers. Matching uses the postdated-order matchers. After each
        /// entry is built, its TerminStatus is copied to its collector children, their splits and
        /// its own splits.
        /// </summary>
        private IOutstandingOrdersResponse HandleSepaSammler(Konto konto, bool showStatusbarMessage,

            IOutstandingOrdersResponse postdated, OrderType orderType, bool lastschrift)

        {
            if (postdated.TransactionResult == (int)TransactionResult.TechnicalError ||

                postdated.TransactionResult == (int)TransactionResult.Warning)

            {
                return postdated;
            }



            ReportProgress?.Invoke(this, new ReportProgressEventArgs(AuftraegeWerdenVerarbeitet));



            konto.CheckAndSaveContact(postdated, false);



            if (postdated.EntryList != null)

            {
                var repo = UnitOfWork.GetRepository<Termin>();

                var repoAk = UnitOfWork.GetRepository<Ausgangskorb>();



                AddBankInfo(postdated.InfoList, konto);



                Func<Termin, bool> filter;



                if (lastschrift)

                {
                    // A debit collection stored as 250 passes this filter, a transfer collection
                    // of -250 passes only the one below, and 0 passes neither.
                    filter = t =>

                        t.Betrag > (decimal)0 && t.LocationEnum == Buchungsstandort.NichtAbgebucht &&

                        t.Type == (int)orderType && t.HauptSplit == null && t.HauptSammler == null;
                }

                else

                {
                    filter = t =>

                        t.Betrag < (decimal)0 && t.LocationEnum == Buchungsstandort.NichtAbgebucht &&

                        t.Type == (int)orderType && t.HauptSplit == null && t.HauptSammler == null;
                }



                IList<Termin> existing = konto.TerminZuKontoIDSet.Where(filter).ToList();



                var itemsToRemove = new List<Termin>();



                if (existing.Any())

                {
                    SetMarkiertOnExistingTermin(existing);

                    itemsToRemove = CleanUpTermine(existing);
                }



                for (var i = 0; i < postdated.EntryList.Length; i++)

                {
                    var ltTermin = postdated.EntryList[i];



                    //Termin-Abgleich

                    var termin = AbgleichMarkiertGesperrt(ltTermin, itemsToRemove);



                    if (termin == null)

                    {
                        termin = TerminAbgleich(ltTermin, itemsToRemove);
                    }



                    termin = MakeSepaSammelTermin(termin, konto, ltTermin, orderType, lastschrift);



                    if (!existing.Contains(termin))

                    {
                        repo.Add(termin);
                    }



                    foreach (var sammler in termin.SammlerSet)

                    {
                        sammler.TerminStatus = termin.TerminStatus;



                        foreach (var splitTermin in sammler.SplittTerminSet)

                        {
                            splitTermin.TerminStatus = termin.TerminStatus;
                        }
                    }



                    foreach (var splitTermin in termin.SplittTerminSet)

                    {
                        splitTermin.TerminStatus = termin.TerminStatus;
                    }
                }



                foreach (var deleteIt in existing.Where(t =>

                             t.TerminStatus == TerminStatus.MarkedForDelete || t.TerminStatus == TerminStatus.LockDelete))

                {
                    var ausgangskorb = repoAk.FirstOrDefault(c => c.TerminID == deleteIt.TerminID);



                    if (ausgangskorb != null)

                    {
                        repoAk.Delete(ausgangskorb);
                    }



                    repo.Delete(deleteIt);
                }



                if (showStatusbarMessage)

                {
                    var itemsInDB = konto.TerminZuKontoIDSet.Count(filter);



                    MakeStatusbarMessage(konto, orderType, itemsInDB);
                }
            }



            return postdated;
        }



        /// <summary>
        /// Summarises a collective order as one Termin. Empfaenger shows the order type text and
        /// the number of bookings, the amount is the absolute sum with a sign chosen by kind, and
        /// payee data is set only when the bank sends a payee account. The categories are always
        /// reset to 0.
        /// </summary>
        internal Termin MakeSepaSammelTermin(Termin t, Konto konto, IPosting order, OrderType orderType, bool lastschrift)

        {
            if (t == null)

            {
                t = UnitOfWork.CreateObject<Termin>();
            }



            t.Empfaenger = EnumHelper.ConvertEnumToString(orderType) + " (" + order.NumberOfOrders + " Buchungen)";



            t.OrderID = order.OrderId;

            t.StartDatum = order.ExecutionDate;

            t.NextTermin = t.StartDatum;

            t.Status = 1;

            t.Konto = konto;

            t.Einreichungsdatum = order.SubmissionDate;

            t.KategorieID1 = 0;

            t.KategorieID2 = 0;

            t.KategorieID3 = 0;

            t.KategorieID4 = 0;

            t.KategorieID5 = 0;

            t.AnzahlBuchungen = order.NumberOfOrders;

            t.TypeEnum = orderType;

            t.LocationEnum = Buchungsstandort.NichtAbgebucht;



            if (lastschrift)

            {
                // A sum of -300 or 300 gives 300 for debits, and -300 for transfers below.
                t.Betrag = Math.Abs(order.SumAmount.Value); // positiv

            }

            else

            {
                t.Betrag = decimal.Negate(Math.Abs(order.SumAmount.Value)); // negativ

            }



            if (order.PayeeAccount != null)

            {
                t.EmpfBLZ = order.PayeeAccount.BIC;

                t.SetEmpfKontonummerSafe(order.PayeeAccount.IBAN);
            }



            t.BetragIstVariabel = false;

            t.VonBank = true;

            t.LiquidActive = true;





            return t;
        }



        /// <summary>
        /// Picks the message form by count: 0 gives "keine Aufträge vorhanden", 1 the singular
        /// form, and 2 or more "&lt;n&gt; Aufträge vorhanden".
        /// </summary>
        private static void MakeStatusbarMessage(Konto konto, OrderType art, int count)

        {
            string msg;



            if (count == 0)

            {
                msg = "keine Aufträge vorhanden";
            }

            else if (count == 1)

            {
                msg = "1 Auftrag vorhanden";
            }

            else

            {
                msg = count + " Aufträge vorhanden";
            }





            StatusbarProvider.ShowMessage(HistoryMessageType.Success, konto.KontoID,

                "Bestand: " + EnumHelper.ConvertEnumToString(art) + " (" + konto.Kontoname + ")", string.Empty, msg,

                false);
        }



        /// <summary>
        /// Builds postdated single orders. Start and next date are both the bank's execution date,
        /// the amount is stored with the opposite sign and the type is Termin; otherwise the steps
        /// are the same as in MakeDauerauftragErzeugeTermin.
        /// </summary>
        public Termin MakeTerminErzeugeTermin(Termin t, Konto konto, Adresse adress, IPosting order)

        {
            if (t == null)

            {
                t = UnitOfWork.CreateObject<Termin>();

                t.Konto = konto;

                t.Adresse = adress;
            }



            // Recipient name
            var shortname = order.PayeeAccount.AccountHolder1 + order.PayeeAccount.AccountHolder2;



            t.SetEmpfaengerSafe(shortname);



            if (SepaUtils.IsSepa(order.PayeeAccount.IBAN, order.PayeeAccount.BIC))

            {
                t.PainMessage = order.SEPAPainInformation;

                t.Changeable = order.CanChange;

                t.Deletable = order.CanDelete;



                t.EmpfBLZ = order.PayeeAccount.BIC;

                t.EmpfKontonummer = order.PayeeAccount.IBAN.CutStringToLength(50);

                t.Verwendungszweck = order.Purpose;
            }

            else

            {
                t.EmpfBLZ = order.PayeeAccount.BankCode;

                t.EmpfKontonummer = order.PayeeAccount.AccountNumber.CutStringToLength(50);

                var richtauf = new TerminComparer();

                t.Verwendungszweck = richtauf.PaymentPurposeInOneLine(order.PurposeLines);
            }



            t.OrderID = order.OrderId;

            t.StartDatum = order.ExecutionDate;

            t.NextTermin = t.StartDatum;



            if (t.TerminStatus == TerminStatus.LockDelete)

            {
                t.TerminStatus = TerminStatus.LockInsert;
            }

            else

            {
                t.VerweisID = null;

                t.TerminStatus = TerminStatus.MarkedForInsert;
            }



            foreach (var splitTermin in t.SplittTerminSet)

            {
                splitTermin.TerminStatus = t.TerminStatus;
            }



            t.Konto = konto;



            if (t.KategorieID1 == null)

            {
                t.KategorieID1 = 0;
            }



            if (t.KategorieID2 == null)

            {
                t.KategorieID2 = 0;
            }



            if (t.KategorieID3 == null)

            {
                t.KategorieID3 = 0;
            }



            if (t.KategorieID4 == null)

            {
                t.KategorieID4 = 0;
            }



            if (t.KategorieID5 == null)

            {
                t.KategorieID5 = 0;
            }



            t.TypeEnum = OrderType.Termin;

            t.LocationEnum = Buchungsstandort.NichtAbgebucht;

            t.TextSchluessel = order.TextKey;

            t.TsErgaenzung = order.TextKeySublement.CutStringToLength(50);

            t.Betrag = decimal.Negate(order.Amount.Value);

            t.BetragIstVariabel = false;

            t.VonBank = true;

            t.LiquidActive = true;



            return t;
        }



        /// <summary>
        /// First step of each reconciliation: LockInsert becomes LockDelete, Gesperrt stays and
        /// anything else becomes MarkedForDelete. Each handler then deletes every entry that is
        /// still MarkedForDelete or LockDelete after its bank entries have been applied.
        /// </summary>
        internal void SetMarkiertOnExistingTermin(IEnumerable<Termin> existing)

        {
            foreach (var eTermin in existing)

            {
                switch (eTermin.TerminStatus)

                {
                    case TerminStatus.LockInsert:

                        eTermin.TerminStatus = TerminStatus.LockDelete;

                        break;

                    case TerminStatus.Gesperrt:

                        // continue inside the switch moves straight on to the next entry of the
                        // foreach.
                        continue;

                    default:

                        eTermin.TerminStatus = TerminStatus.MarkedForDelete;

                        break;
                }
            }
        }





        /// <summary>
        /// Same lookup call as in AssignAdresse; the bank connection result is discarded.
        /// </summary>
        private Adresse GetAdresse(string shortname, string blzOrBic, string kontonummerOrIban, bool? isSepa)

        {
            return Adresse.GetAdresse(shortname, blzOrBic, kontonummerOrIban, out _, true, false, isSepa, false, null, UnitOfWork);
        }



        /// <summary>
        /// Hands the stored-data work to a new PortfolioTransactionHelper that uses this unit of
        /// work, then returns the same response.
        /// </summary>
        public LT5Banking.Response.IPortfListResponse HandlePortfolio(BackgroundWorker worker,

            LT5Banking.Response.IPortfListResponse transactions, Konto konto)

        {
            var best = new PortfolioTransactionHelper();



            best.HandlePortfolio(UnitOfWork, transactions, konto);

            return transactions;
        }



        /// <summary>
        /// Fetches and then stores. A null response, which happens when there is no adapter,
        /// returns null and stores nothing.
        /// </summary>
        public IExistentPayeeAcctResponse GetAndSetBanksidedAccounts(Konto konto, bool holdConnection,

            IDialogParameters dialogParameters)

        {
            var response = GetSepaBankseitigeEmpfaenger(konto, holdConnection, dialogParameters);



            if (response == null)

            {
                return null;
            }



            MakeSepaBankseitigeEmpfaenger(konto, response);



            return response;
        }



        /// <summary>
        /// Returns null only when no adapter exists. Contact data is saved only for results other
        /// than TechnicalError or Warning, but the response is returned in either case.
        /// </summary>
        public IExistentPayeeAcctResponse GetSepaBankseitigeEmpfaenger(Konto konto, bool holdConnection,

            IDialogParameters dialogParameters)

        {
            var jetClient = LetsTradeApp.Instance.GetAdapter();

            if (jetClient == null)

            {
                return null;
            }



            var req = jetClient.CreateExistentPayeeAcctRequest();

            req.Account = konto.GetLtAccount();

            req.HoldConnection = holdConnection;

            req.DialogParameters = dialogParameters;



            var response = jetClient.ExistentPayeeAcct(req, out _);



            req.Dispose();



            if (response.TransactionResult != (int)TransactionResult.TechnicalError &&

                response.TransactionResult != (int)TransactionResult.Warning)

            {
                konto.CheckAndSaveContact(response, false);
            }



            return response;
        }



        /// <summary>
        /// Adds one record for each bank-side payee not yet stored for this account, identified by
        /// account id, BIC and IBAN. Accounts must be non-null. Existing records are never updated.
        /// </summary>
        public void MakeSepaBankseitigeEmpfaenger(Konto konto, IExistentPayeeAcctResponse response)

        {
            var repo = UnitOfWork.GetRepository<SepaBankseitigeEmpfaenger>();



            for (var i = 0; i < response.Accounts.Length; i++)

            {
                var existentPayeeAccount = response.Accounts[i];



                if (repo.Any(e =>

                        e.KontoID == konto.KontoID && e.BIC == existentPayeeAccount.BIC &&

                        e.IBAN == existentPayeeAccount.IBAN))

                {
                    continue;
                }



                var result = repo.CreateObject();



                result.Konto = konto;

                result.BIC = existentPayeeAccount.BIC;

                result.IBAN = existentPayeeAccount.IBAN;

                result.BLZ = existentPayeeAccount.NationalBankCode;

                result.Kontonummer = existentPayeeAccount.NationalAccountNumber;

                result.Name = existentPayeeAccount.Name;

                result.Kontoname = existentPayeeAccount.ProductName;



                repo.Add(result);
            }
        }



        /// <summary>
        /// Processes an order response obtained elsewhere and routes it by transaction type to the
        /// same handlers the query methods use. Null, TechnicalError or a type the account doesn't
        /// support gives null. A Warning result reaches the handler, which returns it unchanged.
        /// Types not listed also give null.
        /// </summary>
        public IOutstandingOrdersResponse HandleBestandsabfrage(IOutstandingOrdersResponse ltResponse,

            TransactionType transactionType, Konto konto,

            bool showStatusbarMessage)

        {
            if (ltResponse == null || ltResponse.TransactionResult == (int)TransactionResult.TechnicalError)

            {
                return null;
            }



            if (!konto.IsTransactionAvailable(transactionType))

            {
                return null;
            }



            IOutstandingOrdersResponse retValue = null;



            switch (transactionType)

            {
                case TransactionType.SEPAStandingOrdersAll:

                case TransactionType.StandingOrdersAll:

                    retValue = HandleHoleDauerauftrag(konto, showStatusbarMessage, ltResponse);



                    break;



                case TransactionType.PostdatedSingleRemitt:

                case TransactionType.SEPAPostdatedSingRemitt:

                    retValue = HandleHoleTerminauftrag(konto, showStatusbarMessage, ltResponse);



                    break;



                case TransactionType.SEPADirectDebitB2B:

                    // Unlike the filter in HoleSepaBasislastschrift, this one does not exclude
                    // entries that have a HauptSplit.
                    Func<Termin, bool> filter = t =>

                        (t.LocationEnum == Buchungsstandort.NichtAbgebucht || t.TerminStatus == TerminStatus.Gesperrt) &&

                        (t.Type == (int)OrderType.Onlinelastschrift ||

                         t.Type == (int)OrderType.Onlinelastschrift_Urgent);



                    retValue = HandleSepaLastschriften(konto, showStatusbarMessage, ltResponse, filter,

                        OrderType.Onlinelastschrift);



                    break;



                case TransactionType.SEPADirectDebitB2BUrgent:

                    // Unlike the filter in HoleSepaFirmenlastschrift, this one does not exclude
                    // entries that have a HauptSplit.
                    Func<Termin, bool> filter1 = t =>

                        t.LocationEnum == Buchungsstandort.NichtAbgebucht && t.Type == (int)OrderType.B2B_Urgent;



                    retValue = HandleSepaLastschriften(konto, showStatusbarMessage, ltResponse, filter1,

                        OrderType.B2B_Urgent);



                    break;



                case TransactionType.SEPAMultiDirDeb:

                    retValue = HandleSepaSammler(konto, showStatusbarMessage, ltResponse, OrderType.MultiDebit, true);



                    break;



                case TransactionType.SEPAMultiB2BDirDeb:

                    retValue = HandleSepaSammler(konto, showStatusbarMessage, ltResponse, OrderType.B2B_MultiDebit,

                        true);



                    break;



                case TransactionType.SEPAMultiRemitt:

                    retValue = HandleSepaSammler(konto, showStatusbarMessage, ltResponse, OrderType.MultiRemittance,

                        false);



                    break;
            }



            return retValue;
        }
    }
}
