/*
 * Builds the billing screen, where contract installments and measurements are released, billed,
 * reprocessed, cancelled and returned, each on its own tab. The constructor builds the designer
 * controls first. It then resolves the billing services from the application kernel, sets the
 * screen texts and calls InitializeForm. InitializeForm shares one DBContractOne instance across
 * the grid-formatting steps and configures the choosers for the header filters. It fills the
 * controls, and only then attaches the grid and tab event handlers. The tab handler locks the
 * header filters while the return-billing page is shown and unlocks them on every other page.
 */
#region USING

using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.ContractsAnalysis;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using static ContractOne.DI.Settings.Setting;
using ContractOne.DI.Sbo;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingCancellations;
using ContractOne.Domain.Billings.ReturnBillings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentMethods;
using Obberel.DI.B1.Projects;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using SAPbobsCOM;
using System.Data.Common;
using ContractOne.Infra.Linq2Db;
using System.Text.Json;
using HttpMethod = System.Net.Http.HttpMethod;
using DevExpress.XtraReports.UI;
using IReturnBillingService = ContractOne.DI.Contracts.Billings.Interfaces.IReturnBillingService;
using ReturnBilling = ContractOne.DI.Contracts.Billings.Domain.ReturnBilling;

#endregion USING

namespace ContractOne.UI.Billings;

#region CLASS

/// <summary>
/// Represents the billing form in the ContractOne User Interface (UI).
/// </summary>
/// <remarks>
/// This form is responsible for displaying and managing billing information, including filtering, selecting, and billing operations.
/// </remarks>
public partial class BillingForm : Obberel.UI.Form, IFormLanguage
{

    #region FIELDS

    /// <summary>
    /// Resolved once in the constructor and never reassigned, so these services live as long as the
    /// form.
    /// </summary>
    private readonly IReleaseMeasurementService _releaseMeasurementService;
    private readonly IReleaseInstallmentService _releaseInstallmentService;
    private readonly IBillingInstallmentService _billingInstallmentService;
    private readonly IBillingInstallmentReprocessService _billingInstallmentReprocessService;
    /// <summary>
    /// Set by FillUserFields from the contract-header query; it is loaded near the start of
    /// InitializeForm, before any grid-formatting step runs.
    /// </summary>
    private IEnumerable<UserFieldD> _userFields;
    private ContractOne.DI.UserFieldsDoc.IUserFieldHelper _userFieldHelper;
    /// <summary>
    /// Resolved in InitializeForm rather than the constructor; it must be assigned before its Get()
    /// call at the end of InitializeForm.
    /// </summary>
    private ISettingService _settingService;
    private IInstallmentService _installmentService;
    private ContractOne.DI.Sbo.DimensionService _dimensionService;
    /// <summary>
    /// Created in InitializeForm before CreateChooseFromListContract and FormatReturnBilling call
    /// SetContract on it; moving its creation below those calls would leave it null when they run.
    /// </summary>
    private LinkedButtonHelper _lnkButtonHelper;
    private IReturnBillingService _returnBillingService;
    private IBillingService _billingService;
    private IBillingCancellationService _billingCancellationService;

