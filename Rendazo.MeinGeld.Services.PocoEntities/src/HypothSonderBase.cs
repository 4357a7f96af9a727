/*
 * A base class whose static constructor registers a single navigation property, "Hypoth", for its
 * subclass.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class HypothSonderBase : PocoBase
    {
        static HypothSonderBase()
        {
            // This runs once, before the type is first used.
            AddNavProp("Hypoth");
        }
    }
}
