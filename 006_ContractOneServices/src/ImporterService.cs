/*
 * Gives callers one object for running a single job against a company database: importing from
 * Sbo, importing into contracts, sending queued emails, automatic installment billing and
 * sign-provider approval. The constructor first connects the SAPbobsCOM company through ConnectDi,
 * which may store the parameters in the process-wide Connection.Instance and reuses
 * SboCompany.SboCompanyFromUi once it exists. It then builds every repository and service by hand
 * and wires them into ImportationService and EmailManagerService. Most Execute methods delegate to
 * one of those objects, while automatic billing resolves its dependencies from
 * AppContractOneKernel after configuring MonitorContainerSession. Constructing an instance
 * therefore connects the company, and it also switches log4net's root level to Debug, before any
 * Execute method can run.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Billings.AutomaticBillings;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Contracts.Drafts.Services;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.CenterCostsCodes;
using ContractOne.DI.Sbo.Currencies;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.PaymentMethod;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Sbo.Usages;
using ContractOne.DI.Sbo.WareHouse;
using ContractOne.DI.Sbo.PaymentTerms;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.Emails;
using ContractOne.DI.Settings.Projects;
using ContractOne.DI.Settings.Repositories;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.UserFieldsDoc.Services;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.Infra.ContractAdditives;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Contracts.Drafts;
using ContractOne.Infra.Currencies;
using ContractOne.Infra.Factory;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Importation;
using ContractOne.Infra.Sbo;
using ContractOne.Infra.Settings;
using ContractOne.Infra.UserFieldsDoc;
using ContractOne.DI.SalesPersons;
using ContractOne.Infra.SalesPersons;
using log4net;
using Obberel.DI;
using System;
using ContractOne.Infra.Measurements;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Services.Servicos;
using ContractOne.DI.Settings.SignProviders.Services;
using ContractOne.DependencyInjection;
using CompanySourceService = ContractOne.DI.Settings.Services.CompanySourceService;
using ProjectService = ContractOne.DI.Settings.Projects.ProjectService;

namespace ContractOne.Services;

public class ImporterService
{
    /// <summary>
    /// Assigned near the end of the constructor, so it is still null while ConnectDi and the wiring
    /// run.
    /// </summary>
    private ILog _logger;

    private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
    private readonly IContractAdditiveRepository _contractAdditiveRepository;
    private readonly IContractLineRepository _contractLineRepository;
    private readonly IClassificationRepository _classificationRepository;
    private readonly IClassificationUserRepository _classificationUserRepository;
    private readonly IDocumentImportRepository _documentImportRepository;
    private readonly IDBContractOneRepository _contractOneRepository;
    private readonly IContractLineSaleRepRangeRepository _contractLineSaleRepRangeRepository;
    private readonly IAdditiveLineSaleRepRangeRepository _additiveLineSaleRepRangeRepository;

    private readonly ISboDiService _sboDiService;
    private readonly IImportationSboService _importationSboServ;
    private readonly IImportationService _importationServ;
    private readonly IEmailService _emailService;
    private readonly IEmailManagerService _emailManagerServ;
    private readonly IContractDocumentImportService _contractDocumentImportService;
    private readonly IUndertakingProductService _undertakingProductService;
    private readonly IContractLineSaleRepRangeService _contractLineSaleRepRangeService;
    private readonly IAdditiveLineSaleRepRangeService _additiveLineSaleRepRangeService;
    private readonly IUserFieldDService _userFieldDService;
    private readonly IContractService _contractService;
    private readonly IContractLineService _contractLineService;
    private readonly IClassificationService _classificationService;
    private readonly IContractAdditiveService _contractAdditiveService;
    private readonly IDocumentImportService _documentImportService;
    private readonly IClassificationTypeDocumentService _classificationTypeDocumentService;
    private readonly IDraftContractService _draftContractService;
    private readonly IDraftInstallmentService _draftInstallmentService;
    private readonly IDraftDocumentQueryService _draftDocumentQueryService;
    private readonly IDraftContractSignService _draftContractSignService;
    private readonly IDraftContractRepository _draftDocumentRepository;
    private readonly IDraftDocumentQueryRepository _draftDocumentQueryRepository;
    private readonly ICompanySourceService _companySourceService;

    private readonly IBusinessPartnerSboService _businessPartnerSboService;
    private readonly IProjectService _projectService;
    private readonly ISboRepository _sboRepository;
    private readonly ISalesPersonService _salesPersonService;
    private readonly IPaymentTermService _paymentTermService;
    private readonly IPaymentMethodService _paymentMethodService;
    private readonly ICurrenciesService _currenciesService;
    private readonly IItemService _itemService;
    private readonly ICenterCostsCodeService _centerCostsCodeService;
    private readonly IWarehouseService _iWarehouseService;
    private readonly IUsageService _usageService;
    private readonly IBussinessPartnerPaymentMethodService _bussinessPartnerPaymentMethodService;
    private readonly ICreateMeasurementByPurchaseOrderService _createMeasurementByPurchaseOrderService;

    /// <summary>
    /// A second SboDiService, built at the end of the constructor on its own SboDiRepository and
    /// LineSboRepository. Only CreateMeasurementByPurchaseOrderService receives it; _sboDiService
    /// above feeds UserFieldDService.
    /// </summary>
    private readonly ISboDiService _iSboDiService;
    private readonly ISboDiRepository _sboDiRepository;
    private readonly ILineSboRepository _lineSboRepository;

    private readonly ISettingService _settingService;

    /// <summary>
    /// Any exception from ConnectDi or from a constructor below reaches the caller, and no instance
    /// is created.
    /// </summary>
    public ImporterService(ConnectionParameter connectionData)
    {
        // Runs first, so Connection.Instance and the SboCompany company are already in place when
        // the repositories and services below are constructed.
        ConnectDi(connectionData);

        _dataBaseHelperRepository = new DataBaseHelperRepository();
        _contractAdditiveRepository = new ContractAdditiveRepository();
        _contractLineRepository = new ContractLineRepository();
        _classificationRepository = new ClassificationRepository();
        _classificationUserRepository = new ClassificationUserRepository();
        _documentImportRepository = new DocumentImportRepository();
        _contractOneRepository = new DBContractOneRepository();
        _contractLineSaleRepRangeRepository = new ContractLineSaleRepRangeRepository();
        _additiveLineSaleRepRangeRepository = new AdditiveLineSaleRepRangeRepository();

        // Built with null; ExecuteFromSbo supplies the company database through SetCompanyDb
        // before each import.
        _importationSboServ = new ImportationSboService(null);
        _undertakingProductService = new UndertakingProductService();
        // Both sale-rep range services receive the same _contractOneRepository instance.
        _contractLineSaleRepRangeService = new ContractLineSaleRepRangeService(_contractOneRepository, _contractLineSaleRepRangeRepository);
        _additiveLineSaleRepRangeService = new AdditiveLineSaleRepRangeService(_contractOneRepository, _additiveLineSaleRepRangeRepository);
        _contractDocumentImportService = new ContractDocumentImportService(_undertakingProductService, _contractLineSaleRepRangeService, _additiveLineSaleRepRangeService);
        _sboDiService = new SboDiService(new SboDiRepository(new DataBaseHelperRepository()), new LineSboRepository());
        _userFieldDService = new UserFieldDService(new UserFieldDRepository(), _sboDiService);
        _contractService = new ContractService(new ContractRepository(), new MeasurementRepository(), new DataBaseHelperRepository(), _userFieldDService);
        _contractLineService = new ContractLineService(_contractLineRepository);
        _classificationService = new ClassificationService(_classificationRepository, _classificationUserRepository);
        // Receives the DataBaseHelperRepository created first in this constructor, together with
        // the shared contract, contract line and classification services.
        _contractAdditiveService = new ContractAdditiveService(_contractAdditiveRepository, _dataBaseHelperRepository, _contractService, _contractLineService, _classificationService);
        _documentImportService = new DocumentImportService(_documentImportRepository);
        _classificationTypeDocumentService = new ClassificationTypeDocumentService(new ClassificationTypeDocumentRepository());
        _draftDocumentRepository = new DraftContractRepository();
        _draftDocumentQueryRepository = new DraftDocumentQueryRepository();
        _draftContractService = new DraftContractService(_draftDocumentRepository);
        _draftInstallmentService = new DraftInstallmentService();
        _draftDocumentQueryService = new DraftDocumentQueryService(_dataBaseHelperRepository, _draftDocumentQueryRepository);
        // Shares _draftDocumentRepository with DraftContractService, so both work on one
        // repository object.
        _draftContractSignService = new DraftContractSignService(_draftDocumentRepository, _draftDocumentQueryService);
        _companySourceService = new CompanySourceService(new CompanySourceRepository());
        _businessPartnerSboService = new BusinessPartnerSboService(new BusinessPartnerSboRepository());
        _projectService = new ProjectService(new ProjectRepository());
        _salesPersonService = new SalesPersonService(new SalesPersonRepository());
        _paymentTermService = new PaymentTermService(new PaymentTermRepository());
        _paymentMethodService = new PaymentMethodService(new PaymentMethodRepository());
        _currenciesService = new CurrenciesService(new CurrenciesRepository());
        _itemService = new ItemService(new ItemRepository());
        _centerCostsCodeService = new CenterCostsCodeService(new CenterCostsCodeRepository());
        _iWarehouseService = new WarehouseService(new WarehouseRepository());
        _usageService = new UsageService(new UsageRepository());
        _bussinessPartnerPaymentMethodService = new BussinessPartnerPaymentMethodService(new BussinessPartnerPaymentMethodRepository());
        _settingService = new SettingService(new SettingRepository(), new CompanySourceRepository(), new StockPatrimonyRepository());

        // From here on the field points to a new instance. The earlier one stays held only by
        // ContractAdditiveService and DraftDocumentQueryService. A readonly field may be assigned
        // more than once inside a constructor.
        _dataBaseHelperRepository = new DataBaseHelperRepository();
        _sboDiRepository = new SboDiRepository(_dataBaseHelperRepository);
        _lineSboRepository = new LineSboRepository();
        _iSboDiService = new SboDiService(_sboDiRepository, _lineSboRepository);

        // Must follow the assignment of _iSboDiService, which it receives.
        _createMeasurementByPurchaseOrderService = new CreateMeasurementByPurchaseOrderService(_iSboDiService, _contractService, _contractLineService);

        // Receives the same _contractService and _classificationService instances that
        // ContractAdditiveService and CreateMeasurementByPurchaseOrderService use.
        _importationServ = new ImportationService( _contractDocumentImportService, _contractService, _contractAdditiveService, _documentImportService,
                                                    _classificationTypeDocumentService, _draftContractService, _draftInstallmentService, _draftDocumentQueryService,
                                                    _draftContractSignService, _companySourceService, _businessPartnerSboService, 
                                                    _projectService, _salesPersonService, _paymentTermService, _paymentMethodService, _currenciesService, _itemService,
                                                    _centerCostsCodeService, _iWarehouseService, _usageService, _bussinessPartnerPaymentMethodService, _settingService, _createMeasurementByPurchaseOrderService, _classificationService);

        _emailService = new EmailService();
        // Gets the DataBaseHelperRepository created second, not the one held by
        // ContractAdditiveService.
        _emailManagerServ = new EmailManagerService(_emailService, _dataBaseHelperRepository);

        _logger = LogManager.GetLogger(typeof(ImporterService));

        // Changes the root level of the whole default log4net repository, so every logger in the
        // process is affected, not only this class.
        ActiveLogDebug();
    }

    public void ExecuteFromSbo(ConnectionParameter parameters)
    {
        try
        {
            // Only CompanyDb is read from parameters, and it has to be set before the import
            // starts.
            _importationSboServ.SetCompanyDb(parameters.CompanyDb);
            _importationSboServ.ExecuteImportFromSbo();
        }
        catch (Exception ex)
        {
            // Logs only the message at Debug level, then rethrows so the caller still sees the
            // failure.
            _logger.Debug(ex.Message);
            throw ex;
        }

    }

    public void ExecuteToContract(ConnectionParameter parameters)
    {
        try
        {
            // The parameters argument is not read, and Execute is passed null.
            _importationServ.Execute(null);
        }
        catch (Exception ex)
        {
            _logger.Debug(ex.Message);
            throw ex;
        }
    }
    /// <summary>
    /// The connection argument is not read; emails are sent through the EmailManagerService built
    /// in the constructor.
    /// </summary>
    public void ExecuteSendEmail(ConnectionParameter dadosDeConexao)
    {
        _emailManagerServ.SendEmailsByEmailManager();
    }

    public void ExecuteAutomaticBilling(ConnectionParameter dadosDeConexao)
    {
        // Configure runs before the three dependencies below are resolved from
        // AppContractOneKernel.
        new MonitorContainerSession().Configure(dadosDeConexao);

        var automaticBillingService = new AutomaticInstallmentBillingService(AppContractOneKernel.Resolve<IAutomaticInstallmentBillingQuery>(this), AppContractOneKernel.Resolve<IReleaseInstallmentService>(this), AppContractOneKernel.Resolve<IBillingInstallmentSimpleService>(this));

        // There is no try/catch here, unlike the other Execute methods, so failures from
        // Configure, Resolve or Run reach the caller directly.
        StaAsyncRunner.Run(() => automaticBillingService.Execute());

    }

    /// <summary>
    /// The approval service comes from the caller rather than from the constructor, and only
    /// UserName is read from parameters.
    /// </summary>
    public void ExecuteSignProviderApproval(ConnectionParameter parameters, ISignProviderIntegrationApprovalService integrationApprovalService)
    {
        try
        {
            integrationApprovalService.ApprovalContracts(parameters.UserName);
        }
        catch (Exception ex)
        {
            // The exception is logged at Debug level and not rethrown, so the caller cannot tell
            // that approval failed.
            _logger.Debug(ex.Message);
        }

    }

    public void SetParameters(ConnectionParameter parameters)
    {
        // Writes to the process-wide singleton, so every reader of Connection.Instance sees these
        // parameters afterwards.
        Connection.Instance.ConnectionParameter = parameters;
    }
    /// <summary>
    /// Public and also called by the constructor. It sets the root level of the default hierarchy
    /// to Debug, then raises the configuration-changed event to notify its listeners.
    /// </summary>
    public void ActiveLogDebug()
    {
        ((log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository()).Root.Level = log4net.Core.Level.Debug;
        ((log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
    }

    public void ConnectDi(ConnectionParameter parameters)
    {
        // Parameters are stored only while no real database is set. For example, a first call
        // finds Database null and stores "DB1"; a later call with "DB2" finds "DB1" and leaves it
        // in place.
        if (Connection.Instance.ConnectionParameter.Database == "master" || Connection.Instance.ConnectionParameter.Database == null)
            SetParameters(parameters);

        // Uses the passed parameters even when the line above did not store them.
        var company = GetInstance(parameters);

        // The Connected check skips Connect for a company that is already connected. Any non-zero
        // result from Connect is treated as failure and reported with the company's last error
        // description.
        if (!company.Connected && company.Connect() != 0)
            throw new InvalidOperationException(company.GetLastErrorDescription());
    }
    /// <summary>
    /// The first call builds and initializes a company from CompanyDb, UserName and Password. Once
    /// SboCompanyFromUi is set, later calls reuse it and ignore the parameters they are given.
    /// </summary>
    private SAPbobsCOM.Company GetInstance(ConnectionParameter parameters)
    {
        if (SboCompany.SboCompanyFromUi == null)
        {
            CompanySource dbSourceParameters = new CompanySource
            {
                CompanyDb = parameters.CompanyDb,
                Password = parameters.Password,
                UserName = parameters.UserName
            };

            var company = SboCompany.GetDiCompany(dbSourceParameters, true);

            SboCompany.Initialize(company);
        }

        // Returns SboCompanyFromUi rather than the local company, so it relies on Initialize
        // having stored the new company there.
        return SboCompany.SboCompanyFromUi;
    }
}
