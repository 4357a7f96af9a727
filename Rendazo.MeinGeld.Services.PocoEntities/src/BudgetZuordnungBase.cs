/*
 * Registers Budget and Kategorie as navigation property names once per type, through a static
 * constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public class BudgetZuordnungBase : PocoBase
  {
    static BudgetZuordnungBase()
    {
      AddNavProp("Budget");
      AddNavProp("Kategorie");
    }
  }
}
