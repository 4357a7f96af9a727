/*
 * Registers the navigation property names of DepotOrderBase in a static constructor: six single
 * references through AddNavProp and two collections through AddSetNavProp.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DepotOrderBase : PocoBase
    {

        static DepotOrderBase()
        {
            AddNavProp("Buchung");
            AddNavProp("Kennzeichnung");
            AddNavProp("Konto");
            AddNavProp("Verrechnungskonto");
            AddNavProp("Wertpapier");
            AddNavProp("Erinnerung");
            AddSetNavProp("DokumentZuordnungSet");
            AddSetNavProp("VertragZuordnungSet");
        }
    }
}
