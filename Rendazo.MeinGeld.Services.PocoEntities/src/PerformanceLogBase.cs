/*
 * Derives from PocoBase without adding members; PerformanceLog gets its tracking and loading
 * machinery through this class.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class PerformanceLogBase : PocoBase
	{
    }
    
}
