/*
 * Registers the repository layer with the Microsoft dependency injection container by mapping
 * interfaces from the ContractOne.DI namespaces to implementations, mostly from ContractOne.Infra,
 * all with a scoped lifetime. AddRepositoryModule is the public entry point and calls one private
 * helper per business area; each helper only appends registrations to the shared
 * IServiceCollection and keeps no state of its own. No repository is built here: an implementation
 * and its constructor dependencies are created when first resolved within a scope, so a missing
 * dependency shows up at resolution rather than at startup.
 */
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Billings.AutomaticBillings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Contracts.Equipments;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementAdjustments.Repositories;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.MeasurementsDiscount;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Importations;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.SalesPersons;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.Currencies;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Sbo.SboTransactionControls;
using ContractOne.DI.Sbo.SerialNumbers;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.DI.Settings.DocumentNumberSeries;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Repositories;
using ContractOne.DI.Settings.SignProviders.Repositories;
using ContractOne.DI.Settings.TypesOfDocuments;
using ContractOne.DI.Supply.Quotations;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Repositories;
using ContractOne.Infra.Approvals;
using ContractOne.Infra.Archives;
using ContractOne.Infra.Billings;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Contracts.Drafts;
using ContractOne.Infra.ContractAdditives;
using ContractOne.Infra.ContractDownPayments;
using ContractOne.Infra.ContractGuaranteePayments;
using ContractOne.Infra.ContractLineDistributionValues;
using ContractOne.Infra.Currencies;
using ContractOne.Infra.DisagreementContracts;
using ContractOne.Infra.DistributionCalculations;
using ContractOne.Infra.FinancialIndexes;
using ContractOne.Infra.Factory;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Importation;
using ContractOne.Infra.Measurements;
using ContractOne.Infra.Provisions;
using ContractOne.Infra.Quotations;
using ContractOne.Infra.SalesPersons;
using ContractOne.Infra.Sbo;
using ContractOne.Infra.Settings;
using ContractOne.Infra.Settings.EmailManagers;
using ContractOne.Infra.Settings.SignProviders;
using ContractOne.Infra.Undertakings.Products.ProductSaleReports;
using ContractOne.Infra.UserFieldsDoc;
using Microsoft.Extensions.DependencyInjection;
using ContractMeasurementDiscountRepository = ContractOne.Infra.Measurements.ContractMeasurementDiscountRepository;
using SboRepository = ContractOne.DI.Sbo.SboRepository;

namespace ContractOne.DependencyInjection.Modules
{
    /// <summary>
    /// Groups every repository registration of the application in one place, so a new repository
    /// interface goes into the helper for its area; an interface left unregistered here fails only
    /// when something first asks for it.
    /// </summary>
    public static class RepositoryModule
    {
        /// <summary>
        /// Extension on IServiceCollection that returns the same collection, so a host can chain
        /// further registrations after it. It must run before the service provider is built,
        /// because a provider does not see descriptors added afterwards. Each call appends
        /// descriptors, so calling it twice registers every pair twice: single resolution still
        /// yields one instance, since the last registration wins, but injecting an IEnumerable of
        /// an interface would yield two.
        /// </summary>
        public static IServiceCollection AddRepositoryModule(this IServiceCollection services)
        {
            // Helper order does not change which implementation is resolved, because each
            // interface appears in only one registration in this module; a module run later that
            // registers one of these interfaces again would replace it for single resolution.
            BindsFactory(services);
            BindsApproval(services);
            BindsBilling(services);
            BindsContract(services);
            BindsAdditive(services);
            BindsMeasurement(services);
            BindsDisagreement(services);
            BindsDownPayment(services);
            BindsGuaranteePayment(services);
            BindsArchive(services);
            BindsHelper(services);
            BindsSbo(services);
            BindsSetting(services);
            BindsImportation(services);
            BindsUndertaking(services);
            BindsProvision(services);
            BindsUserField(services);
            BindsFinancialIndexQuotation(services);
            BindsQuotation(services);
            BindsEquipment(services);
            BindsEmail(services);
            BindsContrctMeasurmentDicount(services);
            BindProject(services);
            BindSalesOrden(services);
            BindCurrencie(services);
            BindsDistributionInvestors(services);
            BindContractRepresentative(services);

            return services;
        }

        /// <summary>
        /// The this modifier on the helpers only allows extension-call syntax; AddRepositoryModule
        /// calls them as plain static methods with the collection passed in.
        /// </summary>
        private static void BindsFactory(this IServiceCollection services)
        {
            // Scoped means one DBContractOneRepository per scope, so every consumer resolved in
            // the same scope receives the same instance, while a new scope gets a fresh one.
            services.AddScoped<IDBContractOneRepository, DBContractOneRepository>();
        }

