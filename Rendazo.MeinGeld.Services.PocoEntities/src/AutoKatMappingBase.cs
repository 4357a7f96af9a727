namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class AutoKatMappingBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of AutoKatMapping once per type.
        /// </summary>
        static AutoKatMappingBase()
        {
            AddNavProp("Kategorie");
        }
    }
    #endregion
}
