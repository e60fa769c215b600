/*
 * Builds and fills an approval window for contract documents, with grids for contracts, additives,
 * down payments, measurements, disagreements, guarantees, measurement document attachments and
 * contract modifications. The constructor resolves its services, sets the texts, then, inside one
 * transaction, creates the wait splash, formats every grid, seeds a per-tab status value and wires
 * the company, project and contract lookups. It then runs the first ListByFilter pass before
 * completing the transaction. FormatControls does the grid set-up in a fixed order and ends by
 * restoring saved layouts. The lastStatusSearch dictionary holds one status number per
 * TabApprovals value; it is seeded once, then overwritten tab by tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using System.ComponentModel;
namespace ContractOne.UI.Contracts
{
    public partial class ContractApprovalForm : Obberel.UI.Form, IFormLanguage
    {
        #region ServiceInterfaces

        /// <summary>
        /// These service references are filled in the constructor, and most come from
        /// AppContractOneKernel.Resolve. They are null until the constructor body runs, so no
        /// formatting or listing step may use them before then.
        /// </summary>
        private IApprovalSequenceRepository _approvalSequenceRepository;
        private IClassificationService _classificationService;
        private IApprovalSubstituteService _approvalSubstituteService;
        private IContractModificationService _contractModificationService;
        private IContractModificationLineService _contractModificationLineService;
        private IApprovalFlowRepository _approvalFlowRepository;
        /// <summary>
        /// The three helpers are created by field initializers, so they already exist when the
        /// constructor body calls FormatCompany, FormatContractChoose and the lookup checks.
        /// </summary>
        private readonly ChooseHelper _chooseHelper = new ChooseHelper();
        /// <summary>
        /// The contract lookup's BeforeTryGetRecord handler calls CheckIfProjectSelected on this
        /// helper and treats an exception from it as "no project chosen".
        /// </summary>
        private readonly ProjectCodeHelper _projectCodeHelper = new ProjectCodeHelper();

        /// <summary>
        /// The same helper instance is used twice. FormatContractChoose uses it for
        /// contractLinkedButton, and the constructor uses it for LinkedButtonContract.
        /// FormatContractModification also receives it.
        /// </summary>
        private readonly LinkedButtonHelper _linkedButtonHelper = new LinkedButtonHelper();
        private readonly IAdministrationSboService _administrationSboService;
        private IContractAdditiveLineService _contractAdditiveLineService;
        /// <summary>
        /// This field is assigned before _centerConstHelper is built, because that helper takes it
        /// as its only constructor argument.
        /// </summary>
        private readonly DimensionService _dimensionService;
        /// <summary>
        /// FormatContractChoose uses this helper to toggle dimension-code columns on the
        /// additive-line and contract-line views.
        /// </summary>
        private readonly CenterConstHelper _centerConstHelper;
        #endregion

        #region Alignment
        private const short TOP_POSITION = 0;
        private const short SPLITTER_FILTER_POSITION = 105;
        private const short SPLITTER_CONTRACT_INFO_POSITION = 50;
        #endregion

        /// <summary>
        /// This field is readonly but is assigned inside the constructor's using block, which C#
        /// allows because the assignment is still in the constructor.
        /// </summary>
        private readonly DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private const int ContractIdZero = 0;
        private Button buttonDoc;
        private DevExpress.XtraNavBar.NavBarItem barAprovalDocAll;
        private DevExpress.XtraNavBar.NavBarItem barAprovalDocRejected;
        private DevExpress.XtraNavBar.NavBarItem barAprovalDocPending;
        private DevExpress.XtraNavBar.NavBarItem barAprovalDocAproved;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupMeasurementDocAttach;
        private SpliContainer spliContainer1;
        public DataGrid dataGridContractApprovalFlow;
        public GridView gridViewContractApprovalFlow;
        private TabControl tabControlApprovalFlowContract;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContractApprovalSeq;
        private GroupBox groupBox1;
        public Button buttonContractCorrection;
        public Button buttonContractDisapproval;
        public Button buttonContractApproval;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContractModification;
        private SpliContainer spliContainer13;
        private DataGrid gridContractModification;
        private GridView viewContractModification;
        private GridView gridView3;
        private GridView gridView6;
        private TabControl tabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContractModificationApproval;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContractModificationLine;
        private GroupBox groupBox8;
        private Button buttonContractModificationCorrection;
        private Button buttonMContractModificationDisaproval;
        private Button buttonContractModificationApproval;
        private DataGrid gridContractModificationSeq;
        private GridView viewContractModificationSeq;
        private DataGrid gridContractModificationLine;
        private GridView viewContractModificationLine;
        private SpliContainer spliContainerAdditive;
        private TabControl tabControlApprovalFlowAdditive;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private GroupBox groupBox2;
        private Button buttonAdditiveCorrection;
        private Button buttonAdditiveDisaproval;
        private Button buttonAdditiveAdd;
        private DataGrid dataGridAdditive;
        private GridView gridViewAdditive;
        private DataGrid dataGridAdditiveSeq;
        private GridView gridViewAddiveSeq;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPendingAdditive;
        private SpliContainer spliContainerDownPay;
        private DataGrid dataGridDownPayment;
        private GridView gridViewDownPayment;
        private TabControl tabControlApprovalFlowDownPay;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private GroupBox groupBox3;
        private Button buttonDownPmtDisaproval;
        private Button buttonDownPmtAproval;
        private DataGrid dataGridDownPaymentSeq;
        private GridView gridViewDownPaymentSeq;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPendingAppDownPmt;
        private DevExpress.XtraNavBar.NavBarItem navBarItemApprovalDownpmt;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReprovedDownPmt;
        private SpliContainer spliContainerMsr;
        private DataGrid dataGridMsr;
        private GridView gridViewMsr;
        private TabControl tabControlApprovalFlowMsr;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DataGrid dataGridMsrLine;
        private GridView gridViewMsrLine;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private GroupBox groupBox4;
        private Button buttonMsrCorrection;
        private Button buttonMsrDisaproval;
        private Button buttonMsrApproval;
        private DataGrid dataGridMsrSeq;
        private GridView gridViewMsrSeq;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrPending;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrApproval;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrReproved;
        private SpliContainer spliContainerDisagreement;
        private DataGrid dataGridDisagr;
        private GridView gridViewDisagreement;
        private TabControl tabControlApprovalFlowDisagrement;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DataGrid dataGridDisagrLine;
        private GridView gridViewDisagrLine;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private GroupBox groupBox5;
        private Button buttonDisagrCorrection;
        private Button buttonDisagrDisaproval;
        private Button buttonDisagrApproval;
        private DataGrid dataGridDisagrSeq;
        private GridView gridViewDisagrSeq;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPendingDisagr;
        private DevExpress.XtraNavBar.NavBarItem navBarItemApprovalDisagr;
        private SpliContainer spliContainerGuarantee;
        private DataGrid dataGridGuarantee;
        private GridView gridViewGuarantee;
        private TabControl tabControlApprovalFlowGuarante;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private GroupBox groupBox6;
        private Button buttonGuaranteeDisaproval;
        private Button buttonGuaranteeApproval;
        private DataGrid dataGridGuaranteeSeq;
        private GridView gridViewGuaranteeSeq;
        private DevExpress.XtraNavBar.NavBarItem navBarItemApprovalGuarantee;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReprovedGuarante;
        private DevExpress.XtraNavBar.NavBarItem navBarItemContractApproved;
        private DevExpress.XtraNavBar.NavBarItem navBarItemApprovedAdditive;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReprovedAdditive;
        private DevExpress.XtraNavBar.NavBarItem navBarItemDisagrReproved;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private SpliContainer spliContainerContract;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMeasurementDocAttach;
        private SpliContainer spliContainer2;
        private DataGrid dataGridMsrDoc;
        private GridView gridViewMsrDoc;
        private TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage9;
        private GroupBox groupBox7;
        private Button buttonMsrDocDisaproval;
        private Button buttonMsrDocApproval;
        private DataGrid dataGridMsrDocSeq;
        private GridView gridViewMsrDocSeq;
        private TabControl tabControlContract;
        private DevExpress.XtraNavBar.NavBarControl navBarControlContract;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupContracts;
        private Button buttonOK;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupGuarantee;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupDownpayment;
        private DevExpress.XtraNavBar.NavBarItem navBarItemContractPending;
        private DevExpress.XtraNavBar.NavBarItem navBarItemContractRepproval;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPendingGuarantee;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupDisagrament;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupMeasurement;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupAdditive;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupContractModification;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContract;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGuarantee;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDownPmt;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDisagrament;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMeasurement;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageAdditive;
        private System.Windows.Forms.Panel panelFilter;
        public EditText editTextSerchValue;
        private StaticText staticText32;
        public EditText editTextCompanyId;
        public Button buttonCleanFilters;
        private StaticText staticText33;
        public Button buttonList;
        public EditTextButton editTextButtonCompanyContract;
        private StaticText staticText35;
        public EditText editTextProjectCode;
        public EditTextButton editTextButtonProjectName;
        internal DataGrid dataGridContract;
        internal GridView gridViewContract;
        private SpliContainer spliContainerGeral;
        private LinkedButton LinkedButtonContract;
        private EditTextButton editTextButtonContractCardName;
        private EditText editTextContractId;
        private StaticText contractStatic;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContractLines;
        private DataGrid dataGridContractLines;
        private GridView gridViewContractLines;
        private DevExpress.XtraNavBar.NavBarItem navBarItemContractAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllAdditives;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllDownPmt;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllMsr;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllDisagr;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllGuarantee;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemShowFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemShowContractInfo;
        private DevExpress.XtraNavBar.NavBarItem navBarItemHideAll;
        private System.Windows.Forms.Panel panelContractInfo;
        private EditText editTextContractValue;
        private StaticText staticText70;
        private StaticText staticText69;
        private LinkedButton linkedButtonContractBalance;
        private EditText editTextContractDiscountTotal;
        private StaticText staticText40;
        private StaticText staticText41;
        private EditText editTextContractDesagreement;
        private StaticText staticText42;
        private StaticText staticText43;
        private EditText editTextContractMsrTotal;
        private StaticText staticText44;
        private StaticText staticText45;
        private StaticText staticText46;
        private EditText editTextContractAddiviteTotal;
        private StaticText staticText47;
        private EditText editTextContractInitValue;
        private StaticText staticText48;
        private EditText editTextContractBalance;
        private EditText editTextContractInitMsr;
        private LinkedButton linkedButtonContractDisagrement;
        private StaticText staticText49;
        private EditText editTextContract;
        private StaticText staticText50;
        private StaticText staticText51;
        private StaticText staticText52;
        private StaticText staticText53;
        private System.Windows.Forms.Panel panelFilterAndContractInfo;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPending;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageContractGuarantee;
        private DataGrid dataGridContractTax;
        private GridView gridViewContractTax;
        private EditText editTextGuaranteeBalance;
        private StaticText staticText1;
        private StaticText staticText2;
        private StaticText staticTextActiveStatus;
        private EditText editTextDownPay;
        private StaticText staticTextDownPay;
        private DataGrid dataGridAdditiveLine;
        private GridView gridViewAdditiveLine;
        private LinkedButton contractLinkedButton;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPendingAdditive;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPendingDownPmt;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPendingMsr;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPendingDis;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPendingGuarantee;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMyPendingContractModification;
        private DevExpress.XtraNavBar.NavBarItem navBarItemPendingContractModification;
        private DevExpress.XtraNavBar.NavBarItem navBarItemApprovedContractModification;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReprovedContractModification;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllContractModifications;
        private DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;

        /// <summary>
        /// One entry per TabApprovals value is added by InitLastStatusSearch. Later writes go
        /// through ChangeLastStatusSearch, which overwrites a single tab's value.
        /// </summary>
        private Dictionary<TabApprovals, int> lastStatusSearch = new Dictionary<TabApprovals, int>();

        /// <summary>
        /// The constructor sets this flag to false again just before the first ListByFilter call,
        /// so the initial listing always starts from false.
        /// </summary>
        private bool pendingForUser = false;

        /// <summary>
        /// This is the designer container for components created by InitializeComponent. It stays
        /// null unless the designer code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ContractApprovalForm() : base()
        {
            // InitializeComponent has to run first, because every later step touches the controls
            // it creates (grids, nav bar, edit texts).
            InitializeComponent();
            // Each service is resolved with the form passed in. If a service cannot be resolved
            // here, the constructor fails before any grid is formatted.
            _approvalSequenceRepository = AppContractOneKernel.Resolve<IApprovalSequenceRepository>(this);
            _classificationService = AppContractOneKernel.Resolve<IClassificationService>(this);
            _contractModificationService = AppContractOneKernel.Resolve<IContractModificationService>(this);
            _contractModificationLineService = AppContractOneKernel.Resolve<IContractModificationLineService>(this);
            _approvalFlowRepository = AppContractOneKernel.Resolve<IApprovalFlowRepository>(this);
            _administrationSboService = AppContractOneKernel.Resolve<IAdministrationSboService>(this);
            _contractAdditiveLineService = AppContractOneKernel.Resolve<IContractAdditiveLineService>(this);
            // These three objects are created directly rather than resolved from the kernel. Their
            // order matters, because CenterConstHelper needs the DimensionService instance that
            // already exists.
            _approvalSubstituteService = new ApprovalSubstituteService();
            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            // The texts are set before the transaction opens, so localization does not take part
            // in the transaction.
            SetAllText();

            // The transaction is not partial: if any formatting or listing step throws, the block leaves
            // without reaching trans.Complete() and the transaction is disposed incomplete.
            using (TransManager trans = TransManager.GetTrans("default", abortTransactionIfNotCompleted: true))
            {
                // The splash manager is built for this form with ProgressWaitForm as its wait
                // form. It is created before any formatting so later steps can show progress.
                splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(ProgressWaitForm), true, true);
                // ClosingDelay is DevExpress's delay in milliseconds, so the wait form stays up
                // for half a second after it is asked to close.
                splashScreenManager1.ClosingDelay = 500;
                // Formatting runs before the status seeding and the lookups, so every grid view
                // already has its columns when layouts are restored and the first listing fills
                // data.
                FormatControls();
                // This seeds lastStatusSearch once. Calling it a second time would throw, because
                // Dictionary.Add rejects keys that are already present.
                InitLastStatusSearch();
                FormatCompany();
                FormatProject();
                // The contract lookup is wired after the company and project lookups, because its
                // pre-check reads the company and project selections those steps configure.
                FormatContractChoose();
                pendingForUser = false;
                // The first listing runs last among the set-up steps, once grids, statuses and
                // lookups are ready. Its false argument is passed as-is to ListByFilter.
                ListByFilter(false);
                // This pairs LinkedButtonContract with editTextContract. It is a different button
                // and edit pair from the contractLinkedButton and editTextContractId pair wired in
                // FormatContractChoose.
                _linkedButtonHelper.SetContract(LinkedButtonContract, editTextContract);
                // The transaction is marked complete only after every step above has returned
                // without throwing.
                trans.Complete();
            }
        }

        /// <summary>
        /// Company formatting is delegated to ChooseHelper, which receives the company id edit and
        /// the company picker button together.
        /// </summary>
        private void FormatCompany()
        {
            _chooseHelper.FormatCompany(editTextCompanyId, editTextButtonCompanyContract);
        }
        /// <summary>
        /// Sets up the contract picker. Its query has a project-id parameter with no value at build
        /// time. The BeforeTryGetRecord handler fills that value with the current project code each
        /// time a lookup is about to run.
        /// </summary>
        private void FormatContractChoose()
        {
            _linkedButtonHelper.SetContract(contractLinkedButton, editTextContractId);

            // The query comes from Contract.GetQuery, using a blank Contract object and the
            // current user name from Program.GetUserName.
            Contract contract = DBContractOne.CreateObject<Contract>();
            TableQuery contractQuery = Contract.GetQuery(contract, Program.GetUserName(), true, null);
            // The parameter is bound to the ProjectId column and added to the WHERE clause now.
            // The handler below captures the same instance and sets its Value1 later, so each
            // lookup filters by whatever project code is in the edit at that moment.
            QueryParam projectIdforQuery = new QueryParam(contract.Collumns[Contract.FieldsName.ProjectId]);
            contractQuery.Where.Add(projectIdforQuery);
            // The picker writes the contract Id into editTextContractId and shows CardName in the
            // button edit. Its dialog title is the localized "Contratos" string.
            var chooseFromListHelper = new ChooseFromListHelper(editTextContractId, editTextButtonContractCardName,
                contractQuery, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());

            // The picker shows five columns, in this order: Id, AlternateNumber, CardCode,
            // CardName, DocTotal.
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.CardName);
            chooseFromListHelper.VisbleColumns.Add(Contract.FieldsName.DocTotal);

            // The pre-lookup handler runs before each record fetch. If either selection check
            // throws, the lookup is cancelled and the error is shown, and the project parameter
            // keeps its previous value.
            chooseFromListHelper.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    // The company check comes first. If no company is chosen, the project check
                    // and the parameter update never run.
                    CheckIfCompanySelected();
                    _projectCodeHelper.CheckIfProjectSelected();
                    // The project code is copied only after both checks pass. Without this step
                    // the query would keep an unset or stale project value.
                    projectIdforQuery.Value1 = editTextProjectCode.EditValue;
                }
                catch (Exception ex)
                {
                    // Setting Cancel stops the picker from fetching records. The exception is
                    // shown instead of being rethrown, so the form stays usable.
                    e.Cancel = true;
                    base.ShowMessageError(ex, false);
                }
            };

            // Dimension-code column visibility is adjusted on both line views that also receive
            // contract line user fields.
            _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewAdditiveLine);
            _centerConstHelper.ChangeVisibilityDimensionsCode(gridViewContractLines);
        }

        /// <summary>
        /// Gives each TabApprovals value its starting status number: Measurement starts at 2 and
        /// every other tab starts at 1. For example, if the enum has Contract, Measurement and
        /// ContractModification, the result is {Contract:1, Measurement:2, ContractModification:1}.
        /// </summary>
        private void InitLastStatusSearch()
        {
            // Enum.GetValues returns every declared member. If two enum names share one numeric
            // value, Add would see the same key twice and throw.
            foreach (TabApprovals tabAproval in Enum.GetValues(typeof(TabApprovals)))
            {
                // Both the ContractModification branch and the else branch store 1, so only
                // Measurement differs from the rest.
                if (tabAproval == TabApprovals.Measurement)
                    lastStatusSearch.Add(tabAproval, 2);
                else if (tabAproval == TabApprovals.ContractModification)
                    lastStatusSearch.Add(tabAproval, 1);
                else
                    lastStatusSearch.Add(tabAproval, 1);
            }
        }

        /// <summary>
        /// Records the status last searched on a tab. The indexer assignment replaces an existing
        /// entry, and it adds the key if InitLastStatusSearch never seeded it, so this call never
        /// throws for a missing tab.
        /// </summary>
        private void ChangeLastStatusSearch(TabApprovals currentTab, int CurrentSearch)
        {
            lastStatusSearch[currentTab] = CurrentSearch;
        }

        /// <summary>
        /// Formats every grid, using one shared DBContractOne and one GridViewExtensionsHelper.
        /// User-field columns are added right after their base views are formatted, and saved
        /// layouts are restored only after all columns exist.
        /// </summary>
        private void FormatControls()
        {
            // The contract-modification correction button is hidden here, whatever the designer
            // set.
            buttonContractModificationCorrection.Visible = false;
            // Tab headers are hidden, so a page can only become visible by selecting it from code.
            // The ActiveGroupChanged handler is subscribed on the next line.
            tabControlContract.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;

            navBarControlContract.ActiveGroupChanged += navBarControlContract_ActiveGroupChanged;
            // A single DBContractOne instance is shared by all the Format* calls below instead of
            // each creating its own.
            var dB = new DBContractOne();
            var dbName = Program.GetCompanyDb();
            // This helper is built from the company database name. Only the measurement,
            // disagreement and contract-modification formatters receive it.
            var gridViewExtensionsHelper = new GridViewExtensionsHelper(dbName);
            FormatContract(dB);
            FormatContractAdditive(dB);
            // Contract user fields are added after FormatContractAdditive, because one of the
            // target views is the additive-line grid.
            AddUserFieldsInViewsContract();
            FormatDownPayment(dB);
            FormatMeasurement(dB, gridViewExtensionsHelper);
            // Measurement user fields are added after FormatMeasurement has set up the measurement
            // views.
            AddUserFieldsInViewsMsr();
            FormatDisagreement(dB, gridViewExtensionsHelper);
            FormatGuarantee(dB);
            FormatContractTax(dB);
            FormatMeasurementDocumentAttach(dB);
            FormatContractModification(dB, gridViewExtensionsHelper, _linkedButtonHelper);
            // Layouts are restored after every formatter and user-field step, so a saved layout is
            // applied to the full set of columns those steps created.
            RestoreLayouts();
            // The project description is set last, after all grids are formatted.
            SetProjectDesc();
        }

        /// <summary>
        /// Reads the user fields defined for contracts once, then splits them into header and line
        /// lists. A field that is neither header nor line is added to no grid.
        /// </summary>
        private void AddUserFieldsInViewsContract()
        {
            var userFieldD = DI.Factory.DBContractOne.CreateObject<UserFieldD>();
            var userFields = userFieldD.GetUserFieldsByDocumentType(ApprovalPlaceEnum.Contract);
            // The header and line lists are filtered independently, so a field that reports both
            // kinds ends up in both lists.
            var userFieldsHeader = userFields.Where(c => c.IsUserFieldHeader()).ToList();
            var userFieldsLines = userFields.Where(c => c.IsUserFieldLine()).ToList();
            // Header fields go only to the contract grid, with false passed as the final argument.
            // Line fields are passed with true.
            UserFieldsHelper.AddUserFieldsInGrid(gridViewContract, userFieldsHeader, false);
            // The same line-field list is added to two views: the additive-line grid and the
            // contract-lines grid.
            UserFieldsHelper.AddUserFieldsInGrid(gridViewAdditiveLine, userFieldsLines, true);
            UserFieldsHelper.AddUserFieldsInGrid(gridViewContractLines, userFieldsLines, true);
        }

        /// <summary>
        /// Reads measurement user fields and splits them the same way as the contract version.
        /// Header fields go to gridViewMsr and line fields go to gridViewMsrLine.
        /// </summary>
        private void AddUserFieldsInViewsMsr()
        {
            var userFieldD = DI.Factory.DBContractOne.CreateObject<UserFieldD>();
            var userFields = userFieldD.GetUserFieldsByDocumentType(ApprovalPlaceEnum.Measurement);
            var userFieldsHeader = userFields.Where(c => c.IsUserFieldHeader()).ToList();
            var userFieldsLines = userFields.Where(c => c.IsUserFieldLine()).ToList();
            UserFieldsHelper.AddUserFieldsInGrid(gridViewMsr, userFieldsHeader, false);
            UserFieldsHelper.AddUserFieldsInGrid(gridViewMsrLine, userFieldsLines, true);
        }

        /// <summary>
        /// Formats the contract tax grid through GridViewFormatHelper, using the shared database
        /// object.
        /// </summary>
        private void FormatContractTax(DBContractOne dB)
        {
            GridViewFormatHelper.FormatContractTax(gridViewContractTax, dB);
        }

        /// <summary>
        /// Restores saved layouts for 19 views, grouped by document kind: contract 4, additive 3,
        /// down payment 2, measurement 3, disagreement 3, guarantee 2, measurement document 2. The
        /// contract-modification views are not in this list.
        /// </summary>
        private void RestoreLayouts()
        {
            RestoreLayoutFromRegistry(gridViewContract);
            RestoreLayoutFromRegistry(gridViewContractLines);
            RestoreLayoutFromRegistry(gridViewContractApprovalFlow);
            RestoreLayoutFromRegistry(gridViewContractTax);

            // The additive group restores its header, sequence and line views.
            RestoreLayoutFromRegistry(gridViewAdditive);
            RestoreLayoutFromRegistry(gridViewAddiveSeq);
            RestoreLayoutFromRegistry(gridViewAdditiveLine);

            RestoreLayoutFromRegistry(gridViewDownPayment);
            RestoreLayoutFromRegistry(gridViewDownPaymentSeq);

            // The measurement and disagreement groups each restore their header, line and sequence
            // views.
            RestoreLayoutFromRegistry(gridViewMsr);
            RestoreLayoutFromRegistry(gridViewMsrLine);
            RestoreLayoutFromRegistry(gridViewMsrSeq);

            RestoreLayoutFromRegistry(gridViewDisagreement);
            RestoreLayoutFromRegistry(gridViewDisagrLine);
            RestoreLayoutFromRegistry(gridViewDisagrSeq);

            // The guarantee and measurement-document groups each restore only a header view and a
            // sequence view.
            RestoreLayoutFromRegistry(gridViewGuarantee);
            RestoreLayoutFromRegistry(gridViewGuaranteeSeq);

            RestoreLayoutFromRegistry(gridViewMsrDoc);
            RestoreLayoutFromRegistry(gridViewMsrDocSeq);
        }
    }
}
