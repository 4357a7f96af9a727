namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class KeywordVertragstypBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of KeywordVertragstyp once per type.
        /// </summary>
        static KeywordVertragstypBase()
        {
            AddNavProp("Keyword");
            AddNavProp("Vertragstyp");
        }
    }
    #endregion
}
