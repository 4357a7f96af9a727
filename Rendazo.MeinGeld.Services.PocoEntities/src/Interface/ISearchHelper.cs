/*
 * Declares a read-only SearchHelper string plus a CreateSearchHelper method.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface ISearchHelper
    {
        string SearchHelper { get; }

        void CreateSearchHelper();
    }
}
