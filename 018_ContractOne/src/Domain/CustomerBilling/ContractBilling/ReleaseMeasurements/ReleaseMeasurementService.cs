/*
 * Releases approved measurements for billing one document at a time and gathers a success or an
 * error for each document into one response. For each document, a creation context is built inside
 * a transaction. The measurement and its contract are loaded and checked, the measurement is
 * filled, set to waiting release and updated, and an apportionment with its release document
 * context is created. That context is then persisted by the release process service after the
 * transaction scope has ended. A build failure is logged to the measurement's history and a
 * persistence failure to each apportionment's history; either way the document is reported as an
 * error and the loop continues.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Domain.Common;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using static ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IMeasurementLineService = ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineService;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;

public class ReleaseMeasurementService : IReleaseMeasurementService
{
  private readonly IServerDate _serverDate;
  private readonly ISettingService _settingService;
  private readonly IContractService _contractService;
  private readonly ITransactionControl _transactionControl;
  private readonly IMeasurementService _measurementService;
  private readonly IPercentageCalculator _percentageCalculator;
  private readonly IMeasurementLineService _measurementLineService;
  private readonly IBillingCalcParamsBuilder _billingCalcParamsBuilder;
  private readonly IReleaseInstallmentGroupService _releaseInstallmentGroupService;
  private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
  private readonly IMeasurementHistPersistenceService _measurementHistPersistenceService;
  private readonly IReleaseInstallmentProcessService _releaseInstallmentPersistenceService;
  private readonly IMeasurementApportionmentHistPersistenceService _measurementApportionmentHistPersistenceService;

  public ReleaseMeasurementService(
    IServerDate serverDate,
    ISettingService settingService,
    IContractService contractService,
    ITransactionControl transactionControl,
    IMeasurementService measurementService,
    IPercentageCalculator percentageCalculator,
    IMeasurementLineService measurementLineService,
    IBillingCalcParamsBuilder billingCalcParamsBuilder,
    IReleaseInstallmentGroupService releaseInstallmentGroupService,
    IBillingInstallmentEntityLoader billingInstallmentEntityLoader,
    IMeasurementHistPersistenceService measurementHistPersistenceService,
    IReleaseInstallmentProcessService releaseInstallmentPersistenceService,
    IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
  {
    _serverDate = serverDate;
    _settingService = settingService;
    _contractService = contractService;
    _transactionControl = transactionControl;
    _measurementService = measurementService;
    _percentageCalculator = percentageCalculator;
    _measurementLineService = measurementLineService;
    _billingCalcParamsBuilder = billingCalcParamsBuilder;
    _releaseInstallmentGroupService = releaseInstallmentGroupService;
    _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
    _measurementHistPersistenceService = measurementHistPersistenceService;
    _releaseInstallmentPersistenceService = releaseInstallmentPersistenceService;
    _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
  }

  /// <summary>
  /// documentToAllowDtos is enumerated twice, once by Count and once by the loop, so it must yield
  /// the same items both times. Progress is reported after each document using the pre-incremented
  /// index; with 4 documents the calculator receives (1,4), (2,4), (3,4) and (4,4). A null callback
  /// is skipped.
  /// </summary>
  public async Task<ContractOneResultResponse> AllowBill(
    Action<int> progressBarArgs,
    IEnumerable<DocumentToAllowDto> documentToAllowDtos,
    BillingCalculationProcess billCalcProcess)
  {
    var responses = new ContractOneResultResponse();

    var index = 0;
    var qtdDocs = documentToAllowDtos.Count();

    //Setting
    Setting setting = _settingService.Get();
    PayloadStorageConfig payloadStorageConfig = new PayloadStorageConfig(
      setting.SaveServiceLayerPayload,
      setting.ServiceLayerPayloadPath,
      setting.UseServiceLayer);

    //Processamento
    foreach (var documentToAllow in documentToAllowDtos)
    {
      await ProcessAllowBill(billCalcProcess, responses, setting, payloadStorageConfig, documentToAllow).ConfigureAwait(false);

      progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(++index, qtdDocs));
    }

    return responses;
  }

  private async Task ProcessAllowBill(BillingCalculationProcess billCalcProcess, ContractOneResultResponse responses, Setting setting,
    PayloadStorageConfig payloadStorageConfig, DocumentToAllowDto documentToAllow)
  {
    // Catching every exception here keeps one failing document from stopping the rest. The error
    // text names the contract id, the document id and the exception message.
    try
    {
      ReleaseCreationContext releaseCreationContext = await CreateReleaseContext(billCalcProcess, setting, documentToAllow);

      await SaveDocumentsAndUpdateMeasurementApportionments(payloadStorageConfig, releaseCreationContext).ConfigureAwait(false);

      responses.result.AddSuccess(documentToAllow.DocumentToAllowId);
    }
    catch (Exception ex)
    {
      responses.result.AddError(documentToAllow.DocumentToAllowId, "Contrato: {0} | Documento: {1} - {2}".i18n(
        documentToAllow.ContractId,
        documentToAllow.DocumentToAllowId,
        ex.Message));
    }
  }

  private async Task<ReleaseCreationContext> CreateReleaseContext(BillingCalculationProcess billCalcProcess, Setting setting,
    DocumentToAllowDto documentToAllow)
  {
    try
    {
      return await AllowBillingForGroupAsync(
        billCalcProcess,
        setting,
        documentToAllow);
    }
    catch (Exception ex)
    {
      // The history entry is saved before the exception is rethrown, so ProcessAllowBill still
      // records the error.
      ReleaseMeasurementHistHelper.SaveMeasurementHists(_measurementHistPersistenceService, documentToAllow, ex);

      throw;
    }
  }

  private async Task SaveDocumentsAndUpdateMeasurementApportionments(PayloadStorageConfig payloadStorageConfig, ReleaseCreationContext releaseCreationContext)
  {
    try
    {
      //persist
      await _releaseInstallmentPersistenceService.SaveDocumentsAndUpdateMeasurementApportionments(
        releaseCreationContext, payloadStorageConfig).ConfigureAwait(false);
    }
    catch (Exception ex)
    {
      // Every apportionment in the context gets the same message before the exception is rethrown.
      ReleaseMeasurementHistHelper.SaveMeasurementApportionmentHists(_measurementApportionmentHistPersistenceService,
        releaseCreationContext.ReleaseDocumentCreationContexts, ex);

      throw;
    }
  }


  private async Task<ReleaseCreationContext> AllowBillingForGroupAsync(
    BillingCalculationProcess billCalcProcess,
    Setting setting,
    DocumentToAllowDto documentToAllow)
  {
    // The server date is read once and used for both the release order parameters and the billing
    // calculation parameters.
    var serverDate = _serverDate.GetServerDate();
    // Complete is reached only when CreateAndAddMeasurementApportionment returns without throwing.
    // The scope is disposed when this method exits, before the caller persists the documents.
    using var tran = _transactionControl.StartTrans();

    //creation params
    IReleaseOrderParamsBuilder releaseOrderParamsBuilder = new ReleaseOrderParamsBuilder()
      .SetServerDate(serverDate)
      .SetSetting(setting)
      .SetBillingCalculationProcess(billCalcProcess)
      .SetBillingCalcParams(_billingCalcParamsBuilder.SetServerDate(serverDate).Build());

    //allow bill
    ReleaseCreationContext releaseCreationContext =
      await CreateAndAddMeasurementApportionment(documentToAllow, releaseOrderParamsBuilder);

    tran.Complete();

    return releaseCreationContext;
  }

  private async Task<ReleaseCreationContext> CreateAndAddMeasurementApportionment(DocumentToAllowDto documentToAllow,
    IReleaseOrderParamsBuilder releaseOrderParamsBuilder)
  {
    //Create entities
    var serverDate = releaseOrderParamsBuilder.Build().ServerDate;
    var setting = releaseOrderParamsBuilder.Build().Setting;

    // DocumentToAllowId is read as a measurement id, and the contract is taken from the
    // measurement rather than from the DTO's ContractId.
    Measurement measurement = _measurementService.Get(documentToAllow.DocumentToAllowId);
    Contract contract = _contractService.Get(measurement.ContractId);
    ClassificationAllowFutureDeliveyInvoiceDTO classificationDto = _billingInstallmentEntityLoader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);
    CompanySourceCredentialDto companySourceCredentialDto = _billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);
    var businessPlaceId = companySourceCredentialDto.BusinessPlaceId;

    //valid e preenchimentos da medição
    AssertMeasurementToAllowBill(measurement);
    SetMeasurementGroupNum(contract, measurement, setting);
    measurement.UsePartnerFromMeasurement = setting.UsePartnerFromMsrToCreatSalesDocMark;
    _contractService.FillUserFieldsTempInContract(contract, eYesNo.eYesNo_Yes);
    _measurementService.FillLines(measurement);
    _measurementService.FillUserFieldsWithValueTempInMeasurement(measurement, eYesNo.eYesNo_Yes);
    measurement.Lines.ForEach(c => _measurementLineService.FillUserFieldsTemp(c, eYesNo.eYesNo_Yes));
    // The measurement is set to waiting release and updated only after its lines and temporary
    // user fields are filled, and before the apportionment group is created from it.
    SetMeasurementWaitingReleaseAndPersist(measurement);

    //Create entities
    var measurementApportionment = _releaseInstallmentGroupService.CreateMeasurementApprortionmentsGroup(
      measurement, contract, setting, serverDate, 0);

    // The builder receives the measurement, contract, business place, classification and
    // apportionment only now that they exist, and is then passed to AddMeasurementApportionment.
    releaseOrderParamsBuilder
      .SetMeasurement(measurement)
      .SetContract(contract)
      .SetBplId(businessPlaceId)
      .SetClassification(classificationDto)
      .SetMsrApportionment(measurementApportionment);

    // Exactly one document creation context is produced per released measurement.
    List<ReleaseDocumentCreationContext> documentCreationContexts = new List<ReleaseDocumentCreationContext>
    {
      //add measurement apportionment
      await _releaseInstallmentGroupService.AddMeasurementApportionment(
      releaseOrderParamsBuilder, contract, classificationDto, measurement, measurementApportionment)
    };

    return new ReleaseCreationContext(measurement, documentCreationContexts, companySourceCredentialDto);
  }

  private void SetMeasurementWaitingReleaseAndPersist(Measurement measurement)
  {
    measurement.SetWaitingRelease();
    _measurementService.UpdateApprovedMeasurement(measurement);
  }

  private void SetMeasurementGroupNum(Contract contract, Measurement measurement, Setting setting)
  {
    // With UseGroupNumFromMeasurement on, the contract's MeasurementGroupNum becomes a pair
    // flagged true, holding the measurement's GroupNum converted by To<short>; otherwise the
    // contract keeps its value.
    if (setting.UseGroupNumFromMeasurement)
      contract.MeasurementGroupNum = new KeyValuePair<bool, int>(true, measurement.GroupNum.To<short>());
  }

  /// <summary>
  /// Three rules are checked in order: a measurement already allowed for billing is rejected, one
  /// that is not approved is rejected, and one whose DueDate is still DateTime.MinValue is
  /// rejected. Each exception carries the sequence number and the contract id.
  /// </summary>
  private void AssertMeasurementToAllowBill(Measurement measurement)
  {
    if (measurement.IsAllowedToBilling())
      throw new MeasurementAlreadyBillingException(measurement.SequenceNumber, measurement.ContractId);
    
    if (!measurement.IsApproved())
      throw new MeasurementAlreadyApprovedException(measurement.SequenceNumber, measurement.ContractId);

    if (measurement.DueDate == DateTime.MinValue)
      throw new MeasurementDueDateToAllowNotDefinedException(measurement.SequenceNumber, measurement.ContractId);
  }
}
