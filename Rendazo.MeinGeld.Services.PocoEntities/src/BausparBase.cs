namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class BausparBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Bauspar once per type.
        /// </summary>
        static BausparBase()
        {
            AddNavProp("FPlanMaster");
            AddSetNavProp("BSVors");
            AddSetNavProp("BausparFoerders");
            AddSetNavProp("BausparSonders");
        }
    }
    #endregion
}
