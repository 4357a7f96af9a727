/*
 * Registers, in a static constructor that runs once before the type is first used, eight
 * collection navigation property names with PocoBase through AddSetNavProp.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class ErinnerungBase : PocoBase
    {
        static ErinnerungBase()
        {
            AddSetNavProp("AdresseSet");
            AddSetNavProp("Buchungs");
            AddSetNavProp("Dokuments");
            AddSetNavProp("Kontoes");
            AddSetNavProp("VDAutoBenzins");
            AddSetNavProp("VdSwhDatens");
            AddSetNavProp("DepotOrderSet");
            AddSetNavProp("Vertraege");
        }
    }
}
