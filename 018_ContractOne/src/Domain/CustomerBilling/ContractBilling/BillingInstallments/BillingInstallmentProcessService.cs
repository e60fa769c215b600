/*
 * Saves one marketing document to SAP and returns the integer that the chosen back end gives back.
 * The SAP generation service stores that integer as the billing's DocEntry.
 * SaveSapDocumentsWithRetry wraps the private dispatcher in RetryHelper.ExecuteWithRetry with the
 * injected attempt counter, so each attempt repeats both the back-end choice and the save. The
 * dispatcher goes through either the Service Layer or the DI API service, depending on the payload
 * storage config.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Sbo.Documents.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using System.Threading.Tasks;

public class BillingInstallmentProcessService : IBillingInstallmentProcessService
{
    private readonly IAttemptCounter _attemptCounter;
    private readonly IBillingInvoiceSlService _billingInvoiceSlService;
    private readonly IBillingInvoiceDiApiService _billingInvoiceDiApiService;

    public BillingInstallmentProcessService(
        IAttemptCounter attemptCounter,
        IBillingInvoiceSlService billingInvoiceSlService,
        IBillingInvoiceDiApiService billingInvoiceDiApiService)
    {
        _attemptCounter = attemptCounter;
        _billingInvoiceSlService = billingInvoiceSlService;
        _billingInvoiceDiApiService = billingInvoiceDiApiService;
    }

    public async Task<int> SaveSapDocumentsWithRetry(IMarketingDocument marketingDocument, Billing billing,
        PayloadStorageConfig payloadStorageConfig, ServiceLayerUserCredentials serviceLayerUserCredentials,
        Setting setting)
    {
        // The predicate matches DocumentNotFoundException and nothing else; how it and the attempt
        // counter steer retries is decided inside RetryHelper. The lambda defers the save so the
        // helper can call it again on each attempt.
        return await RetryHelper.ExecuteWithRetry(
            _attemptCounter,
            () => SaveSapDocument(marketingDocument, billing, payloadStorageConfig, serviceLayerUserCredentials,
                setting),
            (ex) => ex is DocumentNotFoundException
        );
    }

    private async Task<int> SaveSapDocument(IMarketingDocument marketingDocument, Billing billing,
        PayloadStorageConfig payloadStorageConfig, ServiceLayerUserCredentials serviceLayerUserCredentials,
        Setting setting)
    {
        // When UseServiceLayer is true, the save goes through the Service Layer service, which is
        // the only path that receives the user credentials. When it is false, the code falls
        // through to the synchronous DI API save, whose result is returned without awaiting.
        if (payloadStorageConfig.UseServiceLayer)
            return await _billingInvoiceSlService.SaveSapDocument(marketingDocument, billing, payloadStorageConfig,
                serviceLayerUserCredentials, setting);

        return _billingInvoiceDiApiService.SaveSapDocument(marketingDocument, billing, payloadStorageConfig,
            setting);
    }
}
