/*
 * Registers nine single-valued navigation property names through AddNavProp, rather than the
 * AddSetNavProp used for collections elsewhere, in a static constructor that runs once before the
 * type is first used.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class GehaltsrechnerBase : PocoBase
    {
        static GehaltsrechnerBase()
        {
            AddNavProp("KategorieAV");
            AddNavProp("KategorieBrutto");
            AddNavProp("KategorieKirchenSteuer");
            AddNavProp("KategorieKV");
            AddNavProp("KategorieLohnsteuer");
            AddNavProp("KategorieNetto");
            AddNavProp("KategoriePV");
            AddNavProp("KategorieRV");
            AddNavProp("KategorieSoliZuschlag");
        }
    }
}