        private static void BindsApproval(this IServiceCollection services)
        {
            // As everywhere in this module, these are scoped: resolving them straight from the
            // root provider is rejected when scope validation is on, and a singleton that takes
            // one in its constructor would keep it past its scope.
            services.AddScoped<IApprovalFlowRepository, ApprovalFlowRepository>();
            services.AddScoped<IApprovalPatternSeqUserRepository, ApprovalPatternSeqUserRepository>();
            services.AddScoped<IApprovalSequenceRepository, ApprovalSequenceRepository>();
            services.AddScoped<IApprovalSequenceUserRepository, ApprovalSequenceUserRepository>();
        }

        private static void BindsAdditive(this IServiceCollection services)
        {
            // The two additive-line interfaces come from their own sub-namespaces in the using
            // list, next to the main additive repository and the multiple-adjustment history
            // repository.
            services.AddScoped<IContractAdditiveRepository, ContractAdditiveRepository>();
            services.AddScoped<IAdditiveLineDistributionValueRepository, AdditiveLineDistributionValueRepository>();
            services.AddScoped<IAdditiveLineSaleRepRangeRepository, AdditiveLineSaleRepRangeRepository>();
            services.AddScoped<IContractAdditiveMultipleAdjustmentHistoricDIRepository, ContractAdditiveMultipleAdjustmentHistoricDIRepository>();
        }
        private static void BindsHelper(this IServiceCollection services)
        {
            // Bound once for the whole container, so any consumer asking for
            // IDataBaseHelperRepository in a scope shares the scope's single
            // DataBaseHelperRepository.
            services.AddScoped<IDataBaseHelperRepository, DataBaseHelperRepository>();
        }
        private static void BindsDownPayment(this IServiceCollection services)
        {
            // Down payments and guarantee payments are kept in separate helpers with one
            // registration each.
            services.AddScoped<IContractDownPaymentRepository, ContractDownPaymentRepository>();
        }
        private static void BindsGuaranteePayment(this IServiceCollection services)
        {
            services.AddScoped<IContractGuaranteePaymentRepository, ContractGuaranteePaymentRepository>();
        }
        private static void BindsSetting(this IServiceCollection services)
        {
            // Settings helper covering document classification and type, sign providers, company
            // sources, product classification, default reasons, purchase tax models, stock
            // patrimony and document number series; most implementations come from the
            // Infra.Settings namespaces.
            services.AddScoped<IClassificationTypeDocumentRepository, ClassificationTypeDocumentRepository>();
            services.AddScoped<ISignProviderIntegrationApprovalRepository, SignProviderIntegrationApprovalRepository>();
            services.AddScoped<ISignProviderRepository, SignProviderRepository>();
            services.AddScoped<ISignProviderRequestRepository, SignProviderRequestRepository>();
            // The provider's integration is DocuSign's, as the add-on's sign-provider screen and the services' DocuSign
            // approval pair them (the PlugSign repository is the services' other pairing, built by hand there).
            services.AddScoped<ISignProviderIntegrationRepository, ContractOne.Integration.DocuSign.SignProviderDocuSignRepository>();
            services.AddScoped<ITypeDocumentRepository, TypeDocumentRepository>();
            services.AddScoped<ISettingRepository, SettingRepository>();
            services.AddScoped<ICompanySourceRepository, CompanySourceRepository>();
            services.AddScoped<IClassificationProductTypeRepository, ClassificationProductTypeRepository>();
            services.AddScoped<IDefaultReasonRepository, DefaultReasonRepository>();
            services.AddScoped<IPurchaseTaxModelUserRepository, PurchaseTaxModelUserRepository>();
            services.AddScoped<IStockPatrimonyRepository, StockPatrimonyRepository>();
            services.AddScoped<IOrderDocumentNumberSerieRepository, OrderDocumentNumberSerieRepository>();
        }

        private static void BindsBilling(this IServiceCollection services)
        {
            // IAutomaticInstallmentBillingQuery is a query type rather than a repository, yet it
            // is registered the same way and follows the same per-scope lifetime.
            services.AddScoped<ICalculationTypeRepository, CalculationTypeRepository>();
            services.AddScoped<IInstallmentRepository, InstallmentRepository>();
            services.AddScoped<IReturnBillingRepository, ReturnBillingRepository>();
            services.AddScoped<IAutomaticInstallmentBillingQuery, AutomaticInstallmentBillingQuery>();
        }

