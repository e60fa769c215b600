namespace ContractOne.UI.Contracts
{

    public partial class ContractManagerForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        #region Methods

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractManagerForm));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarControlContract = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupContracts = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemContractAll = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractActive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractPending = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractApproved = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractRepproval = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemContractNew = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractView = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractCancel = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractActivate = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractLock = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractClose = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractReleaseService = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractCorrection = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractOpenRequestSales = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDraft = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemContractsActivate = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrLog = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupAdditive = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAllAdditives = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveApproved = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditivePending = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveReproved = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemNewAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveCorrection = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemNewAdditiveAdjust = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemNewAdditiveData = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarAddReactivationAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarAddMultipleAdjustments = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAdditiveBusinessPartner = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarAddBatchAdditive = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupDownpayment = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAllDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingAppDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovalDownpmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDownPmtProvisioned = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCanceledDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemNewDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemShowDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCancelDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProvisioneDownPmt = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupMeasurement = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAllMsr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrPending = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrApproval = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrCanceled = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem4 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemMsrNew = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrEdit = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrCancel = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrProvisione = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrCorrection = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupDisagrament = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAllDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDisapprovedDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovalDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem5 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemNewDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEditDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCancelDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCorrectionDisagr = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupGuarantee = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAllGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovalGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCanceledGuarante = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem6 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemNewGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEditGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCancelGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem7 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemProvGuarantee = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupContractModification = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAllContractModifications = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemPendingContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApprovedContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReprovedContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem8 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemNewContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemViewContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemEditContractModification = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemApportionmentNew = new DevExpress.XtraNavBar.NavBarItem();
            this.spliContainerSumary = new Obberel.UI.SpliContainer();
            this.panelContractInfo = new System.Windows.Forms.Panel();
            this.editTextDownPay = new Obberel.UI.EditText();
            this.staticTextDownPay = new Obberel.UI.StaticText();
            this.editTextGuaranteeBalance = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.LinkedButtonContract = new Obberel.UI.LinkedButton();
            this.editTextContractValue = new Obberel.UI.EditText();
            this.staticText70 = new Obberel.UI.StaticText();
            this.staticText69 = new Obberel.UI.StaticText();
            this.linkedButtonContractBalance = new Obberel.UI.LinkedButton();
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
            this.tabControlContract = new Obberel.UI.TabControl();
            this.xtraTabPageContract = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainerContract = new Obberel.UI.SpliContainer();
            this.editTextSearch = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.editTextSearchAdditive = new Obberel.UI.EditText();
            this.staticTextSearchAdditive = new Obberel.UI.StaticText();
            this.editTextSearchDownPayment = new Obberel.UI.EditText();
            this.staticTextSearchDownPayment = new Obberel.UI.StaticText();
            this.dataGridContract = new Obberel.UI.DataGrid();
            this.gridViewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView16 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView32 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlContractLines = new Obberel.UI.TabControl();
            this.xtraTabPageContractItens = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridContractLines = new Obberel.UI.DataGrid();
            this.gridViewContractLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView15 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView31 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageContractApproval = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer8 = new Obberel.UI.SpliContainer();
            this.dataGridApprovalFlow = new Obberel.UI.DataGrid();
            this.gridViewApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView29 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridContractSeqUser = new Obberel.UI.DataGrid();
            this.viewContractSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageAdditive = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.dataGridAdditive = new Obberel.UI.DataGrid();
            this.gridViewAdditive = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView28 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPageAdditiveLines = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridAdditiveLine = new Obberel.UI.DataGrid();
            this.gridViewAdditiveLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageAdditiveApproval = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer9 = new Obberel.UI.SpliContainer();
            this.gridAdditiveApprovalFlow = new Obberel.UI.DataGrid();
            this.viewAdditiveApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridAdditiveSeqUser = new Obberel.UI.DataGrid();
            this.viewAdditiveSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageDownPmt = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer3 = new Obberel.UI.SpliContainer();
            this.dataGridDownPayment = new Obberel.UI.DataGrid();
            this.gridViewDownPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView26 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl2 = new Obberel.UI.TabControl();
            this.tabPageDowPaymentApproval = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer11 = new Obberel.UI.SpliContainer();
            this.gridDowPaymentApproval = new Obberel.UI.DataGrid();
            this.viewDowPaymentApproval = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridDowPaymentSeqUser = new Obberel.UI.DataGrid();
            this.viewDowPaymentSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer4 = new Obberel.UI.SpliContainer();
            this.editTextMsrSearch = new Obberel.UI.EditText();
            this.staticTextMsrSearch = new Obberel.UI.StaticText();
            this.dataGridMsr = new Obberel.UI.DataGrid();
            this.gridViewMsr = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView24 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl3 = new Obberel.UI.TabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridMsrLine = new Obberel.UI.DataGrid();
            this.gridViewMsrLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView23 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageMsrApprovals = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer7 = new Obberel.UI.SpliContainer();
            this.gridMsrApprovalFlow = new Obberel.UI.DataGrid();
            this.viewMsrApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridMsrSeqUser = new Obberel.UI.DataGrid();
            this.viewMsrSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageDisagrament = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer5 = new Obberel.UI.SpliContainer();
            this.editTextDisagrSearch = new Obberel.UI.EditText();
            this.staticTextDisagrSearch = new Obberel.UI.StaticText();
            this.dataGridDisagr = new Obberel.UI.DataGrid();
            this.gridViewDisagreement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView21 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl4 = new Obberel.UI.TabControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridDisagrLine = new Obberel.UI.DataGrid();
            this.gridViewDisagrLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView20 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageDisagreementApproval = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer10 = new Obberel.UI.SpliContainer();
            this.gridDisagreementApproval = new Obberel.UI.DataGrid();
            this.viewDisagreementApproval = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridDisagreementSeqUser = new Obberel.UI.DataGrid();
            this.viewDisagreementSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageGuarantee = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer6 = new Obberel.UI.SpliContainer();
            this.editTextGuaranteeSearch = new Obberel.UI.EditText();
            this.staticTextGuaranteeSearch = new Obberel.UI.StaticText();
            this.dataGridGuarantee = new Obberel.UI.DataGrid();
            this.gridViewGuarantee = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView18 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl5 = new Obberel.UI.TabControl();
            this.tabPageGuaranteeApproval = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer12 = new Obberel.UI.SpliContainer();
            this.gridGuaranteeApproval = new Obberel.UI.DataGrid();
            this.viewGuaranteeApproval = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridGuaranteeSeqUser = new Obberel.UI.DataGrid();
            this.viewGuaranteeSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageContractModification = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer13 = new Obberel.UI.SpliContainer();
            this.editTextSearchContractModification = new Obberel.UI.EditText();
            this.staticTextSearchContractModification = new Obberel.UI.StaticText();
            this.gridContractModification = new Obberel.UI.DataGrid();
            this.viewContractModification = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl6 = new Obberel.UI.TabControl();
            this.xtraTabPageContractModificationLine = new DevExpress.XtraTab.XtraTabPage();
            this.gridContractModificationLine = new Obberel.UI.DataGrid();
            this.viewContractModificationLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageContractModificationApproval = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer14 = new Obberel.UI.SpliContainer();
            this.gridContractModificationApprovalFlow = new Obberel.UI.DataGrid();
            this.viewContractModificationApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridContractModificationSeqUser = new Obberel.UI.DataGrid();
            this.viewContractModificationSeqUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonOK = new Obberel.UI.Button();

            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSumary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSumary.Panel1)).BeginInit();
            this.spliContainerSumary.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerSumary.Panel2)).BeginInit();
            this.spliContainerSumary.Panel2.SuspendLayout();
            this.spliContainerSumary.SuspendLayout();
            this.panelContractInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDownPay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextGuaranteeBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractDesagreement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractMsrTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractAddiviteTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractInitValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractInitMsr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlContract)).BeginInit();
            this.tabControlContract.SuspendLayout();
            this.xtraTabPageContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerContract.Panel1)).BeginInit();
            this.spliContainerContract.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerContract.Panel2)).BeginInit();
            this.spliContainerContract.Panel2.SuspendLayout();
            this.spliContainerContract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSearchAdditive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSearchDownPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextMsrSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextDisagrSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextGuaranteeSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextSearchContractModification.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlContractLines)).BeginInit();
            this.tabControlContractLines.SuspendLayout();
            this.xtraTabPageContractItens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView31)).BeginInit();
            this.tabPageContractApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer8.Panel1)).BeginInit();
            this.spliContainer8.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer8.Panel2)).BeginInit();
            this.spliContainer8.Panel2.SuspendLayout();
            this.spliContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractSeqUser)).BeginInit();
            this.xtraTabPageAdditive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAdditive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdditive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPageAdditiveLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAdditiveLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdditiveLine)).BeginInit();
            this.tabPageAdditiveApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer9.Panel1)).BeginInit();
            this.spliContainer9.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer9.Panel2)).BeginInit();
            this.spliContainer9.Panel2.SuspendLayout();
            this.spliContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditiveApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdditiveSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAdditiveSeqUser)).BeginInit();
            this.xtraTabPageDownPmt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).BeginInit();
            this.spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).BeginInit();
            this.spliContainer3.Panel2.SuspendLayout();
            this.spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDownPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDownPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPageDowPaymentApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer11.Panel1)).BeginInit();
            this.spliContainer11.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer11.Panel2)).BeginInit();
            this.spliContainer11.Panel2.SuspendLayout();
            this.spliContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDowPaymentApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDowPaymentApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDowPaymentSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDowPaymentSeqUser)).BeginInit();
            this.xtraTabPageMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).BeginInit();
            this.spliContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).BeginInit();
            this.spliContainer4.Panel2.SuspendLayout();
            this.spliContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl3)).BeginInit();
            this.tabControl3.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMsrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView23)).BeginInit();
            this.tabPageMsrApprovals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer7.Panel1)).BeginInit();
            this.spliContainer7.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer7.Panel2)).BeginInit();
            this.spliContainer7.Panel2.SuspendLayout();
            this.spliContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrSeqUser)).BeginInit();
            this.xtraTabPageDisagrament.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel1)).BeginInit();
            this.spliContainer5.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel2)).BeginInit();
            this.spliContainer5.Panel2.SuspendLayout();
            this.spliContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDisagr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisagreement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl4)).BeginInit();
            this.tabControl4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDisagrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisagrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView20)).BeginInit();
            this.tabPageDisagreementApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer10.Panel1)).BeginInit();
            this.spliContainer10.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer10.Panel2)).BeginInit();
            this.spliContainer10.Panel2.SuspendLayout();
            this.spliContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisagreementSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDisagreementSeqUser)).BeginInit();
            this.xtraTabPageGuarantee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer6.Panel1)).BeginInit();
            this.spliContainer6.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer6.Panel2)).BeginInit();
            this.spliContainer6.Panel2.SuspendLayout();
            this.spliContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGuarantee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGuarantee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl5)).BeginInit();
            this.tabControl5.SuspendLayout();
            this.tabPageGuaranteeApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer12.Panel1)).BeginInit();
            this.spliContainer12.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer12.Panel2)).BeginInit();
            this.spliContainer12.Panel2.SuspendLayout();
            this.spliContainer12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGuaranteeApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewGuaranteeApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGuaranteeSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewGuaranteeSeqUser)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.tabControl6)).BeginInit();
            this.tabControl6.SuspendLayout();
            this.xtraTabPageContractModificationLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractModificationLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractModificationLine)).BeginInit();
            this.xtraTabPageContractModificationApproval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer14.Panel1)).BeginInit();
            this.spliContainer14.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer14.Panel2)).BeginInit();
            this.spliContainer14.Panel2.SuspendLayout();
            this.spliContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractModificationApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractModificationApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContractModificationSeqUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContractModificationSeqUser)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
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
            this.spliContainer1.Panel2.Controls.Add(this.spliContainerSumary);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(1165, 551);
            this.spliContainer1.SplitterPosition = 149;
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
            this.navBarGroupContractModification});
            this.navBarControlContract.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemContractAll,
            this.navBarItemContractActive,
            this.navBarItemContractPending,
            this.navBarItemContractRepproval,
            this.navBarItemContractNew,
            this.navBarItemContractEdit,
            this.navBarItemContractCancel,
            this.navBarItemContractActivate,
            this.navBarItemContractLock,
            this.navBarItemContractReleaseService,
            this.navBarSeparatorItem1,
            this.navBarItemAllGuarantee,
            this.navBarItemPendingGuarantee,
            this.navBarItemAllAdditives,
            this.navBarItemAdditiveApproved,
            this.navBarItemAdditivePending,
            this.navBarItemAdditiveReproved,
            this.navBarSeparatorItem2,
            this.navBarItemNewAdditive,
            this.navBarItemNewAdditiveAdjust,
            this.navBarItemNewAdditiveData,
            this.navBarItemAdditiveEdit,
            this.navBarItemContractCorrection,
            this.navBarItemAdditiveCorrection,
            this.navBarItemAllDownPmt,
            this.navBarItemPendingAppDownPmt,
            this.navBarItemApprovalDownpmt,
            this.navBarItemCanceledDownPmt,
            this.navBarSeparatorItem3,
            this.navBarItemNewDownPmt,
            this.navBarItemShowDownPmt,
            this.navBarItemCancelDownPmt,
            this.navBarItemProvisioneDownPmt,
            this.navBarItemDownPmtProvisioned,
            this.navBarItemAllMsr,
            this.navBarItemMsrPending,
            this.navBarItemMsrApproval,
            this.navBarItemMsrCanceled,
            this.navBarSeparatorItem4,
            this.navBarItemMsrNew,
            this.navBarItemMsrEdit,
            this.navBarItemMsrCancel,
            this.navBarItemMsrProvisione,
            this.navBarItemMsrCorrection,
            this.navBarItemAllDisagr,
            this.navBarItemPendingDisagr,
            this.navBarItemDisapprovedDisagr,
            this.navBarItemApprovalDisagr,
            this.navBarSeparatorItem5,
            this.navBarItemNewDisagr,
            this.navBarItemEditDisagr,
            this.navBarItemCancelDisagr,
            this.navBarItemApprovalGuarantee,
            this.navBarItemCanceledGuarante,
            this.navBarSeparatorItem6,
            this.navBarItemNewGuarantee,
            this.navBarItemEditGuarantee,
            this.navBarItemCancelGuarantee,
            this.navBarItemContractApproved,
            this.navBarItemCorrectionDisagr,
            this.navBarSeparatorItem7,
            this.navBarItemProvGuarantee,
            this.navBarItemApportionmentNew,
            this.navBarItemContractOpenRequestSales,
            this.navBarItemContractClose,
            this.navBarItemDraft,
            this.navBarItemContractsActivate,
            this.navBarAddReactivationAdditive,
            this.navBarItemContractView,
            this.navBarAddMultipleAdjustments,
            this.navBarItemAdditiveBusinessPartner,
            this.navBarItemMsrLog,
            this.navBarItemAllContractModifications,
            this.navBarItemPendingContractModification,
            this.navBarItemApprovedContractModification,
            this.navBarItemReprovedContractModification,
            this.navBarSeparatorItem8,
            this.navBarItemNewContractModification,
            this.navBarItemEditContractModification,
            this.navBarItemViewContractModification,
            this.navBarAddBatchAdditive});
            this.navBarControlContract.Location = new System.Drawing.Point(0, 0);
            this.navBarControlContract.Name = "navBarControlContract";
            this.navBarControlContract.OptionsNavPane.ExpandedWidth = 149;
            this.navBarControlContract.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControlContract.Size = new System.Drawing.Size(149, 551);
            this.navBarControlContract.TabIndex = 0;
            this.navBarControlContract.Text = "navBarControl1";
            // 
            // navBarGroupContracts
            // 
            this.navBarGroupContracts.Caption = "Contrato";
            this.navBarGroupContracts.Expanded = true;
            this.navBarGroupContracts.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractAll),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractActive),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractPending),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractApproved),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractRepproval),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractView),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractEdit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractCancel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractActivate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractLock),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractClose),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractReleaseService),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractCorrection),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractOpenRequestSales),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDraft),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemContractsActivate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemMsrLog)});
            this.navBarGroupContracts.Name = "navBarGroupContracts";
            toolTipTitleItem1.Text = "Contratos";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Fornece acesso a operações de visualização, inserção e edição de contratos";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.navBarGroupContracts.SuperTip = superToolTip1;
            this.navBarGroupContracts.TopVisibleLinkIndex = 6;
            // 
            // navBarItemContractAll
            // 
            this.navBarItemContractAll.Caption = "Todos";
            this.navBarItemContractAll.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406315365_documents_basic_yellow17x17;
            this.navBarItemContractAll.Name = "navBarItemContractAll";
            this.navBarItemContractAll.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractAll_LinkClicked);
            // 
            // navBarItemContractActive
            // 
            this.navBarItemContractActive.Caption = "Ativos";
            this.navBarItemContractActive.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406311446_folder_green;
            this.navBarItemContractActive.Name = "navBarItemContractActive";
            this.navBarItemContractActive.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractActive_LinkClicked);
            // 
            // navBarItemContractPending
            // 
            this.navBarItemContractPending.Caption = "Pendentes aprovação";
            this.navBarItemContractPending.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.hourglass17x17;
            this.navBarItemContractPending.Name = "navBarItemContractPending";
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
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemContractNew
            // 
            this.navBarItemContractNew.Caption = "Novo";
            this.navBarItemContractNew.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640394_document_add1;
            this.navBarItemContractNew.Name = "navBarItemContractNew";
            this.navBarItemContractNew.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractNew_LinkClicked);
            // 
            // navBarItemContractView
            // 
            this.navBarItemContractView.Caption = "Visualizar";
            this.navBarItemContractView.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405644729_show_property2;
            this.navBarItemContractView.Name = "navBarItemContractView";
            this.navBarItemContractView.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractView_LinkClicked);
            // 
            // navBarItemContractEdit
            // 
            this.navBarItemContractEdit.Caption = "Editar";
            this.navBarItemContractEdit.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.edit_doc2;
            this.navBarItemContractEdit.Name = "navBarItemContractEdit";
            this.navBarItemContractEdit.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractEdit_LinkClicked);
            // 
            // navBarItemContractCancel
            // 
            this.navBarItemContractCancel.Caption = "Cancelar";
            this.navBarItemContractCancel.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640401_document_delete1;
            this.navBarItemContractCancel.Name = "navBarItemContractCancel";
            this.navBarItemContractCancel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractCancel_LinkClicked);
            // 
            // navBarItemContractActivate
            // 
            this.navBarItemContractActivate.Caption = "Ativar";
            this.navBarItemContractActivate.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406312057_Circle_Green;
            this.navBarItemContractActivate.Name = "navBarItemContractActivate";
            this.navBarItemContractActivate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractActivate_LinkClicked);
            // 
            // navBarItemContractLock
            // 
            this.navBarItemContractLock.Caption = "Bloquear/Desbloquear";
            this.navBarItemContractLock.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406261661_Block_2_17x17;
            this.navBarItemContractLock.Name = "navBarItemContractLock";
            this.navBarItemContractLock.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractLock_LinkClicked);
            // 
            // navBarItemContractClose
            // 
            this.navBarItemContractClose.Caption = "Encerrar";
            this.navBarItemContractClose.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemContractClose.ImageOptions.SmallImage")));
            this.navBarItemContractClose.Name = "navBarItemContractClose";
            this.navBarItemContractClose.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractClose_LinkClicked);
            // 
            // navBarItemContractReleaseService
            // 
            this.navBarItemContractReleaseService.Caption = "Liberar serviço";
            this.navBarItemContractReleaseService.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1406312254_stock_lock_open;
            this.navBarItemContractReleaseService.Name = "navBarItemContractReleaseService";
            this.navBarItemContractReleaseService.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractReleaseService_LinkClicked);
            // 
            // navBarItemContractCorrection
            // 
            this.navBarItemContractCorrection.Caption = "Corrigido";
            this.navBarItemContractCorrection.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1405640421_document_search2;
            this.navBarItemContractCorrection.Name = "navBarItemContractCorrection";
            toolTipItem2.Text = "Configurar contrato para corrigido";
            superToolTip2.Items.Add(toolTipItem2);
            this.navBarItemContractCorrection.SuperTip = superToolTip2;
            this.navBarItemContractCorrection.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractCorrection_LinkClicked);
            // 
            // navBarItemContractOpenRequestSales
            // 
            this.navBarItemContractOpenRequestSales.Caption = "Liberar Entrega";
            this.navBarItemContractOpenRequestSales.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1453493026_finished_work;
            this.navBarItemContractOpenRequestSales.Name = "navBarItemContractOpenRequestSales";
            this.navBarItemContractOpenRequestSales.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractOpenRequestSales_LinkClicked);
            // 
            // navBarItemDraft
            // 
            this.navBarItemDraft.Caption = "Gerar Minuta";
            this.navBarItemDraft.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources._1462483692_EditDocument;
            this.navBarItemDraft.Name = "navBarItemDraft";
            this.navBarItemDraft.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemDraft_LinkClicked);
            // 
            // navBarItemContractsActivate
            // 
            this.navBarItemContractsActivate.Caption = "Ativar Contratos";
            this.navBarItemContractsActivate.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemContractsActivate.ImageOptions.SmallImage")));
            this.navBarItemContractsActivate.Name = "navBarItemContractsActivate";
            toolTipItem3.Text = "Realizar ativação de vários contratos";
            superToolTip3.Items.Add(toolTipItem3);
            this.navBarItemContractsActivate.SuperTip = superToolTip3;
            this.navBarItemContractsActivate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemContractsActivate_LinkClicked);
            // 
            // navBarItemMsrLog
            // 
            this.navBarItemMsrLog.Caption = "Log de Modificações";
            this.navBarItemMsrLog.ImageOptions.SmallImage = global::ContractOne.UI.Properties.Resources.clipboard__pencil;
            this.navBarItemMsrLog.Name = "navBarItemMsrLog";
            this.navBarItemMsrLog.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemMsrLog_LinkClicked);
            // 
            // navBarGroupAdditive
            // 
            this.navBarGroupAdditive.Caption = "Aditivos";
InitializeComponentPart2();
InitializeComponentPart3();
InitializeComponentPart4();
InitializeComponentPart5();
InitializeComponentPart6();
        }

        #endregion
    }
}
