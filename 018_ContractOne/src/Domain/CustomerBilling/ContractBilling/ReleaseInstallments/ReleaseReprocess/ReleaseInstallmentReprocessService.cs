/*
 * Reprocesses a batch of measurement apportionments that are waiting for release, building one
 * marketing document for each apportionment and saving it to the ERP. For each document, the code
 * first loads the apportionment, its contract, the company credentials and the measurement. It
 * then builds release order parameters inside a transaction and creates the document through
 * either the group or the simple release service. After that transaction is completed and
 * disposed, the document is saved through the Service Layer or the DI API, and the apportionment
 * is updated with the result. A failure on one document is written to history and added to the
 * shared response, and the loop moves on to the next document.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using static ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.ServiceLayer.Exceptions;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using System.Transactions;
using ContractOne.Common.Enums;
using ContractOne.Common.Extentions;
using static ContractOne.Common.Extentions.ConvertExtentions;
using static ContractOne.Common.Extentions.StringExtentions;
using static ContractOne.Common.Localizations.LanguageExtension;
using IMeasurementLineService = ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineService;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess
{
    public class ReleaseInstallmentReprocessService : IReleaseInstallmentReprocessService
    {
        #region CONSTRUCTORS

        private readonly IServerDate _serverDate;
        private readonly IAttemptCounter _attemptCounter;
        private readonly ISettingService _settingService;
        private readonly IContractService _contractService;
        private readonly IMeasurementService _measurementService;
        private readonly IInstallmentService _installmentService;
        private readonly ITransactionControl _transactionControl;
        private readonly IPercentageCalculator _percentageCalculator;
        private readonly IReleaseOrderSlService _releaseOrderSlService;
        private readonly IMeasurementLineService _measurementLineService;
        private readonly IReleaseOrderDiApiService _releaseOrderDiApiService;
        private readonly IBillingCalcParamsBuilder _billingCalcParamsBuilder;
        private readonly IReleaseOrderGroupService _releaseOrderGroupService;
        private readonly IReleaseOrderSimpleService _releaseOrderSimpleService;
        /// <summary>
        /// Holds lists that AllowBilling clears through CleanLists at the start of every non-empty
        /// batch, before any contract or company lookup.
        /// </summary>
        private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
        private readonly IMeasurementApportionmentService _measurementApportionmentService;
        private readonly IMeasurementApportionmentReleaseService _measurementApportionmentReleaseService;
        private readonly IMeasurementApportionmentHistPersistenceService _measurementApportionmentHistPersistenceService;

        public ReleaseInstallmentReprocessService(IServerDate serverDate, IAttemptCounter attemptCounter, ISettingService settingService
                                                 , IContractService contractService, IMeasurementService measurementService, IInstallmentService installmentService
                                                 , ITransactionControl transactionControl, IPercentageCalculator percentageCalculator, IReleaseOrderSlService releaseOrderSlService, IMeasurementLineService measurementLineService
                                                 , IReleaseOrderDiApiService releaseOrderDiApiService, IBillingCalcParamsBuilder billingCalcParamsBuilder
                                                 , IReleaseOrderGroupService releaseOrderGroupService, IReleaseOrderSimpleService releaseOrderSimpleService
                                                 , IBillingInstallmentEntityLoader billingInstallmentEntityLoader
                                                 , IMeasurementApportionmentService measurementApportionmentService
                                                 , IMeasurementApportionmentReleaseService measurementApportionmentReleaseService
                                                 , IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
        {
            _serverDate = serverDate;
            _attemptCounter = attemptCounter;
            _settingService = settingService;
            _contractService = contractService;
            _measurementService = measurementService;
            _installmentService = installmentService;
            _transactionControl = transactionControl;
            _percentageCalculator = percentageCalculator;
            _measurementLineService = measurementLineService;
            _measurementApportionmentService = measurementApportionmentService;
            _measurementApportionmentReleaseService = measurementApportionmentReleaseService;
            _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
            _releaseOrderSlService = releaseOrderSlService;
            _releaseOrderDiApiService = releaseOrderDiApiService;
            _billingCalcParamsBuilder = billingCalcParamsBuilder;
            _releaseOrderGroupService = releaseOrderGroupService;
            _releaseOrderSimpleService = releaseOrderSimpleService;
            _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Returns an empty response for empty input without clearing the loader lists or reading
        /// settings. Otherwise settings and payload configuration are read once and shared by every
        /// document in the batch. The progress callback may be null; it receives a percentage after
        /// each document. For example, with 4 documents, the second call receives
        /// CalcPercentageProcess(2, 4).
        /// </summary>
        public async Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs, IEnumerable<DocumentToAllowDto> installmentToAllowDtos, BillingCalculationProcess billCalcProcess)
        {
            var responses = new ContractOneResultResponse();
            if (!installmentToAllowDtos.Any()) return responses;
            
            _billingInstallmentEntityLoader.CleanLists();

            var index = 0;
            var qtdDocs = installmentToAllowDtos.Count();
            var setting = _settingService.Get();
            // UseServiceLayer from this configuration later decides, for every save in the batch,
            // whether the Service Layer or the DI API path is used.
            var payloadStorageConf = new PayloadStorageConfig(
                setting.SaveServiceLayerPayload,
                setting.ServiceLayerPayloadPath,
                setting.UseServiceLayer
            );

            foreach (var dto in installmentToAllowDtos)
            {
                // Each document is awaited before the next one starts, so documents are processed
                // one at a time in input order. Exceptions are caught inside the call, so one
                // failing document does not stop the loop.
                await ProcessAllowBillingReprocess(billCalcProcess, responses, setting, payloadStorageConf, dto).ConfigureAwait(false);
                // Pre-increment makes the first document report 1 of qtdDocs, and the last one
                // report qtdDocs of qtdDocs.
                progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess((++index), qtdDocs));
            }

            return responses;
        }

        /// <summary>
        /// A null context means the apportionment was not waiting release; that document is skipped
        /// silently, with no error and no history entry.
        /// </summary>
        private async Task ProcessAllowBillingReprocess(BillingCalculationProcess billCalcProcess, ContractOneResultResponse responses, Setting setting
                                                        , PayloadStorageConfig payloadStorageConf, DocumentToAllowDto dto)
        {
            try
            {
                var releaseCreationContext = AllowBilling(billCalcProcess, setting, dto);
                if (releaseCreationContext == null) return;

                await SaveDocumentsAndUpdateMeasurementApportionments(releaseCreationContext, payloadStorageConf)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Any exception, from building or from saving, is written to the apportionment
                // history with all nested messages joined by newlines. It is also added as an
                // error keyed by the document id, with a message naming the contract, the document
                // and the top-level exception message.
                _measurementApportionmentHistPersistenceService.SaveHist(
                    new SaveMeasurementApportionmentHistContext(dto.DocumentToAllowId, ex.GetAllMessages("\n")));
                responses.result.AddError(dto.DocumentToAllowId,
                    i18n("Contrato: {0} | Documento: {1} - {2}", dto.ContractId, dto.DocumentToAllowId, ex.Message));
            }
        }

        /// <summary>
        /// Reads the server date once and uses it for both the release parameters and the billing
        /// calculation parameters, so both carry the same date. Complete is reached only when
        /// building returns without throwing, which includes the null case. The later save runs
        /// after this transaction has already been disposed.
        /// </summary>
        private ReleaseCreationContext AllowBilling(BillingCalculationProcess billCalcProcess, Setting setting, DocumentToAllowDto dto)
        {
            var serverDate = _serverDate.GetServerDate();

            using var transactionControl = _transactionControl.StartTrans();

            // A new builder is created for each document, so the per-document values set later
            // start from a fresh builder every time.
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder = new ReleaseOrderParamsBuilder()
                                                                       .SetSetting(setting)
                                                                       .SetServerDate(serverDate)
                                                                       .SetBillingCalculationProcess(billCalcProcess)
                                                                       .SetBillingCalcParams(_billingCalcParamsBuilder.SetServerDate(serverDate).Build());

            var releaseCreationContext = AllowBilling(dto, releaseOrderParamsBuilder);

            transactionControl.Complete();

            return releaseCreationContext;
        }

        /// <summary>
        /// The apportionment status is checked before anything else is loaded. Measurement lines,
        /// temporary user fields and apportionment lines are all filled before validation and
        /// parameter building, because the release services read them from the parameters.
        /// </summary>
        private ReleaseCreationContext AllowBilling(DocumentToAllowDto dto, IReleaseOrderParamsBuilder releaseOrderParamsBuilder)
        {
            var msrApportionment = _measurementApportionmentService.Get(dto.DocumentToAllowId);
            var measurementId = msrApportionment.MeasurementId;
            // Returning null here makes the caller skip both the save step and the measurement
            // update for this document.
            if (!msrApportionment.IsWaitingRelease()) return null;

            var contract = _contractService.Get(msrApportionment.ContractId);
            var classificationAllowFutureDeliveyInvoiceDTO = _billingInstallmentEntityLoader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);
            var companySourceCredentialDto = _billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);
            var bplId = companySourceCredentialDto.BusinessPlaceId;
            var measurement = _measurementService.Get(msrApportionment.MeasurementId);

            _measurementService.FillLines(measurement);
            _measurementService.FillUserFieldsWithValueTempInMeasurement(measurement, eYesNo.Yes);
            measurement.Lines.ForEach(c => _measurementLineService.FillUserFieldsTemp(c, eYesNo.Yes));
            _measurementApportionmentService.FillLines(msrApportionment);

            // Throws MeasurementNotWaitingReleasedException when the measurement itself is no
            // longer waiting release, even though the apportionment is. The transaction is then
            // left without Complete, and the caller records the error.
            ValidBeforeAllowReprocess(measurementId, measurement);

            contract.CheckIfWasActived();
            _contractService.FillUserFieldsTempInContract(contract, eYesNo.Yes);

            var releaseOrderParams = releaseOrderParamsBuilder.SetMeasurement(measurement)
                .SetContract(contract)
                .SetBplId(bplId)
                .SetClassification(classificationAllowFutureDeliveyInvoiceDTO)
                .SetMsrApportionment(msrApportionment)
                .Build();

            // Exactly one marketing document is produced for each apportionment.
            var marketingDocument = CreateMarketingDocumentByApportionmentType(msrApportionment, releaseOrderParams);

            return BuildReleaseCreationContext(msrApportionment, companySourceCredentialDto, measurement, marketingDocument);
        }

        /// <summary>
        /// Chooses the builder by whether the apportionment has lines. For example, an
        /// apportionment with 3 lines goes to the group service, while one with 0 lines goes to the
        /// simple service, which needs its InstallmentId.
        /// </summary>
        private IMarketingDocument CreateMarketingDocumentByApportionmentType(MeasurementApportionment measurementApportionment, IReleaseOrderParams releaseOrderParams)
        {
            return measurementApportionment.Lines.Count > 0 
                ? CreateGroupMarketingDocument(releaseOrderParams) 
                : CreateSimpleMarketingDocument(releaseOrderParams, measurementApportionment.InstallmentId);
        }

        /// <summary>
        /// The context holds a list, but here it always contains a single entry that pairs the
        /// document with its apportionment.
        /// </summary>
        private static ReleaseCreationContext BuildReleaseCreationContext(MeasurementApportionment measurementApportionment
                                                                        , CompanySourceCredentialDto companySourceCredentialDto
                                                                        , Measurement measurement, IMarketingDocument marketingDocument)
        {
            var releaseDocumentCreationContexts = new List<ReleaseDocumentCreationContext>();
            releaseDocumentCreationContexts.Add(new ReleaseDocumentCreationContext(marketingDocument, measurementApportionment));
            return new ReleaseCreationContext(measurement, releaseDocumentCreationContexts, companySourceCredentialDto);
        }

        /// <summary>
        /// The installment must be closed; otherwise InstallmentNotClosedException aborts this
        /// document before the simple service is called.
        /// </summary>
        private IMarketingDocument CreateSimpleMarketingDocument(IReleaseOrderParams releaseOrderParams, int installmentId)
        {
            var installment = _installmentService.Get(installmentId);
            ValidInstallmentStatus(installmentId, installment);

            return _releaseOrderSimpleService.CreateMarketingDocument(releaseOrderParams, installment);
        }

        private IMarketingDocument CreateGroupMarketingDocument(IReleaseOrderParams releaseOrderParams)
        {
            return _releaseOrderGroupService.CreateMarketingDocument(releaseOrderParams);
        }

        /// <summary>
        /// Each entry is saved through RetryHelper, which retries only when the exception is
        /// DocumentNotFoundException; any other exception propagates to
        /// ProcessAllowBillingReprocess. The apportionment is updated with each save result. The
        /// measurement update comes only after all entries are saved, so an exception skips it.
        /// </summary>
        private async Task SaveDocumentsAndUpdateMeasurementApportionments(ReleaseCreationContext releaseCreationContext, PayloadStorageConfig payloadStorageConfig)
        {
            foreach (var invoiceStagingData in releaseCreationContext.ReleaseDocumentCreationContexts)
            {
                var processAuthAlternativeReturn =
                    await RetryHelper.ExecuteWithRetryAsync(_attemptCounter,
                            () => SaveDocumentAndUpdateMeasurementApportionment(payloadStorageConfig, invoiceStagingData, releaseCreationContext.CompanySourceCredential.ServiceLayerUserCredentials),
                            ex => ex is DocumentNotFoundException)
                        .ConfigureAwait(false);

                _measurementApportionmentReleaseService.UpdateByReleaseResult(invoiceStagingData.MeasurementApportionment, processAuthAlternativeReturn);
            }

            UpdateMeasurement(releaseCreationContext.Measurement);
        }

        /// <summary>
        /// Routes by the UseServiceLayer setting: the Service Layer path is awaited and uses the
        /// company's Service Layer credentials, while the DI API path runs synchronously without
        /// them.
        /// </summary>
        private async Task<IProcessAuthorizationAlternativeReturn> SaveDocumentAndUpdateMeasurementApportionment(
            PayloadStorageConfig payloadStorageConfig,
            ReleaseDocumentCreationContext invoiceStagingData,
            ServiceLayer.ValueObjects.ServiceLayerUserCredentials serviceLayerUserCredentials)
        {
            if (payloadStorageConfig.UseServiceLayer)
            {
                return await _releaseOrderSlService.SaveDocumentAndUpdateMeasurementApportionment(
                    invoiceStagingData.MarketingDocument,
                    payloadStorageConfig,
                    invoiceStagingData.MeasurementApportionment,
                    serviceLayerUserCredentials).ConfigureAwait(false);
            }

            return _releaseOrderDiApiService.SaveDocumentAndUpdateMeasurementApportionment(
                invoiceStagingData.MarketingDocument,
                payloadStorageConfig,
                invoiceStagingData.MeasurementApportionment);
        }

        /// <summary>
        /// The measurement is marked billing allowed only when none of its apportionments is still
        /// waiting release. For example, if a measurement has two apportionments and one is still
        /// waiting, this returns without changing anything.
        /// </summary>
        private void UpdateMeasurement(Measurement measurement)
        {
            if (_measurementApportionmentService.ExistMeasurementApportionmentWaitingRelease(measurement.Id)) return;

            measurement.SetBillingAllowed();
            _measurementService.Update(measurement);
        }

        /// <summary>
        /// Guards against releasing a measurement whose status has moved on since the apportionment
        /// was queued.
        /// </summary>
        private static void ValidBeforeAllowReprocess(int measurementId, Measurement measurement)
        {
            if (!measurement.IsWaitingRelease())
                throw new MeasurementNotWaitingReleasedException(measurementId);
        }

        /// <summary>
        /// The simple path requires a closed installment; the exception carries the installment id
        /// for the error message.
        /// </summary>
        private static void ValidInstallmentStatus(int installmentId, Installment installment)
        {
            if (!installment.IsClosed())
                throw new InstallmentNotClosedException(installmentId);
        }
        #endregion
    }
}
