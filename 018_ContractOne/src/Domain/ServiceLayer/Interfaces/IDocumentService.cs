/*
 * Declares asynchronous document operations, each taking the caller's service-layer credentials.
 * Most also take a path-entity value, and several identify one document by its integer docEntry.
 */
using ContractOne.Domain.Sbo;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.ServiceLayer.Interfaces;

public interface IDocumentService
{
    Task<bool> DocumentExistAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int docEntry);
    Task<bool> ActiveDocumentExistsAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int docEntry);
    /// <summary>
    /// Looks up a document by an integer integration key plus a document type and yields its
    /// docEntry as a plain int.
    /// </summary>
    Task<int> GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int integrationKey,
        DocumentSboTypeEnum integrationType);

    /// <summary>
    /// The result is nullable, so callers must handle a null Document.
    /// </summary>
    Task<Document?> GetDocumentAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int docEntry);

    /// <summary>
    /// Takes no path-entity value, unlike the lookups, and returns a Document.
    /// </summary>
    Task<Document> AddDocumentAsync(
        ServiceLayerUserCredentials userCredentials,
        Document document);

    Task CloseDocumentAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int docEntry);

    Task CancelDocumentAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int docEntry);

    /// <summary>
    /// Returns the raw HttpResponseMessage instead of a Document, so callers read the response
    /// themselves.
    /// </summary>
    Task<HttpResponseMessage> AddDocumentBatchAsync(
        ServiceLayerUserCredentials userCredentials,
        Document document);
}
