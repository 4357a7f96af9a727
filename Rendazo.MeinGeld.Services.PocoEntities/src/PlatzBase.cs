/*
 * Registers "Wertpapiers" as a set navigation property with PocoBase once, from the static
 * constructor.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using S = Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class PlatzBase : PocoBase
	{
		static PlatzBase()
		{
			PocoBase.AddSetNavProp( "Wertpapiers" );
		}
	}
}
