/*
 * Declares the link object pairing an IKeywordDefinition with a Keyword, plus nullable SysFlags.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IKeywordDefinitionConnector
    {
        IKeywordDefinition KeywordDefinition { get; set; }

        int? SysFlags { get; set; }

        Keyword Keyword { get; set; }
    }
}
