/*
 * A static constructor passes the set navigation name KategorieSet to AddSetNavProp once for this
 * type.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region

    #endregion

    public class BaumBase : PocoBase
    {
        #region Constructors

        static BaumBase()
        {
            AddSetNavProp( "KategorieSet" );
        }

        #endregion
    }
}
