/*
 * Registers three single navigation property names, Dokument, Keyword and Adresse, through
 * AddNavProp when the type initializes.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class DokumentKeywordBase : PocoBase
    {

        static DokumentKeywordBase()
        {
            AddNavProp("Dokument");
            AddNavProp("Keyword");
            AddNavProp("Adresse");
        }
    }
}