        private static void BindsContract(this IServiceCollection services)
        {
            // Largest group: contracts and lines, classifications, company sources, documents and
            // attachments, line distribution values and their readjustment, discount groups,
            // drafts, modifications and sales-rep ranges per line.
            services.AddScoped<IContractRepository, ContractRepository>();
            services.AddScoped<IContractLineRepository, ContractLineRepository>();
            services.AddScoped<IClassificationRepository, ClassificationRepository>();
            services.AddScoped<IClassificationUserRepository, ClassificationUserRepository>();
            services.AddScoped<IContractCompanySourceRepository, ContractCompanySourceRepository>();
            services.AddScoped<IContractDocumentAttachIntegratorRepository, ContractDocumentAttachIntegratorRepository>();
            services.AddScoped<IContractDocumentAttachRepository, ContractDocumentAttachRepository>();
            services.AddScoped<IContractDocumentRepository, ContractDocumentRepository>();
            services.AddScoped<IContractLineDistributionValueRepository, ContractLineDistributionValueRepository>();
            services.AddScoped<IDistributionValueReadjustmentRepository, DistributionValueReadjustmentRepository>();
            services.AddScoped<IDiscountGroupRepository, DiscountGroupRepository>();
            services.AddScoped<IDraftContractRepository, DraftContractRepository>();
            services.AddScoped<IDraftDocumentQueryRepository, DraftDocumentQueryRepository>();
            services.AddScoped<IContractModificationRepository, ContractModificationRepository>();
            services.AddScoped<IContractModificationLineRepository, ContractModificationLineRepository>();
            services.AddScoped<IContractLineSaleRepRangeRepository, ContractLineSaleRepRangeRepository>();
        }

        private static void BindsMeasurement(this IServiceCollection services)
        {
            // IMeasurementProvisionGroupRegisterRepository is bound here, while
            // IMeasurementProvisionRepository is bound in the provision helper; they are distinct
            // interfaces, so the two registrations do not collide.
            services.AddScoped<IMeasurementRepository, MeasurementRepository>();
            services.AddScoped<IMeasurementImportRepository, MeasurementImportRepository>();
            services.AddScoped<IMeasurementAdjustmentRepository, MeasurementAdjustmentRepository>();
            services.AddScoped<IMeasurementProvisionGroupRegisterRepository, MeasurementProvisionGroupRegisterRepository>();
            services.AddScoped<IMeasurementLineTaxRepository, MeasurementLineTaxRepository>();
        }

        private static void BindsDisagreement(this IServiceCollection services)
        {
            // The fully qualified implementation name fixes which DisagreementContractRepository
            // is bound, regardless of which namespaces the using directives bring into scope.
            services.AddScoped<IDisagreementContractRepository, ContractOne.Infra.DisagreementContracts.DisagreementContractRepository>();
        }

        private static void BindsArchive(this IServiceCollection services)
        {
            // Both the interface and the implementation are written out in full, so this pair
            // stays the same whatever the using directives import.
            services.AddScoped<ContractOne.DI.Archives.Repositories.IArchiveRepository, ContractOne.Infra.Archives.ArchiveRepository>();
        }

        private static void BindsSbo(this IServiceCollection services)
        {
            // SBO helper registering business partners, payment methods and terms, warehouses,
            // users, items, business places, nota fiscal sequences, cost centers, serial-number
            // quantities, transaction control and version lookup, each as one scoped instance per
            // scope.
            services.AddScoped<ISboDiRepository, SboDiRepository>();
            services.AddScoped<IBusinessPartnerContactRepository, BusinessPartnerContactRepository>();
            services.AddScoped<IPaymentMethodRepository, PaymentMethodRepository>();
            services.AddScoped<IPaymentTermRepository, PaymentTermRepository>();
            services.AddScoped<IWarehouseRepository, WarehouseRepository>();
            services.AddScoped<IUserRepository, UserRepository>();
            services.AddScoped<IAdministrationSboRepository, AdministrationSboRepository>();
            services.AddScoped<IBusinessPlaceRepository, BusinessPlaceRepository>();
            services.AddScoped<IBusinessPartnerSboRepository, BusinessPartnerSboRepository>();
            services.AddScoped<ILineSboRepository, LineSboRepository>();
            services.AddScoped<IApprovationDiRepository, ApprovationDiRepository>();
            services.AddScoped<IItemRepository, ItemRepository>();
            services.AddScoped<ISboVersion, SboVersion>();
            services.AddScoped<IUserSboRepository, UserSboRepository>();
            // Through the alias at the top, SboRepository resolves to
            // ContractOne.DI.Sbo.SboRepository, so this implementation comes from the DI layer
            // rather than from the ContractOne.Infra.Sbo namespace imported alongside it.
            services.AddScoped<ISboRepository, SboRepository>();
            services.AddScoped<IUsageRepository, UsageRepository>();
            services.AddScoped<INotaFiscalSequenceRepository, NotaFiscalSequenceRepository>();
            services.AddScoped<ISboTransactionControlRepository, SboTransactionControlRepository>();
            services.AddScoped<ICenterCostsCodeRepository, CenterCostsCodeRepository>();
            services.AddScoped<IBussinessPartnerPaymentMethodRepository, BussinessPartnerPaymentMethodRepository>();
            services.AddScoped<ISerialNumbersQuantitiesRepository, SerialNumbersQuantitiesRepository>();
        }

