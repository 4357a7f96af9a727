/*
 * Gives the base class of the VDAutoTyp entity a static constructor, which runs once before the
 * type is first used and passes the names of five set navigation properties to AddSetNavProp.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VDAutoTypBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of VDAutoTyp once per type.
        /// </summary>
        static VDAutoTypBase()
        {
            AddSetNavProp("CarMaFahrtenbuches");
            AddSetNavProp("CarMaKostenerfassungs");
            AddSetNavProp("CarMaWartungs");
            AddSetNavProp("DokumentZuordnungSet");
            AddSetNavProp("VertragZuordnungSet");
        }
    }
    #endregion
}
