namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class FavoritBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Favorit once per type.
        /// </summary>
        static FavoritBase()
        {
            AddNavProp("ParentFavorit");
            AddSetNavProp("ChildFavoritSet");
        }
    }
    #endregion
}
