namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VersionshistorieBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Versionshistorie once per type.
        /// </summary>
        static VersionshistorieBase()
        {
        }
    }
    #endregion
}
