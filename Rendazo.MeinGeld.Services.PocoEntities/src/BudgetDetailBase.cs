namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class BudgetDetailBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of BudgetDetail once per type.
        /// </summary>
        static BudgetDetailBase()
        {
            AddNavProp("Budget");
        }
    }
    #endregion
}
