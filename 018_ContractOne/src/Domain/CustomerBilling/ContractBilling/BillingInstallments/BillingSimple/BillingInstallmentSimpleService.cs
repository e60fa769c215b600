/*
 * Bills measurement apportionments of contracts. Each document to bill names an apportionment and
 * its contract. For each one the code loads the contract, apportionment and measurement, validates
 * them, and creates a billing. It may move that billing to the system currency. It then persists
 * the billing with the related contract, apportionment and measurement changes in one transaction.
 * After that it either only marks the payment provisioned, or builds an SAP marketing document and
 * writes the returned DocEntry back to the billing, installments and apportionment. A failure in
 * one document is caught and recorded in the response, so the run goes on, and a history entry is
 * saved for the stage that failed. One parameter builder is created per run and is reconfigured
 * and rebuilt for every document.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
// The Params builder is the one this service hands on; the older copy in the parent namespace would hide it.
using IBillingInstallmentParamBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParamBuilder;
using IBillingInstallmentParams = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParams;

public class BillingInstallmentSimpleService : IBillingInstallmentSimpleService, IBillingInstallmentBase
{
    /// <summary>
    /// All dependencies come through the constructor and are never reassigned. The service keeps no
    /// state of its own between calls; per-run data lives in the entity loader and in the parameter
    /// builder made for each run.
    /// </summary>
    private readonly IServerDate                                           _serverDate;
    private readonly ISettingService                                       _settingService;
    private readonly IBillingService                                       _billingService;
    private readonly IContractService                                      _contractService;
    private readonly IInstallmentService                                   _installmentService;
    private readonly ITransactionControl                                   _transactionControl;
    private readonly IMeasurementService                                   _measurementService;
    private readonly IInvoiceByBillingFac                                  _invoiceByBillingFac;
    private readonly IPercentageCalculator                                 _percentageCalculator;
    private readonly IAdministrationSboService                             _administrationSboService;
    private readonly IBillingCalcParamsBuilder                             _billingCalcParamsBuilder;
    /// <summary>
    /// Supplies the classification, sequence code, company credentials and currency rates for each
    /// document. Bill clears its lists before a run starts.
    /// </summary>
    private readonly IBillingInstallmentEntityLoader                       _billingInstallmentEntityLoader;
    private readonly IInvoiceByDocumentCreateService                       _invoiceByDocumentCreateService;
    private readonly IMeasurementApportionmentService                      _measurementApportionmentService;
    private readonly IBillingInstallmentProcessService                     _billingInstallmentProcessService;
    private readonly IBillingInstallmentBillingHistService                 _billingInstallmentBillingHistService;
    private readonly IMeasurementApportionmentHistPersistenceService       _measurementApportionmentHistPersistenceService;

    public BillingInstallmentSimpleService(
        IServerDate                                    serverDate,
        ISettingService                                settingService,
        IBillingService                                billingService,
        IContractService                               contractService,
        IInstallmentService                            installmentService,
        ITransactionControl                            transactionControl,
        IMeasurementService                            measurementService,
        IInvoiceByBillingFac                           invoiceByBillingFac,
        IPercentageCalculator                          percentageCalculator,
        IAdministrationSboService                      administrationSboService,
        IBillingCalcParamsBuilder                      billingCalcParamsBuilder,
        IBillingInstallmentEntityLoader                billingInstallmentEntityLoader,
        IInvoiceByDocumentCreateService                invoiceByDocumentCreateService,
        IMeasurementApportionmentService               measurementApportionmentService,
        IBillingInstallmentProcessService              billingInstallmentProcessService,
        IBillingInstallmentBillingHistService          billingInstallmentBillingHistService,
        IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
    {
        _serverDate                             = serverDate;
        _settingService                         = settingService;
        _billingService                         = billingService;
        _contractService                        = contractService;
        _installmentService                     = installmentService;
        _transactionControl                     = transactionControl;
        _measurementService                     = measurementService;
        _invoiceByBillingFac                    = invoiceByBillingFac;
        _percentageCalculator                   = percentageCalculator;
        _administrationSboService               = administrationSboService;
        _billingCalcParamsBuilder               = billingCalcParamsBuilder;
        _billingInstallmentEntityLoader         = billingInstallmentEntityLoader;
        _invoiceByDocumentCreateService         = invoiceByDocumentCreateService;
        _measurementApportionmentService        = measurementApportionmentService;
        _billingInstallmentProcessService       = billingInstallmentProcessService;
        _billingInstallmentBillingHistService   = billingInstallmentBillingHistService;
        _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
    }

    /// <summary>
    /// Public entry point for a list of documents. It prepares the run-wide parameters (whether to
    /// skip the SAP document, and the system currency) and hands everything to the private per-run
    /// loop. The response it returns holds only the errors recorded there.
    /// </summary>
    public async Task<ContractOneResultResponse> Bill(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToBillDto> msrAppsViewModels,
        bool notGenerateDocSap)
    {
        // Clears the loader's lists once per call, before any document is loaded through it.
        _billingInstallmentEntityLoader.CleanLists();

        // The system currency is read once per run and carried in the parameters.
        // SetRateInTheBilling later assigns it as the billing's document currency when the
        // contract bills in system currency.
        string?                               sysCurrency         = _administrationSboService.GetAdministrationSbo().SysCurrncy;
        IBillingInstallmentParamBuilder billingInstallmentParamBuilder = new BillingInstallmentParams.BillingInstallmentParamBuilder()
                                                                                                     .SetNotGenerateDocSap(notGenerateDocSap)
                                                                                                     .SetSysCurrency(sysCurrency);

        return await BillInstallments(progressBarArgs, msrAppsViewModels, billingInstallmentParamBuilder);
    }

    /// <summary>
    /// Bills every apportionment of one contract that belongs to a single measurement. The result
    /// lists one entry per document, success or error. IDs that billed without error are appended
    /// to billedIds, when that list is not null.
    /// </summary>
    public async Task<ContractOneResultResponse> GenerateBillingAccounts(int contractId, int installmentId, int? measurementId, bool normalBilling, List<int> billedIds)
    {
        // An explicit measurement id wins; otherwise the installment's measurement is used. For
        // example, measurementId null with installment 7 uses installment 7's MeasurementId.
        int msrId = measurementId ?? _installmentService.Get(installmentId).MeasurementId;
        // Only apportionments returned for the contract whose MeasurementId matches are kept. Each
        // becomes a document carrying the apportionment id and this contract id.
        List<DocumentToBillDto> documents = _measurementApportionmentService.GetMrsAppByContractIdAndStatus(contractId)
            .Where(msrApp => msrApp.MeasurementId == msrId)
            .Select(msrApp => new DocumentToBillDto { Id = msrApp.Id, ContractId = contractId })
            .ToList();

        // With nothing to bill, an empty response is returned and billedIds is left untouched.
        if (documents.Count == 0)
            return new ContractOneResultResponse();

        // No progress callback is passed. normalBilling false means no SAP document is generated,
        // so those billings only get their payment provisioned.
        ContractOneResultResponse response = await Bill(null, documents, notGenerateDocSap: !normalBilling);
        foreach (DocumentToBillDto document in documents)
        {
            // Bill records only the failures, each under its document's id.
            if (response.result.Any(r => r.group == document.Id.ToString()))
                continue;

            // Reached only for documents with no error entry, so a document appears either as an
            // error from Bill or as a success added here.
            response.result.AddSuccess(document.Id);
            billedIds?.Add(document.Id);
        }

        return response;
    }

    /// <summary>
    /// The interface's synchronous entry point: the documents of every group are billed as Bill
    /// does, with the simple builder's parameters and the system currency.
    /// </summary>
    void IBillingInstallmentSimpleService.BillInstallments(Action<int> progressBarArgs, IEnumerable<IGrouping<int, DocumentToBillDto>> msrAppViewModelGroupeds, IBillingInstallmentSimpleParamBuilder billingInstallmentParamBuilder)
    {
        // Only BillingCalcParams and NotGenerateDocSap are taken from the simple parameters. The
        // system currency is read here, as Bill does.
        var simpleParams = billingInstallmentParamBuilder.Build();
        // The calc params set here are replaced for each document: the per-document
        // BillInstallments sets fresh calc params, carrying its own server date, on this same
        // builder before building.
        IBillingInstallmentParamBuilder installmentParamBuilder = new BillingInstallmentParams.BillingInstallmentParamBuilder()
            .SetBillingCalcParams(simpleParams.BillingCalcParams)
            .SetNotGenerateDocSap(simpleParams.NotGenerateDocSap)
            .SetSysCurrency(_administrationSboService.GetAdministrationSbo().SysCurrncy);

        // Group keys are dropped by flattening, and the private loop regroups the documents by
        // their own ContractId. The call blocks until every document has been processed, and the
        // response it produces is not handed back.
        BillInstallments(progressBarArgs, msrAppViewModelGroupeds.SelectMany(c => c), installmentParamBuilder).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Runs the documents contract by contract. Each document is billed on its own through
    /// ProcessBillingDocument, which turns its failure into an error entry, so a bad document never
    /// stops the rest. Progress is reported after every document, success or failure.
    /// </summary>
    private async Task<ContractOneResultResponse> BillInstallments(
        Action<int>                 progressBarArgs,
        IEnumerable<DocumentToBillDto> msrAppsViewModels,
        IBillingInstallmentParamBuilder billingInstallmentParamBuilder)
    {
        // The total is taken before grouping and used as the denominator of the progress
        // percentage.
        int                                                                                                           qtdOfDocumentsToBill = msrAppsViewModels.Count();
        int                                                                                                           currentIndexToBill   = 0;
        ContractOneResultResponse                                                                                          response             = new ContractOneResultResponse();
        // Grouping by ContractId makes documents of the same contract run one after another, in
        // their first-seen order.
        IEnumerable<IGrouping<int, DocumentToBillDto>> msrAppViewModelGroupeds = msrAppsViewModels.GroupBy(c => c.ContractId);
        // Settings are loaded once per run and shared by every document, including the Service
        // Layer payload options below.
        Setting                                                                                                       setting              = _settingService.Get();

        PayloadStorageConfig payloadStorageConf = new(setting.SaveServiceLayerPayload, setting.ServiceLayerPayloadPath, setting.UseServiceLayer);
        
        foreach (IGrouping<int, DocumentToBillDto> msrAppViewModelGrouped in msrAppViewModelGroupeds)
        {
            foreach (DocumentToBillDto msrAppViewModel in msrAppViewModelGrouped)
            {
                // Awaited one at a time. Documents are never billed in parallel, which matters
                // because they share the same parameter builder and response.
                await ProcessBillingDocument(
                    billingInstallmentParamBuilder,
                    response,
                    setting,
                    payloadStorageConf,
                    msrAppViewModelGrouped,
                    msrAppViewModel);

                // The counter is incremented before the call, so the calculator receives 1..N of
                // N. With 3 documents it gets (1,3), (2,3), (3,3).
                progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(++currentIndexToBill, qtdOfDocumentsToBill));
            }
        }

        return response;
    }

    /// <summary>
    /// Isolates one document. Any exception from validation, persistence or SAP processing is
    /// caught here and recorded under the document's id, with the contract, document and exception
    /// message in a localized text.
    /// </summary>
    private async Task ProcessBillingDocument(
        IBillingInstallmentParamBuilder         billingInstallmentParamBuilder,
        ContractOneResultResponse response,
        Setting             setting,
        PayloadStorageConfig payloadStorageConf,
        IGrouping<int, DocumentToBillDto>      msrAppViewModelGrouped,
        DocumentToBillDto                      msrAppViewModel)
    {
        try
        {
            await BillInstallments(billingInstallmentParamBuilder, setting, msrAppViewModelGrouped.Key, msrAppViewModel, payloadStorageConf);
        } catch (Exception ex)
        {
            response.result.AddError(msrAppViewModel.Id, 
                                    LanguageExtension.i18n("Contrato: {0} | Documento: {1} - {2}",
                                                            msrAppViewModel.ContractId,
                                                            msrAppViewModel.Id,
                                                            ex.Message));
        }
    }

    /// <summary>
    /// Bills one document in a fixed order: load entities, build its parameters, validate, create
    /// the billing, set the rate, persist, then SAP processing. Nothing is written before
    /// validation passes, so a canceled measurement or an unreleased apportionment leaves no
    /// billing behind.
    /// </summary>
    private async Task BillInstallments(
        IBillingInstallmentParamBuilder         billingInstallmentParamBuilder,
        Setting                                 setting,
        int                                     contractId,
        DocumentToBillDto                       msrAppViewModel,
        PayloadStorageConfig          payloadStorageConfig)
    {
        // One server date per document stamps both the new billing and the calc params, so they
        // agree.
        DateTime                              serverDate                    = _serverDate.GetServerDate();
        Contract                        contract                      = _contractService.Get(contractId);
        MeasurementApportionment              msrApp                        = _measurementApportionmentService.Get(msrAppViewModel.Id);
        Measurement                           measurement                   = _measurementService.Get(msrApp.MeasurementId);
        // Lines are filled before the sequence code is chosen and before the billing is created
        // from this apportionment.
        _measurementApportionmentService.FillLines(msrApp);
        ClassificationAllowFutureDeliveyInvoiceDTO classificationDto        = _billingInstallmentEntityLoader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);
        short                                 seqCode                       = _billingInstallmentEntityLoader.GetSeqCodeToBill(msrApp);
        IBillingCalcParams             billCalcParams                = _billingCalcParamsBuilder.SetServerDate(serverDate)
                                                                                                .Build();
        // The company's business place and Service Layer credentials are read from the contract's
        // company and used only when an SAP document is created.
        var companySourceCredentialDto = _billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);
        int                                   businessPlaceId               = companySourceCredentialDto.BusinessPlaceId;

        // The builder is shared by all documents of the run, so each document overwrites the calc
        // params before building its own parameters.
        billingInstallmentParamBuilder.SetBillingCalcParams(billCalcParams);
        
        IBillingInstallmentParams billingInstallmentParams = billingInstallmentParamBuilder.Build();

        // Throws for a canceled measurement first, and then for an apportionment not allowed to
        // bill.
        ValidateMeasurementAndApportionmentForBilling(msrApp, measurement);

        // The billing is built in memory from the apportionment; it is stored only in the
        // persistence step.
        var billing = _billingService.CreateBillingByMsrApportionment(msrApp, seqCode, serverDate, classificationDto.AllowFutureDeliveyInvoice);

        SetRateInTheBilling(setting, contract, billingInstallmentParams, billing);

        // After this step the billing is persisted even if the SAP step below fails.
        TryPersistBillingAndRelatedDataWithMeasurementApportionmentHist(setting, msrAppViewModel, contract, msrApp, measurement, billing);

        var sapBillingContext = new SapBillingContext(
            Setting: setting,
            Contract: contract,
            BusinessPlaceId: businessPlaceId,
            MeasurementApportionment: msrApp,
            PayloadStorageConfig: payloadStorageConfig,
            ServiceLayerUserCredentials: companySourceCredentialDto.ServiceLayerUserCredentials
        );

        await TryProcessBillingBySapGenerationRuleWithBillingHist(
            billingInstallmentParams,
            billing,
            sapBillingContext).ConfigureAwait(false);
    }

    /// <summary>
    /// Wraps the first persistence step. On failure it saves an apportionment history entry with
    /// every message of the exception chain joined by new lines. It then rethrows so
    /// ProcessBillingDocument still records the error.
    /// </summary>
    private void TryPersistBillingAndRelatedDataWithMeasurementApportionmentHist(
        Setting                                setting,
        DocumentToBillDto                      msrAppViewModel,
        Contract                             contract,
        MeasurementApportionment                  msrApp,
        Measurement                               measurement,
        Billings.Billing                          billing)
    {
        try
        {
            PersistBillingAndRelatedDataBeforeInvoice(contract, msrApp, measurement, billing, setting);
        }
        catch (Exception ex)
        {
            _measurementApportionmentHistPersistenceService.SaveHist(
                new SaveMeasurementApportionmentHistContext(
                    msrAppViewModel.Id,
                    ex.GetAllMessages("\n")));
            throw;
        }
    }

    /// <summary>
    /// Wraps the second stage. By now the billing has been added, so a failure is kept as a history
    /// entry on that billing, with every message of the exception chain joined by new lines, and
    /// then rethrown to the per-document handler.
    /// </summary>
    private async Task TryProcessBillingBySapGenerationRuleWithBillingHist(
        IBillingInstallmentParams                 billingInstallmentParams,
        Billings.Billing                          billing,
        SapBillingContext                         sapBillingContext)
    {
        try
        {
            await ProcessBillingBySapGenerationRule(
                billingInstallmentParams,
                billing,
                sapBillingContext
            ).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _billingInstallmentBillingHistService.SaveHist(
                new SaveBillingHistContext(
                    billing.Id,
                    ex.GetAllMessages("\n")));
            throw;
        }
    }
    /// <summary>
    /// Picks the branch from the run-wide NotGenerateDocSap flag. Without an SAP document, only the
    /// billing's payment state changes. Installments and the apportionment keep their DocEntry.
    /// </summary>
    private async Task ProcessBillingBySapGenerationRule(
        IBillingInstallmentParams                 billingInstallmentParams,
        Billings.Billing                          billing,
        SapBillingContext                         sapBillingContext)
    {
        if (billingInstallmentParams.NotGenerateDocSap)
        {
            ProcessBillingWithoutSapDocument(billing);
            return;
        }

        await ProcessBillingWithSapDocument(
            billingInstallmentParams,
            billing,
            sapBillingContext
        ).ConfigureAwait(false);
    }

    private void ProcessBillingWithoutSapDocument(Billings.Billing billing)
    {
        UpdateBillingPaymentProvisioned(billing);
    }

    /// <summary>
    /// Builds the marketing document, saves it with retries, and stores the returned DocEntry on
    /// the billing. That DocEntry is then spread to installments and the apportionment in one
    /// transaction. If the save throws, that last transaction never starts.
    /// </summary>
    private async Task ProcessBillingWithSapDocument(
        IBillingInstallmentParams billingInstallmentParams,
        Billings.Billing          billing,
        SapBillingContext         sapBillingContext)
    {
        IMarketingDocument marketingDocument = GetMarketingDocument(
            sapBillingContext.Setting,
            sapBillingContext.Contract,
            sapBillingContext.BusinessPlaceId,
            billingInstallmentParams,
            billing);

        billing.DocEntry = await _billingInstallmentProcessService.SaveSapDocumentsWithRetry(
            marketingDocument,
            billing,
            sapBillingContext.PayloadStorageConfig,
            sapBillingContext.ServiceLayerUserCredentials,
            sapBillingContext.Setting
        ).ConfigureAwait(false);

        UpdateBillingAndRelatedDataAfterInvoice(
            sapBillingContext.MeasurementApportionment,
            billingInstallmentParams,
            billing
        );
    }

/// <summary>
/// Bundles the per-document values needed only on the SAP path, so the routing methods pass one
/// argument instead of six.
/// </summary>
private sealed record SapBillingContext(
    Setting                                 Setting,
    Contract                                Contract,
    int                                     BusinessPlaceId,
    MeasurementApportionment                MeasurementApportionment,
    PayloadStorageConfig                    PayloadStorageConfig,
    ServiceLayerUserCredentials             ServiceLayerUserCredentials
);

    /// <summary>
    /// A billing without an attached sales order gets an invoice built from the billing itself.
    /// Otherwise the invoice is built from the attached document. Both receive the same contract,
    /// settings, business place and calc params.
    /// </summary>
    private IMarketingDocument GetMarketingDocument(
        Setting                                setting,
        Contract                             contract,
        int                                    businessPlaceId,
        IBillingInstallmentParams              billingInstallmentParams,
        Billings.Billing                       billing)
    {
        IMarketingDocument marketingDocument;

        marketingDocument = !billing.HasSalesOrderAtached()
            ? _invoiceByBillingFac.GetInvoiceFromBilling (billing, contract, setting, businessPlaceId, billingInstallmentParams.BillingCalcParams)
            : _invoiceByDocumentCreateService.GetInvoiceFromDocument(billing, contract, setting, businessPlaceId, billingInstallmentParams.BillingCalcParams);

        return marketingDocument;
    }
    /// <summary>
    /// Changes currency and rate only when the contract says it bills in system currency; otherwise
    /// the billing keeps what CreateBillingByMsrApportionment gave it. When the contract currency
    /// already equals the system currency the rate is 1. Otherwise it is the loader's rate for the
    /// contract currency.
    /// </summary>
    private void SetRateInTheBilling(
        Setting                   setting,
        Contract                  contract,
        IBillingInstallmentParams billingInstallmentParams,
        Billings.Billing          billing)
    {
        if (contract.ShouldBillInSystemCurrency(setting))
        {
            string sysCurrency      = billingInstallmentParams.SysCurrency;
            string contractCurrency = contract.Currency;

            billing.DocCurrency = sysCurrency;

            billing.Rate = sysCurrency == contractCurrency
                ? 1
                : _billingInstallmentEntityLoader.GetCurrencyRate(contractCurrency).Rate;
        }
    }

    /// <summary>
    /// Static check on the two loaded entities. Its exceptions carry the contract id, and for the
    /// apportionment also its id.
    /// </summary>
    private static void ValidateMeasurementAndApportionmentForBilling(MeasurementApportionment msrApp, Measurement measurement)
    {
        if (measurement.IsCanceled()) throw new Exceptions.MeasurementCanceledBillingException(msrApp.ContractId);
        if (!msrApp.IsAllowedToBilling()) throw new Exceptions.MeasurementApportionmentNotReleasedForBillingException(msrApp.ContractId, msrApp.Id);
    }

    /// <summary>
    /// Writes the billing and its effects as one unit: adds the billing, closes the contract if its
    /// amount is finalized, marks the apportionment billed and the measurement provisioned, and
    /// updates the apportionment and measurement.
    /// </summary>
    private void PersistBillingAndRelatedDataBeforeInvoice(
        Contract                            contract,
        MeasurementApportionment            msrApp,
        Measurement                         measurement,
        Billings.Billing                    billing,
        Setting                             setting)
    {
        using ITransactionControl transaction = _transactionControl.StartTrans();

        _billingService.Add(billing);
        _contractService.CloseContractIfAmountFinalized(contract, setting);
        msrApp.SetBilled(billing);
        measurement.SetProvisioned();
        _measurementApportionmentService.UpdateToProvisionAllowedMeasurementApportionment(msrApp);
        _measurementService.Update(measurement);


        // Complete is the last step, so an exception from any earlier step leaves the transaction
        // uncompleted when the using block disposes it.
        transaction.Complete();
    }

    /// <summary>
    /// Second transaction, run only after the SAP document was saved and billing.DocEntry holds its
    /// entry.
    /// </summary>
    private void UpdateBillingAndRelatedDataAfterInvoice(
        MeasurementApportionment   measurementApportionment,
        IBillingInstallmentParams  billingInstallmentParams,
        Billings.Billing           billing)
    {
        using ITransactionControl transaction = _transactionControl.StartTrans();
        
        UpdateBillingPaymentProvisioned(billing);

        // The measurement comes from the billing's first line. The flag passed is always false on
        // this path, because this method is reached only when NotGenerateDocSap is false.
        UpdateInstallmentsDocEntry(
            billing.Lines.FirstOrDefault().MeasurementId,
            billing.DocEntry,
            billingInstallmentParams.NotGenerateDocSap);

        UpdateMeasurementApportionmentsDocEntry(
            billing,
            measurementApportionment);

        transaction.Complete();
    }

    
    /// <summary>
    /// Shared by both branches: provisions the payment on the billing and then stores it.
    /// </summary>
    private void UpdateBillingPaymentProvisioned(Billings.Billing billing)
    {
        billing.SetPaymentProvisioned();
        _billingService.Update(billing);
    }
    /// <summary>
    /// Copies the billing's document reference onto the apportionment and stores it.
    /// </summary>
    private void UpdateMeasurementApportionmentsDocEntry(
        Billings.Billing              billing,
        MeasurementApportionment measurementApportionment)
    {
        measurementApportionment.SetDocEntry(billing);
        _measurementApportionmentService.Update(measurementApportionment);
    }

    /// <summary>
    /// Writes one DocEntry onto every installment of the measurement, updating each one separately.
    /// It does nothing when notGenerateDocSap is true or when the measurement has no installments.
    /// </summary>
    public void UpdateInstallmentsDocEntry(int measurementId, int docEntry, bool notGenerateDocSap)
    {
        if (notGenerateDocSap) return;
        
        List<Installment> installments = _installmentService.GetInstalmentsByMeasurement(measurementId);

        foreach (var installment in installments)
        {
            installment.DocEntry = docEntry;
            _installmentService.Update(installment);
        }
    }
}
