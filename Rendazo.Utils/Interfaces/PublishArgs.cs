using System;

namespace Rendazo.Utils.Interfaces
{
    /// <summary>
    /// Basis der Nachrichten, die über den <see cref="ISubscriberListContainer"/> an andere Programmteile gehen.
    /// </summary>
    public class PublishArgs : EventArgs
    {
    }
}
