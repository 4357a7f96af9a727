/*
 * Predicate type taking one IAuswertungBuchung and returning a bool.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    public delegate bool UpdateField(Rendazo.MeinGeld.Services.PocoEntities.Interface.IAuswertungBuchung buchung);
}
