/*
 * Base type that adds no members to PocoBase and only registers three navigation-property names
 * through AddNavProp, once, in its static constructor, before the type is first used.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Basisklasse für VDSWHDaten
	/// </summary>
	public class VdSwhDatenBase : PocoBase {
		static VdSwhDatenBase() {
			AddNavProp(@"Erinnerung");
			AddNavProp(@"Kennzeichnung");
			AddNavProp(@"VdSwhZaehler");
		}
	}
}
