/*
 * Builds the add-on's settings window. The constructor checks the general-settings permission,
 * creates the designer controls, pins the buttons to the bottom edge and creates the email
 * settings service before the rest of the setup runs. InitializeForm then prepares services,
 * texts, bindings, lookups and combo boxes, loads the stored Setting and email settings, decrypts
 * secrets, fills the controls and brings dependent controls in line. The loaded Setting,
 * _settingEmail and the bind dictionaries are shared state that later steps read. Order matters
 * throughout: several handlers are wired only after the saved values are shown, and the remaining
 * ones are wired last by SetEvents.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.SettingEmail;
using ContractOne.DI.Sbo.UserTableServices;
using ContractOne.DI.Settings.UserNotices;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.Infra.Linq2Db;
using ContractOne.UI.ExtentionsUI;
using DevExpress.DataAccess.Excel;
using Obberel.DI;
using Obberel.DI.B1.Usages;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Obberel.UI.SearchLookUpEditExtention;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using ContractOne.DI.Undertakings;
using SAPbobsCOM;
using ContractOne.DI;
using DevExpress.XtraReports.UI;
using Obberel.UI.Reports;
using ContractOne.UI.Helpers;
using Obberel.UI.Controls;
using Obberel.DI.B1.Projects;

namespace ContractOne.UI.Settings
{
    public partial class SettingForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// User table service built as the document-number variant in SetUserService; it stays null
        /// until InitializeForm calls that method.
        /// </summary>
        private UserTableService _userTableService;
        /// <summary>
        /// Second user table service, built as the email-settings variant over the same three
        /// repository instances as _userTableService.
        /// </summary>
        private UserTableService _userTableSettingService;
        /// <summary>
        /// Created in SetService from the constructor, before InitializeForm, because
        /// InitializeForm reads the email settings through it.
        /// </summary>
        private ISettingEmailService _emailService;
        /// <summary>
        /// Email settings loaded through _emailService during InitializeForm;
        /// ShowSmtpDeprecationNotice reads its UseOAuth2 flag, so it must be loaded before that
        /// method runs.
        /// </summary>
        private SettingEmail _settingEmail;
        private const int ConsentTimeoutInMinutes = 5;

        /// <summary>
        /// These control fields are assigned by InitializeComponent, which the constructor calls
        /// before touching any of them; until that call each field holds null.
        /// </summary>
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.TabControl tabSetting;
        private DevExpress.XtraTab.XtraTabPage pageGeneral;
        private DevExpress.XtraTab.XtraTabPage pageCompany;
        private Obberel.UI.DataGrid grdComp;
        private DevExpress.XtraGrid.Views.Grid.GridView viewComp;
        private Obberel.UI.Button cmdUser;
        private Obberel.UI.Button cmdSameUser;
        private Obberel.UI.Button cmdTestConection;
        private Obberel.UI.CheckBox isMandatoryDimentionContractCheckBox;
        private Obberel.UI.CheckBox transNotificationCheckedBox;
        private Obberel.UI.CheckBox checkUnitMeasureItemCheckBox;
        private Obberel.UI.CheckBox checkBoxUseTaxLogon;
        private Obberel.UI.CheckBox checkBoxContractForceDisapprovalReason;
        private Obberel.UI.StaticText staticTextForceInform;
        private Obberel.UI.CheckBox checkBoxAdditiveForceDisapprovalReason;
        private Obberel.UI.CheckBox checkBoxGuaranteeForceDisapprovalReason;
        private Obberel.UI.CheckBox checkBoxDisagreemntForceDisapprovalReason;
        private Obberel.UI.CheckBox checkBoxMsrForceDisapprovalReason;
        private Obberel.UI.CheckBox checkBoxDownPayForceDisapprovalReason;
        private Obberel.UI.CheckBox checkBoxContractFromQuotation;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePatrimonyStock;
        private Obberel.UI.DataGrid grdStockPatrimony;
        private DevExpress.XtraGrid.Views.Grid.GridView viewStockPatrimony;
        private Obberel.UI.Button btnRemove;
        private Obberel.UI.Button btnNewCompany;
        private Obberel.UI.Button btnEdit;
        private Obberel.UI.CheckBox chkCostCenter;
        private Obberel.UI.CheckBox chkRestrictProject;
        private Obberel.UI.CheckBox chkProjectInContract;
        private Obberel.UI.CheckBox chkContractAutomatic;
        private DevExpress.XtraTab.XtraTabPage pageProvider;
        private Obberel.UI.CheckBox chkActivateContractWhenApproving;
        private Obberel.UI.CheckBox chkGenerateRetainedTaxProvision;
        private Obberel.UI.ComboBox comboBoxFreightItem;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.ComboBox comboBoxUsageFreight;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.CheckBox IsFreightConsidered;
        private Obberel.UI.StaticText staticTextFreight;
        private Obberel.UI.EditTextButton txtFreightName;
        private Obberel.UI.EditText txtFreightId;
        private Obberel.UI.ComboBox comboBoxUsageSupplier;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.CheckBox chkAllowProvisionOfRetentionsUnrelated;
        private Obberel.UI.CheckBox chkExtendToBillingDate;
        private DevExpress.XtraTab.XtraTabPage pageCustomer;
        private Obberel.UI.CheckBox chkReleaseDeliveryByAdditive;
        private Obberel.UI.CheckBox chkReleaseDeliveryByContract;
        private Obberel.UI.ComboBox comboBoxUsageCustomer;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.CheckBox checkBoxGroupApportionment;
        private Obberel.UI.CheckBox chkNotCloseContractPendingDocLinked;
        private Obberel.UI.CheckBox chkCloseSalesOrdersWhenClosingContract;
        private Obberel.UI.CheckBox chkClosePurchaseOrdersWhenClosingContract;
        private Obberel.UI.CheckBox chkChangeCostCenterOnContractLine;
        private Obberel.UI.CheckBox checkBoxCashFlowIncludeCustomerContractDetail;
        private Obberel.UI.CheckBox checkBoxCashFlowIncludeCustomerContract;
        private Obberel.UI.CheckBox checkBoxCashFlowIncludeSupplierContractDetail;
        private Obberel.UI.CheckBox checkBoxCashFlowIncludeSupplierContract;
        private Obberel.UI.CheckBox chkGroupInvoiceByCustomer;
        private Obberel.UI.CheckBox chkEditContractheaderFields;
        private Obberel.UI.Button btnDefault;
        private Obberel.UI.CheckBox chkTaxDeterminationIRFSap;
        private Obberel.UI.Button btnDocNumber;
        private Obberel.UI.CheckBox chkChangeTheDetailsOfTheContract;
        private Obberel.UI.CheckBox chkRestrictContractByClassification;
        private Obberel.UI.EditText txtTaxGuaranteeCode;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.EditTextButton txtTaxGuaranteeName;
        private Obberel.UI.CheckBox chkConsiderParameterReleaseInstallment;
        private Obberel.UI.CheckBox chkConsiderBillingDateOnBilling;
        private Obberel.UI.CheckBox chkPriceListToAddCustomerAdditives;
        private Obberel.UI.CheckBox chkPriceListToAddCustomerContracts;
        private Obberel.UI.CheckBox chkPriceListToAddProviderAdditives;
        private Obberel.UI.CheckBox chkPriceListToAddProviderContracts;
        private Obberel.UI.Button btnAlternativeNumber;
        private Obberel.UI.CheckBox chkAutomaticAlternativeNumber;
        private Obberel.UI.CheckBox chkConsiderDueDateOnReleaseInstGroup;
        private Obberel.UI.CheckBox chkCopyContractLineToApportionment;
        private Obberel.UI.CheckBox chkActiveCustomerCntWhenApprove;
        private Obberel.UI.CheckBox chkSetCenterCostInContractWhenSetInLine;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtWhsCode;
        private Obberel.UI.EditTextButton txtWhsName;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private Obberel.UI.CheckBox chkUnidadeContratoVenda;
        private Obberel.UI.CheckBox chkForceCustomerAltNumber;
        private Obberel.UI.CheckBox chkNotRepeatCustAltNumber;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private Obberel.UI.EditText editTextDomain;
        private Obberel.UI.EditText editTextSmtp;
        private Obberel.UI.EditText editTextEmail;
        private Obberel.UI.EditText editTextPassword;
        private Obberel.UI.CheckBox checkBoxUserDefaultCredentials;
        private Obberel.UI.StaticText staticTextEmailCopy;
        private Obberel.UI.StaticText staticTextPort;
        private Obberel.UI.CheckBox checkBoxSSL;
        private Obberel.UI.StaticText staticTextSenha;
        private Obberel.UI.StaticText staticTextEmail;
        private Obberel.UI.EditText editTextEmailCopy;
        private Obberel.UI.StaticText staticTextSMTP;
        private Obberel.UI.StaticText staticTextDomain;
        private Obberel.UI.EditText editTextPort;
        private Obberel.UI.CheckBox chkCleanFraction;
        private Obberel.UI.CheckBox chkConsiderCntInGroupInvoice;
        /// <summary>
        /// Email configuration controls; the authentication-type and OAuth-provider combos get
        /// their SelectedValueChanged handlers in SetEvents, the last wiring step of
        /// InitializeForm.
        /// </summary>
        private Obberel.UI.GroupBox groupBoxEmailConf;
        private Obberel.UI.StaticText staticTextEmailAuthType;
        private Obberel.UI.ComboBox comboEmailAuthType;
        private Obberel.UI.GroupBox groupBoxOAuthEmail;
        private Obberel.UI.StaticText staticTextOAuthProvider;
        private Obberel.UI.ComboBox comboEmailOAuthProvider;
        private Obberel.UI.StaticText staticTextOAuthClientId;
        private Obberel.UI.EditText editTextOAuthClientId;
        private Obberel.UI.StaticText staticTextOAuthClientSecret;
        private Obberel.UI.EditText editTextOAuthClientSecret;
        private Obberel.UI.StaticText staticTextOAuthTenantId;
        private Obberel.UI.EditText editTextOAuthTenantId;
        private Obberel.UI.Button btnConnectOAuthAccount;
        private Obberel.UI.Button btnDisconnectOAuthAccount;
        private Obberel.UI.StaticText staticTextOAuthStatus;
        private Obberel.UI.Button btnCreateUserTables;
        private Obberel.UI.Button btnExportImport;
        private Obberel.UI.CheckBox chkUseBillingCalculation;
        private Obberel.UI.CheckBox chkCloseCntWhenAddConclusionDisag;
        private Obberel.UI.CheckBox chkCalcDaysProratedFromLastInst;
        private Obberel.UI.CheckBox chkUpdateContractPendingApproval;
        private Obberel.UI.Button buttonMailTest;
        private Obberel.UI.CheckBox chkRequireProjectOnQuotation;
        private Obberel.UI.CheckBox chkUseUnitContratSale;
        private Obberel.UI.CheckBox chkShowsBranchChargesAssignedToTheConnectedSapUser;
        private Obberel.UI.CheckBox chkNotChangeContractStatusWhenAddPartialDisag;
        private Obberel.UI.CheckBox chkDoNotViewCntLineWithoutBalance;
        private Obberel.UI.CheckBox chkDoNotViewCntLineDisTotal;
        private Obberel.UI.CheckBox chkSendClientNameUpdatedToDocMark;
        private Obberel.UI.CheckBox chkDoNotCloseSalesQuotationLines;
        private Obberel.UI.CheckBox chkSendProviderNameUpdatedToDocMark;
        private Obberel.UI.CheckBox chkRestrictAccessByClassification;
        private Obberel.UI.CheckBox chkRestrictMeasurementByClassification;
        private Obberel.UI.CheckBox chkRestrictAdditiveByClassification;
        private Obberel.UI.CheckBox chkRestrictDownPaymentByClassification;
        private Obberel.UI.CheckBox chkRestrictApprovalByClassification;
        private Obberel.UI.CheckBox chkRestrictDisagreementByClassification;
        private Obberel.UI.CheckBox chkRestrictGuaranteeByClassification;
        private Obberel.UI.CheckBox chkReleaseServWhenApprovedProviderAdditive;
        private Obberel.UI.CheckBox chkReleaseServWhenActiveProviderContract;
        private Obberel.UI.CheckBox chkReleaseServWhenApprovedCustomerAdditive;
        private Obberel.UI.CheckBox chkReleaseServWhenActiveCustomerContract;
        private Obberel.UI.CheckBox chkUseDocumentApprovalProcess;
        private Obberel.UI.Button bntSaveEmailConfs;
        private Obberel.UI.CheckBox chkNotCreateCntForInactiveCustomer;
        private Obberel.UI.CheckBox chkNotCreateCntForInactiveProvider;
        private Obberel.UI.CheckBox chkUseMonthYearDueDateInCalcBilling;
        private Obberel.UI.CheckBox chkNotAllowItemCalcWithValueZero;
        private Obberel.UI.StaticText staticText10;
        private Obberel.UI.EditText txtRevenueTypeDefaultCode;
        private Obberel.UI.EditTextButton txtRevenueTypeDefaultDesc;
        private Obberel.UI.GroupBox groupBoxAutomaticBilling;
        private Obberel.UI.CheckBox chkUseAutomaticInstallmentBilling;
        private Obberel.UI.StaticText lbDaysBeforeDueToBill;
        private Obberel.UI.EditText txtDaysBeforeDueToBill;
        private Obberel.UI.ComboBox cboProductSaleReportType;
        private Obberel.UI.StaticText lbProductSaleReportType;
        private Obberel.UI.StaticText lbReportServerAddress;
        private Obberel.UI.EditText txtReportServerAddress;
        private Obberel.UI.StaticText lblProjectDescLenght;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.EditText txtProjectDesc;
        private Obberel.UI.EditText txtValueToConsiderLowOfDecimalQuantity;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText txtValueToConsiderLowOfDecimalBalance;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.CheckBox chkUsePartnerFromMsrToCreatSalesDocMark;
        private DevExpress.Utils.ToolTipItem toolTipItem3;
        private DevExpress.Utils.ToolTipItem toolTipItem4;
        private Obberel.UI.CheckBox chkUseMonthYearDueDateInCondMeasurement;
        private Obberel.UI.CheckBox chkUpdateRemarksOnOrderWhenBill;
        private Obberel.UI.CheckBox chkCheckIfExistInvoiceWhenBill;
        private Obberel.UI.CheckBox chkInformDefaultReasonForCancellation;
        private Obberel.UI.CheckBox chkNotGroupItemOnQuotation;
        private Obberel.UI.CheckBox chkNotChangeDocParamsWithContractActived;
        private Obberel.UI.CheckBox chkSetContractLinesOnServiceAdditives;
        private Obberel.UI.CheckBox UseEquipmentControlInCustomerContracts;
        private Obberel.UI.CheckBox chkUseDocNumberSerieWhenAllowOrder;
        private Obberel.UI.GroupBox groupBoxContractWsParams;
        private Obberel.UI.CheckBox chkEnableContract;
        private Obberel.UI.CheckBox chkSaveCommentsAsHeader;
        private Obberel.UI.CheckBox chkDateDeliveryByLeadTime;
        private DevExpress.XtraTab.XtraTabPage tabPageMeasurement;
        private Obberel.UI.CheckBox chkShowDownPaysByContract;
        private Obberel.UI.CheckBox chkChangeWhsCodeInMsr;
        private Obberel.UI.CheckBox chkLinkDocIntoApprovedMeasurement;
        private Obberel.UI.CheckBox chkChangeCenterCostInMensurement;
        private Obberel.UI.CheckBox lockMeasurmentDocDateCheckBox;
        private Obberel.UI.CheckBox chkAlwaysUseGroupNumFromMsr;
        private Obberel.UI.CheckBox chkUseGroupNumFromMeasurement;
        private Obberel.UI.GroupBox groupBoxMeasurementProvider;
        private Obberel.UI.GroupBox groupBoxMeasurementGereral;
        private Obberel.UI.CheckBox chkAllowIncludeItemsInMsrListItems;
        private Obberel.UI.CheckBox chkEditMeasurementDiscountLine;
        private Obberel.UI.CheckBox chkGeneratePurchaseOrder;
        private Obberel.UI.CheckBox chkChangeWithholdingTaxesInProvision;
        private Obberel.UI.CheckBox chkAllowChangeTaxes;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.EditText txtReportTitle;
        private Obberel.UI.Button buttonBranchItemGroup;
        private Obberel.UI.CheckBox chkEnableItemGroupInBranch;
        private Obberel.UI.CheckBox chkUseDflWhsBranch;
        private Obberel.UI.CheckBox chkUseProcessMeasurementAdjustment;
        private Obberel.UI.CheckBox chkUseMsrDateAddAsPurchaseOrderDocDate;
        private Obberel.UI.CheckBox chkConsiderContractGroupingParameter;
        private Obberel.UI.CheckBox chkRestrictCntModificationByClassification;
        private Obberel.UI.CheckBox chkFilterResponsibleWithCollaborator;
        private Obberel.UI.CheckBox chkCloseContractsWithBalance;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText13;
        private Obberel.UI.StaticText staticText12;
        private Obberel.UI.EditText editTextHookId;
        private Obberel.UI.EditText editTextHookName;
        private Obberel.UI.CheckBox chkConsiderCalculatedQuantityWhenReleasing;
        private Obberel.UI.CheckBox chkRestrictDocMeasurementByClassification;
        private Obberel.UI.CheckBox chkAllowAdjustmentInContractWithAprovedMsr;
        private Obberel.UI.CheckBox chkCreateQuerySearchingForSap;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.StaticText lbServiceLayerServer;
        private Obberel.UI.EditText txtServiceLayerServer;
        /// <summary>
        /// Its CheckedChanged handler is wired in InitializeForm before the saved values are
        /// filled, and SetVisibleServiceLayerServer then runs once after loading.
        /// </summary>
        private Obberel.UI.CheckBox chkUseServiceLayer;
        private Obberel.UI.StaticText lbServiceLayerPayloadPath;
        private Obberel.UI.CheckBox chkSaveServiceLayerPayload;
        private Obberel.UI.EditTextButton txtServiceLayerPayloadPath;
        private Obberel.UI.StaticText lbServiceLayerAddonRestart;
        private Obberel.UI.CheckBox chkUseBillingDate;
        private Obberel.UI.CheckBox chkConsiderCntInGroupProvision;
        private Obberel.UI.CheckBox chkConsiderParameterReleaseInstallmentInProvision;
        private Obberel.UI.CheckBox chkGroupProvisionByPartner;
        private Obberel.UI.CheckBox chkAllowEditInvoiceNumberInBilledDoc;
        private Obberel.UI.CheckBox chkAdvancePaymentAndTaxWithheld;
        private Obberel.UI.CheckBox checkBlockChangesPremedication;
        private Obberel.UI.CheckBox chkConsiderContractPaymentMethodOnRelease;
        /// <summary>
        /// Read by EnableBillingBlock: while it is checked, the four grouping-related billing check
        /// boxes are disabled.
        /// </summary>
        private Obberel.UI.CheckBox checkBillingSystemCurrency;

        /// <summary>
        /// Maps string keys to controls; filled by SetBinds, which InitializeForm calls well before
        /// FillControls loads the saved values.
        /// </summary>
        private Dictionary<string, Control> binds = new Dictionary<string, Control>();
        /// <summary>
        /// Separate key-to-control map, kept apart from binds and named for the email settings.
        /// </summary>
        private Dictionary<string, Control> bindsEmail = new Dictionary<string, Control>();
        /// <summary>
        /// Editable grid wrapper typed on CompanySource; it starts null, so code that runs before
        /// it is assigned must expect null.
        /// </summary>
        private GridViewEditable<CompanySource> gridEditCompany = null;
        /// <summary>
        /// Same kind of editable grid wrapper, typed on StockPatrimony; it also starts null.
        /// </summary>
        private GridViewEditable<StockPatrimony> _gridStockPatrimony = null;
        /// <summary>
        /// Designer container for disposable components; starts null.
        /// </summary>
        private IContainer components = null;

        #region Init

        /// <summary>
        /// Runs the permission check, builds and anchors the controls, then creates the email
        /// service and runs the full setup, in that order.
        /// </summary>
        public SettingForm()
        {
            // Checked before InitializeComponent, so the permission check happens before any
            // control is created.
            Permission.HasPermission(Security.SettingGeneral, Obberel.DI.B1.UserPermissions.PermissionType.Authorized, true);
            InitializeComponent();
            // These anchors replace the designer values: the buttons keep their distance to the
            // bottom edge and to one side when the window is resized, and the company grid,
            // anchored on all four sides, stretches with the window.
            cmdTestConection.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdUser.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdSameUser.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNewCompany.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDefault.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            grdComp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            // SetService must come first, since InitializeForm calls _emailService.GetSettingEmail
            // and would throw a NullReferenceException on a null service.
            SetService();
            InitializeForm();
        }

        /// <summary>
        /// Stored settings object: assigned from Setting.GetSetting in InitializeForm and then
        /// filled by GetByKey; later steps such as SetLbProjectDesc read it.
        /// </summary>
        private ContractOne.DI.Settings.Setting Setting { get; set; }   
        /// <summary>
        /// Opens a repository on the current SBO company and hands it to the email settings
        /// service. SetUserService fetches the company again and builds its own, separate
        /// repositories.
        /// </summary>
        private void SetService()
        {
            var company = ContractSboService.GetSboCompany();
            var tableUserRepository = new UserTableRepository(company);
            _emailService = new SettingEmailService(tableUserRepository);
        }
        /// <summary>
        /// Runs the whole setup in a fixed order: texts and services, bindings, lookups and combo
        /// contents, loading the stored values, filling the controls, then visibility and enabled
        /// state, and finally the last event handlers. The database name is read once for
        /// FormatWhsCode, and the DBContractOne adapter is used only for the product sale report
        /// combo.
        /// </summary>
        private void InitializeForm()
        {
            string companyDataBase = Program.GetCompanyDb();
            var adapter = new DBContractOne();
         
            SetAllText();
            SetUserService();
            SetAutoScroll();
            // SetBinds runs here, well before FillControls loads the saved values into the
            // controls.
            SetBinds();
            
            FormatCompany();
            FormatStockPatrimony();
            FormatTaxGuarantee();
            FormatWhsCode(companyDataBase);
            FormatRevenueTypeDef();

      
            // The company buttons get their click handlers here; the grid they act on was set up
            // by FormatCompany just above.
            btnNewCompany.Click += BtnNewCompany_Click;
            btnRemove.Click += BtnRemove_Click;
            btnEdit.Click += BtnEdit_Click;

            // All three usage combos take their options from the same Usage table, using its ID
            // and Usage fields.
            comboBoxUsageCustomer.FillValues<Usage>(Program.GetCompanyDb(), Usage.FieldsName.ID, Usage.FieldsName.Usage);
            comboBoxUsageSupplier.FillValues<Usage>(Program.GetCompanyDb(), Usage.FieldsName.ID, Usage.FieldsName.Usage);
            comboBoxUsageFreight.FillValues<Usage>(Program.GetCompanyDb(), Usage.FieldsName.ID, Usage.FieldsName.Usage);

            // The product sale report type combo is filled with the per-contract option as its
            // argument.
            cboProductSaleReportType.FillValuesBy<ProductSaleReportType, ProductSaleReportTypeEnum>(adapter, ProductSaleReportTypeEnum.Contract);

            // Freight item options come from Setting.GetItemOfFreigh for the current company
            // database.
            comboBoxFreightItem.FillValues(ContractOne.DI.Settings.Setting.GetItemOfFreigh(Program.GetCompanyDb()));

            // These two handlers are wired before FillControls, so loading the saved values may
            // already run them; both are also called directly after the fill.
            checkBoxCashFlowIncludeSupplierContract.CheckedChanged += CheckBoxCashFlowIncludeSupplierContract_CheckedChanged;
            checkBoxCashFlowIncludeCustomerContract.CheckedChanged += CheckBoxCashFlowIncludeCustomerContract_CheckedChanged;

            // Service layer, project description and group-number handlers are also wired before
            // the fill, so loading values into these controls can trigger them.
            chkUseServiceLayer.CheckedChanged += ChkUseServiceLayer_CheckedChanged;
            chkSaveServiceLayerPayload.CheckedChanged += ChkSaveServiceLayerPayload_CheckedChanged1;
            txtProjectDesc.EditValueChanging += TxtProjectDesc_EditValueChanging;
            chkUseGroupNumFromMeasurement.CheckedChanged += ChkUseGroupNumFromMeasurement_CheckedChanged;

            // Load order: the Setting instance from GetSetting, then the email settings through
            // the service created in SetService, then GetByKey to read the stored record into
            // Setting.
            Setting = ContractOne.DI.Settings.Setting.GetSetting();
            _settingEmail = _emailService.GetSettingEmail();
            Setting.GetByKey();

            // Runs after both setting objects are loaded and before FillControls, so the controls
            // receive the values as DecryptSecrets leaves them.
            DecryptSecrets();

            FillControls();
            // Called directly with null event args because a check box that already holds its
            // saved state may not raise CheckedChanged. These calls apply the dependent control
            // state from the loaded values either way. The item-group handler is called the same
            // way, although its event is not wired in this method.
            CheckBoxCashFlowIncludeSupplierContract_CheckedChanged(checkBoxCashFlowIncludeSupplierContract, null);
            CheckBoxCashFlowIncludeCustomerContract_CheckedChanged(checkBoxCashFlowIncludeCustomerContract, null);
            ChkEnableItemGroupInBranch_CheckedChanged(chkEnableItemGroupInBranch, null);

            // The form opens in Find mode, with cmdOk passed along with the mode.
            this.UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Find);

            InitilizaChooseFromListOfAdditionalExpenses();

            // These calls set visibility and enabled state from the values just loaded, before the
            // matching handlers below are attached.
            SetVisibleChkProjectInContract();
            SetVisibleChkConsiderParameterReleaseInstallment();
            SetVisibleChkGroupProvisionByPartner();
            EnableControlsByBillingCalculationControl();
            // Wired only after FillControls and the visibility calls above, so loading the saved
            // values does not run these handlers.
            chkProjectInContract.CheckedChanged += ChkProjectInContract_CheckedChanged;
            chkGroupInvoiceByCustomer.CheckedChanged += ChkGroupInvoiceByCustomer_CheckedChanged;
            chkGroupProvisionByPartner.CheckedChanged += ChkGroupProvisionByPartner_CheckedChanged;
            chkConsiderContractGroupingParameter.CheckedChanged += chkConsiderContractGroupingParameter_CheckedChanged;

            checkBillingSystemCurrency.CheckedChanged += checkBillingSystemCurrency_CheckedChanged;
            chkAutomaticAlternativeNumber.CheckedChanged += chkAutomaticAlternativeNumber_CheckedChanged;

            chkConsiderCalculatedQuantityWhenReleasing.CheckedChanged += ChkConsiderCalculatedQuantityWhenReleasing_CheckedChanged;

            // Enabled state for the alternative-number, billing-block and export/import controls
            // is applied once here from the loaded values.
            EnableCheckBoxAutomaticAlternativeNumber();
            EnableBillingBlock();
            EnableButtonAlternativeNumber();
            EnableExportImportButton();

            SetVisibleServiceLayerServer();
            SetVisibleServiceLayerFiles();
            // The label starts from the length of the stored project description. The
            // EditValueChanging handler wired above is attached to the same text box.
            SetLbProjectDesc(Setting.ProjectDesc.Length);
            SetVisibleAlwaysUseGroupNumFromMsr();

            // Classification-based restriction state is applied before SetEvents attaches its
            // handler, so the initial state comes only from these calls.
            SetRestrictAccessByClassification();
            EnableControlsByClassificationRestriction();
            // The remaining handlers are wired last, and the SMTP notice follows once the form's
            // state is complete.
            SetEvents();
            ShowSmtpDeprecationNotice();
        }

        /// <summary>
        /// Shows a one-time information message to users who are not on OAuth2. UserNoticeService
        /// tracks the notice under the key passed to ShouldShow and MarkAsShown. Both calls must
        /// use the same key, or the notice is either never recorded as seen or never shown.
        /// </summary>
        private void ShowSmtpDeprecationNotice()
        {
            try
            {
                // Only show notice if not using OAuth2
                if (_settingEmail.UseOAuth2)
                    return;

                var noticeService = new UserNoticeService();
                if (!noticeService.ShouldShow("SmtpDeprecationSettings"))
                    return;

                // MarkAsShown is called only after the modal message box returns, so the notice is
                // recorded only once the user has closed it. An exception between the two calls
                // leaves it unmarked, and it shows again the next time.
                MessageBox(SmtpDeprecationNotice.GetMessage(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                noticeService.MarkAsShown("SmtpDeprecationSettings");
            }
            catch (Exception ex)
            {
                // The catch keeps a failure here from escaping InitializeForm and the constructor,
                // which would stop the form from opening. The error is reported through
                // ShowMessageError with false as its second argument.
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Worked case: with checkBillingSystemCurrency checked, enable is false and all four check
        /// boxes are disabled; unchecking it gives true and re-enables them. Their checked values
        /// are left as they are.
        /// </summary>
        private void EnableBillingBlock()
        {
            var enable = !checkBillingSystemCurrency.Checked;
            chkConsiderContractGroupingParameter.Enabled = chkGroupInvoiceByCustomer.Enabled = enable;
            chkConsiderParameterReleaseInstallment.Enabled = chkConsiderCntInGroupInvoice.Enabled = enable;
        }

        /// <summary>
        /// Called last in InitializeForm, after FillControls and the enable and visibility calls,
        /// so none of these handlers fire while the saved values are being loaded.
        /// </summary>
        private void SetEvents()
        {
            chkRestrictAccessByClassification.CheckedChanged += ChkRestrictAcessByClassification_CheckedChanged;
            chkUseBillingCalculation.CheckedChanged += ChkUseBillingCalculation_CheckedChanged;
            UseEquipmentControlInCustomerContracts.CheckedChanged += UseEquipmentControlInCustomerContracts_CheckedChanged;
            txtServiceLayerPayloadPath.ButtonClick += TxtServiceLayerPayloadPath_ButtonClick;
            comboEmailAuthType.SelectedValueChanged += EmailAuthType_SelectedValueChanged;
            comboEmailOAuthProvider.SelectedValueChanged += EmailOAuthProvider_SelectedValueChanged;
        }

        /// <summary>
        /// Builds the table, field and UDO repositories on one SBO company object; the field
        /// repository receives the company wrapped in ControleDeTransacoes. Both user table
        /// services share these three repository instances.
        /// </summary>
        private void SetUserService()
        {
            var company = ContractSboService.GetSboCompany();
            ITableUserRepository tableUserRepository = new UserTableRepository(company);
            IUserFieldRepository fieldUserRepository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(company));
            IUdoRepository udoRepository = new UdoRepository(company);

            _userTableService = new UserTableDocumentNumberService(company, tableUserRepository, fieldUserRepository, udoRepository);
            _userTableSettingService = new UserTableSettingEmailService(company, tableUserRepository, fieldUserRepository, udoRepository);
        }

        /// <summary>
        /// Links the tax code and tax name boxes to a choose-from-list over the company's tax
        /// codes, titled with the localized "Impostos" text. The Code field is the key and Name is
        /// the description, and only these two columns are made visible.
        /// </summary>
        private void FormatTaxGuarantee()
        {
            var taxCode = new Obberel.DI.B1.SalesTaxCode.TaxCode(Program.GetCompanyDb());
            var tableQuery = new Obberel.DI.TableQuery(taxCode, false);
            var chooseFromListhelper = new ChooseFromListHelper(txtTaxGuaranteeCode, txtTaxGuaranteeName, tableQuery, Obberel.DI.B1.SalesTaxCode.TaxCode.FieldsName.Code, Obberel.DI.B1.SalesTaxCode.TaxCode.FieldsName.Name, "Impostos".i18n());
            chooseFromListhelper.VisbleColumns.Add(Obberel.DI.B1.SalesTaxCode.TaxCode.FieldsName.Code);
            chooseFromListhelper.VisbleColumns.Add(Obberel.DI.B1.SalesTaxCode.TaxCode.FieldsName.Name);
        }

        #endregion
    }
}
