using Microsoft.Practices.Prism.PubSubEvents;

namespace Rendazo.MeinGeld.Services.Events
{
    /// <summary>
    /// Wird veröffentlicht, wenn der Assistent zum Einrichten eines Kontos startet.
    /// </summary>
    public class KontoEinrichtungStartetEvent : PubSubEvent<object>
    {
    }
}
