/*
 * Maintains AllowMarketingDocument entries, plus Active, which acts on an entry by int id rather
 * than on a loaded object.
 */
using ContractOne.Domain.Security.Settings;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings
{
    public interface IAllowedMarketingDocumentsService
    {
         AllowMarketingDocument GetByKey(int id);
         List<AllowMarketingDocument> GetAll();
        void Add(AllowMarketingDocument document);
         void Update(AllowMarketingDocument document);
         void Remove(AllowMarketingDocument document);
        void Active(int id);
    }
}