    /// <summary>
    /// Designer-managed controls assigned by InitializeComponent; the public ones can be read and
    /// set from outside the form.
    /// </summary>
    private Obberel.UI.SpliContainer splitClient;
    private Obberel.UI.SpliContainer splitContent;
    private Obberel.UI.StaticText staticText32;
    public Obberel.UI.EditText editTextCompanyId;
    public Obberel.UI.Button buttonCleanFilters;
    public Obberel.UI.Button buttonList;
    public Obberel.UI.EditTextButton editTextButtonCompanyContract;
    private Obberel.UI.StaticText staticText35;
    public Obberel.UI.EditText editTextCardCode;
    public Obberel.UI.EditTextButton editTextButtonCardName;
    private Obberel.UI.EditDateTime txtEndDate;
    private Obberel.UI.StaticText lblEndDate;
    private Obberel.UI.EditDateTime txtStartDate;
    private Obberel.UI.Button cmdOK;
    private Obberel.UI.ComboBox cboStatus;
    private Obberel.UI.StaticText lblClassification;
    private Obberel.UI.ContextMenu contextMenuBilling;
    private Obberel.UI.ContextMenu contextMenuAllowInstallments;
    private Obberel.UI.ContextMenu contextMenuAllowPartial;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChangeDueDateAllowInstalment;
    private Obberel.UI.ContextMenu contextMenuAllowMsr;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChangeDueDateAllowMsr;
    private System.Windows.Forms.ToolStripMenuItem aprovarToolStripMenuItemAllowInstallment;
    private System.Windows.Forms.ToolStripMenuItem aprovarToolStripMenuItemAllowMsr;
    private System.Windows.Forms.ToolStripMenuItem faturarToolStripMenuItemBilling;
    private Obberel.UI.ContextMenu contextMenuBilled;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCancelBilling;
    private DevExpress.XtraBars.PopupMenu popupMenuAllow;
    private DevExpress.XtraBars.BarButtonItem barButtonItemBillingSimple;
    private DevExpress.XtraBars.BarButtonItem barButtonItemBillingGroup;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private Obberel.UI.StaticText staticText15;
    public Obberel.UI.EditText editTextContractId;
    public Obberel.UI.EditTextButton editTextButtonContractCardName;
    private Obberel.UI.ComboBox cboDate;
    private DevExpress.XtraBars.Ribbon.GalleryDropDown galleryDropDown1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraBars.PopupMenu popupMenuChangeDate;
    private Obberel.UI.StaticText staticText16;
    public Obberel.UI.EditText editTextProjectId;
    public Obberel.UI.EditTextButton editTextButtonProjectName;
    private Obberel.UI.LinkedButton lnkContract;
    private Obberel.UI.LinkedButton lnkCardCode;
    private Obberel.UI.EditTextButton txtRepresentativeName;
    private Obberel.UI.EditText txtRepresentativeCode;
    private Obberel.UI.StaticText staticText18;
    private Obberel.UI.LinkedButton linkedButton1;
    private Obberel.UI.ContextMenu contextMenuParticipation;
    private System.Windows.Forms.ToolStripMenuItem menuItemParticipationData;
    private Obberel.UI.TabControl tblBilling;
    private DevExpress.XtraTab.XtraTabPage pageAllowInstallments;
    private Obberel.UI.DataGrid dataGridAllowInstallments;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewAllowInstallments;
    private Obberel.UI.GroupBox groupBox2;
    private DevExpress.XtraEditors.DropDownButton ddbChageDate;
    public Obberel.UI.EditText editTextSelectedTotalAllowInstallments;
    private DevExpress.XtraEditors.DropDownButton ddbAllow;
    private Obberel.UI.StaticText staticText14;
    public Obberel.UI.EditText editTextTotalAllowInstallments;
    private Obberel.UI.StaticText staticText12;
    private Obberel.UI.StaticText staticText13;
    private DevExpress.XtraTab.XtraTabPage pageAllowMeasurements;
    private Obberel.UI.DataGrid dataGridAllowMeasurements;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewAllowMeasurements;
    private Obberel.UI.GroupBox groupBox4;
    private Obberel.UI.Button btnAddMeasurement;
    private Obberel.UI.Button buttonChanceDueDateAllowMsr;
    public Obberel.UI.EditText editTextSelectedTotalAllowMsr;
    public Obberel.UI.EditText editTexteditTextTotalAllowMsr;
    private Obberel.UI.StaticText staticText9;
    private Obberel.UI.StaticText staticText10;
    private Obberel.UI.Button buttonApprovalMeasurement;
    private DevExpress.XtraTab.XtraTabPage pageParticipationControl;
    private Obberel.UI.Button btnParticipationData;
    private Obberel.UI.DataGrid dataGridLine;
    private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
    private DevExpress.XtraTab.XtraTabPage pageBill;
    private Obberel.UI.DataGrid dataGridBill;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewMsrAppLine;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewBill;
    private Obberel.UI.GroupBox groupBox1;
    private Obberel.UI.Button buttonCancelMsrToBill;
    public Obberel.UI.EditText editTextSelectedTotalBilling;
    public Obberel.UI.EditText editTextTotalBilling;
    private Obberel.UI.StaticText staticText5;
    private Obberel.UI.StaticText staticText6;
    private Obberel.UI.Button buttonBill;
    private Obberel.UI.EditMemo txtPurposeContract;
    private DevExpress.XtraTab.XtraTabPage pageBilled;
    private Obberel.UI.DataGrid dataGridBilled;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewBilled;
    private Obberel.UI.GroupBox groupBox3;
    public Obberel.UI.EditText editTextSelectedTotalBilled;
    public Obberel.UI.EditText editTextTotalBilled;
    private Obberel.UI.Button buttonCancelBilled;
    private Obberel.UI.StaticText staticTextSelectedTotal;
    private Obberel.UI.StaticText staticTextTotal;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
    public Obberel.UI.EditText txtQtdSelected;
    private Obberel.UI.StaticText staticText1;
    private Obberel.UI.StaticText staticText2;
    public Obberel.UI.EditText txtPaymentMethodCode;
    public Obberel.UI.EditTextButton editTextButtonPaymentMethod;
    private Obberel.UI.StaticText staticText3;
    public Obberel.UI.EditText txtClassificationId;
    public Obberel.UI.EditTextButton txtClassificationDesc;
    /// <summary>
    /// TblBilling_SelectedPageChanged compares the selected page's Name with the literal
    /// "returnBilling", so this page's Name and that literal must stay equal for the filter lock to
    /// apply here.
    /// </summary>
    private DevExpress.XtraTab.XtraTabPage returnBilling;
    private Obberel.UI.DataGrid dataGridReturnBilling;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewReturnBilling;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
    private Obberel.UI.Button btnReturnBilling;
    /// <summary>
    /// Its visibility is set once, at the end of InitializeForm, from the
    /// AllowEditInvoiceNumberInBilledDoc setting.
    /// </summary>
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditInvoiceNumberInBilledDoc;
    private DevExpress.XtraTab.XtraTabPage pageAllowPartial;
    private Obberel.UI.DataGrid gridAllowPartial;
    private DevExpress.XtraGrid.Views.Grid.GridView viewAllowPartial;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView15;
    private Obberel.UI.GroupBox groupBox5;
    public Obberel.UI.EditText txtSelectedTotalAllowPartial;
    private Obberel.UI.StaticText staticText11;
    public Obberel.UI.EditText txtTotalAllowPartial;
    private Obberel.UI.StaticText staticText17;
    private DevExpress.XtraEditors.DropDownButton dropDownButton1;
    public Obberel.UI.EditText editText1;
    private DevExpress.XtraEditors.DropDownButton dropDownButton2;
    private Obberel.UI.StaticText staticText4;
    public Obberel.UI.EditText editText2;
    private Obberel.UI.StaticText staticText7;
    private Obberel.UI.StaticText staticText8;
    private Obberel.UI.Button btnCancelPartial;
    private Obberel.UI.Button btnAllowPartial;
    private System.Windows.Forms.ToolStripMenuItem menuItemShowAllowedLog;
    private System.Windows.Forms.ToolStripMenuItem menuItemShowAllowPartialLog;
    private DevExpress.XtraTab.XtraTabPage pageReprocessFat;
    private Obberel.UI.DataGrid gridReprocessFat;
    private Obberel.UI.ContextMenu contextMenuReprocessFat;
    private System.Windows.Forms.ToolStripMenuItem menuItemShowReprocessFatLog;
    private DevExpress.XtraGrid.Views.Grid.GridView viewReprocessFat;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewReprocessFat1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewReprocessFat2;
    private Obberel.UI.GroupBox groupBoxReprocessFat;
    private Obberel.UI.Button btnCancelReprocessFat;
    private Obberel.UI.Button btnReprocessFat;
    public Obberel.UI.EditText txtSelectedTotalReprocessFat;
    private Obberel.UI.StaticText staticTextReprocessTotal;
    public Obberel.UI.EditText txtTotalReprocessFat;
    private Obberel.UI.StaticText staticTextReprocessSelected;
    private System.Windows.Forms.ToolStripMenuItem showInstallmentLogToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showMeasurementLogToolStripMenuItem;

