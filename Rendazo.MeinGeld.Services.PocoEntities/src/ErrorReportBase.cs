/*
 * Empty PocoBase subclass that ErrorReport derives from; it registers no navigation property
 * names.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class ErrorReportBase : PocoBase
    {
    }
}
