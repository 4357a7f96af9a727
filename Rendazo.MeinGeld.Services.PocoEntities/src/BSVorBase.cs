namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class BSVorBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of BSVor once per type.
        /// </summary>
        static BSVorBase()
        {
            AddNavProp("Bauspar");
            AddSetNavProp("BSVorFoerders");
            AddSetNavProp("BSVorSonders");
        }
    }
    #endregion
}
