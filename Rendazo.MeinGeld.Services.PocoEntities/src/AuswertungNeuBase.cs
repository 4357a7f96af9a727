/*
 * Empty PocoBase subclass that AuswertungNeu derives from; its constructor only chains to the base
 * constructor.
 */
#pragma warning disable 1591
namespace Rendazo.MeinGeld.Services.PocoEntities
{
   
    public class AuswertungNeuBase : Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase
    {
        public AuswertungNeuBase():base()
        {
        }
    }
}
