namespace Rendazo.MeinGeld.Services.PocoEntities {
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    
    /// <summary>
    /// BrowserfavoritBase contains all declarations of static methods - it is implemented in <see cref="Browserfavorit"/>
    /// </summary>
    public class BrowserfavoritBase : PocoBase {
    }
}
