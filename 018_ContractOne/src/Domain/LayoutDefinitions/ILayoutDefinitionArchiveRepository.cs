/*
 * Persistence for layout archives: a lookup by int id that can return null, plus add and update.
 */
namespace ContractOne.Domain.LayoutDefinitions
{
    public interface ILayoutDefinitionArchiveRepository
    {
        LayoutDefinitionArchive? Get(int id);

        void Add(LayoutDefinitionArchive layoutDefinitionArchive);

        void Update(LayoutDefinitionArchive layoutDefinitionArchive);
    }
}
