/*
 * Registers the domain layer's services in a Microsoft.Extensions.DependencyInjection collection
 * through one extension method, AddDomainModule. That method calls a series of private binders,
 * grouped by business area, and returns the same collection. Most bindings are scoped, so each
 * scope holds one instance that every consumer in that scope shares. A few bindings are transient,
 * and a few are built by factory lambdas that run only when the service is first resolved in a
 * scope. Because those lambdas run at resolution time, a factory can use a service that a later
 * binder registers, such as the settings lookup that picks the SAP order canceler.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Notifications;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.Domain;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.BaseLogEntities.Services;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingCancellations;
using ContractOne.Domain.Billings.BillingHists;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.InstallmentHists;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Billings.ReturnBillings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.CalculationTypes;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Domain.Contracts.ContractStatusChanges;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.ClassificationUsers;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.Patrimony;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;
using ContractOne.Domain.Helpers.FileHelpers;
using ContractOne.Domain.Helpers.Retry;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Measurements.MeasurementHists;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Domain.Sbo.ApprovalTemplates;
using ContractOne.Domain.Sbo.BusinessPlaces;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.DocumentNumberSeries;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using ContractOne.Domain.UnitMeasures;
using ContractOne.Domain.UserFieldsDoc;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.DependencyInjection.Modules
{
    /// <summary>
    /// The class keeps no state, and every call uses Add rather than TryAdd. Calling
    /// AddDomainModule twice therefore adds every binding twice. With the default container, the
    /// later copy wins when one instance is resolved, and an enumeration returns both copies.
    /// </summary>
    public static class DomainModule
    {
        /// <summary>
        /// Each binder only adds descriptors and resolves nothing, so the call order matters
        /// little. The exception is a service type bound more than once, where the last descriptor
        /// is the one injected alone. The same collection is returned so the call can be chained
        /// with other registrations.
        /// </summary>
        public static IServiceCollection AddDomainModule(this IServiceCollection services)
        {
            BindsHelper(services);
            CustomerBilling(services);
            BindsAdditive(services);
            BindsBilling(services);
            BindsContract(services);
            BindsMeasurement(services);
            BindsSetting(services);
            BindsSbo(services);
            BindsUndertaking(services);
            BindsUserField(services);
            BindUnitMeasure(services);
            BindDisagreementContract(services);
            BindStockPatrimony(services);
            BindsProvision(services);
            BindsDownPayment(services);
            BindsApproval(services);
            BindsLayoutDefinition(services);
            BindsNotification(services);
            return services;
        }

        /// <summary>
        /// IAttemptCounter is transient, so each consumer and each resolution gets a fresh counter,
        /// and attempts counted in one place do not carry over to another. The file helper and the
        /// percentage calculator are scoped and shared within a scope.
        /// </summary>
        private static void BindsHelper(this IServiceCollection services)
        {
            services.AddScoped<IFileHelper, FileHelper>();
            services.AddTransient<IAttemptCounter, AttemptCounter>();
            services.AddScoped<IPercentageCalculator, PercentageCalculator>();
        }
        /// <summary>
        /// Binds the release and billing installment pipelines of customer billing, together with
        /// their params objects, factories, history persistence services and the DI API and Service
        /// Layer variants. Almost all of them are scoped, so the services resolved in one scope
        /// share the same params and helpers.
        /// </summary>
        private static void CustomerBilling(this IServiceCollection services)
        {
            services.AddScoped<IReleaseInstallmentService, ReleaseInstallmentService>();
            services.AddScoped<IReleaseInstallmentSimpleService, ReleaseInstallmentSimpleService>();
            services.AddScoped<IReleaseOrderSlService, ReleaseOrderSlService>();
            services.AddScoped<IReleaseOrderSimpleService, ReleaseOrderSimpleService>();
            services.AddScoped<IReleaseInstallmentGroupService, ReleaseInstallmentGroupService>();
            services.AddScoped<IReleaseOrderGroupService, ReleaseOrderGroupService>();
            services.AddScoped<IReleaseInstallmentReprocessService, ReleaseInstallmentReprocessService>();
            services.AddScoped<IMeasurementApportionmentReleaseService, MeasurementApportionmentReleaseService>();
            services.AddScoped<IReleaseInstallmentMeasurementCreateService, ReleaseInstallmentMeasurementCreateService>();
            services.AddScoped<IReleaseInstallmentProcessService, ReleaseInstallmentProcessService>();
            services.AddScoped<IReleaseMeasurementService, ReleaseMeasurementService>();
            services.AddScoped<IBillingInstallmentService, BillingInstallmentService>();
            // The params types are registered as scoped services rather than created with new.
            // Services that take them within one scope share one instance, and values written by
            // one are visible to the others until the scope ends. Their constructors are private:
            // each instance is the one its builder hands out.
            services.AddScoped<IBillingCalcParams>(provider => provider.GetRequiredService<IBillingCalcParamsBuilder>().Build());
            services.AddScoped<IBillingCalcParamsBuilder, BillingCalcParams.BillingCalcParamsBuilder>();
            // Unlike the calc params, this builder is created with new inside the lambda. The
            // builder itself never reaches the container; only its built object does, one per
            // scope. The full namespace names which imported IBillingInstallmentParams is bound.
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParams>(provider => new BillingInstallmentParams.BillingInstallmentParamBuilder().Build());
            // The invoice-by-billing factories and the line factory helper are scoped. Their
            // interfaces are written with the full namespace so that the InvoiceByBilling types
            // are the ones bound.
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceByBillingFac, InvoiceByBillingFac>();
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceLineByMsrAppFac, InvoiceLineByMsrAppFac>();
            services.AddScoped<IInvoiceLineByMsrAppLineFac, InvoiceLineByMsrAppLineFac>();
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceLineFacHelper, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.InvoiceLineFacHelper>();
            // This follows the same pattern as the billing installment params: a fresh builder per
            // scope, and one built ReleaseInstallmentParams shared by every consumer in that
            // scope.
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params.IReleaseInstallmentParams>(provider => new ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params.ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder().Build());
            // The entity loader is transient, so each service that takes it gets its own instance
            // even within one scope. Whatever a loader holds is not shared with other services.
            services.AddTransient<IBillingInstallmentEntityLoader, BillingInstallmentEntityLoader>();
            services.AddScoped<IBillingInstallmentGroupService, BillingInstallmentGroupService>();
            services.AddScoped<IBillingInstallmentReprocessService, BillingInstallmentReprocessService>();
            services.AddScoped<IBillingInstallmentSapGenerationService, BillingInstallmentSapGenerationService>();
            services.AddScoped<IBillingInstallmentSimpleService, BillingInstallmentSimpleService>();
            services.AddScoped<IInvoiceByDocumentSharedService, InvoiceByDocumentSharedService>();
            services.AddScoped<IBillingInvoiceDiApiService, BillingInvoiceDiApiService>();
            services.AddScoped<IBillingInstallmentProcessService, BillingInstallmentProcessService>();
            // The three history persistence services for measurement apportionment, installment
            // and measurement are kept apart from the plain history services bound in BindsBilling
            // and BindsMeasurement. They are separate interfaces, so both sets resolve.
            services.AddScoped<IMeasurementApportionmentHistPersistenceService, MeasurementApportionmentHistPersistenceService>();
            services.AddScoped<IInstallmentHistPersistenceService, InstallmentHistPersistenceService>();
            services.AddScoped<IMeasurementHistPersistenceService, MeasurementHistPersistenceService>();
            services.AddScoped<IBillingInstallmentBillingHistService, BillingInstallmentBillingHistService>();
            services.AddScoped<IBillingInstallmentPayloadStorageService, BillingInstallmentPayloadStorageService>();
            services.AddScoped<IBillingInvoiceSlService, BillingInvoiceSlService>();
            services.AddScoped<IInvoiceProvisionHelper, InvoiceProvisionHelper>();
            // The release order params follow the same per-scope builder pattern. One
            // ReleaseOrderParams instance serves every release order service in the scope.
            services.AddScoped<IReleaseOrderParams>(provider => new ReleaseOrderParams.ReleaseOrderParamsBuilder().Build());
            // The full namespace selects the ReleaseOrderSharedService declared under
            // ReleaseInstallments.
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.IReleaseOrderSharedService, ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrderSharedService>();
            services.AddScoped<IReleaseOrderDiApiService, ReleaseOrderDiApiService>();
            services.AddScoped<IInvoiceByDocumentCreateService, InvoiceByDocumentCreateService>();
            services.AddScoped<IInvoiceByDocumentGroupCreateService, InvoiceByDocumentGroupCreateService>();

            // Three implementations are added under the same service type. Resolving
            // IEnumerable<IReleaseInstallmentStrategy> yields all three in this order: simple,
            // group, reprocess. Resolving a single IReleaseInstallmentStrategy yields only the
            // last one, ReleaseInstallmentReprocessStrategy. Reordering, removing or adding a line
            // here changes both results.
            services.AddScoped<IReleaseInstallmentStrategy, ReleaseInstallmentSimpleStrategy>();
            services.AddScoped<IReleaseInstallmentStrategy, ReleaseInstallmentGroupStrategy>();
            services.AddScoped<IReleaseInstallmentStrategy, ReleaseInstallmentReprocessStrategy>();
        }
        /// <summary>
        /// Binds the contract additive services, including multiple adjustment, its historic
        /// service and date conclusion. All are scoped, so they share scoped dependencies within
        /// one scope.
        /// </summary>
        private static void BindsAdditive(this IServiceCollection services)
        {
            services.AddScoped<IContractAdditiveService, ContractAdditiveService>();
            services.AddScoped<IContractAdditiveMultipleAdjustmentService, ContractAdditiveMultipleAdjustmentService>();
            services.AddScoped<IContractAdditiveMultipleAdjustmentHistoricService, ContractAdditiveMultipleAdjustmentHistoricService>();
            services.AddScoped<IContractAdditiveDateConclusionService, ContractAdditiveDateConclusionService>();
        }
        /// <summary>
        /// Binds the billing, billing history, billing line, measurement apportionment, installment
        /// history, return billing and billing cancellation services. All are scoped.
        /// </summary>
        private static void BindsBilling(this IServiceCollection services)
        {
            services.AddScoped<IBillingService, BillingService>();
            services.AddScoped<IBillingHistService, BillingHistService>();
            // The namespace is written out to pin the IBillingLineService from
            // Billings.BillingLines.
            services.AddScoped<ContractOne.Domain.Billings.BillingLines.IBillingLineService, BillingLineService>();
            services.AddScoped<IMeasurementApportionmentService, MeasurementApportionmentService>();
            services.AddScoped<IMeasurementApportionmentLineService, MeasurementApportionmentLineService>();
            services.AddScoped<IMeasurementApportionmentHistService, MeasurementApportionmentHistService>();
            services.AddScoped<IInstallmentHistService, InstallmentHistService>();
            // Both imported namespaces declare an IReturnBillingService. One comes from the DI
            // contracts billings interfaces and one from the domain return billings. They are
            // distinct service types, so both registrations are needed, and each maps to the
            // ReturnBillingService of its own namespace. Without the qualification the short name
            // would be ambiguous and would not compile.
            services.AddScoped<ContractOne.DI.Contracts.Billings.Interfaces.IReturnBillingService, ContractOne.DI.Contracts.Billings.Services.ReturnBillingService>();
            services.AddScoped<ContractOne.Domain.Billings.ReturnBillings.IReturnBillingService, ContractOne.Domain.Billings.ReturnBillings.ReturnBillingService>();
            services.AddScoped<IReturnBillingLegacyOperations, ReturnBillingLegacyOperations>();
            services.AddScoped<IBillingCancellationService, BillingCancellationService>();
            services.AddScoped<IBillingCancellationLegacyOperations, BillingCancellationLegacyOperations>();
        }
        /// <summary>
        /// Binds the contract services: lines, installments, classifications, representatives,
        /// calculation types, apportionments, balances, deliveries, discounts, SAP order
        /// cancellation, closing, status changes and base log entities.
        /// </summary>
        private static void BindsContract(this IServiceCollection services)
        {
            services.AddScoped<IContractService, ContractService>();
            services.AddScoped<IContractLineService, ContractLineService>();
            // The full namespace pins the InstallmentService under ContractLines.Installments.
            services.AddScoped<ContractOne.Domain.Contracts.ContractLines.Installments.IInstallmentService, ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentService>();
            services.AddScoped<IClassificationService, ClassificationService>();
            services.AddScoped<IClassificationUserService, ClassificationUserService>();
            services.AddScoped<IContractRepresentativeService, ContractRepresentativeService>();
            services.AddScoped<ICalculationTypeQueryService, CalculationTypeQueryService>();
            services.AddScoped<IApportionmentService, ApportionmentService>();
            services.AddScoped<IContractLineBalanceService, ContractLineBalanceService>();
            services.AddScoped<IContractDiscountLineBalanceService, ContractDiscountLineBalanceService>();
            services.AddScoped<IContractUndertakingService, ContractUndertakingService>();
            services.AddScoped<IContractProductService, ContractProductService>();
            services.AddScoped<IContractLineDeliveryService, ContractLineDeliveryService>();

            services.AddScoped<IContractDiscountService, ContractDiscountService>();
            services.AddScoped<IContractSapOrdersCancelService, ContractSapOrdersCancelService>();
            // The factory picks the canceler the first time it is resolved in a scope. It reads
            // the settings through ISettingService, which BindsSetting registers later in the call
            // order; that works because the lambda runs only at resolution. The result is cached
            // for the scope, so a settings change is seen only by new scopes.
            services.AddScoped<IContractSapOrderCanceler>(provider =>
            {
                var settingService = provider.GetRequiredService<ISettingService>();
                var settings = settingService.Get();

                // If UseServiceLayer is true, a ServiceLayerContractSapOrderCanceler is created;
                // otherwise a DiApiContractSapOrderCanceler is. ActivatorUtilities builds either
                // concrete class without registering it, filling its constructor parameters from
                // the provider. Neither class is bound elsewhere in this file.
                return settings.UseServiceLayer
                    ? ActivatorUtilities.CreateInstance<ServiceLayerContractSapOrderCanceler>(provider)
                    : ActivatorUtilities.CreateInstance<DiApiContractSapOrderCanceler>(provider);
            });
            services.AddScoped<IContractClosingService, ContractClosingService>();
            services.AddScoped<IContractStatusChangeService, ContractStatusChangeService>();
            // The base log entity service and its factory are bound with the contract services,
            // both scoped.
            services.AddScoped<IBaseLogEntityService, BaseLogEntityService>();
            services.AddScoped<IBaseLogEntityFactory, BaseLogEntityFactory>();
        }

        /// <summary>
        /// Binds the measurement, measurement line, validation, down payment and history services.
        /// All are scoped.
        /// </summary>
        private static void BindsMeasurement(this IServiceCollection services)
        {
            services.AddScoped<IMeasurementService, MeasurementService>();
            services.AddScoped<IMeasurementLineService, MeasurementLineService>();
            services.AddScoped<IMeasurementValidationService, MeasurementValidationService>();
            services.AddScoped<IMeasurementDownPaymentService, MeasurementDownPaymentService>();
            services.AddScoped<IMeasurementHistService, MeasurementHistService>();
        }
        /// <summary>
        /// ISettingService is scoped. The canceler factory resolves it from the provider of the
        /// scope being served, so it shares that scope's instance with every other consumer.
        /// </summary>
        private static void BindsSetting(this IServiceCollection services)
        {
            services.AddScoped<ISettingService, SettingService>();
            services.AddScoped<ITaxModelUserService, TaxModelUserService>();
            services.AddScoped<ICompanySourceService, CompanySourceService>();
            services.AddScoped<IOrderDocumentNumberSerieService, OrderDocumentNumberSerieService>();
        }
        /// <summary>
        /// Binds the Sbo integration services: business partners, marketing documents, units of
        /// measure, the DI service, items, documents, approval templates and requests,
        /// administration, currency rates, Service Layer document building, business places and
        /// analytics.
        /// </summary>
        private static void BindsSbo(this IServiceCollection services)
        {
            services.AddScoped<IBusinessPartnerService, BusinessPartnerService>();
            services.AddScoped<IMarketingDocumentService, MarketingDocumentService>();

            services.AddScoped<IUoMMasterDataService, UoMMasterDataService>();
            services.AddScoped<ISboDiService, SboDiService>();
            services.AddScoped<IItemService, ItemService>();
            services.AddScoped<IDocumentService, DocumentService>();
            // This param object is registered as a scoped service. Any state set on it by one
            // service is seen by the others resolved in the same scope.
            services.AddScoped<IProcessAuthorizationAlternativeParam, ProcessAuthorizationAlternativeParam>();
            services.AddScoped<IApprovalTemplateSboService, ApprovalTemplateSboService>();
            services.AddScoped<IApprovalRequestSboService, ApprovalRequestSboService>();
            services.AddScoped<IAdministrationSboService, AdministrationSboService>();
            services.AddScoped<ICurrencyRateService, CurrencyRateService>();
            services.AddScoped<IServiceLayerDocumentBuilder, ServiceLayerDocumentBuilder>();
            services.AddScoped<IBusinessPlaceService, BusinessPlaceService>();
            services.AddScoped<IAnalyticService, AnalyticService>();
        }
        /// <summary>
        /// The next five binders each add a single scoped service: undertaking products, user
        /// fields, unit measures, contract disagreements and down payments.
        /// </summary>
        private static void BindsUndertaking(this IServiceCollection services)
        {
            services.AddScoped<IUndertakingProductService, UndertakingProductService>();
        }
        private static void BindsUserField(this IServiceCollection services)
        {
            services.AddScoped<IUserFieldDService, UserFieldDService>();
        }
        private static void BindUnitMeasure(this IServiceCollection services)
        {
            services.AddScoped<IUnitMeasureService, UnitMeasureService>();
        }
        private static void BindDisagreementContract(this IServiceCollection services)
        {
            services.AddScoped<IDisagreementContractService, DisagreementContractService>();
        }
        private static void BindsDownPayment(this IServiceCollection services)
        {
            services.AddScoped<IContractDownPaymentService, ContractDownPaymentService>();
        }
        /// <summary>
        /// Stock patrimony is bound on its own, as a scoped service.
        /// </summary>
        private static void BindStockPatrimony(this IServiceCollection services)
        {
            services.AddScoped<IStockPatrimonyService, StockPatrimonyService>();
        }
        /// <summary>
        /// The approval pattern service is scoped.
        /// </summary>
        private static void BindsApproval(this IServiceCollection services)
        {
            services.AddScoped<IApprovalPatternService, ApprovalPatternService>();
        }
        /// <summary>
        /// Binds the installment provision services. The provision order service has a Service
        /// Layer variant and a DI API variant, each under its own interface. Both are always
        /// registered, and no factory here chooses between them.
        /// </summary>
        private static void BindsProvision(this IServiceCollection services)
        {
            services.AddScoped<IInstallmentProvisionQueryService, InstallmentProvisionQueryService>();
            services.AddScoped<IInstallmentProvisionReleaseService, InstallmentProvisionReleaseService>();
            services.AddScoped<IInstallmentProvisionContractValidationService, InstallmentProvisionContractValidationService>();
            services.AddScoped<IInstallmentProvisionMeasurementCreateService, InstallmentProvisionMeasurementCreateService>();
            services.AddScoped<IInstallmentProvisionOrderService, InstallmentProvisionOrderService>();
            services.AddScoped<IInstallmentProvisionOrderServiceLayerService, InstallmentProvisionOrderServiceLayerService>();
            services.AddScoped<IInstallmentProvisionOrderDiApiService, InstallmentProvisionOrderDiApiService>();
        }
        /// <summary>
        /// Binds the layout definition service and its archive service, both scoped.
        /// </summary>
        private static void BindsLayoutDefinition(this IServiceCollection services)
        {
            services.AddScoped<ILayoutDefinitionService, LayoutDefinitionService>();
            services.AddScoped<ILayoutDefinitionArchiveService, LayoutDefinitionArchiveService>();
        }
        
        /// <summary>
        /// NotificationContext is transient. Every service that takes INotificationContext gets its
        /// own instance, even within one scope, so whatever one context collects is not visible
        /// through another service's context.
        /// </summary>
        private static void BindsNotification(this IServiceCollection services)
        {
            services.AddTransient<INotificationContext, NotificationContext>();
        }
    }
}
