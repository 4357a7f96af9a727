/*
 * A base class that registers four set-valued navigation properties in its static constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KeywordBase : PocoBase
    {
        static KeywordBase()
        {
            AddSetNavProp("DokumentKeywords");
            AddSetNavProp("KeywordDokumentArts");
            AddSetNavProp("VertragKeywords");
            AddSetNavProp("KeywordVertragstyps");
        }
    }
}
