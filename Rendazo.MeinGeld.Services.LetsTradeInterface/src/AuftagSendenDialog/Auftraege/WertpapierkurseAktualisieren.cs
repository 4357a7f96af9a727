/*
 * Refreshes security prices through WertpapierUtils as one send-dialog job. Senden attaches
 * progress events and runs the query for held or all securities, depending on a setting. It then
 * maps the price response through GetTransactionResult, where cancel and error return early.
 * Otherwise the queued Ausgangskorb entry is deleted, active offline depots get today's date when
 * prices arrived, and a history entry and a status-bar message are written. When the query reports
 * more than the limit, the held, not-held and total counts are exposed, and the job ends with
 * Warning status and Ok instead of the base result.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Rendazo.MeinGeld.Services.Base;
using LT5Banking.Response;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.WertpapierHelper;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes.Extensions;
using Konstanten = Rendazo.MeinGeld.Services.PocoEntities.Konstanten;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class WertpapierkurseAktualisieren : AuftragBase
    {
        private bool _reportProgress;
        /// <summary>
        /// _count backs Count, taken from the query result, while _counter counts progress events
        /// for ProgressValue. MaxProgress starts at 1 until a maximum is reported.
        /// </summary>
        private int _count;
        private int _counter;
        private int _nichtGehaltene;
        private double _progressValue;
        private double _maxProgress = 1;

        public WertpapierkurseAktualisieren(Konto konto, TransactionType type, Ausgangskorb korb)
            : base(konto, type, korb)
        {
            Bezeichnung = "Wertpapierkursabfrage (Wertpapiere)";
        }

        private int _gehaltene;

        /// <summary>
        /// Gehaltene, NichtGehaltene and Count are set only when the query exceeds the limit.
        /// Otherwise they keep their earlier values, which are 0 on a new instance.
        /// </summary>
        public int Gehaltene
        {
            get => this._gehaltene;
            set
            {
                if (value != this._gehaltene)
                {
                    this._gehaltene = value;
                    this.OnPropertyChanged(null, nameof(Gehaltene));
                }
            }
        }

        /// <summary>
        /// A fixed value of 100, exposed as a property and not read inside this class.
        /// </summary>
        public int Limit => 100;

        public int Count
        {
            get => _count;
            set
            {
                if (value != _count)
                {
                    _count = value;
                    OnPropertyChanged(null, nameof(Count));
                }
            }
        }

        public int NichtGehaltene
        {
            get => _nichtGehaltene;
            set
            {
                if (value != _nichtGehaltene)
                {
                    _nichtGehaltene = value;
                    OnPropertyChanged(null, nameof(NichtGehaltene));
                }
            }
        }

        public bool ReportProgress
        {
            get => _reportProgress;
            set
            {
                if (value != _reportProgress)
                {
                    _reportProgress = value;
                    OnPropertyChanged(null, nameof(ReportProgress));
                }
            }
        }

        public double MaxProgress
        {
            get => _maxProgress;
            set
            {
                if (!value.Equals(_maxProgress))
                {
                    _maxProgress = value;
                    OnPropertyChanged(null, nameof(MaxProgress));
                }
            }
        }

        public double ProgressValue
        {
            get => _progressValue;
            set
            {
                if (!value.Equals(_progressValue))
                {
                    _progressValue = value;
                    OnPropertyChanged(null, nameof(ProgressValue));
                }
            }
        }

        public override bool IsTanOrder => false;

        public override bool IsPinOrder => false;

        protected override Task<TransactionResult> Senden()
        {
            var wertpapierUtils = new WertpapierUtils();

            try
            {
                wertpapierUtils.ReportMaxProgress += this.OnReportMaxProgress;
                wertpapierUtils.ReportProgress += this.OnReportProgress;
                ResultString = string.Empty;
                SetStatusMeldung(string.Empty);
                Status = StatusType.InProgress;
                QueryResult queryResult;

                // The inner finally switches progress display off even when the query throws,
                // before the outer catch handles the exception.
                try
                {
                    ReportProgress = true;
                    queryResult = wertpapierUtils.AktualisiereWertpapierKurse(ProgrammEinstellungen.OnlineCenterRefreshOnlyHoldExchangesAndSecurities);
                }
                finally
                {
                    ReportProgress = false;
                }

                IGetSecurityPricesResponse prices = queryResult.LtResult;
                var result = GetTransactionResult(prices);
                // Canceled returns without deleting the queued entry or writing history. Error
                // hands the price response to HandleErrorAsync.
                if (result == TransactionResult.Canceled)
                {
                    return this.MakeTask(TransactionResult.Canceled);
                }

                if (result == TransactionResult.Error)
                {
                    return this.HandleErrorAsync(prices);
                }

                // The counts are copied before the entry is deleted and the message is written, so
                // they are in place when the Warning status is set below.
                if (queryResult.MoreThanLimit)
                {
                    Gehaltene = queryResult.Gehaltene;
                    NichtGehaltene = queryResult.NichtGehaltene;
                    Count = queryResult.Count;
                }

                if (Korb != null)
                {
                    this.AusgangskorbRepository.Delete(Korb);
                }


                // Offline depots get today's date only when at least one price came back.
                if (prices.Items.Length != 0)
                {
                    this.SetAktDateToOfflineDepots();
                }

                // Example: 12 returned items give "Es wurden Kurse für 12 Wertpapiere abgerufen."
                // in the history, ResultString and the status bar.
                var resultMessage = $"Es wurden Kurse für {prices.Items.Length} Wertpapiere abgerufen.";
                this.AddToHistory(resultMessage, "Kursdienst", false);
                ResultString = resultMessage;

                StatusbarProvider.ShowMessage(
                    HistoryMessageType.Notification,
                    null,
                    "Wertpapier-Kursaktualisierung (Kursdienst)",
                    resultMessage,
                    string.Empty,
                    false);

                LogBusiness("Senden in WertpapierkurseAktualisieren verlassen");

                // Above the limit, the job ends as Ok with Warning status and an empty status
                // text, skipping base.Senden. Otherwise the base result is returned.
                if (queryResult.MoreThanLimit)
                {
                    SetStatusMeldung("");
                    Status = StatusType.Warning;
                    return this.MakeTask(TransactionResult.Ok);
                }

                return base.Senden();
            }
            catch (Exception exception)
            {
                return this.HandleExceptionAsync(exception);
            }
            finally
            {
                // This runs when Senden returns, on the normal, early-return and exception paths
                // alike, so the handlers do not stay attached to the WertpapierUtils instance.
                wertpapierUtils.ReportMaxProgress -= OnReportMaxProgress;
                wertpapierUtils.ReportProgress -= OnReportProgress;
            }
        }

        /// <summary>
        /// Sets LetzteAktualisierungAm to today on each account of type NF_DEPOT that is active and
        /// not online. Accounts without a Kontotyp are skipped. The entities are changed in place,
        /// and no save is called in this method.
        /// </summary>
        private void SetAktDateToOfflineDepots()
        {
            foreach (var offlineDepot in this.UnitOfWork.GetRepository<Konto>().Where(k =>
                k.Kontotyp != null &&
                k.Kontotyp.AccountType == Konstanten.NF_DEPOT &&
                k.KontoAktiv == true &&
                k.IsOnlineKonto == false))
            {
                offlineDepot.LetzteAktualisierungAm = DateTime.Today;
            }
        }

        /// <summary>
        /// Each event counts one step. Example: after 25 events ProgressValue is 25, measured
        /// against the reported maximum.
        /// </summary>
        private void OnReportProgress(object sender, System.EventArgs e)
        {
            this._counter++;
            ProgressValue = _counter;
            DispachterExtensions.Wait(Dispatcher.CurrentDispatcher, 10);
        }

        private void OnReportMaxProgress(object sender, MaxProgressEventArgs e)
        {
            MaxProgress = e.Max;
            DispachterExtensions.Wait(Dispatcher.CurrentDispatcher, 10);
        }
    }
}
