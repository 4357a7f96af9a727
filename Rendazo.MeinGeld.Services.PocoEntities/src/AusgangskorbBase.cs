/*
 * Registers four single navigation property names and one set-valued name with the PocoBase
 * helpers, once per type, in the static constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class AusgangskorbBase : PocoBase
    {
        static AusgangskorbBase()
        {
            AddNavProp("Buchung");
            AddNavProp("Konto");
            AddNavProp("Termin");
            AddNavProp("Sammler");
            AddSetNavProp("SammlerSet");
        }
    }
}
