/*
 * A base class that registers only set-valued navigation properties with PocoBase, through
 * AddSetNavProp, in its static constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KennzeichnungBase : PocoBase
    {
        static KennzeichnungBase()
        {
            // Most of these names end in "Set", but the last one, "Vertraege", does not.
            AddSetNavProp("AdresseSet");
            AddSetNavProp("BuchungSet");
            AddSetNavProp("DepotOrderSet");
            AddSetNavProp("KontoSet");
            AddSetNavProp("VDAutoBenzinSet");
            AddSetNavProp("VdSwhDatenSet");
            AddSetNavProp("DokumentSet");
            AddSetNavProp("TerminSet");
            AddSetNavProp("Vertraege");
        }
    }
}
