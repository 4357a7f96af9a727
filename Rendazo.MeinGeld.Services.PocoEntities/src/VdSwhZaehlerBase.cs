/*
 * Registers four set navigation-property names with PocoBase through AddSetNavProp, once, in a
 * static constructor run before first use; it adds no members.
 */
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Basisklasse für VDSWHZaehler
	/// </summary>
	public class VdSwhZaehlerBase : PocoBase {
		static VdSwhZaehlerBase() {
			AddSetNavProp(@"VdSwhDatens");
			AddSetNavProp(@"VdSwhGrundwerts");
			AddSetNavProp(@"DokumentZuordnungSet");
			AddSetNavProp(@"VertragZuordnungSet");
		}
	}
}
