/*
 * Passes the navigation names of Wertpapier to PocoBase in a static constructor that the runtime
 * runs once per type: four through AddNavProp and four through AddSetNavProp.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class WertpapierBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Wertpapier once per type.
        /// </summary>
        static WertpapierBase()
        {
            AddNavProp("Branche");
            AddNavProp("Land");
            AddNavProp("Platz");
            AddNavProp("Segment");
            AddSetNavProp("DepotOrders");
            AddSetNavProp("DokumentZuordnungs");
            AddSetNavProp("Kurs");
            AddSetNavProp("VertragZuordnungs");
        }
    }
    #endregion
}
