/*
 * Derives from PocoBase without adding members and, unlike the other base classes here, registers
 * no navigation property name.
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

    public class OnlineHistoryBase : PocoBase
    {
    }
    #endregion
}
