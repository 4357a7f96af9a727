namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Welche verknüpften Entitäten <see cref="PocoBase.GetLinkedEntities"/> liefert.
    /// </summary>
    public enum LinkedEntityType
    {
        /// <summary>
        /// Die übergeordneten (über Fremdschlüssel referenzierten) und die abhängigen Entitäten.
        /// </summary>
        All,

        /// <summary>
        /// Nur die übergeordneten Entitäten (einzelne Navigationseigenschaften).
        /// </summary>
        Parents,

        /// <summary>
        /// Nur die abhängigen Entitäten (Elemente der Navigationsmengen).
        /// </summary>
        Children
    }

    /// <summary>
    /// Eine mit einer Entität verknüpfte Entität.
    /// </summary>
    public interface ILinkedEntity
    {
        /// <summary>
        /// Die verknüpfte Entität.
        /// </summary>
        IPocoBase Entity { get; }
    }

    /// <summary>
    /// Eine mit einer Entität verknüpfte Entität.
    /// </summary>
    public class LinkedEntity : ILinkedEntity
    {
        /// <summary>
        /// Leere Verknüpfung (für Objektinitialisierer).
        /// </summary>
        public LinkedEntity()
        {
        }

        /// <summary>
        /// Verknüpfung mit Entität, Mengenkennzeichen und Namen.
        /// </summary>
        public LinkedEntity(IPocoBase entity, bool isSet, string name)
        {
            Entity = entity;
            IsSet = isSet;
            Name = name;
        }

        /// <inheritdoc />
        public IPocoBase Entity { get; set; }

        /// <summary>
        /// True, wenn sie Element einer Navigationsmenge ist.
        /// </summary>
        public bool IsSet { get; set; }

        /// <summary>
        /// Name der Navigationseigenschaft bzw. -menge.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Wert des Fremdschlüssels (nur bei übergeordneten Entitäten).
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Name der Fremdschlüsselspalte (nur bei übergeordneten Entitäten).
        /// </summary>
        public string IdName { get; set; }

        /// <summary>
        /// Die Gegenseite der Verknüpfung (die Navigationseigenschaft der verknüpften Entität).
        /// </summary>
        public object NavigationProperty { get; set; }
    }
}
