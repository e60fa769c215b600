/*
 * Turns a marketing document into a Service Layer Document entity for the given
 * ServiceLayerPathEntities target.
 */
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ServiceLayer.Documents.Entities;

namespace ContractOne.Domain.ServiceLayer.Documents.Services
{
    public interface IServiceLayerDocumentBuilder
    {
        Document CreateDocument(
            IMarketingDocument marketingDocument,
            ServiceLayerPathEntities serviceLayerPathEntity);
    }
}
