using System;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Eine Aktion, die ein nicht aktives ViewModel für sein nächstes Aktivieren vormerkt
    /// (<see cref="SingleSelectViewModel{T}.StoreAction"/>).
    /// </summary>
    public class StoreActionInfo
    {
        public StoreActionInfo(Action action)
        {
            Action = action;
        }

        public Action Action { get; }
    }
}