        private static void BindsImportation(this IServiceCollection services)
        {
            // Single registration for document import; measurement imports use their own interface
            // in the measurement helper.
            services.AddScoped<IDocumentImportRepository, DocumentImportRepository>();
        }

        private static void BindsUndertaking(this IServiceCollection services)
        {
            // The undertaking helper registers only the product revenue type repository.
            services.AddScoped<IProductRevenueTypeRepository, ProductRevenueTypeRepository>();
        }

        private static void BindsProvision(this IServiceCollection services)
        {
            // Provision helper covering installment and measurement provisions and the beneficiary
            // provision family: distribution, orders, invoices and beneficiaries.
            services.AddScoped<IInstallmentProvisionRepository, InstallmentProvisionRepository>();
            services.AddScoped<IMeasurementProvisionRepository, MeasurementProvisionRepository>();
            services.AddScoped<IBeneficiaryProvisionDistributionRepository, BeneficiaryProvisionDistributionRepository>();
            services.AddScoped<IBeneficiaryProvisionRepository, BeneficiaryProvisionRepository>();
            services.AddScoped<IBeneficiaryProvisionOrderRepository, BeneficiaryProvisionOrderRepository>();
            services.AddScoped<IBeneficiaryProvisionInvoiceRepository, BeneficiaryProvisionInvoiceRepository>();
            services.AddScoped<IBeneficiaryProvisionBenefRepository, BeneficiaryProvisionBenefRepository>();
        }

        private static void BindsUserField(this IServiceCollection services)
        {
            // Registers the repository behind IUserFieldDRepository; the name is kept as declared.
            services.AddScoped<IUserFieldDRepository, UserFieldDRepository>();
        }

        private static void BindsFinancialIndexQuotation(this IServiceCollection services)
        {
            // Financial index quotations are registered apart from supply quotations, which have
            // their own helper below.
            services.AddScoped<IFinancialIndexQuotationRepository, FinancialIndexQuotationRepository>();
        }

        private static void BindsQuotation(this IServiceCollection services)
        {
            // Supply quotations and their attachments are registered together as two scoped
            // repositories.
            services.AddScoped<IQuotationRepository, QuotationRepository>();
            services.AddScoped<IQuotationAtachRepository, QuotationAtachRepository>();
        }

        private static void BindsEquipment(this IServiceCollection services)
        {
            // Equipment attached to contracts has its own helper with a single registration.
            services.AddScoped<IContractEquipmentRepository, ContractEquipmentRepository>();
        }
        private static void BindsEmail(this IServiceCollection services)
        {
            // Only the e-mail send history repository is registered for the e-mail manager
            // settings.
            services.AddScoped<IEmailManagerSendHistRepository, EmailManagerSendHistRepository>();
        }

        private static void BindsContrctMeasurmentDicount(this IServiceCollection services)
        {
            // Through the alias at the top, ContractMeasurementDiscountRepository resolves to the
            // class in ContractOne.Infra.Measurements, so the using directive for the
            // MeasurementsDiscount namespace does not decide which implementation is bound here.
            services.AddScoped<IContractMeasurementDiscountRepository, ContractMeasurementDiscountRepository>();
        }

        private static void BindProject(this IServiceCollection services)
        {
            // The project repository comes from the Settings.Projects namespace and is bound to
            // its Infra.Settings implementation.
            services.AddScoped<IProjectRepository, ProjectRepository>();
        }
        
        private static void BindSalesOrden(this IServiceCollection services)
        {
            // Despite the helper's name, it registers the salesperson repository.
            services.AddScoped<ISalesPersonRepository, SalesPersonRepository>();
        }
        
        private static void BindCurrencie(this IServiceCollection services)
        {
            // Currency lookups are bound in their own helper, separately from the SBO group above.
            services.AddScoped<ICurrenciesRepository, CurrenciesRepository>();
        }

        private static void BindsDistributionInvestors(this IServiceCollection services)
        {
            // Both distribution calculation history repositories, general and per beneficiary, are
            // registered together so consumers of either find it in the same scope.
            services.AddScoped<IDistributionCalculationHistRepository, DistributionCalculationHistRepository>();
            services.AddScoped<IDistributionCalculationBeneficiaryHistRepository, DistributionCalculationBeneficiaryHistRepository>();
        }

        private static void BindContractRepresentative(this IServiceCollection services)
        {
            // Last helper called by AddRepositoryModule; it registers a single repository, the
            // contract representative one.
            services.AddScoped<IContractRepresentativeRepository, ContractRepresentativeRepository>();
        }
    }
}