    private System.ComponentModel.IContainer components = null;

    #endregion

    #region PROPERTIES

    public DateTime DurationAllowBill { get; set; }

    public DateTime DurationBill { get; set; }

    #endregion

    #region CONSTRUCTOR

    /// <summary>
    /// Order matters here: controls must exist before text and formatting are applied, and the
    /// services must be resolved before InitializeForm and the handlers use them.
    /// </summary>
    public BillingForm()
    {
        // Runs first because SetAllText and InitializeForm both read and configure the designer
        // controls it creates.
        InitializeComponent();
        // Each service is resolved with the form itself passed to the kernel's Resolve call.
        _releaseMeasurementService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IReleaseMeasurementService>(this);
        _releaseInstallmentService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IReleaseInstallmentService>(this);
        _billingInstallmentService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IBillingInstallmentService>(this);
        _billingInstallmentReprocessService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IBillingInstallmentReprocessService>(this);
        _returnBillingService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IReturnBillingService>(this);
        _billingService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IBillingService>(this);
        _billingCancellationService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IBillingCancellationService>(this);
        _userFieldHelper = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.UserFieldsDoc.IUserFieldHelper>(this);

        // Sets the screen texts before InitializeForm, so the choosers and grids are configured on
        // controls that already carry their texts.
        SetAllText();
        InitializeForm();
    }

