using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces
{
    /// <summary>
    /// Änderungen der aktiven Entitäten seit dem letzten Speichern.
    /// </summary>
    public static class ActiveEntitiesExtensions
    {
        /// <summary>
        /// Die Entitäten, von denen seit dem letzten Speichern ein Feld geändert wurde.
        /// </summary>
        public static IEnumerable<T> GetModifiedEntities<T>(this IActiveEntities<T> entities)
            where T : class, IPocoBase
        {
            return entities.Where(e => e is PocoBase poco && poco.ModifiedProperties.Count > 0).ToList();
        }

        /// <summary>
        /// Die Namen der Felder der Entität, die seit dem letzten Speichern geändert wurden.
        /// </summary>
        public static IList<string> GetModifiedProperties<T>(this IActiveEntities<T> entities, T entity)
            where T : class, IPocoBase
        {
            return entity is PocoBase poco ? poco.ModifiedProperties.ToList() : new List<string>();
        }
    }
}
