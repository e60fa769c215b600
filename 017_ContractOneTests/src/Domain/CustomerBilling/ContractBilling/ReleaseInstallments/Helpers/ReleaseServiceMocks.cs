/*
 * Builds the release-related billing services for tests, giving every constructor parameter a Moq
 * mock from one per-instance cache keyed by type. Get<T> creates a mock the first time a type is
 * requested and returns that same instance on every later call. A test can therefore call
 * Get<T>().Setup(...) before or after a Create method, and the service still receives the
 * configured mock. Services built from one container share mocks of the same type, while separate
 * containers stay isolated. The factories do not cache the services themselves, so each call
 * constructs a new service around the shared mocks.
 */
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.DocumentNumberSeries;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Common.Helpers;
using Moq;
using IReleaseOrderSharedService = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.IReleaseOrderSharedService;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers
{
    /// <summary>
    /// Contêiner que centraliza todos os services mockados para testes de release
    /// </summary>
    internal sealed class ReleaseServiceMocks
    {
        #region Properties - Mocks

        /// <summary>
        /// Keyed by the requested Type and stored as the non-generic Mock base, so mocks of
        /// different T fit in one map. Each type has at most one entry, and entries are never
        /// removed for the lifetime of the container.
        /// </summary>
        private readonly Dictionary<Type, Mock> _mocks = new();

        /// <summary>
        /// Obtém ou cria um mock do tipo especificado
        /// </summary>
        public Mock<T> Get<T>() where T : class
        {
            // On a hit, the existing mock is reused. For example, Get<IServerDate>() returns the
            // same object for a test setup and for the group, reprocess, simple and measurement
            // factories, so a date configured once reaches all of them.
            if (!_mocks.TryGetValue(typeof(T), out var value))
            {
                // Created with Moq's default loose behaviour, so members that a test never sets up
                // return default values instead of throwing.
                value = new Mock<T>();
                // Registered before returning so that the next request for this type finds it. The
                // preceding TryGetValue miss means Add does not meet an existing key in
                // single-threaded use.
                _mocks.Add(typeof(T), value);
            }

            // The cast holds because the only value ever stored under typeof(T) is the Mock<T>
            // created just above.
            return (Mock<T>)value;
        }
        #endregion

        #region Methods - Factories

        /// <summary>
        /// Cria ReleaseInstallmentGroupService com services mockados
        /// </summary>
        public ReleaseInstallmentGroupService CreateReleaseInstallmentGroupService()
        {
            // Wires the group release service to mocks only. It receives the
            // IReleaseOrderGroupService mock, not the real service from
            // CreateReleaseOrderGroupService, so order creation is whatever the test sets up. The
            // parameter releaseInstallmentPersistenceService is fed the
            // IReleaseInstallmentProcessService mock, so persistence expectations must be
            // configured or verified through Get<IReleaseInstallmentProcessService>().
            return new ReleaseInstallmentGroupService(
                orderDocumentNumberSerieRepository: Get<IOrderDocumentNumberSerieRepository>().Object,
                serverDate: Get<IServerDate>().Object,
                settingService: Get<ISettingService>().Object,
                contractService: Get<IContractService>().Object,
                transactionControl: Get<ITransactionControl>().Object,
                installmentService: Get<IInstallmentService>().Object,
                percentageCalculator: Get<IPercentageCalculator>().Object,
                apportionmentService: Get<IApportionmentService>().Object,
                companySourceService: Get<ICompanySourceService>().Object,
                releaseOrderGroupService: Get<IReleaseOrderGroupService>().Object,
                billingCalcParamsBuilder: Get<IBillingCalcParamsBuilder>().Object,
                billingInstallmentEntityLoader: Get<IBillingInstallmentEntityLoader>().Object,
                billingInstallmentGroupService: Get<IBillingInstallmentGroupService>().Object,
                measurementApportionmentService: Get<IMeasurementApportionmentService>().Object,
                installmentHistPersistenceService: Get<IInstallmentHistPersistenceService>().Object,
                releaseInstallmentPersistenceService: Get<IReleaseInstallmentProcessService>().Object,
                measurementApportionmentLineService: Get<IMeasurementApportionmentLineService>().Object,
                releaseInstallmentMeasurementCreateService: Get<IReleaseInstallmentMeasurementCreateService>().Object,
                measurementApportionmentHistPersistenceService: Get<IMeasurementApportionmentHistPersistenceService>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseInstallmentProcessService com services mockados
        /// </summary>
        public ReleaseInstallmentProcessService CreateReleaseInstallmentProcessService()
        {
            // Builds the real process service, whose interface the group, simple and measurement
            // factories receive only as a mock. Order sending goes through the
            // IReleaseOrderSlService and IReleaseOrderDiApiService mocks, not through the real DI
            // API service from CreateReleaseOrderDiApiService. The IAttemptCounter mock is the
            // same instance the reprocess service gets.
            return new ReleaseInstallmentProcessService(
                installmentRepository: Get<IInstallmentRepository>().Object,
                attemptCounter: Get<IAttemptCounter>().Object,
                measurementService: Get<IMeasurementService>().Object,
                contractService: Get<IContractService>().Object,
                contractAdditiveService: Get<IContractAdditiveService>().Object,
                releaseOrderSlService: Get<IReleaseOrderSlService>().Object,
                releaseOrderDiApiService: Get<IReleaseOrderDiApiService>().Object,
                measurementApportionmentService: Get<IMeasurementApportionmentService>().Object,
                measurementApportionmentLineService: Get<IMeasurementApportionmentLineService>().Object,
                measurementApportionmentReleaseService: Get<IMeasurementApportionmentReleaseService>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseInstallmentReprocessService com services mockados
        /// </summary>
        public ReleaseInstallmentReprocessService CreateReleaseInstallmentReprocessService()
        {
            // The reprocess service takes both the group and the simple order-service mocks, plus
            // the SL and DI API order mocks. Unlike the group and simple release services, it is
            // given no IReleaseInstallmentProcessService.
            return new ReleaseInstallmentReprocessService(
                serverDate: Get<IServerDate>().Object,
                attemptCounter: Get<IAttemptCounter>().Object,
                settingService: Get<ISettingService>().Object,
                contractService: Get<IContractService>().Object,
                measurementService: Get<IMeasurementService>().Object,
                installmentService: Get<IInstallmentService>().Object,
                transactionControl: Get<ITransactionControl>().Object,
                percentageCalculator: Get<IPercentageCalculator>().Object,
                releaseOrderSlService: Get<IReleaseOrderSlService>().Object,
                measurementLineService: Get<IMeasurementLineService>().Object,
                releaseOrderDiApiService: Get<IReleaseOrderDiApiService>().Object,
                billingCalcParamsBuilder: Get<IBillingCalcParamsBuilder>().Object,
                releaseOrderGroupService: Get<IReleaseOrderGroupService>().Object,
                releaseOrderSimpleService: Get<IReleaseOrderSimpleService>().Object,
                billingInstallmentEntityLoader: Get<IBillingInstallmentEntityLoader>().Object,
                measurementApportionmentService: Get<IMeasurementApportionmentService>().Object,
                measurementApportionmentReleaseService: Get<IMeasurementApportionmentReleaseService>().Object,
                measurementApportionmentHistPersistenceService: Get<IMeasurementApportionmentHistPersistenceService>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseInstallmentSimpleService com services mockados
        /// </summary>
        public ReleaseInstallmentSimpleService CreateReleaseInstallmentSimpleService()
        {
            // Mirrors the group factory for the simple path. It uses the
            // IReleaseOrderSimpleService and IBillingInstallmentSimpleService mocks in place of
            // the group variants. Its releaseInstallmentPersistenceService argument is again the
            // IReleaseInstallmentProcessService mock.
            return new ReleaseInstallmentSimpleService(
                serverDate: Get<IServerDate>().Object,
                settingService: Get<ISettingService>().Object,
                contractService: Get<IContractService>().Object,
                installmentService: Get<IInstallmentService>().Object,
                transactionControl: Get<ITransactionControl>().Object,
                apportionmentService: Get<IApportionmentService>().Object,
                percentageCalculator: Get<IPercentageCalculator>().Object,
                billingCalcParamsBuilder: Get<IBillingCalcParamsBuilder>().Object,
                releaseOrderSimpleService: Get<IReleaseOrderSimpleService>().Object,
                billingInstallmentEntityLoader: Get<IBillingInstallmentEntityLoader>().Object,
                billingInstallmentSimpleService: Get<IBillingInstallmentSimpleService>().Object,
                measurementApportionmentService: Get<IMeasurementApportionmentService>().Object,
                installmentHistPersistenceService: Get<IInstallmentHistPersistenceService>().Object,
                releaseInstallmentPersistenceService: Get<IReleaseInstallmentProcessService>().Object,
                releaseInstallmentMeasurementCreateService: Get<IReleaseInstallmentMeasurementCreateService>().Object,
                measurementApportionmentHistPersistenceService: Get<IMeasurementApportionmentHistPersistenceService>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseMeasurementService com services mockados
        /// </summary>
        public ReleaseMeasurementService CreateReleaseMeasurementService()
        {
            // The history dependency resolves through the same IMeasurementHistPersistenceService mock
            // as any direct Get call.
            return new ReleaseMeasurementService
            (
                serverDate: Get<IServerDate>().Object,
                settingService: Get<ISettingService>().Object,
                contractService: Get<IContractService>().Object,
                transactionControl: Get<ITransactionControl>().Object,
                measurementService: Get<IMeasurementService>().Object,
                percentageCalculator: Get<IPercentageCalculator>().Object,
                measurementLineService: Get<IMeasurementLineService>().Object,
                billingCalcParamsBuilder: Get<IBillingCalcParamsBuilder>().Object,
                releaseInstallmentGroupService: Get<IReleaseInstallmentGroupService>().Object,
                billingInstallmentEntityLoader: Get<IBillingInstallmentEntityLoader>().Object,
                measurementHistPersistenceService: Get<IMeasurementHistPersistenceService>().Object,
                releaseInstallmentPersistenceService: Get<IReleaseInstallmentProcessService>().Object,
                measurementApportionmentHistPersistenceService: Get<IMeasurementApportionmentHistPersistenceService>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseOrderDiApiService com dependências mockadas
        /// </summary>
        public ReleaseOrderDiApiService CreateReleaseOrderDiApiService()
        {
            // Dependencies are named by fully qualified types, and the cache key is the Type they
            // resolve to. If such a type is the same one named by its short form in other
            // factories (for example ITransactionControl), the same mock is shared. The payload
            // storage, connected user, connected company, SBO DI and document mocks are requested
            // only here.
            return new ReleaseOrderDiApiService(
                sboDiService: Get<ContractOne.Domain.Sbo.SboDiApi.ISboDiService>().Object,
                connectedUser: Get<ContractOne.Domain.ApplicationContext.IConnectedUser>().Object,
                documentService: Get<ContractOne.Domain.Sbo.Documents.IDocumentService>().Object,
                transactionControl: Get<ContractOne.Domain.Integrity.ITransactionControl>().Object,
                connectedSapCompany: Get<ContractOne.Domain.ApplicationContext.IConnectedSapCompany>().Object,
                marketingDocumentService: Get<ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentService>().Object,
                billingInstallmentPayloadStorageService: Get<IBillingInstallmentPayloadStorageService>().Object,
                measurementApportionmentHistPersistenceService: Get<IMeasurementApportionmentHistPersistenceService>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseOrderGroupService com dependências mockadas
        /// </summary>
        public ReleaseOrderGroupService CreateReleaseOrderGroupService()
        {
            // IReleaseOrderSharedService resolves through the alias at the top of the file, which
            // pins the cache key to the ReleaseInstallments type. The contract line, shared order
            // and entity loader mocks are the same instances the simple order factory uses within
            // one container.
            return new ReleaseOrderGroupService(
                releaseOrderSharedService: Get<IReleaseOrderSharedService>().Object,
                businessPartnerService: Get<ContractOne.Domain.Sbo.BusinessPartners.IBusinessPartnerService>().Object,
                contractLineService: Get<IContractLineService>().Object,
                billingInstallmentEntityLoader: Get<IBillingInstallmentEntityLoader>().Object
            );
        }

        /// <summary>
        /// Cria ReleaseOrderSimpleService com dependências mockadas
        /// </summary>
        public ReleaseOrderSimpleService CreateReleaseOrderSimpleService()
        {
            // Takes the group order service's dependencies minus the business partner service.
            // Setups on the shared order, contract line or loader mocks therefore affect both
            // order factories built from the same container.
            return new ReleaseOrderSimpleService(
                contractLineService: Get<IContractLineService>().Object,
                releaseOrderSharedService: Get<IReleaseOrderSharedService>().Object,
                billingInstallmentEntityLoader: Get<IBillingInstallmentEntityLoader>().Object
            );
        }

        #endregion
    }
}
