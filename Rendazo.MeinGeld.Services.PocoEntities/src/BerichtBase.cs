/*
 * Declares an empty class that derives from PocoBase and adds no members of its own.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class BerichtBase : PocoBase
    {
    }
}
