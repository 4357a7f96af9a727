/*
 * Registers the single-valued navigation property name Hypoth through AddNavProp; nameof yields
 * "Hypoth", the same name as HypothFoerder's parent property.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class HypothFoerderBase : PocoBase
    {
        static HypothFoerderBase()
        {
            AddNavProp(nameof(Hypoth));
        }
    }
}
