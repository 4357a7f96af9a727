/*
 * A base class that registers a single set-valued navigation property, "Kontoes", in its static
 * constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KontotypBase : PocoBase
    {
        static KontotypBase()
        {
            AddSetNavProp("Kontoes");
        }
    }
}
