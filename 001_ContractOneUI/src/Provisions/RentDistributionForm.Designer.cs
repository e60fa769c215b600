using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using Obberel;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm : Obberel.UI.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.spliContainerFilterAllow = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtClassificationId = new Obberel.UI.EditText();
            this.txtClassificationDesc = new Obberel.UI.EditTextButton();
            this.groupBox5 = new Obberel.UI.GroupBox();
            this.chkUseDatesFromBillCalc = new Obberel.UI.CheckBox();
            this.dtCalculationTaxDate = new Obberel.UI.EditDateTime();
            this.lbCalculationTaxDate = new Obberel.UI.StaticText();
            this.dtCalculationDocDate = new Obberel.UI.EditDateTime();
            this.lbCalculationDocDate = new Obberel.UI.StaticText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtBplId = new Obberel.UI.EditText();
            this.txtBtnBplName = new Obberel.UI.EditTextButton();
            this.cboDate = new Obberel.UI.ComboBox();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.staticText8 = new Obberel.UI.StaticText();
            this.txtPaymentMethodCode = new Obberel.UI.EditText();
            this.txtBtnPaymentMethod = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.txtBtnContract = new Obberel.UI.EditTextButton();
            this.linkedButton1 = new Obberel.UI.LinkedButton();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.staticText7 = new Obberel.UI.StaticText();
            this.txtProjectId = new Obberel.UI.EditText();
            this.txtBtnProjectId = new Obberel.UI.EditTextButton();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtRepresentativeCode = new Obberel.UI.EditText();
            this.txtRepresentativeName = new Obberel.UI.EditTextButton();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtBtnCardCode = new Obberel.UI.EditTextButton();
            this.spliContainer4 = new Obberel.UI.SpliContainer();
            this.spliContainer5 = new Obberel.UI.SpliContainer();
            this.navBarControlBillCalc = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupBillCalc = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAttention = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllowBill = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemBillCalcSearch = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemBillCalcFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemBillCalcCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem4 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemCheckItems = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemAllowInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupPartialAllow = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemAttentionPartial = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemRentMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem5 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemSearchRentMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemFilterRentMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCleanFilterRentMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupMsrApp = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemBill = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemCancelMsrApp = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemMsrAppSearch = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrAppFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemMsrAppCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupBilling = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemCancelBilling = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemBillingSearch = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemBillingFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemBillingCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.tabControlBillingCalc = new Obberel.UI.TabControl();
            this.tabPgeAllowDocs = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer3 = new Obberel.UI.SpliContainer();
            this.groupBox4 = new Obberel.UI.GroupBox();
            this.gridContract = new Obberel.UI.DataGrid();
            this.viewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.spliContainerAllowInfo = new Obberel.UI.SpliContainer();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.tabControlDistributionAndSummary = new Obberel.UI.TabControl();
            this.tabPageDistribution = new DevExpress.XtraTab.XtraTabPage();
            this.gridRentDist = new Obberel.UI.DataGrid();
            this.viewRentDist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManagerBillOpt = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemAllowBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCancelMsrApp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCancelBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAllowPartial = new DevExpress.XtraBars.BarButtonItem();
            this.tabPageSummary = new DevExpress.XtraTab.XtraTabPage();
            this.tabControlSummary = new Obberel.UI.TabControl();
            this.tabPageLineCalculation = new DevExpress.XtraTab.XtraTabPage();
            this.gridCntLine = new Obberel.UI.DataGrid();
            this.viewCntLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageInstallment = new DevExpress.XtraTab.XtraTabPage();
            this.gridInstallment = new Obberel.UI.DataGrid();
            this.viewInstallment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            this.gridMeasurement = new Obberel.UI.DataGrid();
            this.viewMeasurement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageExpense = new DevExpress.XtraTab.XtraTabPage();
            this.gridExpense = new Obberel.UI.DataGrid();
            this.viewExpense = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageExpression = new DevExpress.XtraTab.XtraTabPage();
            this.gridExpression = new Obberel.UI.DataGrid();
            this.viewExpression = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageCalcSaleReport = new DevExpress.XtraTab.XtraTabPage();
            this.gridCalcSaleReport = new Obberel.UI.DataGrid();
            this.viewCalcSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageExpApp = new DevExpress.XtraTab.XtraTabPage();
            this.gridExpApp = new Obberel.UI.DataGrid();
            this.viewExpApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox3 = new Obberel.UI.GroupBox();
            this.txtLineTotal = new Obberel.UI.EditText();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtLineSelectedTotal = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.gridLine = new Obberel.UI.DataGrid();
            this.viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox6 = new Obberel.UI.GroupBox();
            this.editMemoAllowInfo = new Obberel.UI.EditMemo();
            this.tabPagePartialAllowed = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridRentMsrPartialAllow = new Obberel.UI.DataGrid();
            this.viewRentMsrPartialAllow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridRentDistPartial = new Obberel.UI.DataGrid();
            this.viewRentDistPartial = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageRentMsrOrder = new DevExpress.XtraTab.XtraTabPage();
            this.gridRentMsrOrder = new Obberel.UI.DataGrid();
            this.viewRentMsrOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageRentMsrInvoice = new DevExpress.XtraTab.XtraTabPage();
            this.gridRentMsrInvoice = new Obberel.UI.DataGrid();
            this.viewRentMsrInvoice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnCalcDist = new Obberel.UI.Button();
            this.txtTotal = new Obberel.UI.EditText();
            this.staticText10 = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            this.txtSelectedTotal = new Obberel.UI.EditText();
            this.lbDocSelectedTotal = new Obberel.UI.StaticText();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenuBillOpt = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel1)).BeginInit();
            this.spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel2)).BeginInit();
            this.spliContainerFilterAllow.Panel2.SuspendLayout();
            this.spliContainerFilterAllow.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationTaxDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationTaxDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnBplName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentMethodCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnProjectId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).BeginInit();
            this.spliContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).BeginInit();
            this.spliContainer4.Panel2.SuspendLayout();
            this.spliContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel1)).BeginInit();
            this.spliContainer5.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel2)).BeginInit();
            this.spliContainer5.Panel2.SuspendLayout();
            this.spliContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlBillCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlBillingCalc)).BeginInit();
            this.tabControlBillingCalc.SuspendLayout();
            this.tabPgeAllowDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).BeginInit();
            this.spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).BeginInit();
            this.spliContainer3.Panel2.SuspendLayout();
            this.spliContainer3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAllowInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAllowInfo.Panel1)).BeginInit();
            this.spliContainerAllowInfo.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerAllowInfo.Panel2)).BeginInit();
            this.spliContainerAllowInfo.Panel2.SuspendLayout();
            this.spliContainerAllowInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDistributionAndSummary)).BeginInit();
            this.tabControlDistributionAndSummary.SuspendLayout();
            this.tabPageDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRentDist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentDist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBillOpt)).BeginInit();
            this.tabPageSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlSummary)).BeginInit();
            this.tabControlSummary.SuspendLayout();
            this.tabPageLineCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCntLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCntLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.tabPageInstallment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInstallment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewInstallment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.tabPageMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.tabPageExpense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpense)).BeginInit();
            this.tabPageExpression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpression)).BeginInit();
            this.tabPageCalcSaleReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalcSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCalcSaleReport)).BeginInit();
            this.tabPageExpApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewExpApp)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineSelectedTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editMemoAllowInfo.Properties)).BeginInit();
            this.tabPagePartialAllowed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRentMsrPartialAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentMsrPartialAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRentDistPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentDistPartial)).BeginInit();
            this.tabPageRentMsrOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRentMsrOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentMsrOrder)).BeginInit();
            this.tabPageRentMsrInvoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRentMsrInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewRentMsrInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectedTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBillOpt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();

            this.SuspendLayout();
            // 
            // spliContainerFilterAllow
            // 
            this.spliContainerFilterAllow.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.spliContainerFilterAllow.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerFilterAllow.Horizontal = false;
            this.spliContainerFilterAllow.Location = new System.Drawing.Point(5, 0);
            this.spliContainerFilterAllow.Name = "spliContainerFilterAllow";
            // 
            // spliContainerFilterAllow.Panel1
            // 
            this.spliContainerFilterAllow.Panel1.Controls.Add(this.groupBox1);
            this.spliContainerFilterAllow.Panel1.Text = "Panel1";
            // 
            // spliContainerFilterAllow.Panel2
            // 
            this.spliContainerFilterAllow.Panel2.Controls.Add(this.spliContainer4);
            this.spliContainerFilterAllow.Panel2.Text = "Panel2";
            this.spliContainerFilterAllow.Size = new System.Drawing.Size(1004, 572);
            this.spliContainerFilterAllow.SplitterPosition = 153;
            this.spliContainerFilterAllow.TabIndex = 1;
            this.spliContainerFilterAllow.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.txtClassificationId);
            this.groupBox1.Controls.Add(this.txtClassificationDesc);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.txtBtnBplName);
            this.groupBox1.Controls.Add(this.txtBplId);
            this.groupBox1.Controls.Add(this.cboDate);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.staticText8);
            this.groupBox1.Controls.Add(this.txtPaymentMethodCode);
            this.groupBox1.Controls.Add(this.txtBtnPaymentMethod);
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.staticText15);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnContract);
            this.groupBox1.Controls.Add(this.linkedButton1);
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.staticText7);
            this.groupBox1.Controls.Add(this.txtBtnProjectId);
            this.groupBox1.Controls.Add(this.txtProjectId);
            this.groupBox1.Controls.Add(this.staticText6);
            this.groupBox1.Controls.Add(this.txtRepresentativeName);
            this.groupBox1.Controls.Add(this.txtRepresentativeCode);
            this.groupBox1.Controls.Add(this.staticText5);
            this.groupBox1.Controls.Add(this.txtBtnCardCode);
            this.groupBox1.Controls.Add(this.txtCardCode);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 153);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // staticText3
            // 
            this.staticText3.ForeColor = System.Drawing.Color.DimGray;
            this.staticText3.LinkedTo = this.txtClassificationId;
            this.staticText3.Location = new System.Drawing.Point(9, 108);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(131, 17);
            this.staticText3.TabIndex = 188;
            this.staticText3.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            this.txtClassificationId.DataSourceInformation = null;
            this.txtClassificationId.DataType = Obberel.UI.BoDataType.ub_Integer;
            this.txtClassificationId.Location = new System.Drawing.Point(140, 108);
            this.txtClassificationId.Name = "txtClassificationId";
            this.txtClassificationId.Properties.AllowMouseWheel = false;
            this.txtClassificationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationId.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtClassificationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationId.Properties.AutoHeight = false;
            this.txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationId.Properties.Mask.EditMask = "f0";
            this.txtClassificationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtClassificationId.Size = new System.Drawing.Size(78, 17);
            this.txtClassificationId.TabIndex = 186;
            // 
            // txtClassificationDesc
            // 
            this.txtClassificationDesc.DataSourceInformation = null;
            this.txtClassificationDesc.Location = new System.Drawing.Point(219, 108);
            this.txtClassificationDesc.Name = "txtClassificationDesc";
            this.txtClassificationDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            this.txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtClassificationDesc.Properties.AutoHeight = false;
            this.txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            this.txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtClassificationDesc.Size = new System.Drawing.Size(274, 17);
            this.txtClassificationDesc.TabIndex = 187;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.chkUseDatesFromBillCalc);
            this.groupBox5.Controls.Add(this.dtCalculationTaxDate);
            this.groupBox5.Controls.Add(this.lbCalculationTaxDate);
            this.groupBox5.Controls.Add(this.dtCalculationDocDate);
            this.groupBox5.Controls.Add(this.lbCalculationDocDate);
            this.groupBox5.Location = new System.Drawing.Point(514, 38);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(484, 74);
            this.groupBox5.TabIndex = 185;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Documento de pré-provisão e provisão";
            // 
            // chkUseDatesFromBillCalc
            // 
            this.chkUseDatesFromBillCalc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.chkUseDatesFromBillCalc.AutoSize = true;
            this.chkUseDatesFromBillCalc.DataSourceInformation = null;
            this.chkUseDatesFromBillCalc.Location = new System.Drawing.Point(17, 20);
            this.chkUseDatesFromBillCalc.Name = "chkUseDatesFromBillCalc";
            this.chkUseDatesFromBillCalc.Size = new System.Drawing.Size(262, 17);
            this.chkUseDatesFromBillCalc.TabIndex = 185;
            this.chkUseDatesFromBillCalc.Text = "Definir datas de lançamento e documento";
            this.chkUseDatesFromBillCalc.UseVisualStyleBackColor = true;
            // 
            // dtCalculationTaxDate
            // 
            this.dtCalculationTaxDate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtCalculationTaxDate.DataSourceInformation = null;
            this.dtCalculationTaxDate.EditValue = null;
            this.dtCalculationTaxDate.Location = new System.Drawing.Point(372, 42);
            this.dtCalculationTaxDate.Name = "dtCalculationTaxDate";
            this.dtCalculationTaxDate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtCalculationTaxDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationTaxDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtCalculationTaxDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationTaxDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtCalculationTaxDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationTaxDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtCalculationTaxDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationTaxDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCalculationTaxDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCalculationTaxDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtCalculationTaxDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtCalculationTaxDate.Properties.Mask.ShowPlaceHolders = false;
            this.dtCalculationTaxDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtCalculationTaxDate.Size = new System.Drawing.Size(105, 20);
            this.dtCalculationTaxDate.TabIndex = 183;
            // 
            // lbCalculationTaxDate
            // 
            this.lbCalculationTaxDate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbCalculationTaxDate.LinkedTo = this.dtCalculationTaxDate;
            this.lbCalculationTaxDate.Location = new System.Drawing.Point(252, 42);
            this.lbCalculationTaxDate.Name = "lbCalculationTaxDate";
            this.lbCalculationTaxDate.Size = new System.Drawing.Size(120, 20);
            this.lbCalculationTaxDate.TabIndex = 184;
            this.lbCalculationTaxDate.Text = "Data do documento";
            // 
            // dtCalculationDocDate
            // 
            this.dtCalculationDocDate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtCalculationDocDate.DataSourceInformation = null;
            this.dtCalculationDocDate.EditValue = null;
            this.dtCalculationDocDate.Location = new System.Drawing.Point(137, 42);
            this.dtCalculationDocDate.Name = "dtCalculationDocDate";
            this.dtCalculationDocDate.Properties.Appearance.Options.UseTextOptions = true;
            this.dtCalculationDocDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtCalculationDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtCalculationDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtCalculationDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtCalculationDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCalculationDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCalculationDocDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dtCalculationDocDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtCalculationDocDate.Properties.Mask.ShowPlaceHolders = false;
            this.dtCalculationDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtCalculationDocDate.Size = new System.Drawing.Size(105, 20);
            this.dtCalculationDocDate.TabIndex = 181;
            // 
            // lbCalculationDocDate
            // 
            this.lbCalculationDocDate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbCalculationDocDate.LinkedTo = this.dtCalculationDocDate;
            this.lbCalculationDocDate.Location = new System.Drawing.Point(14, 42);
            this.lbCalculationDocDate.Name = "lbCalculationDocDate";
            this.lbCalculationDocDate.Size = new System.Drawing.Size(123, 20);
            this.lbCalculationDocDate.TabIndex = 182;
            this.lbCalculationDocDate.Text = "Data de Lançamento";
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.txtBplId;
            this.staticText4.Location = new System.Drawing.Point(9, 18);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(131, 17);
            this.staticText4.TabIndex = 180;
            this.staticText4.Text = "Filial";
            // 
            // txtBplId
            // 
            this.txtBplId.DataSourceInformation = null;
            this.txtBplId.Location = new System.Drawing.Point(140, 18);
            this.txtBplId.Name = "txtBplId";
            this.txtBplId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBplId.Properties.Appearance.Options.UseFont = true;
            this.txtBplId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBplId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBplId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBplId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBplId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBplId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBplId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBplId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBplId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBplId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBplId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBplId.Properties.AutoHeight = false;
            this.txtBplId.Properties.DisplayFormat.FormatString = "f0";
            this.txtBplId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBplId.Properties.EditFormat.FormatString = "f0";
            this.txtBplId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBplId.Size = new System.Drawing.Size(78, 17);
            this.txtBplId.TabIndex = 1;
            // 
            // txtBtnBplName
            // 
            this.txtBtnBplName.DataSourceInformation = null;
            this.txtBtnBplName.Location = new System.Drawing.Point(219, 18);
            this.txtBtnBplName.Name = "txtBtnBplName";
            this.txtBtnBplName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnBplName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnBplName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnBplName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnBplName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnBplName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnBplName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnBplName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnBplName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnBplName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnBplName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnBplName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnBplName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnBplName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnBplName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnBplName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnBplName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnBplName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;

            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
