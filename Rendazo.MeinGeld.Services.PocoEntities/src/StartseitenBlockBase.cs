namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class StartseitenBlockBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of StartseitenBlock once per type.
        /// </summary>
        static StartseitenBlockBase()
        {
            AddNavProp("Startseite");
            AddNavProp("Zeitraum");
        }
    }
    #endregion
}
