/*
 * Fetches new bookings for one account and reports the outcome in the status bar and the history.
 * Senden records the old balance and makes sure chip-disk access has a security function. It then
 * fetches through ITransactionServices with the held connection parameters and branches on the
 * transaction result into cancel, error and success paths. Each path ends in AddToHistory, which
 * resets Konto.NewItemsCount and saves the unit of work, so any message that reads NewItemsCount
 * is built before it. On success the queued Ausgangskorb entry is deleted, and
 * GetMessageDetailsHtml builds the balance summary with a link to the booking list.
 */
using Rendazo.Banking.Adapter.Interfaces;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

using LT5Common;

using LT5Exceptions;

using Microsoft.Practices.Unity;

using System;
using System.Globalization;
using System.Threading.Tasks;

using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class Umsatzabfrage : AuftragBase
    {
        /// <summary>
        /// Both balances are bound with change notification and are taken from
        /// Konto.Programmkontostand, with null read as 0.
        /// </summary>
        private decimal _oldAccountBalance;

        private decimal _newAccountBalance;

        public override bool IsTanOrder => false;

        public decimal OldAccountBalance
        {
            get => _oldAccountBalance;
            set
            {
                if (value != _oldAccountBalance)
                {
                    _oldAccountBalance = value;
                    OnPropertyChanged(null, nameof(OldAccountBalance));
                }
            }
        }

        public decimal NewAccountBalance
        {
            get => _newAccountBalance;
            set
            {
                if (value != _newAccountBalance)
                {
                    _newAccountBalance = value;
                    OnPropertyChanged(null, nameof(NewAccountBalance));
                }
            }
        }

        public Umsatzabfrage(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            this.Bezeichnung = type == TransactionType.GetUmsaetzeSEPA
                                   ? "SEPA-Umsatzabfrage"
                                   : "Umsatzabfrage";
        }

        protected override async Task<TransactionResult> Senden()
        {
            IMovementResponse newAccountTransactionSetResponse = null;

            try
            {
                // The old balance and SaldoVom are captured before the fetch, so the summary can
                // show them next to the values read afterwards.
                this.OldAccountBalance = Konto.Programmkontostand ?? 0M;
                var letzteAbfrage = Konto.SaldoVom;

                // Chip-disk access needs a security function; Yes picks chip card, No picks
                // file, and any other answer leaves it empty.
                if (this.Konto.GetLtAccessType().IsChipDisk && string.IsNullOrEmpty(this.Konto.Sicherheitsfunktion))
                {
                    var result = HinweisProvider.Show(HinweisKonstanten.HHbciSicherheitsVerfahrenFehlt);
                    if (result == HinweisResult.Yes)
                    {
                        this.Konto.Sicherheitsfunktion = "Chipkarte";
                    }
                    else if (result == HinweisResult.No)
                    {
                        this.Konto.Sicherheitsfunktion = "File";
                    }
                }

                var transactionService = this.Container.Resolve<ITransactionServices>();

                try
                {
                    // Progress messages go to the status text only during the fetch. The finally
                    // block detaches the handler and passes the contact's dialog parameters back
                    // through the save event, even when the fetch throws. If those parameters are
                    // not an IDialogParameters, null is passed.
                    transactionService.ReportProgress += this.OnReportProgress;
                    var eventArgs = InvokeGetHoldConnectionParametersEvent();
                    this.Konto.Contact.DialogParameters = eventArgs.DialogParameters;
                    // ConfigureAwait(true) resumes on the captured context, so the account and
                    // status updates that follow run there.
                    newAccountTransactionSetResponse = await transactionService.FetchBuchungenByIdAsync(this.Konto, eventArgs.HoldConnection).ConfigureAwait(true);
                }
                finally
                {
                    transactionService.ReportProgress -= this.OnReportProgress;
                    InvokeSaveHoldConnectionParametersEvent(this.Konto.Contact.DialogParameters as LT5Banking.Interface.IDialogParameters);
                }

                var result1 = this.GetTransactionResult(newAccountTransactionSetResponse);

                // Cancel path: the status becomes Cancel, the queued entry is kept with AkAktiv
                // set to 2, history is written, and Canceled is returned.
                if (result1 == TransactionResult.Canceled)
                {
                    this.Status = StatusType.Cancel;
                    this.SetStatusMeldung("Ausführung abgebrochen");
                    if (this.Korb != null)
                    {
                        this.Korb.AkAktiv = 2;
                    }

                    this.AddToHistory(newAccountTransactionSetResponse, this.OldAccountBalance);
                    return TransactionResult.Canceled;
                }

                var auftragsBezeichnung = $@"{this.Bezeichnung} ({Konto.Kontoname})";

                // Error path: unsaved changes in the unit of work are discarded before
                // AddToHistory saves. The response message, or a fixed text when there is none,
                // goes to the status bar. The queued entry is kept with AkAktiv 0, and the result
                // comes from HandleErrorAsync.
                if (result1 == TransactionResult.Error)
                {
                    if (this.UnitOfWork.Changed())
                    {
                        this.UnitOfWork.CancelEdit();
                    }

                    var fehler = newAccountTransactionSetResponse?.Message ?? "Unbekannter Fehler";

                    StatusbarProvider.ShowMessage(HistoryMessageType.Error, Konto.KontoID, auftragsBezeichnung, string.Empty, fehler);

                    if (this.Korb != null)
                    {
                        this.Korb.AkAktiv = 0;
                    }

                    this.AddToHistory(newAccountTransactionSetResponse, this.OldAccountBalance);
                    return await this.HandleErrorAsync(newAccountTransactionSetResponse).ConfigureAwait(false);
                }

                this.NewAccountBalance = Konto.Programmkontostand ?? 0M;

                // A null response or zero new items gives a warning instead of a summary. This
                // means GetMessageDetailsHtml is only reached with a non-null response.
                if (newAccountTransactionSetResponse == null || this.Konto.NewItemsCount == 0)
                {
                    this.ResultString = "Es wurden keine neuen Buchungen abgerufen.";
                    StatusbarProvider.ShowMessage(HistoryMessageType.Warning, Konto.KontoID, auftragsBezeichnung, "Es wurden keine Umsätze geliefert, den Kontostand erhalten Sie über eine Saldenabfrage", false);
                }
                else
                {
                    // Example: NewItemsCount 1 gives the singular sentence, while 5 gives "Es
                    // wurden [b]5[/b] Buchungen abgerufen."
                    this.ResultString = this.Konto.NewItemsCount == 1 ? "Es wurde [b]1[/b] Buchung abgerufen." : $@"Es wurden [b]{Konto.NewItemsCount}[/b] Buchungen abgerufen.";
                    var message = this.GetMessageDetailsHtml(newAccountTransactionSetResponse, this.OldAccountBalance, letzteAbfrage, this.NewAccountBalance, Konto.SaldoVom, Konto.NewItemsCount);
                    StatusbarProvider.ShowMessage(HistoryMessageType.Notification, Konto.KontoID, auftragsBezeichnung, string.Empty, message, false);
                }

                if (this.Korb != null)
                {
                    this.AusgangskorbRepository.Delete(this.Korb);
                }

                this.AddToHistory(newAccountTransactionSetResponse, this.OldAccountBalance);

                // After the queued entry is deleted and history is written, the final result comes
                // from the base implementation.
                return await base.Senden().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                return await this.HandleExceptionAsync(e).ConfigureAwait(false);
            }
        }

        private void OnReportProgress(object sender, ReportProgressEventArgs e)
        {
            this.SetStatusMeldung(e.StatusMeldung);
        }

        /// <summary>
        /// Does nothing without a container, so NewItemsCount is then neither reset nor saved.
        /// Otherwise it records the response and old balance under Umsatzabfrage, zeroes
        /// NewItemsCount and saves the unit of work.
        /// </summary>
        private void AddToHistory(IBankingBaseResponse newAccountTransactionSetResponse, decimal? kontostandAlt)
        {
            if (this.Container == null)
            {
                return;
            }

            var transactionServices = this.Container.Resolve<ITransactionServices>();
            transactionServices.AddToHistory(HistoryType.Umsatzabfrage, newAccountTransactionSetResponse, this.Konto, kontostandAlt);
            this.Konto.NewItemsCount = 0;
            this.UnitOfWork.Save();
        }

        /// <summary>
        /// Builds the square-bracket markup shown in the status bar. It holds the old and new
        /// balances with their dates, a link carrying the new-item count, and the sums of incoming
        /// and outgoing payments.
        /// </summary>
        private string GetMessageDetailsHtml(IMovementResponse newAccountTransactionSetResponse, decimal? kontostandAlt, DateTime? letzteAbfrage, decimal? kontostandNeu, DateTime? letzeAbfrageNeu, int newItems)
        {
            var countPositiv = 0;
            var countNegativ = 0;
            var summePositiv = 0M;
            var summeNegativ = 0M;

            // Only bookings whose Action is Undefined are counted. A positive amount counts as
            // incoming, and zero or negative as outgoing. Example: amounts 100, -30 and 0 give one
            // incoming booking totalling 100 and two outgoing totalling -30.
            foreach (var b in newAccountTransactionSetResponse.BookedBookings)
            {
                if (b.Action == BookingAction.Undefined)
                {
                    if (b.Amount > decimal.Zero)
                    {
                        countPositiv++;
                        summePositiv += b.Amount;
                    }
                    else
                    {
                        countNegativ++;
                        summeNegativ += b.Amount;
                    }
                }
            }

            var culture = CultureInfo.CurrentCulture;

            // Arguments 6 to 9 wrap a balance in red span markup when it is below zero, with null
            // treated as zero; for other balances they are empty. N2 and d format with the current
            // culture.
            var html = string.Format(
                culture,
                "Alter Kontostand   : {6}{0:N2} {1} {7} vom {2:d} {3}Neuer Kontostand : {8}{4:N2} {1}{9} vom {5:d} {3}",
                kontostandAlt,
                this.Konto.WaehrungSymbol,
                letzteAbfrage,
                "[br]",
                kontostandNeu,
                letzeAbfrageNeu,
                (kontostandAlt ?? decimal.Zero) < decimal.Zero ? "[span style=\"color:#ff0000\"]" : string.Empty,
                (kontostandAlt ?? decimal.Zero) < decimal.Zero ? "[/span]" : string.Empty,
                (kontostandNeu ?? decimal.Zero) < decimal.Zero ? "[span style=\"color:#ff0000\"]" : string.Empty,
                (kontostandNeu ?? decimal.Zero) < decimal.Zero ? "[/span]" : string.Empty);
            var umsaetze = newItems == 1 ? "1 neue Buchung" : $"{newItems} neue Buchungen";

            // Example: KontoID 7 with 3 new items gives [a href="BuchungslisteOffnen#7"]3 neue
            // Buchungen[/a][br].
            var linkHtml = string.Format(
                culture,
                "[a href=\"{3}#{2}\"]{0}[/a]{1}",
                umsaetze,
                "[br]",
                this.Konto.KontoID,
                "BuchungslisteOffnen");

            var message = string.Empty;

            // Each sum line is added only when its count is non-zero, so a fetch with only
            // incoming payments shows no outgoing line.
            if (countPositiv > 0)
            {
                message += string.Format(culture, "Summe Zahlungseingänge ({0}): {1:N2} {2} {3}", countPositiv, summePositiv, this.Konto.WaehrungSymbol, "[br]");
            }

            if (countNegativ > 0)
            {
                message += string.Format(culture, "Summe Zahlungsausgänge ({0}): [span style=\"color:#ff0000\"]{1:N2}[/span] {2} {3}", countNegativ, summeNegativ, this.Konto.WaehrungSymbol, "[br]");
            }

            return html + linkHtml + message;
        }
    }
}
