/*
 * A static constructor runs once for this type and passes Adresse to AddNavProp and OnlineNameSet
 * to AddSetNavProp.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class BankverbindungBase : PocoBase
    {
        #region Constructors

        static BankverbindungBase()
        {
            AddNavProp( "Adresse" );
            AddSetNavProp( "OnlineNameSet" );
        }

        #endregion
    }
}
