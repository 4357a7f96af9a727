/*
 * Runs the update of the online-banking components as one job in the send dialog. When an answer
 * is needed, Install waits in a nested dispatcher frame. The wait applies when the update is
 * neither mandatory nor set to install automatically, or when admin rights are needed. The install
 * command, the skip command or Cancel ends that frame, and _skipUpdate then decides between
 * skipping and installing. Installing attaches the update service's progress event, which feeds
 * ResultString and a ProgressValue that only moves forward. Senden turns Install's boolean into Ok
 * or Error.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
using Microsoft.Practices.Unity;
using Konstanten = Rendazo.MeinGeld.Services.PocoEntities.Konstanten;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege.LetstradeUpdate
{
    public class LetstradeUpdate : AuftragBase
    {
        /// <summary>
        /// Set only while Install waits for the user's answer. The commands and Cancel end the wait
        /// by setting its Continue to false, and each checks for null first, so they do nothing
        /// when no wait is running.
        /// </summary>
        private DispatcherFrame _dispatcherFrame;
        /// <summary>
        /// Set by the skip command and by Cancel, and read by Install after the wait. Because
        /// Cancel sets it too, a cancel before or during the wait also makes Install skip without
        /// installing.
        /// </summary>
        private bool _skipUpdate;
        private bool _ltUpdateShowQuestion;
        private bool _reportProgress;
        private double _progressValue;
        private double _progressMin;
        /// <summary>
        /// The progress range defaults to 0..100, and only install progress events move
        /// ProgressValue inside it.
        /// </summary>
        private double _progressMax = 100;

        public LetstradeUpdate()
            : base(null, TransactionType.LT5updateHB, null)
        {
            var updateService = this.Container.Resolve<ILt5UpdateService>();
            Bezeichnung = "Update der Onlinebanking-Komponenten";

            this.NeedsAdminRights = LetsTradeApp.NeedsAdminRights;
            if (this.NeedsAdminRights)
            {
                this.ShieldIcon = ShieldIconHelper.CreateShieldIcon();
            }

            // Example: an update that is neither mandatory nor automatic gives true, and a
            // mandatory one without admin rights gives false. When admin rights are needed the
            // result is true in every case, so the question, with ShieldIcon set, comes before an
            // elevated install.
            this.LtUpdateShowQuestion = !updateService.BankingUpdateIsMandatory && !updateService.BankingUpdatesAutomatischInstallieren || this.NeedsAdminRights;
            this.UpdateInstallierenCommand = new DelegateCommand<object>(this.UpdateInstallieren_Execute);
            this.UpdateUeberspringenCommand = new DelegateCommand<object>(this.UpdateUeberspringen_Execute);
        }

        public bool NeedsAdminRights { get; }

        public BitmapImage ShieldIcon { get; }

        public override bool UnregisterLtEvents => true;

        public DelegateCommand<object> UpdateInstallierenCommand { get; set; }

        public DelegateCommand<object> UpdateUeberspringenCommand { get; set; }

        /// <summary>
        /// Controls whether the question is shown. The setter raises change notification only on a
        /// real change, and Install clears the value before skipping or installing so the question
        /// disappears.
        /// </summary>
        public bool LtUpdateShowQuestion
        {
            get => this._ltUpdateShowQuestion;
            protected set
            {
                if (this._ltUpdateShowQuestion != value)
                {
                    this._ltUpdateShowQuestion = value;
                    this.OnPropertyChanged(null, nameof(LtUpdateShowQuestion));
                }
            }
        }

        public override bool IsPinOrder => false;

        public override bool IsTanOrder => false;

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

        public double ProgressValue
        {
            get => this._progressValue;
            set
            {
                this._progressValue = value;
                OnPropertyChanged(null, nameof(ProgressValue));
            }
        }

        public double ProgressMax
        {
            get => this._progressMax;
            set
            {
                this._progressMax = value;
                OnPropertyChanged(null, nameof(ProgressMax));
            }
        }

        public double ProgressMin
        {
            get => this._progressMin;
            set
            {
                this._progressMin = value;
                OnPropertyChanged(null, nameof(ProgressMin));
            }
        }

        /// <summary>
        /// Clears the status text, then turns Install's result into Ok or Error. A skipped update
        /// counts as Ok because Install returns true for it. Exceptions from Install go to
        /// HandleException instead of escaping.
        /// </summary>
        protected override async Task<TransactionResult> Senden()
        {
            try
            {
                this.SetStatusMeldung(string.Empty);
                return await this.Install().ConfigureAwait(false) ? TransactionResult.Ok : TransactionResult.Error;
            }
            catch (Exception exception)
            {
                return this.HandleException(exception);
            }
        }

        public async Task<bool> Install()
        {
            // PushFrame runs a nested message loop on the current thread's dispatcher, so the
            // question stays usable while this call waits. The call does not return until a
            // command or Cancel sets Continue to false. The busy state is pushed before the wait
            // and popped after it.
            if (this.LtUpdateShowQuestion)
            {
                this.SetStatusMeldung(string.Empty);
                DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.Wait, methodName: nameof(this.Install));
                this._dispatcherFrame = new DispatcherFrame();
                Dispatcher.PushFrame(this._dispatcherFrame);
                DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.Wait, nameof(this.Install));
            }

            if (this._skipUpdate)
            {
                this.LtUpdateShowQuestion = false;
                this.ResultString = "Installation des Updates übersprungen.";
                this.SetStatusMeldung("Übersprungen");
                return true;
            }

            this.LtUpdateShowQuestion = false;
            this.ReportProgress = true;
            var updateService = this.Container.Resolve<ILt5UpdateService>();
            this.ResultString = "Update installieren...";
            bool result;

            try
            {
                // The dialog cannot be closed during installation. The finally block re-enables
                // closing and detaches the progress handler even if CheckAndInstallUpdate throws,
                // so later events no longer reach this job.
                this.DisableClose = true;
                updateService.InstallProgress += this.OnUpdateService_UpdateProcessMessage;
                result = await updateService.CheckAndInstallUpdate(true).ConfigureAwait(false);
            }
            finally
            {
                this.DisableClose = false;
                updateService.InstallProgress -= this.OnUpdateService_UpdateProcessMessage;
            }

            this.ReportProgress = false;

            // On success the IDatentresorService is resolved and OpenDt is called when the service
            // is non-null. On failure the service's ErrorMessage becomes ErrorCode, with a fixed
            // text naming the application used when it is empty. ErrorIsWarning picks Warning over
            // Error status.
            if (result)
            {
                var ltDatentresorService = this.Container.Resolve<IDatentresorService>();
                ltDatentresorService?.OpenDt();

                this.Status = StatusType.Ready;
                this.ResultString = "Update erfolgreich installiert.";
            }
            else
            {
                if (string.IsNullOrEmpty(updateService.ErrorMessage))
                {
                    this.ErrorCode = "Bei der Installation des Updates ist ein unbekannter Fehler aufgetreten. Sollte dies wiederholt passieren laden Sie bitte das Update von www.software-updates.example/updates, beenden Sie " + LicenseService.ProduktConfig.ApplikationsName + " und installieren Sie das Update manuell.";
                }
                else
                {
                    this.ErrorCode = updateService.ErrorMessage;
                }

                this.SetStatusMeldung("Update nicht installiert");
                this.Status = updateService.ErrorIsWarning ? StatusType.Warning : StatusType.Error;
            }

            return result;
        }

        /// <summary>
        /// Shows each message and moves ProgressValue only forward: values 10, 40, 30 leave the bar
        /// at 10, 40, 40.
        /// </summary>
        private void OnUpdateService_UpdateProcessMessage(object sender, InstallProgressEventArgs e)
        {
            this.ResultString = e.Message;
            if (e.Value > this.ProgressValue)
            {
                this.ProgressValue = e.Value;
            }
        }

        private void UpdateInstallieren_Execute(object obj)
        {
            if (this._dispatcherFrame != null)
            {
                this._dispatcherFrame.Continue = false;
            }
        }

        /// <summary>
        /// Besides ending the wait, it marks the job as cancelled, and Install then takes the skip
        /// branch.
        /// </summary>
        private void UpdateUeberspringen_Execute(object obj)
        {
            this._skipUpdate = true;
            if (this._dispatcherFrame != null)
            {
                this._dispatcherFrame.Continue = false;
            }

            this.Status = StatusType.Cancel;
        }

        /// <summary>
        /// Cleanup goes through Cancel, so a pending wait is ended before the base cleanup runs.
        /// </summary>
        protected override void InternalClean()
        {
            this.Cancel();
            base.InternalClean();
        }

        /// <summary>
        /// Marks the update as skipped and ends any running wait. The frame is dropped, so later
        /// command calls find no frame and do nothing to it.
        /// </summary>
        public override void Cancel()
        {
            this._skipUpdate = true;

            if (this._dispatcherFrame != null)
            {
                this._dispatcherFrame.Continue = false;
                this._dispatcherFrame = null;
            }
        }
    }
}
