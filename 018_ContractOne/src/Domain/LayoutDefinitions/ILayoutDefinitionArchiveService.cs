/*
 * Stores layout file contents given as a MemoryStream; Add returns an int id that Get and Update
 * take.
 */
namespace ContractOne.Domain.LayoutDefinitions;

public interface ILayoutDefinitionArchiveService
{
    public LayoutDefinitionArchive? Get(int id);
    public int Add(MemoryStream FileMemory);

    public void Update(int id, MemoryStream FileMemory);
}
