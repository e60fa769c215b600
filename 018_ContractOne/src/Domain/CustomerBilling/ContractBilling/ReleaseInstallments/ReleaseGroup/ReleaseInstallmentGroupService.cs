/*
 * Releases contract installments for billing in batches, grouping the documents by contract (and
 * optionally by due date) and handling each group on its own. For each group it loads the contract
 * and installments, builds and saves one measurement, and turns its measured lines into one
 * measurement apportionment with its lines, series and totals. Depending on the measurement and
 * the contract classification, that apportionment is billed at once, only approved, or paired with
 * a marketing document built by the release order service. The group work runs inside a
 * transaction, and saving documents and updating apportionments runs after it. A failure in either
 * phase writes history records and is reported as an error for every document in the group.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Services;
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using static ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
using ContractOne.Domain.Settings.DocumentNumberSeries;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Common;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;

/// <summary>
/// Holds no mutable state of its own; shared state lives in the injected services, notably the
/// entity loader whose lists are reset at the start of each public AllowBill run.
/// </summary>
public class ReleaseInstallmentGroupService(IOrderDocumentNumberSerieRepository orderDocumentNumberSerieRepository,
                                             IServerDate serverDate,
                                             ISettingService settingService,
                                             IContractService contractService,
                                             ITransactionControl transactionControl,
                                             IInstallmentService installmentService,
                                             IPercentageCalculator percentageCalculator,
                                             IApportionmentService apportionmentService,
                                             ICompanySourceService companySourceService,
                                             IReleaseOrderGroupService releaseOrderGroupService,
                                             IBillingCalcParamsBuilder billingCalcParamsBuilder,
                                             IBillingInstallmentEntityLoader billingInstallmentEntityLoader,
                                             IBillingInstallmentGroupService billingInstallmentGroupService,
                                             IMeasurementApportionmentService measurementApportionmentService,
                                             IInstallmentHistPersistenceService installmentHistPersistenceService,
                                             IReleaseInstallmentProcessService releaseInstallmentPersistenceService,
                                             IMeasurementApportionmentLineService measurementApportionmentLineService,
                                             IReleaseInstallmentMeasurementCreateService releaseInstallmentMeasurementCreateService,
                                             IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService
                                            ) : IReleaseInstallmentGroupService
{
    // Processes every group in turn and returns a single response that collects errors keyed by
    // document id; a failed group does not stop later groups.
    public async Task<ContractOneResultResponse> AllowBill(Action<int>? progressBarArgs,
                                                           IEnumerable<DocumentToAllowDto> installmentToAllowDtos,
                                                           BillingCalculationProcess billCalcProcess)
    {
        var responses = new ContractOneResultResponse();

        // An empty input returns an empty response before any setting is read or loader list is
        // cleared.
        if (!installmentToAllowDtos.Any())
            return responses;

        // Resets the entity loader's lists before any group runs; the loader is used later for
        // classification and company credential lookups.
        billingInstallmentEntityLoader.CleanLists();

        var index = 0;
        // Total document count is the denominator of the progress percentage, so progress reaches
        // the full count only after the last group.
        var qtdDocs = installmentToAllowDtos.Count();
        var setting = settingService.Get();
        // Payload storage options are read once from settings and shared by every group's save
        // step.
        var payloadStorageConfig = new PayloadStorageConfig(setting.SaveServiceLayerPayload, setting.ServiceLayerPayloadPath, setting.UseServiceLayer);

        // The setting decides whether groups split by due date as well as by contract.
        var allowablesToBillingGrouped = GetInstallmentsGroupToAllow(installmentToAllowDtos, setting.ConsiderDueDateOnReleaseInstGroup);
        foreach (var allowableToBillingGroup in allowablesToBillingGrouped)
        {
            // Exceptions are caught inside ProcessAllowBillingGroup, so the loop always continues
            // to the next group.
            await ProcessAllowBillingGroup(billCalcProcess, responses, setting, payloadStorageConfig, allowableToBillingGroup)
                .ConfigureAwait(false);

            // Progress advances by group size; with 10 documents in groups of 4 and 6, the
            // calculator is called with (4, 10) and then (10, 10).
            index += allowableToBillingGroup.Count();
            progressBarArgs?.Invoke(percentageCalculator.CalcPercentageProcess(index, qtdDocs));

        }

        return responses;
    }
    // Runs the two phases for one group and turns any exception from either phase into one error
    // per document in the group, without rethrowing.
    private async Task ProcessAllowBillingGroup(BillingCalculationProcess billCalcProcess,
                                               ContractOneResultResponse responses,
                                               Setting setting,
                                               PayloadStorageConfig payloadStorageConfig,
                                               IGrouping<object, DocumentToAllowDto> allowableToBillingGroup)
    {
        try
        {
            // Phase one builds the measurement and apportionment under a transaction; if it
            // throws, phase two is never attempted.
            var releaseCreationContext = await TryAllowBillingsWithInstallmentHist(billCalcProcess, setting, allowableToBillingGroup);

            // Phase two uses the context returned by phase one and runs after that transaction has
            // completed.
            await TrySaveDocumentsAndUpdateApportionments(releaseCreationContext, payloadStorageConfig).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            AddErrorForGroup(responses, allowableToBillingGroup, ex);
        }
    }

    // On failure, writes installment history records for the group and rethrows so
    // ProcessAllowBillingGroup still adds the group errors.
    private async Task<ReleaseCreationContext> TryAllowBillingsWithInstallmentHist(BillingCalculationProcess billCalcProcess,
                                                                                   Setting setting,
                                                                                   IGrouping<object, DocumentToAllowDto> allowableToBillingGroup)
    {
        try
        {
            return await AllowBillingForGroupAsync(billCalcProcess, setting, allowableToBillingGroup);
        }
        catch (Exception ex)
        {
            SaveInstallmentsHists(allowableToBillingGroup, ex);
            throw;
        }
    }

    // On failure, writes apportionment history records for the document contexts built in phase
    // one, then rethrows so the group is reported as failed.
    private async Task TrySaveDocumentsAndUpdateApportionments(
        ReleaseCreationContext releaseCreationContext,
        PayloadStorageConfig payloadStorageConfig)
    {
        try
        {
            await releaseInstallmentPersistenceService.SaveDocumentsAndUpdateMeasurementApportionments(releaseCreationContext, payloadStorageConfig).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            SaveMeasurementApportionmentHists(releaseCreationContext.ReleaseDocumentCreationContexts, ex);
            throw;
        }
    }

    private void SaveInstallmentsHists(IGrouping<object, DocumentToAllowDto> allowableToBillingGroup, Exception ex)
    {
        ReleaseInstallmentHistHelper.SaveInstallmentsHists(installmentHistPersistenceService,
                                                           allowableToBillingGroup, ex);
    }
    private void SaveMeasurementApportionmentHists(List<ReleaseDocumentCreationContext> releaseDocumentCreationContexts,
                                                   Exception ex)
    {
        ReleaseInstallmentHistHelper.SaveMeasurementApportionmentHists(measurementApportionmentHistPersistenceService,
                                                           releaseDocumentCreationContexts, ex);
    }
    // Every document in the group receives the same message built from the exception, formatted
    // with contract id and document id.
    private static void AddErrorForGroup(ContractOneResultResponse responses, 
                                         IGrouping<object, DocumentToAllowDto> allowableToBillingGroup, 
                                         Exception ex)
    {
        foreach (var g in allowableToBillingGroup)
            responses.result.AddError(g.DocumentToAllowId, "Contrato: {0} | Documento: {1} - {2}"
                .i18n(g.ContractId, g.DocumentToAllowId, ex.GetAllMessages()));
    }

    // Complete is reached only when AllowBill returns without throwing; any exception leaves the
    // transaction uncompleted when the using scope disposes it.
    private async Task<ReleaseCreationContext> AllowBillingForGroupAsync(BillingCalculationProcess billCalcProcess,
                                                                         Setting setting,
                                                                         IGrouping<object, DocumentToAllowDto> allowableToBillingGroup)
    {
        // One server date is read and passed to both builders so every date set for the group is
        // the same.
        var currentServerDate = serverDate.GetServerDate();
        using var tran = transactionControl.StartTrans();

        var releaseOrderParamsBuilder = new ReleaseOrderParamsBuilder()
                                    .SetServerDate(currentServerDate)
                                    .SetSetting(setting)
                                    .SetBillingCalculationProcess(billCalcProcess)
                                    .SetBillingCalcParams(billingCalcParamsBuilder.SetServerDate(currentServerDate).Build());

        var releaseCreationContext = await AllowBill(allowableToBillingGroup, releaseOrderParamsBuilder);
        
        tran.Complete();

        return releaseCreationContext;
    }
    private async Task<ReleaseCreationContext> AllowBill(IGrouping<object, DocumentToAllowDto> allowableToBillingGroup, 
                                                         IReleaseOrderParamsBuilder releaseOrderParamsBuilder)
    {
        // The builder is built more than once here just to read back values set by the caller; the
        // later Build for the marketing document sees the values added below.
        var serverDate = releaseOrderParamsBuilder.Build().ServerDate;
        var setting = releaseOrderParamsBuilder.Build().Setting;
        // GroupBy never yields an empty group, and every member shares the ContractId in the key,
        // so the first element is enough to find the contract.
        var firstInstallment = allowableToBillingGroup.FirstOrDefault();
        var installmentIds = allowableToBillingGroup.Select(c => c.DocumentToAllowId);
        var contract = contractService.Get(firstInstallment!.ContractId);
        var classificationDto = billingInstallmentEntityLoader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);
        var companySourceCredentialDto = billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);
        var businessPlaceId = companySourceCredentialDto.BusinessPlaceId;
        var installments = installmentService.GetByIds(installmentIds);
        // The measurement is built from all installments of the group, so one group yields one
        // measurement.
        var measurement = releaseInstallmentMeasurementCreateService.CreateMeasurementAndSetValues(contract,
            installments,
            releaseOrderParamsBuilder.Build().BillingCalculationProcess,
            serverDate
        );

        // The measurement is saved and its installments closed before apportionments are built,
        // still inside the caller's transaction.
        releaseInstallmentPersistenceService.SaveMeasurementAndCloseOpenedInstallments(contract,
            setting,
            installments,
            measurement,
            serverDate
        );

        var measurementApportionment = CreateMeasurementApprortionmentsGroup(measurement,
            contract,
            setting,
            serverDate);

        // Contract, place, classification and apportionment are set on the builder here because
        // the sales order path in AddMeasurementApportionment builds its params from it.
        releaseOrderParamsBuilder.SetMeasurement(measurement)
            .SetContract(contract)
            .SetBplId(businessPlaceId)
            .SetClassification(classificationDto)
            .SetMsrApportionment(measurementApportionment);

        // The context list always holds exactly one entry, since each group yields one
        // apportionment.
        List<ReleaseDocumentCreationContext> documentCreationContexts =
            [
                await AddMeasurementApportionment(releaseOrderParamsBuilder,
                                                  contract,
                                                  classificationDto,
                                                  measurement,
                                                  measurementApportionment)
            ];

        return new ReleaseCreationContext(measurement,
                                          documentCreationContexts,
                                          companySourceCredentialDto);
    }
    // Picks one of three outcomes: bill the apportionment directly, only approve it, or add it and
    // create a marketing document for it.
    public async Task<ReleaseDocumentCreationContext> AddMeasurementApportionment(IReleaseOrderParamsBuilder releaseOrderParamsBuilder,
                                                                              Contract contract,
                                                                              ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
                                                                              Measurement measurement,
                                                                              MeasurementApportionment measurementApportionment)
    {
        // Checked before the classification, so a measurement that skips sales orders is billed
        // even when the classification would only approve it.
        if (measurement.NotCreateSalesOrder())
        {
            // Approval is set before adding, so the stored apportionment already carries the
            // approved pre-invoice status.
            measurementApportionment.SetPreInvoiceStatusApproved();
            releaseInstallmentPersistenceService.AddMeasurementApportionment(measurementApportionment);

            await releaseInstallmentPersistenceService.Bill(billingInstallmentGroupService,
                                                            measurementApportionment);

            var releaseDocumentCreationContext = new ReleaseDocumentCreationContext(measurementApportionment);
            return releaseDocumentCreationContext;
        }
        // When the classification skips sales orders, the apportionment is approved and added but
        // not billed, and the context has no marketing document.
        if (classificationDto.NotCreateSalesOrder)
        {
            measurementApportionment.SetPreInvoiceStatusApproved();
            releaseInstallmentPersistenceService.AddMeasurementApportionment(measurementApportionment);

            var releaseDocumentCreationContext = new ReleaseDocumentCreationContext(measurementApportionment);
            return releaseDocumentCreationContext;
        }

        // Only this path passes a marketing document to the context, built from the fully
        // populated builder.
        releaseInstallmentPersistenceService.AddMeasurementApportionment(measurementApportionment);
        var marketingDocument = releaseOrderGroupService.CreateMarketingDocument(releaseOrderParamsBuilder.Build());

        return new ReleaseDocumentCreationContext(marketingDocument,
                                                  measurementApportionment);
    }
    // Collects apportionments for every measured line, validates them as a whole, then fills
    // header data from the first one and sets the document series; installmentSequence defaults to
    // 0.
    public MeasurementApportionment CreateMeasurementApprortionmentsGroup(Measurement measurement,
                                                                     Contract contract,
                                                                     Setting setting,
                                                                     DateTime serverDate,
                                                                     int installmentSequence = 0)
    {
        var apportionmentList = new List<Apportionment>();
        var measurementApportionment = new MeasurementApportionment();

        BuildApportionmentLinesByMeasuredLines(measurement,
                                               contract,
                                               setting,
                                               serverDate,
                                               apportionmentList,
                                               measurementApportionment);
        // Validation runs only after all lines are processed, so apportionments of every measured
        // line count toward the partner and company checks.
        ValidApportionmentForGroupBilling(contract.Id, apportionmentList);

        // The first apportionment is used as the header source; validation has already ensured all
        // share one card code and one company.
        var directApportionment = apportionmentList.FirstOrDefault();
        measurementApportionmentService.FillMeasurementApportionmentToAllowGroup(measurementApportionment,
            measurement,
            directApportionment!,
            contract,
            installmentSequence,
            setting,
            serverDate
        );

        // Series is set last because it reads the usage and company filled in just before.
        measurementApportionment.Series = GetDocNumberSeriesToAllowBill(measurementApportionment, setting);

        return measurementApportionment;
    }

    private void BuildApportionmentLinesByMeasuredLines(Measurement measurement,
                                                        Contract contract,
                                                        Setting setting,
                                                        DateTime serverDate,
                                                        List<Apportionment> apportionmentList,
                                                        MeasurementApportionment measurementApportionment)
    {
        // Lines not measured add neither apportionments nor apportionment lines.
        var measuredLines = measurement.Lines.Where(c => c.IsMeasured());

        foreach (var line in measuredLines)
            CreateMeasurementApportionmentLinesByMeasurementLine(measurement,
                                                                 contract,
                                                                 apportionmentList,
                                                                 measurementApportionment,
                                                                 line,
                                                                 setting,
                                                                 serverDate);
    }

    private void CreateMeasurementApportionmentLinesByMeasurementLine(Measurement measurement,
                                                                      Contract contract,
                                                                      List<Apportionment> apportionmentList,
                                                                      MeasurementApportionment measurementApportionment,
                                                                      MeasurementLine line,
                                                                      Setting setting,
                                                                      DateTime serverDate)
    {
        // Throws for the first measured line without an effective apportionment on the server
        // date, which aborts the whole group.
        var apportionments = GetEffectiveApportionments(contract, line, serverDate);

        apportionmentList.AddRange(apportionments);

        // The test covers the whole measurement, not this line: if any line is a list item origin,
        // every line adds one apportionment line; otherwise a line with 3 apportionments adds 3.
        if (measurement.Lines.Any(x => x.IsListItemOrigin))
            AddMsrApportionmentLinesByMeasurement(measurement, line, measurementApportionment, setting);
        else
            AddMsrApportionmentLines(apportionments, measurement, line, measurementApportionment, setting);

        // The total is recalculated after each measurement line, so it reflects all lines added so
        // far.
        measurementApportionment.RecalcTotal();
    }
    private List<Apportionment> GetEffectiveApportionments(Contract contract, MeasurementLine line, DateTime serverDate)
    {
        // Effective apportionments are looked up per contract line as of the server date.
        var apportionments = apportionmentService.GetEffectiveApportionments(contract.Id, line.ContractLineId, serverDate);
        if (apportionments.Count == 0)
            throw new ApportionmentDoesntFoundToContractException(line.ItemCode, line.ItemName, contract.Id);

        return apportionments;
    }
    private void AddMsrApportionmentLines(List<Apportionment> apportionments,
                                          Measurement measurement,
                                          MeasurementLine line,
                                          MeasurementApportionment measurementApportionment,
                                          Setting setting)
    {
        foreach (var next in apportionments)
        {
            measurementApportionment.Lines.Add(measurementApportionmentLineService
                .CreateMeasurementApportionmentLineToAllow(measurement,
                                                           line,
                                                           next,
                                                           setting));
        }
    }

    // Adds one line per measurement line; the apportionments gathered for it are still used for
    // validation and the header.
    private void AddMsrApportionmentLinesByMeasurement(Measurement measurement,
                                        MeasurementLine line,
                                        MeasurementApportionment measurementApportionment,
                                        Setting setting)
    {
        measurementApportionment.Lines.Add(measurementApportionmentLineService
        .CreateMeasurementApportionmentLineByMeasurementLines(measurement,
                                                    line,
                                                    setting));
    }

    // Rejects the group when there are no apportionments, when they span more than one card code,
    // or when they span more than one company; for example two apportionments with card codes A
    // and B fail the second check even if both share one company.
    private void ValidApportionmentForGroupBilling(int contractId, List<Apportionment> apportionments)
    {
        if (apportionments.FirstOrDefault() == null)
            throw new ApportionmentNotFoundException(contractId);

        var cardCodeGrouped = apportionments.GroupBy(c => c.CardCode);
        if (cardCodeGrouped.Count() > 1)
        {
            throw new GroupedBillingNotAllowedForDistinctPartnersException(cardCodeGrouped);
        }
         
        var companyGrouped = apportionments.GroupBy(c => c.CompanyId);
        if (companyGrouped.Count() > 1)
            throw new GroupedBillingNotAllowedForDistinctBranchesException(contractId);
    }



    // Anonymous-type keys compare by value; with the flag on, only the date part counts, so two
    // installments of one contract due on the same day at 10:00 and 15:00 share a group, while
    // different days do not.
    private IEnumerable<IGrouping<object, DocumentToAllowDto>> GetInstallmentsGroupToAllow(IEnumerable<DocumentToAllowDto> dto, bool considerDueDateOnReleaseInstGroup)
    {
        if(considerDueDateOnReleaseInstGroup)
            return dto.GroupBy(c => new {c.ContractId, DueDate = c.DueDate.Date});
        return dto.GroupBy(c => new { c.ContractId });
    }


    // Returns 0 when the setting is off or when no series is found for the company and usage.
    private int GetDocNumberSeriesToAllowBill(MeasurementApportionment msrApportionment, Setting setting)
    {
        if (!setting.UseDocNumberSerieWhenAllowOrder)
            return 0;

        // Usage comes from the first apportionment line when lines exist, otherwise from the
        // header.
        var usageId = msrApportionment.Lines.Any()
            ? msrApportionment.Lines.First().UsageId
            : msrApportionment.UsageId;

        var orderDocSerie = GetOrderDocumentNumberSerie(msrApportionment, usageId);
        return orderDocSerie?.Series ?? 0;
    }

    // Throws only when no series is configured and the company is a BR company; otherwise a
    // missing series comes back as null, which the caller turns into 0.
    private OrderDocumentNumberSerie GetOrderDocumentNumberSerie(MeasurementApportionment msrApportionment, int usageId)
    {
        var orderDocNumbserSeries = orderDocumentNumberSerieRepository
                                        .GetSerieByUsage(msrApportionment.CompanyId, usageId);
        if (orderDocNumbserSeries == null && Verify.IsBrCompany())
        {
            // The company is loaded only to put its name in the exception message.
            var company = companySourceService.Get(msrApportionment.CompanyId);
            throw new OrderDocumentNumberSerieNotConfiguredException(company.CompanyName);
        }

        return orderDocNumbserSeries!;
    }
}
