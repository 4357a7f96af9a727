namespace Rendazo.MeinGeld.Services.PocoEntities {
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    
    /// <summary>
    /// BrancheBase contains all declarations of static methods - it is implemented in <see cref="Branche"/>
    /// </summary>
    public class BrancheBase : PocoBase {
        
        static BrancheBase() {
            // Registers the set name once per type in the static constructor, before any Branche
            // is used.
            PocoBase.AddSetNavProp("Wertpapiers");
        }
    }
}
