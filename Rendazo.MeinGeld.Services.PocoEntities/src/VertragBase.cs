/*
 * A static constructor, which the runtime runs once before the type is first used, passes five
 * single-reference names to the inherited AddNavProp and five collection names to AddSetNavProp.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VertragBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Vertrag once per type.
        /// </summary>
        static VertragBase()
        {
            AddNavProp("Erinnerung");
            AddNavProp("Kennzeichnung");
            AddNavProp("Vertragstyp");
            AddNavProp("Vertragsgeber");
            AddNavProp("Vertragsnehmer");
            // From here on the names are collections, so they go through AddSetNavProp instead of
            // AddNavProp.
            AddSetNavProp("BuchungSet");
            AddSetNavProp("DokumentZuordnungSet");
            AddSetNavProp("VertragKeywords");
            AddSetNavProp("VertragZuordnungSet");
            AddSetNavProp("TerminSet");
        }
    }
    #endregion
}
