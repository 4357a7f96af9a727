using System;
using System.Threading;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Benannter, prozessübergreifender Mutex. Ein Mutex, den ein beendeter Prozess nicht freigegeben hat, gilt als übernommen.
    /// </summary>
    public sealed class RendazoMutex : IDisposable
    {
        private readonly Mutex _mutex;

        /// <summary>
        /// Öffnet oder erzeugt den Mutex <paramref name="name"/>
        /// </summary>
        public RendazoMutex(bool initiallyOwned, string name)
        {
            _mutex = new Mutex(initiallyOwned, name);
        }

        /// <summary>
        /// Wartet höchstens <paramref name="millisecondsTimeout"/> ms auf den Mutex
        /// </summary>
        public bool WaitOne(int millisecondsTimeout)
        {
            try
            {
                return _mutex.WaitOne(millisecondsTimeout);
            }
            catch (AbandonedMutexException)
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt den Mutex frei; mit <paramref name="throwOnError"/> = false wird eine Freigabe ohne Besitz nur protokolliert.
        /// </summary>
        public void ReleaseMutex(bool throwOnError)
        {
            try
            {
                _mutex.ReleaseMutex();
            }
            catch (ApplicationException e)
            {
                if (throwOnError)
                {
                    throw;
                }

                DefaultLogging.Log(e);
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _mutex.Dispose();
        }
    }
}
