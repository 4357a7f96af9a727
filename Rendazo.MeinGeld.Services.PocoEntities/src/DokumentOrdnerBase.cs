/*
 * Registers one collection navigation property name, DokumentInOrdners, in its static constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DokumentOrdnerBase : PocoBase
    {

        static DokumentOrdnerBase()
        {
            AddSetNavProp("DokumentInOrdners");
        }
    }
}
