namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class BSVorFoerderBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of BSVorFoerder once per type.
        /// </summary>
        static BSVorFoerderBase()
        {
            AddNavProp("BSVor");
        }
    }
    #endregion
}
