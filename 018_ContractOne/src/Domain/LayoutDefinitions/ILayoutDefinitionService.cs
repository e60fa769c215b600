/*
 * Handles layout files as MemoryStreams: reads one by query, with a nullable result, saves one
 * from a creation DTO, or transfers it to active users.
 */
namespace ContractOne.Domain.LayoutDefinitions
{
    public interface ILayoutDefinitionService
    {
        MemoryStream? GetMemoryStreamByQueryParam(LayoutDefinitionQueryParam queryParam);

        void Save(CreateLayoutDefinitionDto createLayoutDefinition, MemoryStream fileMemory);

        void TransferToActiveUsers(CreateLayoutDefinitionDto createLayoutDefinition, MemoryStream fileMemory);
    }
}
