/*
 * Builds a Windows Forms screen on the Obberel.UI form base. Its grids, tab pages, navigation-bar
 * groups and popup menu cover billing calculations, condominium distributions, partial
 * measurements, measurement orders and invoices. The constructor creates the designer controls,
 * then wires a graph of billing, measurement and SBO services by hand, taking five of them from
 * AppContractOneKernel. It then reads the company settings and a discount percentage before
 * formatting the controls and signing events. The services and the setting are held in private
 * fields for the rest of the form's code to use.
 */
using System.Windows.Forms;
using ContractOne.Common.Helpers;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Billings.Services.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Services.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.ProductExtraCosts.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.BillingSboServices;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.DI.Undertakings.Products.ProductCharges.Services;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.Infra.Billings;
using ContractOne.Infra.Helpers;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using Obberel.UI;

namespace ContractOne.UI.Billings;

public partial class CondominiumDistributionForm : Obberel.UI.Form
{
    #region dependencias

    /// <summary>
    /// Each dependency field below is assigned once, in the constructor. Most are built with new,
    /// passing earlier fields as constructor arguments, so they share the same instances. The
    /// settings, contract, sale-rep-range, company-source and administration services come from
    /// AppContractOneKernel instead.
    /// </summary>
    private ISboRepository _sboRepository;
    private IProvisionHelper _provisionHelper;
    private ISettingService _settingService;

    private IContractService _contractService;
    private IBillingSboService _billingSboServ;
    private IMeasurementLinkedService _msrLinkedServ;
    private ICancelDocumentSboService _cancelDocSboServ;
    private ITaxModelUserService _taxModelUserServ;
    private ICompanySourceService _companySourceService;
    private ICondominiumDistributionService _distServ;
    private ICondominiumDistributionCalcService _distCalcServ;
    private ICondominiumMeasurementService _condMsrServ;
    private ICondominiumMeasurementOrderService _msrOrderServ;
    private ICondominiumMeasurementInvoiceService _msrInvoiceServ;
    private ICondominiumDistributionQuery _distQuery;
    private ICondominiumMeasurementLineQuery _condMsrLineQuery;
    private ICondominiumMeasurementOrderQuery _msrOrderQuery;
    private ICondominiumMeasurementInvoiceQuery _msrInvoiceQuery;
    private ICondominiumMeasurementOwnerQuery _msrOwnerQuery;
    private ICondominiumMeasurementPartialQuery _msrPartialQuery;

    private IPercentageCalculator _percCalculator;
    private ITableAdapterHelper _tableAdapterHelper;
    private IBillingCalculationService _billCalcServ;
    private IBillingCalculationQuery _billCalcQuery;
    private IProductExpenseService _prodExpenseServ;
    private IProductSaleReportService _prodSaleReportServ;
    private IProductExtraCostService _productExtraCostServ;
    private IContractLineNegotiationService _limitValueServ;
    private IContractLineSaleRepRangeService _cntLineSaleRepRangeServ;
    private IBillCalcExpressionService _billCalcExpressionServ;
    private IBillCalcGuaranteedService _billCalcGuaranteedServ;
    private IBillCalcGuaranteedMinimumService _billCalcGuaranteedMinimumServ;
    private IBillCalcExpenseService _billCalcExpenseServ;
    private IBillCalcExpAppService _billCalcExpAppServ;
    private IExpenseApportionmentItemLineService _itemLineServ;
    private IExpenseApportionmentItemService _appItemServ;
    private IContractLineWeightDefService _weightDefServ;
    private IAccountDefinitionItemService _defItemServ;
    private IExpenseApportionmentService _expAppService;
    private IProductChargeService _chargeServ;
    private ICalculationTypeRepository _calcTypeRep;
    private ICalculationTypeService _calcTypeServ;
    private IBillCalcScriptService _billCalcScriptServ;
    private IAdministrationSboService _admService;
    private IDataBaseHelperRepository _dataBaseHelperRepository;
    private ServiceBilling _serviceBilling;
    /// <summary>
    /// Starts as an empty list in the constructor, so code reading it never sees null after
    /// construction.
    /// </summary>
    private List<BillingCalculation> _billCalculations;
    /// <summary>
    /// Also set to an empty list in the constructor, like _billCalculations, so it is non-null from
    /// the start.
    /// </summary>
    private List<CondominiumDistribution> _distributionsPartial;
    /// <summary>
    /// Snapshot from _settingService.GetSetting(), read once while the form is built. Setting
    /// changes made after the form opens are not picked up here.
    /// </summary>
    private Setting _setting;
    private bool NotChangeSelect;
    /// <summary>
    /// Filled in the constructor from _admService.GetPercentDesc for the current company database,
    /// after _admService has been resolved.
    /// </summary>
    private short _percentDesc;
    DimensionService _dimensionService;
    /// <summary>
    /// Built on _dimensionService, so that field must be assigned first, as the constructor does.
    /// </summary>
    CenterConstHelper _centerConstHelper;
    LinkedButtonHelper _lnkButtonHelper;

