/*
 * Window for browsing and acting on contracts and their related records: additives, down payments,
 * measurements, disagreements, guarantees and contract modifications. A navigation bar on the left
 * picks the record kind and action, and a tab control with hidden headers holds one page of grids
 * per kind. The constructor resolves the domain services from the dependency kernel and sets the
 * localized texts. Then, inside one transaction scope, it builds the helpers, formats every grid,
 * hooks the Shown event and adds export context menus. The contract summary panel is refreshed
 * through the SetContractInf overloads, which go from a focused grid row to a contract id and then
 * to the loaded Contract.
 */
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.ContractGuaranteePayments;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.SboTransactionControls;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Infra.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.StyleFormatConditions;
using Microsoft.Win32;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using SAPbobsCOM;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Contracts
{
    public partial class ContractManagerForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Approval repositories, resolved in the constructor with the form itself passed to
        /// Resolve, like every other kernel-resolved dependency here.
        /// </summary>
        private IApprovalFlowRepository _approvalFlowRepository;
        private IApprovalPatternSeqUserRepository _seqUserRepository;

        /// <summary>
        /// Contract, closing and classification services, resolved from the kernel in the
        /// constructor before any formatting runs.
        /// </summary>
        private IContractService _contractService;
        private IContractClosingService _contractClosingService;
        private IClassificationService _classificationService;

        /// <summary>
        /// Repositories for approval sequences and the users assigned to each sequence.
        /// </summary>
        private IApprovalSequenceRepository _approvalSequenceRepository;
        private IApprovalSequenceUserRepository _approvalSequenceUserRepository;

        /// <summary>
        /// Readonly, so it can be assigned only during construction, which happens in the
        /// constructor.
        /// </summary>
        private readonly ISettingService _settingService;

        /// <summary>
        /// Services for each related record kind shown on its own tab page. They are resolved
        /// together before SetAllText and FormatControls run, so those calls can already reach
        /// them.
        /// </summary>
        private IMeasurementService _measurementService;
        private IContractAdditiveService _additiveService;
        private IContractDownPaymentService _downPaymentService;
        private IDisagreementContractService _disagreementContractService;
        private IContractGuaranteePaymentService _guaranteePaymentService;
        private IContractModificationService _contractModificationService;
        private IContractModificationLineService _contractModificationLineService;
        /// <summary>
        /// Services for controlling transactions and for administrative data on the business
        /// system, both resolved from the kernel.
        /// </summary>
        private ISboTransactionControlService _sboTransactionControlService;
        private IAdministrationSboService _administrationSboService;
        /// <summary>
        /// Unlike the other services, this one is created directly with new instead of being
        /// resolved from the kernel.
        /// </summary>
        private IEmployeeService _employeeService;
        /// <summary>
        /// Readonly and assigned once in the constructor from the kernel.
        /// </summary>
        private readonly IDiscountGroupService _discountGroupService;

        /// <summary>
        /// UI helpers built in the constructor inside the transaction scope, before FormatControls
        /// uses them. The link-button helper must exist first because FormatControls binds the
        /// contract linked button through it.
        /// </summary>
        private GridViewExtensionsHelper _gridViewExtensionsHelper;
        private LinkedButtonHelper _lnkButtonHelper;
        private UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Depends on _dimensionService, which is passed to its constructor, so the dimension
        /// service must be created first.
        /// </summary>
        private CenterConstHelper _centerConstHelper;
        private DimensionService _dimensionService;

        /// <summary>
        /// Query object created once in the constructor. SetContractInf(int) builds its own
        /// ContractQuery per call instead of using this field.
        /// </summary>
        private ContractQuery _contractQry;

        private MouseEventArgs CurrentMouseEventArgs { get; set; }

        /// <summary>
        /// Search hint kept as a literal string and not passed through LanguageExtension.i18n, so
        /// it does not follow the selected language the way CANCEL_PROVISION_TEXT does.
        /// </summary>
        private const string CONTRACT_SEARCH_PLACEHOLDER = "Pesquise pressionando Enter ou informando o código ou número alternativo do contrato, código, nome ou nome fantasia do parceiro de negócios ou observações do contrato";
        /// <summary>
        /// Not const because its value comes from a method call. Field initializers run before the
        /// constructor body, so the text is fixed in the language active when the form is created.
        /// </summary>
        private string CANCEL_PROVISION_TEXT = LanguageExtension.i18n("Cancelar Provisão");

        private bool _existModel;
        /// <summary>
        /// Company database name read in the constructor and handed to the GridViewExtensionsHelper
        /// stored in _gridViewExtensionsHelper.
        /// </summary>
        private string _companyDb;

        private DisagreementContractProgressForm progressBar;
        /// <summary>
        /// Designer controls: the navigation bar with one group per record kind and its action
        /// items, then per kind a split container with a header grid above a tab control holding
        /// line and approval grids, plus the contract summary panel.
        /// </summary>
        private Obberel.UI.SpliContainer spliContainer1;
        private NavBarControl navBarControlContract;
        private NavBarGroup navBarGroupContracts;
        private Obberel.UI.Button buttonOK;
        private NavBarGroup navBarGroupGuarantee;
        private NavBarGroup navBarGroupDownpayment;
        private NavBarItem navBarItemContractAll;
        private NavBarItem navBarItemContractActive;
        private NavBarItem navBarItemContractPending;
        private NavBarItem navBarItemContractRepproval;
        private NavBarItem navBarItemContractNew;
        private NavBarItem navBarItemContractEdit;
        private NavBarItem navBarItemContractCancel;
        private NavBarItem navBarItemContractActivate;
        private NavBarItem navBarItemContractLock;
        private NavBarItem navBarItemContractReleaseService;
        private NavBarSeparatorItem navBarSeparatorItem1;
        private NavBarItem navBarItemAllGuarantee;
        private NavBarItem navBarItemPendingGuarantee;
        private NavBarGroup navBarGroupDisagrament;
        private NavBarGroup navBarGroupMeasurement;
        private NavBarGroup navBarGroupAdditive;
        private NavBarItem navBarItemAllAdditives;
        private NavBarItem navBarItemAdditiveApproved;
        private NavBarItem navBarItemAdditivePending;
        private NavBarItem navBarItemAdditiveReproved;
        private NavBarSeparatorItem navBarSeparatorItem2;
        private NavBarItem navBarItemNewAdditive;
        private NavBarItem navBarItemNewAdditiveAdjust;
        private NavBarItem navBarItemNewAdditiveData;
        private NavBarItem navBarItemAdditiveEdit;
        private NavBarItem navBarItemContractCorrection;
        private NavBarItem navBarItemAdditiveCorrection;
        private NavBarItem navBarItemAllDownPmt;
        private NavBarItem navBarItemPendingAppDownPmt;
        private NavBarItem navBarItemApprovalDownpmt;
        private NavBarItem navBarItemCanceledDownPmt;
        private NavBarSeparatorItem navBarSeparatorItem3;
        private NavBarItem navBarItemNewDownPmt;
        private NavBarItem navBarItemShowDownPmt;
        private NavBarItem navBarItemCancelDownPmt;
        private NavBarItem navBarItemProvisioneDownPmt;
        private NavBarItem navBarItemDownPmtProvisioned;
        private NavBarItem navBarItemAllMsr;
        private NavBarItem navBarItemMsrPending;
        private NavBarItem navBarItemMsrApproval;
        private NavBarItem navBarItemMsrCanceled;
        private NavBarSeparatorItem navBarSeparatorItem4;
        private NavBarItem navBarItemMsrNew;
        private NavBarItem navBarItemMsrEdit;
        private NavBarItem navBarItemMsrCancel;
        private NavBarItem navBarItemMsrProvisione;
        private NavBarItem navBarItemMsrCorrection;
        private NavBarItem navBarItemAllDisagr;
        private NavBarItem navBarItemPendingDisagr;
        private NavBarItem navBarItemDisapprovedDisagr;
        private NavBarItem navBarItemApprovalDisagr;
        private NavBarSeparatorItem navBarSeparatorItem5;
        private NavBarItem navBarItemNewDisagr;
        private NavBarItem navBarItemEditDisagr;
        private NavBarItem navBarItemCancelDisagr;
        private NavBarItem navBarItemApprovalGuarantee;
        private NavBarItem navBarItemCanceledGuarante;
        private NavBarSeparatorItem navBarSeparatorItem6;
        private NavBarItem navBarItemNewGuarantee;
        private NavBarItem navBarItemEditGuarantee;
        private NavBarItem navBarItemCancelGuarantee;
        private NavBarItem navBarItemContractApproved;
        private NavBarItem navBarItemCorrectionDisagr;
        private NavBarSeparatorItem navBarSeparatorItem7;
        private NavBarItem navBarItemProvGuarantee;
        /// <summary>
        /// Its tab headers are hidden in FormatControls, so users cannot switch pages from the tabs
        /// themselves. Page changes are tied to the navigation bar instead.
        /// </summary>
        private Obberel.UI.TabControl tabControlContract;
        private XtraTabPage xtraTabPageContract;
        private Obberel.UI.SpliContainer spliContainerContract;
        private Obberel.UI.DataGrid dataGridContract;
        private GridView gridViewContract;
        private Obberel.UI.TabControl tabControlContractLines;
        private XtraTabPage xtraTabPageContractItens;
        private Obberel.UI.DataGrid dataGridContractLines;
        private GridView gridViewContractLines;
        private XtraTabPage tabPageContractApproval;
        private Obberel.UI.DataGrid dataGridApprovalFlow;
        private GridView gridViewApprovalFlow;
        private XtraTabPage xtraTabPageAdditive;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.DataGrid dataGridAdditive;
        private GridView gridViewAdditive;
        private Obberel.UI.TabControl tabControl1;
        private XtraTabPage xtraTabPageAdditiveLines;
        private XtraTabPage xtraTabPageDownPmt;
        private XtraTabPage xtraTabPageMeasurement;
        private Obberel.UI.SpliContainer spliContainer4;
        private Obberel.UI.DataGrid dataGridMsr;
        private GridView gridViewMsr;
        private Obberel.UI.TabControl tabControl3;
        private XtraTabPage xtraTabPage3;
        private Obberel.UI.DataGrid dataGridMsrLine;
        private GridView gridViewMsrLine;
        private XtraTabPage xtraTabPageDisagrament;
        private Obberel.UI.SpliContainer spliContainer5;
        private Obberel.UI.DataGrid dataGridDisagr;
        private GridView gridViewDisagreement;
        private Obberel.UI.TabControl tabControl4;
        private XtraTabPage xtraTabPage5;
        private Obberel.UI.DataGrid dataGridDisagrLine;
        private GridView gridViewDisagrLine;
        private XtraTabPage xtraTabPageGuarantee;
        private GridView gridView4;
        private GridView gridView5;
        private GridView gridView7;
        private GridView gridView8;
        private GridView gridView12;
        private GridView gridView13;
        private GridView gridView15;
        private GridView gridView16;
        private GridView gridView20;
        private GridView gridView21;
        private GridView gridView23;
        private GridView gridView24;
        private GridView gridView28;
        private GridView gridView29;
        private GridView gridView31;
        private GridView gridView32;
        private Obberel.UI.DataGrid dataGridAdditiveLine;
        private GridView gridViewAdditiveLine;
        private Obberel.UI.SpliContainer spliContainerSumary;
        private Obberel.UI.EditText editTextSearch;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText editTextSearchAdditive;
        private Obberel.UI.StaticText staticTextSearchAdditive;
        private Obberel.UI.EditText editTextSearchDownPayment;
        private Obberel.UI.StaticText staticTextSearchDownPayment;
        private Obberel.UI.EditText editTextMsrSearch;
        private Obberel.UI.StaticText staticTextMsrSearch;
        private Obberel.UI.EditText editTextDisagrSearch;
        private Obberel.UI.StaticText staticTextDisagrSearch;
        private Obberel.UI.EditText editTextGuaranteeSearch;
        private Obberel.UI.StaticText staticTextGuaranteeSearch;
        private Obberel.UI.EditText editTextSearchContractModification;
        private Obberel.UI.StaticText staticTextSearchContractModification;
        private NavBarItem navBarItemApportionmentNew;
        /// <summary>
        /// Summary panel of the selected contract: value, initial value, additives, measurements,
        /// down payments, guarantee balance, disagreements and balance, filled through the
        /// SetContractInf overloads.
        /// </summary>
        private System.Windows.Forms.Panel panelContractInfo;
        private Obberel.UI.EditText editTextDownPay;
        private Obberel.UI.StaticText staticTextDownPay;
        private Obberel.UI.EditText editTextGuaranteeBalance;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.LinkedButton LinkedButtonContract;
        private Obberel.UI.EditText editTextContractValue;
        private Obberel.UI.StaticText staticText70;
        private Obberel.UI.StaticText staticText69;
        private Obberel.UI.LinkedButton linkedButtonContractBalance;
        private Obberel.UI.EditText editTextContractDesagreement;
        private Obberel.UI.StaticText staticText42;
        private Obberel.UI.StaticText staticText43;
        private Obberel.UI.EditText editTextContractMsrTotal;
        private Obberel.UI.StaticText staticText44;
        private Obberel.UI.StaticText staticText45;
        private Obberel.UI.StaticText staticText46;
        private Obberel.UI.EditText editTextContractAddiviteTotal;
        private Obberel.UI.StaticText staticText47;
        private Obberel.UI.EditText editTextContractInitValue;
        private Obberel.UI.StaticText staticText48;
        private Obberel.UI.EditText editTextContractBalance;
        private Obberel.UI.EditText editTextContractInitMsr;
        private Obberel.UI.LinkedButton linkedButtonContractDisagrement;
        private Obberel.UI.StaticText staticText49;
        private Obberel.UI.EditText editTextContract;
        private Obberel.UI.StaticText staticText50;
        private Obberel.UI.StaticText staticText51;
        private Obberel.UI.StaticText staticText52;
        private Obberel.UI.StaticText staticText53;
        private NavBarItem navBarItemContractOpenRequestSales;
        private NavBarItem navBarItemContractClose;
        private NavBarItem navBarItemDraft;
        private NavBarItem navBarItemContractsActivate;
        private NavBarItem navBarAddReactivationAdditive;
        private NavBarItem navBarItemContractView;
        private NavBarItem navBarAddMultipleAdjustments;
        private NavBarItem navBarItemAdditiveBusinessPartner;
        private XtraTabPage tabPageMsrApprovals;
        private Obberel.UI.SpliContainer spliContainer7;
        private Obberel.UI.DataGrid gridMsrApprovalFlow;
        private GridView viewMsrApprovalFlow;
        private Obberel.UI.DataGrid gridMsrSeqUser;
        private GridView viewMsrSeqUser;
        private NavBarItem navBarItemMsrLog;
        private Obberel.UI.SpliContainer spliContainer8;
        private Obberel.UI.DataGrid gridContractSeqUser;
        private GridView viewContractSeqUser;
        private XtraTabPage tabPageAdditiveApproval;
        private Obberel.UI.SpliContainer spliContainer9;
        private Obberel.UI.DataGrid gridAdditiveApprovalFlow;
        private GridView viewAdditiveApprovalFlow;
        private Obberel.UI.DataGrid gridAdditiveSeqUser;
        private GridView viewAdditiveSeqUser;
        private XtraTabPage tabPageDisagreementApproval;
        private Obberel.UI.SpliContainer spliContainer10;
        private Obberel.UI.DataGrid gridDisagreementApproval;
        private GridView viewDisagreementApproval;
        private Obberel.UI.DataGrid gridDisagreementSeqUser;
        private GridView viewDisagreementSeqUser;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.DataGrid dataGridDownPayment;
        private GridView gridViewDownPayment;
        private GridView gridView10;
        private GridView gridView26;
        private Obberel.UI.TabControl tabControl2;
        private XtraTabPage tabPageDowPaymentApproval;
        private Obberel.UI.SpliContainer spliContainer11;
        private Obberel.UI.DataGrid gridDowPaymentApproval;
        private GridView viewDowPaymentApproval;
        private Obberel.UI.DataGrid gridDowPaymentSeqUser;
        private GridView viewDowPaymentSeqUser;
        private Obberel.UI.SpliContainer spliContainer6;
        private Obberel.UI.DataGrid dataGridGuarantee;
        private GridView gridViewGuarantee;
        private GridView gridView2;
        private GridView gridView18;
        private Obberel.UI.TabControl tabControl5;
        private XtraTabPage tabPageGuaranteeApproval;
        private Obberel.UI.SpliContainer spliContainer12;
        private Obberel.UI.DataGrid gridGuaranteeApproval;
        private GridView viewGuaranteeApproval;
        private Obberel.UI.DataGrid gridGuaranteeSeqUser;
        private GridView viewGuaranteeSeqUser;
        private DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16;
        private DevExpress.Utils.ToolTipItem toolTipItem19;
        private DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23;
        private DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22;
        private DevExpress.Utils.ToolTipItem toolTipItem27;
        private DevExpress.Utils.ToolTipItem toolTipItem20;
        private DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8;
        private NavBarGroup navBarGroupContractModification;
        private NavBarItem navBarItemAllContractModifications;
        private NavBarItem navBarItemPendingContractModification;
        private NavBarItem navBarItemApprovedContractModification;
        private NavBarItem navBarItemReprovedContractModification;
        private NavBarSeparatorItem navBarSeparatorItem8;
        private NavBarItem navBarItemNewContractModification;
        private NavBarItem navBarItemEditContractModification;
        private XtraTabPage xtraTabPageContractModification;
        private Obberel.UI.SpliContainer spliContainer13;
        private Obberel.UI.DataGrid gridContractModification;
        private GridView viewContractModification;
        private GridView gridView3;
        private GridView gridView6;
        private Obberel.UI.TabControl tabControl6;
        private XtraTabPage xtraTabPageContractModificationLine;
        private Obberel.UI.DataGrid gridContractModificationLine;
        private GridView viewContractModificationLine;
        private XtraTabPage xtraTabPageContractModificationApproval;
        private Obberel.UI.SpliContainer spliContainer14;
        private Obberel.UI.DataGrid gridContractModificationApprovalFlow;
        private GridView viewContractModificationApprovalFlow;
        private Obberel.UI.DataGrid gridContractModificationSeqUser;
        private GridView viewContractModificationSeqUser;
        private NavBarItem navBarItemViewContractModification;
        private NavBarItem navBarAddBatchAdditive;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construction order matters. InitializeComponent creates the controls that SetAllText and
        /// FormatControls touch, and every service is resolved before either of them runs.
        /// </summary>
        public ContractManagerForm()
        {
            InitializeComponent();
            // Kept in a field and given to the grid helper built below. FormatControls reads the
            // same value again for its own local helper.
            _companyDb = Program.GetCompanyDb();

            _approvalFlowRepository = DependencyInjection.AppContractOneKernel.Resolve<IApprovalFlowRepository>(this);
            _seqUserRepository = DependencyInjection.AppContractOneKernel.Resolve<IApprovalPatternSeqUserRepository>(this);

            _approvalSequenceRepository = DependencyInjection.AppContractOneKernel.Resolve<IApprovalSequenceRepository>(this);
            _approvalSequenceUserRepository = DependencyInjection.AppContractOneKernel.Resolve<IApprovalSequenceUserRepository>(this);

            _settingService = DependencyInjection.AppContractOneKernel.Resolve<ISettingService>(this);

            _contractService = DependencyInjection.AppContractOneKernel.Resolve<IContractService>(this);
            _contractClosingService = DependencyInjection.AppContractOneKernel.Resolve<IContractClosingService>(this);
            _classificationService = DependencyInjection.AppContractOneKernel.Resolve<IClassificationService>(this);

            _measurementService = DependencyInjection.AppContractOneKernel.Resolve<IMeasurementService>(this);
            _additiveService = DependencyInjection.AppContractOneKernel.Resolve<IContractAdditiveService>(this);
            _downPaymentService = DependencyInjection.AppContractOneKernel.Resolve<IContractDownPaymentService>(this);
            _disagreementContractService = DependencyInjection.AppContractOneKernel.Resolve<IDisagreementContractService>(this);
            _guaranteePaymentService = DependencyInjection.AppContractOneKernel.Resolve<IContractGuaranteePaymentService>(this);
            _contractModificationService = DependencyInjection.AppContractOneKernel.Resolve<IContractModificationService>(this);
            _contractModificationLineService = DependencyInjection.AppContractOneKernel.Resolve<IContractModificationLineService>(this);

            _sboTransactionControlService = DependencyInjection.AppContractOneKernel.Resolve<ISboTransactionControlService>(this);
            _administrationSboService = DependencyInjection.AppContractOneKernel.Resolve<IAdministrationSboService>(this);

            _discountGroupService = DependencyInjection.AppContractOneKernel.Resolve<IDiscountGroupService>(this);
            // Created directly rather than resolved from the kernel, so it gets no kernel-supplied
            // dependencies.
            _employeeService = new EmployeeService();

            // Applies the localized texts right after the services exist and before the grids are
            // formatted.
            SetAllText();

            // Helper creation, grid formatting and menu setup share one "default" transaction
            // scope. Complete is reached only if every step succeeds; an exception skips it and
            // the scope is left through Dispose alone.
            using (TransManager trans = TransManager.GetTrans("default", false))
            {
                _gridViewExtensionsHelper = new GridViewExtensionsHelper(_companyDb);
                _lnkButtonHelper = new LinkedButtonHelper();
                _userFieldHelper = new UserFieldHelper();

                _dimensionService = new DimensionService();
                // The dimension service built on the line above is injected here, which fixes the
                // order of these two lines.
                _centerConstHelper = new CenterConstHelper(_dimensionService);

                _contractQry = new ContractQuery();

                // Must follow the helper creation above, because FormatControls uses
                // _lnkButtonHelper to bind the contract linked button.
                FormatControls();
                // Focusing the search box is deferred to Shown, which fires once the form is first
                // displayed, instead of happening during construction.
                Shown += frmContractManager_Shown;

                // Runs after FormatControls so the export menus attach to grid views that are
                // already formatted.
                CreateContextMenuExport();

                // Marks the scope as successful. Any exception above skips this call.
                trans.Complete();
            }
        }

        /// <summary>
        /// Puts the keyboard focus in the contract search box once the form is visible, so the user
        /// can type and press Enter right away. A failure is reported through ShowMessageError with
        /// false instead of being thrown out of the event.
        /// </summary>
        private void frmContractManager_Shown(Object sender, EventArgs e)
        {
            try
            {
                editTextSearch.Select();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Sets up the whole form once, at construction. It hides the edit item for contract
        /// modifications and binds the contract linked button to the contract code box. It hides
        /// the tab headers and hooks the navigation events, then formats each record kind's grids
        /// in turn. One DBContractOne instance and one local GridViewExtensionsHelper are shared by
        /// those formatting calls.
        /// </summary>
        private void FormatControls()
        {

            // Hidden from the start, so this action cannot be picked from the navigation bar until
            // some other code makes it visible.
            navBarItemEditContractModification.Visible = false;
            _lnkButtonHelper.SetContract(LinkedButtonContract, editTextContract);

            tabControlContract.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            // ActiveGroupChanged lets a change of navigation group drive the page and grid shown,
            // since the tab headers are hidden. MouseUp handles clicks on the navigation bar
            // itself.
            navBarControlContract.ActiveGroupChanged += navBarControlContract_ActiveGroupChanged;
            navBarControlContract.MouseUp += NavBarControlContract_MouseUp;

            DBContractOne dbService = new DBContractOne();
            string companyDb = Program.GetCompanyDb();
            // A separate helper from the _gridViewExtensionsHelper field, built from a fresh read
            // of the company database name. It is passed only to the measurement, disagreement and
            // contract modification formatting.
            GridViewExtensionsHelper gridViewExtensionsHelper = new GridViewExtensionsHelper(companyDb);

            FormatContract(dbService);
            FormatContractAdditive(dbService);
            // Called after the contract and additive grids are formatted, so the user-field
            // columns are added to views that are already set up. Measurement user fields follow
            // the same pattern further down.
            AddUserFieldsInViewsContract();

            FormatDownPayment(dbService);
            FormatMeasurement(dbService, gridViewExtensionsHelper);
            AddUserFieldsInViewsMsr();

            FormatDisagr(dbService, gridViewExtensionsHelper);
            FormatGuarantee(dbService);

            // The modification page also gets the form's link-button helper, unlike the other
            // formatting calls.
            FormatContractModification(dbService, gridViewExtensionsHelper, _lnkButtonHelper);
            // Runs last, after every grid has been formatted.
            SetProjectDesc();
        }

        /// <summary>
        /// Adds export entries to the grid context menus. Additive, contract and measurement views
        /// use their own menu builders. Down payment, measurement line and guarantee views get the
        /// localized export menu from the extension method. The line-log context menu is added
        /// last.
        /// </summary>
        private void CreateContextMenuExport()
        {
            CreateMenuAdditive();
            CreateMenuContract();
            CreateMenuMeasurement();
            gridViewDownPayment.CreateMenuExportLocalized();
            gridViewMsrLine.CreateMenuExportLocalized();
            gridViewGuarantee.CreateMenuExportLocalized();
            CreateContextViewLineLog();
        }

        /// <summary>
        /// Popup menu handler that removes the column customization entry from a grid's menu, so
        /// users cannot open the column chooser from it. It returns without change when no event
        /// data or menu is given, and it reports errors instead of throwing them.
        /// </summary>
        private void View_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e != null && e.Menu != null)
                {
                    e.Menu.Hide(GridStringId.MenuColumnColumnCustomization);

                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Takes the contract id from the focused row of the given view, read from the column the
        /// caller names, and passes it to the int overload. It does nothing when no data row is
        /// focused, for example on an empty grid.
        /// </summary>
        private void SetContractInf(GridView view, string contractIdColumnName)
        {
            DataRow row = view.GetFocusedDataRow();

            if (row == null)
                return;

            // The cell is converted with To<int>, so the named column must hold a value that
            // converts to an integer contract id.
            SetContractInf(row[contractIdColumnName].To<int>());
        }

        /// <summary>
        /// Loads a contract and hands it to the overload that takes a Contract, unless the summary
        /// already shows that contract. The id is compared with the integer value of
        /// editTextContract. For example, if the box shows 15 and contractId is 15, the method
        /// returns without a query; if contractId is 16, contract 16 is loaded. This stops the
        /// panel from being refilled on every focus change within the same contract.
        /// </summary>
        private void SetContractInf(int contractId = 0)
        {
            int editTextContractId = editTextContract.Text.To<int>();

            if (contractId.Equals(editTextContractId))
                return;

            // A fresh ContractQuery is created on each call that gets past the check above, and
            // the lookup is done by id.
            ContractQuery contractQry = new ContractQuery();
            Contract contract = contractQry.GetContractById(contractId);

            // Whatever the query returns is passed on unchanged to the Contract overload.
            SetContractInf(contract);
        }
    }
}
