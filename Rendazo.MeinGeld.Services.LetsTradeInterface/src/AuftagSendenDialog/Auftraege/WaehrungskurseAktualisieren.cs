/*
 * Refreshes currency rates through IWaehrungsCache as one send-dialog job and shows its progress.
 * Senden attaches the cache's progress events and runs the update with the setting that limits it
 * to held exchanges. On success it deletes the queued Ausgangskorb entry, saves, and records a
 * history entry and a status-bar message before returning the base result. On failure it records
 * an error in the history and returns the result of HandleExceptionAsync. The finally block
 * detaches both handlers on every path.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes.Extensions;
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
    public class WaehrungskurseAktualisieren : AuftragBase
    {
        /// <summary>
        /// MaxProgress starts at 1.0 until the cache reports its maximum. _count counts progress
        /// events and becomes ProgressValue, so a maximum of 40 after 10 events shows 10 of 40.
        /// </summary>
        private bool _reportProgress;
        private double _progressValue;
        private double _maxProgress = 1.0;
        private int _count;

        public WaehrungskurseAktualisieren(Konto konto, TransactionType type, Ausgangskorb korb) : base(konto, type, korb)
        {
            Bezeichnung = "Devisenkursabfrage (Devisen)";
        }

        public override bool IsTanOrder => false;

        public override bool IsPinOrder => false;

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

        protected override Task<TransactionResult> Senden()
        {
            IWaehrungsCache cache = DataProviderContainer.Resolve<IWaehrungsCache>();

            try
            {
                cache.ReportMaxProgress += this.OnReportMaxProgress;
                cache.ReportProgress += this.OnReportProgress;
                ResultString = string.Empty;
                ReportProgress = true;
                SetStatusMeldung(string.Empty);
                // Progress display is switched on and the status set to InProgress before the
                // update call, so the handlers' values are shown while it runs.
                Status = StatusType.InProgress;
                {
                    // The result message reads anz as the number of currencies and aktualisierte
                    // as the number of saved rates.
                    if (cache.AktualisiereWaehrungen(ProgrammEinstellungen.OnlineCenterRefreshOnlyHoldExchangesAndSecurities, out var anz, out var aktualisierte))
                    {
                        ReportProgress = false;
                        if (Korb != null)
                        {
                            AusgangskorbRepository.Delete(Korb);
                        }
                        UnitOfWork.Save();
                        var resultMessage = "Es wurden " + aktualisierte + " Kurse für " + anz + " Devisen gespeichert.";
                        AddToHistory(resultMessage, "Kursdienst", false);
                        ResultString = resultMessage;
                        StatusbarProvider.ShowMessage(
                            HistoryMessageType.Notification,
                            null,
                            "Devisen-Kursaktualisierung (Kursdienst)",
                            resultMessage,
                            string.Empty,
                            false);
                        return base.Senden();
                    }
                    {
                        this.AddToHistory("Es ist ein Fehler aufgetreten ", "Kursdienst", false);
                        return this.HandleExceptionAsync(new Exception("Auftrag nicht erfolgreich"));
                    }
                }
            }
            catch (Exception exception)
            {
                return this.HandleExceptionAsync(exception);
            }
            finally
            {
                cache.ReportMaxProgress -= OnReportMaxProgress;
                cache.ReportProgress -= OnReportProgress;
            }
        }

        private void OnReportMaxProgress(object sender, MaxProgressEventArgs e)
        {
            // Replaces the starting maximum of 1.0 with the value reported by the cache.
            MaxProgress = e.Max;
            DispachterExtensions.Wait(Dispatcher.CurrentDispatcher, 10);
        }

        /// <summary>
        /// Each event raises the count by one, and the setter notifies only when the value actually
        /// changes.
        /// </summary>
        private void OnReportProgress(object sender, System.EventArgs e)
        {
            this._count++;
            ProgressValue = _count;
            DispachterExtensions.Wait(Dispatcher.CurrentDispatcher, 10);
        }
    }
}
