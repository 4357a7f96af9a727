namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class WaehrungKurBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of WaehrungKur once per type.
        /// </summary>
        static WaehrungKurBase()
        {
            AddNavProp("Waehrung");
        }
    }
    #endregion
}
