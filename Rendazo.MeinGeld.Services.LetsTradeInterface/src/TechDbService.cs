/*
 * Sets up the banking adapter from LetsTradeApp: a log path, feature flags drawn from program
 * settings, license and command line, caller identity properties, callbacks, and a hook that
 * supplies the stored TechDb value. It then initializes the contact store. Completion is reported
 * three ways: a ManualResetEvent, the InitComplete flag (which is mirrored into
 * AvailableTransactionManager), and the InitCompleted event. RaisInitCompleted runs in a finally
 * block, so waiters are released after success, an early return or an exception. InitComplete is
 * true only when every step finished.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Rendazo.Kontoticker.Interfaces;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
using LT5Banking.Callback;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    [Serializable]
    public class TechDbService : MarshalByRefObject, ITechDbService, IDisposable
    {
        /// <summary>
        /// Excluded from serialization. LetsTradeInitEvent creates it lazily, and Dispose releases
        /// and nulls it, so a later access builds a fresh unsignalled event.
        /// </summary>
        [NonSerialized]
        private ManualResetEvent _resetEvent;

        [NonSerialized]
        private bool _initComplete;

        /// <summary>
        /// Returning null gives a remoting proxy an infinite lease, so the object is not collected
        /// by lease expiry while clients still reference it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// These virtual getters read settings at call time, so a subclass can substitute the
        /// source of the log path and flags.
        /// </summary>
        protected virtual string GetLogPath()
        {
            return SpecialFolders.GetLetsTradeLogDirectory();
        }

        protected virtual bool GetLoggingLog()
        {
            return ProgrammEinstellungen.LoggingLog;
        }

        protected virtual bool GetEmpfaengerregelAktivieren()
        {
            return ProgrammEinstellungen.EmpfaengerregelAktivieren;
        }

        /// <summary>
        /// Stored in machine-scope configuration under section "LetsTrade", key "TechDb". A missing
        /// value reads as an empty string.
        /// </summary>
        public virtual string Techdb
        {
            get
            {
                return Config.GetStringProperty("LetsTrade", "TechDb", string.Empty);
            }
            set
            {
                Config.SetProperty(Config.Scope.Machine, "LetsTrade", "TechDb", value);
            }
        }

        /// <summary>
        /// This is a manual-reset event, so after RaisInitCompleted calls Set, every current and
        /// later waiter passes until the event is disposed.
        /// </summary>
        public ManualResetEvent LetsTradeInitEvent
        {
            get
            {
                if (_resetEvent == null)
                {
                    _resetEvent = new ManualResetEvent(initialState: false);
                }
                return _resetEvent;
            }
        }

        public bool InitComplete
        {
            get
            {
                return _initComplete;
            }
            // Mirroring the value into AvailableTransactionManager keeps both flags equal on every
            // assignment.
            private set
            {
                _initComplete = value;
                AvailableTransactionManager.Instance.LtInitComplete = value;
            }
        }

        public event EventHandler<EventArgs> InitCompleted;

        public void InitTechDb(string techDbName)
        {
            // Stays false unless execution reaches the end of the try block, so a null adapter or
            // any thrown exception reports failure.
            bool initWithoutError = false;
            try
            {
                // Cleared first so that, during a repeated initialization, readers see false until
                // the new run finishes.
                InitComplete = false;
                DefaultLogging.Log(RendazoLoggingCategory.Kontoticker, "InitTechDb entered");
                IMGGlobalAdapterInterface adapter = LetsTradeApp.Instance.GetAdapter();
                if (adapter == null)
                {
                    // Even on this early return the finally block runs, signalling the event with
                    // InitComplete false.
                    return;
                }
                adapter.SetLogPath(GetLogPath());
                if (GetLoggingLog())
                {
                    adapter.EnableLog();
                }
                adapter.SetFeature("CreateMultiDebit", ProgrammEinstellungen.AutomatischSammlerVersenden);
                adapter.SetFeature("UseHKCAZ", true);
                adapter.SetFeature("BankingKernelSupported", true);
                adapter.SetFeature("Featureversion", 1);
                adapter.SetFeature("HKUTASupported", false);
                if (CommandArguments.Instance.Contains(CommandArgumentsConsts.KernelFinTsEnabled))
                {
                    adapter.SetFeature("KernelFinTsEnabled", true);
                }
                adapter.SetFeature("ForeignScraperSupported", LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.ScraperBanking));
                adapter.SetFeature("ExtendedContactMigrationAvailable", true);
                adapter.SetFeature("ExecuteKernelRecipientRule", GetEmpfaengerregelAktivieren());
                adapter.SetFeature("BlobFormatUtf8", true);
                adapter.SetFeature("ExtendedAdminFunctionAvailable", true);
                adapter.SetFeature("EBICS", LicenseService.ProduktConfig.Features.IsAllowed(AccessTypes.Ebics));
                adapter.SetFeature("FinTS", LicenseService.ProduktConfig.Features.IsAllowed(AccessTypes.FinTs));
                adapter.SetFeature("HBCIChipDisk", LicenseService.ProduktConfig.Features.IsAllowed(AccessTypes.Hbci));
                adapter.SetFeature("Screenparser", LicenseService.ProduktConfig.Features.IsAllowed(AccessTypes.Screenparsing));
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                adapter.SetProperties("MaxUpdateDate", LicenseService.ProduktConfig.LtUpdateEnd);
                adapter.SetProperties("Caller", Path.GetFileName(entryAssembly.Location));
                adapter.SetProperties("CallerVersion", entryAssembly.GetName().Version.ToString());
                adapter.SetProperties("GUID", LicenseService.LtGuid);
                adapter.SetProperties("WKZ", LicenseService.WKZ);
                adapter.SetProperties("Client", LicenseService.ProduktConfig.LTClient);
                adapter.SetProperties("FIN_TS_REGISTRATION_ID", LicenseService.ProduktConfig.FinTSRegistrationID);
                adapter.SetFeature("XS2A", LicenseService.ProduktConfig.Features.IsAllowed(AccessTypes.Xs2a));
                adapter.SetFeature("WebViewTempPath", SpecialFolders.GetTempPath("WebView", true));
                adapter.SetFeature("PersonIdentifier", LicenseService.LtGuid);
                adapter.SetFeature("ContactSecret", ProgrammEinstellungen.DBGuid);
                // The existing callback is removed before a new one is registered, and the proxy
                // authentication event is handled the same way.
                adapter.UnRegisterCallback();
                adapter.RegisterCallback(new LetsTradeCallback());
                adapter.LoadTechDB += OnLoadTechDb;
                Services.Dialogs.UserPasswortDialog.ProxyAuthenticationModel.UnregisterLtEvent();
                Services.Dialogs.UserPasswortDialog.ProxyAuthenticationModel.RegisterLtEvent();
                // In the stick configuration the adapter receives the directory of the running
                // executable.
                if (ProductConfigurationManager.Instance.IsStick)
                {
                    string executingDirectory = Utils.Classes.Utils.GetExecutingDirectory();
                    adapter.SetStickPath(executingDirectory);
                }
                adapter.InitContactStore();
                // Techdb is cleared only after InitContactStore, so a LoadTechDB request raised
                // before this point still receives the stored value.
                Techdb = string.Empty;
                DefaultLogging.Log(RendazoLoggingCategory.Kontoticker, "InitTechDb completed");
                initWithoutError = true;
            }
            finally
            {
                // The completion signal is raised here whatever happened above; an exception still
                // propagates after it.
                RaisInitCompleted(initWithoutError);
            }
        }

        /// <summary>
        /// The adapter requests the database name through this out parameter. It always gets the
        /// current Techdb value and a success result.
        /// </summary>
        private bool OnLoadTechDb(out string techdb)
        {
            techdb = Techdb;
            return true;
        }

        /// <summary>
        /// The event is set for success and failure alike, so waiters have to check InitComplete to
        /// learn which case occurred. Subscribers are notified last.
        /// </summary>
        private void RaisInitCompleted(bool initWithoutError)
        {
            LetsTradeInitEvent.Set();
            InitComplete = initWithoutError;
            if (this.InitCompleted != null)
            {
                this.InitCompleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// The finalizer path passes false, so it releases nothing; the event handle is disposed
        /// only through an explicit Dispose call.
        /// </summary>
        ~TechDbService()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing set to false, the managed event object is not touched. After a dispose
        /// the field is null, so a second call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && _resetEvent != null)
            {
                _resetEvent.Dispose();
                _resetEvent = null;
            }
        }
    }
}
