namespace Rendazo.MeinGeld.Services.Base
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Sammelt Benachrichtigungen und reicht sie gebündelt weiter, sobald <see cref="NotificationDelay"/>
    /// Millisekunden lang keine neue hinzugekommen ist.
    /// </summary>
    /// <typeparam name="T">Art der Benachrichtigung.</typeparam>
    public partial class NotificationBuffer<T>
    {
        #region Felder

        private readonly Action<object, IEnumerable<T>> _handler;
        private readonly object _lock = new object();
        private readonly Timer _timer;
        private List<T> _gesammelt = new List<T>();

        #endregion Felder

        #region Konstruktor

        /// <summary>
        /// Erstellt den Puffer.
        /// </summary>
        /// <param name="handler">Erhält den Puffer und die gesammelten Benachrichtigungen in der Reihenfolge
        /// ihres Eintreffens.</param>
        public NotificationBuffer(Action<object, IEnumerable<T>> handler)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
            _timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
            NotificationDelay = 100;
        }

        #endregion Konstruktor

        #region Eigenschaften

        /// <summary>
        /// Wartezeit in Millisekunden nach der letzten Benachrichtigung, bevor der Puffer geleert wird.
        /// </summary>
        public int NotificationDelay { get; set; }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>
        /// Nimmt eine Benachrichtigung auf und startet die Wartezeit neu.
        /// </summary>
        public void AddNotification(T notification)
        {
            lock (_lock)
            {
                _gesammelt.Add(notification);
                _timer.Change(Math.Max(0, NotificationDelay), Timeout.Infinite);
            }
        }

        private void OnTimer(object state)
        {
            List<T> liste;
            lock (_lock)
            {
                if (_gesammelt.Count == 0)
                {
                    return;
                }
                liste = _gesammelt;
                _gesammelt = new List<T>();
            }
            _handler(this, liste);
        }

        #endregion Methoden
    }
}
