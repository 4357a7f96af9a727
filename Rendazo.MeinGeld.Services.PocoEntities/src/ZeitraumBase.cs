namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class ZeitraumBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Zeitraum once per type.
        /// </summary>
        static ZeitraumBase()
        {
            AddSetNavProp("StartseitenBlockSet");
        }
    }
    #endregion
}
