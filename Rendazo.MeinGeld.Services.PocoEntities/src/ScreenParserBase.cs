/*
 * Registers "Konto" with PocoBase through AddNavProp, not the set variant, in the static
 * constructor.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using S = Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class ScreenParserBase : PocoBase
	{
		static ScreenParserBase()
		{
			PocoBase.AddNavProp( "Konto" );
		}
	}
}
