namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class WaehrungBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Waehrung once per type.
        /// </summary>
        static WaehrungBase()
        {
            AddSetNavProp("KontoSet");
        }
    }
    #endregion
}
