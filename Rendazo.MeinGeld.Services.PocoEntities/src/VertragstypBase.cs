namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VertragstypBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Vertragstyp once per type.
        /// </summary>
        static VertragstypBase()
        {
            AddSetNavProp("Vertraege");
            AddSetNavProp("KeywordVertragstyps");
        }
    }
    #endregion
}
