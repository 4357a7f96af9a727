/*
 * Two directions between a Haus side and a Fremd side: FremdZuHaus (0) and HausZuFremd (1).
 */
namespace Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs
{
    public enum Direction
    {
        FremdZuHaus,
        HausZuFremd
    }
}
