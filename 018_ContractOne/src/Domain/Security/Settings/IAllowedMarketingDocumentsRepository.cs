/*
 * Declares key lookup, listing, add, update and remove for allowed marketing document entries.
 */
namespace ContractOne.Domain.Security.Settings;

public interface IAllowedMarketingDocumentsRepository
{
    AllowMarketingDocument GetByKey(int id);
    List<AllowMarketingDocument> GetAll();

    void Add(AllowMarketingDocument document);

    void Update(AllowMarketingDocument document);
    void Remove(AllowMarketingDocument document);

}
