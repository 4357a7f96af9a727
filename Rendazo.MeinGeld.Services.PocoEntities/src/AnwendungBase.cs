namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class AnwendungBase : PocoBase
    {
        #region Constructor
        #endregion
    }
}
