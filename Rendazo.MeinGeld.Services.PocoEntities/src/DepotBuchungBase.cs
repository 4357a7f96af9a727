namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class DepotBuchungBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of DepotBuchung once per type.
        /// </summary>
        static DepotBuchungBase()
        {
        }
    }
    #endregion
}
