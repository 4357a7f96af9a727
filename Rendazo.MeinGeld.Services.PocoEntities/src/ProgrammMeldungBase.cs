/*
 * Empty PocoBase subclass that adds no members or navigation registrations.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using S = Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class ProgrammMeldungBase : PocoBase
	{
	}
}
