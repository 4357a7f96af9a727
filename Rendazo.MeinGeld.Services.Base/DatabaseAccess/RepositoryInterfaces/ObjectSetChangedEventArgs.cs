using System;

namespace Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces
{
    /// <summary>
    /// Art der Änderung einer Entitätsmenge.
    /// </summary>
    public enum ObjectSetChangedTypes
    {
        /// <summary>
        /// Eine Entität wurde hinzugefügt.
        /// </summary>
        Add,

        /// <summary>
        /// Gespeicherte Entitäten der Menge wurden geändert.
        /// </summary>
        Update,

        /// <summary>
        /// Die Menge wurde aus der Datenbank geladen.
        /// </summary>
        DataLoaded,

        /// <summary>
        /// Die Menge hat sich geändert (gelöscht oder gespeichert).
        /// </summary>
        ObjectSetChanged
    }

    /// <summary>
    /// Daten des Ereignisses <see cref="IEntityRepository{T}.ObjectSetChanged"/>.
    /// </summary>
    public class ObjectSetChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Erzeugt die Ereignisdaten.
        /// </summary>
        public ObjectSetChangedEventArgs(ObjectSetChangedTypes objectSetChangedType)
        {
            ObjectSetChangedType = objectSetChangedType;
        }

        /// <summary>
        /// Art der Änderung.
        /// </summary>
        public ObjectSetChangedTypes ObjectSetChangedType { get; private set; }
    }
}
