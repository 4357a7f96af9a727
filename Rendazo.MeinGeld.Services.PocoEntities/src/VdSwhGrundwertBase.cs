using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities {
	/// <summary>
	///   Basisklasse für VDSWHGrundwert
	/// </summary>
	public class VdSwhGrundwertBase : PocoBase {
		/// <summary>
		/// Registers the single navigation property for VDSWHGrundwert once per type. The name must
		/// match the property exactly.
		/// </summary>
		static VdSwhGrundwertBase() {
			AddNavProp(@"VdSwhZaehler");
		}
	}
}
