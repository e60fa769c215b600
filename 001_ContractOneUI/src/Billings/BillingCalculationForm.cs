/*
 * A DevExpress-based Windows form for billing calculation. The constructor builds a graph of
 * calculation services, some resolved from AppContractOneKernel and some created directly. It then
 * loads the company settings, formats the grids and controls, and wires the event handlers last.
 * Navigation-bar groups and the main tab pages are kept in step by index. Selection and focus
 * changes in the contract, line, measurement and billing grids drive the selected totals and the
 * dependent grids. Every handler shown catches exceptions and reports them through
 * ShowMessageError, and the slower ones show a wait cursor that a finally block restores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using Newtonsoft.Json.Linq;
using Obberel.UI;
using Obberel.UI.Extensions;
using ContractOne.Common.Helpers;
using ContractOne.DependencyInjection;
using ContractOne.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductCharges.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.Infra.Billings;
using ContractOne.Infra.Helpers;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Billings.Services.BillingCalculations;
using Cursors = System.Windows.Forms.Cursors;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Passed to BillingCalculationService when the constructor builds it.
        /// </summary>
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private ISettingService _settingService;
        private IContractService _contractService;
        /// <summary>
        /// Main billing calculation service, built from _billCalcQuery and the helper services.
        /// SignEvents subscribes to its events through SetEventsFromService.
        /// </summary>
        private IBillingCalculationService _billCalcServ;
        /// <summary>
        /// Query object that gathers the expression, sale report, guaranteed, guaranteed minimum,
        /// expense, apportionment, charge and script services. It is also a constructor argument of
        /// _billCalcServ.
        /// </summary>
        private IBillingCalculationQuery _billCalcQuery;
        private IPercentageCalculator _percCalculator;
        private ITableAdapterHelper _tableAdapterHelper;
        /// <summary>
        /// A ContractLineNegotiationService instance. It is the dependency handed to
        /// BillCalcExpressionService.
        /// </summary>
        private IContractLineNegotiationService _limitValueServ;
        private IContractLineSaleRepRangeService _cntLineSaleRepRangeServ;
        private IBillCalcExpressionService _billCalcExpressionServ;
        /// <summary>
        /// The same instance is shared by _billCalcQuery and _billCalcServ.
        /// </summary>
        private IBillCalcGuaranteedService _billCalcGuaranteedServ;
        private IBillCalcGuaranteedMinimumService _billCalcGuaranteedMinimumServ;
        private IBillCalcExpenseService _billCalcExpenseServ;
        private IBillCalcExpAppService _billCalcExpAppServ;
        private IProductExpenseService _prodExpenseServ;
        private IProductSaleReportService _prodSaleReportServ;
        /// <summary>
        /// One instance is shared by _appItemServ, _expAppService and _billCalcServ, so all three
        /// work against the same line service object.
        /// </summary>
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
        private IContractRepository _icontractRepository;
        /// <summary>
        /// Second event source. SignEvents subscribes to it through SetEventsFromServiceBilling.
        /// </summary>
        private ServiceBilling _serviceBilling;
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;

        /// <summary>
        /// Starts as an empty list in the constructor.
        /// </summary>
        private List<BillingCalculation> _billCalculations;
        /// <summary>
        /// Read once in the constructor through _settingService.GetSetting(). UsePatternMonthYear
        /// is taken from it at that moment, so later setting changes are not picked up by this form
        /// instance.
        /// </summary>
        private Setting _setting;
        private bool NotChangeSelect;
        /// <summary>
        /// Value returned by the administration service's GetPercentDesc for the current company
        /// database, stored as a short.
        /// </summary>
        private short _percentDesc;

        private LinkedButtonHelper _lnkButtonHelper;
        private SpliContainer spliContainerFilterAllow;
        private GroupBox groupBox1;
        private StaticText staticText7;
        private EditText txtProjectId;
        private EditTextButton txtBtnProjectId;
        private StaticText staticText6;
        private EditText txtRepresentativeCode;
        private EditTextButton txtRepresentativeName;
        private StaticText staticText5;
        private EditText txtCardCode;
        private EditTextButton txtBtnCardCode;
        private LinkedButton lnkCardCode;
        private LinkedButton linkedButton1;
        public EditText txtContractId;
        private LinkedButton lnkContract;
        private StaticText staticText15;
        public EditTextButton txtBtnContract;
        private StaticText staticText8;
        public EditText txtPaymentMethodCode;
        public EditTextButton txtBtnPaymentMethod;
        private SpliContainer spliContainer3;
        private GroupBox groupBox4;
        private DataGrid gridContract;
        private GridView viewContract;
        private SpliContainer spliContainer2;
        private GroupBox groupBox2;
        private TabControl tabControlSummary;
        private XtraTabPage tabPageLineCalculation;
        private DataGrid gridCntLine;
        private GridView viewCntLine;
        private XtraTabPage tabPageInstallment;
        private DataGrid gridInstallment;
        private GridView viewInstallment;
        private XtraTabPage tabPageMeasurement;
        private DataGrid gridMeasurement;
        private GridView viewMeasurement;
        private GroupBox groupBox3;
        private DataGrid gridLine;
        private GridView viewLine;
        private Button cmdOk;
        private GridView gridView1;
        private GridView gridView2;
        private GridView gridView3;
        private GridView gridView4;
        private GridView gridView5;
        private TabControl tabControlBillingCalc;
        private XtraTabPage tabPgeAllowDocs;
        private XtraTabPage tabPageMsrApp;
        private XtraTabPage tabPageBilling;
        private EditText txtSelectedTotal;
        private StaticText lbDocSelectedTotal;
        private DataGrid gridMsrApp;
        private GridView viewMsrApp;
        private DataGrid gridBilling;
        private GridView viewBilling;
        private EditText txtTotal;
        private StaticText staticText10;
        private SpliContainer spliContainer4;
        private SpliContainer spliContainer5;
        internal NavBarControl navBarControlBillCalc;
        private NavBarGroup navBarGroupBillCalc;
        private NavBarItem navBarItemAllowBill;
        private NavBarItem navBarItemAllowBillGroup;
        private NavBarItem navBarItemBillCalcSearch;
        private NavBarItem navBarItemBillCalcFilter;
        private NavBarGroup navBarGroupMsrApp;
        private NavBarGroup navBarGroupBilling;
        private NavBarItem navBarItemBill;
        private NavBarItem navBarItemCancelMsrApp;
        private NavBarItem navBarItemMsrAppSearch;
        private NavBarItem navBarItemMsrAppFilter;
        private NavBarItem navBarItemCancelBilling;
        private NavBarItem navBarItemBillingSearch;
        private NavBarItem navBarItemBillingFilter;
        private NavBarSeparatorItem navBarSeparatorItem1;
        private NavBarSeparatorItem navBarSeparatorItem2;
        private NavBarSeparatorItem navBarSeparatorItem3;
        private ComboBox cboDate;
        private EditDateTime txtEndDate;
        private StaticText lblEndDate;
        private EditDateTime txtStartDate;
        private StaticText staticText4;
        private EditTextButton txtBtnBplName;
        private EditText txtBplId;
        private EditText txtLineTotal;
        private StaticText staticText9;
        private EditText txtLineSelectedTotal;
        private StaticText staticText11;
        private XtraTabPage tabPageExpense;
        private DataGrid gridExpense;
        private GridView viewExpense;
        private NavBarItem navBarItemBillCalcCleanFilter;
        private NavBarItem navBarItemMsrAppCleanFilter;
        private NavBarItem navBarItemBillingCleanFilter;
        private XtraTabPage tabPageExpression;
        private DataGrid gridExpression;
        private GridView viewExpression;
        private SpliContainer spliContainerAllowInfo;
        private GroupBox groupBox6;
        private EditMemo editMemoAllowInfo;
        private NavBarItem navBarItemAllowInfo;
        private NavBarItem navBarItemAttention;
        private NavBarSeparatorItem navBarSeparatorItem4;
        private NavBarItem navBarItemCheckItems;
        private XtraTabPage tabPageCalcSaleReport;
        private DataGrid gridCalcSaleReport;
        private GridView viewCalcSaleReport;
        private XtraTabPage tabPageExpApp;
        private DataGrid gridExpApp;
        private GridView viewExpApp;
        private GroupBox groupBox5;
        private CheckBox chkUseDatesFromBillCalc;
        private EditDateTime dtCalculationTaxDate;
        private StaticText lbCalculationTaxDate;
        private EditDateTime dtCalculationDocDate;
        private StaticText lbCalculationDocDate;
        private NavBarGroup navBarGroupMsrWaitingAllowSalesReport;
        private NavBarItem navBarItemCancelMsrWaitingAllowSaleReport;
        private NavBarSeparatorItem navBarSeparatorItem5;
        private NavBarItem navBarItemMsrWaitingAllowSalesReportSearch;
        private NavBarItem navBarItemMsrFilter;
        private NavBarItem navBarItemMsrCleanFilter;
        private XtraTabPage tabPageMsrWaitingAllowSalesReport;
        private DataGrid gridMsrWaitingSalesReport;
        private GridView viewMsrWaitingSalesReport;
        private XtraTabPage tabPageCalcTypeScript;
        private DataGrid gridCalcTypeScript;
        private GridView viewCalcTypeScript;
        private StaticText lbItemDescSearch;
        private EditText txtItemDescSearch;
        private CheckBox SelectAllContracts;
        /// <summary>
        /// Starts true, which matches SelectAllContracts being checked in SignEvents.
        /// </summary>
        private bool ListAllContract = true;
        private IContainer components = null;

        #region Field

        /// <summary>
        /// Holds mouse event arguments as a property.
        /// </summary>
        private MouseEventArgs CurrentMouseEventArgs { get; set; }
        /// <summary>
        /// Get-only auto-property, so it can be assigned only in the constructor. It copies
        /// UseMonthYearDueDateInCalcBilling from the loaded setting.
        /// </summary>
        private bool UsePatternMonthYear { get; }
        /// <summary>
        /// Recomputed on every read. It is true only when the month/year pattern setting is on and
        /// IsTabPageAllowDoc() returns true at that moment. Example: setting on but another tab
        /// selected gives false.
        /// </summary>
        private bool IsPatternMonthYearValid => UsePatternMonthYear && IsTabPageAllowDoc();
        /// <summary>
        /// Cleared on every tab change in TabControlBillingCalc_SelectedPageChanged, so a value set
        /// while one tab was active does not carry over to the next.
        /// </summary>
        private bool IsSearchLastControlClicked { get; set; }
        public DateTime DurationOfProcess { get; set; }

        #endregion Field

        /// <summary>
        /// The order matters here. InitializeComponent creates the controls before SetAllText
        /// writes their texts. The services must exist before _setting and _percentDesc are read.
        /// Formatting runs before SignEvents, so control setup during FormatControls does not
        /// trigger any of the handlers wired there.
        /// </summary>
        public BillingCalculationForm()
        {
            InitializeComponent();
            SetAllText();

            // The company database name is used three times: for the grid extensions helper, for
            // GetPercentDesc, and for FormatControls.
            var companyDb = Program.GetCompanyDb();

            // This database context is only passed on to FormatControls, where FormatGrids
            // receives it.
            var db = new DBContractOne();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            var extensions = new GridViewExtensionsHelper(companyDb);
            _dataBaseHelperRepository = new DataBaseHelperRepository();
            _lnkButtonHelper = new LinkedButtonHelper();
            _percCalculator = new PercentageCalculator();
            _tableAdapterHelper = new TableAdapterHelper();
            // Services that are resolved from the kernel receive this form as the resolve
            // argument. The rest are constructed directly below.
            _settingService = AppContractOneKernel.Resolve<ISettingService>(this);
            _contractService = AppContractOneKernel.Resolve<IContractService>(this);
            // Created before BillCalcExpressionService because that service takes it as its
            // constructor argument.
            _limitValueServ = new ContractLineNegotiationService();
            _cntLineSaleRepRangeServ = AppContractOneKernel.Resolve<IContractLineSaleRepRangeService>(this);
            _billCalcExpressionServ = new BillCalcExpressionService(_limitValueServ);
            // Takes the kernel-resolved sale-rep range service resolved just above.
            _billCalcGuaranteedServ = new BillCalcGuaranteedService(_cntLineSaleRepRangeServ);
            _billCalcGuaranteedMinimumServ = new BillCalcGuaranteedMinimumService();
            _billCalcExpenseServ = new BillCalcExpenseService();
            _billCalcExpAppServ = new BillCalcExpAppService();
            _prodExpenseServ = new ProductExpenseService();
            _prodSaleReportServ = new ProductSaleReportService();
            _itemLineServ = new ExpenseApportionmentItemLineService();
            // Built on _itemLineServ, which must therefore already exist.
            _appItemServ = new ExpenseApportionmentItemService(_itemLineServ);
            _weightDefServ = new ContractLineWeightDefService();
            _defItemServ = new AccountDefinitionItemService();
            _chargeServ = new ProductChargeService();

            // The calculation type repository feeds the calculation type service, which in turn
            // feeds the script service. The three must be created in this order.
            _calcTypeRep = new CalculationTypeRepository();
            _calcTypeServ = new CalculationTypeService(_calcTypeRep);
            _billCalcScriptServ = new BillCalcScriptService(_calcTypeServ);
            // Receives the same _appItemServ, _itemLineServ, _weightDefServ and _defItemServ
            // instances created above, not new copies.
            _expAppService = new ExpenseApportionmentService(_appItemServ, _itemLineServ, _weightDefServ,
                _defItemServ);

            // The query is assembled before the service because BillingCalculationService takes it
            // as an argument.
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
            // Combines settings, the query, the percentage calculator, adapter helpers and the
            // expense and apportionment services into the single service this form drives.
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
            _admService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _icontractRepository = AppContractOneKernel.Resolve<IContractRepository>(this);
            _serviceBilling = new ServiceBilling();

            // The list is empty at construction.
            _billCalculations = new List<BillingCalculation>();
            // Settings are loaded here, after _settingService has been resolved, and must be
            // loaded before UsePatternMonthYear reads from them.
            _setting = _settingService.GetSetting();
            // Requires _admService, resolved a few lines earlier.
            _percentDesc = _admService.GetPercentDesc(companyDb);

            UsePatternMonthYear = _setting.UseMonthYearDueDateInCalcBilling;
            // Needs _setting and UsePatternMonthYear to be in place, since formatting runs after
            // they are set.
            FormatControls(db, companyDb, extensions);
            // Called last so that no handler fires while the form is still being set up.
            SignEvents();
        }

        #region Format Controls

        /// <summary>
        /// Formats the grids first, then the plain controls through the string overload. It then
        /// applies the current tab's control state, builds the context menus and sets up the
        /// marketing-document dates. Finally it forces both tab controls to show their headers.
        /// </summary>
        private void FormatControls(DBContractOne db, string companyDb, GridViewExtensionsHelper extensions)
        {
            FormatGrids(db, extensions);
            FormatControls(companyDb);
            // Applied once here for the initial tab. After that it runs again on every tab change.
            SetControlsByTabPage();
            CreateContextMenus();
            EnableDatesForMarketingDoc();

            this.tabControlBillingCalc.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabControlSummary.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        }

        /// <summary>
        /// Attaches every handler the form relies on. It is called once, at the end of the
        /// constructor.
        /// </summary>
        private void SignEvents()
        {
            SetEventsFromService(_billCalcServ);
            SetEventsFromServiceBilling(_serviceBilling);

            // Links the contract linked button to txtContractId through the helper.
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);

            tabControlBillingCalc.SelectedPageChanged += TabControlBillingCalc_SelectedPageChanged;
            // A tab change reapplies the tab-specific controls. A navigation-group change selects
            // the tab at the same index.
            navBarControlBillCalc.ActiveGroupChanged += NavBarControlBillCalc_ActiveGroupChanged;

            // Focusing a contract row rebuilds the structure grid. Focusing a line row rebuilds
            // the summary grids.
            viewContract.FocusedRowChanged += ViewContract_FocusedRowChanged;
            viewLine.FocusedRowChanged += ViewLine_FocusedRowChanged;

            // Five views share one selection handler. The handler works on whichever GridView
            // raised the event.
            viewLine.SelectionChanged += View_SelectionChanged;
            viewContract.SelectionChanged += View_SelectionChanged;
            viewMsrWaitingSalesReport.SelectionChanged += View_SelectionChanged;
            viewMsrApp.SelectionChanged += View_SelectionChanged;
            viewBilling.SelectionChanged += View_SelectionChanged;

            // Action links for the allow, group-allow and bill steps, and for the three cancel
            // operations.
            navBarItemAllowBill.LinkClicked += NavBarItemAllowBill_LinkClicked;
            navBarItemAllowBillGroup.LinkClicked += NavBarItemAllowBillGroup_LinkClicked;
            navBarItemBill.LinkClicked += NavBarItemBill_LinkClicked;
            navBarItemCancelMsrWaitingAllowSaleReport.LinkClicked += NavBarItemCancelMsr_LinkClicked;
            navBarItemCancelMsrApp.LinkClicked += NavBarItemCancelMsrApp_LinkClicked;
            navBarItemCancelBilling.LinkClicked += NavBarItemCancelBilling_LinkClicked;

            // One search handler serves the search item of each of the four navigation groups. The
            // filter and clean-filter items below follow the same pattern.
            navBarItemBillCalcSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemMsrWaitingAllowSalesReportSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemMsrAppSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemBillingSearch.LinkClicked += NavBarItemSearch_LinkClicked;

            navBarItemBillCalcFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemMsrFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemMsrAppFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemBillingFilter.LinkClicked += NavBarItemFilter_LinkClicked;

            navBarItemBillCalcCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
            navBarItemMsrCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
            navBarItemMsrAppCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
            navBarItemBillingCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;

            navBarItemAllowInfo.LinkClicked += NavBarItemAllowInfo_LinkClicked;
            navBarItemAttention.LinkClicked += NavBarItemAttention_LinkClicked;
            navBarItemCheckItems.LinkClicked += NavBarItemCheckItems_LinkClicked;
            // MouseUp on the whole navigation bar goes to its own handler, separate from the link
            // clicks.
            navBarControlBillCalc.MouseUp += NavBarControlBillCalc_MouseUp;

            this.chkUseDatesFromBillCalc.CheckedChanged += ChkUseDatesFromBillCalc_CheckedChanged;

            // Leaving the start date has its own handler. A change to either the start or end date
            // goes to the shared date handler.
            this.txtStartDate.LostFocus += TxtStartDate_LostFocus;
            this.txtStartDate.DateTimeChanged += FilterDate_DateTimeChanged;
            this.txtEndDate.DateTimeChanged += FilterDate_DateTimeChanged;

            // The checkbox is checked before its handler is attached. Setting Checked here
            // therefore does not run ChkListContractFromBillCalc_CheckedChanged at startup.
            this.SelectAllContracts.Checked = true;
            this.SelectAllContracts.CheckedChanged += ChkListContractFromBillCalc_CheckedChanged;
        }

        private void dropDownButtonBill_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Maps the activated navigation group to a tab by position. Example: activating the third
        /// group (index 2) selects tab page index 2. This means the group order and the tab page
        /// order have to match.
        /// </summary>
        private void NavBarControlBillCalc_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                this.tabControlBillingCalc.SelectedTabPageIndex = this.navBarControlBillCalc.Groups.IndexOf(e.Group);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shared by the line, contract, measurement waiting, measurement app and billing views.
        /// </summary>
        private void View_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                // A sender that is not a GridView makes the handler return without changing
                // anything.
                if (view == null) return;

                // Passes the view to SetBillingCalculationSel first, then to
                // FillTxtSelectionTotal, in that order.
                SetBillingCalculationSel(view);
                FillTxtSelectionTotal(view);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows the wait cursor while FillGridStructure runs. The finally block resets the cursor
        /// even if the fill throws.
        /// </summary>
        private void ViewContract_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                FillGridStructure();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Refreshes the summary grids for the newly focused line. Unlike the contract handler, it
        /// does not change the cursor.
        /// </summary>
        private void ViewLine_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                FillGridsSummary();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Handles the sale report total button by opening the product sale reports under a wait
        /// cursor. The cursor is restored in finally.
        /// </summary>
        private void lnkSaleReportTotal_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowProductSaleReports();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same pattern as the sale report handler, but opens the guaranteed values.
        /// </summary>
        private void lnkGuaranteedTotal_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowGuaranteeds();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same pattern, but opens the guaranteed minimum values.
        /// </summary>
        private void lnkGuaranteedMinimumTotal_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowGuaranteedsMinimum();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same pattern, but opens the sale-rep ranges.
        /// </summary>
        private void lnkReportRange_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowSaleRepRanges();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same pattern, but opens the measurement view.
        /// </summary>
        private void lnkMeasurement_OnClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowMeasurement();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Reapplies the control state for the newly selected tab. It then clears
        /// IsSearchLastControlClicked on every switch.
        /// </summary>
        private void TabControlBillingCalc_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            try
            {
                SetControlsByTabPage();
                IsSearchLastControlClicked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion Format Controls

        #region Navbar Events

        /// <summary>
        /// Runs AllowBill. On failure it tries to refresh the contract grid first. Any exception
        /// from that refresh is discarded, so the user sees the original error and not the refresh
        /// error. After that it closes the wait form and reports the error.
        /// </summary>
        private void NavBarItemAllowBill_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                AllowBill();
            }
            catch (Exception ex)
            {
                try
                {
                    FillGridContract();
                }
                catch (Exception)
                {
                }
                // The wait form is closed before the error dialog appears, so the message is not
                // hidden behind it.
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                // Resets the cursor on both success and failure, since AllowBill may leave it set.
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }
        #endregion
    }
}
