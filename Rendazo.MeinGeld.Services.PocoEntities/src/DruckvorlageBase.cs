/*
 * Derives from PocoBase and registers no navigation property names at all.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DruckvorlageBase : PocoBase
    {
    }
}
