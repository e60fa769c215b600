/*
 * Records a measurement against a contract's open installments and stores measurement
 * apportionments with their lines. It then creates one release document per apportionment and
 * marks the measurement billable once none is still waiting for release.
 * SaveMeasurementAndCloseOpenedInstallments runs a fixed sequence: contract check and user-field
 * fill, additive validation, closing each installment, saving the measurement, and linking the
 * installments to the new measurement id. SaveDocumentsAndUpdateMeasurementApportionments walks
 * the non-null document contexts one at a time. For each, it saves a marketing document through
 * Service Layer or DI API with retry, or uses a default approved result, and writes that result
 * onto the context's apportionment.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public class ReleaseInstallmentProcessService(
	Contracts.ContractLines.Installments.IInstallmentRepository installmentRepository,
	IAttemptCounter attemptCounter,
	IMeasurementService measurementService,
	IContractService contractService,
	IContractAdditiveService contractAdditiveService,
	IReleaseOrderSlService releaseOrderSlService,
	IReleaseOrderDiApiService releaseOrderDiApiService,
	IMeasurementApportionmentService measurementApportionmentService,
	IMeasurementApportionmentLineService measurementApportionmentLineService,
	IMeasurementApportionmentReleaseService measurementApportionmentReleaseService)
	: IReleaseInstallmentProcessService
{
	private readonly IInstallmentRepository _installmentRepository = installmentRepository;
	private readonly IAttemptCounter _attemptCounter = attemptCounter;
	private readonly IMeasurementService _measurementService = measurementService;
	private readonly IContractService _contractService = contractService;
	private readonly IContractAdditiveService _contractAdditiveService = contractAdditiveService;
	private readonly IReleaseOrderSlService _releaseOrderSlService = releaseOrderSlService;
	private readonly IReleaseOrderDiApiService _releaseOrderDiApiService = releaseOrderDiApiService;
	private readonly IMeasurementApportionmentService _measurementApportionmentService = measurementApportionmentService;
	private readonly IMeasurementApportionmentLineService _measurementApportionmentLineService = measurementApportionmentLineService;
	private readonly IMeasurementApportionmentReleaseService _measurementApportionmentReleaseService = measurementApportionmentReleaseService;

	/// <summary>
	/// The steps run in this order on purpose. Installments are closed before the measurement is
	/// saved, so an installment that is no longer open throws before any measurement is added.
	/// Linking comes last because it needs the id that the save must produce.
	/// </summary>
	public void SaveMeasurementAndCloseOpenedInstallments(Contract contract, Setting setting, 
		List<Installment> installments, Measurement measurement, DateTime serverDate)
	{
		PrepareContractForBilling(contract);
		ValidateContractAdditives(contract.Id);
		CloseOpenedInstallments(installments);
		SaveMeasurement(measurement, setting, contract, serverDate);
		LinkInstallmentsToMeasurement(installments, measurement.Id);
	}

	private void CloseOpenedInstallments(List<Installment> installments)
	{
		foreach (var installment in installments)
		{
			// SetClose only changes the status in memory; PersistClosedInstallment writes it, and
			// only to a row that is still open.
			installment.SetClose();
			PersistClosedInstallment(installment);
		}
	}

	private void LinkInstallmentsToMeasurement(List<Installment> installments, int measurementId)
	{
		foreach (var installment in installments)
		{
			// Both the in-memory installment and its stored row get the id, so the caller's list
			// matches what was persisted.
			installment.MeasurementId = measurementId;

			_installmentRepository.UpdateInstallmentMeasurement(installment.Id, measurementId);
		}
	}

	private void PrepareContractForBilling(Contract contract)
	{
		contract.CheckIfWasActived();
		_contractService.FillUserFieldsTempInContract(contract, eYesNo.Yes);
	}

	private void ValidateContractAdditives(int contractId)
	{
		_contractAdditiveService.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
	}

	private void SaveMeasurement(Measurement measurement, Setting setting, Contract contract, DateTime serverDate)
	{
		_measurementService.Add(measurement, setting, contract, serverDate);
		// A measurement the save left without an id would link the installments to nothing.
		if (measurement.Id == 0)
			throw new MeasurementEqualsNullException();
	}

	private void PersistClosedInstallment(Installment installment)
	{
		// The filter limits the update to this installment's row while it is still open, so the
		// affected-row count shows whether it was open at write time; a count of 0 becomes
		// InstallmentIsNotOpenException.
		int updatedRows = _installmentRepository.UpdateOpenedInstallmentStatus(
			InstallmentFilter.GetOpenInstallmentByKey(installment.Id),
			installment.InstallmentStatusEnum);

		if (updatedRows == 0)
			throw new InstallmentIsNotOpenException(installment.Id);
	}

	/// <summary>
	/// The header is added before its lines because each line copies msrApportionment.Id as read
	/// after that Add; running the lines first would give them the id the header had before it was
	/// saved.
	/// </summary>
	public void AddMeasurementApportionment(MeasurementApportionment msrApportionment)
	{
		_measurementApportionmentService.Add(msrApportionment);
		AddMeasurementApportionmentLines(msrApportionment);
	}

	private void AddMeasurementApportionmentLines(MeasurementApportionment msrApportionment)
	{
		foreach (var line in msrApportionment.Lines)
		{
			AddMeasurementApportionmentLine(msrApportionment, line);
		}
	}

	private void AddMeasurementApportionmentLine(MeasurementApportionment msrApportionment, MeasurementApportionmentLine line)
	{
		line.MeasurementApportionmentId = msrApportionment.Id;
		_measurementApportionmentLineService.Add(line);
	}

	/// <summary>
	/// Documents are processed before the measurement update, so UpdateMeasurement's
	/// waiting-release check sees the statuses the loop has just written.
	/// </summary>
	public async Task SaveDocumentsAndUpdateMeasurementApportionments(ReleaseCreationContext releaseCreationContext,
		PayloadStorageConfig payloadStorageConfig)
	{
		await ProcessValidReleaseContextsAsync(releaseCreationContext, payloadStorageConfig).ConfigureAwait(false);
		UpdateMeasurement(releaseCreationContext.Measurement);
	}

	private async Task ProcessValidReleaseContextsAsync(ReleaseCreationContext releaseCreationContext, PayloadStorageConfig payloadStorageConfig)
	{
		// Null entries are filtered out here, so later steps can read context members without a
		// null check.
		IEnumerable<ReleaseDocumentCreationContext> contexts = releaseCreationContext.ReleaseDocumentCreationContexts
			.Where(context => context != null);
		await ProcessReleaseContextsAsync(releaseCreationContext, payloadStorageConfig, contexts).ConfigureAwait(false);
	}

	private async Task ProcessReleaseContextsAsync(ReleaseCreationContext releaseCreationContext, PayloadStorageConfig payloadStorageConfig,
		IEnumerable<ReleaseDocumentCreationContext> contexts)
	{
		// Contexts are awaited one after another, not in parallel. An exception from one context
		// stops the remaining ones, and because it propagates, UpdateMeasurement is never reached.
		foreach (var context in contexts)
		{
			await UpdateReleaseResultAsync(releaseCreationContext, payloadStorageConfig, context).ConfigureAwait(false);
		}
	}

	private async Task UpdateReleaseResultAsync(ReleaseCreationContext releaseCreationContext, PayloadStorageConfig payloadStorageConfig,
		ReleaseDocumentCreationContext context)
	{
		IProcessAuthorizationAlternativeReturn processAuthAlternativeReturn =
			await ProcessReleaseContextAsync(releaseCreationContext, payloadStorageConfig, context).ConfigureAwait(false);
		// Every processed context updates its apportionment, whether the result came from a saved
		// document or from BuildApprovedReleaseResult.
		_measurementApportionmentReleaseService.UpdateByReleaseResult(context.MeasurementApportionment, processAuthAlternativeReturn);
	}

	private async Task<IProcessAuthorizationAlternativeReturn> ProcessReleaseContextAsync(ReleaseCreationContext releaseCreationContext,
		PayloadStorageConfig payloadStorageConfig, ReleaseDocumentCreationContext context)
	{
		// A context without a marketing document creates nothing and gets an approved result with
		// DocEntry 0.
		if (context.HasMarketingDocument)
			return await SaveDocumentWithRetryAsync(releaseCreationContext, payloadStorageConfig, context).ConfigureAwait(false);

		return BuildApprovedReleaseResult();
	}

	private async Task<IProcessAuthorizationAlternativeReturn> SaveDocumentWithRetryAsync(
		ReleaseCreationContext releaseCreationContext,
		PayloadStorageConfig payloadStorageConfig,
		ReleaseDocumentCreationContext context)
	{
		// The predicate marks only Sbo DocumentNotFoundException as retryable; the number of
		// attempts and any delay between them are up to the attempt counter.
		return await _attemptCounter.ExecuteWithRetryAsync(
			() => SaveDocumentAndUpdateMeasurementApportionment(payloadStorageConfig,
				context,
				releaseCreationContext.CompanySourceCredential.ServiceLayerUserCredentials),
			ex => ex is Sbo.Documents.Exceptions.DocumentNotFoundException).ConfigureAwait(false);
	}

	private static IProcessAuthorizationAlternativeReturn BuildApprovedReleaseResult() => new ProcessAuthorizationAlternativeReturn()
	{
		DocEntry = 0,
		PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved,
	};

	private async Task<IProcessAuthorizationAlternativeReturn> SaveDocumentAndUpdateMeasurementApportionment(
		PayloadStorageConfig payloadStorageConfig,
		ReleaseDocumentCreationContext invoiceStagingData,
		ServiceLayer.ValueObjects.ServiceLayerUserCredentials serviceLayerUserCredentials)
	{
		// UseServiceLayer chooses the asynchronous Service Layer call, which takes the company's
		// Service Layer user credentials; otherwise the synchronous DI API call is used, and it
		// takes no credentials.
		if (payloadStorageConfig.UseServiceLayer)
		{
			return await _releaseOrderSlService.SaveDocumentAndUpdateMeasurementApportionment(invoiceStagingData.MarketingDocument,
				payloadStorageConfig,
				invoiceStagingData.MeasurementApportionment,
				serviceLayerUserCredentials).ConfigureAwait(false);
		}

		return _releaseOrderDiApiService.SaveDocumentAndUpdateMeasurementApportionment(invoiceStagingData.MarketingDocument,
			payloadStorageConfig,
			invoiceStagingData.MeasurementApportionment);
	}

	private void UpdateMeasurement(Measurement measurement)
	{
		// While any apportionment of this measurement still waits for release, the measurement is
		// left unchanged; billing is allowed only once none is waiting.
		if (_measurementApportionmentService.ExistMeasurementApportionmentWaitingRelease(measurement.Id)) return;

		measurement.SetBillingAllowed();
		_measurementService.Update(measurement);
	}

    /// <summary>
    /// Wraps the single apportionment as one DocumentToBillDto carrying its Id and ContractId, then
    /// awaits billingInstallmentBase.Bill with null as the first argument and true as the last.
    /// </summary>
    public async Task Bill(IBillingInstallmentBase billingInstallmentBase, MeasurementApportionment msrApp)
    {
        var viewModels = new List<DocumentToBillDto>
        {
            new() { Id = msrApp.Id, ContractId = msrApp.ContractId }
        };

        await billingInstallmentBase.Bill(null, viewModels, true);
    }
}
