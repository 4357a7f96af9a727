namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VertragKeywordBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of VertragKeyword once per type.
        /// </summary>
        static VertragKeywordBase()
        {
            AddNavProp("Vertrag");
            AddNavProp("Keyword");
            AddNavProp("Adresse");
        }
    }
    #endregion
}
