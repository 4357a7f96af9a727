/*
 * Names each linked entity of a Buchung, with single references going through AddNavProp and
 * collections through AddSetNavProp. The calls sit in a static constructor, which the runtime runs
 * once before the type is first used.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class BuchungBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Buchung once per type.
        /// </summary>
        static BuchungBase()
        {
            // These are single-entity links. Each string is passed exactly as written, so it has
            // to match the property name it stands for.
            AddNavProp("Adresse");
            AddNavProp("GegenBuchung");
            AddNavProp("Steuerkategorie");
            AddNavProp("Konto");
            AddNavProp("GegenKonto");
            AddNavProp("Kategorie1");
            AddNavProp("Kategorie2");
            AddNavProp("Kategorie3");
            AddNavProp("Kategorie4");
            AddNavProp("Kategorie5");
            AddNavProp("Erinnerung");
            AddNavProp("Kennzeichnung");
            AddNavProp("Vertrag");
            AddNavProp("Termin");
            AddNavProp("SplittHauptBuchung");
            // Names ending in Set are collection links, so they go through AddSetNavProp instead
            // of AddNavProp.
            AddSetNavProp("AusgangskorbSet");
            AddSetNavProp("DokumentZuordnungSet");
            AddSetNavProp("VDAutoBenzinSet");
            AddSetNavProp("SplittBuchungSet");
            AddSetNavProp("DepotOrderSet");
            AddSetNavProp("CarMaKostenerfassungSet");
        }
    }
    #endregion
}
