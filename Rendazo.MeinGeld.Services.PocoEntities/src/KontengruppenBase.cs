/*
 * An empty PocoBase subclass that adds no members and registers no navigation properties.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KontengruppenBase : PocoBase
    {
    }
}
