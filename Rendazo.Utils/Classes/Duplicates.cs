namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Wie eine sortierte Liste mit Elementen umgeht, die gleich einem vorhandenen sind.
    /// </summary>
    public enum Duplicates
    {
        /// <summary>
        /// Das Hinzufügen eines gleichen Elements löst eine Exception aus.
        /// </summary>
        Throw
    }
}
