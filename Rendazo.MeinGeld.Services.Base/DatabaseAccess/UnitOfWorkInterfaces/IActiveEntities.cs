using System.Collections.Generic;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Die aktiven (nicht gelöschten) Entitäten eines Typs einer Arbeitseinheit.
    /// </summary>
    /// <typeparam name="T">Typ der Entität</typeparam>
    public interface IActiveEntities<T> : IEnumerable<T>
        where T : class, IPocoBase
    {
        /// <summary>
        /// Die Arbeitseinheit, zu der die Entitäten gehören.
        /// </summary>
        IUnitOfWork UnitOfWork { get; }

        /// <summary>
        /// Nimmt eine neue Entität auf.
        /// </summary>
        void Add(T entity);

        /// <summary>
        /// Löscht eine Entität.
        /// </summary>
        void Delete(T entity);

        /// <summary>
        /// Erzeugt eine neue Entität und nimmt sie auf.
        /// </summary>
        T CreateAndAddObject();
    }
}
