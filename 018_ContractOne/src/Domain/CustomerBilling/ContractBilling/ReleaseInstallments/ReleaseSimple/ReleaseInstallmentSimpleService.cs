/*
 * Releases open contract installments for billing, one document at a time. For each item, an
 * installment is loaded and checked as open, and a measurement is created and saved from it inside
 * a transaction. Then a measurement apportionment is built for every effective apportionment of
 * each measured line. Each apportionment is either billed at once, approved without a sales order,
 * or paired with a marketing document. Once that transaction is completed, the persistence service
 * saves the documents and updates the apportionments. A failure in either phase writes history
 * records and becomes an error for that document only, and processing moves on to the next item.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Services;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple
{
    /// <summary>
    /// Orchestrates the release flow. It owns no state of its own apart from the injected services,
    /// but the entity loader it shares is cleared at the start of each batch.
    /// </summary>
    public class ReleaseInstallmentSimpleService : IReleaseInstallmentSimpleService
    {
        private readonly IServerDate _serverDate;
        private readonly ISettingService _settingService;
        private readonly IContractService _contractService;
        private readonly IInstallmentService _installmentService;
        private readonly ITransactionControl _transactionControl;
        private readonly IApportionmentService _apportionmentService;
        private readonly IPercentageCalculator _percentageCalculator;
        private readonly IBillingCalcParamsBuilder _billingCalcParamsBuilder;
        private readonly IReleaseOrderSimpleService _releaseOrderSimpleService;
        private readonly IBillingInstallmentEntityLoader _billingInstallmentEntityLoader;
        private readonly IBillingInstallmentSimpleService _billingInstallmentSimpleService;
        private readonly IMeasurementApportionmentService _measurementApportionmentService;
        private readonly IInstallmentHistPersistenceService _installmentHistPersistenceService;
        private readonly IReleaseInstallmentProcessService _releaseInstallmentPersistenceService;
        private readonly IReleaseInstallmentMeasurementCreateService _releaseInstallmentMeasurementCreateService;
        private readonly IMeasurementApportionmentHistPersistenceService _measurementApportionmentHistPersistenceService;

        /// <summary>
        /// Stores each injected dependency unchanged; no work happens here.
        /// </summary>
        public ReleaseInstallmentSimpleService(
            IServerDate serverDate,
            ISettingService settingService,
            IContractService contractService,
            IInstallmentService installmentService,
            ITransactionControl transactionControl,
            IApportionmentService apportionmentService,
            IPercentageCalculator percentageCalculator,
            IBillingCalcParamsBuilder billingCalcParamsBuilder,
            IReleaseOrderSimpleService releaseOrderSimpleService,
            IBillingInstallmentEntityLoader billingInstallmentEntityLoader,
            IBillingInstallmentSimpleService billingInstallmentSimpleService,
            IMeasurementApportionmentService measurementApportionmentService,
            IInstallmentHistPersistenceService installmentHistPersistenceService,
            IReleaseInstallmentProcessService releaseInstallmentPersistenceService,
            IReleaseInstallmentMeasurementCreateService releaseInstallmentMeasurementCreateService,
            IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
        {
            _serverDate = serverDate;
            _settingService = settingService;
            _contractService = contractService;
            _installmentService = installmentService;
            _transactionControl = transactionControl;
            _apportionmentService = apportionmentService;
            _percentageCalculator = percentageCalculator;
            _billingCalcParamsBuilder = billingCalcParamsBuilder;
            _releaseOrderSimpleService = releaseOrderSimpleService;
            _billingInstallmentEntityLoader = billingInstallmentEntityLoader;
            _billingInstallmentSimpleService = billingInstallmentSimpleService;
            _measurementApportionmentService = measurementApportionmentService;
            _installmentHistPersistenceService = installmentHistPersistenceService;
            _releaseInstallmentPersistenceService = releaseInstallmentPersistenceService;
            _releaseInstallmentMeasurementCreateService = releaseInstallmentMeasurementCreateService;
            _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
        }

        /// <summary>
        /// Processes the documents one after another, never in parallel. It returns a single
        /// response whose errors are keyed by DocumentToAllowId. Documents that succeed add nothing
        /// to the response, so an empty error list means every document was released.
        /// </summary>
        public async Task<ContractOneResultResponse> AllowBilling(Action<int> progressBarArgs, IEnumerable<DocumentToAllowDto> installmentToAllowDtos, BillingCalculationProcess billCalcProcess)
        {
            ContractOneResultResponse responses = new();

            // With no input it returns an empty response before any setting is read or the loader
            // is cleared.
            if (!installmentToAllowDtos.Any())
                return responses;

            // Called once per batch before any document, so whatever the loader holds from an
            // earlier call does not carry into this one.
            _billingInstallmentEntityLoader.CleanLists();

            int index = 0;
            int qtdDocs = installmentToAllowDtos.Count();
            // Settings are read once and shared by every document in the batch, so a change made
            // mid-batch is not seen until the next call.
            Setting setting = _settingService.Get();

            // Built only from settings and used only in the save phase, after each document's
            // transaction has finished.
            PayloadStorageConfig payloadStorageConf = new(setting.SaveServiceLayerPayload, setting.ServiceLayerPayloadPath, setting.UseServiceLayer);

            foreach (DocumentToAllowDto dto in installmentToAllowDtos)
            {
                await ProcessAllowBillingDocument(billCalcProcess, responses, setting, payloadStorageConf, dto)
                    .ConfigureAwait(false);

                // Runs after each document whether it succeeded or failed, because errors are
                // caught inside ProcessAllowBillingDocument. The pre-increment makes the last call
                // report the full count: with 4 documents the calculator receives (1,4), (2,4),
                // (3,4) and (4,4).
                progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(++index, qtdDocs));
            }

            return responses;
        }

        /// <summary>
        /// Runs the two phases in order: create and bill, then save documents. Any exception from
        /// either phase, including one rethrown after history is written, is turned into an error
        /// carrying the contract id, the document id and the exception message. It never
        /// propagates, so one bad document does not stop the batch.
        /// </summary>
        private async Task ProcessAllowBillingDocument(
            BillingCalculationProcess billCalcProcess,
            ContractOneResultResponse responses,
            Setting setting,
            PayloadStorageConfig payloadStorageConf,
            DocumentToAllowDto dto)
        {
            try
            {
                // If this phase throws, the save phase is never reached for this document.
                ReleaseCreationContext releaseCreationContext = await TryAllowBillingWithInstallmentHist(billCalcProcess, setting, dto)
                    .ConfigureAwait(false);
                await TrySaveDocumentsAndUpdateApportionment(payloadStorageConf, dto, releaseCreationContext)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                responses.result.AddError(dto.DocumentToAllowId,
                    LanguageExtension.i18n("Contrato: {0} | Documento: {1} - {2}", dto.ContractId, dto.DocumentToAllowId, ex.Message));
            }
        }

        /// <summary>
        /// Wraps the creation phase so that a failure first records installment history for this
        /// one document and is then rethrown. The error entry is added by the caller, not here.
        /// </summary>
        private async Task<ReleaseCreationContext> TryAllowBillingWithInstallmentHist(
            BillingCalculationProcess billCalcProcess,
            Setting setting,
            DocumentToAllowDto dto)
        {
            try
            {
                return await AllowBilling(billCalcProcess, setting, dto).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                SaveInstallmentsHists(new[] { dto }, ex);
                throw;
            }
        }

        /// <summary>
        /// Wraps the save phase. It runs after the creation transaction has been completed and
        /// disposed, so a failure here cannot undo the measurement already saved. Apportionment
        /// history is written instead, and the exception is rethrown to the caller.
        /// </summary>
        private async Task TrySaveDocumentsAndUpdateApportionment(
            PayloadStorageConfig payloadStorageConf,
            DocumentToAllowDto dto,
            ReleaseCreationContext releaseCreationContext)
        {
            try
            {
                await _releaseInstallmentPersistenceService.SaveDocumentsAndUpdateMeasurementApportionments(releaseCreationContext, payloadStorageConf)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Histories are written for all contexts of the document, not just the one that
                // failed.
                SaveMeasurementApportionmentHists(releaseCreationContext.ReleaseDocumentCreationContexts, ex);
                throw;
            }
        }

        /// <summary>
        /// Thin wrapper that hands the injected history service to the static helper.
        /// </summary>
        private void SaveMeasurementApportionmentHists(List<ReleaseDocumentCreationContext> releaseDocumentCreationContexts, Exception ex)
        {
            ReleaseInstallmentHistHelper.SaveMeasurementApportionmentHists(
                _measurementApportionmentHistPersistenceService,
                releaseDocumentCreationContexts,
                ex);
        }

        /// <summary>
        /// Thin wrapper like the one above, for installment history.
        /// </summary>
        private void SaveInstallmentsHists(IEnumerable<DocumentToAllowDto> documentsToAllow, Exception ex)
        {
            ReleaseInstallmentHistHelper.SaveInstallmentsHists(
                _installmentHistPersistenceService,
                documentsToAllow,
                ex);
        }

        /// <summary>
        /// Opens the transaction, prepares a fresh params builder for this document and runs the
        /// release steps. The server date is read once, and the same value goes into the release
        /// params and the billing calculation params, so every record built for the document shares
        /// one date.
        /// </summary>
        private async Task<ReleaseCreationContext> AllowBilling(BillingCalculationProcess billCalcProcess, Setting setting, DocumentToAllowDto dto)
        {
            DateTime serverDate = _serverDate.GetServerDate();

            using ITransactionControl tran = _transactionControl.StartTrans();

            // A new builder per document keeps the measurement, contract and apportionment set for
            // one document from leaking into the next.
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder = new ReleaseOrderParams.ReleaseOrderParamsBuilder()
                .SetSetting(setting)
                .SetServerDate(serverDate)
                .SetBillingCalculationProcess(billCalcProcess)
                .SetBillingCalcParams(_billingCalcParamsBuilder.SetServerDate(serverDate).Build());

            var releaseCreationContext = await AllowBilling(dto, releaseOrderParamsBuilder);

            // Reached only when every step returned without throwing. On any exception the
            // transaction is disposed without Complete being called.
            tran.Complete();
            return releaseCreationContext;
        }

        /// <summary>
        /// Builds everything needed to bill one installment. It loads the installment and checks it
        /// is open, loads the contract and its related data, and creates and saves the measurement.
        /// It then fills the builder and produces one document context per apportionment of each
        /// measured line.
        /// </summary>
        private async Task<ReleaseCreationContext> AllowBilling(DocumentToAllowDto dto, IReleaseOrderParamsBuilder releaseOrderParamsBuilder)
        {
            Installment installment = _installmentService.Get(dto.DocumentToAllowId);

            // A closed installment stops the document here, before any measurement is created. The
            // exception reaches TryAllowBillingWithInstallmentHist, which records history for it.
            if (!installment.IsOpen())
                throw new InstallmentIsNotOpenException(dto.DocumentToAllowId);

            // The measurement and persistence services take a list, so the single installment is
            // wrapped in one.
            List<Installment> installmentsList = new() { installment };

            // These values are read back from what the caller set on the builder, keeping this
            // method tied to the same date and setting.
            DateTime serverDate = releaseOrderParamsBuilder.Build().ServerDate;
            Setting setting = releaseOrderParamsBuilder.Build().Setting;

            Contract contract = _contractService.Get(installment.ContractId);
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto = _billingInstallmentEntityLoader.GetClassificationAllowFutureDeliveyInvoiceDTO(contract);

            // The company's source credential supplies the business place id, and the credential
            // is also returned in the context for the save phase.
            CompanySourceCredentialDto companySourceCredentialDto = _billingInstallmentEntityLoader.GetCompanySourceCredentialDto(contract.CompanyId);
            int businessPlaceId = companySourceCredentialDto.BusinessPlaceId;

            Measurement measurement = _releaseInstallmentMeasurementCreateService.CreateMeasurementAndSetValues(
                contract,
                installmentsList,
                releaseOrderParamsBuilder.Build().BillingCalculationProcess,
                serverDate);

            // The measurement is saved before any apportionment is built, inside the same
            // transaction, so later steps work on a persisted measurement.
            _releaseInstallmentPersistenceService.SaveMeasurementAndCloseOpenedInstallments(contract, setting, installmentsList, measurement, serverDate);

            // Measurement, contract, business place and classification are set only now, after
            // saving, and every later Build used for a marketing document includes them.
            releaseOrderParamsBuilder
                .SetMeasurement(measurement)
                .SetContract(contract)
                .SetBplId(businessPlaceId)
                .SetClassification(classificationDto);

            // The returned list holds one context per apportionment, in line order and then
            // apportionment order.
            List<ReleaseDocumentCreationContext> documentCreationContexts = await AddMeasurementApportionmentByMeasurementLines(releaseOrderParamsBuilder, installment, serverDate, setting, contract, classificationDto, measurement);

            return new ReleaseCreationContext(measurement, documentCreationContexts, companySourceCredentialDto);
        }

        private async Task<List<ReleaseDocumentCreationContext>> AddMeasurementApportionmentByMeasurementLines(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder,
            Installment installment,
            DateTime serverDate,
            Setting setting,
            Contract contract,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            Measurement measurement)
        {
            // Starts empty; if no line qualifies, the document still yields a context with an
            // empty list.
            List<ReleaseDocumentCreationContext> invoiceStagingDataList = new();

            // Lines that are not measured contribute no apportionments at all.
            foreach (MeasurementLine line in measurement.Lines.Where(c => c.IsMeasured()))
            {
                // The check depends on the measurement, not the line, so either every measured
                // line is processed or none is. When it fails, the loop skips everything and an
                // empty list is returned.
                if (!measurement.IsSalesOrderAllowedOrNone()) continue;

                await ProcessMeasurementLineApportionments(releaseOrderParamsBuilder, installment,
                    serverDate, setting, contract, classificationDto, measurement, invoiceStagingDataList, line);
            }

            return invoiceStagingDataList;
        }

        private async Task ProcessMeasurementLineApportionments(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder,
            Installment installment,
            DateTime serverDate,
            Setting setting,
            Contract contract,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            Measurement measurement,
            List<ReleaseDocumentCreationContext> invoiceStagingDataList,
            MeasurementLine line)
        {
            // Only apportionments effective on the server date for this contract line are used.
            List<Apportionment> apportionments = _apportionmentService.GetEffectiveApportionments(contract.Id, line.ContractLineId, serverDate);

            // A measured line without apportionments aborts the whole document, rolling into the
            // history-and-error path of the caller.
            if (apportionments.Count == 0)
                throw new ApportionmentDoesntFoundToContractException(line.ItemCode, line.ItemName, contract.Id);

            await ProcessApportionmentsForLine(releaseOrderParamsBuilder, installment, serverDate, setting,
                contract, classificationDto, measurement, invoiceStagingDataList, line, apportionments);
        }

        private async Task ProcessApportionmentsForLine(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder,
            Installment installment,
            DateTime serverDate,
            Setting setting,
            Contract contract,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            Measurement measurement,
            List<ReleaseDocumentCreationContext> invoiceStagingDataList,
            MeasurementLine line,
            List<Apportionment> apportionments)
        {
            // Produces one context per apportionment. For example, two measured lines with 3 and 1
            // apportionments yield 4 contexts.
            foreach (Apportionment apportionment in apportionments)
            {
                ReleaseDocumentCreationContext context = await BuildMeasurementApportionmentContext(
                    releaseOrderParamsBuilder, installment, serverDate, setting,
                    contract, classificationDto, measurement, line, apportionment);

                invoiceStagingDataList.Add(context);
            }
        }

        private async Task<ReleaseDocumentCreationContext> BuildMeasurementApportionmentContext(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder,
            Installment installment,
            DateTime serverDate,
            Setting setting,
            Contract contract,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            Measurement measurement,
            MeasurementLine line,
            Apportionment apportionment)
        {
            // The installment sequence and server date are stamped into each new measurement
            // apportionment.
            MeasurementApportionment measurementApportionment = _measurementApportionmentService
                .CreateMsrApportionmentToAllow(measurement, line, apportionment, contract, setting, installment.Sequence, serverDate);

            // The builder holds a single apportionment slot that is overwritten on every
            // iteration. It must be set before AddMeasurementApportionment builds params, or the
            // marketing document would use the previous apportionment.
            releaseOrderParamsBuilder.SetMsrApportionment(measurementApportionment);

            return await AddMeasurementApportionment(releaseOrderParamsBuilder, installment, classificationDto, line, measurementApportionment);
        }

        private async Task<ReleaseDocumentCreationContext> AddMeasurementApportionment(
            IReleaseOrderParamsBuilder releaseOrderParamsBuilder,
            Installment installment,
            ClassificationAllowFutureDeliveyInvoiceDTO classificationDto,
            MeasurementLine line,
            MeasurementApportionment measurementApportionment)
        {
            // Three outcomes, checked in this order. A line flagged to skip the sales order is
            // approved, added and billed right away, and it wins over the classification setting.
            // The returned context has no marketing document.
            if (line.NotCreateSalesOrder())
            {
                measurementApportionment.SetPreInvoiceStatusApproved();
                _releaseInstallmentPersistenceService.AddMeasurementApportionment(measurementApportionment);
                await _releaseInstallmentPersistenceService.Bill(_billingInstallmentSimpleService, measurementApportionment);
                return new ReleaseDocumentCreationContext(measurementApportionment);
            }

            // The classification suppresses the sales order for the whole contract. The
            // apportionment is approved and added but not billed here.
            if (classificationDto.NotCreateSalesOrder)
            {
                measurementApportionment.SetPreInvoiceStatusApproved();
                _releaseInstallmentPersistenceService.AddMeasurementApportionment(measurementApportionment);
                return new ReleaseDocumentCreationContext(measurementApportionment);
            }

            // Otherwise the status is left as created, and a marketing document is built from the
            // builder, which now includes this apportionment. It is returned with the
            // apportionment for saving in the second phase.
            _releaseInstallmentPersistenceService.AddMeasurementApportionment(measurementApportionment);
            IMarketingDocument marketingDocument = _releaseOrderSimpleService.CreateMarketingDocument(releaseOrderParamsBuilder.Build(), installment);
            return new ReleaseDocumentCreationContext(marketingDocument, measurementApportionment);
        }
    }
}
