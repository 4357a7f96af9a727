using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    /// <summary>
    /// Counts its own acquisitions of the named mutex, so each acquisition must be matched by one
    /// release and the count can be saved and restored around a logout.
    /// </summary>
    public class RequestLetstradeAccess : IDisposable
    {
        #region public Eigenschaften

        /// <summary>
        /// Singleton Instanz
        /// </summary>
        public static RequestLetstradeAccess Instance
        {
            get { return _instance ?? (_instance = new RequestLetstradeAccess()); }
        }

        /// <summary>
        /// Aktivierung der Log-Dateien
        /// </summary>
        public static bool LoggingEnabled { get; set; }

        #endregion public Eigenschaften

        #region private Membervariablen

        /// <summary>
        ///  Zugriff auf die Singleton-Instanz.
        /// </summary>
        private static RequestLetstradeAccess _instance;
        /// <summary>
        /// Die Anzahl Lets.Trade-Zugriffe (ohne Lets.Trade MG)
        /// </summary>
        private int _mutexSetCount;
        /// <summary>
        /// Das verwendete Mutex.
        /// </summary>
        private readonly RendazoMutex _mutex = null;
        /// <summary>
        /// Zeit für die auf das Mutex gewartet wird.
        /// </summary>
        private const int MutexForletstradeWait = 5000;

        /// <summary>
        /// Name des Mutex für den Zugriff auf Lets.Trade.
        /// </summary>
        public const string MutexForLetstrade = "_LetstradeMutexForKontotickerAndMg";

        /// <summary>
        /// Wurde die Dispose-Methode bereits aufgerufen.
        /// </summary>
        private bool _disposed;

        #endregion private Membervariablen

        /// <summary>
        /// Konstruktor der Klasse RequestLetstradeAccess
        /// </summary>
        private RequestLetstradeAccess()
        {
            // Created without initial ownership; the lock is only taken through
            // GetExclusiveLetstrade.
            _mutex = new RendazoMutex(false, MutexForLetstrade);
        }

        /// <summary>
        /// Öffnet Lets.Trade so das es verwendet werden kann
        /// </summary>
        /// <returns>True wenn Lets.Trade geöffnet werden konnte</returns>
        public bool GetExklusiveLetradeForMg()
        {
            if (!GetExclusiveLetstrade())
            {
                HinweisProvider.Show(HinweisKonstanten.HLetstradeNichtExklusiv);
                return false;
            }
            // The ticker is told to pause only once the lock is actually held.
            KontotickerStatusArgs args = new KontotickerStatusArgs {Start = false};
            DataProviderContainer.Resolve<ISubscriberListContainer>().Publish(args);
            return true;
        }

        public void OpenLetstradeFromMgForOthers()
        {
            DefaultLogging.Log(RendazoLoggingCategory.Service, "RequestLetstradeAccess: OpenLetstradeFromMgForOthers");
            // Release the lock before telling the ticker to resume, so it does not start while the
            // lock is still held here.
            OpenLetstradeForOthers();
            KontotickerStatusArgs args = new KontotickerStatusArgs {Start = true};
            DataProviderContainer.Resolve<ISubscriberListContainer>().Publish(args);
        }

        /// <summary>
        /// Holt sich den exklusiven Zugriff auf Lets.Trade
        /// </summary>
        /// <returns></returns>
        public bool GetExclusiveLetstrade()
        {
            // The call stack is added to the log only when special logging is on; otherwise the
            // suffix stays empty.
            string mutexCallInformation = string.Empty;
            if (MeinGeldKonstanten.KtSpecLog)
            {
                mutexCallInformation = Environment.NewLine + Rendazo.Utils.Classes.Utils.GetStackAsString(10, 1, entry => { return entry.Contains("Rendazo"); }).TrimEnd();
            }

            if (_mutex != null)
            {
                // Wait at most 5000 ms; on timeout the count stays unchanged and false is
                // returned.
                if (_mutex.WaitOne(MutexForletstradeWait))
                {
                    _mutexSetCount++;
                    DefaultLogging.Log(RendazoLoggingCategory.Service, "RequestLetstradeAccess: GetExclusiveLetstrade[" + _mutexSetCount + "]: ok" + mutexCallInformation);
                    return true;
                }
                DefaultLogging.Log(RendazoLoggingCategory.Service, "RequestLetstradeAccess: GetExclusiveLetstrade: WaitOne fehlgeschlagen" + mutexCallInformation);
            }
            else
            {
                DefaultLogging.Log(RendazoLoggingCategory.Service, "RequestLetstradeAccess: GetExclusiveLetstrade: Mutex null" + mutexCallInformation);
            }

            return false;
        }

        /// <summary>
        /// Gibt den exklusiven Zugriff auf Lets.Trade frei, damit andere Programme es nutzen können
        /// </summary>
        public void OpenLetstradeForOthers()
        {
            // The count guards against releasing more often than the mutex was acquired; with a
            // count of 0 this does nothing.
            if (_mutex != null
                && _mutexSetCount > 0)
            {
                if (MeinGeldKonstanten.KtSpecLog)
                {
                    string mutexCallInformation = Environment.NewLine + Rendazo.Utils.Classes.Utils.GetStackAsString(10, 1, entry => { return entry.Contains("Rendazo"); }).TrimEnd();
                    DefaultLogging.Log(RendazoLoggingCategory.Service, "RequestLetstradeAccess: OpenLetstradeForOthers - ReleaseMutex[" + _mutexSetCount + "]" + mutexCallInformation);
                }

                try
                {
                    _mutex.ReleaseMutex(false);
                    // Decrement only after the release succeeds, so the count keeps matching the
                    // acquisitions still held.
                    _mutexSetCount--;
                }
                catch (Exception ex)
                {
                    DefaultLogging.Log(ex);
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Diese Methode wird beim Dispose aufgerufen.
        /// </summary>
        /// <param name="disposing">True, wenn die Methode direkt aufgerufen wird.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls, including one from the finalizer, dispose the
            // mutex only once.
            if (!_disposed)
            {
                _disposed = true;
                _mutex.Dispose();
            }
        }

        /// <summary>
        /// Gibt alle von dieser Klasse verwendeten Ressourcen frei. 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Räumt beim Löschen des Objekts auf.
        /// </summary>
        ~RequestLetstradeAccess()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// -1 marks "nothing saved"; any value from 0 up is a count taken by SaveMutexState.
        /// </summary>
        private int _savedMutexSetCount = -1;

        /// <summary>
        /// Sichert den Zustand.
        /// </summary>
        public void SaveMutexState()
        {
            _savedMutexSetCount = _mutexSetCount;
        }

        /// <summary>
        /// Zurückstellen des vorhandenen Zustands - nach einem Log/Logout
        /// </summary>
        /// <param name="fromMg">Aufruf aus dem MG</param>
        public void RestoreMutexState(bool fromMg)
        {
            // -1 means no state was saved, so a restore without a prior save does nothing.
            if (_savedMutexSetCount < 0)
            {
                return;
            }

            if (_savedMutexSetCount < _mutexSetCount)
            {
                while (_savedMutexSetCount < _mutexSetCount)
                {
                    int tmpCount = _mutexSetCount;
                    // Only the last outstanding release, bringing the count from 1 to 0, also
                    // tells the account ticker to resume.
                    if (fromMg && _mutexSetCount == 1)
                    {
                        OpenLetstradeFromMgForOthers();
                    }
                    else
                    {
                        OpenLetstradeForOthers();
                    }

                    // Stop when the release changed nothing, for example after it threw; otherwise
                    // the loop would never end.
                    if (_mutexSetCount == tmpCount)
                    {
                        break;
                    }
                }
            }
            else if (_savedMutexSetCount > _mutexSetCount)
            {
                while (_savedMutexSetCount > _mutexSetCount)
                {
                    int tmpCount = _mutexSetCount;
                    GetExclusiveLetstrade();
                    // Stop when the wait timed out and the count is unchanged; otherwise the loop
                    // would retry forever.
                    if (_mutexSetCount == tmpCount)
                    {
                        break;
                    }
                }
            }

            // Clear the saved value so a second restore does nothing until the state is saved
            // again.
            _savedMutexSetCount = -1;
        }
    }
}
