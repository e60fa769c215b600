/*
 * Reads, creates, closes and cancels ERP documents through the service layer on behalf of a given
 * user. Each method first builds connection settings from the configured server, the connection
 * string's company database and language, and the user's credentials. It then takes the cached
 * wrapper for that user and database and runs one request on it. The entity path is the
 * description text of a ServiceLayerPathEntities value, or of document.Path when adding or
 * batching.
 */
using B1SLayer;
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Entities;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Sbo;
using ContractOne.Integration.Sbo.Connections;
using ContractOne.Integration.Sbo.Connections.Exceptions;
using System.Net.Http;
using static ContractOne.DI.Sbo.QueryUserService;

namespace ContractOne.Integration.Sbo.Documents;

public class DocumentService : IDocumentService
{
    private readonly IDbConnectionString _dbConnectionString;
    private readonly IServiceLayerSetting _serviceLayerSetting;

    public DocumentService(
        IDbConnectionString dbConnectionString,
        IServiceLayerSetting serviceLayerSetting)
    {
        _dbConnectionString = dbConnectionString;
        _serviceLayerSetting = serviceLayerSetting;
    }

    /// <summary>
    /// Build throws MissingServiceLayerParametersException when any required value is blank, so
    /// every public method fails before sending a request if credentials or configuration are
    /// missing.
    /// </summary>
    private ISLConnectionSettings GetSLConnectionSettings(ServiceLayerUserCredentials userCredentials)
    {
        return new SLConnectionSettingsBuilder()
            .WithServiceLayerRoot(_serviceLayerSetting.ServiceLayerServer)
            .WithCompanyDb(_dbConnectionString.CompanyDb)
            .WithUserName(userCredentials.UserName)
            .WithPassword(userCredentials.Password)
            .WithLanguage(_dbConnectionString.SboLanguage)
            .Build();
    }

    /// <summary>
    /// Requests only DocEntry, filtered on equality with docEntry, and reports whether any row came
    /// back. With docEntry 15 the filter reads DocEntry, then the Equals operator text, then 15.
    /// Cancelled documents still count as existing.
    /// </summary>
    public async Task<bool> DocumentExistAsync(ServiceLayerUserCredentials userCredentials, ServiceLayerPathEntities serviceLayerPathEntities, int docEntry)
    {
        var equalOperator = ServiceLayerOperator.Equals.GetEnumDescription();

        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        var order = await wrapper.ExecuteAsync(async conn =>
            await conn.Request(serviceLayerPathEntities.GetEnumDescription())
                .Select("DocEntry")
                .Filter($"{"DocEntry"} {equalOperator} {docEntry}")
                .GetAsync<List<object>>());

        return order.Any();
    }

    /// <summary>
    /// Runs the same query with an added condition that Cancelled equals 'N', so a cancelled
    /// document returns false.
    /// </summary>
    public async Task<bool> ActiveDocumentExistsAsync(ServiceLayerUserCredentials userCredentials, ServiceLayerPathEntities serviceLayerPathEntities, int docEntry)
    {
        var equalOperator = ServiceLayerOperator.Equals.GetEnumDescription();

        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        var order = await wrapper.ExecuteAsync(async conn =>
            await conn.Request(serviceLayerPathEntities.GetEnumDescription())
                .Select("DocEntry")
                .Filter($"{"DocEntry"} {equalOperator} {docEntry} and {"Cancelled"} {equalOperator} '{"N"}'")
                .GetAsync<List<object>>());

        return order.Any();
    }

