/*
 * Adds nothing to PocoBase and, unlike the other base classes here, registers no navigation
 * properties.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public class VersionBase : PocoBase
  {
  }
}
