/*
 * Bills measurement apportionment documents in groups, turning each group into one billing that is
 * persisted and then passed through the SAP generation rule. Bill reads the settings and server
 * date, builds the installment parameters and calls two paths, of which only one does work. With
 * the contract grouping setting on, flagged documents are grouped by CardCode and the rest go to
 * the simple installment service; with it off, all documents are grouped by a composite key. Each
 * group runs through BillGroup, where a failure is caught and turned into per-document error lines
 * so later groups still run. History rows are written for the apportionments when persistence
 * fails, and for the billing when SAP generation fails.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
// The Params builder is the one this service hands on; the older copy in the parent namespace would hide it.
using IBillingInstallmentParamBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParamBuilder;
using IBillingInstallmentParams = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParams;

/// <summary>
/// The class holds only injected services; per-run values travel in the parameter builder passed
/// between methods and in the entity loader, whose lists Bill clears at the start of each run.
/// </summary>
public class BillingInstallmentGroupService : IBillingInstallmentGroupService
{
    private readonly IServerDate _serverDate;
    private readonly ISettingService _settingService;
    private readonly IContractService _contractService;
    private readonly IBillingService _billingService;
    private readonly ITransactionControl _transactionControl;
    private readonly IMeasurementService _measurementService;
    private readonly IPercentageCalculator _percentageCalculator;
    private readonly IBillingCalcParamsBuilder _billingCalcParamsBuilder;
    private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
    private readonly IMeasurementApportionmentService _measurementApportionmentService;
    private readonly IBillingInstallmentSimpleService _billingInstallmentSimpleService;
    /// <summary>
    /// Used only in the catch path, after SAP generation for an already persisted billing has
    /// thrown.
    /// </summary>
    private readonly IBillingInstallmentBillingHistService _billingInstallmentBillingHistService;
    /// <summary>
    /// Runs the SAP step, which happens after the billing's transaction has completed.
    /// </summary>
    private readonly IBillingInstallmentSapGenerationService _billingInstallmentSapGenerationService;
    /// <summary>
    /// Used only in the catch path, when the transaction that persists a billing throws.
    /// </summary>
    private readonly IMeasurementApportionmentHistPersistenceService _measurementApportionmentHistPersistenceService;

    public BillingInstallmentGroupService(IServerDate serverDate,
        ISettingService settingService,
        IContractService contractService,
        IBillingService billingService,
        ITransactionControl transactionControl,
        IMeasurementService measurementService,
        IPercentageCalculator percentageCalculator,
        IBillingCalcParamsBuilder billingCalcParamsBuilder,
        IBillingInstallmentEntityLoader billingInstallmentEntityLoader,
        IMeasurementApportionmentService measurementApportionmentService,
        IBillingInstallmentSimpleService billingInstallmentSimpleService,
        IBillingInstallmentBillingHistService billingInstallmentBillingHistService,
        IBillingInstallmentSapGenerationService billingInstallmentSapGenerationService,
        IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
    {
        _serverDate = serverDate;
        _settingService = settingService;
        _contractService = contractService;
        _billingService = billingService;
        _transactionControl = transactionControl;
        _measurementService = measurementService;
        _percentageCalculator = percentageCalculator;
        _billingCalcParamsBuilder = billingCalcParamsBuilder;
        _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
        _measurementApportionmentService = measurementApportionmentService;
        _billingInstallmentSimpleService = billingInstallmentSimpleService;
        _billingInstallmentBillingHistService = billingInstallmentBillingHistService;
        _billingInstallmentSapGenerationService = billingInstallmentSapGenerationService;
        _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
    }

    /// <summary>
    /// Both paths receive the same documents, and each returns an empty response unless its side of
    /// ConsiderContractGroupingParameter applies, so the combined result holds the output of just
    /// one of them.
    /// </summary>
    public async Task<ContractOneResultResponse> Bill(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> msrAppsViewModels, bool notGenerateDocSap)
    {
        // The same loader serves GetCompanySourceCredentialDto,
        // GetClassificationAllowFutureDeliveyInvoiceDTO and GetSeqCodeToBill for every group of
        // this run, so its lists are cleared first.
        _billingInstallmentEntityLoader.CleanLists();

        var setting = _settingService.Get();

        var serverDate = _serverDate.GetServerDate();

        // The server date is read once, so every billing in the run gets the same date when
        // ProcessBillingGroup passes it to CreateBillingByMsrApportionment.
        IBillingCalcParams billCalcParams = _billingCalcParamsBuilder
                .SetServerDate(serverDate)
                .Build();

        var billingInstallmentParamBuilder = new BillingInstallmentParams.BillingInstallmentParamBuilder()
            .SetBillingCalcParams(billCalcParams)
            .SetNotGenerateDocSap(notGenerateDocSap);

        var response = new ContractOneResultResponse();
        // The contract-parameter path runs first, and its error lines come before those of the
        // params path.
        response.result.AddRange((await BillByContractParameter(progressBarArgs, msrAppsViewModels, billingInstallmentParamBuilder, setting)).result);
        response.result.AddRange((await BillByParams(progressBarArgs, msrAppsViewModels, billingInstallmentParamBuilder, setting)).result);
        return response;
    }

    /// <summary>
    /// The interface's synchronous entry points: the group builder's parameters are handed on to
    /// the installment builder that the billing below uses.
    /// </summary>
    void IBillingInstallmentGroupService.BillByContractParameter(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> msrApportionments, IBillingInstallmentGroupParamBuilder billingInstallmentParamBuilder, Setting setting)
        => BillByContractParameter(progressBarArgs, msrApportionments, ToInstallmentParamBuilder(billingInstallmentParamBuilder), setting).GetAwaiter().GetResult();

    /// <summary>
    /// Like the entry point above, this blocks on the async path and returns void, so the collected
    /// response with its per-document errors is not passed back to the caller.
    /// </summary>
    void IBillingInstallmentGroupService.BillByParams(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> msrApportionments, IBillingInstallmentGroupParamBuilder billingInstallmentParamBuilder, Setting setting)
        => BillByParams(progressBarArgs, msrApportionments, ToInstallmentParamBuilder(billingInstallmentParamBuilder), setting).GetAwaiter().GetResult();

    /// <summary>
    /// Builds the group parameters once and copies BillingCalcParams and NotGenerateDocSap into a
    /// new installment builder, which is the builder type the private billing methods accept.
    /// </summary>
    private static IBillingInstallmentParamBuilder ToInstallmentParamBuilder(IBillingInstallmentGroupParamBuilder groupParamBuilder)
    {
        var groupParams = groupParamBuilder.Build();
        return new BillingInstallmentParams.BillingInstallmentParamBuilder()
            .SetBillingCalcParams(groupParams.BillingCalcParams)
            .SetNotGenerateDocSap(groupParams.NotGenerateDocSap);
    }

    /// <summary>
    /// Handles the mode where each document's ContractGroupingParameter flag decides whether it is
    /// billed in a group or on its own.
    /// </summary>
    private async Task<ContractOneResultResponse> BillByContractParameter(Action<int> progressBarArgs,
        IEnumerable<DocumentToBillDto> msrApportionments,
        IBillingInstallmentParamBuilder billingInstallmentParamBuilder,
        Setting setting)
    {
        var response = new ContractOneResultResponse();

        var billingInstallmentParams = billingInstallmentParamBuilder.Build();

        if (!setting.ConsiderContractGroupingParameter)
            return response;

        // Counted over all documents, including those later sent to the simple service, so group
        // progress is measured against the whole input.
        var qtdOfDocumentsToBill = msrApportionments.Count();

        var payloadStorageConfig = new PayloadStorageConfig(setting.SaveServiceLayerPayload, setting.ServiceLayerPayloadPath, setting.UseServiceLayer);

        // Flagged documents from the same customer code form one group, even across contracts;
        // unflagged documents are not grouped at all.
        var listIsGrouped = msrApportionments.Where(x => x.ContractGroupingParameter).GroupBy(c => c.CardCode);
        var listIsNotGrouped = msrApportionments.Where(x => !x.ContractGroupingParameter);

        response.result.AddRange((await BillGroup(progressBarArgs, billingInstallmentParamBuilder, setting, listIsGrouped, payloadStorageConfig, qtdOfDocumentsToBill)).result);

        // The simple service gets the unflagged documents and only the NotGenerateDocSap value
        // from the parameters.
        response.result.AddRange((await _billingInstallmentSimpleService.Bill(progressBarArgs, listIsNotGrouped, billingInstallmentParams.NotGenerateDocSap)).result);
        return response;
    }

    private async Task<ContractOneResultResponse> BillByParams(Action<int> progressBarArgs,
        IEnumerable<DocumentToBillDto> msrApportionments,
        IBillingInstallmentParamBuilder billingInstallmentParamBuilder,
        Setting setting)
    {
        var response = new ContractOneResultResponse();

        // This path runs only when the contract grouping setting is off, the opposite condition to
        // BillByContractParameter.
        if (setting.ConsiderContractGroupingParameter)
            return response;

        var qtdOfDocumentsToBill = msrApportionments.Count();

        var payloadStorageConfig = new PayloadStorageConfig(setting.SaveServiceLayerPayload, setting.ServiceLayerPayloadPath, setting.UseServiceLayer);

        // Here no per-document flag is checked; every document falls into some composite-key
        // group.
        var listGrouped = GetMsrApportionmentsGroupToBill(msrApportionments, setting.ConsiderCntInGroupInvoice);

        response.result.AddRange((await BillGroup(progressBarArgs, billingInstallmentParamBuilder, setting, listGrouped, payloadStorageConfig, qtdOfDocumentsToBill)).result);
        return response;
    }

    /// <summary>
    /// Processes the groups one at a time in the order given, collecting error lines for groups
    /// that fail.
    /// </summary>
    private async Task<ContractOneResultResponse> BillGroup(Action<int> progressBarArgs,
        IBillingInstallmentParamBuilder billingInstallmentParamBuilder,
        Setting setting,
        IEnumerable<IGrouping<object, DocumentToBillDto>> listGrouped,
        PayloadStorageConfig payloadStorageConfig,
        int qtdOfDocumentsToBill)
    {
        var response = new ContractOneResultResponse();

        foreach (var grouping in listGrouped)
        {
            // Exceptions never leave this call, so one failing group does not stop the loop.
            await TryProcessBillingGroupAndAddErrors(billingInstallmentParamBuilder, setting, payloadStorageConfig, response, grouping).ConfigureAwait(false);

            // Progress is reported only when SAP documents are generated, using this group's size
            // against the total document count; any value the calculator returns above 100 is
            // clamped to 100.
            if (!billingInstallmentParamBuilder.Build().NotGenerateDocSap)
                progressBarArgs?.Invoke(Math.Min(_percentageCalculator.CalcPercentageProcess(grouping.Count(), qtdOfDocumentsToBill), 100));
        }

        return response;
    }

    /// <summary>
    /// Converts any exception from a group into one error line per document of that group, leaving
    /// the response unchanged on success.
    /// </summary>
    private async Task TryProcessBillingGroupAndAddErrors(IBillingInstallmentParamBuilder billingInstallmentParamBuilder,
        Setting setting,
        PayloadStorageConfig payloadStorageConfig,
        ContractOneResultResponse response,
        IGrouping<object, DocumentToBillDto> grouping)
    {
        try
        {
            await ProcessBillingGroup(billingInstallmentParamBuilder, setting, payloadStorageConfig, grouping).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            AddErros(response, grouping, ex);
        }
    }

    /// <summary>
    /// Loads the group's apportionments with their lines, creates one billing from all of them,
    /// validates, persists, and only then runs SAP generation.
    /// </summary>
    private async Task ProcessBillingGroup(IBillingInstallmentParamBuilder billingInstallmentParamBuilder,
        Setting setting,
        PayloadStorageConfig payloadStorageConfig,
        IGrouping<object, DocumentToBillDto> grouping)
    {
        var measurementApportionmentIds = grouping.Select(c => c.Id);
        var measurementApportionments = _measurementApportionmentService.GetByIds(measurementApportionmentIds);
        measurementApportionments.ForEach(c => _measurementApportionmentService.FillLines(c));

        // The first apportionment alone decides the contract, and through it the company
        // credentials, business place, classification and sequence code, for the whole group.
        var msrAppFirst = measurementApportionments.FirstOrDefault();
        var contract = _contractService.Get(msrAppFirst.ContractId);

        var companySourceCredentialDto = _billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);

        int businessPlaceId = companySourceCredentialDto.BusinessPlaceId;

        var classificationDto = _billingInstallmentEntityLoader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);

        var billCalcParams = billingInstallmentParamBuilder.Build().BillingCalcParams;
        var billingInstallmentParams = billingInstallmentParamBuilder.Build();
        var billing = _billingService.CreateBillingByMsrApportionment(measurementApportionments, _billingInstallmentEntityLoader.GetSeqCodeToBill(msrAppFirst), billCalcParams.ServerDate, classificationDto.AllowFutureDeliveyInvoice);

        // Grouping the billing lines by MeasurementId yields each measurement id once, even when
        // many lines share a measurement.
        var measurements = _measurementService.GetMeasurementsByIds(billing.Lines.GroupBy(c => c.MeasurementId).Select(c => c.Key));

        var measurementIds = measurements.Select(c => c.Id);

        // Validation sits outside the persistence try block, so apportionments not released for
        // billing fail the group without writing apportionment history.
        ValidateMeasurementAndApportionmentForBilling(measurementApportionments, measurements);

        // If this throws, nothing reaches SAP generation, and the group is reported through the
        // outer catch.
        TryPersistBillingAndRelatedDatasWithMeasurementApportionmentHist(setting, measurementApportionments, billing, measurements);

        var sapBillingContext = new IBillingInstallmentSapGenerationService.SapBillingContext(setting, contract, businessPlaceId, billCalcParams, measurementApportionments, payloadStorageConfig, companySourceCredentialDto.ServiceLayerUserCredentials, measurementIds);
        // The context bundles everything SAP generation needs that is not on the billing itself,
        // including the service layer credentials and payload storage options.
        await TryProcessBillingsBySapGenerationRuleWithBillingHist(billingInstallmentParams, billing, sapBillingContext).ConfigureAwait(false);
    }

    private void TryPersistBillingAndRelatedDatasWithMeasurementApportionmentHist(Setting setting, List<MeasurementApportionment> measurementApportionments, Billing billing, List<Measurement> measurements)
    {
        try
        {
            PersistBillingAndRelatedDataBeforeInvoice(setting, billing, measurementApportionments, measurements);
        }
        catch (Exception ex)
        {
            SaveMeasurementApportionmentHists(measurementApportionments, ex);
            // Rethrown after logging so TryProcessBillingGroupAndAddErrors still records the error
            // lines for the group.
            throw;
        }
    }

    /// <summary>
    /// Runs after the billing was committed; on failure the billing history gets the full message
    /// chain before the exception is rethrown to the group handler.
    /// </summary>
    private async Task TryProcessBillingsBySapGenerationRuleWithBillingHist(IBillingInstallmentParams billingInstallmentParams, Billing billing, IBillingInstallmentSapGenerationService.SapBillingContext sapBillingContext)
    {
        try
        {
            await _billingInstallmentSapGenerationService.ProcessBillingBySapGenerationRule(billingInstallmentParams, billing, sapBillingContext).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            SaveBillingHists(billing.Id, ex);
            throw;
        }
    }

    /// <summary>
    /// Writes one history entry per apportionment in the group, each with the same message text
    /// from the exception and its inner exceptions joined by newlines.
    /// </summary>
    private void SaveMeasurementApportionmentHists(IEnumerable<MeasurementApportionment> measurementApportionments, Exception ex)
    {
        foreach (var item in measurementApportionments)
            _measurementApportionmentHistPersistenceService.SaveHist(new SaveMeasurementApportionmentHistContext(item.Id, ex.GetAllMessages("\n")));
    }

    private void SaveBillingHists(int billingId, Exception ex)
    {
        _billingInstallmentBillingHistService.SaveHist(new SaveBillingHistContext(billingId, ex.GetAllMessages("\n")));
    }

    /// <summary>
    /// Every document of the failed group gets its own error line, keyed by its Id, carrying the
    /// contract, the document and the exception's messages.
    /// </summary>
    private static void AddErros(ContractOneResultResponse response, IGrouping<object, DocumentToBillDto> grouping, Exception exception)
    {
        foreach (var item in grouping)
            response.result.AddError(item.Id, ("Contrato: {0} | Documento: {1} - {2}").i18n(item.ContractId, item.Id, exception.GetAllMessages("\n")));
    }

    /// <summary>
    /// Throws a single exception whose message joins one per-contract message for each contract
    /// that has unreleased apportionments.
    /// </summary>
    private static void ValidateMeasurementAndApportionmentForBilling(List<MeasurementApportionment> measurementApportionments, List<Measurement> measurements)
    {
        var dontReleasedMeasurementApportionments = measurementApportionments.Where(c => !c.IsAllowedToBilling()).ToList();
        if (dontReleasedMeasurementApportionments.Count > 0)
            throw new MeasurementApportionmentNotReleasedForBillingException(string.Join(Environment.NewLine,
                dontReleasedMeasurementApportionments
                    .GroupBy(m => m.ContractId)
                    .Select(g => new MeasurementApportionmentNotReleasedForBillingException(g.Key, g.Select(m => m.Id)).Message)));
    }

    /// <summary>
    /// All four writes share one transaction, and Complete is reached only when each step finishes
    /// without throwing.
    /// </summary>
    private void PersistBillingAndRelatedDataBeforeInvoice(Setting setting,
        Billing billing,
        List<MeasurementApportionment> measurementApportionments,
        List<Measurement> measurements)
    {
        using (var transCtl = _transactionControl.StartTrans())
        {
            _billingService.Add(billing);
            // Contracts are taken from the billing lines, so each contract touched by the group is
            // checked once after the billing is added.
            CloseContractsIfFinalizeds(setting, billing);
            SaveMeasurements(measurements);
            SetMeasurementApportionmentBilled(billing, measurementApportionments);
            transCtl.Complete();
        }
    }

    private void CloseContractsIfFinalizeds(Setting setting, Billing billing)
    {
        // Grouping by ContractId gives each contract id once.
        var contractIds = billing.Lines.GroupBy(c => c.ContractId).Select(c => c.Key);
        var contracts = _contractService.GetContracts(contractIds);
        foreach (var c in contracts)
            _contractService.CloseContractIfAmountFinalized(c, setting);
    }

    private void SaveMeasurements(List<Measurement> measurements)
    {
        foreach (var measurement in measurements)
        {
            // A canceled measurement aborts the whole group inside the transaction, before
            // Complete is called.
            if (measurement.IsCanceled())
                throw new MeasurementCanceledBillingException(measurement.ContractId);

            // Measurements are marked provisioned and updated one by one, all within the caller's
            // transaction.
            measurement.SetProvisioned();
            _measurementService.Update(measurement);
        }
    }

    private void SetMeasurementApportionmentBilled(Billing billing, List<MeasurementApportionment> measurementApportionments)
    {
        foreach (var item in measurementApportionments)
        {
            // Links each apportionment to the new billing before it is updated, so this must run
            // after the billing has been added.
            item.SetBilled(billing);
            _measurementApportionmentService.UpdateToProvisionAllowedMeasurementApportionment(item);
        }
    }

    /// <summary>
    /// Anonymous-type keys compare all their fields, so documents share a group only when every
    /// listed value matches.
    /// </summary>
    private IEnumerable<IGrouping<object, DocumentToBillDto>> GetMsrApportionmentsGroupToBill(IEnumerable<DocumentToBillDto> msrApportionments, bool considerCntInGroupInvoice)
    {
        // DueDate.Date drops the time of day, so two documents due the same day share a group;
        // with this setting on, two otherwise matching documents from contracts 10 and 11 form two
        // groups instead of one.
        if (considerCntInGroupInvoice)
            return msrApportionments.GroupBy(c => new { c.CardCode, c.DueDate.Date, c.UsageId, c.CompanyId, c.ProjectId, c.GroupNum, c.PaymentMethod, c.ContractId });

        return msrApportionments.GroupBy(c => new { c.CardCode, c.DueDate.Date, c.UsageId, c.CompanyId, c.ProjectId, c.GroupNum, c.PaymentMethod });
    }
}
