extern alias DomainAssembly;
using System.Collections.Generic;
using ContractOne.Business.AccountingDeterminations;
using ContractOne.Business.Accountings;
using ContractOne.Business.Approvals;
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Business.Approvals.Documents;
using ContractOne.Business.Business_Measurements;
using ContractOne.Business.CenterCostPeriods;
using ContractOne.Business.CenterCosts;
using ContractOne.Business.CenterCostUsers;
using ContractOne.Business.Classifications;
using ContractOne.Business.Contracts;
using ContractOne.Business.DocumentsNumberings;
using ContractOne.Business.DocumentsPurchase;
using ContractOne.Business.FIscalNumbers;
using ContractOne.Business.Historic;
using ContractOne.Business.Measuriment;
using ContractOne.Business.Measuriments;
using ContractOne.Business.Measurements;
using ContractOne.Business.ProductSaleReportsStatus;
using ContractOne.Business.ProjectsService;
using ContractOne.Business.PurchaseInvoices;
#if NOT_YET_BUILT // 018's PurchaseOrderService stays out of its build: nothing calls it and it needs IApprovalFlowService.SendAllLinesToApproval, written nowhere
using ContractOne.Business.PurchaseOrders;
#endif
using ContractOne.Business.Quotations;
using ContractOne.Business.Readjustment;
using ContractOne.Business.RequestPurchases;
using ContractOne.Business.Sbo;
using ContractOne.Business.Sbo.Budgets;
using ContractOne.Business.Sbo.UserDataDefinitions;
using ContractOne.Business.ScriptsApproval;
using ContractOne.Business.Settings;
using ContractOne.Business.Settings.AlternativeNumberContracts;
using ContractOne.Business.Settings.DiscountGroups;
using ContractOne.Business.Settings.FinancialIndexes;
using ContractOne.Business.Settings.GuaranteeTaxes;
using ContractOne.Business.Settings.Holidays;
using ContractOne.Business.Settings.Language;
using ContractOne.Business.Settings.SettingTaxPartners;
using ContractOne.Business.Settings.TaxModelUsers;
using ContractOne.Business.Settings.UndertakingWarehouses;
using ContractOne.Business.Settings.UnitMeasures;
using ContractOne.Business.Settings.Validation;
using ContractOne.Business.UndertakingUsers;
using ContractOne.Business.UploadFiles;
using ContractOne.Business.Users;
using ContractOne.Business.Warehouses;
using ContractOne.Business.WorkPlans;
using ContractOne.DI.AccountingDeterminations;
using ContractOne.Domain;
using ContractOne.Domain.AlertMessage;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.Documents;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Business_Approvals;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Business_Approvals.Documents;
using ContractOne.Domain.Business_ClassificationProvisionTypes;
using ContractOne.Domain.Business_Classifications;
using ContractOne.Domain.Business_Contracts;
using ContractOne.Domain.Business_DefaultReason;
using ContractOne.Domain.Business_Measurements;
using ContractOne.Domain.Business_Quotations;
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Business_Sbo.UserDataDefinitions;
using ContractOne.Domain.Business_WithholdingTax;
using ContractOne.Domain.BusinessOne.Accounts;
using ContractOne.Domain.BusinessOne.AdditionalExpenses;
using ContractOne.Domain.BusinessOne.Administrations;
using ContractOne.Domain.BusinessOne.Budget;
using ContractOne.Domain.BusinessOne.businessPartners;
using ContractOne.Domain.BusinessOne.BusinessPlaces;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.CoditionPayments;
using ContractOne.Domain.BusinessOne.ContactPerson;
using ContractOne.Domain.BusinessOne.Counties;
using ContractOne.Domain.BusinessOne.Countries;
using ContractOne.Domain.BusinessOne.Currencies;
using ContractOne.Domain.BusinessOne.DraftDocuments;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.BusinessOne.FiscalModels;
using ContractOne.Domain.BusinessOne.FiscalNumbers;
using ContractOne.Domain.BusinessOne.FiscalUsages;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.BusinessOne.MeasuresUnits;
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.BusinessOne.ProductRevenueTypes;
using ContractOne.Domain.BusinessOne.ProductSaleReports;
using ContractOne.Domain.BusinessOne.ProductSaleReportsStatus;
using ContractOne.Domain.BusinessOne.ProductTrees;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.BusinessOne.SalesPersons;
using ContractOne.Domain.BusinessOne.SalesTaxCode;
using ContractOne.Domain.BusinessOne.States;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Domain.BusinessOne.Version;
using ContractOne.Domain.BusinessOne.warehouses;
using ContractOne.Domain.BusinessOne.WithholdingTaxs;
using ContractOne.Domain.Bussines_PaymentTerms;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.CompaniesDataBaseUsers;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Domain.Contracts.Billings.BillingLines;
using ContractOne.Domain.Contracts.Billings.BillingTypes;
using ContractOne.Domain.Contracts.ClassificationProvisionTypes;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractAdditives.ContractAdditives;
using ContractOne.Domain.Contracts.ContractCompanySources;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using ContractOne.Domain.Contracts.ContractHistories;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines.ContractLineItems;
using ContractOne.Domain.Contracts.ContractLines.ContractLineTrees;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractModification;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Domain.Contracts.ContractsStatus;
using ContractOne.Domain.Contracts.ContractTaxs;
using ContractOne.Domain.Contracts.ContractTypes;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.Disagreements;
using ContractOne.Domain.Contracts.LineProcessTypes;
using ContractOne.Domain.Contracts.LineSources;
using ContractOne.Domain.Contracts.MeasurementsDiscount;
using ContractOne.Domain.Contracts.MeasurementType;
using ContractOne.Domain.Contracts.ObjectTypeDocuments;
using ContractOne.Domain.Contracts.Readjustments;
using ContractOne.Domain.Contracts.RecurrenceTypes;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.DocumentsNumberings;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.History;
using ContractOne.Domain.Importations.DocumentImports;
using ContractOne.Domain.Importations.ImportationSbo;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.PurchaseOrders;
using ContractOne.Domain.Quotations;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.PurchaseCreditNotes;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Domain.Security.Settings.CompanyDataBases;
using ContractOne.Domain.Security.Settings.DiscountGroups;
using ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Security.Settings.GuaranteeTaxes;
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Domain.Security.Settings.Language;
using ContractOne.Domain.Security.Settings.SettingTaxPartners;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Security.Settings.UndertakingWarehouses;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.AlternativeNumberContracts;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.CenterCostPeriods;
using ContractOne.Domain.Services.CenterCostUsers;
using ContractOne.Domain.Services.Classifications;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Contracts.ContractAdditives;
using ContractOne.Domain.Services.DocumentsNumberings;
using ContractOne.Domain.Services.DocumentsPurchase;
using ContractOne.Domain.Services.FiscalNumbers;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Services.Message;
using ContractOne.Domain.Services.PaymentTerms;
using ContractOne.Domain.Services.ProductSaleReports;
using ContractOne.Domain.Services.ProductSaleReportsStatus;
using ContractOne.Domain.Services.Projects;
using ContractOne.Domain.Services.PurchaseInvoices;
using ContractOne.Domain.Services.PurchaseOrders;
using ContractOne.Domain.Services.Quotations;
using ContractOne.Domain.Services.Readjustment;
using ContractOne.Domain.Services.Sbo;
using ContractOne.Domain.Services.Sbo.UserDataDefinitions;
using ContractOne.Domain.Services.ScriptsApproval;
using ContractOne.Domain.Services.Settings;
using ContractOne.Domain.Services.Settings.DiscountGroups;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using ContractOne.Domain.Services.Settings.GuaranteeTaxes;
using ContractOne.Domain.Services.Settings.Holidays;
using ContractOne.Domain.Services.Settings.ITypeDocumentService;
using ContractOne.Domain.Services.Settings.Language;
using ContractOne.Domain.Services.Settings.SettingTaxPartners;
using ContractOne.Domain.Services.Settings.TaxModelUsers;
using ContractOne.Domain.Services.Settings.UndertakingWarehouses;
using ContractOne.Domain.Services.Settings.UnitMeasures;
using ContractOne.Domain.Services.Settings.Validation;
using ContractOne.Domain.Services.Tiles;
using ContractOne.Domain.Services.UndertakingUsers;
using ContractOne.Domain.Services.UploadFiles;
using ContractOne.Domain.Services.Users;
using ContractOne.Domain.Services.Warehouses;
using ContractOne.Domain.Services.WithholdingTaxs;
using ContractOne.Domain.Services.WorkPlans;
using ContractOne.Domain.Settings.DeafultReasons;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Domain.Settings.TypesDocuments;
using ContractOne.Domain.UndertakingUsers;
using ContractOne.Domain.Users;
using ContractOne.Domain.WorkPlans;
using ContractOne.Infra;
using ContractOne.Infra.Approvals;
using ContractOne.Infra.Archives;
using ContractOne.Infra.Budget;
using ContractOne.Infra.BusinessOne.Account;
using ContractOne.Infra.BusinessOne.AdditionalExpenses;
using ContractOne.Infra.BusinessOne.Administrations;
using ContractOne.Infra.BusinessOne.BusinessPartners;
using ContractOne.Infra.BusinessOne.BusinessPlaces;
using ContractOne.Infra.BusinessOne.CenterCosts;
using ContractOne.Infra.BusinessOne.ConditionsPayments;
using ContractOne.Infra.BusinessOne.Counties;
using ContractOne.Infra.BusinessOne.Countries;
using ContractOne.Infra.BusinessOne.Currencies;
using ContractOne.Infra.BusinessOne.Employees;
using ContractOne.Infra.BusinessOne.Items;
using ContractOne.Infra.BusinessOne.MeasuresUnits;
using ContractOne.Infra.BusinessOne.PaymentMethods;
using ContractOne.Infra.BusinessOne.ProductRevenueTypes;
using ContractOne.Infra.BusinessOne.ProductSaleReports;
using ContractOne.Infra.BusinessOne.ProductSaleReportsStatus;
using ContractOne.Infra.BusinessOne.ProductTrees;
using ContractOne.Infra.BusinessOne.SalesPersons;
using ContractOne.Infra.BusinessOne.SalesTaxCode;
using ContractOne.Infra.BusinessOne.States;
using ContractOne.Infra.BusinessOne.UserPermissions;
using ContractOne.Infra.BusinessOne.Version;
using ContractOne.Infra.BusinessOne.Warehouses;
using ContractOne.Infra.BusinessOne.WithholdingTaxs;
using ContractOne.Infra.Classifications;
using ContractOne.Infra.Company;
using ContractOne.Infra.CompanyDataBaseUsers;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Contracts.Billings;
using ContractOne.Infra.Contracts.Billings.BillingTypes;
using ContractOne.Infra.Contracts.ClassificationProvisionTypes;
using ContractOne.Infra.Contracts.ContractAdditives;
using ContractOne.Infra.Contracts.ContractCompanySources;
using ContractOne.Infra.Contracts.ContractDiscounts;
using ContractOne.Infra.Contracts.ContractDocuments;
using ContractOne.Infra.Contracts.ContractDownPayments;
using ContractOne.Infra.Contracts.ContractGuaranteePayments;
using ContractOne.Infra.Contracts.ContractHistories;
using ContractOne.Infra.Contracts.ContractLineDeliverys;
using ContractOne.Infra.Contracts.ContractLines;
using ContractOne.Infra.Contracts.ContractLines.Apportionments;
using ContractOne.Infra.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Infra.Contracts.ContractLines.ContractLineItems;
using ContractOne.Infra.Contracts.ContractLines.ContractLineTrees;
using ContractOne.Infra.Contracts.ContractLines.Installments;
using ContractOne.Infra.Contracts.ContractModifications;
using ContractOne.Infra.Contracts.ContractRepresentatives;
using ContractOne.Infra.Contracts.ContractsStatus;
using ContractOne.Infra.Contracts.ContractTaxs;
using ContractOne.Infra.Contracts.ContractTypes;
using ContractOne.Infra.Contracts.Disagreements;
using ContractOne.Infra.Contracts.Drafts;
using ContractOne.Infra.Contracts.LineProcessTypes;
using ContractOne.Infra.Contracts.LineSources;
using ContractOne.Infra.Contracts.MeasurementType;
using ContractOne.Infra.Contracts.ObjectTypeDocuments;
using ContractOne.Infra.Contracts.Readjustments;
using ContractOne.Infra.Contracts.RecurrenceTypes;
using ContractOne.Infra.Data.UserDataDefinitions;
using ContractOne.Infra.DocumentsPurchase;
using ContractOne.Infra.DocumentsNumberings;
using ContractOne.Infra.FiscalModels;
using ContractOne.Infra.FiscalNumbers;
using ContractOne.Infra.FiscalUsages;
using ContractOne.Infra.Importations;
using ContractOne.Infra.Measurements;
using ContractOne.Infra.PaymentTerms;
using ContractOne.Infra.PeaplePersons;
using ContractOne.Infra.Projects;
using ContractOne.Infra.PurchaseInvoices;
using ContractOne.Infra.PurchaseOrders;
using ContractOne.Infra.Quotations;
using ContractOne.Infra.RequestPurchases;
using ContractOne.Infra.Sbo;
using ContractOne.Infra.ScriptsApproval;
using ContractOne.Infra.Settings;
using ContractOne.Infra.Settings.AlternativeNumberContracts;
using ContractOne.Infra.Settings.CenterCostPeriods;
using ContractOne.Infra.Settings.CenterCostUsers;
using ContractOne.Infra.Settings.CompanyDataBases;
using ContractOne.Infra.Settings.DefaultReasons;
using ContractOne.Infra.Settings.DiscountGroups;
using ContractOne.Infra.Settings.FinancialIndexes;
using ContractOne.Infra.Settings.GuaranteeTaxes;
using ContractOne.Infra.Settings.Holidays;
using ContractOne.Infra.Settings.Language;
using ContractOne.Infra.Settings.SettingTaxPartners;
using ContractOne.Infra.Settings.TaxModelUsers;
using ContractOne.Infra.Settings.TypesDocuments;
using ContractOne.Infra.Settings.UndertakingWarehouses;
using ContractOne.Infra.Settings.UnitMeasures;
using ContractOne.Infra.Settings.Validate;
using ContractOne.Infra.UndertakingUsers;
using ContractOne.Infra.UnitMeasurements;
using ContractOne.Infra.Users;
using ContractOne.Infra.WorkPlans;
using ContractOne.Shared.Web.Admin.Repositories;
using ContractOne.Shared.Web.Admin.Validations;
using ContractOne.Web;
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace ContractOne.Web{

    public class ModuloWebAppInjections{
        /// <summary>
        /// Reads the stored service connection once at startup and publishes it as the
        /// IDbConnectionString singleton. It then registers one SboCompany singleton whose session
        /// is opened with a connection control built against those settings.
        /// </summary>
        private static void RegisterConnection(IServiceCollection services,IConfiguration configuration){
            // This placeholder lets the temporary provider below resolve anything that depends on
            // IDbConnectionString before the real settings are known. It is superseded at 364,
            // because the container resolves the last registration of a service type when a single
            // instance is requested.
            services.AddSingleton<IDbConnectionString>(x=> new DbConnectionString());
            // This provider is a separate container from the application's own. Scoped services
            // resolved from its root here live as long as that container does, not per request.
            using var serviceProvider = services.BuildServiceProvider();
            // Resolved by its concrete type, which is why WindowServiceRepository is registered
            // without an interface in RegisterRepositories.
            var windowServiceRepository = serviceProvider.GetRequiredService<WindowServiceRepository>();
            var serviceConnection = windowServiceRepository.GetServiceConnectionBy(configuration);
            var dbConnectionStringObj = new DbConnectionString()
            {
                DBHost = serviceConnection.FullServerName,
                DBName = serviceConnection.DBName,
                DBUser = serviceConnection.DBUser,
                DBPassword = serviceConnection.DBPassword,
                SAPUserName = serviceConnection.SAPUserName,
                SAPUserPassword = serviceConnection.SAPUserPassword,
                SAPHost = serviceConnection.SAPHost,
                DBProvider = serviceConnection.DBProvider
            };
            // This is a process-wide static. It is set here, before any registered service is
            // resolved by the application, so code that branches on it sees the stored provider
            // from the start.
            Runtime.IsHana = dbConnectionStringObj.IsHana();
            // This registration is added after the placeholder, so it is the one every later
            // single resolution of IDbConnectionString receives.
            services.AddSingleton<IDbConnectionString>(x=> dbConnectionStringObj );
            // The domain services' connection classes (014's), bound to the registered company and the request's user as
            // the add-on binds them at its logon.
            var connectedSapCompany = new ContractOne.Infra.Linq2Db.Databases.ConnectedSapCompany(false, Runtime.IsHana) { CompanyDb = serviceConnection.DBName };
            services.AddSingleton<ContractOne.Domain.ApplicationContext.IConnectedSapCompany>(connectedSapCompany);
            services.AddSingleton<ContractOne.Domain.ApplicationContext.ILoggedCompany>(connectedSapCompany);
            services.AddSingleton<ContractOne.Infra.Linq2Db.Databases.IMappingCache, ContractOne.Infra.Linq2Db.Databases.MappingCache>();
            services.AddSingleton<ContractOne.Domain.ApplicationContext.IDatabaseConnectionTypes>(new ContractOne.Infra.Linq2Db.Databases.DatabaseConnectionTypes { EhHana = Runtime.IsHana });
            services.AddSingleton<ContractOne.Domain.ApplicationContext.IDbConnectionString>(new ContractOne.Infra.Linq2Db.Databases.DbConnectionString
            {
                IsHana = Runtime.IsHana,
                Server = serviceConnection.FullServerName,
                DbUser = serviceConnection.DBUser,
                DbPassword = serviceConnection.DBPassword,
                CompanyDb = serviceConnection.DBName,
                UserName = serviceConnection.SAPUserName
            });
            services.AddSingleton<ContractOne.Domain.Integrity.ISboCompany<SAPbobsCOM.ICompany>>(sp => new SboCompanyOfWebApi(sp.GetRequiredService<SboCompany>()));
            services.AddSingleton<ContractOne.Infra.Linq2Db.Databases.ISboCompanyFactory, ContractOne.Infra.Linq2Db.Databases.SboCompanyFactory>();
            services.AddSingleton<ContractOne.Infra.Linq2Db.Databases.IDataConnectionFactory, ContractOne.Infra.Linq2Db.Databases.DataConnectionFactory>();
            services.AddScoped<ContractOne.Domain.Integrity.ITransactionControl, ContractOne.Infra.Linq2Db.Integrity.TransactionControl>();
            // the instalment release (InstallmentController) closes the instalments through 015's repository: its unit of
            // work spans the request's connection control too
            services.AddScoped<ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple.IReleaseInstallmentSimpleService>(sp =>
                ActivatorUtilities.CreateInstance<ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple.ReleaseInstallmentSimpleService>(sp,
                    new WebTransactionControl(sp.GetRequiredService<ContractOne.Domain.Integrity.ITransactionControl>(), sp.GetRequiredService<IConnectionControl>())));
            // the company's Service Layer settings, read once (on first use) as the add-on reads them at its logon
            services.AddSingleton<ContractOne.Domain.ApplicationContext.IServiceLayerSetting>(sp =>
            {
                using var scope = sp.CreateScope();
                var settingStartup = scope.ServiceProvider.GetRequiredService<ContractOne.Domain.Settings.ISettingRepository>().GetSettingStartupDto()
                                     ?? new ContractOne.Domain.Settings.Dtos.SettingStartupDto();
                return new ContractOne.Domain.Settings.ServiceLayerSetting
                {
                    UseServiceLayer = settingStartup.UseServiceLayer,
                    ServiceLayerServer = settingStartup.ServiceLayerServer,
                    SaveServiceLayerPayload = settingStartup.SaveServiceLayerPayload,
                    ServiceLayerPayloadPath = settingStartup.ServiceLayerPayloadPath
                };
            });
            services.AddScoped<ContractOne.Domain.ApplicationContext.IConnectedUser>(sp =>
            {
                // the claims AuthTokenSetterFilter puts in the session before the controller is built
                var userClaims = sp.GetRequiredService<UserSession>().GetUserClaims();
                return new ContractOne.Infra.Linq2Db.Databases.ConnectedUser { UserId = userClaims.UserId, UserName = userClaims.UserName, Password = userClaims.Password };
            });
            // A second temporary provider is built so that this IConnectionControl is created
            // after the real IDbConnectionString is registered. This instance is captured by the
            // SboCompany factory. It is not the scoped IConnectionControl that requests receive.
            var connectionControl = services.BuildServiceProvider().GetRequiredService<IConnectionControl>();
            
            // The factory runs lazily, on the first resolution of SboCompany, and its result is
            // shared by every request afterwards. If OpenCompany throws, the container does not
            // cache a result, so the next resolution tries to open the company again.
            services.AddSingleton(provider=>{
                    var sboCompany = new SboCompany(false);
                    sboCompany.OpenCompany(connectionControl);
                    return sboCompany;
                }
            );
        }
        /// <summary>
        /// Scanning registers every validator found in the assemblies of the two marker types. The
        /// explicit registrations that follow add further entries for their types.
        /// </summary>
        private static void RegisterValidators(IServiceCollection services){
            services.AddValidatorsFromAssemblyContaining<ServiceConnectionValidator>();
            services.AddValidatorsFromAssemblyContaining<ServiceValidator>();
            services.AddScoped<DefaultReasonValidator>();
            // The validator is keyed on the whole list of attachment results rather than on a
            // single item, so consumers must request
            // IValidator<List<ContractDocumentAttachResult>>.
            services.AddScoped<IValidator<List<ContractDocumentAttachResult>>, ContractOne.Domain.Contracts.ContractDocuments.ContractDocumentsValidations.ContractDocumentAttachResultsAsSigned>();
            services.AddScoped<IValidator<TypeDocument>, TypeDocumentValidator>();

        }

        /// <summary>
        /// All repositories are scoped, so each request gets its own instances. Where a service
        /// type is registered more than once, a single resolution returns the last registration and
        /// an IEnumerable resolution returns all of them.
        /// </summary>
        private static void RegisterRepositories(IServiceCollection services){
            // Scoped per request. This is a different instance from the one RegisterConnection
            // captures for the shared SboCompany.
            services.AddScoped<IConnectionControl,ConnectionControl>();
            services.AddScoped<ContractOne.Domain.Common.IServerDate,ContractOne.Infra.Databases.ServerDate>();
            services.AddScoped<IAdministrationRepository,AdministrationRepository>();
            services.AddScoped<ContractOne.Domain.Security.Settings.ISettingRepository,ContractOne.Infra.Security.Settings.SettingRepository>();
            services.AddScoped<IDocumentPurchaseRepository,DocumentPurchaseRepository>();
            services.AddScoped<IDimensionRepository,DimensionRepository>();
            services.AddScoped<ICompanySourceRepository,ContractOne.Infra.Company.CompanySourceRepository>();
            services.AddScoped<IItemRepository,ContractOne.Infra.BusinessOne.Items.ItemRepository>();
            services.AddScoped<ICenterCostsCodeRepository,ContractOne.Infra.BusinessOne.CenterCosts.CenterCostsCodeRepository>();
            services.AddScoped<IProjectRepository,ProjectRepository>();
            services.AddScoped<IMeasurementUnitRepository,MeasurementUnitRepository>();
            services.AddScoped<IMeasurementUnitGroupRepository,MeasurementUnitGroupRepository>();
            services.AddScoped<ILengthMeasureRepository,LengthMeasureRepository>();
            services.AddScoped<IUoMGroupDefinitionRepository,UoMGroupDefinitionRepository>();
            services.AddScoped<ContractOne.Domain.Contracts.IContractRepository, ContractOne.Infra.DomainContracts.ContractRepository>();
            services.AddScoped<IEmployeeRepository,EmployeeRepository>();
            services.AddScoped<IApprovalPatternRepository,ApprovalPatternRepository>();
            services.AddScoped<ContractOne.Domain.Users.IUserRepository,ContractOne.Infra.Users.UserRepository>();
            services.AddScoped<IApprovalFlowRepository,ContractOne.Infra.DomainApprovals.ApprovalFlowRepository>();
            services.AddScoped<IRequestPurchaseHistoricRepository,RequestPurchaseHistoricRepository>();
            services.AddScoped<ISboRepository,SboRepository>();
            services.AddScoped<IDocumentNumberRepository,DocumentNumberRepository>();
            services.AddScoped<IUserSettingsRepository,UserSettingsRepository>();
            services.AddScoped<IBudgetWorkRepository,BudgetWorkRepository>();
            services.AddScoped<IWorkPlanRepository,WorkPlanRepository>();
            services.AddScoped<IArchiveRepository,ArchiveRepository>();
            services.AddScoped<IScriptApprovalRepository,ScriptApprovalRepository>();
            services.AddScoped<IApprovalSboRepository,ApprovalRepository>();
            services.AddScoped<IScriptApprovalQuery,ScriptApprovalQuery>();
            services.AddScoped<IBusinessPartnerRepository,BusinessPartnerRepository>();
            services.AddScoped<IAlertMessageRepository,AlertMessageRepository>();
            services.AddScoped<ISboVersionRepository,SboVersionRepository>();
            services.AddScoped<IPeaplePersonRepository,PeaplePersonRepository>();
            services.AddScoped<IFiscalModelRepository,FiscalModelRepository>();
            services.AddScoped<IFiscalNumberRepository,FiscalNumberRepository>();
            services.AddScoped<IFiscalUsageRepository,FiscalUsageRepository>();
            services.AddScoped<IDocumentsNumberingRepository,DocumentsNumberingsRepository>();
            services.AddScoped<IApproveBySapApprovalRepository,ApproveBySapApprovalRepository>();
            services.AddScoped<IAllowedMarketingDocumentsRepository,AllowedMarketingDocumentsRepository>();
            services.AddScoped<ICompanyDataBaseRepository,CompanyDataBaseRepository>();
            services.AddScoped<IClassificationRepository, ContractOne.Infra.Classifications.ClassificationRepository>();
            services.AddScoped<IClassificationTypeRepository,ClassificationTypeRepository>();
            services.AddScoped<IClassificationProvisionTypeRepository,ClassificationProvisionTypeRepository>();
            services.AddScoped<IClassificationUserRepository,ContractOne.Infra.Classifications.ClassificationUserRepository>();
            services.AddScoped<IUnitMeasureRepository,UnitMeasureRepository>();
            services.AddScoped<IUnitTypeRepository,UnitTypeRepository>();
            services.AddScoped<IGuaranteeTaxRepository,GuaranteeTaxRepository>();
            services.AddScoped<ISettingTaxPartnerRepository,SettingTaxPartnerRepository>();
            services.AddScoped<ILineSourceRepository,LineSourceRepository>();
            services.AddScoped<IMeasurementByRepository,MeasurementByRepository>();
            services.AddScoped<IBillingTypeRepository,BillingTypeRepository>();
            services.AddScoped<IBillingLineRepository,BillingLineRepository>();
            services.AddScoped<IRecurrenceTypeRepository,RecurrenceTypeRepository>();
            services.AddScoped<ILineProcessTypeRepository,LineProcessTypeRepository>();
            services.AddScoped<IDisagreementContractTypeRepository,DisagreementContractTypeRepository>();
            services.AddScoped<IReadjustmentValueTypeRepository,ReadjustmentValueTypeRepository>();
            services.AddScoped<IContractTypeRepository,ContractTypeRepository>();
            services.AddScoped<IDiscountGroupRepository,ContractOne.Infra.Settings.DiscountGroups.DiscountGroupRepository>();
            services.AddScoped<IWithholdingTaxRepository,WithholdingTaxRepository>();
            services.AddScoped<IContractStatusRepository,ContractStatusRepository>();
            services.AddScoped<ICountryRepository,CountryRepository>();
            services.AddScoped<ICountyRepository,CountyRepository>();
            services.AddScoped<IStateRepository,StateRepository>();
            services.AddScoped<ITaxCodeRepository,TaxCodeRepository>();
            services.AddScoped<IHolidayRepository,HolidayRepository>();
            services.AddScoped<IHolidayLineRepository,HolidayLineRepository>();
            services.AddScoped<ContractOne.Domain.Security.Settings.TaxModelUsers.ITaxModelUserRepository,TaxModelUserRepository>();
            services.AddScoped<IUndertakingUserRepository,UndertakingUserRepository>();
            services.AddScoped<IFinancialIndexRepository,FinancialIndexRepository>();
            services.AddScoped<IFinancialIndexQuotationRepository,FinancialIndexQuotationRepository>();
            services.AddScoped<IUndertakingWarehouseRepository,UndertakingWarehouseRepository>();
            services.AddScoped<ICorrectionTypeRepository,CorrectionTypeRepository>();
            // IFinancialIndexQuotationRepository is already registered above. Resolution returns
            // this later entry.
            services.AddScoped<IFinancialIndexQuotationRepository,FinancialIndexQuotationRepository>();
            services.AddScoped<IIndexCategoryRepository,IndexCategoryRepository>();
            services.AddScoped<IQuotationTypeRepository,QuotationTypeRepository>();
            services.AddScoped<ISourceIndexRepository,SourceIndexRepository>();
            services.AddScoped<IWarehouseRepository,ContractOne.Infra.BusinessOne.Warehouses.WarehouseRepository>();
            services.AddScoped<ICompanyDataBaseUserRepository,CompanyDataBaseUserRepository>();
            services.AddScoped<IAdditionalExpenseRepository,AdditionalExpenseRepository>();
            services.AddScoped<IAlternativeNumberContractRepository,AlternativeNumberContractRepository>();
            services.AddScoped<IObjectTypeDocumentRepository,ObjectTypeDocumentRepository>();
            services.AddScoped<IContractLineRepository,ContractOne.Infra.Contracts.ContractLines.ContractLineRepository>();
            services.AddScoped<IContractAdditiveRepository,ContractAdditiveRepository>();
            services.AddScoped<IContractTaxRepository,ContractTaxRepository>();
            services.AddScoped<IContractDiscountRepository,ContractDiscountRepository>();
            services.AddScoped<IContractDocumentRepository,ContractOne.Infra.Contracts.ContractDocuments.ContractDocumentRepository>();
            services.AddScoped<IContractDocumentAttachRepository, ContractOne.Infra.Contracts.ContractDocuments.ContractDocumentAttachRepository>();
            services.AddScoped<IContractLineDeliveryRepository,ContractLineDeliveryRepository>();
            services.AddScoped<IContractRepresentativeRepository,ContractOne.Infra.Contracts.ContractRepresentatives.ContractRepresentativeRepository>();
            services.AddScoped<IContractAdditiveLineRepository,ContractAdditiveLineRepository>();
            services.AddScoped<IContractAdditiveApportionmentRepository,ContractAdditiveApportionmentRepository>();
            services.AddScoped<IContractLineBalanceRepository,ContractLineBalanceRepository>();
            services.AddScoped<ISalesPersonRepository,SalesPersonRepository>();
            services.AddScoped<IInstallmentRepository,ContractOne.Infra.Contracts.ContractLines.Installments.InstallmentRepository>();
            // InstallmentController takes the class itself (its filter by measurement lines is not on the interface)
            services.AddScoped<ContractOne.Infra.Contracts.ContractLines.Installments.InstallmentRepository>();
            services.AddScoped<IProductTreeRepository,ProductTreeRepository>();
            services.AddScoped<IContractLineTreeRepository, ContractLineTreeRepository>();
            services.AddScoped<IApportionmentRepository, ApportionmentRepository>();
            services.AddScoped<IApprovalRangeRepository, ApprovalRangeRepository>();
            services.AddScoped<IApprovalLevelRepository,ApprovalLevelRepository>();
            services.AddScoped<IApprovalUserRepository,ApprovalUserRepository>();
            // IApprovalFlowRepository is also registered above, so this later entry is the one
            // resolved.
            services.AddScoped<IApprovalFlowRepository,ContractOne.Infra.DomainApprovals.ApprovalFlowRepository>();
            services.AddScoped<ICurrenciesRepository,CurrenciesRepository>();
            services.AddScoped<IPaymentMethodsRepository,PaymentMethodsRepository>();
            services.AddScoped<IConditionPaymentRepository,ConditionPaymentRepository>();
            services.AddScoped<ITableUserRepository,UserTableRepository>();
            services.AddScoped<IUserFieldRepository,UserFieldRepository>();
            services.AddScoped<ICustomLanguageRepository,CustomLanguageRepository>();
            services.AddScoped<IDocumentTempRepository, DocumentTempRepository>();
            services.AddScoped<IBusinessPlaceRepository,ContractOne.Infra.BusinessOne.BusinessPlaces.BusinessPlaceRepository>();
            services.AddScoped<IAdministrationArchiveRepository, AdministrationArchiveRepository>();
            services.AddScoped<IApprovalSequenceRepository,ContractOne.Infra.DomainApprovals.ApprovalSequenceRepository>();
            services.AddScoped<IApprovalSequenceUserRepository,ContractOne.Infra.DomainApprovals.ApprovalSequenceUserRepository>();
            services.AddScoped<IContractAdditiveDateConclusionRepository,ContractAdditiveDateConclusionRepository>();
            // IAdministrationRepository is also registered above, so this later entry is the one
            // resolved.
            services.AddScoped<IAdministrationRepository,AdministrationRepository>();
            services.AddScoped<IContractDiscountLineBalanceRepository,ContractDiscountLineBalanceRepository>();
            services.AddScoped<IContractHistRepository,ContractHistRepository>();
            services.AddScoped<IMeasurementDiscountRepository,MeasurementDiscountRepository>();
            services.AddScoped<IMeasurementDocumentAttachRepository,MeasurementDocumentAttachRepository>();
            services.AddScoped<IMeasurementDocumentRepository,MeasurementDocumentRepository>();
            services.AddScoped<IMeasurementDownPaymentRepository,MeasurementDownPaymentRepository>();
            services.AddScoped<IMeasurementHistRepository,MeasurementHistRepository>();
            services.AddScoped<IMeasurementLineRepository,MeasurementLineRepository>();
            services.AddScoped<IMeasurementLineItemRepository,ContractOne.Infra.DomainMeasurements.MeasurementLineItemRepository>();
            services.AddScoped<IMeasurementTaxRepository,MeasurementTaxRepository>();
            services.AddScoped<IPurchaseOrderLineRepository,PurchaseOrderLineRepository>();
            services.AddScoped<IPurchaseOrderRepository,PurchaseOrderRepository>();
            services.AddScoped<IQuotationLineItensRepository,QuotationLineItensRepository>();
            services.AddScoped<IQuotationLineRepository,QuotationLineRepository>();
            services.AddScoped<IQuotationRepository,ContractOne.Infra.DomainQuotations.QuotationRepository>();
            services.AddScoped<IQuotationSupplierLineRepository,QuotationSupplierLineRepository>();
            services.AddScoped<IQuotationSupplierRepository,QuotationSupplierRepository>();
            services.AddScoped<IContractSboRepository,ContractSboRepository>();
            services.AddScoped<IUserFieldDHistRepository,ContractOne.Infra.Sbo.UserDataDefinitions.UserFieldDHistRepository>();
            services.AddScoped<IUserFieldDRepository,ContractOne.Infra.Sbo.UserDataDefinitions.UserFieldDRepository>();
            services.AddScoped<IUserValidationRepository,UserValidationRepository>();
            services.AddScoped<IQuotationSupplyAttachRepository,QuotationSupplyAttachRepository>();
            services.AddScoped<IDefaultReasonRepository,ContractOne.Infra.Settings.DefaultReasons.DefaultReasonRepository>();
            services.AddScoped<ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository,ContractOne.Infra.Contracts.ContractDownPayments.ContractDownPaymentRepository>();
            services.AddScoped<IAccountRepository,AccountRepository>();
            services.AddScoped<IBudgetRepository,BudgetRepository>();
            services.AddScoped<IPurchaseInvoiceRepository,PurchaseInvoiceRepository>();
            services.AddScoped<IMeasurementQuerysRepository,MeasurementQuerysRepository>();
            services.AddScoped<IContractAdditiveHistRepository,ContractAdditiveHistRepository>();
            services.AddScoped<IAdditiveLineSaleRepRangeRepository, AdditiveLineSaleRepRangeRepository>();
            services.AddScoped<IAdditiveLineNegotiationRepository,AdditiveLineNegotiationRepository>();
            services.AddScoped<IInstallmentContractAdditiveRepository,InstallmentContractAdditiveRepository>();
            services.AddScoped<IContractAdditiveLineItemRepository,ContractAdditiveLineItemRepository>();
            services.AddScoped<IContractDownPaymentSequenceRepository,ContractDownPaymentSequenceRepository>();
            services.AddScoped<IDisagreementContractApprovalRepository,DisagreementContractApprovalRepository>();
            services.AddScoped<ContractOne.Domain.Contracts.IDisagreementContractRepository,ContractOne.Infra.Contracts.DisagreementContractRepository>();
            services.AddScoped<IUndertakingProductRepository,UndertakingProductRepository>();
            services.AddScoped<IDisagreementContractLineRepository,DisagreementContractLineRepository>();
            services.AddScoped<IContractProductRepository,ContractProductRepository>();
            services.AddScoped<IContractGuaranteePaymentSequenceRepository,ContractGuaranteePaymentSequenceRepository>();
            services.AddScoped<IContractGuaranteePaymentRepository,ContractGuaranteePaymentRepository>();
            services.AddScoped<IContractAdditiveMultipleAdjustmentRepository, ContractAdditiveMultipleAdjustmentRepository>();
            services.AddScoped<IAdditiveBusinessPartnerRepository,AdditiveBusinessPartnerRepository>();
            services.AddScoped<IProductSaleReportRepository,ProductSaleReportRepository>();
            services.AddScoped<IProductSaleReportStatusRepository,ProductSaleReportsStatusRepository>();
            services.AddScoped<IProductRevenueTypeRepository,ProductRevenueTypeRepository>();
            services.AddScoped<ICenterCostUserRepository,CenterCostUserRepository>();
            services.AddScoped<ICenterCostPeriodRepository,CenterCostPeriodRepository>();
            services.AddScoped<IContractAdditiveDocumentAttachRepository,ContractAdditiveDocumentAttachRepository >();
            services.AddScoped<IPurchaseSettingsRepository,PurchaseSettingsRepository>();
            services.AddScoped<IContractLineItemRepository,ContractLineItemRepository>();
            services.AddScoped<IApprovalSubstituteCredentialRepository,ApprovalSubstituteCredentialRepository>();
            services.AddScoped<IContractMeasurementDiscountRepository,ContractOne.Infra.DomainMeasurements.ContractMeasurementDiscountRepository>();
            // Registered by concrete type only. Consumers, including RegisterConnection, must
            // request the class itself.
            services.AddScoped<WindowServiceConnectionRepository>();
            services.AddScoped<WindowServiceRepository>();
            services.AddScoped<IDraftDocumentSboRepository,DraftDocumentSboRepository>(); 
            services.AddScoped<IDraftDocumentRepository,DraftDocumentRepository>();
            services.AddScoped<IQuotationSupplierLineAdditionalExpensesRepository,QuotationSupplierLineAdditionalExpensesRepository>();
            services.AddScoped<IDisagreementContractHistRepository,DisagreementContractHistRepository>();
            services.AddScoped<IUserFieldDLinkedTableRepository,ContractOne.Infra.Sbo.UserDataDefinitions.UserFieldDLinkedTableRepository>();
            services.AddScoped<IDisagreementContractLineInstallmentsRepository,DisagreementContractLineInstallmentsRepository>();
            services.AddScoped<IContractAdditiveDocumentRepository,ContractAdditiveDocumentRepository>();
            services.AddScoped<IDisagreementContractDocument,DisagremeentContractDocumentRepository>();
            services.AddScoped<IDisagreementContractDocumentAttach,DisagreementDocumentAttachRepository>();
            services.AddScoped<ITypeDocumentRepository,ContractOne.Infra.Settings.TypesDocuments.TypeDocumentRepository>();
            services.AddScoped<ITypeDocumentService,TypeDocumentService>();
            services.AddScoped<ITypeValueRepository,TypeValueRepository>();
            services.AddScoped<IContractModificationRepository,ContractOne.Infra.Contracts.ContractModifications.ContractModificationRepository>();
            services.AddScoped<IContractModificationLineRepository,ContractOne.Infra.Contracts.ContractModifications.ContractModificationLineRepository>();
            services.AddScoped<IPaymentTermRepository,PaymentTermsRepository>();
            services.AddScoped<IMeasurementApportionmentLineRepository,MeasurementApportionmentLineRepository>();
            services.AddScoped<IMeasurementApportionmentRepository,MeasurementApportionmentRepository>();
            services.AddScoped<IContractDownPaymentDocumentRepository,ContractDownPaymentDocumentRepository>();
            services.AddScoped<IContractDownPaymentDocumentAttachRepository,ContractDownPaymentDocumentAttachRepository>();
            // IDimensionRepository is also registered above, so this later entry is the one
            // resolved.
            services.AddScoped<IDimensionRepository,DimensionRepository>();
            services.AddScoped<IPurchaseTaxModelUserRepository,ContractOne.Infra.Settings.TaxModelUsers.PurchaseTaxModelUserRepository>();
            services.AddScoped<IBillingRepository,BillingRepository>();
            services.AddScoped<IUoMMasterDataRepository,UoMMasterDataRepository>();
            // the domain's DI API wrapper is 014's (it takes nothing from 014's connection classes)
            services.AddScoped<ISboDiRepository,ContractOne.Infra.Linq2Db.Sbo.SboDiRepository>();
            // the domain's document look-ups are 014's, on the connection classes bound in RegisterConnection
            services.AddScoped<IDocumentRepository,ContractOne.Infra.Linq2Db.Sbo.DocumentRepository>();
            services.AddScoped<IPurchaseCreditNoteLineRepository,PurchaseCreditNoteLineRepository>();
            services.AddScoped<IDocumentImportRepository,DocumentImportRepository>();
            services.AddScoped<IIntegrationDataHistRepository,IntegrationDataHistRepository>();

            services.AddScoped<IAuthorizationGroupRepository,AuthorizationGroupRepository>();
            services.AddScoped<IGroupAuthorizationRepository,GroupAuthorizationRepository>();
            services.AddScoped<IGroupUserAssociationRepository,GroupUserAssociationRepository>();
            services.AddScoped<IUserAuthorizationRepository,UserAuthorizationRepository>();
            services.AddScoped<IUserAuthorizationTreeRepository,UserAuthorizationTreeRepository>();
            services.AddScoped<IPermissionSbo,PermissionSbo>();
            services.AddScoped<IServerInfoRepository,ServerInfoRepository>();

            services.AddScoped<IContractCompanySourceRepository,ContractOne.Infra.Contracts.ContractCompanySources.ContractCompanySourceRepository>();
        }
        private static void RegisterServices(IServiceCollection services){
            // One UserSession per request scope. Services in the same request share it.
            services.AddScoped<UserSession>();
            // Registering the concrete class and IContractService (at 671) separately gives two
            // distinct instances within one scope, depending on which type is requested.
            services.AddScoped<ContractOne.Domain.Contracts.ContractService>();
            services.AddScoped<TypeValueService>();
            services.AddScoped<ContractOne.Domain.Contracts.IContractDownPaymentService, ContractOne.Domain.Contracts.ContractDownPaymentService>();
            services.AddScoped<ContractOne.Domain.Services.Contracts.IContractDownPaymentService, ContractOne.Domain.Business_Contracts.ContractDownPaymentService>();
            services.AddScoped<IApprovalFlowDocService, ApprovalFlowDocService>();

            services.AddScoped< IAlternativeNumberContractService,  AlternativeNumberContractService>();
            services.AddScoped< IUploadFilesService,  UploadFilesService>();
            services.AddScoped<ICustomLanguageService, CustomLanguageService>();
            services.AddScoped<IAttachmentSboService,  AttachmentSboService>();
            services.AddScoped< IApprovalSequenceService,  ApprovalSequenceService>();
            services.AddScoped< IMeasurementHistService,  MeasurementHistService>();
            services.AddScoped< IQuotationService,  QuotationService>();
            services.AddScoped< IContractSboService,  ContractSboService>();
            services.AddScoped< IUserFieldDHistService,  UserFieldDHistService>();
            services.AddScoped< IUserValidationService, UserValidationService>();
            services.AddScoped< IApprovalMeasurementService, ApprovalMeasurementService>();
            services.AddScoped<IApprovalFlowMeasurementService,  ApprovalFlowMeasurementService>();
            services.AddScoped<IApprovalFlowContractService,  ApprovalFlowContractService>();
            services.AddScoped< IApprovalFlowAdditiveService,  ApprovalFlowAdditiveService>();
            services.AddScoped< IMeasurementUnitService,  MeasurementUnitService>();
            // Two unrelated IBudgetService interfaces exist in different namespaces. The full
            // names keep each bound to its own implementation; see also 642.
            services.AddScoped< ContractOne.Domain.Sbo.IBudgetService,  BudgetServiceService>();
            services.AddScoped< IPurchaseInvoiceService,  PurchaseInvoiceService>();
            services.AddScoped< IContractLineBalanceService,  ContractLineBalanceService>();
            services.AddScoped< IReadjustmentService,  ReadjustmentService>();
            services.AddScoped< ContractOne.Domain.Contracts.ContractLines.Installments.IInstallmentService,  ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentService>();
            services.AddScoped< IAdditiveLineSaleRepRangeService,  AdditiveLineSaleRepRangeService>();
            services.AddScoped< IAdditiveLineNegotiationService,  AdditiveLineNegotiationService>();
            services.AddScoped< IContractAdditiveLineService,  ContractAddiviteLineService>();
            services.AddScoped< IApprovalFlowContractDownPaymentService,  ApprovalFlowContractDownPaymentService>();
            services.AddScoped< IApprovalFlowDisagreementContractService,  ApprovalFlowDisagreementContractService>();
            services.AddScoped< IUndertakingProductService,  UndertakingProductService>();
            services.AddScoped< IAccountingEntryService,  AccountingEntryService>();
            services.AddScoped< ContractOne.Business.AccountingDeterminations.IAccountingDeterminationService,  DomainAssembly::ContractOne.DI.AccountingDeterminations.AccountingDeterminationService>();
            services.AddScoped< ICenterCostPeriodService,  CenterCostPeriodService>();
            services.AddScoped< IProductSaleReportService,  ProductSaleReportService>();
            services.AddScoped< IProductSaleReportStatusService,  ProductSaleReportStatusService>();
            services.AddScoped< ICenterCostUserService,  CenterCostUserService>();
            services.AddScoped< IAdditiveBusinessPartnerService,  AdditiveBusinessPartnerService>();
            services.AddScoped< ContractOne.Domain.Contracts.Disagreement.IDisagreementContractService,  ContractOne.Domain.Contracts.Disagreement.DisagreementContractService>();
            services.AddScoped< ContractOne.Domain.Contracts.ContractProducts.IContractProductService,  ContractOne.Domain.Contracts.ContractProducts.ContractProductService>();
            services.AddScoped< IApprovalFlowContractGuaranteePaymentService,  ApprovalFlowContractGuaranteePaymentService>();
            services.AddScoped< ContractOne.Domain.Contracts.ContractLines.IContractLineService,  ContractOne.Domain.Contracts.ContractLines.ContractLineService>();
            // the contract service (018 Business) takes the service layer's interface
            services.AddScoped< ContractOne.Domain.Services.Contracts.IContractLineService,  ContractOne.Business.Contracts.ContractLineService>();
            services.AddScoped< IWarehouseService,  WarehouseService>();
            services.AddScoped< IDashBoardService,  DashBoardService>();
            services.AddScoped< IUserService,  UserService>();
            services.AddScoped<IHistoricService,  HistoricService>();
            services.AddScoped< IDocumentNumberService, DocumentNumberService>();
            services.AddScoped<  ContractOne.Domain.Services.WorkPlans.IBudgetService,  BudgetService>();
            services.AddScoped< ContractOne.Domain.Services.IRubricaService.IRubricaService,  RubricaService>();
            services.AddScoped< IWorkPlanService,  WorkPlanService>();
            services.AddScoped<  IProjectService,  ProjectService>();
            services.AddScoped<  IScriptApprovalService,  ScriptApprovalService>();
            services.AddScoped<  ISettingsService,  SettingsService>();
            services.AddScoped<IPurchaseSettingsService, PurchaseSettingsService>();
            services.AddScoped<ContractOne.Domain.Measurements.IMeasurementService,  ContractOne.Domain.Measurements.MeasurementService>();
            // the measurement controller takes the service layer's interface (018 Business/Measuriments/MeasurementService.cs)
            services.AddScoped<ContractOne.Domain.Services.Measurements.IMeasurementService,  ContractOne.Business.Measuriments.MeasurementService>();
            services.AddScoped<  IMeasurementGroupService,  MeasurementGroupService>();
            services.AddScoped<  IMessageAlertService,  ContractOne.Business.Messages.AlertMessageService>();
            services.AddScoped< IFiscalNumberService,  FiscalNumberService>();
            services.AddScoped< IDocumentsNumberingService,  DocumentsNumberingService>();
            services.AddScoped< IAllowedMarketingDocumentsService, AllowedMarketingDocumentsService>();
            services.AddScoped< IConfigSettingsService, ConfigSettingsService>();  
            services.AddScoped< IClassificationService, ClassificationService>();
            services.AddScoped< IClassificationTypeService, ClassificationTypeService>();
            services.AddScoped<  IClassificationProvisionTypeService,  ClassificationProvisionTypeService>();
            services.AddScoped<  IClassificationUserService,  ClassificationUserService>();
            services.AddScoped< IUnitMeasureService,  UnitMeasureService>();
            services.AddScoped<  IGuaranteeTaxService,  GuaranteeTaxService>();
            services.AddScoped<  ISettingTaxPartnerService,  SettingTaxPartnerService>();
            services.AddScoped< IDiscountGroupService,  DiscountGroupService>();
            services.AddScoped<  IHolidayService,  HolidayService>();
            services.AddScoped< ContractOne.Domain.Settings.TaxModelUsers.ITaxModelUserService,  ContractOne.Domain.Settings.TaxModelUsers.TaxModelUserService>();
            // the tax-model controller takes the service layer's interface
            services.AddScoped< ContractOne.Domain.Services.Settings.TaxModelUsers.ITaxModelUserService,  ContractOne.Business.Settings.TaxModelUsers.TaxModelUserService>();
            services.AddScoped<  IUndertakingUserService,  UndertakingUserService>();
            services.AddScoped< IFinancialIndexService,  FinancialIndexService>();
            services.AddScoped< IUndertakingWarehouseService,  UndertakingWarehouseService>();
            services.AddScoped<  ContractOne.Domain.Approvals.IApprovalPatternService,  ContractOne.Domain.Approvals.ApprovalPatternService>();
            // the approval controllers take the service layer's interface
            services.AddScoped<  ContractOne.Domain.Services.Approvals.IApprovalPatternService,  ContractOne.Business.Approvals.ApprovalPatternService>();
            services.AddScoped< IApprovalAdditiveService,  ApprovalAdditiveService>();
            services.AddScoped< ContractOne.Domain.Contracts.IContractService,  ContractOne.Domain.Contracts.ContractService>();
            // the contract controller's service (018 Business/Contracts/ContractService.cs)
            services.AddScoped< ContractOne.Domain.Services.Contracts.IContractService,  ContractOne.Business.Contracts.ContractService>();
            // the instalment controller and the readjustment, additive-partner and disagreement approval services take the
            // service layer's interfaces
            services.AddScoped< ContractOne.Domain.Services.Contracts.IDisagreementContractService,  ContractOne.Business.Contracts.DisagreementContractService>();
            services.AddScoped< ContractOne.Domain.Services.Contracts.IInstallmentService,  ContractOne.Domain.Business_Contracts.InstallmentService>();
            // the contract service takes the service layer's contract-product interface
            services.AddScoped< ContractOne.Domain.Services.Contracts.IContractProductService,  ContractOne.Business.Contracts.ContractProductService>();
            services.AddScoped< IApprovalFlowService,  ApprovalFlowService>();
            services.AddScoped<IMeasurementPurchaseOrderService,  MeasurementPurchaseOrderService>();
            services.AddScoped<  IDocumentPurchaseService,  DocumentPurchaseService>();
            services.AddScoped< IApprovalDocumentService,  ApprovalDocumentService>();
#if NOT_YET_BUILT // 018's PurchaseOrderService stays out of its build: nothing calls it and it needs IApprovalFlowService.SendAllLinesToApproval, written nowhere
            services.AddScoped< IPurchaseOrderService,  PurchaseOrderService>();
#endif
            services.AddScoped< IApprovalContractService,  ApprovalContractService>();
            services.AddScoped< IContractAdditiveService,  ContractAdditiveService>();
            services.AddScoped<IApprovalSubstituteCredentialService,ApprovalSubstituteCredentialService>();
            services.AddScoped<IQuotationSupplierLineAdditionalExpensesService,QuotationSupplierLineAdditionalExpensesService>();
            services.AddScoped< IBalanceService,  BalanceDatasService>();
            services.AddScoped<IApprovalFlowMeasurementDocumentService, ApprovalFlowMeasurementDocumentService>();
            services.AddScoped<IApprovalMeasurementDocumentService, ApprovalMeasurementDocumentService>();
            services.AddScoped<IApprovalContractModificationService, ApprovalContractModificationService>();
            services.AddScoped<IApprovalFlowContractModificationService,  ApprovalFlowContractModificationService>();
            services.AddScoped< IMeasurementLinesService,  MeasurementLinesService>();
            services.AddScoped<IApprovalDisagreementContractService,  ApprovalDisagreementContractService>();
            services.AddScoped<IDisagreementContractHistService,  DisagreementContractHistService>();
            services.AddScoped<IUserFieldDLinkedTableService,  UserFieldDLinkedTableService>();
            services.AddScoped< IContractMeasurementDiscountService,  ContractMeasurementDiscountService>();
            services.AddScoped< IApprovalRangeService,  ApprovalRangeService>();
            services.AddScoped< IDraftDocumentService,  DraftDocumentService>();
            services.AddScoped< IContractDownPaymentApprovalSequenceService,  ContractDownPaymentApprovalSequenceService>();
            services.AddScoped< IEmployeeService,  EmployeeService>();
            services.AddScoped< IPaymentService,  PaymentTermsService>();
            services.AddScoped<IDimensionService,  DimensionService>();
            services.AddScoped< IMarketingDocumentService,  MarketingDocumentService>();
            services.AddScoped<   IMeasurementDownPaymentService,  MeasurementDownPaymentService>();
            services.AddScoped< IContractDocumentAttachmentsService,  ContractDocumentAttachmentService>();
            services.AddScoped< IApportionmentService,  ApportionmentService>();
            services.AddScoped<  IBusinessPartnerService,  BusinessPartnerService>();
            services.AddScoped< IMeasurementApportionmentLineService,  MeasurementApportionmentLineService>();
            services.AddScoped< IMeasurementApportionmentService,  MeasurementApportionmentService>();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params.IReleaseInstallmentParamsBuilder, ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Params.ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder >();
            services.AddScoped< IReleaseInstallmentService, ReleaseInstallmentService >();
            services.AddScoped< ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineService, ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineService >();
            services.AddScoped< IApprovalContractDownPaymentService, ApprovalContractDownPaymentService >();
            services.AddScoped< IDefaultReasonService, DefaultReasonService >();
            services.AddScoped< IPurchaseTaxModelUserService, PurchaseTaxModelUserService >();
            services.AddScoped< IBillingLineService, BillingLineService >();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingCalcParamsBuilder, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams.BillingCalcParamsBuilder >();
            services.AddScoped< IBillingInstallmentService, BillingInstallmentService >();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceByBillingFac, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.InvoiceByBillingFac >();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceLineByMsrAppFac, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.InvoiceLineByMsrAppFac >();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceLineByMsrAppLineFac, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceLineByMsrAppLineFac >();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.IInvoiceLineFacHelper, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling.InvoiceLineFacHelper >();
            services.AddScoped< ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParamBuilder, ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingInstallmentParams.BillingInstallmentParamBuilder >();
            services.AddScoped< IItemService, ItemService >();
            services.AddScoped< IBillingService, BillingService >();
            services.AddScoped< ContractOne.Domain.UserFieldsDoc.IUserFieldDWithValueParamsBuilder, ContractOne.Domain.UserFieldsDoc.UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder >();
            services.AddScoped< IUoMMasterDataService, UoMMasterDataService>();
            services.AddScoped< ISboDiService, SboDiService>();
            services.AddScoped< IDocumentService,DocumentService>();
            services.AddScoped<IUserFieldDService, UserFieldDService>();
            services.AddScoped<ICompanySourceService, CompanySourceService>();
            services.AddScoped<IDocumentImportService, DocumentImportService>();
            // Registered here rather than in RegisterValidators. It takes effect only if its
            // assembly is not already covered by the scans there, or else it adds a second entry
            // for the same type.
            services.AddScoped<IValidator<DocumentImportFilter>, DocumentImportFilterValidator>();
            services.AddScoped<IIntegrationDataHistService, IntegrationDataHistService>();
            services.AddScoped<IWithholdingTaxService, WithholdingTaxService>();
            services.AddScoped<IValidator<ContractOne.Domain.Contracts.Billings.BillingFilter>,ContractOne.Domain.Contracts.Billings.BillingFilterValidator >();
            // The concrete registration and the interface registration below create separate
            // instances, so injecting ClassificationValidator and injecting
            // IValidator<Classification> yield different objects.
            services.AddScoped<ClassificationValidator>();
            services.AddScoped<FluentValidation.IValidator<ContractOne.Domain.Classifications.Classification>, ClassificationValidator>();
            services.AddScoped<IContractCompanySourceService, ContractCompanySourceService>();
            services.AddScoped<IAdministrationService,AdministrationService>();
        
        }
        /// <summary>
        /// RegisterConnection must run last. It builds temporary providers from the registrations
        /// made so far, so WindowServiceRepository and IConnectionControl have to be registered
        /// before it runs. If it runs earlier, GetRequiredService throws at startup.
        /// </summary>
        internal static void Register(IServiceCollection services, IConfiguration configuration){
            // The domain's services and 014's repositories as the add-on's kernel registers them (the billing and release
            // services, their strategies and repositories); the web API's own registrations below come later and win.
            ContractOne.DependencyInjection.Modules.DomainModule.AddDomainModule(services);
            ContractOne.DependencyInjection.Modules.Linq2DbModule.AddLinq2DbModule(services);
            ContractOne.Integration.Sbo.ServiceLayerModule.AddServiceLayerModule(services);
            RegisterRepositories(services);
            RegisterValidators(services);
            RegisterServices(services);
            RegisterConnection(services,configuration);
        }
    }

    /// <summary>
    /// The instalment release's unit of work in the web API: 014's TransactionControl and the request's connection
    /// control start, complete and roll back together, because the web API binds the domain's instalment repository to
    /// 015's class, whose writes go through the connection control (a release refused after closing its instalments
    /// leaves them open).
    /// </summary>
    internal sealed class WebTransactionControl(ContractOne.Domain.Integrity.ITransactionControl transactionControl,
        IConnectionControl connectionControl) : ContractOne.Domain.Integrity.ITransactionControl
    {
        public ContractOne.Domain.Integrity.ITransactionControl StartTrans()
        {
            transactionControl.StartTrans();
            connectionControl.StartTrans();
            return this;
        }

        public T Company<T>(ContractOne.Domain.ApplicationContext.IConnectedSapCompany? sapCompany = null,
            ContractOne.Domain.ApplicationContext.IConnectedUser? userSapCompany = null) where T : class
            => transactionControl.Company<T>(sapCompany, userSapCompany);

        public T Company<T>(ContractOne.Domain.ApplicationContext.IConnectedSapCompany? empresaDoSap = null,
            ContractOne.Domain.ApplicationContext.IConnectedUser? usuEmpresaDoSap = null, bool openTransaction = false) where T : class
            => transactionControl.Company<T>(empresaDoSap, usuEmpresaDoSap, openTransaction);

        public T DataConnection<T>(ContractOne.Domain.ApplicationContext.IConnectedSapCompany? sapCompany = null) where T : class
            => transactionControl.DataConnection<T>(sapCompany);

        public T DataConnection<T>(string database) where T : class => transactionControl.DataConnection<T>(database);

        public void Complete()
        {
            transactionControl.Complete();
            connectionControl.Complete();
        }

        public void RollBack()
        {
            transactionControl.RollBack();
            connectionControl.RollBack();
        }

        public void Dispose()
        {
            transactionControl.Dispose();
            connectionControl.Dispose();
        }
    }
}
