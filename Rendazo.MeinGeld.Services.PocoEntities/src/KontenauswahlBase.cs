namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class KontenauswahlBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Kontenauswahl once per type.
        /// </summary>
        static KontenauswahlBase()
        {
        }
    }
    #endregion
}
