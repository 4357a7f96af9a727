/*
 * Registers one single-valued navigation property, FPlanMaster, through AddNavProp and two
 * collections through AddSetNavProp; HypothFoerders is the collection that HypothFoerder adds
 * itself to during fixup.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class HypothBase : PocoBase
    {
        static HypothBase()
        {
            AddNavProp("FPlanMaster");
            AddSetNavProp("HypothFoerders");
            AddSetNavProp("HypothSonders");
        }
    }
}
