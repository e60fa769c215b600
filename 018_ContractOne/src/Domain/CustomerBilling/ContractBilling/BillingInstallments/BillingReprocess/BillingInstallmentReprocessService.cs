/*
 * Bill takes the caller's ids, keeps only the billings still waiting, and sends each one through
 * Reprocess in turn. Settings, the payload storage config and the calculation params (with the
 * server date) are read once per call and shared by every billing in it. Reprocess loads the
 * billing's lines, its apportionments, its contract and the company credentials, then hands them
 * to the ERP generation service. Any exception from one billing is caught in Bill, so one failure
 * never stops the rest.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;
// The Params builder is the one the ERP generation takes; the older copy in the parent namespace would hide it.
using IBillingInstallmentParamBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParamBuilder;
using IBillingInstallmentParams = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParams;

/// <summary>
/// Bills again the billings that were saved but whose ERP document was not generated (still
/// waiting billing): each one is linked back to its apportionments and sent through the same ERP
/// generation as a new billing. A failing billing gets a history entry and an error in the
/// response, and the next one is processed.
/// </summary>
public class BillingInstallmentReprocessService : IBillingInstallmentReprocessService
{
    private readonly IServerDate _serverDate;
    private readonly ISettingService _settingService;
    private readonly IBillingService _billingService;
    private readonly IContractService _contractService;
    private readonly IPercentageCalculator _percentageCalculator;
    private readonly IBillingCalcParamsBuilder _billingCalcParamsBuilder;
    /// <summary>
    /// Its lists are cleared at the start of each Bill call that has billings to process; it also
    /// supplies each contract company's credentials in Reprocess.
    /// </summary>
    private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
    private readonly IMeasurementApportionmentService _measurementApportionmentService;
    private readonly IBillingInstallmentBillingHistService _billingInstallmentBillingHistService;
    private readonly IBillingInstallmentSapGenerationService _billingInstallmentSapGenerationService;

    public BillingInstallmentReprocessService(IServerDate serverDate,
        ISettingService settingService,
        IBillingService billingService,
        IContractService contractService,
        IPercentageCalculator percentageCalculator,
        IBillingCalcParamsBuilder billingCalcParamsBuilder,
        IBillingInstallmentEntityLoader billingInstallmentEntityLoader,
        IMeasurementApportionmentService measurementApportionmentService,
        IBillingInstallmentBillingHistService billingInstallmentBillingHistService,
        IBillingInstallmentSapGenerationService billingInstallmentSapGenerationService)
    {
        _serverDate = serverDate;
        _settingService = settingService;
        _billingService = billingService;
        _contractService = contractService;
        _percentageCalculator = percentageCalculator;
        _billingCalcParamsBuilder = billingCalcParamsBuilder;
        _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
        _measurementApportionmentService = measurementApportionmentService;
        _billingInstallmentBillingHistService = billingInstallmentBillingHistService;
        _billingInstallmentSapGenerationService = billingInstallmentSapGenerationService;
    }

    public async Task<ContractOneResultResponse> Bill(Action<int> progressBarArgs, IEnumerable<int> billingIds)
    {
        var response = new ContractOneResultResponse();

        // Ids of billings that are no longer waiting drop out here, so they are not billed twice.
        var billings = _billingService.GetWaitingBilling(billingIds) ?? new List<Billing>();
        // An empty result returns before settings are read and without any progress call.
        if (!billings.Any()) return response;

        // This runs once before the loop, so every billing of this call works from lists loaded
        // after it.
        _billingInstallmentEntityLoader.CleanLists();

        var setting = _settingService.Get();
        var payloadStorageConfig = new PayloadStorageConfig(setting.SaveServiceLayerPayload, setting.ServiceLayerPayloadPath, setting.UseServiceLayer);
        // The server date is read once, so all billings in one call are calculated with the same
        // date.
        var billCalcParams = _billingCalcParamsBuilder.SetServerDate(_serverDate.GetServerDate()).Build();
        // Only the calculation params are set on this builder; the same built params go to every
        // billing.
        IBillingInstallmentParamBuilder billingInstallmentParamBuilder = new BillingInstallmentParams.BillingInstallmentParamBuilder();
        var billingInstallmentParams = billingInstallmentParamBuilder
            .SetBillingCalcParams(billCalcParams)
            .Build();

        // This counts every billing handled, failed or not, so progress still reaches the total.
        var index = 0;
        foreach (var billing in billings)
        {
            try
            {
                await Reprocess(billing, billingInstallmentParams, setting, payloadStorageConfig).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Only the billing id and the joined messages are recorded here; no payload file
                // is named.
                _billingInstallmentBillingHistService.SaveHist(new SaveBillingHistContext(billing.Id, ex.GetAllMessages("\n")));
                response.result.AddError(billing.Id, ("Contrato: {0} | Documento: {1} - {2}").i18n(billing.ContractId, billing.Id, ex.GetAllMessages("\n")));
            }

            // Progress is reported after each billing, e.g. the third of four passes (3, 4) to the
            // calculator; a null callback is skipped.
            progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(++index, billings.Count));
        }

        return response;
    }

    private async Task Reprocess(Billing billing, IBillingInstallmentParams billingInstallmentParams, Setting setting, PayloadStorageConfig payloadStorageConfig)
    {
        // The lines must be filled first, because the loop below reads billing.Lines.
        _billingService.FillLines(billing);

        // The invoice lines are built from each billing line's apportionment, so every line must
        // find its own among the apportionments billed by this billing.
        var measurementApportionments = _measurementApportionmentService.GetByBillingId(billing.Id) ?? new List<MeasurementApportionment>();
        foreach (var line in billing.Lines)
        {
            // A missing apportionment throws before any ERP call is made, and Bill's catch records
            // the failure for this billing.
            line.MeasurementApportionment = measurementApportionments.FirstOrDefault(c => c.Id == line.MeasurementApportionmentId)
                ?? throw new MeasurementApportionmentNotFoundInBillingLineException(line.Id, billing.Id);
        }

        var contract = _contractService.Get(billing.ContractId);
        var companySourceCredentialDto = _billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);
        // Distinct keeps each measurement once, e.g. lines from measurements 7, 7 and 9 give [7,
        // 9].
        var measurementIds = billing.Lines.Select(c => c.MeasurementId).Distinct().ToList();

        // The context carries every apportionment found for the billing, not only the ones matched
        // to lines.
        var sapBillingContext = new IBillingInstallmentSapGenerationService.SapBillingContext(setting, contract,
            companySourceCredentialDto.BusinessPlaceId, billingInstallmentParams.BillingCalcParams, measurementApportionments,
            payloadStorageConfig, companySourceCredentialDto.ServiceLayerUserCredentials, measurementIds);

        // The call is awaited, so the next billing starts only after this one ends, and its errors
        // reach Bill's catch.
        await _billingInstallmentSapGenerationService.ProcessBillingBySapGenerationRule(billingInstallmentParams, billing, sapBillingContext)
            .ConfigureAwait(false);
    }
}
