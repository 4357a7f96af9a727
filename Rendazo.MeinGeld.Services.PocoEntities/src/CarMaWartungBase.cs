/*
 * Registers the navigation property names Adresse and VDAutoTyp once, in a static constructor that
 * runs before the type's first use.
 */
#region

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

#endregion

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class CarMaWartungBase : PocoBase
    {
        #region Constructors

        static CarMaWartungBase()
        {
            AddNavProp("Adresse");
            AddNavProp("VDAutoTyp");
        }

        #endregion //Constructors
    }
}
