/*
 * Builds the settings form's tabbed controls, configures the first controls, then hands the
 * remaining setup to six follow-on methods.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using ContractOne.Common.Enums;
using ContractOne.Domain;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Repository;

namespace ContractOne.UI.Settings
{
    public partial class SettingForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// Layout is suspended and editor initialization begun before any property is set, and
        /// neither is resumed here, so the Part2 to Part7 calls run with layout still suspended.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cmdOk = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            tabSetting = new Obberel.UI.TabControl();
            pageGeneral = new DevExpress.XtraTab.XtraTabPage();
            chkRestrictDocMeasurementByClassification = new Obberel.UI.CheckBox();
            chkFilterResponsibleWithCollaborator = new Obberel.UI.CheckBox();
            chkRestrictCntModificationByClassification = new Obberel.UI.CheckBox();
            chkSetContractLinesOnServiceAdditives = new Obberel.UI.CheckBox();
            chkNotChangeDocParamsWithContractActived = new Obberel.UI.CheckBox();
            chkInformDefaultReasonForCancellation = new Obberel.UI.CheckBox();
            staticText10 = new Obberel.UI.StaticText();
            txtRevenueTypeDefaultCode = new Obberel.UI.EditText();
            txtRevenueTypeDefaultDesc = new Obberel.UI.EditTextButton();
            cboProductSaleReportType = new Obberel.UI.ComboBox();
            lbProductSaleReportType = new Obberel.UI.StaticText();
            lbReportServerAddress = new Obberel.UI.StaticText();
            txtReportServerAddress = new Obberel.UI.EditText();
            lblProjectDescLenght = new Obberel.UI.StaticText();
            staticText8 = new Obberel.UI.StaticText();
            txtProjectDesc = new Obberel.UI.EditText();
            txtValueToConsiderLowOfDecimalQuantity = new Obberel.UI.EditText();
            groupBoxAutomaticBilling = new Obberel.UI.GroupBox();
            chkUseAutomaticInstallmentBilling = new Obberel.UI.CheckBox();
            lbDaysBeforeDueToBill = new Obberel.UI.StaticText();
            txtDaysBeforeDueToBill = new Obberel.UI.EditText();
            staticText1 = new Obberel.UI.StaticText();
            txtValueToConsiderLowOfDecimalBalance = new Obberel.UI.EditText();
            staticText6 = new Obberel.UI.StaticText();
            chkRestrictGuaranteeByClassification = new Obberel.UI.CheckBox();
            chkRestrictDisagreementByClassification = new Obberel.UI.CheckBox();
            chkRestrictApprovalByClassification = new Obberel.UI.CheckBox();
            chkRestrictDownPaymentByClassification = new Obberel.UI.CheckBox();
            chkRestrictAdditiveByClassification = new Obberel.UI.CheckBox();
            chkRestrictMeasurementByClassification = new Obberel.UI.CheckBox();
            chkRestrictAccessByClassification = new Obberel.UI.CheckBox();
            chkDoNotViewCntLineWithoutBalance = new Obberel.UI.CheckBox();
            chkDoNotViewCntLineDisTotal = new Obberel.UI.CheckBox();
            chkNotChangeContractStatusWhenAddPartialDisag = new Obberel.UI.CheckBox();
            chkUpdateContractPendingApproval = new Obberel.UI.CheckBox();
            chkCalcDaysProratedFromLastInst = new Obberel.UI.CheckBox();
            chkCloseCntWhenAddConclusionDisag = new Obberel.UI.CheckBox();
            chkCleanFraction = new Obberel.UI.CheckBox();
            chkShowsBranchChargesAssignedToTheConnectedSapUser = new Obberel.UI.CheckBox();
            chkSetCenterCostInContractWhenSetInLine = new Obberel.UI.CheckBox();
            chkAutomaticAlternativeNumber = new Obberel.UI.CheckBox();
            chkCloseContractsWithBalance = new Obberel.UI.CheckBox();
            chkRestrictContractByClassification = new Obberel.UI.CheckBox();
            chkChangeTheDetailsOfTheContract = new Obberel.UI.CheckBox();
            chkEditContractheaderFields = new Obberel.UI.CheckBox();
            chkChangeCostCenterOnContractLine = new Obberel.UI.CheckBox();
            chkExtendToBillingDate = new Obberel.UI.CheckBox();
            chkContractAutomatic = new Obberel.UI.CheckBox();
            chkRestrictProject = new Obberel.UI.CheckBox();
            chkProjectInContract = new Obberel.UI.CheckBox();
            chkCostCenter = new Obberel.UI.CheckBox();
            checkBoxGuaranteeForceDisapprovalReason = new Obberel.UI.CheckBox();
            checkBoxDisagreemntForceDisapprovalReason = new Obberel.UI.CheckBox();
            checkBoxMsrForceDisapprovalReason = new Obberel.UI.CheckBox();
            checkBoxDownPayForceDisapprovalReason = new Obberel.UI.CheckBox();
            checkBoxAdditiveForceDisapprovalReason = new Obberel.UI.CheckBox();
            staticTextForceInform = new Obberel.UI.StaticText();
            checkBoxContractForceDisapprovalReason = new Obberel.UI.CheckBox();
            checkBoxUseTaxLogon = new Obberel.UI.CheckBox();
            checkBoxContractFromQuotation = new Obberel.UI.CheckBox();
            checkUnitMeasureItemCheckBox = new Obberel.UI.CheckBox();
            transNotificationCheckedBox = new Obberel.UI.CheckBox();
            isMandatoryDimentionContractCheckBox = new Obberel.UI.CheckBox();
            chkUseDocumentApprovalProcess = new Obberel.UI.CheckBox();
            pageCustomer = new DevExpress.XtraTab.XtraTabPage();
            checkBillingSystemCurrency = new Obberel.UI.CheckBox();
            chkConsiderContractPaymentMethodOnRelease = new Obberel.UI.CheckBox();
            chkAllowEditInvoiceNumberInBilledDoc = new Obberel.UI.CheckBox();
            chkCreateQuerySearchingForSap = new Obberel.UI.CheckBox();
            chkConsiderCalculatedQuantityWhenReleasing = new Obberel.UI.CheckBox();
            chkConsiderContractGroupingParameter = new Obberel.UI.CheckBox();
            chkUseDocNumberSerieWhenAllowOrder = new Obberel.UI.CheckBox();
            UseEquipmentControlInCustomerContracts = new Obberel.UI.CheckBox();
            chkUpdateRemarksOnOrderWhenBill = new Obberel.UI.CheckBox();
            chkCheckIfExistInvoiceWhenBill = new Obberel.UI.CheckBox();
            chkUseMonthYearDueDateInCondMeasurement = new Obberel.UI.CheckBox();
            chkUsePartnerFromMsrToCreatSalesDocMark = new Obberel.UI.CheckBox();
            chkNotAllowItemCalcWithValueZero = new Obberel.UI.CheckBox();
            chkUseMonthYearDueDateInCalcBilling = new Obberel.UI.CheckBox();
            chkNotCreateCntForInactiveCustomer = new Obberel.UI.CheckBox();
            chkReleaseServWhenApprovedCustomerAdditive = new Obberel.UI.CheckBox();
            chkReleaseServWhenActiveCustomerContract = new Obberel.UI.CheckBox();
            chkSendClientNameUpdatedToDocMark = new Obberel.UI.CheckBox();
            chkDoNotCloseSalesQuotationLines = new Obberel.UI.CheckBox();
            chkUseUnitContratSale = new Obberel.UI.CheckBox();
            chkUseBillingCalculation = new Obberel.UI.CheckBox();
            chkNotRepeatCustAltNumber = new Obberel.UI.CheckBox();
            chkForceCustomerAltNumber = new Obberel.UI.CheckBox();
            chkConsiderCntInGroupInvoice = new Obberel.UI.CheckBox();
            chkUnidadeContratoVenda = new Obberel.UI.CheckBox();
            chkActiveCustomerCntWhenApprove = new Obberel.UI.CheckBox();
            chkCopyContractLineToApportionment = new Obberel.UI.CheckBox();
            chkConsiderDueDateOnReleaseInstGroup = new Obberel.UI.CheckBox();
            chkPriceListToAddCustomerAdditives = new Obberel.UI.CheckBox();
            chkPriceListToAddCustomerContracts = new Obberel.UI.CheckBox();
            chkConsiderBillingDateOnBilling = new Obberel.UI.CheckBox();
            chkConsiderParameterReleaseInstallment = new Obberel.UI.CheckBox();
            chkGroupInvoiceByCustomer = new Obberel.UI.CheckBox();
            checkBoxCashFlowIncludeCustomerContractDetail = new Obberel.UI.CheckBox();
            checkBoxCashFlowIncludeCustomerContract = new Obberel.UI.CheckBox();
            chkNotCloseContractPendingDocLinked = new Obberel.UI.CheckBox();
            chkCloseSalesOrdersWhenClosingContract = new Obberel.UI.CheckBox();
            chkClosePurchaseOrdersWhenClosingContract = new Obberel.UI.CheckBox();
            chkReleaseDeliveryByAdditive = new Obberel.UI.CheckBox();
            chkReleaseDeliveryByContract = new Obberel.UI.CheckBox();
            comboBoxUsageCustomer = new Obberel.UI.ComboBox();
            staticText3 = new Obberel.UI.StaticText();
            checkBoxGroupApportionment = new Obberel.UI.CheckBox();
            pageProvider = new DevExpress.XtraTab.XtraTabPage();
            chkConsiderCntInGroupProvision = new Obberel.UI.CheckBox();
            chkConsiderParameterReleaseInstallmentInProvision = new Obberel.UI.CheckBox();
            chkGroupProvisionByPartner = new Obberel.UI.CheckBox();
            chkUseBillingDate = new Obberel.UI.CheckBox();
            chkAllowAdjustmentInContractWithAprovedMsr = new Obberel.UI.CheckBox();
            chkNotGroupItemOnQuotation = new Obberel.UI.CheckBox();
            chkNotCreateCntForInactiveProvider = new Obberel.UI.CheckBox();
            chkReleaseServWhenApprovedProviderAdditive = new Obberel.UI.CheckBox();
            chkReleaseServWhenActiveProviderContract = new Obberel.UI.CheckBox();
            chkSendProviderNameUpdatedToDocMark = new Obberel.UI.CheckBox();
            chkRequireProjectOnQuotation = new Obberel.UI.CheckBox();
            staticText9 = new Obberel.UI.StaticText();
            txtWhsCode = new Obberel.UI.EditText();
            txtWhsName = new Obberel.UI.EditTextButton();
            chkPriceListToAddProviderAdditives = new Obberel.UI.CheckBox();
            chkPriceListToAddProviderContracts = new Obberel.UI.CheckBox();
            staticText7 = new Obberel.UI.StaticText();
            txtTaxGuaranteeCode = new Obberel.UI.EditText();
            txtTaxGuaranteeName = new Obberel.UI.EditTextButton();
            chkTaxDeterminationIRFSap = new Obberel.UI.CheckBox();
            checkBoxCashFlowIncludeSupplierContractDetail = new Obberel.UI.CheckBox();
            checkBoxCashFlowIncludeSupplierContract = new Obberel.UI.CheckBox();
            chkActivateContractWhenApproving = new Obberel.UI.CheckBox();
            chkGenerateRetainedTaxProvision = new Obberel.UI.CheckBox();
            comboBoxFreightItem = new Obberel.UI.ComboBox();
            staticText4 = new Obberel.UI.StaticText();
            comboBoxUsageFreight = new Obberel.UI.ComboBox();
            staticText5 = new Obberel.UI.StaticText();
            IsFreightConsidered = new Obberel.UI.CheckBox();
            staticTextFreight = new Obberel.UI.StaticText();
            txtFreightId = new Obberel.UI.EditText();
            txtFreightName = new Obberel.UI.EditTextButton();
            comboBoxUsageSupplier = new Obberel.UI.ComboBox();
            staticText2 = new Obberel.UI.StaticText();
            chkAllowProvisionOfRetentionsUnrelated = new Obberel.UI.CheckBox();
            tabPageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            groupBoxMeasurementProvider = new Obberel.UI.GroupBox();
            chkAdvancePaymentAndTaxWithheld = new Obberel.UI.CheckBox();
            chkUseMsrDateAddAsPurchaseOrderDocDate = new Obberel.UI.CheckBox();
            chkUseProcessMeasurementAdjustment = new Obberel.UI.CheckBox();
            chkAllowIncludeItemsInMsrListItems = new Obberel.UI.CheckBox();
            chkEditMeasurementDiscountLine = new Obberel.UI.CheckBox();
            chkGeneratePurchaseOrder = new Obberel.UI.CheckBox();
            chkChangeWithholdingTaxesInProvision = new Obberel.UI.CheckBox();
            chkAllowChangeTaxes = new Obberel.UI.CheckBox();
            groupBoxMeasurementGereral = new Obberel.UI.GroupBox();
            checkBlockChangesPremedication = new Obberel.UI.CheckBox();
            staticText11 = new Obberel.UI.StaticText();
            txtReportTitle = new Obberel.UI.EditText();
            lockMeasurmentDocDateCheckBox = new Obberel.UI.CheckBox();
            chkAlwaysUseGroupNumFromMsr = new Obberel.UI.CheckBox();
            chkLinkDocIntoApprovedMeasurement = new Obberel.UI.CheckBox();
            chkUseGroupNumFromMeasurement = new Obberel.UI.CheckBox();
            chkChangeWhsCodeInMsr = new Obberel.UI.CheckBox();
            chkChangeCenterCostInMensurement = new Obberel.UI.CheckBox();
            chkShowDownPaysByContract = new Obberel.UI.CheckBox();
            pageCompany = new DevExpress.XtraTab.XtraTabPage();
            btnDefault = new Obberel.UI.Button();
            btnEdit = new Obberel.UI.Button();
            btnRemove = new Obberel.UI.Button();
            btnNewCompany = new Obberel.UI.Button();
            cmdUser = new Obberel.UI.Button();
            cmdSameUser = new Obberel.UI.Button();
            cmdTestConection = new Obberel.UI.Button();
            grdComp = new Obberel.UI.DataGrid();
            viewComp = new DevExpress.XtraGrid.Views.Grid.GridView();
            xtraTabPagePatrimonyStock = new DevExpress.XtraTab.XtraTabPage();
            grdStockPatrimony = new Obberel.UI.DataGrid();
            viewStockPatrimony = new DevExpress.XtraGrid.Views.Grid.GridView();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            groupBox2 = new Obberel.UI.GroupBox();
            lbServiceLayerAddonRestart = new Obberel.UI.StaticText();
            txtServiceLayerPayloadPath = new Obberel.UI.EditTextButton();
            lbServiceLayerPayloadPath = new Obberel.UI.StaticText();
            chkSaveServiceLayerPayload = new Obberel.UI.CheckBox();
            lbServiceLayerServer = new Obberel.UI.StaticText();
            txtServiceLayerServer = new Obberel.UI.EditText();
            chkUseServiceLayer = new Obberel.UI.CheckBox();
            groupBox1 = new Obberel.UI.GroupBox();
            editTextHookId = new Obberel.UI.EditText();
            editTextHookName = new Obberel.UI.EditText();
            staticText13 = new Obberel.UI.StaticText();
            staticText12 = new Obberel.UI.StaticText();
            groupBoxContractWsParams = new Obberel.UI.GroupBox();
            buttonBranchItemGroup = new Obberel.UI.Button();
            chkEnableItemGroupInBranch = new Obberel.UI.CheckBox();
            chkUseDflWhsBranch = new Obberel.UI.CheckBox();
            chkEnableContract = new Obberel.UI.CheckBox();
            chkSaveCommentsAsHeader = new Obberel.UI.CheckBox();
            chkDateDeliveryByLeadTime = new Obberel.UI.CheckBox();
            groupBoxEmailConf = new Obberel.UI.GroupBox();
            bntSaveEmailConfs = new Obberel.UI.Button();
            buttonMailTest = new Obberel.UI.Button();
            editTextDomain = new Obberel.UI.EditText();
            editTextPort = new Obberel.UI.EditText();
            editTextSmtp = new Obberel.UI.EditText();
            staticTextDomain = new Obberel.UI.StaticText();
            editTextEmail = new Obberel.UI.EditText();
            staticTextSMTP = new Obberel.UI.StaticText();
            editTextPassword = new Obberel.UI.EditText();
            editTextEmailCopy = new Obberel.UI.EditText();
            checkBoxUserDefaultCredentials = new Obberel.UI.CheckBox();
            staticTextEmail = new Obberel.UI.StaticText();
            staticTextEmailCopy = new Obberel.UI.StaticText();
            staticTextSenha = new Obberel.UI.StaticText();
            staticTextPort = new Obberel.UI.StaticText();
            checkBoxSSL = new Obberel.UI.CheckBox();
            staticTextEmailAuthType = new Obberel.UI.StaticText();
            comboEmailAuthType = new Obberel.UI.ComboBox();
            groupBoxOAuthEmail = new Obberel.UI.GroupBox();
            staticTextOAuthProvider = new Obberel.UI.StaticText();
            comboEmailOAuthProvider = new Obberel.UI.ComboBox();
            staticTextOAuthClientId = new Obberel.UI.StaticText();
            editTextOAuthClientId = new Obberel.UI.EditText();
            staticTextOAuthClientSecret = new Obberel.UI.StaticText();
            editTextOAuthClientSecret = new Obberel.UI.EditText();
            staticTextOAuthTenantId = new Obberel.UI.StaticText();
            editTextOAuthTenantId = new Obberel.UI.EditText();
            btnConnectOAuthAccount = new Obberel.UI.Button();
            btnDisconnectOAuthAccount = new Obberel.UI.Button();
            staticTextOAuthStatus = new Obberel.UI.StaticText();
            btnDocNumber = new Obberel.UI.Button();
            btnAlternativeNumber = new Obberel.UI.Button();
            defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
            btnCreateUserTables = new Obberel.UI.Button();
            btnExportImport = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(tabSetting)).BeginInit();
            tabSetting.SuspendLayout();
            pageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRevenueTypeDefaultCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRevenueTypeDefaultDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDaysBeforeDueToBill.Properties)).BeginInit();
            groupBoxAutomaticBilling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProductSaleReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportServerAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueToConsiderLowOfDecimalQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueToConsiderLowOfDecimalBalance.Properties)).BeginInit();
            pageCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUsageCustomer.Properties)).BeginInit();
            pageProvider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhsCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhsName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxGuaranteeCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaxGuaranteeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxFreightItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUsageFreight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreightName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUsageSupplier.Properties)).BeginInit();
            tabPageMeasurement.SuspendLayout();
            groupBoxMeasurementProvider.SuspendLayout();
            groupBoxMeasurementGereral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReportTitle.Properties)).BeginInit();
            pageCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdComp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewComp)).BeginInit();
            xtraTabPagePatrimonyStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStockPatrimony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewStockPatrimony)).BeginInit();
            xtraTabPage1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceLayerPayloadPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceLayerServer.Properties)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTextHookId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextHookName.Properties)).BeginInit();
            groupBoxContractWsParams.SuspendLayout();
            groupBoxEmailConf.SuspendLayout();
            groupBoxOAuthEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEmailAuthType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEmailOAuthProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextOAuthClientId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextOAuthClientSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextOAuthTenantId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSmtp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextEmailCopy.Properties)).BeginInit();
            SuspendLayout();
            // 
            // cmdOk
            // 
            cmdOk.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            cmdOk.Location = new System.Drawing.Point(12, 509);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 0;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            cmdCancel.Location = new System.Drawing.Point(93, 509);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 0;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // tabSetting
            // 
            tabSetting.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right));
            tabSetting.AppearancePage.Header.Options.UseTextOptions = true;
            tabSetting.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tabSetting.Location = new System.Drawing.Point(12, 3);
            tabSetting.Name = "tabSetting";
            tabSetting.SelectedTabPage = pageGeneral;
            tabSetting.Size = new System.Drawing.Size(813, 500);
            tabSetting.TabIndex = 1;
            tabSetting.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            pageGeneral,
            pageCustomer,
            pageProvider,
            tabPageMeasurement,
            pageCompany,
            xtraTabPagePatrimonyStock,
            xtraTabPage1});
            tabSetting.TabPageWidth = 100;
            // 
            // pageGeneral
            // 
            pageGeneral.Appearance.Header.Options.UseTextOptions = true;
            pageGeneral.Appearance.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            pageGeneral.AutoScroll = true;
            pageGeneral.Controls.Add(chkRestrictDocMeasurementByClassification);
            pageGeneral.Controls.Add(chkFilterResponsibleWithCollaborator);
            pageGeneral.Controls.Add(chkRestrictCntModificationByClassification);
            pageGeneral.Controls.Add(chkSetContractLinesOnServiceAdditives);
            pageGeneral.Controls.Add(chkNotChangeDocParamsWithContractActived);
            pageGeneral.Controls.Add(chkInformDefaultReasonForCancellation);
            pageGeneral.Controls.Add(staticText10);
            pageGeneral.Controls.Add(txtRevenueTypeDefaultDesc);
            pageGeneral.Controls.Add(txtRevenueTypeDefaultCode);
            pageGeneral.Controls.Add(cboProductSaleReportType);
            pageGeneral.Controls.Add(lbProductSaleReportType);
            pageGeneral.Controls.Add(lbReportServerAddress);
            pageGeneral.Controls.Add(txtReportServerAddress);
            pageGeneral.Controls.Add(lblProjectDescLenght);
            pageGeneral.Controls.Add(staticText8);
            pageGeneral.Controls.Add(txtProjectDesc);
            pageGeneral.Controls.Add(txtValueToConsiderLowOfDecimalQuantity);
            pageGeneral.Controls.Add(staticText1);
            pageGeneral.Controls.Add(txtValueToConsiderLowOfDecimalBalance);
            pageGeneral.Controls.Add(staticText6);
            pageGeneral.Controls.Add(chkRestrictGuaranteeByClassification);
            pageGeneral.Controls.Add(chkRestrictDisagreementByClassification);
            pageGeneral.Controls.Add(chkRestrictApprovalByClassification);
            pageGeneral.Controls.Add(chkRestrictDownPaymentByClassification);
            pageGeneral.Controls.Add(chkRestrictAdditiveByClassification);
            pageGeneral.Controls.Add(chkRestrictMeasurementByClassification);
            pageGeneral.Controls.Add(chkRestrictAccessByClassification);
            pageGeneral.Controls.Add(chkDoNotViewCntLineWithoutBalance);
            pageGeneral.Controls.Add(chkDoNotViewCntLineDisTotal);
            pageGeneral.Controls.Add(chkNotChangeContractStatusWhenAddPartialDisag);
            pageGeneral.Controls.Add(chkUpdateContractPendingApproval);
            pageGeneral.Controls.Add(chkCalcDaysProratedFromLastInst);
            pageGeneral.Controls.Add(chkCloseCntWhenAddConclusionDisag);
            pageGeneral.Controls.Add(chkCleanFraction);
            pageGeneral.Controls.Add(chkShowsBranchChargesAssignedToTheConnectedSapUser);
            pageGeneral.Controls.Add(chkSetCenterCostInContractWhenSetInLine);
            pageGeneral.Controls.Add(chkAutomaticAlternativeNumber);
            pageGeneral.Controls.Add(chkCloseContractsWithBalance);
            pageGeneral.Controls.Add(chkRestrictContractByClassification);
            pageGeneral.Controls.Add(chkChangeTheDetailsOfTheContract);
            pageGeneral.Controls.Add(chkEditContractheaderFields);
            pageGeneral.Controls.Add(chkChangeCostCenterOnContractLine);
            pageGeneral.Controls.Add(chkExtendToBillingDate);
            pageGeneral.Controls.Add(chkContractAutomatic);
            pageGeneral.Controls.Add(chkRestrictProject);
            pageGeneral.Controls.Add(chkProjectInContract);
            pageGeneral.Controls.Add(chkCostCenter);
            pageGeneral.Controls.Add(checkBoxGuaranteeForceDisapprovalReason);
            pageGeneral.Controls.Add(checkBoxDisagreemntForceDisapprovalReason);
            pageGeneral.Controls.Add(checkBoxMsrForceDisapprovalReason);
            pageGeneral.Controls.Add(checkBoxDownPayForceDisapprovalReason);
            pageGeneral.Controls.Add(checkBoxAdditiveForceDisapprovalReason);
            pageGeneral.Controls.Add(staticTextForceInform);
            pageGeneral.Controls.Add(checkBoxContractForceDisapprovalReason);
            pageGeneral.Controls.Add(checkBoxUseTaxLogon);
            pageGeneral.Controls.Add(checkBoxContractFromQuotation);
            pageGeneral.Controls.Add(checkUnitMeasureItemCheckBox);
            pageGeneral.Controls.Add(transNotificationCheckedBox);
            pageGeneral.Controls.Add(isMandatoryDimentionContractCheckBox);
            pageGeneral.Controls.Add(chkUseDocumentApprovalProcess);
            pageGeneral.Name = "pageGeneral";
            pageGeneral.Size = new System.Drawing.Size(724, 473);
            pageGeneral.TabPageWidth = 80;
            pageGeneral.Text = "Geral";
            // 
            // chkRestrictDocMeasurementByClassification
            // 
            defaultToolTipController1.SetAllowHtmlText(chkRestrictDocMeasurementByClassification, DefaultBoolean.Default);
            chkRestrictDocMeasurementByClassification.AutoSize = true;
            chkRestrictDocMeasurementByClassification.DataSourceInformation = null;
            chkRestrictDocMeasurementByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkRestrictDocMeasurementByClassification.Location = new System.Drawing.Point(30, 219);
            chkRestrictDocMeasurementByClassification.Name = "chkRestrictDocMeasurementByClassification";
            chkRestrictDocMeasurementByClassification.Size = new System.Drawing.Size(266, 17);
            chkRestrictDocMeasurementByClassification.TabIndex = 113;
            chkRestrictDocMeasurementByClassification.Text = "Restringir documento de medição por classificação";
            chkRestrictDocMeasurementByClassification.UseVisualStyleBackColor = true;
            // 
            // chkFilterResponsibleWithCollaborator
            // 
            defaultToolTipController1.SetAllowHtmlText(chkFilterResponsibleWithCollaborator, DefaultBoolean.Default);
            chkFilterResponsibleWithCollaborator.AutoSize = true;
            chkFilterResponsibleWithCollaborator.DataSourceInformation = null;
            chkFilterResponsibleWithCollaborator.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkFilterResponsibleWithCollaborator.Location = new System.Drawing.Point(14, 254);
            chkFilterResponsibleWithCollaborator.Name = "chkFilterResponsibleWithCollaborator";
            chkFilterResponsibleWithCollaborator.Size = new System.Drawing.Size(266, 17);
            chkFilterResponsibleWithCollaborator.TabIndex = 112;
            chkFilterResponsibleWithCollaborator.Text = "Filtrar responsáveis com colaboradores vinculados";
            chkFilterResponsibleWithCollaborator.UseVisualStyleBackColor = true;
            // 
            // chkRestrictCntModificationByClassification
            // 
            defaultToolTipController1.SetAllowHtmlText(chkRestrictCntModificationByClassification, DefaultBoolean.Default);
            chkRestrictCntModificationByClassification.AutoSize = true;
            chkRestrictCntModificationByClassification.DataSourceInformation = null;
            chkRestrictCntModificationByClassification.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkRestrictCntModificationByClassification.Location = new System.Drawing.Point(30, 202);
            chkRestrictCntModificationByClassification.Name = "chkRestrictCntModificationByClassification";
            chkRestrictCntModificationByClassification.Size = new System.Drawing.Size(253, 17);
            chkRestrictCntModificationByClassification.TabIndex = 111;
            chkRestrictCntModificationByClassification.Text = "Restringir alteração contratual por classificação";
            chkRestrictCntModificationByClassification.UseVisualStyleBackColor = true;
            // 
            // chkSetContractLinesOnServiceAdditives
            // 
            defaultToolTipController1.SetAllowHtmlText(chkSetContractLinesOnServiceAdditives, DefaultBoolean.Default);
            chkSetContractLinesOnServiceAdditives.AutoSize = true;
            chkSetContractLinesOnServiceAdditives.DataSourceInformation = null;
            chkSetContractLinesOnServiceAdditives.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkSetContractLinesOnServiceAdditives.Location = new System.Drawing.Point(14, 722);
            chkSetContractLinesOnServiceAdditives.Name = "chkSetContractLinesOnServiceAdditives";
            chkSetContractLinesOnServiceAdditives.Size = new System.Drawing.Size(539, 17);
            chkSetContractLinesOnServiceAdditives.TabIndex = 110;
            chkSetContractLinesOnServiceAdditives.Text = "No aditivo de serviço, incluir automaticamente todos os itens ativos com a mesma " +
    "configuração do contrato";
            chkSetContractLinesOnServiceAdditives.UseVisualStyleBackColor = true;
            // 
            // chkNotChangeDocParamsWithContractActived
            // 
            defaultToolTipController1.SetAllowHtmlText(chkNotChangeDocParamsWithContractActived, DefaultBoolean.Default);
            chkNotChangeDocParamsWithContractActived.AutoSize = true;
            chkNotChangeDocParamsWithContractActived.DataSourceInformation = null;
            chkNotChangeDocParamsWithContractActived.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkNotChangeDocParamsWithContractActived.Location = new System.Drawing.Point(14, 469);
            chkNotChangeDocParamsWithContractActived.Name = "chkNotChangeDocParamsWithContractActived";
            chkNotChangeDocParamsWithContractActived.Size = new System.Drawing.Size(456, 17);
            chkNotChangeDocParamsWithContractActived.TabIndex = 109;
            chkNotChangeDocParamsWithContractActived.Text = "Não permitir alterar flags dos tipos de documentos após contrato ativo (Aba Docume" +
    "ntos)";
            chkNotChangeDocParamsWithContractActived.UseVisualStyleBackColor = true;
            // 
            // chkInformDefaultReasonForCancellation
            // 
            defaultToolTipController1.SetAllowHtmlText(chkInformDefaultReasonForCancellation, DefaultBoolean.Default);
            chkInformDefaultReasonForCancellation.AutoSize = true;
            chkInformDefaultReasonForCancellation.DataSourceInformation = null;
            chkInformDefaultReasonForCancellation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkInformDefaultReasonForCancellation.Location = new System.Drawing.Point(14, 704);
            chkInformDefaultReasonForCancellation.Name = "chkInformDefaultReasonForCancellation";
            chkInformDefaultReasonForCancellation.Size = new System.Drawing.Size(441, 17);
            chkInformDefaultReasonForCancellation.TabIndex = 108;
            chkInformDefaultReasonForCancellation.Text = "Obrigar informar \"Motivo Padrão\" para cancelamento de medição e distrato contratu" +
    "al;";
            chkInformDefaultReasonForCancellation.UseVisualStyleBackColor = true;
            // 
            // staticText10
            // 
            defaultToolTipController1.SetAllowHtmlText(staticText10, DefaultBoolean.Default);
            staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            staticText10.LinkedTo = txtRevenueTypeDefaultCode;
            staticText10.Location = new System.Drawing.Point(13, 835);
            staticText10.Name = "staticText10";
            staticText10.Size = new System.Drawing.Size(193, 17);
            staticText10.TabIndex = 102;
            staticText10.Text = "Tipo de receita padrão (Inf. Venda)";
            // 
            // groupBoxAutomaticBilling
            // 
            defaultToolTipController1.SetAllowHtmlText(groupBoxAutomaticBilling, DefaultBoolean.Default);
            groupBoxAutomaticBilling.Controls.Add(txtDaysBeforeDueToBill);
            groupBoxAutomaticBilling.Controls.Add(lbDaysBeforeDueToBill);
            groupBoxAutomaticBilling.Controls.Add(chkUseAutomaticInstallmentBilling);
            groupBoxAutomaticBilling.Location = new System.Drawing.Point(14, 755);
            groupBoxAutomaticBilling.Name = "groupBoxAutomaticBilling";
            groupBoxAutomaticBilling.Size = new System.Drawing.Size(480, 80);
            groupBoxAutomaticBilling.TabIndex = 90;
            groupBoxAutomaticBilling.TabStop = false;
            groupBoxAutomaticBilling.Text = "Faturamento Automático";
            // 
            // chkUseAutomaticInstallmentBilling
            // 
            defaultToolTipController1.SetAllowHtmlText(chkUseAutomaticInstallmentBilling, DefaultBoolean.Default);
            chkUseAutomaticInstallmentBilling.AutoSize = true;
            chkUseAutomaticInstallmentBilling.DataSourceInformation = null;
            chkUseAutomaticInstallmentBilling.Font = new System.Drawing.Font("Tahoma", 8.25F);
            chkUseAutomaticInstallmentBilling.Location = new System.Drawing.Point(10, 22);
            chkUseAutomaticInstallmentBilling.Name = "chkUseAutomaticInstallmentBilling";
            chkUseAutomaticInstallmentBilling.Size = new System.Drawing.Size(380, 17);
            chkUseAutomaticInstallmentBilling.TabIndex = 0;
            chkUseAutomaticInstallmentBilling.Text = "Utiliza processo de faturamento automático de itens parcelados";
            chkUseAutomaticInstallmentBilling.UseVisualStyleBackColor = true;
            // 
            // lbDaysBeforeDueToBill
            // 
            defaultToolTipController1.SetAllowHtmlText(lbDaysBeforeDueToBill, DefaultBoolean.Default);
            lbDaysBeforeDueToBill.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbDaysBeforeDueToBill.LinkedTo = txtDaysBeforeDueToBill;
            lbDaysBeforeDueToBill.Location = new System.Drawing.Point(10, 50);
            lbDaysBeforeDueToBill.Name = "lbDaysBeforeDueToBill";
            lbDaysBeforeDueToBill.Size = new System.Drawing.Size(193, 17);
            lbDaysBeforeDueToBill.TabIndex = 1;
            lbDaysBeforeDueToBill.Text = "Dias para faturar antes do vencimento";
            // 
            // txtDaysBeforeDueToBill
            // 
            txtDaysBeforeDueToBill.DataSourceInformation = null;
            txtDaysBeforeDueToBill.Location = new System.Drawing.Point(206, 48);
            txtDaysBeforeDueToBill.Name = "txtDaysBeforeDueToBill";
            this.txtDaysBeforeDueToBill.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDaysBeforeDueToBill.Properties.Appearance.Options.UseFont = true;
            this.txtDaysBeforeDueToBill.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDaysBeforeDueToBill.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDaysBeforeDueToBill.Properties.AutoHeight = false;
            this.txtDaysBeforeDueToBill.Properties.DisplayFormat.FormatString = "f0";
            this.txtDaysBeforeDueToBill.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDaysBeforeDueToBill.Properties.EditFormat.FormatString = "f0";
            this.txtDaysBeforeDueToBill.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDaysBeforeDueToBill.Size = new System.Drawing.Size(71, 17);
            txtDaysBeforeDueToBill.TabIndex = 2;
            // 
            // txtRevenueTypeDefaultCode
            // 
            txtRevenueTypeDefaultCode.DataSourceInformation = null;
            txtRevenueTypeDefaultCode.Location = new System.Drawing.Point(206, 835);
            txtRevenueTypeDefaultCode.Name = "txtRevenueTypeDefaultCode";
            this.txtRevenueTypeDefaultCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRevenueTypeDefaultCode.Properties.Appearance.Options.UseFont = true;
            this.txtRevenueTypeDefaultCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRevenueTypeDefaultCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRevenueTypeDefaultCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRevenueTypeDefaultCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRevenueTypeDefaultCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRevenueTypeDefaultCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRevenueTypeDefaultCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRevenueTypeDefaultCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRevenueTypeDefaultCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRevenueTypeDefaultCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRevenueTypeDefaultCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRevenueTypeDefaultCode.Properties.AutoHeight = false;
            this.txtRevenueTypeDefaultCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtRevenueTypeDefaultCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRevenueTypeDefaultCode.Properties.EditFormat.FormatString = "f0";
            this.txtRevenueTypeDefaultCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtRevenueTypeDefaultCode.Size = new System.Drawing.Size(71, 17);
            txtRevenueTypeDefaultCode.TabIndex = 100;
            txtRevenueTypeDefaultCode.ToolTip = "Parâmetro utilizado em ContractOneWS.";
            // 
            // txtRevenueTypeDefaultDesc
            // 
            txtRevenueTypeDefaultDesc.DataSourceInformation = null;
            txtRevenueTypeDefaultDesc.Location = new System.Drawing.Point(278, 835);
            txtRevenueTypeDefaultDesc.Name = "txtRevenueTypeDefaultDesc";
            this.txtRevenueTypeDefaultDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRevenueTypeDefaultDesc.Properties.Appearance.Options.UseFont = true;
            this.txtRevenueTypeDefaultDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRevenueTypeDefaultDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtRevenueTypeDefaultDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRevenueTypeDefaultDesc.Properties.AutoHeight = false;
            this.txtRevenueTypeDefaultDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtRevenueTypeDefaultDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtRevenueTypeDefaultDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRevenueTypeDefaultDesc.Properties.EditFormat.FormatString = "f0";
            this.txtRevenueTypeDefaultDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtRevenueTypeDefaultDesc.Size = new System.Drawing.Size(275, 17);
            txtRevenueTypeDefaultDesc.TabIndex = 101;
            // 
            // cboProductSaleReportType
            // 
            cboProductSaleReportType.DataSourceInformation = null;
            cboProductSaleReportType.Location = new System.Drawing.Point(206, 817);
            cboProductSaleReportType.Name = "cboProductSaleReportType";
            this.cboProductSaleReportType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboProductSaleReportType.Properties.Appearance.Options.UseFont = true;
            this.cboProductSaleReportType.Properties.AutoHeight = false;
            this.cboProductSaleReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboProductSaleReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cboProductSaleReportType.ShowTextCombo = Obberel.UI.eShowTextCombo.notShowWhithValue;
            cboProductSaleReportType.Size = new System.Drawing.Size(184, 17);
            cboProductSaleReportType.TabIndex = 107;
            cboProductSaleReportType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // lbProductSaleReportType
            // 
            defaultToolTipController1.SetAllowHtmlText(lbProductSaleReportType, DefaultBoolean.Default);
            lbProductSaleReportType.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbProductSaleReportType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            lbProductSaleReportType.LinkedTo = cboProductSaleReportType;
            lbProductSaleReportType.Location = new System.Drawing.Point(13, 817);
            lbProductSaleReportType.Name = "lbProductSaleReportType";
            lbProductSaleReportType.Size = new System.Drawing.Size(193, 17);
            lbProductSaleReportType.TabIndex = 106;
            lbProductSaleReportType.Text = "Tipo de informativo de venda padrão";
            // 
            // lbReportServerAddress
            // 
            defaultToolTipController1.SetAllowHtmlText(lbReportServerAddress, DefaultBoolean.Default);
            lbReportServerAddress.Font = new System.Drawing.Font("Tahoma", 8.25F);
            lbReportServerAddress.LinkedTo = txtReportServerAddress;
            lbReportServerAddress.Location = new System.Drawing.Point(13, 799);
            lbReportServerAddress.Name = "lbReportServerAddress";
            lbReportServerAddress.Size = new System.Drawing.Size(193, 17);
            lbReportServerAddress.TabIndex = 99;
            lbReportServerAddress.Text = "Servidor (Relatórios Hana)";
            // 
            // txtReportServerAddress
            // 
            txtReportServerAddress.DataSourceInformation = null;
            txtReportServerAddress.DecimalPlaces = 6;
            txtReportServerAddress.Location = new System.Drawing.Point(206, 799);

            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();
        }
    }
}
