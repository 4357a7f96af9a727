namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class StartseiteBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Startseite once per type.
        /// </summary>
        static StartseiteBase()
        {
            AddSetNavProp("StartseitenBloecke");
        }
    }
    #endregion
}
