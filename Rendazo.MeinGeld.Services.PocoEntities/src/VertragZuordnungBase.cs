/*
 * A static constructor, which the runtime runs once before the type is first used, passes thirteen
 * names to the inherited AddNavProp and none to AddSetNavProp, so each listed link is registered
 * as a single reference.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VertragZuordnungBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of VertragZuordnung once per type.
        /// </summary>
        static VertragZuordnungBase()
        {
            // Vertrag and VertragVerknuepfung come first, and the other names follow in
            // alphabetical order.
            AddNavProp("Vertrag");
            AddNavProp("VertragVerknuepfung");
            AddNavProp("Adresse");
            AddNavProp("Buchung");
            AddNavProp("DepotOrder");
            AddNavProp("Dokument");
            AddNavProp("DokumentVerknuepfung");
            AddNavProp("FPlanMaster");
            AddNavProp("Konto");
            AddNavProp("Termin");
            AddNavProp("VDAutoTyp");
            AddNavProp("VdSwhZaehler");
            AddNavProp("Wertpapier");
        }
    }
    #endregion
}
