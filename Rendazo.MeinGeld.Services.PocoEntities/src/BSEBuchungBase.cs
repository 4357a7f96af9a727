/*
 * Registers the names Kategorie and Konto through AddNavProp once, when the static constructor
 * first runs for this type.
 */
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public class BSEBuchungBase : PocoBase
  {
    static BSEBuchungBase()
    {
      AddNavProp("Kategorie");
      AddNavProp("Konto");
    }
  }
}
