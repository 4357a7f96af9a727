namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class LogDBPflegeBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of LogDBPflege once per type.
        /// </summary>
        static LogDBPflegeBase()
        {
        }
    }
    #endregion
}
