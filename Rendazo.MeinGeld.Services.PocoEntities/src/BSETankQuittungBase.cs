/*
 * Declares an empty base class for the fuel receipt entity; it adds nothing to PocoBase.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using System.ComponentModel.DataAnnotations;
	using System.Data.Common;

	using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
	using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

    #region PocoBase

	public class BSETankQuittungBase : PocoBase
	{
	}

	#endregion
}
