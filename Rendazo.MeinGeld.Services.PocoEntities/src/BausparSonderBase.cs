namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System.Data.Common;

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    /// <summary>Basisklasse der PoCo Klasse BausparSonder für die Tabelle dbo.BausparSonder</summary>
    public class BausparSonderBase : PocoBase
    {
        static BausparSonderBase()
        {
            // Registers Bauspar as a navigation property once, when the type is first used.
            PocoBase.AddNavProp("Bauspar");
        }
    }
}
