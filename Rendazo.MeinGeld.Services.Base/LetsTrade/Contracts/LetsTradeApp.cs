using System;
using System.IO;

namespace Rendazo.MeinGeld.LetsTrade.Contracts
{
    /// <summary>
    /// Zugriff auf den Banking-Kern: ein Adapter je Programm.
    /// </summary>
    public class LetsTradeApp
    {
        #region Fields

        private static readonly Lazy<LetsTradeApp> _instance = new Lazy<LetsTradeApp>(() => new LetsTradeApp());

        private readonly Lazy<IMGGlobalAdapterInterface> _adapter = new Lazy<IMGGlobalAdapterInterface>(() => new MGGlobalAdapter());

        #endregion

        #region Properties

        public static LetsTradeApp Instance => _instance.Value;

        /// <summary>
        /// Eine Aktualisierung des Banking-Kerns braucht Administratorrechte, wenn der Anwender im Programmordner,
        /// in dem der Kern liegt, nicht schreiben darf.
        /// </summary>
        public static bool NeedsAdminRights
        {
            get
            {
                var ordner = Path.GetDirectoryName(typeof(LT5Banking.LtAdapter).Assembly.Location);
                var probe = Path.Combine(ordner ?? string.Empty, Guid.NewGuid().ToString("N") + ".tmp");
                try
                {
                    File.WriteAllText(probe, string.Empty);
                    File.Delete(probe);
                    return false;
                }
                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                {
                    return true;
                }
            }
        }

        #endregion

        #region Public Methods

        public IMGGlobalAdapterInterface GetAdapter()
        {
            return _adapter.Value;
        }

        #endregion
    }
}
