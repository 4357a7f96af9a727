/*
 * A base class whose static constructor registers single-reference navigation properties through
 * AddNavProp, followed by set-valued ones through AddSetNavProp.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KontoBase : PocoBase
    {
        static KontoBase()
        {
            // Every registered name should match a property of the same name on the entity,
            // because registration is keyed by these strings.
            AddNavProp("Adresse");
            AddNavProp("Adresse2");
            AddNavProp("Erinnerung");
            AddNavProp("FPlanMaster");
            AddNavProp("TilgungsKategorie");
            AddNavProp("ZinsKategorie");
            AddNavProp("Kennzeichnung");
            AddNavProp("GegenKonto");
            AddNavProp("Kontotyp");
            AddNavProp("Waehrung");
            AddNavProp("Contact");
            // From here on, the names are registered as set-valued relations. Two of them,
            // "DepotOrderVerrechnungskonten" and "SepaBankseitigeEmpfaengerSet", appear near the
            // end.
            AddSetNavProp("AusgangskorbSet");
            AddSetNavProp("BSEBuchungSet");
            AddSetNavProp("BuchungGegenKontoIDSet");
            AddSetNavProp("BuchungKontoIDSet");
            AddSetNavProp("DepotOrderSet");
            AddSetNavProp("DokumentZuordnungSet");
            AddSetNavProp("VertragZuordnungSet");
            AddSetNavProp("GegenKontoSet");
            AddSetNavProp("ScreenParserSet");
            AddSetNavProp("SteuerschaetzerSet");
            AddSetNavProp("TerminZuGegenKontoIDSet");
            AddSetNavProp("TerminZuKontoIDSet");
            AddSetNavProp("DepotOrderVerrechnungskonten");
            AddSetNavProp("BestandsdepotOrderSet");
            AddSetNavProp("SepaBankseitigeEmpfaengerSet");
        }
    }
}
