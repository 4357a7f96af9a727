/*
 * Empty PocoBase subclass; its constructor only chains to the base constructor.
 */
#pragma warning disable 1591
namespace Rendazo.MeinGeld.Services.PocoEntities
{
   
    public class AuswertungBase : Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase
    {
        public AuswertungBase():base()
        {
        }
    }
}
