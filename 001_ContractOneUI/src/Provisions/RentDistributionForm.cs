/*
 * Builds the rent distribution screen. Its constructor assembles by hand the whole graph of
 * billing-calculation and rent-measurement services the form works with, resolving six of them
 * from AppContractOneKernel and creating the rest with new. Shared instances are passed into
 * several consumers, so those consumers all work against one object; examples are the table
 * adapter helper, the percentage calculator, the measurement order and invoice services and the
 * billing calculation query. The form keeps three working lists that start empty, plus a
 * _percentDesc value read from the administration service for the current company database. Once
 * every service exists, the constructor formats grids and controls, builds context menus, hides
 * two tab headers and only then signs events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ContractOne.Common.Helpers;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Billings.Services.BillingCalculations;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Provisions.RentDistributions.Services;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Provisions.RentMeasurements.Queries;
using ContractOne.DI.Provisions.RentMeasurements.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.DI.Undertakings.Products.ProductCharges.Services;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.Infra.Billings;
using ContractOne.Infra.Helpers;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using log4net;
using Obberel.UI;
using SAPbobsCOM;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm : Obberel.UI.Form
    {
        #region VARIABLES
        /// <summary>
        /// Rent measurement and distribution collaborators. Each starts null and the constructor
        /// assigns every one of them, so they are usable only after construction. A field read in
        /// the constructor before its own assignment line would still be null.
        /// </summary>
        private IDataBaseHelperRepository _dataBaseHelperRepository = null;
        private ISboRepository _sboRepository = null;
        private ISettingService _settingService = null;
        private IContractService _contractService = null;
        private ICompanySourceService _companySourceService = null;
        private IPurchaseTaxService _purchaseTaxServ = null;
        private ICancelDocumentSboService _cancelDocSboServ = null;
        private IRentDistributionService _rentDistServ = null;
        private IRentMeasurementTaxValueRangeService _rentMsrTaxValueRangeServ = null;
        private IRentDistributionTaxValueRangeService _rentDistTaxValueRangeServ = null;
        private IPurchaseTaxModelUserService _purchaseTaxModelUserServ = null;
        private IRentDistributionCalcService _rentDistCalcServ = null;
        private IRentMeasurementService _rentMsrServ = null;
        private IRentDistributionQuery _rentDistQuery = null;
        private IMeasurementLinkedService _msrLinkedServ = null;
        private IRentMeasurementItemQuery _rentMsrItemQuery = null;
        private IRentMeasurementOrderQuery _rentMsrOrderQuery = null;
        private IRentMeasurementInvoiceQuery _rentMsrInvoiceQuery = null;
        private IRentMeasurementOrderService _rentMsrOrderServ = null;
        private IRentMeasurementInvoiceService _rentMsrInvoiceServ = null;
        private IRentMeasurementBeneficiaryQuery _rentMsrBeneficiaryQuery = null;
        private IRentMeasurementPartialQuery _rentMsrPartialQuery = null;
        private IRentMeasurementDistributionQuery _rentMsrDistributionQuery = null;


        /// <summary>
        /// Public and settable from outside. The constructor leaves it unset, so it stays null
        /// until a caller or handler assigns it.
        /// </summary>
        public BillingFilters CurrentBillingFilters { get; set; }
        /// <summary>
        /// Nothing in the constructor sets this, so it starts null.
        /// </summary>
        private System.Windows.Forms.MouseEventArgs CurrentMouseEventArgs { get; set; }
        /// <summary>
        /// Billing-calculation collaborators. Like the fields above, they start null and are all
        /// assigned in the constructor, several of them built from one another.
        /// </summary>
        private IPercentageCalculator _percCalculator = null;
        private ITableAdapterHelper _tableAdapterHelper = null;
        private IBillingCalculationService _billCalcServ = null;
        private IBillingCalculationQuery _billCalcQuery = null;
        private IProductExpenseService _prodExpenseServ = null;
        private IProductSaleReportService _prodSaleReportServ = null;
        private IContractLineNegotiationService _limitValueServ = null;
        private IContractLineSaleRepRangeService _cntLineSaleRepRangeServ = null;
        private IBillCalcExpressionService _billCalcExpressionServ = null;
        private IBillCalcGuaranteedService _billCalcGuaranteedServ = null;
        private IBillCalcGuaranteedMinimumService _billCalcGuaranteedMinimumServ = null;
        private IBillCalcExpenseService _billCalcExpenseServ = null;
        private IBillCalcExpAppService _billCalcExpAppServ = null;
        private IExpenseApportionmentItemLineService _itemLineServ = null;
        private IExpenseApportionmentItemService _appItemServ = null;
        private IContractLineWeightDefService _weightDefServ = null;
        private IAccountDefinitionItemService _defItemServ = null;
        private IExpenseApportionmentService _expAppService = null;
        private IProductChargeService _chargeServ = null;
        private ICalculationTypeRepository _calcTypeRep = null;
        private ICalculationTypeService _calcTypeServ = null;
        private IBillCalcScriptService _billCalcScriptServ = null;
        private IAdministrationSboService _admService = null;
        /// <summary>
        /// Unlike the other collaborators this is held by its concrete type. The constructor
        /// creates it with new and no arguments.
        /// </summary>
        private ServiceBilling _serviceBilling = null;

        /// <summary>
        /// The constructor creates each of these three lists, so after construction code that adds
        /// to or enumerates them never meets a null.
        /// </summary>
        private List<BillingCalculation> _billCalculations = null;
        private List<RentDistribution> _rentDistributions;
        private List<RentDistribution> _rentDistributionsPartial;

        private bool NotChangeSelect;
        /// <summary>
        /// Starts at 0 and is overwritten in the constructor with what GetPercentDesc returns for
        /// the current company database.
        /// </summary>
        private short _percentDesc = 0;
        /// <summary>
        /// _centerConstHelper is built on this same DimensionService instance, so the two share one
        /// object.
        /// </summary>
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;
        private LinkedButtonHelper _lnkButtonHelper;
        #endregion

        #region CONTROLS
        /// <summary>
        /// Standard designer container field; it starts null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Obberel.UI.SpliContainer spliContainerFilterAllow;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.GroupBox groupBox5;
        private Obberel.UI.CheckBox chkUseDatesFromBillCalc;
        private Obberel.UI.EditDateTime dtCalculationTaxDate;
        private Obberel.UI.StaticText lbCalculationTaxDate;
        private Obberel.UI.EditDateTime dtCalculationDocDate;
        private Obberel.UI.StaticText lbCalculationDocDate;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditText txtBplId;
        private Obberel.UI.EditTextButton txtBtnBplName;
        private Obberel.UI.ComboBox cboDate;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.StaticText staticText8;
        /// <summary>
        /// Unlike most controls, these contract, payment method and classification filter fields
        /// are public, so code outside the form can read or set them directly.
        /// </summary>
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
        /// <summary>
        /// Internal, so other types in the same assembly can reach this navigation bar.
        /// </summary>
        internal NavBarControl navBarControlBillCalc;
        private NavBarGroup navBarGroupBillCalc;
        private NavBarItem navBarItemAttention;
        private NavBarItem navBarItemAllowBill;
        private NavBarSeparatorItem navBarSeparatorItem1;
        private NavBarItem navBarItemBillCalcSearch;
        private NavBarItem navBarItemBillCalcFilter;
        private NavBarItem navBarItemBillCalcCleanFilter;
        private NavBarSeparatorItem navBarSeparatorItem4;
        private NavBarItem navBarItemCheckItems;
        private NavBarItem navBarItemAllowInfo;
        private NavBarGroup navBarGroupMsrApp;
        private NavBarItem navBarItemBill;
        private NavBarItem navBarItemCancelMsrApp;
        private NavBarSeparatorItem navBarSeparatorItem2;
        private NavBarItem navBarItemMsrAppSearch;
        private NavBarItem navBarItemMsrAppFilter;
        private NavBarItem navBarItemMsrAppCleanFilter;
        private NavBarGroup navBarGroupBilling;
        private NavBarItem navBarItemCancelBilling;
        private NavBarSeparatorItem navBarSeparatorItem3;
        private NavBarItem navBarItemBillingSearch;
        private NavBarItem navBarItemBillingFilter;
        private NavBarItem navBarItemBillingCleanFilter;
        private Obberel.UI.TabControl tabControlBillingCalc;
        private XtraTabPage tabPgeAllowDocs;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.GroupBox groupBox4;
        private Obberel.UI.DataGrid gridContract;
        private GridView viewContract;
        private GridView gridView5;
        private Obberel.UI.SpliContainer spliContainerAllowInfo;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.GroupBox groupBox3;
        private Obberel.UI.EditText txtLineTotal;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtLineSelectedTotal;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.DataGrid gridLine;
        private GridView viewLine;
        private GridView gridView1;
        private Obberel.UI.GroupBox groupBox6;
        private Obberel.UI.EditMemo editMemoAllowInfo;
        private XtraTabPage tabPageRentMsrOrder;
        private Obberel.UI.DataGrid gridRentMsrOrder;
        private GridView viewRentMsrOrder;
        private XtraTabPage tabPageRentMsrInvoice;
        private Obberel.UI.DataGrid gridRentMsrInvoice;
        private GridView viewRentMsrInvoice;
        private Obberel.UI.EditText txtTotal;
        private Obberel.UI.StaticText staticText10;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditText txtSelectedTotal;
        private Obberel.UI.StaticText lbDocSelectedTotal;
        private BarDockControl barDockControlRight;
        private BarManager barManagerBillOpt;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControl1;
        private BarButtonItem barButtonItemAllowBill;
        private BarButtonItem barButtonItemBill;
        private BarButtonItem barButtonItemCancelMsrApp;
        private BarButtonItem barButtonItemCancelBill;
        private PopupMenu popupMenuBillOpt;
        private XtraTabPage tabPagePartialAllowed;
        private NavBarGroup navBarGroupPartialAllow;
        private NavBarItem navBarItemAttentionPartial;
        private NavBarItem navBarItemRentMsrPartialAllow;
        private NavBarSeparatorItem navBarSeparatorItem5;
        private NavBarItem navBarItemSearchRentMsrPartialAllow;
        private NavBarItem navBarItemFilterRentMsrPartialAllow;
        private NavBarItem navBarItemCleanFilterRentMsrPartialAllow;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridRentMsrPartialAllow;
        private GridView viewRentMsrPartialAllow;
        private Obberel.UI.DataGrid gridRentDistPartial;
        private GridView viewRentDistPartial;
        private BarButtonItem barButtonItemAllowPartial;
        private Obberel.UI.StaticText staticText3;
        public Obberel.UI.EditText txtClassificationId;
        public Obberel.UI.EditTextButton txtClassificationDesc;
        private Obberel.UI.TabControl tabControlDistributionAndSummary;
        private XtraTabPage tabPageDistribution;
        private Obberel.UI.DataGrid gridRentDist;
        private GridView viewRentDist;
        private XtraTabPage tabPageSummary;
        private Obberel.UI.TabControl tabControlSummary;
        private XtraTabPage tabPageLineCalculation;
        private Obberel.UI.DataGrid gridCntLine;
        private GridView viewCntLine;
        private GridView gridView4;
        private XtraTabPage tabPageInstallment;
        private Obberel.UI.DataGrid gridInstallment;
        private GridView viewInstallment;
        private GridView gridView3;
        private XtraTabPage tabPageMeasurement;
        private Obberel.UI.DataGrid gridMeasurement;
        private GridView viewMeasurement;
        private GridView gridView2;
        private XtraTabPage tabPageExpense;
        private Obberel.UI.DataGrid gridExpense;
        private GridView viewExpense;
        private XtraTabPage tabPageExpression;
        private Obberel.UI.DataGrid gridExpression;
        private GridView viewExpression;
        private XtraTabPage tabPageCalcSaleReport;
        private Obberel.UI.DataGrid gridCalcSaleReport;
        private GridView viewCalcSaleReport;
        private XtraTabPage tabPageExpApp;
        private Obberel.UI.DataGrid gridExpApp;
        private GridView viewExpApp;
        private GridView gridView6;
        private GridView gridView7;
        private GridView gridView8;
        private GridView gridView9;
        private GridView gridView10;
        private Obberel.UI.Button btnCalcDist;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Order matters throughout the constructor. Each service must be created before the line
        /// that passes it to another constructor. The fields start null and C# passes a field's
        /// current value, so moving a creation line below its consumer would hand that consumer a
        /// null dependency.
        /// </summary>
        public RentDistributionForm()
        {
            // Runs first so the designer-created controls exist before FormatControls and
            // SignEvents use them.
            InitializeComponent();

            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            _lnkButtonHelper = new LinkedButtonHelper();
            // Read once and reused. It seeds the grid extension helper, the GetPercentDesc lookup
            // and FormatControls, so all three work against the same company database.
            string companyDb = Program.GetCompanyDb();
            // db and extensions are locals that are only handed to FormatControls; the form keeps
            // no reference to them.
            DBContractOne db = new DBContractOne();
            GridViewExtensionsHelper extensions = new GridViewExtensionsHelper(companyDb);
            _dataBaseHelperRepository = new DataBaseHelperRepository();
            _percCalculator = new PercentageCalculator();
            _tableAdapterHelper = new TableAdapterHelper();

            // Six services come from AppContractOneKernel.Resolve, each given this form. The rest
            // are created with new, so their implementation is fixed here rather than chosen by
            // the kernel.
            _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
            _contractService = AppContractOneKernel.Resolve<IContractService>(this);
            _companySourceService = AppContractOneKernel.Resolve<ICompanySourceService>(this);
            // Must exist before BillCalcExpressionService, which receives it. In the same way, the
            // resolved sale-rep range service must exist before BillCalcGuaranteedService is built
            // from it.
            _limitValueServ = new ContractLineNegotiationService();
            _cntLineSaleRepRangeServ = AppContractOneKernel.Resolve<IContractLineSaleRepRangeService>(this);
            _billCalcExpressionServ = new BillCalcExpressionService(_limitValueServ);
            _billCalcGuaranteedServ = new BillCalcGuaranteedService(_cntLineSaleRepRangeServ);
            _billCalcGuaranteedMinimumServ = new BillCalcGuaranteedMinimumService();
            _billCalcExpenseServ = new BillCalcExpenseService();
            _billCalcExpAppServ = new BillCalcExpAppService();

            // In the expense apportionment chain, one _itemLineServ instance goes to
            // ExpenseApportionmentItemService, ExpenseApportionmentService and later
            // BillingCalculationService, so all three share it.
            _prodExpenseServ = new ProductExpenseService();
            _prodSaleReportServ = new ProductSaleReportService();
            _itemLineServ = new ExpenseApportionmentItemLineService();
            _appItemServ = new ExpenseApportionmentItemService(_itemLineServ);
            _weightDefServ = new ContractLineWeightDefService();
            _defItemServ = new AccountDefinitionItemService();
            _chargeServ = new ProductChargeService();
            // Repository, then type service, then script service: each is constructed from the
            // previous one.
            _calcTypeRep = new CalculationTypeRepository();
            _calcTypeServ = new CalculationTypeService(_calcTypeRep);
            _billCalcScriptServ = new BillCalcScriptService(_calcTypeServ);
            _expAppService = new ExpenseApportionmentService(_appItemServ, _itemLineServ, _weightDefServ, _defItemServ);
            // Every service this query receives must already be assigned at this point. The same
            // query instance is later given to both BillingCalculationService and
            // RentDistributionService.
            _billCalcQuery = new BillingCalculationQuery(
                _contractService,
                _billCalcExpressionServ,
                _prodSaleReportServ,
                _billCalcGuaranteedServ,
                _billCalcGuaranteedMinimumServ,
                _billCalcExpenseServ,
                _billCalcExpAppServ,
                _chargeServ,
                _billCalcScriptServ);
            // Shares _percCalculator, _tableAdapterHelper, _prodExpenseServ and
            // _prodSaleReportServ with RentDistributionService below, so the billing and rent
            // distribution paths use the same instances.
            _billCalcServ = new BillingCalculationService(
                _settingService,
                _billCalcQuery,
                _percCalculator,
                _tableAdapterHelper,
                _prodExpenseServ,
                _prodSaleReportServ,
                _billCalcGuaranteedServ,
                _billCalcGuaranteedMinimumServ,
                _expAppService,
                _itemLineServ,
                _dataBaseHelperRepository);

            // The rent measurement chain is built bottom-up: repositories, queries and low-level
            // services first, then the order and invoice services that take them.
            _sboRepository = new SboRepository();
            _purchaseTaxServ = new PurchaseTaxService();
            _cancelDocSboServ = new CancelDocumentSboService();
            _rentDistQuery = new RentDistributionQuery();
            _rentMsrBeneficiaryQuery = new RentMeasurementBeneficiaryQuery();
            // Depends on the beneficiary query created just above, so the two lines cannot swap.
            _rentMsrPartialQuery = new RentMeasurementPartialQuery(_rentMsrBeneficiaryQuery);
            _rentMsrOrderQuery = new RentMeasurementOrderQuery();
            _rentMsrInvoiceQuery = new RentMeasurementInvoiceQuery();
            _rentMsrDistributionQuery = new RentMeasurementDistributionQuery();
            // Receives the same _tableAdapterHelper instance already given to the billing
            // calculation service.
            _msrLinkedServ = new MeasurementLinkedService(_tableAdapterHelper);
            _rentMsrItemQuery = new RentMeasurementItemQuery();
            _rentMsrTaxValueRangeServ = new RentMeasurementTaxValueRangeService();
            _rentDistTaxValueRangeServ = new RentDistributionTaxValueRangeService();
            // Resolved from the kernel, unlike its neighbours, and handed to
            // RentDistributionService below.
            _purchaseTaxModelUserServ = AppContractOneKernel.Resolve<IPurchaseTaxModelUserService>(this);
            _rentDistCalcServ = new RentDistributionCalcService();
            // Uses _companySourceService, resolved near the start of the constructor. The order
            // and invoice services built here both go to RentMeasurementService and
            // RentDistributionService, so those two work through the same instances.
            _rentMsrOrderServ = new RentMeasurementOrderService(_sboRepository, _cancelDocSboServ, _companySourceService);
            _rentMsrInvoiceServ = new RentMeasurementInvoiceService(_sboRepository, _cancelDocSboServ, _rentMsrItemQuery, _purchaseTaxServ);

            // Must be built before RentDistributionService, which takes it as its first
            // dependency.
            _rentMsrServ = new RentMeasurementService(
                _rentMsrBeneficiaryQuery,
                _rentMsrOrderQuery,
                _rentMsrOrderServ,
                _rentMsrInvoiceServ,
                _msrLinkedServ,
                _tableAdapterHelper);

            // Links the rent distribution path to the billing-calculation objects built earlier.
            // It takes the same billing calculation query, expression service, percentage
            // calculator and table adapter helper instances.
            _rentDistServ = new RentDistributionService(
                _rentMsrServ,
                _rentDistQuery,
                _rentMsrOrderServ,
                _rentMsrInvoiceServ,
                _msrLinkedServ,
                _rentMsrTaxValueRangeServ,
                _rentDistTaxValueRangeServ,
                _purchaseTaxModelUserServ,
                _rentDistCalcServ,
                _percCalculator,
                _tableAdapterHelper,
                _prodExpenseServ,
                _prodSaleReportServ,
                _billCalcQuery,
                _billCalcExpressionServ);

            // Constructed without dependencies.
            _serviceBilling = new ServiceBilling();
            // Resolved before the GetPercentDesc call below reads from it. Resolving it later
            // would leave the field null at that call.
            _admService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);

            // The three working lists start empty, so nothing is selected or calculated when the
            // form opens.
            _billCalculations = new List<BillingCalculation>();
            _rentDistributions = new List<RentDistribution>();
            _rentDistributionsPartial = new List<RentDistribution>();
            // Replaces the default 0 in _percentDesc with the company-specific value, using the
            // same companyDb string passed to the grid helper.
            _percentDesc = _admService.GetPercentDesc(companyDb);
            // Formatting runs only after every service and list is assigned. SignEvents comes
            // last, so handlers are attached to controls that have already been formatted.
            FormatControls(db, companyDb, extensions);
            SignEvents();
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Runs the setup steps in a fixed order: grids first, then company-specific control
        /// formatting, per-tab-page control settings, context menus and marketing-document dates,
        /// and finally the hidden tab headers.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb, GridViewExtensionsHelper extensions)
        {
            FormatGrids(db, extensions);
            // A different overload, chosen by its single string argument, so this is not a
            // recursive call.
            FormatControls(companyDb);
            SetControlsByTabPage();
            CreateContextMenus();
            EnableDatesForMarketingDoc();
            // With DefaultBoolean.False the DevExpress tab control draws no header strip, so users
            // cannot switch these pages by clicking a tab. The pages themselves remain.
            this.tabControlBillingCalc.ShowTabHeader = DefaultBoolean.False;
            this.tabControlSummary.ShowTabHeader = DefaultBoolean.False;
        }
        #endregion
    }
}
