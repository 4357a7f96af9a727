/*
 * Declares an ISearchHelper that also exposes an IKeywordDefinition and an IKeywordValueProvider
 * collection. It can clear that collection, create new providers and update its dynamic keywords.
 */
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IKeywordTarget : ISearchHelper
    {
        IKeywordDefinition KeywordDefinition { get; }

        IEnumerable<IKeywordValueProvider> KeywordValueCollection { get; }

        void ClearKeywordValueCollection();

        IKeywordValueProvider CreateKeywordValueProvider();

        object DynamicKeywordPropertyProvider { get; }

        void UpdateDynamicKeywords();
    }
}
