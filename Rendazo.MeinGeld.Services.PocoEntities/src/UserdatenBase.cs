namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class UserdatenBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Userdaten once per type.
        /// </summary>
        static UserdatenBase()
        {
        }
    }
    #endregion
}
