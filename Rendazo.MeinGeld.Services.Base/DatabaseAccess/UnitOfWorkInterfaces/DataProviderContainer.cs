using System.Threading;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Zentraler Zugang zur Datenbank und zu den registrierten Diensten. Der Start setzt
    /// <see cref="Container"/>, <see cref="DefaultUnitOfWork"/> und <see cref="UnitOfWorkProvider"/>.
    /// </summary>
    public static class DataProviderContainer
    {
        #region Fields

        private static long _lastUniqueId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Der Container, aus dem <see cref="Resolve{T}"/> die Dienste holt.
        /// </summary>
        public static IUnityContainer Container { get; set; }

        /// <summary>
        /// Die Arbeitseinheit des Programms.
        /// </summary>
        public static IUnitOfWork DefaultUnitOfWork { get; set; }

        /// <summary>
        /// Erzeugt weitere Arbeitseinheiten auf derselben Datenbank.
        /// </summary>
        public static IUnitOfWorkProvider UnitOfWorkProvider { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Holt einen Dienst aus dem Container; null, wenn kein Dienst dieser Schnittstelle registriert ist.
        /// </summary>
        public static T Resolve<T>()
        {
            if (Container == null || (typeof(T).IsAbstract && !Container.IsRegistered<T>()))
            {
                return default(T);
            }
            return Container.Resolve<T>();
        }

        /// <summary>
        /// Eine im Programmlauf eindeutige Nummer (z.B. als Schlüssel einer Zeile, die keine
        /// Datenbankzeile ist).
        /// </summary>
        /// <param name="negative">True liefert negative Nummern, die mit keinem Datenbankschlüssel
        /// zusammenfallen.</param>
        public static long GetUniqueId(bool negative)
        {
            var id = Interlocked.Increment(ref _lastUniqueId);
            return negative ? -id : id;
        }

        #endregion Methods
    }
}