    #endregion

    #region METHODS

    /// <summary>
    /// Shares one DBContractOne across the status combo and every Format step that takes a db
    /// argument. Choosers are created before the grids are formatted, and the event handlers are
    /// attached last.
    /// </summary>
    private void InitializeForm()
    {
        var db = new DBContractOne();
        _settingService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ISettingService>(this);
        _installmentService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<IInstallmentService>(this);
        _dimensionService = new ContractOne.DI.Sbo.DimensionService();
        _lnkButtonHelper = new LinkedButtonHelper();
        // Fills the status combo from the measurement apportionment status table, with the enum
        // supplying the values.
        cboStatus.FillValues<MeasurementApportionmentStatus, MeasurementApportionmentStatusEnum>(db);

        // Runs before all the Format and AddUserFields steps below, so _userFields is already
        // loaded when they execute.
        FillUserFields();
        FormatCompany();
        FormatPartner();
        CreateChooseFromListContract();
        CreateChooserPaymentMethod();
        CreateChooserClassification();

        FormatProject();
        FormatContractLine(db);
        FormatInstallments(db);
        AddUserFieldsInViewsContract();
        FormatMeasurement(db);
        FormatMeasurementApportionmentReprocess(db);
        FormatMeasurementApportionment(db);
        // Set after the measurement Format calls above, so this enabling of edits on the
        // allow-measurements DueDate column comes after any column options those calls apply.
        gridViewAllowMeasurements.Columns[Measurement.FieldsName.DueDate].OptionsColumn.AllowEdit = true;
        FormatBillingReprocessFat(db);
        FormatBilling(db);
        FormatReturnBilling(db);

        FillControls();
        FormatRepresentative();
        SetProjectDesc();

        // Both handlers are subscribed only after formatting and FillControls, so changes made
        // during setup never reach them.
        gridViewAllowInstallments.CellValueChanged += GridViewAllowInstallments_CellValueChanged;
        tblBilling.SelectedPageChanged += TblBilling_SelectedPageChanged;
        // The setting is read once here, so a later change to it does not affect a form that is
        // already open.
        toolStripMenuItemEditInvoiceNumberInBilledDoc.Visible = _settingService.Get().AllowEditInvoiceNumberInBilledDoc;
    }

