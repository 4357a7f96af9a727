namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class SteuerschaetzerBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Steuerschaetzer once per type.
        /// </summary>
        static SteuerschaetzerBase()
        {
            AddNavProp("Konto");
        }
    }
    #endregion
}
