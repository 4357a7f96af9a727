/*
 * Registers Konto as a navigation property once, in the static constructor, before any
 * BestandsdepotOrder is used.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System.Data.Common;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class BestandsdepotOrderBase : PocoBase
    {
        static BestandsdepotOrderBase()
        {
            AddNavProp("Konto");
        }

        #region Construction        
        #endregion
    }
}
