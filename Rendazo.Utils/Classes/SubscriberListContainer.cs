using System;
using Rendazo.Utils.Interfaces;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Verteilt veröffentlichte Nachrichten an die Empfänger, die sich an <see cref="Published"/> angemeldet haben.
    /// </summary>
    public class SubscriberListContainer : ISubscriberListContainer
    {
        /// <inheritdoc />
        public event EventHandler<PublishArgs> Published;

        /// <inheritdoc />
        public void Publish(PublishArgs args)
        {
            Published?.Invoke(this, args);
        }
    }
}
