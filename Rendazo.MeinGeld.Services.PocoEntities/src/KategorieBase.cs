/*
 * A base class whose static constructor registers navigation property names with PocoBase. Six of
 * them are single-reference properties, and the rest are set-valued properties, most of which end
 * in "Set".
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KategorieBase : PocoBase
    {
        /// <summary>
        /// A static constructor runs once per type, before first use, so this registration happens
        /// once for all instances. Single-reference names go through AddNavProp.
        /// </summary>
        static KategorieBase()
        {
            AddNavProp("Baum");
            AddNavProp("KategorieBaum2");
            AddNavProp("KategorieBaum3");
            AddNavProp("KategorieBaum4");
            AddNavProp("KategorieBaum5");
            AddNavProp("ParentKategorie");
            // From here on, the names are registered through AddSetNavProp, which is used for
            // collection-valued relations. A name added here has to match a property of the same
            // name for that relation to work.
            AddSetNavProp("BSEBuchungSet");
            AddSetNavProp("BuchungMitKategorie1Set");
            AddSetNavProp("BuchungMitKategorie2Set");
            AddSetNavProp("BuchungMitKategorie3Set");
            AddSetNavProp("BuchungMitKategorie4Set");
            AddSetNavProp("BuchungMitKategorie5Set");
            AddSetNavProp("GehaltsrechnerAVKatSet");
            AddSetNavProp("GehaltsrechnerBruttoKatSet");
            AddSetNavProp("GehaltsrechnerKirchenSteuerKatSet");
            AddSetNavProp("GehaltsrechnerKVKatSet");
            AddSetNavProp("GehaltsrechnerLohnsteuerKatSet");
            AddSetNavProp("GehaltsrechnerNettoKatSet");
            AddSetNavProp("GehaltsrechnerPVKatSet");
            AddSetNavProp("GehaltsrechnerRVKatSet");
            AddSetNavProp("GehaltsrechnerSoliZuschlagKatSet");
            AddSetNavProp("KategorieMitBaum2Set");
            AddSetNavProp("KategorieMitBaum3Set");
            AddSetNavProp("KategorieMitBaum4Set");
            AddSetNavProp("KategorieMitBaum5Set");
            AddSetNavProp("ChildKategorieSet");
            AddSetNavProp("KontoTilgungskategorieSet");
            AddSetNavProp("KontoZinskategorieSet");
            AddSetNavProp("TerminMitKategorie1Set");
            AddSetNavProp("TerminMitKategorie2Set");
            AddSetNavProp("TerminMitKategorie3Set");
            AddSetNavProp("TerminMitKategorie4Set");
            AddSetNavProp("TerminMitKategorie5Set");
            AddSetNavProp("BudgetZuordnungSet");
            AddSetNavProp("AutoKatMappingSet");
        }
    }
}
