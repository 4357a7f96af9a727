/*
 * Passes the name "Bankverbindung" to AddNavProp, from a static constructor that runs once before
 * the type is first used.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using System.Data.Common;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Classes.Extensions;

    public class OnlineNameBase : PocoBase
    {
        static OnlineNameBase()
        {
            AddNavProp("Bankverbindung");
        }
    }
    #endregion
}
