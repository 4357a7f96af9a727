using System.Runtime.CompilerServices;

namespace Rendazo.Utils.Interfaces
{
    /// <summary>
    /// Zustände, in denen das Programm beschäftigt ist.
    /// </summary>
    public enum BusyState
    {
        /// <summary>nicht beschäftigt</summary>
        Normal = 0,
        /// <summary>Eingabe in einem Dialog</summary>
        Editing,
        /// <summary>Daten werden geladen</summary>
        Load,
        /// <summary>Warten auf einen Vorgang</summary>
        Wait,
        /// <summary>Warteanimation zeigen</summary>
        ShowWaitAnimation,
        /// <summary>Aktion, die keine Eingabe zulässt</summary>
        BlockingAction,
        /// <summary>angehalten</summary>
        Stopped,
        /// <summary>ein Fenster verlangt die Aufmerksamkeit des Benutzers</summary>
        WindowOfInterest
    }

    /// <summary>
    /// Stapel der Beschäftigt-Zustände des Programms: jedes Push wird mit einem Pop desselben Zustands beendet.
    /// </summary>
    public interface IBusyStateProvider
    {
        /// <summary>Der oberste Zustand (Normal, wenn keiner aussteht)</summary>
        BusyState CurrentState { get; }

        /// <summary>Beginnt einen Zustand.</summary>
        void Push(BusyState state, [CallerMemberName] string methodName = null);

        /// <summary>Beendet einen Zustand.</summary>
        void Pop(BusyState state, [CallerMemberName] string methodName = null);
    }
}
