/*
 * Registers six collection navigation property names through AddSetNavProp in a static
 * constructor, which runs once before the type is first used.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class FPlanMasterBase : PocoBase
    {
        static FPlanMasterBase()
        {
            AddSetNavProp("Bauspars");
            AddSetNavProp("DokumentZuordnungs");
            AddSetNavProp("VertragZuordnungs");
            AddSetNavProp("Hypoths");
            AddSetNavProp("Kontoes");
            AddSetNavProp("Lebens");
        }
    }
}
