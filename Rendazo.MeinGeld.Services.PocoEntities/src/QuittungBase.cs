namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class QuittungBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Quittung once per type.
        /// </summary>
        static QuittungBase()
        {
        }
    }
    #endregion
}
