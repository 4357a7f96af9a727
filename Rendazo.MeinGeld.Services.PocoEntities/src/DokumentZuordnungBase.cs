/*
 * Registers thirteen single navigation property names through AddNavProp in its static
 * constructor, and no collection names. The static constructor runs once, before the first
 * instance or static member of the type is used.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DokumentZuordnungBase : PocoBase
    {

        static DokumentZuordnungBase()
        {
            AddNavProp("Adresse");
            AddNavProp("Buchung");
            AddNavProp("Dokument");
            AddNavProp("FPlanMaster");
            AddNavProp("Konto");
            AddNavProp("Regelverwaltung");
            AddNavProp("Termin");
            AddNavProp("Wertpapier");
            AddNavProp("VdSwhZaehler");
            AddNavProp("VDAutoTyp");
            AddNavProp("DepotOrder");
            AddNavProp("DokumentVerknuepfung");
            AddNavProp("Vertrag");
        }
    }
}