    /// <summary>
    /// Looks for a non-cancelled document by the integration key and type user fields, each
    /// prefixed with U_ and compared by equality, with the type compared as its integer value.
    /// Returns the first DocEntry found, or 0 when nothing matches, so callers must treat 0 as not
    /// found.
    /// </summary>
    public async Task<int> GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
        ServiceLayerUserCredentials userCredentials,
        ServiceLayerPathEntities serviceLayerPathEntities,
        int integrationKey,
        DocumentSboTypeEnum integrationType)
    {
        var equalOperator = ServiceLayerOperator.Equals.GetEnumDescription();

        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        var document = await wrapper.ExecuteAsync(async conn =>
            await conn.Request(serviceLayerPathEntities.GetEnumDescription())
                .Select("DocEntry")
                .Filter($"U_{UserFieldsName.IntegrationKey} {equalOperator} {integrationKey} and U_{UserFieldsName.IntegrationType} {equalOperator} {(int)integrationType} and {"Cancelled"} {equalOperator} '{"N"}'")
                .GetAsync<List<Document>>());

        return document.FirstOrDefault()?.DocEntry ?? 0;
    }

    /// <summary>
    /// Reads the whole document, passing docEntry as the entity key alongside the path.
    /// </summary>
    public async Task<Document> GetDocumentAsync(ServiceLayerUserCredentials userCredentials, ServiceLayerPathEntities serviceLayerPathEntities, int docEntry)
    {
        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        var document = await wrapper.ExecuteAsync(async conn =>
            await conn.Request(serviceLayerPathEntities.GetEnumDescription(), docEntry)
                .GetAsync<Document>());

        return document;
    }

    /// <summary>
    /// Posts the document to the path given by its own Path and returns the document as the service
    /// sends it back.
    /// </summary>
    public async Task<Document> AddDocumentAsync(ServiceLayerUserCredentials userCredentials, Document document)
    {
        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        var documentAdded = await wrapper.ExecuteAsync(async conn =>
            await conn.Request(document.Path.GetEnumDescription())
                .PostAsync<Document>(document));

        return documentAdded;
    }

    /// <summary>
    /// Calls the Close action on the entity through a URL made of the path description, the key in
    /// parentheses and /Close, for example path(15)/Close. The lambda returns null only to satisfy
    /// ExecuteAsync's generic result.
    /// </summary>
    public async Task CloseDocumentAsync(ServiceLayerUserCredentials userCredentials, ServiceLayerPathEntities serviceLayerPathEntities, int docEntry)
    {
        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        await wrapper.ExecuteAsync<object>(async conn =>
        {
            await conn.Request(
                $"{serviceLayerPathEntities.GetEnumDescription()}({docEntry})/{nameof(ServiceLayerActionsEnum.Close)}"
            ).PostAsync();

            return null;
        });
    }

    /// <summary>
    /// Calls the Cancel action on the entity, building the URL the same way as the Close action.
    /// </summary>
    public async Task CancelDocumentAsync(ServiceLayerUserCredentials userCredentials, ServiceLayerPathEntities serviceLayerPathEntities, int docEntry)
    {
        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        try
        {
            await wrapper.ExecuteAsync<object>(async conn =>
            {
                await conn.Request(
                    $"{serviceLayerPathEntities.GetEnumDescription()}({docEntry})/{nameof(ServiceLayerActionsEnum.Cancel)}"
                ).PostAsync();

                return null;
            });
        }
        catch (SLException ex) when (!string.IsNullOrWhiteSpace(ex.ErrorDetails?.Code))
        {
            // A service-layer error that carries an error code is rethrown as a plain Exception
            // whose message starts with the code, and the original is kept as the inner exception.
            // Errors without a code propagate unchanged.
            throw new Exception(GetMessageWithErrorCode(ex), ex);
        }
    }

    /// <summary>
    /// For code C and message M, the resulting text is "(C) M".
    /// </summary>
    static string GetMessageWithErrorCode(SLException ex)
        => "(" + ex.ErrorDetails.Code + ") " + ex.Message;

    /// <summary>
    /// Sends the document as a single POST inside a batch request and returns result[0], the HTTP
    /// response for that one part. The caller must check that response's status for success.
    /// </summary>
    public async Task<HttpResponseMessage> AddDocumentBatchAsync(
        ServiceLayerUserCredentials userCredentials, Document document)
    {
        var wrapper = SLConnectionWrapper.GetInstance(GetSLConnectionSettings(userCredentials));

        var request = new SLBatchRequest(
            HttpMethod.Post,
            document.Path.GetEnumDescription(),
            document
        );

        var result = await wrapper.ExecuteAsync(async conn =>
            await conn.PostBatchAsync(request)
        );

        return result[0];
    }
}
