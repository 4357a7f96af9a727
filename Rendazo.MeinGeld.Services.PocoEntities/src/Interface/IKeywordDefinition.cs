/*
 * Declares a named keyword definition with a read-only ID, an optional SysID, its connector
 * collection and its IKeywordTarget objects.
 */
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IKeywordDefinition
    {
        string Name { get; set; }

        int? SysID { get; }

        int ID { get; }

        IEnumerable<IKeywordDefinitionConnector> KeywordCollection { get; }

        IEnumerable<IKeywordTarget> Targets { get; }
    }
}
