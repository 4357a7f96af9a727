/*
 * A base class that registers two single-reference navigation properties, "DokumentArt" and
 * "Keyword", in its static constructor.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class KeywordDokumentArtBase : PocoBase
    {
        static KeywordDokumentArtBase()
        {
            AddNavProp("DokumentArt");
            AddNavProp("Keyword");
        }
    }
}
