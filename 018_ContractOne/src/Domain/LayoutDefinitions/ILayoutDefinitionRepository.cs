/*
 * Layout definition persistence: lookup by id, filtering by LayoutDefinitionQueryParam, and
 * fetching a linked archive under the same query parameters.
 */
namespace ContractOne.Domain.LayoutDefinitions
{
    public interface ILayoutDefinitionRepository
    {
        LayoutDefinition? Get(int id);

        List<LayoutDefinition> GetByQueryParam(LayoutDefinitionQueryParam queryParam);

        LayoutDefinitionArchive? GetLinkedArchive(LayoutDefinitionQueryParam queryParam);

        void Add(LayoutDefinition layoutDefinition);

        void Update(LayoutDefinition layoutDefinition);
    }
}
