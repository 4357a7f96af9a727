/*
 * An empty subclass of PocoBase that adds no members of its own.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public class BauspartarifeBase : PocoBase
    { }
}
