namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class LebenBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Leben once per type.
        /// </summary>
        static LebenBase()
        {
            AddNavProp("FPlanMaster");
            AddSetNavProp("LebensFoerders");
        }
    }
    #endregion
}
