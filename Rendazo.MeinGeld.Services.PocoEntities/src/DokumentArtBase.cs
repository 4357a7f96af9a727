/*
 * Registers three collection navigation property names through AddSetNavProp in the static
 * constructor, and no single-reference names.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DokumentArtBase : PocoBase
    {

        static DokumentArtBase()
        {
            AddSetNavProp("BSEDokuments");
            AddSetNavProp("Dokuments");
            AddSetNavProp("KeywordDokumentArts");
        }
    }
}
