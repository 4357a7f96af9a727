/*
 * Empty PocoBase subclass with no static constructor, so it registers no navigation property names
 * of its own.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class FilterBase : PocoBase
    {

    }
}
