namespace ContractOne.UI.Contracts
{
    partial class ContractApprovalForm
    {
        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractApprovalForm));
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();

            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarControlContract = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupContracts = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPending = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractPending = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractApproved = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractRepproval = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemShowFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemShowContractInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemHideAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupAdditive = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPendingAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovedAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReprovedAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllAdditives = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupDownpayment = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPendingDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingAppDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovalDownpmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReprovedDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupMeasurement = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPendingMsr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrPending = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrApproval = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrReproved = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllMsr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupDisagrament = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPendingDis = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovalDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDisagrReproved = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupGuarantee = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPendingGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovalGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReprovedGuarante = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupMeasurementDocAttach = new DevExpress.XtraNavBar.NavBarGroup();
            this.barAprovalDocPending = new DevExpress.XtraNavBar.NavBarItem();
            this.barAprovalDocAproved = new DevExpress.XtraNavBar.NavBarItem();
            this.barAprovalDocRejected = new DevExpress.XtraNavBar.NavBarItem();
            this.barAprovalDocAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupContractModification = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemMyPendingContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovedContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReprovedContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllContractModifications = new DevExpress.XtraNavBar.NavBarItem();
            this.spliContainerGeral = new Obberel.UI.SpliContainer();
            this.panelFilterAndContractInfo = new System.Windows.Forms.Panel();
            this.panelContractInfo = new System.Windows.Forms.Panel();
            this.editTextDownPay = new Obberel.UI.EditText();
            this.staticTextDownPay = new Obberel.UI.StaticText();
            this.editTextGuaranteeBalance = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.LinkedButtonContract = new Obberel.UI.LinkedButton();
            this.editTextContractValue = new Obberel.UI.EditText();
            this.staticText70 = new Obberel.UI.StaticText();
            this.staticText69 = new Obberel.UI.StaticText();
            this.linkedButtonContractBalance = new Obberel.UI.LinkedButton();
            this.editTextContractDiscountTotal = new Obberel.UI.EditText();
            this.staticText40 = new Obberel.UI.StaticText();
            this.staticText41 = new Obberel.UI.StaticText();
            this.editTextContractDesagreement = new Obberel.UI.EditText();
            this.staticText42 = new Obberel.UI.StaticText();
            this.staticText43 = new Obberel.UI.StaticText();
            this.editTextContractMsrTotal = new Obberel.UI.EditText();
            this.staticText44 = new Obberel.UI.StaticText();
            this.staticText45 = new Obberel.UI.StaticText();
            this.staticText46 = new Obberel.UI.StaticText();
            this.editTextContractAddiviteTotal = new Obberel.UI.EditText();
            this.staticText47 = new Obberel.UI.StaticText();
            this.editTextContractInitValue = new Obberel.UI.EditText();
            this.staticText48 = new Obberel.UI.StaticText();
            this.editTextContractBalance = new Obberel.UI.EditText();
            this.editTextContractInitMsr = new Obberel.UI.EditText();
            this.linkedButtonContractDisagrement = new Obberel.UI.LinkedButton();
            this.staticText49 = new Obberel.UI.StaticText();
            this.editTextContract = new Obberel.UI.EditText();
            this.staticText50 = new Obberel.UI.StaticText();
            this.staticText51 = new Obberel.UI.StaticText();
            this.staticText52 = new Obberel.UI.StaticText();
            this.staticText53 = new Obberel.UI.StaticText();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.contractLinkedButton = new Obberel.UI.LinkedButton();
            this.staticTextActiveStatus = new Obberel.UI.StaticText();
            this.editTextButtonContractCardName = new Obberel.UI.EditTextButton();
            this.editTextContractId = new Obberel.UI.EditText();
            this.contractStatic = new Obberel.UI.StaticText();
            this.editTextSerchValue = new Obberel.UI.EditText();
            this.staticText32 = new Obberel.UI.StaticText();
            this.editTextCompanyId = new Obberel.UI.EditText();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.staticText33 = new Obberel.UI.StaticText();
            this.buttonList = new Obberel.UI.Button();
            this.editTextButtonCompanyContract = new Obberel.UI.EditTextButton();
            this.staticText35 = new Obberel.UI.StaticText();
            this.editTextProjectCode = new Obberel.UI.EditText();
            this.editTextButtonProjectName = new Obberel.UI.EditTextButton();
            this.tabControlContract = new Obberel.UI.TabControl();
            this.xtraTabPageContract = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerContract = new Obberel.UI.SpliContainer();
            this.dataGridContract = new Obberel.UI.DataGrid();
            this.gridViewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlApprovalFlowContract = new Obberel.UI.TabControl();
            this.xtraTabPageContractApprovalSeq = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.buttonContractCorrection = new Obberel.UI.Button();
            this.buttonContractDisapproval = new Obberel.UI.Button();
            this.buttonContractApproval = new Obberel.UI.Button();
            this.dataGridContractApprovalFlow = new Obberel.UI.DataGrid();
            this.gridViewContractApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageContractLines = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridContractLines = new Obberel.UI.DataGrid();
            this.gridViewContractLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageContractGuarantee = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridContractTax = new Obberel.UI.DataGrid();
            this.gridViewContractTax = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageAdditive = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerAdditive = new Obberel.UI.SpliContainer();
            this.dataGridAdditive = new Obberel.UI.DataGrid();
            this.gridViewAdditive = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlApprovalFlowAdditive = new Obberel.UI.TabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.buttonAdditiveCorrection = new Obberel.UI.Button();
            this.buttonAdditiveDisaproval = new Obberel.UI.Button();
            this.buttonAdditiveAdd = new Obberel.UI.Button();
            this.dataGridAdditiveSeq = new Obberel.UI.DataGrid();
            this.gridViewAddiveSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridAdditiveLine = new Obberel.UI.DataGrid();
            this.gridViewAdditiveLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageDownPmt = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerDownPay = new Obberel.UI.SpliContainer();
            this.dataGridDownPayment = new Obberel.UI.DataGrid();
            this.gridViewDownPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlApprovalFlowDownPay = new Obberel.UI.TabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox3 = new Obberel.UI.GroupBox();
            this.buttonDownPmtDisaproval = new Obberel.UI.Button();
            this.buttonDownPmtAproval = new Obberel.UI.Button();
            this.dataGridDownPaymentSeq = new Obberel.UI.DataGrid();
            this.gridViewDownPaymentSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerMsr = new Obberel.UI.SpliContainer();
            this.dataGridMsr = new Obberel.UI.DataGrid();
            this.gridViewMsr = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlApprovalFlowMsr = new Obberel.UI.TabControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox4 = new Obberel.UI.GroupBox();
            this.buttonMsrCorrection = new Obberel.UI.Button();
            this.buttonMsrDisaproval = new Obberel.UI.Button();
            this.buttonMsrApproval = new Obberel.UI.Button();
            this.dataGridMsrSeq = new Obberel.UI.DataGrid();
            this.gridViewMsrSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridMsrLine = new Obberel.UI.DataGrid();
            this.gridViewMsrLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageDisagrament = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerDisagreement = new Obberel.UI.SpliContainer();
            this.dataGridDisagr = new Obberel.UI.DataGrid();
            this.gridViewDisagreement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlApprovalFlowDisagrement = new Obberel.UI.TabControl();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox5 = new Obberel.UI.GroupBox();
            this.buttonDisagrCorrection = new Obberel.UI.Button();
            this.buttonDisagrDisaproval = new Obberel.UI.Button();
            this.buttonDisagrApproval = new Obberel.UI.Button();
            this.dataGridDisagrSeq = new Obberel.UI.DataGrid();
            this.gridViewDisagrSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridDisagrLine = new Obberel.UI.DataGrid();
            this.gridViewDisagrLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageGuarantee = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerGuarantee = new Obberel.UI.SpliContainer();
            this.dataGridGuarantee = new Obberel.UI.DataGrid();
            this.gridViewGuarantee = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlApprovalFlowGuarante = new Obberel.UI.TabControl();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox6 = new Obberel.UI.GroupBox();
            this.buttonGuaranteeDisaproval = new Obberel.UI.Button();
            this.buttonGuaranteeApproval = new Obberel.UI.Button();
            this.dataGridGuaranteeSeq = new Obberel.UI.DataGrid();
            this.gridViewGuaranteeSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageMeasurementDocAttach = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.dataGridMsrDoc = new Obberel.UI.DataGrid();
            this.gridViewMsrDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPage9 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox7 = new Obberel.UI.GroupBox();
            this.buttonDoc = new Obberel.UI.Button();
            this.buttonMsrDocDisaproval = new Obberel.UI.Button();
            this.buttonMsrDocApproval = new Obberel.UI.Button();
            this.dataGridMsrDocSeq = new Obberel.UI.DataGrid();
            this.gridViewMsrDocSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageContractModification = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer13 = new Obberel.UI.SpliContainer();
            this.gridContractModification = new Obberel.UI.DataGrid();
            this.viewContractModification = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl2 = new Obberel.UI.TabControl();
            this.xtraTabPageContractModificationApproval = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox8 = new Obberel.UI.GroupBox();
            this.buttonContractModificationCorrection = new Obberel.UI.Button();
            this.buttonMContractModificationDisaproval = new Obberel.UI.Button();
            this.buttonContractModificationApproval = new Obberel.UI.Button();
            this.gridContractModificationSeq = new Obberel.UI.DataGrid();
            this.viewContractModificationSeq = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageContractModificationLine = new DevExpress.XtraTab.XtraTabPage();
            this.gridContractModificationLine = new Obberel.UI.DataGrid();
            this.viewContractModificationLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonOK = new Obberel.UI.Button();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGeral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGeral.Panel1)).BeginInit();
            this.spliContainerGeral.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGeral.Panel2)).BeginInit();
            this.spliContainerGeral.Panel2.SuspendLayout();
            this.spliContainerGeral.SuspendLayout();
            this.panelFilterAndContractInfo.SuspendLayout();
            this.panelContractInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDownPay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextGuaranteeBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractDiscountTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractDesagreement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractMsrTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractAddiviteTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractInitValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractInitMsr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContract.Properties)).BeginInit();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSerchValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCompanyContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextProjectCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonProjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlContract)).BeginInit();
            this.tabControlContract.SuspendLayout();
            this.xtraTabPageContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerContract.Panel1)).BeginInit();
            this.spliContainerContract.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerContract.Panel2)).BeginInit();
            this.spliContainerContract.Panel2.SuspendLayout();
            this.spliContainerContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlApprovalFlowContract)).BeginInit();
            this.tabControlApprovalFlowContract.SuspendLayout();
            this.xtraTabPageContractApprovalSeq.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractApprovalFlow)).BeginInit();
            this.xtraTabPageContractLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractLines)).BeginInit();
            this.xtraTabPageContractGuarantee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractTax)).BeginInit();
            this.xtraTabPageAdditive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAdditive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAdditive.Panel1)).BeginInit();
            this.spliContainerAdditive.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAdditive.Panel2)).BeginInit();
            this.spliContainerAdditive.Panel2.SuspendLayout();
            this.spliContainerAdditive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAdditive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdditive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlApprovalFlowAdditive)).BeginInit();
            this.tabControlApprovalFlowAdditive.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAdditiveSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAddiveSeq)).BeginInit();
            this.xtraTabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAdditiveLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdditiveLine)).BeginInit();
            this.xtraTabPageDownPmt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerDownPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerDownPay.Panel1)).BeginInit();
            this.spliContainerDownPay.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerDownPay.Panel2)).BeginInit();
            this.spliContainerDownPay.Panel2.SuspendLayout();
            this.spliContainerDownPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDownPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDownPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlApprovalFlowDownPay)).BeginInit();
            this.tabControlApprovalFlowDownPay.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDownPaymentSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDownPaymentSeq)).BeginInit();
            this.xtraTabPageMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerMsr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerMsr.Panel1)).BeginInit();
            this.spliContainerMsr.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerMsr.Panel2)).BeginInit();
            this.spliContainerMsr.Panel2.SuspendLayout();
            this.spliContainerMsr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlApprovalFlowMsr)).BeginInit();
            this.tabControlApprovalFlowMsr.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsrSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrSeq)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrLine)).BeginInit();
            this.xtraTabPageDisagrament.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerDisagreement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerDisagreement.Panel1)).BeginInit();
            this.spliContainerDisagreement.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerDisagreement.Panel2)).BeginInit();
            this.spliContainerDisagreement.Panel2.SuspendLayout();
            this.spliContainerDisagreement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDisagr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisagreement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlApprovalFlowDisagrement)).BeginInit();
            this.tabControlApprovalFlowDisagrement.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDisagrSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisagrSeq)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDisagrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisagrLine)).BeginInit();
            this.xtraTabPageGuarantee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGuarantee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGuarantee.Panel1)).BeginInit();
            this.spliContainerGuarantee.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerGuarantee.Panel2)).BeginInit();
            this.spliContainerGuarantee.Panel2.SuspendLayout();
            this.spliContainerGuarantee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGuarantee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGuarantee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlApprovalFlowGuarante)).BeginInit();
            this.tabControlApprovalFlowGuarante.SuspendLayout();
            this.xtraTabPage7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGuaranteeSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGuaranteeSeq)).BeginInit();
            this.xtraTabPageMeasurementDocAttach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsrDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsrDocSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrDocSeq)).BeginInit();
            this.xtraTabPageContractModification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer13.Panel1)).BeginInit();
            this.spliContainer13.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer13.Panel2)).BeginInit();
            this.spliContainer13.Panel2.SuspendLayout();
            this.spliContainer13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractModification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractModification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.xtraTabPageContractModificationApproval.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractModificationSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractModificationSeq)).BeginInit();
            this.xtraTabPageContractModificationLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractModificationLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractModificationLine)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.Location = new System.Drawing.Point(6, 0);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.navBarControlContract);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.spliContainerGeral);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(1176, 555);
            this.spliContainer1.SplitterPosition = 152;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarControlContract
            // 
            this.navBarControlContract.ActiveGroup = this.navBarGroupContracts;
            this.navBarControlContract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlContract.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupContracts,
            this.navBarGroupAdditive,
            this.navBarGroupDownpayment,
            this.navBarGroupMeasurement,
            this.navBarGroupDisagrament,
            this.navBarGroupGuarantee,
            this.navBarGroupMeasurementDocAttach,
            this.navBarGroupContractModification});
            this.navBarControlContract.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemContractPending,
            this.navBarItemContractRepproval,
            this.navBarItemPendingGuarantee,
            this.navBarItemPendingAdditive,
            this.navBarItemPendingAppDownPmt,
            this.navBarItemApprovalDownpmt,
            this.navBarItemReprovedDownPmt,
            this.navBarItemMsrPending,
            this.navBarItemMsrApproval,
            this.navBarItemMsrReproved,
            this.navBarItemPendingDisagr,
            this.navBarItemApprovalDisagr,
            this.navBarItemApprovalGuarantee,
            this.navBarItemReprovedGuarante,
            this.navBarItemContractApproved,
            this.navBarItemApprovedAdditive,
            this.navBarItemReprovedAdditive,
            this.navBarItemDisagrReproved,
            this.navBarItemContractAll,
            this.navBarItemAllAdditives,
            this.navBarItemAllDownPmt,
            this.navBarItemAllMsr,
            this.navBarItemAllDisagr,
            this.navBarItemAllGuarantee,
            this.navBarSeparatorItem1,
            this.navBarItemShowFilter,
            this.navBarItemShowContractInfo,
            this.navBarItemHideAll,
            this.navBarItemMyPending,
            this.navBarItemMyPendingAdditive,
            this.navBarItemMyPendingDownPmt,
            this.navBarItemMyPendingMsr,
            this.navBarItemMyPendingDis,
            this.navBarItemMyPendingGuarantee,
            this.barAprovalDocPending,
            this.barAprovalDocAproved,
            this.barAprovalDocRejected,
            this.barAprovalDocAll,
            this.navBarItemMyPendingContractModification,
            this.navBarItemPendingContractModification,
            this.navBarItemApprovedContractModification,
            this.navBarItemReprovedContractModification,
            this.navBarItemAllContractModifications});
            this.navBarControlContract.Location = new System.Drawing.Point(0, 0);
            this.navBarControlContract.Name = "navBarControlContract";
            this.navBarControlContract.OptionsNavPane.ExpandedWidth = 152;
            this.navBarControlContract.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlContract.Size = new System.Drawing.Size(152, 555);
            this.navBarControlContract.TabIndex = 0;
            this.navBarControlContract.Text = "navBarControl1";
            // 
            // navBarGroupContracts
            // 
            this.navBarGroupContracts.Caption = "Contrato";
            this.navBarGroupContracts.Expanded = true;
            this.navBarGroupContracts.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractPending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractApproved),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractRepproval),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowContractInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHideAll)});
            this.navBarGroupContracts.Name = "navBarGroupContracts";
            toolTipTitleItem1.Text = "Contratos";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Fornece acesso a operações de visualização, inserção e edição de contratos";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.navBarGroupContracts.SuperTip = superToolTip1;
            // 
            // navBarItemMyPending
            // 
            this.navBarItemMyPending.Caption = "Meus Pendentes";
            this.navBarItemMyPending.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPending.ImageOptions.SmallImage")));
            this.navBarItemMyPending.Name = "navBarItemMyPending";
            toolTipTitleItem4.Text = "Meus Pendentes";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Lista apenas os contratos que estão pendentes para a aprovação do usuário logado." +
    "";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.navBarItemMyPending.SuperTip = superToolTip4;
            this.navBarItemMyPending.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPending_LinkClicked);
            // 
            // navBarItemContractPending
            // 
            this.navBarItemContractPending.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.navBarItemContractPending.Appearance.Options.UseBorderColor = true;
            this.navBarItemContractPending.Caption = "Pendentes";
            this.navBarItemContractPending.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemContractPending.ImageOptions.SmallImage")));
            this.navBarItemContractPending.Name = "navBarItemContractPending";
            toolTipTitleItem5.Text = "Contratos Pendentes";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Possibilita listar todos os contratos que estão pendentes para aprovação";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.navBarItemContractPending.SuperTip = superToolTip5;
            this.navBarItemContractPending.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractPending_LinkClicked);
            // 
            // navBarItemContractApproved
            // 
            this.navBarItemContractApproved.Caption = "Aprovados";
            this.navBarItemContractApproved.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
            this.navBarItemContractApproved.Name = "navBarItemContractApproved";
            this.navBarItemContractApproved.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractApproved_LinkClicked);
            // 
            // navBarItemContractRepproval
            // 
            this.navBarItemContractRepproval.Caption = "Reprovados";
            this.navBarItemContractRepproval.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
            this.navBarItemContractRepproval.Name = "navBarItemContractRepproval";
            this.navBarItemContractRepproval.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractRepproval_LinkClicked);
            // 
            // navBarItemContractAll
            // 
            this.navBarItemContractAll.Caption = "Todos";
            this.navBarItemContractAll.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
            this.navBarItemContractAll.Name = "navBarItemContractAll";
            this.navBarItemContractAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractAll_LinkClicked);
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemShowFilter
            // 
            this.navBarItemShowFilter.Caption = "Filtro";
            this.navBarItemShowFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemShowFilter.ImageOptions.LargeImage")));
            this.navBarItemShowFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemShowFilter.ImageOptions.SmallImage")));
            this.navBarItemShowFilter.Name = "navBarItemShowFilter";
            toolTipTitleItem6.Text = "Exibir filtro de busca.";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Permite filtrar os itens de acordo com os dados informados.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.navBarItemShowFilter.SuperTip = superToolTip6;
            this.navBarItemShowFilter.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemShowFilter_LinkClicked);
            // 
            // navBarItemShowContractInfo
            // 
            this.navBarItemShowContractInfo.Caption = "Info";
            this.navBarItemShowContractInfo.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemShowContractInfo.ImageOptions.SmallImage")));
            this.navBarItemShowContractInfo.Name = "navBarItemShowContractInfo";
            toolTipTitleItem7.Text = "Exibir informações do contrato.";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Permite visualizar informações do contrato selecionado na grid.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.navBarItemShowContractInfo.SuperTip = superToolTip7;
            this.navBarItemShowContractInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemShowContractInfo_LinkClicked);
            // 
            // navBarItemHideAll
            // 
            this.navBarItemHideAll.Caption = "Ocultar";
            this.navBarItemHideAll.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemHideAll.ImageOptions.SmallImage")));
            this.navBarItemHideAll.Name = "navBarItemHideAll";
            toolTipTitleItem8.Text = "Ocultar";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Permite ocultar o filtro de buscas e as informações do contrato, deixando mais es" +
    "paço na tela para visualizar as Grids.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.navBarItemHideAll.SuperTip = superToolTip8;
            this.navBarItemHideAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemHideAll_LinkClicked);
            // 
            // navBarGroupAdditive
            // 
            this.navBarGroupAdditive.Caption = "Aditivos";
            this.navBarGroupAdditive.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPendingAdditive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingAdditive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovedAdditive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReprovedAdditive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllAdditives),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowContractInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHideAll)});
            this.navBarGroupAdditive.Name = "navBarGroupAdditive";
            superToolTip9.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem9.Text = "Aditivos";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Acesso a operações de aditivos contratuais";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.navBarGroupAdditive.SuperTip = superToolTip9;
            // 
            // navBarItemMyPendingAdditive
            // 
            this.navBarItemMyPendingAdditive.Caption = "Meus Pendentes";
            this.navBarItemMyPendingAdditive.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingAdditive.ImageOptions.SmallImage")));
            this.navBarItemMyPendingAdditive.Name = "navBarItemMyPendingAdditive";
            this.navBarItemMyPendingAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPendingAdditive_LinkClicked);
            // 
            // navBarItemPendingAdditive
            // 
            this.navBarItemPendingAdditive.Caption = "Pendentes";
            this.navBarItemPendingAdditive.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemPendingAdditive.ImageOptions.SmallImage")));
            this.navBarItemPendingAdditive.Name = "navBarItemPendingAdditive";
            this.navBarItemPendingAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingAdditive_LinkClicked);
            // 
            // navBarItemApprovedAdditive
            // 
            this.navBarItemApprovedAdditive.Caption = "Aprovados";
            this.navBarItemApprovedAdditive.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
            this.navBarItemApprovedAdditive.Name = "navBarItemApprovedAdditive";
            this.navBarItemApprovedAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovedAdditive_LinkClicked);
            // 
            // navBarItemReprovedAdditive
            // 
            this.navBarItemReprovedAdditive.Caption = "Reprovados";
            this.navBarItemReprovedAdditive.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
            this.navBarItemReprovedAdditive.Name = "navBarItemReprovedAdditive";
            this.navBarItemReprovedAdditive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReprovedAdditive_LinkClicked);
            // 
            // navBarItemAllAdditives
            // 
            this.navBarItemAllAdditives.Caption = "Todos";
            this.navBarItemAllAdditives.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
            this.navBarItemAllAdditives.Name = "navBarItemAllAdditives";
            this.navBarItemAllAdditives.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllAdditives_LinkClicked);
            // 
            // navBarGroupDownpayment
            // 
            this.navBarGroupDownpayment.Caption = "Adiantamento";
            this.navBarGroupDownpayment.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPendingDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemPendingAppDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemApprovalDownpmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReprovedDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllDownPmt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowContractInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHideAll)});
            this.navBarGroupDownpayment.Name = "navBarGroupDownpayment";
            toolTipTitleItem10.Text = "Adiantamentos";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Acesso a operações de adiantamento do fornecedor";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.navBarGroupDownpayment.SuperTip = superToolTip10;
            // 
            // navBarItemMyPendingDownPmt
            // 
            this.navBarItemMyPendingDownPmt.Caption = "Meus Pendentes";
            this.navBarItemMyPendingDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingDownPmt.ImageOptions.SmallImage")));
            this.navBarItemMyPendingDownPmt.Name = "navBarItemMyPendingDownPmt";
            this.navBarItemMyPendingDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPendingDownPmt_LinkClicked);
            // 
            // navBarItemPendingAppDownPmt
            // 
            this.navBarItemPendingAppDownPmt.Caption = "Pendentes";
            this.navBarItemPendingAppDownPmt.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemPendingAppDownPmt.ImageOptions.SmallImage")));
            this.navBarItemPendingAppDownPmt.Name = "navBarItemPendingAppDownPmt";
            this.navBarItemPendingAppDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemPendingAppDownPmt_LinkClicked);
            // 
            // navBarItemApprovalDownpmt
            // 
            this.navBarItemApprovalDownpmt.Caption = "Aprovados";
            this.navBarItemApprovalDownpmt.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
            this.navBarItemApprovalDownpmt.Name = "navBarItemApprovalDownpmt";
            this.navBarItemApprovalDownpmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemApprovalDownpmt_LinkClicked);
            // 
            // navBarItemReprovedDownPmt
            // 
            this.navBarItemReprovedDownPmt.Caption = "Reprovados";
            this.navBarItemReprovedDownPmt.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
            this.navBarItemReprovedDownPmt.Name = "navBarItemReprovedDownPmt";
            this.navBarItemReprovedDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReprovedDownPmt_LinkClicked);
            // 
            // navBarItemAllDownPmt
            // 
            this.navBarItemAllDownPmt.Caption = "Todos";
            this.navBarItemAllDownPmt.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
            this.navBarItemAllDownPmt.Name = "navBarItemAllDownPmt";
            this.navBarItemAllDownPmt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllDownPmt_LinkClicked);
            // 
            // navBarGroupMeasurement
            // 
            this.navBarGroupMeasurement.Caption = "Medições";
            this.navBarGroupMeasurement.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMyPendingMsr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrPending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrApproval),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrReproved),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemAllMsr),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemShowContractInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemHideAll)});
            this.navBarGroupMeasurement.Name = "navBarGroupMeasurement";
            toolTipTitleItem13.Text = "Medições";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Acesso a operações de medição do contrato selecionado";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.navBarGroupMeasurement.SuperTip = superToolTip13;
            // 
            // navBarItemMyPendingMsr
            // 
            this.navBarItemMyPendingMsr.Caption = "Meus Pendentes";
            this.navBarItemMyPendingMsr.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMyPendingMsr.ImageOptions.SmallImage")));
            this.navBarItemMyPendingMsr.Name = "navBarItemMyPendingMsr";
            this.navBarItemMyPendingMsr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMyPendingMsr_LinkClicked);
            // 
            // navBarItemMsrPending
            // 
            this.navBarItemMsrPending.Caption = "Pendentes";
            this.navBarItemMsrPending.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemMsrPending.ImageOptions.SmallImage")));
            this.navBarItemMsrPending.Name = "navBarItemMsrPending";
            this.navBarItemMsrPending.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrPending_LinkClicked);
            // 
            // navBarItemMsrApproval
            // 
            this.navBarItemMsrApproval.Caption = "Aprovadas";
            this.navBarItemMsrApproval.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406314929_finished_work17x17;
            this.navBarItemMsrApproval.Name = "navBarItemMsrApproval";
            this.navBarItemMsrApproval.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrApproval_LinkClicked);
            // 
            // navBarItemMsrReproved
            // 
            this.navBarItemMsrReproved.Caption = "Reprovadas";
            this.navBarItemMsrReproved.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311582_folder_red;
            this.navBarItemMsrReproved.Name = "navBarItemMsrReproved";
            this.navBarItemMsrReproved.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrReproved_LinkClicked);
            // 
            // navBarItemAllMsr
            // 
            this.navBarItemAllMsr.Caption = "Todos";
            this.navBarItemAllMsr.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
            this.navBarItemAllMsr.Name = "navBarItemAllMsr";
            this.navBarItemAllMsr.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemAllMsr_LinkClicked);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
