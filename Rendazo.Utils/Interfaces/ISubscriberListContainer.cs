using System;

namespace Rendazo.Utils.Interfaces
{
    /// <summary>
    /// Verteilt Nachrichten an die angemeldeten Empfänger (z. B. den Kontoticker).
    /// </summary>
    public interface ISubscriberListContainer
    {
        /// <summary>
        /// Eine Nachricht wurde veröffentlicht
        /// </summary>
        event EventHandler<PublishArgs> Published;

        /// <summary>
        /// Veröffentlicht eine Nachricht an alle Empfänger
        /// </summary>
        void Publish(PublishArgs args);
    }
}