    /// <summary>
    /// Replaces _userFields with a fresh result on each call.
    /// </summary>
    private void FillUserFields()
    {
        _userFields = new ContractAnalysisQuery().GetUserFieldsFromContractHeader();
    }

    /// <summary>
    /// Formats the return-billing grid, links its document and contract columns, and adds the
    /// contract alternate number column. It then limits the visible columns to seven.
    /// </summary>
    private void FormatReturnBilling(DBContractOne db)
    {
        // Formats the grid for the ReturnBilling type, passing an empty collection as the second
        // list argument.
        gridViewReturnBilling.FormatGrid<ReturnBilling>(db, []);
        // Turns the DocEntry column into a link that opens the SAP Business One invoice object.
        gridViewReturnBilling.Columns[ReturnBilling.FieldsName.DocEntry].SetLinkedButton(BoLinkedObject.INVOICE);
        _lnkButtonHelper.SetContract(gridViewReturnBilling, ReturnBilling.FieldsName.ContractId);
        // Adds the contract AlternateNumber column, which is not a ReturnBilling field. It must be
        // added before SetVisbleOnly, which lists it among the columns to show.
        AddGridColumn(
            gridViewReturnBilling,
          Contract.FieldsName.AlternateNumber,
          Contract.FieldsDescription.AlternateNumber);
        // Only these seven columns stay visible, in this order of listing. Columns that FormatGrid
        // created but that are not named here are hidden.
        gridViewReturnBilling.SetVisbleOnly([
           ReturnBilling.FieldsName.ContractId,
           Contract.FieldsName.AlternateNumber,
           ReturnBilling.FieldsName.BillingId,
           ReturnBilling.FieldsName.UserName,
           ReturnBilling.FieldsName.DateAdd,
           ReturnBilling.FieldsName.DocEntry,
           ReturnBilling.FieldsName.DocTotal
       ]);
    }

