namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class BausparFoerderBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of BausparFoerder once per type.
        /// </summary>
        static BausparFoerderBase()
        {
            AddNavProp("Bauspar");
        }
    }
    #endregion
}
