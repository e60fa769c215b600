/*
 * Releases installment provisions by turning them into measurements and purchase orders. Release
 * validates the parameters and reads the settings and server date once. It then splits provisions
 * by business partner into simple ones, released one per provision, and grouped ones, released one
 * per contract and due day. Each release runs alone under a process-wide semaphore and inside its
 * own transaction: it loads and checks the open installments, adds a measurement, closes the
 * installments, and posts a purchase order through the DI API or the Service Layer. Only after
 * that does it mark the measurement approved and complete the transaction.
 */
using System.Threading;
using ContractOne.Common.Helpers;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;

using InstallmentDoesNotFoundException = ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions.InstallmentDoesNotFoundException;
namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionReleaseService : IInstallmentProvisionReleaseService
{
    /// <summary>
    /// Static with a count of 1, so every instance in the process shares it and only one release
    /// transaction runs at a time. WaitAsync lets waiting callers yield instead of blocking a
    /// thread.
    /// </summary>
    private static readonly SemaphoreSlim TransactionQueue = new(1, 1);
    
    /// <summary>
    /// Passed into the release context as the measurement comment, one text for single-provision
    /// releases and one for grouped releases.
    /// </summary>
    private const string SimpleComments  = "Medição gerada automaticamente para provisão";
    private const string GroupedComments = "Medição gerada automaticamente para provisão agrupada";

    private readonly IServerDate _serverDate;
    private readonly ISettingService _settingService;
    private readonly IInstallmentService _installmentService;
    private readonly IMeasurementService _measurementService;
    private readonly ITransactionControl _transactionControl;
    private readonly IInstallmentRepository _installmentRepository;
    private readonly IPercentageCalculator _percentageCalculator;
    private readonly ICompanySourceService _companySourceService;
    private readonly IBusinessPartnerService _businessPartnerService;
    private readonly IInstallmentProvisionContractValidationService _installmentProvisionContractValidationService;
    private readonly IInstallmentProvisionOrderService _installmentProvisionOrderService;
    private readonly IInstallmentProvisionOrderServiceLayerService _installmentProvisionOrderServiceLayerService;
    private readonly IInstallmentProvisionOrderDiApiService _installmentProvisionOrderDiApiService;
    private readonly IInstallmentProvisionMeasurementCreateService _installmentProvisionMeasurementCreateService;

    public InstallmentProvisionReleaseService(IServerDate serverDate,
        ISettingService settingService,
        IInstallmentService installmentService,
        IMeasurementService measurementService,
        ITransactionControl transactionControl,
        IInstallmentRepository installmentRepository,
        IPercentageCalculator percentageCalculator,
        ICompanySourceService companySourceService,
        IBusinessPartnerService businessPartnerService,
        IInstallmentProvisionContractValidationService installmentProvisionContractValidationService,
        IInstallmentProvisionOrderService installmentProvisionOrderService,
        IInstallmentProvisionOrderServiceLayerService installmentProvisionOrderServiceLayerService,
        IInstallmentProvisionOrderDiApiService installmentProvisionOrderDiApiService,
        IInstallmentProvisionMeasurementCreateService installmentProvisionMeasurementCreateService)
    {
        _serverDate = serverDate;
        _settingService = settingService;
        _installmentService = installmentService;
        _measurementService = measurementService;
        _transactionControl = transactionControl;
        _installmentRepository = installmentRepository;
        _percentageCalculator = percentageCalculator;
        _companySourceService = companySourceService;
        _businessPartnerService = businessPartnerService;
        _installmentProvisionContractValidationService = installmentProvisionContractValidationService;
        _installmentProvisionOrderService = installmentProvisionOrderService;
        _installmentProvisionOrderServiceLayerService = installmentProvisionOrderServiceLayerService;
        _installmentProvisionOrderDiApiService = installmentProvisionOrderDiApiService;
        _installmentProvisionMeasurementCreateService = installmentProvisionMeasurementCreateService;
    }

    public async Task Release(Action<int> progressBarArgs, IEnumerable<InstallmentProvisionDto> provisions,
        InstallmentProvisionReleaseParams releaseParams)
    {
        // Runs before settings or the database are touched, so bad dates fail before any work
        // starts.
        releaseParams.ValidateProvisionDates();

        // Materialized once so the count and both groupings enumerate the same items only once.
        var provisionList = provisions.ToList();

        var setting = _settingService.Get();
        var serverDate = _serverDate.GetServerDate();
        var payloadStorageConfig = new PayloadStorageConfig(setting.SaveServiceLayerPayload,
            setting.ServiceLayerPayloadPath, false);
        // The total is the count of all provisions, and both paths advance by the number of
        // provisions they handle, so the progress ends at the full total.
        var progress = new ReleaseProgress(provisionList.Count, progressBarArgs, _percentageCalculator);

        SplitSimpleAndGrouped(provisionList, releaseParams.ReleaseGroup, out var simpleProvisions,
            out var groupedProvisions);

        // Simple releases run before grouped ones. An exception stops the whole run, but releases
        // already finished have completed their own transactions.
        await ReleaseSimple(simpleProvisions, setting, serverDate, releaseParams, payloadStorageConfig, progress);
        await ReleaseGrouped(groupedProvisions, setting, serverDate, releaseParams, payloadStorageConfig, progress);
    }

    private void SplitSimpleAndGrouped(List<InstallmentProvisionDto> provisions,
        bool releaseGroup,
        out List<InstallmentProvisionDto> simpleProvisions,
        out List<InstallmentProvisionDto> groupedProvisions)
    {
        simpleProvisions = new List<InstallmentProvisionDto>();
        groupedProvisions = new List<InstallmentProvisionDto>();

        // One release-type lookup per distinct CardCode. A partner set to Grouped always goes to
        // the grouped list, and a partner with None follows the releaseGroup flag. Any other value
        // goes to the simple list, even when releaseGroup is true.
        foreach (var provisionGroup in provisions.GroupBy(c => c.CardCode))
        {
            var releaseInstallmentType = _businessPartnerService.GetReleaseInstallmentType(provisionGroup.Key);

            if (releaseInstallmentType == ReleaseInstallmentTypeEnum.Grouped ||
                (releaseInstallmentType == ReleaseInstallmentTypeEnum.None && releaseGroup))
                groupedProvisions.AddRange(provisionGroup);
            else simpleProvisions.AddRange(provisionGroup);
        }
    }

    private async Task ReleaseSimple(List<InstallmentProvisionDto> provisions,
        Setting setting,
        DateTime serverDate,
        InstallmentProvisionReleaseParams releaseParams,
        PayloadStorageConfig payloadStorageConfig,
        ReleaseProgress progress)
    {
        // The contract is fetched and validated once per contract id. Each provision then gets its
        // own context, transaction and measurement, and InstallmentId is set only on this simple
        // path.
        foreach (var contractProvisions in provisions.GroupBy(c => c.ContractId))
        {
            var contract = _installmentProvisionContractValidationService.GetValidContract(contractProvisions.Key);

            foreach (var provision in contractProvisions)
            {
                var context = CreateContext(contract, setting, serverDate, releaseParams, SimpleComments,
                    new List<InstallmentProvisionDto> { provision });
                context.InstallmentId = provision.Id;

                await Release(context, payloadStorageConfig);
                progress.Advance(1);
            }
        }
    }

    private async Task ReleaseGrouped(List<InstallmentProvisionDto> provisions,
        Setting setting,
        DateTime serverDate,
        InstallmentProvisionReleaseParams releaseParams,
        PayloadStorageConfig payloadStorageConfig,
        ReleaseProgress progress)
    {
        // Grouping uses the contract id and only the date part of the due date, and the anonymous
        // key compares by value. Two provisions of one contract due at 08:00 and 17:00 on the same
        // day share one measurement. The same day under two contracts gives two groups.
        foreach (var group in provisions.GroupBy(c => new { c.ContractId, DueDate = c.DueDate.Date }))
        {
            var groupProvisions = group.ToList();
            var contract = _installmentProvisionContractValidationService.GetValidContract(group.Key.ContractId);
            var context = CreateContext(contract, setting, serverDate, releaseParams, GroupedComments, groupProvisions);

            await Release(context, payloadStorageConfig);
            // Advances by the group size; a group of 3 provisions moves the counter by 3 at once.
            progress.Advance(groupProvisions.Count);
        }
    }

    private static InstallmentProvisionReleaseContext CreateContext(Contract contract, Setting setting,
        DateTime serverDate, InstallmentProvisionReleaseParams releaseParams, string comments,
        List<InstallmentProvisionDto> provisions)
    {
        return new InstallmentProvisionReleaseContext
        {
            Contract = contract, Setting = setting, ServerDate = serverDate, ReleaseParams = releaseParams,
            Comments = comments, Provisions = provisions
        };
    }

    private async Task Release(InstallmentProvisionReleaseContext context, PayloadStorageConfig payloadStorageConfig)
    {
        // Waiting happens outside the try, so Release in finally is reached only after the slot
        // was actually acquired.
        await TransactionQueue.WaitAsync();

        try
        {
            await ReleaseInTransaction(context, payloadStorageConfig);
        }
        finally
        {
            // Freed even when the release throws; otherwise every later release would wait
            // forever.
            TransactionQueue.Release();
        }
    }

    private async Task ReleaseInTransaction(InstallmentProvisionReleaseContext context,
        PayloadStorageConfig payloadStorageConfig)
    {
        // Disposed when the method exits. If anything throws before Complete, the transaction ends
        // without being completed.
        using var transaction = _transactionControl.StartTrans();

        // All installments are loaded and checked before the measurement is built, so an
        // installment that is missing, foreign or not open throws before any write in this
        // transaction.
        context.Installments = context.Provisions.Select(GetOpenInstallment).ToList();

        var measurement = _installmentProvisionMeasurementCreateService.CreateMeasurement(context);
        _measurementService.Add(measurement, context.Setting, context.Contract, context.ServerDate);

        // Each installment stores measurement.Id, so closing must follow Add.
        CloseInstallments(context.Installments, measurement.Id);

        // The business place comes from the first provision only. The list is never empty, because
        // every simple context holds one provision and every group holds at least one.
        var bplId = context.Provisions.First().BusinessPlaceId;
        var purchaseOrder = _installmentProvisionOrderService.CreatePurchaseOrder(context, measurement, bplId);
        measurement.PurchaseOrderId = await AddPurchaseOrder(context, purchaseOrder, payloadStorageConfig);

        // The approved status and the purchase order id are persisted together by Update, and only
        // after the order was added without throwing.
        measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
        _measurementService.Update(measurement);

        // Called last, so a failure while posting the order or updating the measurement leaves the
        // transaction incomplete.
        transaction.Complete();
    }

    private async Task<int> AddPurchaseOrder(InstallmentProvisionReleaseContext context,
        IMarketingDocument purchaseOrder, PayloadStorageConfig payloadStorageConfig)
    {
        // The DI API path is synchronous and needs no credentials. The Service Layer path loads
        // credentials for the contract's company before posting asynchronously.
        if (!payloadStorageConfig.UseServiceLayer)
            return _installmentProvisionOrderDiApiService.AddPurchaseOrder(purchaseOrder, payloadStorageConfig);

        var credentials = _companySourceService.GetCompanySourceCredentialDto(context.Contract.CompanyId);
        return await _installmentProvisionOrderServiceLayerService.AddPurchaseOrderAsync(purchaseOrder,
            payloadStorageConfig, credentials.ServiceLayerUserCredentials);
    }

    private Installment GetOpenInstallment(InstallmentProvisionDto provision)
    {
        var installment = _installmentService.Get(provision.Id);

        // An installment that exists but belongs to another contract line than the provision
        // claims is reported as not found, not as a mismatch.
        if (installment.ContractLineId != provision.ContractLineId)
            throw new InstallmentDoesNotFoundException(provision.Id);

        if (!installment.IsOpen())
            throw new InstallmentIsNotOpenException(provision.Id);

        return installment;
    }

    private void CloseInstallments(List<Installment> installments, int measurementId)
    {
        foreach (var installment in installments)
        {
            // The update filters on the key and the open status, so it changes a row only if that
            // installment is still open at write time.
            var updatedRows = _installmentRepository.UpdateOpenedInstallmentStatus(
                InstallmentFilter.GetOpenInstallmentByKey(installment.Id),
                InstallmentStatusEnum.Closed);

            // Zero updated rows means no open installment matched the key, for example when it was
            // closed after GetOpenInstallment read it. Throwing here keeps the transaction from
            // completing.
            if (updatedRows == 0)
                throw new InstallmentIsNotOpenException(installment.Id);

            // The in-memory installment is updated to match, and the measurement link is written
            // as a separate repository call.
            installment.SetClose();
            installment.MeasurementId = measurementId;
            _installmentRepository.UpdateInstallmentMeasurement(installment.Id, measurementId);
        }
    }

    /// <summary>
    /// Accumulates the processed count and reports it as a percentage after every step; with a
    /// total of 10, advances of 1, 1 and 3 report the calculator's percentages for 1, 2 and 5 of
    /// 10. A null callback is skipped, but the count still grows.
    /// </summary>
    private sealed class ReleaseProgress
    {
        private readonly int _total;
        private readonly Action<int>? _progressBarArgs;
        private readonly IPercentageCalculator _percentageCalculator;
        private int _processed;

        public ReleaseProgress(int total, Action<int>? progressBarArgs, IPercentageCalculator percentageCalculator)
        {
            _total = total;
            _progressBarArgs = progressBarArgs;
            _percentageCalculator = percentageCalculator;
        }

        public void Advance(int processed)
        {
            _processed += processed;
            _progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(_processed, _total));
        }
    }
}
