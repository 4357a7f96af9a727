/*
 * Registers three single navigation property names and four collection names in its static
 * constructor, which runs once before the type's first use.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DokumentBase : PocoBase
    {

        static DokumentBase()
        {
            AddNavProp("DokumentArt");
            AddNavProp("Erinnerung");
            AddNavProp("Kennzeichnung");
            AddSetNavProp("DokumentKeywords");
            AddSetNavProp("DokumentInOrdners");
            AddSetNavProp("DokumentZuordnungs");
            AddSetNavProp("DokumentZuordnungSet");
        }
    }
}
