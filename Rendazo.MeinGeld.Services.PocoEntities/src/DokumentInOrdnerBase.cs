/*
 * Registers the two single navigation property names Dokument and DokumentOrdner in a static
 * constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DokumentInOrdnerBase : PocoBase
    {

        static DokumentInOrdnerBase()
        {
            AddNavProp("Dokument");
            AddNavProp("DokumentOrdner");
        }
    }
}
