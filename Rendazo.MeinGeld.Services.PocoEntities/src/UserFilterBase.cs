namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class UserFilterBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of UserFilter once per type.
        /// </summary>
        static UserFilterBase()
        {
        }
    }
    #endregion
}