    #endregion dependencias

    MouseEventArgs CurrentMouseEventArgs { get; set; }
    bool HasCalcIndexSumExceeded { get; set; }
    public BillingFilters CurrentBillingFilters { get; set; }
    /// <summary>
    /// Get-only auto property, so it can be assigned only in the constructor. Its value is copied
    /// from _setting.UseMonthYearDueDateInCalcBilling and stays fixed for the form's lifetime.
    /// </summary>
    private bool UsePatternMonthYear { get; }
    /// <summary>
    /// Recomputed on every read because it is expression-bodied. It is true only when the
    /// month/year setting is on and IsTabPageAllowDoc() also returns true. With the setting off it
    /// is false whatever tab is shown, and IsTabPageAllowDoc is not called, thanks to &amp;&amp;
    /// short-circuiting.
    /// </summary>
    private bool IsPatternMonthYearValid
        => UsePatternMonthYear && IsTabPageAllowDoc();
    private bool IsSearchLastControlClicked { get; set; }
    private Obberel.UI.SpliContainer spliContainerFilterAllow;
    private Obberel.UI.GroupBox groupBox1;
    private Obberel.UI.StaticText staticText3;
    public Obberel.UI.EditText txtClassificationId;
    public Obberel.UI.EditTextButton txtClassificationDesc;
    private Obberel.UI.GroupBox groupBox5;
    private Obberel.UI.CheckBox chkUseDatesFromBillCalc;
    private Obberel.UI.EditDateTime dtCalculationTaxDate;
    private Obberel.UI.StaticText lbCalculationTaxDate;
    private Obberel.UI.EditDateTime dtCalculationDocDate;
    private Obberel.UI.StaticText lbCalculationDocDate;
    private Obberel.UI.StaticText staticText4;
    private Obberel.UI.EditText txtBplId;
    private Obberel.UI.EditTextButton txtBtnBplName;
    private Obberel.UI.StaticText staticText8;
    public Obberel.UI.EditText txtPaymentMethodCode;
    public Obberel.UI.EditTextButton txtBtnPaymentMethod;
    public Obberel.UI.EditText txtContractId;
    private Obberel.UI.LinkedButton lnkContract;
    private Obberel.UI.StaticText staticText15;
    public Obberel.UI.EditTextButton txtBtnContract;
    private Obberel.UI.LinkedButton linkedButton1;
    private Obberel.UI.LinkedButton lnkCardCode;
    private Obberel.UI.StaticText staticText7;
    private Obberel.UI.EditText txtProjectId;
    private Obberel.UI.EditTextButton txtBtnProjectId;
    private Obberel.UI.StaticText staticText6;
    private Obberel.UI.EditText txtRepresentativeCode;
    private Obberel.UI.EditTextButton txtRepresentativeName;
    private Obberel.UI.StaticText staticText5;
    private Obberel.UI.EditText txtCardCode;
    private Obberel.UI.EditTextButton txtBtnCardCode;
    private Obberel.UI.SpliContainer spliContainer4;
    private Obberel.UI.SpliContainer spliContainer5;
    private DevExpress.XtraNavBar.NavBarGroup navBarGroupBillCalc;
    private DevExpress.XtraNavBar.NavBarItem navBarItemAttention;
    private DevExpress.XtraNavBar.NavBarItem navBarItemAllowBill;
    private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBillCalcSearch;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBillCalcFilter;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBillCalcCleanFilter;
    private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem4;
    private DevExpress.XtraNavBar.NavBarItem navBarItemCheckItems;
    private DevExpress.XtraNavBar.NavBarItem navBarItemAllowInfo;
    private DevExpress.XtraNavBar.NavBarGroup navBarGroupPartialAllow;
    private DevExpress.XtraNavBar.NavBarItem navBarItemAttentionPartial;
    private DevExpress.XtraNavBar.NavBarItem navBarItemMsrPartialAllow;
    private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem5;
    private DevExpress.XtraNavBar.NavBarItem navBarItemSearchMsrPartialAllow;
    private DevExpress.XtraNavBar.NavBarItem navBarItemFilterMsrPartialAllow;
    private DevExpress.XtraNavBar.NavBarItem navBarItemCleanFilterMsrPartialAllow;
    private DevExpress.XtraNavBar.NavBarGroup navBarGroupMsrApp;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBill;
    private DevExpress.XtraNavBar.NavBarItem navBarItemCancelMsrApp;
    private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
    private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppSearch;
    private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppFilter;
    private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppCleanFilter;
    private DevExpress.XtraNavBar.NavBarGroup navBarGroupBilling;
    private DevExpress.XtraNavBar.NavBarItem navBarItemCancelBilling;
    private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBillingSearch;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBillingFilter;
    private DevExpress.XtraNavBar.NavBarItem navBarItemBillingCleanFilter;
    private Obberel.UI.TabControl tabControlBillingCalc;
    private DevExpress.XtraTab.XtraTabPage tabPgeAllowDocs;
    private Obberel.UI.SpliContainer spliContainer3;
    private Obberel.UI.GroupBox groupBox4;
    private Obberel.UI.DataGrid gridContract;
    private DevExpress.XtraGrid.Views.Grid.GridView viewContract;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
    private Obberel.UI.SpliContainer spliContainerAllowInfo;
    private Obberel.UI.SpliContainer spliContainer2;
    private Obberel.UI.TabControl tabControlDistributionAndSummary;
    private DevExpress.XtraTab.XtraTabPage tabPageDistribution;
    private Obberel.UI.DataGrid gridDist;
    private DevExpress.XtraGrid.Views.Grid.GridView viewDist;
    private DevExpress.XtraTab.XtraTabPage tabPageSummary;
    private Obberel.UI.TabControl tabControlSummary;
    private DevExpress.XtraTab.XtraTabPage tabPageLineCalculation;
    private Obberel.UI.DataGrid gridCntLine;
    private DevExpress.XtraGrid.Views.Grid.GridView viewCntLine;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
    private DevExpress.XtraTab.XtraTabPage tabPageInstallment;
    private Obberel.UI.DataGrid gridInstallment;
    private DevExpress.XtraGrid.Views.Grid.GridView viewInstallment;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
    private DevExpress.XtraTab.XtraTabPage tabPageMeasurement;
    private Obberel.UI.DataGrid gridMeasurement;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMeasurement;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private DevExpress.XtraTab.XtraTabPage tabPageExpense;
    private Obberel.UI.DataGrid gridExpense;
    private DevExpress.XtraGrid.Views.Grid.GridView viewExpense;
    private DevExpress.XtraTab.XtraTabPage tabPageExpression;
    private Obberel.UI.DataGrid gridExpression;
    private DevExpress.XtraGrid.Views.Grid.GridView viewExpression;
    private DevExpress.XtraTab.XtraTabPage tabPageCalcSaleReport;
    private Obberel.UI.DataGrid gridCalcSaleReport;
    private DevExpress.XtraGrid.Views.Grid.GridView viewCalcSaleReport;
    private DevExpress.XtraTab.XtraTabPage tabPageExpApp;
    private Obberel.UI.DataGrid gridExpApp;
    private DevExpress.XtraGrid.Views.Grid.GridView viewExpApp;
    private Obberel.UI.GroupBox groupBox3;
    private Obberel.UI.EditText txtLineTotal;
    private Obberel.UI.StaticText staticText9;
    private Obberel.UI.EditText txtLineSelectedTotal;
    private Obberel.UI.StaticText staticText11;
    private Obberel.UI.DataGrid gridLine;
    private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private Obberel.UI.GroupBox groupBox6;
    private Obberel.UI.EditMemo editMemoAllowInfo;
    private DevExpress.XtraTab.XtraTabPage tabPagePartialAllowed;
    private Obberel.UI.SpliContainer spliContainer1;
    private Obberel.UI.DataGrid gridMsrPartialAllow;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMsrPartialAllow;
    private Obberel.UI.DataGrid gridDistPartial;
    private DevExpress.XtraGrid.Views.Grid.GridView viewDistPartial;
    private DevExpress.XtraTab.XtraTabPage tabPageMsrOrder;
    private Obberel.UI.DataGrid gridMsrOrder;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMsrOrder;
    private DevExpress.XtraTab.XtraTabPage tabPageMsrInvoice;
    private Obberel.UI.DataGrid gridMsrInvoice;
    private DevExpress.XtraGrid.Views.Grid.GridView viewMsrInvoice;
    private Obberel.UI.EditText txtTotal;
    private Obberel.UI.StaticText staticText10;
    private Obberel.UI.Button cmdOk;
    private Obberel.UI.EditText txtSelectedTotal;
    private Obberel.UI.StaticText lbDocSelectedTotal;
    private DevExpress.XtraBars.BarManager barManagerBillOpt;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarButtonItem barButtonItemAllowBill;
    private DevExpress.XtraBars.BarButtonItem barButtonItemBill;
    private DevExpress.XtraBars.BarButtonItem barButtonItemCancelMsrApp;
    private DevExpress.XtraBars.BarButtonItem barButtonItemCancelBill;
    private DevExpress.XtraBars.BarButtonItem barButtonItemAllowPartial;
    private DevExpress.XtraBars.PopupMenu popupMenuBillOpt;
    private Obberel.UI.ComboBox cboDate;
    private EditDateTime txtEndDate;
    private StaticText lblEndDate;
    private EditDateTime txtStartDate;
    private DevExpress.XtraNavBar.NavBarItem navBarItemOrientation;
    internal DevExpress.XtraNavBar.NavBarControl navBarControlBillCalc;
    public DateTime DurationOfProcess { get; set; }

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Creates the controls first, then builds the services in dependency order, reads the settings
    /// and formats the screen. The order of the assignments matters because every service that
    /// takes another as a constructor argument must come after it; a field read before its
    /// assignment would still be null.
    /// </summary>
    public CondominiumDistributionForm()
    {

        // Creates the designer controls referenced by the control fields. Every later step that
        // touches a control field depends on this call running first.
        this.InitializeComponent();

        // Runs right after the controls exist and before any services are created.
        SetAllText();

        _dimensionService = new DimensionService();
        _centerConstHelper = new CenterConstHelper(_dimensionService);
        _lnkButtonHelper = new LinkedButtonHelper();
        // The company database name is used three times: for the grid extensions helper, for the
        // discount percentage lookup and for the control formatting overload that takes a string.
        var companyDb = Program.GetCompanyDb();
        // A local only, passed on to FormatGrids through FormatControls and not kept in a field.
        var db = new DBContractOne();
        var extensions = new GridViewExtensionsHelper(companyDb);
        _dataBaseHelperRepository = new DataBaseHelperRepository();
        _percCalculator = new PercentageCalculator();
        _tableAdapterHelper = new TableAdapterHelper();
        // Resolved from the kernel with this form as the argument. It is needed both by
        // BillingCalculationService and by the GetSetting call further down.
        _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
        _contractService = AppContractOneKernel.Resolve<IContractService>(this);
        // Created before _billCalcExpressionServ because it is that service's only constructor
        // argument.
        _limitValueServ = new ContractLineNegotiationService();
        // Resolved from the kernel, then passed straight into BillCalcGuaranteedService on the
        // line after next.
        _cntLineSaleRepRangeServ = AppContractOneKernel.Resolve<IContractLineSaleRepRangeService>(this);
        _billCalcExpressionServ = new BillCalcExpressionService(_limitValueServ);
        _billCalcGuaranteedServ = new BillCalcGuaranteedService(_cntLineSaleRepRangeServ);
        _billCalcGuaranteedMinimumServ = new BillCalcGuaranteedMinimumService();
        _billCalcExpenseServ = new BillCalcExpenseService();
        _billCalcExpAppServ = new BillCalcExpAppService();
        _prodExpenseServ = new ProductExpenseService();
        _prodSaleReportServ = new ProductSaleReportService();
        _productExtraCostServ = new ProductExtraCostService();
        // The same item-line instance is passed to ExpenseApportionmentItemService,
        // ExpenseApportionmentService and BillingCalculationService, so all three share it.
        _itemLineServ = new ExpenseApportionmentItemLineService();
        _appItemServ = new ExpenseApportionmentItemService(_itemLineServ);
        _weightDefServ = new ContractLineWeightDefService();
        _defItemServ = new AccountDefinitionItemService();
        _chargeServ = new ProductChargeService();
        // Chain of three: the repository feeds CalculationTypeService, which in turn feeds
        // BillCalcScriptService. Reordering these lines would hand a null argument down the chain.
        _calcTypeRep = new CalculationTypeRepository();
        _calcTypeServ = new CalculationTypeService(_calcTypeRep);
        _billCalcScriptServ = new BillCalcScriptService(_calcTypeServ);
        // Takes four earlier services: the item service, the item-line service, the weight
        // definition service and the account definition item service.
        _expAppService = new ExpenseApportionmentService(_appItemServ, _itemLineServ, _weightDefServ, _defItemServ);
        // Takes nine dependencies, all assigned above. The sale report, guaranteed and
        // guaranteed-minimum services passed here are the same instances later given to
        // BillingCalculationService and, for the sale report service, to
        // CondominiumDistributionService.
        _billCalcQuery = new BillingCalculationQuery(_contractService, _billCalcExpressionServ, _prodSaleReportServ, _billCalcGuaranteedServ, _billCalcGuaranteedMinimumServ, _billCalcExpenseServ, _billCalcExpAppServ, _chargeServ, _billCalcScriptServ);
        // Needs _billCalcQuery and _expAppService, so it must follow both. It takes eleven
        // arguments, including the settings service, the percentage calculator and the database
        // helper repository.
        _billCalcServ = new BillingCalculationService(_settingService, _billCalcQuery, _percCalculator, _tableAdapterHelper, _prodExpenseServ, _prodSaleReportServ, _billCalcGuaranteedServ, _billCalcGuaranteedMinimumServ, _expAppService, _itemLineServ, _dataBaseHelperRepository);
        // One SBO repository instance is shared by BillingSboService,
        // CondominiumMeasurementOrderService and CondominiumMeasurementInvoiceService.
        _sboRepository = new SboRepository();
        _provisionHelper = new ProvisionHelper();
        _billingSboServ = new BillingSboService(_sboRepository);
        _msrLinkedServ = new MeasurementLinkedService(_tableAdapterHelper);
        _cancelDocSboServ = new CancelDocumentSboService();
        _taxModelUserServ = new TaxModelUserService();
        // Fourth kernel-resolved service. It is needed by CondominiumDistributionService below.
        _companySourceService = AppContractOneKernel.Resolve<ICompanySourceService>(this);
        _distQuery = new CondominiumDistributionQuery();
        _condMsrLineQuery = new CondominiumMeasurementLineQuery();
        _msrOwnerQuery = new CondominiumMeasurementOwnerQuery();
        // Built on _msrOwnerQuery, which is also passed on its own to
        // CondominiumMeasurementService. The partial query and the owner query therefore work
        // against the same owner query instance.
        _msrPartialQuery = new CondominiumMeasurementPartialQuery(_msrOwnerQuery);
        _msrOrderQuery = new CondominiumMeasurementOrderQuery();
        _msrInvoiceQuery = new CondominiumMeasurementInvoiceQuery();
        _distCalcServ = new CondominiumDistributionCalcService();
        // The order and invoice services share _sboRepository and _cancelDocSboServ. The order
        // service also gets _provisionHelper, while the invoice service gets _billingSboServ
        // instead.
        _msrOrderServ = new CondominiumMeasurementOrderService(_sboRepository, _cancelDocSboServ, _provisionHelper);
        _msrInvoiceServ = new CondominiumMeasurementInvoiceService(_sboRepository, _cancelDocSboServ, _billingSboServ);
        // Must come after the order and invoice services, because it takes both along with the
        // owner and order queries, the linked-measurement service and the table adapter helper.
        _condMsrServ = new CondominiumMeasurementService(_msrOwnerQuery, _msrOrderQuery, _msrOrderServ, _msrInvoiceServ, _msrLinkedServ, _tableAdapterHelper);
        // Last node of the service graph, taking eighteen earlier fields. These include
        // _condMsrServ and _billCalcServ, so every service they depend on must already be built.
        // Inserting a new dependency means creating it above this line.
        _distServ = new CondominiumDistributionService(_condMsrServ, _distQuery, _condMsrLineQuery, _msrOrderServ, _msrInvoiceServ, _msrLinkedServ, _distCalcServ, _productExtraCostServ, _percCalculator, _tableAdapterHelper, _prodExpenseServ, _prodSaleReportServ, _billCalcQuery, _taxModelUserServ, _companySourceService, _billCalcServ, _dataBaseHelperRepository, _billCalcExpressionServ);
        _serviceBilling = new ContractOne.DI.Contracts.Billings.Services.ServiceBilling();
        // Fifth kernel-resolved service. It has to be assigned before the GetPercentDesc call a
        // few lines down.
        _admService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
        _billCalculations = new List<BillingCalculation>();
        _distributionsPartial = new List<ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions.CondominiumDistribution>();
        // Needs _settingService from the kernel. The result also drives UsePatternMonthYear two
        // lines later, so this line must stay above that assignment.
        _setting = _settingService.GetSetting();
        _percentDesc = _admService.GetPercentDesc(companyDb);
        // The only assignment of the get-only property. After this, IsPatternMonthYearValid
        // depends on this setting and on the current tab page.
        UsePatternMonthYear = _setting.UseMonthYearDueDateInCalcBilling;
        // Control formatting runs only once every service and setting field is in place. The local
        // database context, company name and grid extensions are handed over here rather than
        // stored.
        FormatControls(db, companyDb, extensions);
        // Called last, after the controls have been formatted and all fields assigned.
        SignEvents();
    }

    /// <summary>
    /// Formats the grids using the database context and grid extensions, then passes the company
    /// name to the string-only FormatControls overload. That is a different method chosen by
    /// overload resolution, not a recursive call. It then runs the tab page, context menu and date
    /// setup steps in a fixed order.
    /// </summary>
    private void FormatControls(DBContractOne db, string companyDb, GridViewExtensionsHelper extensions)
    {
        FormatGrids(db, extensions);
        // Resolves to the overload taking a single string, not to this three-argument method.
        FormatControls(companyDb);
        SetControlsByTabPage();
        CreateContextMenus();
        // Runs after the tab page setup and context menu creation calls, as the last step before
        // the tab headers are hidden.
        EnableDatesForMarketingDoc();
        // Hides the tab header strip of the billing calculation tab control, so the user does not
        // switch its pages by clicking tabs. The summary tab control on the next line gets the
        // same setting.
        tabControlBillingCalc.ShowTabHeader = DefaultBoolean.False;
        tabControlSummary.ShowTabHeader = DefaultBoolean.False;
    }
}
