/*
 * Registers the application's domain, integration and helper services with the Microsoft
 * dependency injection container, mapping each interface to the class that fulfils it.
 * AddServiceModule is the single public entry; it calls a chain of private extension methods, one
 * per functional area, and each adds its own registrations to the same IServiceCollection. Every
 * binding is scoped except the notification context, which is transient. Nothing is constructed
 * here: the container builds instances later, on demand, so the binders do not have to run in
 * dependency order.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.Factories;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Contracts.Drafts.Services;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.MeasuredInstallmentAdjustments.Services;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Services;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.MeasurementsDiscount;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Helpers.FileHelpers;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.DI.Migration;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.SalesPersons;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.BillingSboServices;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Sbo.Currencies;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.PaymentMethod;
using ContractOne.DI.Sbo.PaymentTerms;
using ContractOne.DI.Sbo.SboTransactionControls;
using ContractOne.DI.Sbo.UsersSbo;
using ContractOne.DI.Sbo.Usages;
using ContractOne.DI.Sbo.WareHouse;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.DI.Settings.DocumentNumberSeries;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.SignProviders.Services;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Settings.TypesOfDocuments;
using ContractOne.DI.Supply;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Services;
using ContractOne.DI.WebHook;
using ContractOne.Infra.DistributionInvestors;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.DependencyInjection.Modules;

/// <summary>
/// Declared static so its methods can act as extension methods on IServiceCollection; it keeps no
/// state of its own, and every registration goes into the collection passed in.
/// </summary>
public static class ServiceModule
{
    /// <summary>
    /// Returns the same collection it received so the host can chain further Add calls. Because the
    /// binders use Add rather than TryAdd, calling this twice adds every descriptor twice: a single
    /// resolution then gets the last registration, while an IEnumerable&lt;T&gt; resolution gets
    /// both.
    /// </summary>
    public static IServiceCollection AddServiceModule(this IServiceCollection services)
    {
        // The binder order has no effect on construction, because dependencies are resolved only
        // when a service is requested. Order matters only if an interface is registered again here
        // or in another module, since the later registration wins for single resolution.
        services.BindsNotification();
        services.BindsHelper();
        services.BindsBilling();
        services.BindsApprovation();
        services.BindsContract();
        services.BindsAdditive();
        services.BindsMeasurement();
        services.BindsDisagreement();
        services.BindsDownPayment();
        services.BindsGuaranteePayment();
        services.BindsImportation();
        services.BindsUndertaking();
        services.BindsSetting();
        services.BindsSbo();
        services.BindsProvision();
        services.BindsUserField();
        services.BindsFinancialIndexQuotation();
        services.BindsQuotation();
        services.BindsDistributionInvestors();
        // These binders are named without the Binds prefix but work the same way, each adding
        // scoped registrations to the shared collection.
        services.Equipment();
        services.Email();
        services.ContrctMeasurmentDicount();
        services.Webhook();
        services.BindProject();
        services.BindSalesOrden();
        services.BindPaymentTerm();
        services.BindPaymentMethod();
        services.BindCurrencie();
        services.BindContractRepresentative();
        services.BindsMigration();
        services.BindsApproval();
        // Handing back the caller's collection, not a copy, keeps every registration made above
        // visible to the rest of the host setup.
        return services;
    }

    /// <summary>
    /// Distribution calculation, events, documents and their histories are all scoped. Within one
    /// scope, every consumer of an interface receives the same instance.
    /// </summary>
    private static void BindsDistributionInvestors(this IServiceCollection services)
    {
        services.AddScoped<IDistributionCalculationService, DistributionCalculationService>();
        services.AddScoped<IDistributionEventService, DistributionEventService>();
        // The calculation parameter is registered as a scoped service rather than passed as an
        // argument. Every service in the same scope that takes IDistributionCalculationParam
        // therefore receives one shared instance, and any state it holds is seen by all of them
        // until the scope ends.
        services.AddScoped<IDistributionCalculationParam, DistributionCalculationParam>();
        services.AddScoped<IDistributionDocumentService, DistributionDocumentService>();
        services.AddScoped<IDistributionCalculationHistService, DistributionCalculationHistService>();
        services.AddScoped<IDistributionCalculationBeneficiaryHistService, DistributionCalculationBeneficiaryHistService>();
    }

    /// <summary>
    /// This is the only transient binding in the module.
    /// </summary>
    private static void BindsNotification(this IServiceCollection services)
    {
        // Transient means each constructor that asks for NotificationContext receives a fresh
        // instance. Two services in the same scope therefore do not share one object through
        // injection, unlike every other service registered here.
        services.AddTransient<NotificationContext>();
    }

    /// <summary>
    /// Directory, table adapter and file helpers, scoped like the domain services. A singleton
    /// elsewhere that took one of them would keep that instance for its whole lifetime.
    /// </summary>
    private static void BindsHelper(this IServiceCollection services)
    {
        services.AddScoped<IDirectoryHelper, DirectoryHelper>();
        services.AddScoped<ITableAdapterHelper, TableAdapterHelper>();
        services.AddScoped<IFileHelper, FileHelper>();
    }

    /// <summary>
    /// Billing binder: calculation types, installments with their participation, import and export
    /// services, and the billing service that talks to Sbo.
    /// </summary>
    private static void BindsBilling(this IServiceCollection services)
    {
        services.AddScoped<ICalculationTypeService, CalculationTypeService>();
        services.AddScoped<IInstallmentService, InstallmentService>();
        services.AddScoped<IInstallmentParticipationService, InstallmentParticipationService>();
        services.AddScoped<IInstallmentImportationService, InstallmentImportationService>();
        services.AddScoped<IInstallmentExportationService, InstallmentExportationService>();
        // Placing this registration in the billing group has no effect on visibility: any service
        // in any area can take IBillingSboService from the container.
        services.AddScoped<IBillingSboService, BillingSboService>();
    }

    private static void BindsApprovation(this IServiceCollection services)
    {
        // Holds only the approval pattern range. The approval patterns and their substitutes are
        // added later, by BindsApproval.
        services.AddScoped<IApprovalPatternRangeService, ApprovalPatternRangeService>();
    }

    /// <summary>
    /// Largest binder; it covers contract lines, documents and their attachments, sale rep ranges,
    /// distribution values, drafts and contract modifications.
    /// </summary>
    private static void BindsContract(this IServiceCollection services)
    {
        services.AddScoped<IContractService, ContractService>();
        services.AddScoped<IContractLineService, ContractLineService>();
        services.AddScoped<IClassificationService, ClassificationService>();
        services.AddScoped<IContractCompanySourceService, ContractCompanySourceService>();
        services.AddScoped<IContractDocumentAttachIntegratorService, ContractDocumentAttachIntegratorService>();
        services.AddScoped<IContractDocumentAttachService, ContractDocumentAttachService>();
        services.AddScoped<IContractDocumentService, ContractDocumentService>();
        services.AddScoped<IContractLineSaleRepRangeService, ContractLineSaleRepRangeService>();
        services.AddScoped<IContractDocumentImportService, ContractDocumentImportService>();
        services.AddScoped<IContractLineDistributionValueService, ContractLineDistributionValueService>();
        // Readjustment of distribution values is registered with the contract services, not in
        // BindsAdditive, though the two groups can depend on each other freely once the container
        // is built.
        services.AddScoped<IDistributionValueReadjustmentService, DistributionValueReadjustmentService>();
        services.AddScoped<IDiscountGroupService, DiscountGroupService>();
        // Draft contract services: installments, signing, documents and the query over draft
        // documents.
        services.AddScoped<IDraftContractService, DraftContractService>();
        services.AddScoped<IDraftInstallmentService, DraftInstallmentService>();
        services.AddScoped<IDraftContractSignService, DraftContractSignService>();
        services.AddScoped<IDraftDocumentService, DraftDocumentService>();
        services.AddScoped<IDraftDocumentQueryService, DraftDocumentQueryService>();
        // The query column and query result types are registered as scoped services. Every
        // consumer in one scope therefore receives the same column and result objects, not
        // separate copies.
        services.AddScoped<IDraftDocumentQueryColumn, DraftDocumentQueryColumn>();
        services.AddScoped<IDraftDocumentQueryResult, DraftDocumentQueryResult>();
        // One service per kind of contract modification (service additive, readjust additive, date
        // additive, disagreement), each resolvable on its own by its interface.
        services.AddScoped<IContractModificationService, ContractModificationService>();
        services.AddScoped<IContractModificationLineService, ContractModificationLineService>();
        services.AddScoped<IContractModificationServiceAdditiveService, ContractModificationServiceAdditiveService>();
        services.AddScoped<IContractModificationReadjustAdditiveService, ContractModificationReadjustAdditiveService>();
        services.AddScoped<IContractModificationDateAdditiveService, ContractModificationDateAdditiveService>();
        services.AddScoped<IContractModificationDisagreementService, ContractModificationDisagreementService>();
    }

    /// <summary>
    /// Additives: lines, sale rep ranges, distribution values, readjustment, and the factories and
    /// resolver that readjustment can use.
    /// </summary>
    private static void BindsAdditive(this IServiceCollection services)
    {
        services.AddScoped<IContractAdditiveService, ContractAdditiveService>();
        services.AddScoped<IContractAdditiveLineService, ContractAdditiveLineService>();
        services.AddScoped<IAdditiveLineSaleRepRangeService, AdditiveLineSaleRepRangeService>();
        // The resolver and factories are scoped like the services, so one instance of each serves
        // a whole scope. Any state they keep between calls carries over within that scope.
        services.AddScoped<IReajustmentDiffBusinessPartnerResolver, ReajustmentDiffBusinessPartnerResolver>();
        services.AddScoped<IAdditiveDifferenceFactory, AdditiveDifferenceFactory>();
        services.AddScoped<IReadjustmentService, ReadjustmentService>();
        services.AddScoped<IAdditiveDistributionValueFactory, AdditiveDistributionValueFactory>();
        services.AddScoped<IAdditiveLineDistributionValueService, AdditiveLineDistributionValueService>();
        // The multiple adjustment history service is grouped with the additive bindings.
        services.AddScoped<IContractAdditiveMultipleAdjustmentHistoricDIService, ContractAdditiveMultipleAdjustmentHistoricDIService>();
    }

    /// <summary>
    /// Measurement binder: import, adjustments, measured installments, creation from purchase
    /// orders, provision groups, accounting entries and additional expenses.
    /// </summary>
    private static void BindsMeasurement(this IServiceCollection services)
    {
        services.AddScoped<IMeasurementService, MeasurementService>();
        services.AddScoped<IMeasurementImportService, MeasurementImportService>();
        services.AddScoped<IMeasurementAdjustmentService, MeasurementAdjustmentService>();
        services.AddScoped<IMeasuredInstallmentContractLineService, MeasuredInstallmentContractLineService>();
        services.AddScoped<ICreateMeasurementByPurchaseOrderService, CreateMeasurementByPurchaseOrderService>();
        services.AddScoped<IMeasurementProvisionGroupRegisterService, MeasurementProvisionGroupRegisterService>();
        services.AddScoped<IMeasurementAccountingEntryService, MeasurementAccountingEntryService>();
        services.AddScoped<IMeasurementAdditionalExpenseService, MeasurementAdditionalExpenseService>();
    }

    private static void BindsDisagreement(this IServiceCollection services)
    {
        // The disagreement contract service. Contract modifications reach disagreements through
        // their own service, registered in BindsContract.
        services.AddScoped<IDisagreementContractService, DisagreementContractService>();
    }

    private static void BindsDownPayment(this IServiceCollection services)
    {
        // Down payment and guarantee payment each have a binder of their own with a single scoped
        // registration.
        services.AddScoped<IContractDownPaymentService, ContractDownPaymentService>();
    }

    private static void BindsGuaranteePayment(this IServiceCollection services)
    {
        services.AddScoped<IContractGuaranteePaymentService, ContractGuaranteePaymentService>();
    }

    /// <summary>
    /// Importation binder: general importation, spreadsheet importation, document import, and the
    /// spreadsheet validations.
    /// </summary>
    private static void BindsImportation(this IServiceCollection services)
    {
        services.AddScoped<IImportationService, ImportationService>();
        services.AddScoped<IImportationSheetService, ImportationSheetService>();
        services.AddScoped<IDocumentImportService, DocumentImportService>();
        // The spreadsheet checks the installment importation takes.
        services.AddScoped<ContractOne.DI.Importations.SpreadsSheets.ISpreadSheetValidations, ContractOne.DI.Importations.SpreadsSheets.SpreadSheetValidations>();
    }

    /// <summary>
    /// Undertaking binder: undertakings, their products, product sale reports and product revenue
    /// types.
    /// </summary>
    private static void BindsUndertaking(this IServiceCollection services)
    {
        services.AddScoped<IUndertakingProductService, UndertakingProductService>();
        services.AddScoped<IUndertakingService, UndertakingService>();
        services.AddScoped<IProductSaleReportService, ProductSaleReportService>();
        services.AddScoped<IProductRevenueTypeService, ProductRevenueTypeService>();
    }

    /// <summary>
    /// Settings binder: document classifications and types, signature providers, company sources,
    /// default reasons, purchase tax models, stock patrimony and order number series.
    /// </summary>
    private static void BindsSetting(this IServiceCollection services)
    {
        services.AddScoped<IClassificationTypeDocumentService, ClassificationTypeDocumentService>();
        services.AddScoped<ISignProviderDocumentApprovalService, SignProviderDocumentApprovalService>();
        // The archive service the document approval takes, over the archive repository of RepositoryModule.
        services.AddScoped<ContractOne.DI.Archives.Services.IArchiveService, ContractOne.DI.Archives.ArchiveService>();
        // ISignProviderIntegrationApprovalService is bound only to the DocuSign implementation in
        // this module, so every consumer of that interface gets DocuSign. Switching provider, or
        // supporting several at once, starts at this line.
        services.AddScoped<ISignProviderIntegrationApprovalService, SignProviderDocuSignApprovalService>();
        services.AddScoped<ISignProviderManagerService, SignProviderManagerService>();
        services.AddScoped<ISignProviderRequestService, SignProviderRequestService>();
        // Five signature-provider services are registered separately: manager, request, provider,
        // document approval and integration approval. Each can be taken on its own or together.
        services.AddScoped<ISignProviderService, SignProviderService>();
        services.AddScoped<ITypeDocumentService, TypeDocumentService>();
        services.AddScoped<ISettingService, SettingService>();
        services.AddScoped<ICompanySourceService, CompanySourceService>();
        services.AddScoped<IClassificationProductTypeService, ClassificationProductTypeService>();
        services.AddScoped<IDefaultReasonService, DefaultReasonService>();
        services.AddScoped<IPurchaseTaxModelUserService, PurchaseTaxModelUserService>();
        services.AddScoped<IStockPatrimonyService, StockPatrimonyService>();
        services.AddScoped<IOrderDocumentNumberSerieService, OrderDocumentNumberSerieService>();
    }

    /// <summary>
    /// Sbo binder: the base Sbo service, administration, business places and partners, approvals,
    /// users, attachments, transaction control, items, cost centers, warehouses, usages and partner
    /// payment methods.
    /// </summary>
    private static void BindsSbo(this IServiceCollection services)
    {
        services.AddScoped<ISboDiService, SboDiService>();
        services.AddScoped<IAdministrationSboService, AdministrationSboService>();
        services.AddScoped<IBusinessPlaceService, BusinessPlaceService>();
        services.AddScoped<IBusinessPartnerSboService, BusinessPartnerSboService>();
        services.AddScoped<IApprovationDiService, ApprovationDiService>();
        services.AddScoped<IUserSboService, UserSboService>();
        // The interface and class are written with the DI.Supply prefix, which resolves to
        // ContractOne.DI.Supply from this namespace. Dropping the prefix compiles only while no
        // other imported namespace declares a type of the same name.
        services.AddScoped<DI.Supply.IRequestPurchaseLineSboService, DI.Supply.RequestPurchaseLineSboService>();
        services.AddScoped<IAttachmentSboService, AttachmentSboService>();
        // The transaction control service is scoped, so all Sbo work done in one scope goes
        // through one instance of it.
        services.AddScoped<ISboTransactionControlService, SboTransactionControlService>();
        services.AddScoped<IItemService, ItemService>();
        services.AddScoped<ICenterCostsCodeService, CenterCostsCodeService>();
        services.AddScoped<IWarehouseService, WarehouseService>();
        services.AddScoped<IUsageService, UsageService>();
        services.AddScoped<IBussinessPartnerPaymentMethodService, BussinessPartnerPaymentMethodService>();
    }

    /// <summary>
    /// Provision binder, in two groups: installment and measurement provisions with their filter,
    /// orders and invoices, then beneficiary provisions with their distribution calculation,
    /// beneficiaries, invoices and orders.
    /// </summary>
    private static void BindsProvision(this IServiceCollection services)
    {
        // The provision filter is a scoped service, so every provision service in one scope that
        // takes it shares the same filter instance.
        services.AddScoped<IProvisionFilter, ProvisionFilter>();
        services.AddScoped<IInstallmentProvisionService, InstallmentProvisionService>();
        services.AddScoped<IInstallmentProvisionOrderService, InstallmentProvisionOrderService>();
        services.AddScoped<IMeasurementProvisionService, MeasurementProvisionService>();
        services.AddScoped<IMeasurementProvisionInvoiceService, MeasurementProvisionInvoiceService>();

        // The beneficiary distribution calculation is registered apart from the distribution
        // calculation in BindsDistributionInvestors. The two interfaces are distinct, so neither
        // registration replaces the other.
        services.AddScoped<IBeneficiaryProvisionDistributionCalcService, BeneficiaryProvisionDistributionCalcService>();
        services.AddScoped<IBeneficiaryProvisionDistributionService, BeneficiaryProvisionDistributionService>();
        services.AddScoped<IBeneficiaryProvisionService, BeneficiaryProvisionService>();
        services.AddScoped<IBeneficiaryProvisionBenefService, BeneficiaryProvisionBenefService>();
        services.AddScoped<IBeneficiaryProvisionInvoiceService, BeneficiaryProvisionInvoiceService>();
        services.AddScoped<IBeneficiaryProvisionOrderService, BeneficiaryProvisionOrderService>();
    }

    /// <summary>
    /// User field services and the helper they can use, both scoped.
    /// </summary>
    private static void BindsUserField(this IServiceCollection services)
    {
        services.AddScoped<IUserFieldDService, UserFieldDService>();
        services.AddScoped<IUserFieldHelper, UserFieldHelper>();
    }

    /// <summary>
    /// Financial index quotations are bound here. BindsQuotation, next, covers the supply quotation
    /// service and its attachments.
    /// </summary>
    private static void BindsFinancialIndexQuotation(this IServiceCollection services)
    {
        services.AddScoped<IFinancialIndexQuotationService, FinancialIndexQuotationService>();
    }

    private static void BindsQuotation(this IServiceCollection services)
    {
        services.AddScoped<IQuotationService, QuotationService>();
        services.AddScoped<IQuotationAtachService, QuotationAtachService>();
    }

    /// <summary>
    /// Contract equipment and the spreadsheet import for equipment are registered together, so
    /// either can be injected wherever the other is.
    /// </summary>
    private static void Equipment(this IServiceCollection services)
    {
        services.AddScoped<IContractEquipmentService, ContractEquipmentService>();
        services.AddScoped<IImportationSheetEquipmentService, ImportationSheetEquipmentService>();
    }

    private static void Email(this IServiceCollection services)
    {
        services.AddScoped<IEmailManagerSendHistService, EmailManagerSendHistService>();
    }

    private static void ContrctMeasurmentDicount(this IServiceCollection services)
    {
        services.AddScoped<IContractMeasurementDiscountService, ContractMeasurementDiscountService>();
    }

    private static void Webhook(this IServiceCollection services)
    {
        services.AddScoped<IContractWebHookService, ContractWebHookService>();
    }

    private static void BindProject(this IServiceCollection services)
    {
        // ProjectService is written with its full namespace, which pins the binding to the
        // settings project class. Without it, the name would resolve only if no other imported
        // namespace also declared a ProjectService.
        services.AddScoped<IProjectService, ContractOne.DI.Settings.Projects.ProjectService>();
    }

    private static void BindSalesOrden(this IServiceCollection services)
    {
        // Sales persons; despite the binder's name, it registers nothing for sales orders.
        services.AddScoped<ISalesPersonService, SalesPersonService>();
    }

    private static void BindPaymentTerm(this IServiceCollection services)
    {
        // Payment terms, payment methods, currencies and contract representatives each have a
        // one-line binder.
        services.AddScoped<IPaymentTermService, PaymentTermService>();
    }

    private static void BindPaymentMethod(this IServiceCollection services)
    {
        services.AddScoped<IPaymentMethodService, PaymentMethodService>();
    }

    private static void BindCurrencie(this IServiceCollection services)
    {
        services.AddScoped<ICurrenciesService, CurrenciesService>();
    }

    private static void BindContractRepresentative(this IServiceCollection services)
    {
        services.AddScoped<IContractRepresentativeService, ContractRepresentativeService>();
    }

    private static void BindsMigration(this IServiceCollection services)
    {
        // The migration service is scoped. Any work it does therefore shares scoped instances with
        // whatever other services the same scope resolves.
        services.AddScoped<IMigrationService, MigrationService>();
    }

    /// <summary>
    /// Approval patterns and their substitutes, added last. Along with BindsApprovation, these make
    /// up the approval registrations of this module.
    /// </summary>
    private static void BindsApproval(this IServiceCollection services)
    {
        services.AddScoped<IApprovalPatternService, ApprovalPatternService>();
        services.AddScoped<IApprovalSubstituteService, ApprovalSubstituteService>();
    }
}