    /// <summary>
    /// The is pattern with a string constant is an exact, case-sensitive match, and a null page
    /// name fails it, so that case also takes the enabling branch.
    /// </summary>
    private void TblBilling_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
        if (e.Page.Name is "returnBilling")
        {
            // The chained assignment sets all twelve header filter inputs (company, partner,
            // project, representative, payment method and classification, each with its code and
            // name box) from one value. The contract and date filters are not in this chain and
            // keep their state.
            editTextCompanyId.Enabled =
            editTextButtonCompanyContract.Enabled =
            editTextCardCode.Enabled =
            editTextButtonCardName.Enabled =
            editTextProjectId.Enabled =
            editTextButtonProjectName.Enabled =
            txtRepresentativeCode.Enabled =
            txtRepresentativeName.Enabled =
            txtPaymentMethodCode.Enabled =
            editTextButtonPaymentMethod.Enabled =
            txtClassificationId.Enabled =
            txtClassificationDesc.Enabled = false;
        }
        else
        {
            // Mirrors the list above with true, so leaving the return-billing page unlocks exactly
            // the twelve inputs the other branch locked.
            editTextCompanyId.Enabled =
            editTextButtonCompanyContract.Enabled =
            editTextCardCode.Enabled =
            editTextButtonCardName.Enabled =
            editTextProjectId.Enabled =
            editTextButtonProjectName.Enabled =
            txtRepresentativeCode.Enabled =
            txtRepresentativeName.Enabled =
            txtPaymentMethodCode.Enabled =
            editTextButtonPaymentMethod.Enabled =
            txtClassificationId.Enabled =
            txtClassificationDesc.Enabled = true;
        }
    }

    /// <summary>
    /// Builds the classification chooser over the Classification table, aliased T0, filtered by
    /// TypeId.
    /// </summary>
    private void CreateChooserClassification()
    {
        var classification = DBContractOne.CreateObject<Classification>();
        var query = new TableQuery(classification, true, "T0");
        // The two TypeId conditions are joined with Or, so the classification chooser lists
        // sale and rent classifications (the customer contracts billed here, condominium apart) together; dropping the Relationship setting would
        // turn this into an And that can never match both types.
        query.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Sale));
        query.Where.Add(new QueryParam(
          classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Rent)
        { Relationship = Obberel.DI.eRelationship.Or });
        // The helper is not stored in a field. Only its visible columns are configured here: Id
        // and Name, matching the key and display fields passed to it.
        new ChooseFromListHelper(txtClassificationId, txtClassificationDesc, query,
            Classification.FieldsName.Id, Classification.FieldsName.Name,
            LanguageExtension.i18n("Procurar Classificação")).VisbleColumns.AddRange(
                (new List<string>()
                {
          Classification.FieldsName.Id,
          Classification.FieldsName.Name,
                }).AsEnumerable());
    }

    /// <summary>
    /// Builds the payment method chooser over the company database's PaymentMethod table. Code and
    /// description are its only visible columns.
    /// </summary>
    private void CreateChooserPaymentMethod()
    {
        var method = new PaymentMethod(Program.GetCompanyDb());
        // The column descriptions are localized on the PaymentMethod object before the TableQuery
        // is built from it.
        method.Collumns[PaymentMethod.FieldsName.PayMethCod].Description = LanguageExtension.i18n("Código");
        method.Collumns[PaymentMethod.FieldsName.Descript].Description = LanguageExtension.i18n("Descrição");
        var query = new TableQuery(method, true, "T0");
        // Binds PayMethCod to the code box and Descript to the name box of the payment method
        // filter.
        var helper = new ChooseFromListHelper(txtPaymentMethodCode, editTextButtonPaymentMethod, query,
            PaymentMethod.FieldsName.PayMethCod, PaymentMethod.FieldsName.Descript,
            LanguageExtension.i18n("Procurar Forma de pagamento"));
        helper.VisbleColumns.AddRange((new List<string>()
        {
      PaymentMethod.FieldsName.PayMethCod,
      PaymentMethod.FieldsName.Descript              
        }).AsEnumerable());
    }

    /// <summary>
    /// Builds the project chooser from the company database. Code, name and the Locked flag are
    /// visible, so locked projects are listed and shown as such rather than filtered out.
    /// </summary>
    private void FormatProject()
    {
        var project = new ProjectCode(Program.GetCompanyDb());
        var query = new TableQuery(project, true, "T0");
        var helper = new ChooseFromListHelper(editTextProjectId, editTextButtonProjectName,
            query, ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName, LanguageExtension.i18n("Procurar Projetos"));
        helper.VisbleColumns.Add(ProjectCode.FieldsName.PrjCode);
        helper.VisbleColumns.Add(ProjectCode.FieldsName.PrjName);
        helper.VisbleColumns.Add(ProjectCode.FieldsName.Locked);
    }

    /// <summary>
    /// Links the contract button to the contract id box, then attaches a chooser whose query comes
    /// from ContractQuery for the current company database.
    /// </summary>
    private void CreateChooseFromListContract()
    {
        // LINK
        _lnkButtonHelper.SetContract(lnkContract, editTextContractId);
        // Declared nullable; the value is passed to GetContractTableQuery as returned, with no
        // null check here.
        string? dbCode = Program.GetCompanyDb();
        TableQuery tableQuery = new ContractQuery().GetContractTableQuery(dbCode);

        // The chooser instance is discarded. It fills editTextContractId with the contract Id and
        // the name box with CardName.
        _ = new ChooseFromListHelper(editTextContractId, editTextButtonContractCardName,
                        tableQuery, Contract.FieldsName.Id, Contract.FieldsName.CardName, LanguageExtension.i18n("Contratos"));
    }

    #endregion

}

#endregion CLASS
