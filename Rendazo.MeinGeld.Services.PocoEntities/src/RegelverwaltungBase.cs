/*
 * Registers "DokumentZuordnungs" with PocoBase as a set navigation property, once, through the
 * static constructor.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using S = Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class RegelverwaltungBase : PocoBase
	{
		static RegelverwaltungBase()
		{
			PocoBase.AddSetNavProp( "DokumentZuordnungs" );
		}
	}
}
