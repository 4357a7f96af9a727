/*
 * Its static constructor passes both child-set names to AddSetNavProp once, when the type is first
 * used.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class BudgetBase : DatabaseAccess.UnitOfWorkInterfaces.PocoBase
	{
		#region constructor to init repositories
		static BudgetBase()
		{
			AddSetNavProp("BudgetZuordnungSet");
			AddSetNavProp("BudgetDetailSet");
		}
		#endregion constructor to init repositories
	}
}
