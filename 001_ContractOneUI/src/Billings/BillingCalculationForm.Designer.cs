using ContractOne.UI.ExtentionsUI;

namespace ContractOne.UI.Billings
{
    partial class BillingCalculationForm
    {
        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingCalculationForm));
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            gridExpression = new Obberel.UI.DataGrid();
            viewExpression = new DevExpress.XtraGrid.Views.Grid.GridView();
            spliContainerFilterAllow = new Obberel.UI.SpliContainer();
            groupBox1 = new Obberel.UI.GroupBox();
            lbItemDescSearch = new Obberel.UI.StaticText();
            txtItemDescSearch = new Obberel.UI.EditText();
            SelectAllContracts = new Obberel.UI.CheckBox();
            groupBox5 = new Obberel.UI.GroupBox();
            chkUseDatesFromBillCalc = new Obberel.UI.CheckBox();
            dtCalculationTaxDate = new Obberel.UI.EditDateTime();
            lbCalculationTaxDate = new Obberel.UI.StaticText();
            dtCalculationDocDate = new Obberel.UI.EditDateTime();
            lbCalculationDocDate = new Obberel.UI.StaticText();
            staticText4 = new Obberel.UI.StaticText();
            txtBtnBplName = new Obberel.UI.EditTextButton();
            txtBplId = new Obberel.UI.EditText();
            cboDate = new Obberel.UI.ComboBox();
            txtEndDate = new Obberel.UI.EditDateTime();
            lblEndDate = new Obberel.UI.StaticText();
            txtStartDate = new Obberel.UI.EditDateTime();
            staticText8 = new Obberel.UI.StaticText();
            txtPaymentMethodCode = new Obberel.UI.EditText();
            txtBtnPaymentMethod = new Obberel.UI.EditTextButton();
            lnkContract = new Obberel.UI.LinkedButton();
            txtContractId = new Obberel.UI.EditText();
            staticText15 = new Obberel.UI.StaticText();
            txtBtnContract = new Obberel.UI.EditTextButton();
            linkedButton1 = new Obberel.UI.LinkedButton();
            lnkCardCode = new Obberel.UI.LinkedButton();
            staticText7 = new Obberel.UI.StaticText();
            txtProjectId = new Obberel.UI.EditText();
            txtBtnProjectId = new Obberel.UI.EditTextButton();
            staticText6 = new Obberel.UI.StaticText();
            txtRepresentativeCode = new Obberel.UI.EditText();
            txtRepresentativeName = new Obberel.UI.EditTextButton();
            staticText5 = new Obberel.UI.StaticText();
            txtCardCode = new Obberel.UI.EditText();
            txtBtnCardCode = new Obberel.UI.EditTextButton();
            spliContainer4 = new Obberel.UI.SpliContainer();
            spliContainer5 = new Obberel.UI.SpliContainer();
            navBarControlBillCalc = new DevExpress.XtraNavBar.NavBarControl();
            navBarGroupBillCalc = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemAttention = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowBill = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowBillGroup = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemBillCalcSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemBillCalcFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemBillCalcCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem4 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemCheckItems = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowInfo = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupMsrWaitingAllowSalesReport = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemCancelMsrWaitingAllowSaleReport = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem5 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemMsrWaitingAllowSalesReportSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupMsrApp = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemBill = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCancelMsrApp = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemMsrAppSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrAppFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrAppCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupBilling = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemCancelBilling = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemBillingSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemBillingFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemBillingCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            tabControlBillingCalc = new Obberel.UI.TabControl();
            tabPgeAllowDocs = new DevExpress.XtraTab.XtraTabPage();
            spliContainer3 = new Obberel.UI.SpliContainer();
            groupBox4 = new Obberel.UI.GroupBox();
            gridContract = new Obberel.UI.DataGrid();
            viewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            spliContainerAllowInfo = new Obberel.UI.SpliContainer();
            spliContainer2 = new Obberel.UI.SpliContainer();
            groupBox2 = new Obberel.UI.GroupBox();
            tabControlSummary = new Obberel.UI.TabControl();
            tabPageLineCalculation = new DevExpress.XtraTab.XtraTabPage();
            gridCntLine = new Obberel.UI.DataGrid();
            viewCntLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageInstallment = new DevExpress.XtraTab.XtraTabPage();
            gridInstallment = new Obberel.UI.DataGrid();
            viewInstallment = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            gridMeasurement = new Obberel.UI.DataGrid();
            viewMeasurement = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageExpense = new DevExpress.XtraTab.XtraTabPage();
            gridExpense = new Obberel.UI.DataGrid();
            viewExpense = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageExpression = new DevExpress.XtraTab.XtraTabPage();
            tabPageCalcSaleReport = new DevExpress.XtraTab.XtraTabPage();
            gridCalcSaleReport = new Obberel.UI.DataGrid();
            viewCalcSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageExpApp = new DevExpress.XtraTab.XtraTabPage();
            gridExpApp = new Obberel.UI.DataGrid();
            viewExpApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageCalcTypeScript = new DevExpress.XtraTab.XtraTabPage();
            gridCalcTypeScript = new Obberel.UI.DataGrid();
            viewCalcTypeScript = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox3 = new Obberel.UI.GroupBox();
            txtLineTotal = new Obberel.UI.EditText();
            staticText9 = new Obberel.UI.StaticText();
            txtLineSelectedTotal = new Obberel.UI.EditText();
            staticText11 = new Obberel.UI.StaticText();
            gridLine = new Obberel.UI.DataGrid();
            viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox6 = new Obberel.UI.GroupBox();
            editMemoAllowInfo = new Obberel.UI.EditMemo();
            tabPageMsrWaitingAllowSalesReport = new DevExpress.XtraTab.XtraTabPage();
            gridMsrWaitingSalesReport = new Obberel.UI.DataGrid();
            viewMsrWaitingSalesReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageMsrApp = new DevExpress.XtraTab.XtraTabPage();
            gridMsrApp = new Obberel.UI.DataGrid();
            viewMsrApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageBilling = new DevExpress.XtraTab.XtraTabPage();
            gridBilling = new Obberel.UI.DataGrid();
            viewBilling = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtTotal = new Obberel.UI.EditText();
            staticText10 = new Obberel.UI.StaticText();
            cmdOk = new Obberel.UI.Button();
            txtSelectedTotal = new Obberel.UI.EditText();
            lbDocSelectedTotal = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)gridExpression).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewExpression).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).BeginInit();
            spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).BeginInit();
            spliContainerFilterAllow.Panel2.SuspendLayout();
            spliContainerFilterAllow.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBplId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnBplName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPaymentMethodCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnPaymentMethod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtProjectId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnProjectId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtRepresentativeCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtRepresentativeName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel1).BeginInit();
            spliContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel2).BeginInit();
            spliContainer4.Panel2.SuspendLayout();
            spliContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel1).BeginInit();
            spliContainer5.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel2).BeginInit();
            spliContainer5.Panel2.SuspendLayout();
            spliContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)navBarControlBillCalc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlBillingCalc).BeginInit();
            tabControlBillingCalc.SuspendLayout();
            tabPgeAllowDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel1).BeginInit();
            spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel2).BeginInit();
            spliContainer3.Panel2.SuspendLayout();
            spliContainer3.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridContract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewContract).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerAllowInfo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerAllowInfo.Panel1).BeginInit();
            spliContainerAllowInfo.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerAllowInfo.Panel2).BeginInit();
            spliContainerAllowInfo.Panel2.SuspendLayout();
            spliContainerAllowInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).BeginInit();
            spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).BeginInit();
            spliContainer2.Panel2.SuspendLayout();
            spliContainer2.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabControlSummary).BeginInit();
            tabControlSummary.SuspendLayout();
            tabPageLineCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCntLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCntLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView4).BeginInit();
            tabPageInstallment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridInstallment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).BeginInit();
            tabPageMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMeasurement).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewMeasurement).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).BeginInit();
            tabPageExpense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridExpense).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewExpense).BeginInit();
            tabPageExpression.SuspendLayout();
            tabPageCalcSaleReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCalcSaleReport).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCalcSaleReport).BeginInit();
            tabPageExpApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridExpApp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewExpApp).BeginInit();
            tabPageCalcTypeScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCalcTypeScript).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewCalcTypeScript).BeginInit();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtLineTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLineSelectedTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editMemoAllowInfo.Properties).BeginInit();
            tabPageMsrWaitingAllowSalesReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMsrWaitingSalesReport).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrWaitingSalesReport).BeginInit();
            tabPageMsrApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMsrApp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrApp).BeginInit();
            tabPageBilling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridBilling).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewBilling).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSelectedTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtItemDescSearch.Properties).BeginInit();
            SuspendLayout();
            // 
            // splashScreenManager
            // 
            splashScreenManager.ClosingDelay = 500;
            // 
            // gridExpression
            // 
            gridExpression.Dock = System.Windows.Forms.DockStyle.Fill;
            gridExpression.DontSavePosition = false;
            gridExpression.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridExpression.Location = new System.Drawing.Point(0, 0);
            gridExpression.MainView = viewExpression;
            gridExpression.Name = "gridExpression";
            gridExpression.Size = new System.Drawing.Size(271, 71);
            gridExpression.TabIndex = 1;
            gridExpression.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewExpression });
            // 
            // viewExpression
            // 
            viewExpression.GridControl = gridExpression;
            viewExpression.Name = "viewExpression";
            viewExpression.OptionsDetail.AllowExpandEmptyDetails = true;
            viewExpression.OptionsDetail.ShowDetailTabs = false;
            viewExpression.OptionsDetail.SmartDetailExpand = false;
            viewExpression.OptionsView.ColumnAutoWidth = false;
            viewExpression.OptionsView.ShowGroupPanel = false;
            // 
            // spliContainerFilterAllow
            // 
            spliContainerFilterAllow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            spliContainerFilterAllow.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainerFilterAllow.Horizontal = false;
            spliContainerFilterAllow.Location = new System.Drawing.Point(5, 0);
            spliContainerFilterAllow.Name = "spliContainerFilterAllow";
            // 
            // spliContainerFilterAllow.Panel1
            // 
            spliContainerFilterAllow.Panel1.Controls.Add(groupBox1);
            spliContainerFilterAllow.Panel1.Text = "Panel1";
            // 
            // spliContainerFilterAllow.Panel2
            // 
            spliContainerFilterAllow.Panel2.Controls.Add(spliContainer4);
            spliContainerFilterAllow.Panel2.Text = "Panel2";
            spliContainerFilterAllow.Size = new System.Drawing.Size(995, 572);
            spliContainerFilterAllow.SplitterPosition = 152;
            spliContainerFilterAllow.TabIndex = 0;
            spliContainerFilterAllow.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lbItemDescSearch);
            groupBox1.Controls.Add(txtItemDescSearch);
            groupBox1.Controls.Add(SelectAllContracts);
            groupBox1.Controls.Add(groupBox5);
            groupBox1.Controls.Add(staticText4);
            groupBox1.Controls.Add(txtBtnBplName);
            groupBox1.Controls.Add(txtBplId);
            groupBox1.Controls.Add(cboDate);
            groupBox1.Controls.Add(txtEndDate);
            groupBox1.Controls.Add(lblEndDate);
            groupBox1.Controls.Add(txtStartDate);
            groupBox1.Controls.Add(staticText8);
            groupBox1.Controls.Add(txtPaymentMethodCode);
            groupBox1.Controls.Add(txtBtnPaymentMethod);
            groupBox1.Controls.Add(lnkContract);
            groupBox1.Controls.Add(staticText15);
            groupBox1.Controls.Add(txtContractId);
            groupBox1.Controls.Add(txtBtnContract);
            groupBox1.Controls.Add(linkedButton1);
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(staticText7);
            groupBox1.Controls.Add(txtBtnProjectId);
            groupBox1.Controls.Add(txtProjectId);
            groupBox1.Controls.Add(staticText6);
            groupBox1.Controls.Add(txtRepresentativeName);
            groupBox1.Controls.Add(txtRepresentativeCode);
            groupBox1.Controls.Add(staticText5);
            groupBox1.Controls.Add(txtBtnCardCode);
            groupBox1.Controls.Add(txtCardCode);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox1.ForeColor = System.Drawing.Color.DimGray;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(995, 152);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // lbItemDescSearch
            // 
            lbItemDescSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbItemDescSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbItemDescSearch.LinkedTo = txtItemDescSearch;
            lbItemDescSearch.Location = new System.Drawing.Point(496, 18);
            lbItemDescSearch.Name = "lbItemDescSearch";
            lbItemDescSearch.Size = new System.Drawing.Size(180, 17);
            lbItemDescSearch.TabIndex = 190;
            lbItemDescSearch.Text = "Descrição item (contém)";
            // 
            // txtItemDescSearch
            // 
            txtItemDescSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtItemDescSearch.DataSourceInformation = null;
            txtItemDescSearch.Location = new System.Drawing.Point(676, 18);
            txtItemDescSearch.Name = "txtItemDescSearch";
            txtItemDescSearch.Properties.AllowMouseWheel = false;
            txtItemDescSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemDescSearch.Properties.Appearance.Options.UseFont = true;
            txtItemDescSearch.Properties.Appearance.Options.UseTextOptions = true;
            txtItemDescSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemDescSearch.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemDescSearch.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemDescSearch.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemDescSearch.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemDescSearch.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemDescSearch.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemDescSearch.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemDescSearch.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemDescSearch.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemDescSearch.Properties.AutoHeight = false;
            txtItemDescSearch.Properties.DisplayFormat.FormatString = "f0";
            txtItemDescSearch.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemDescSearch.Properties.EditFormat.FormatString = "f0";
            txtItemDescSearch.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemDescSearch.Size = new System.Drawing.Size(311, 17);
            txtItemDescSearch.TabIndex = 189;
            // 
            // SelectAllContracts
            // 
            SelectAllContracts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            SelectAllContracts.AutoSize = true;
            SelectAllContracts.DataSourceInformation = null;
            SelectAllContracts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            SelectAllContracts.Location = new System.Drawing.Point(496, 117);
            SelectAllContracts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            SelectAllContracts.Name = "SelectAllContracts";
            SelectAllContracts.Size = new System.Drawing.Size(200, 17);
            SelectAllContracts.TabIndex = 188;
            SelectAllContracts.Text = "Não listar contratos finalizados";
            SelectAllContracts.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            groupBox5.Controls.Add(chkUseDatesFromBillCalc);
            groupBox5.Controls.Add(dtCalculationTaxDate);
            groupBox5.Controls.Add(lbCalculationTaxDate);
            groupBox5.Controls.Add(dtCalculationDocDate);
            groupBox5.Controls.Add(lbCalculationDocDate);
            groupBox5.Location = new System.Drawing.Point(498, 38);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(491, 74);
            groupBox5.TabIndex = 185;
            groupBox5.TabStop = false;
            groupBox5.Text = "Documentos de pré-fatura e fatura";
            // 
            // chkUseDatesFromBillCalc
            // 
            chkUseDatesFromBillCalc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkUseDatesFromBillCalc.AutoSize = true;
            chkUseDatesFromBillCalc.DataSourceInformation = null;
            chkUseDatesFromBillCalc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkUseDatesFromBillCalc.Location = new System.Drawing.Point(224, 20);
            chkUseDatesFromBillCalc.Name = "chkUseDatesFromBillCalc";
            chkUseDatesFromBillCalc.Size = new System.Drawing.Size(262, 17);
            chkUseDatesFromBillCalc.TabIndex = 185;
            chkUseDatesFromBillCalc.Text = "Definir datas de lançamento e documento";
            chkUseDatesFromBillCalc.UseVisualStyleBackColor = true;
            // 
            // dtCalculationTaxDate
            // 
            dtCalculationTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtCalculationTaxDate.DataSourceInformation = null;
            dtCalculationTaxDate.EditValue = null;
            dtCalculationTaxDate.Location = new System.Drawing.Point(381, 42);
            dtCalculationTaxDate.Name = "dtCalculationTaxDate";
            dtCalculationTaxDate.Properties.Appearance.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationTaxDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtCalculationTaxDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtCalculationTaxDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCalculationTaxDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCalculationTaxDate.Properties.Mask.ShowPlaceHolders = false;
            dtCalculationTaxDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCalculationTaxDate.Size = new System.Drawing.Size(105, 20);
            dtCalculationTaxDate.TabIndex = 183;
            // 
            // lbCalculationTaxDate
            // 
            lbCalculationTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationTaxDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationTaxDate.LinkedTo = dtCalculationTaxDate;
            lbCalculationTaxDate.Location = new System.Drawing.Point(255, 42);
            lbCalculationTaxDate.Name = "lbCalculationTaxDate";
            lbCalculationTaxDate.Size = new System.Drawing.Size(126, 20);
            lbCalculationTaxDate.TabIndex = 184;
            lbCalculationTaxDate.Text = "Data do Documento";
            // 
            // dtCalculationDocDate
            // 
            dtCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtCalculationDocDate.DataSourceInformation = null;
            dtCalculationDocDate.EditValue = null;
            dtCalculationDocDate.Location = new System.Drawing.Point(144, 42);
            dtCalculationDocDate.Name = "dtCalculationDocDate";
            dtCalculationDocDate.Properties.Appearance.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCalculationDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtCalculationDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtCalculationDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtCalculationDocDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCalculationDocDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCalculationDocDate.Properties.Mask.ShowPlaceHolders = false;
            dtCalculationDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCalculationDocDate.Size = new System.Drawing.Size(105, 20);
            dtCalculationDocDate.TabIndex = 181;
            // 
            // lbCalculationDocDate
            // 
            lbCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationDocDate.LinkedTo = dtCalculationDocDate;
            lbCalculationDocDate.Location = new System.Drawing.Point(12, 42);
            lbCalculationDocDate.Name = "lbCalculationDocDate";
            lbCalculationDocDate.Size = new System.Drawing.Size(132, 20);
            lbCalculationDocDate.TabIndex = 182;
            lbCalculationDocDate.Text = "Data de Lançamento";
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText4.LinkedTo = txtBplId;
            staticText4.Location = new System.Drawing.Point(9, 18);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(131, 17);
            staticText4.TabIndex = 180;
            staticText4.Text = "Filial";
            // 
            // txtBplId
            // 
            txtBplId.DataSourceInformation = null;
            txtBplId.Location = new System.Drawing.Point(140, 18);
            txtBplId.Name = "txtBplId";
            txtBplId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBplId.Properties.Appearance.Options.UseFont = true;
            txtBplId.Properties.Appearance.Options.UseTextOptions = true;
            txtBplId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBplId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBplId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBplId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBplId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBplId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBplId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBplId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBplId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBplId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBplId.Properties.AutoHeight = false;
            txtBplId.Properties.DisplayFormat.FormatString = "f0";
            txtBplId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBplId.Properties.EditFormat.FormatString = "f0";
            txtBplId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBplId.Size = new System.Drawing.Size(78, 17);
            txtBplId.TabIndex = 1;
            // 
            // txtBtnBplName
            // 
            txtBtnBplName.DataSourceInformation = null;
            txtBtnBplName.Location = new System.Drawing.Point(219, 18);
            txtBtnBplName.Name = "txtBtnBplName";
            txtBtnBplName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnBplName.Properties.Appearance.Options.UseFont = true;
            txtBtnBplName.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnBplName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnBplName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnBplName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnBplName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnBplName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnBplName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnBplName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnBplName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnBplName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnBplName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnBplName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnBplName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnBplName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnBplName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnBplName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnBplName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnBplName.Properties.AutoHeight = false;
            txtBtnBplName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnBplName.Properties.DisplayFormat.FormatString = "f0";
            txtBtnBplName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnBplName.Properties.EditFormat.FormatString = "f0";
            txtBtnBplName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnBplName.Size = new System.Drawing.Size(274, 17);
            txtBtnBplName.TabIndex = 2;
            // 
            // cboDate
            // 
            cboDate.DataSourceInformation = null;
            cboDate.Location = new System.Drawing.Point(9, 127);
            cboDate.Name = "cboDate";
            cboDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboDate.Properties.Appearance.Options.UseFont = true;
            cboDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboDate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            cboDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            cboDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboDate.Properties.AutoHeight = false;
            cboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboDate.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowCodeOnly;
            cboDate.Size = new System.Drawing.Size(126, 17);
            cboDate.TabIndex = 16;
            cboDate.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // txtEndDate
            // 
            txtEndDate.DataSourceInformation = null;
            txtEndDate.EditValue = null;
            txtEndDate.Location = new System.Drawing.Point(339, 126);
            txtEndDate.Name = "txtEndDate";
            txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtEndDate.Size = new System.Drawing.Size(154, 20);
            txtEndDate.TabIndex = 18;
            // 
            // lblEndDate
            // 
            lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtEndDate;
            lblEndDate.Location = new System.Drawing.Point(302, 126);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(37, 20);
            lblEndDate.TabIndex = 176;
            lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            txtStartDate.DataSourceInformation = null;
            txtStartDate.EditValue = null;
            txtStartDate.Location = new System.Drawing.Point(140, 126);
            txtStartDate.Name = "txtStartDate";
            txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtStartDate.Size = new System.Drawing.Size(154, 20);
            txtStartDate.TabIndex = 17;
            // 
            // staticText8
            // 
            staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText8.ForeColor = System.Drawing.Color.DimGray;
            staticText8.LinkedTo = txtPaymentMethodCode;
            staticText8.Location = new System.Drawing.Point(9, 90);
            staticText8.Name = "staticText8";
            staticText8.Size = new System.Drawing.Size(131, 17);
            staticText8.TabIndex = 173;
            staticText8.Text = "Forma de pag";
            // 
            // txtPaymentMethodCode
            // 
            txtPaymentMethodCode.DataSourceInformation = null;
            txtPaymentMethodCode.DataType = Obberel.UI.BoDataType.Codigo_Numero_Inteiro;
            txtPaymentMethodCode.Location = new System.Drawing.Point(140, 90);
            txtPaymentMethodCode.Name = "txtPaymentMethodCode";
            txtPaymentMethodCode.Properties.AllowMouseWheel = false;
            txtPaymentMethodCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtPaymentMethodCode.Properties.Appearance.Options.UseFont = true;
            txtPaymentMethodCode.Properties.Appearance.Options.UseTextOptions = true;
            txtPaymentMethodCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtPaymentMethodCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtPaymentMethodCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtPaymentMethodCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtPaymentMethodCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtPaymentMethodCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtPaymentMethodCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtPaymentMethodCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtPaymentMethodCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtPaymentMethodCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtPaymentMethodCode.Properties.AutoHeight = false;
            txtPaymentMethodCode.Properties.DisplayFormat.FormatString = "f0";
            txtPaymentMethodCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtPaymentMethodCode.Properties.EditFormat.FormatString = "f0";
            txtPaymentMethodCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtPaymentMethodCode.Properties.Mask.EditMask = "f0";
            txtPaymentMethodCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtPaymentMethodCode.Size = new System.Drawing.Size(78, 17);
            txtPaymentMethodCode.TabIndex = 8;
            // 
            // txtBtnPaymentMethod
            // 
            txtBtnPaymentMethod.DataSourceInformation = null;
            txtBtnPaymentMethod.Location = new System.Drawing.Point(219, 90);
            txtBtnPaymentMethod.Name = "txtBtnPaymentMethod";
            txtBtnPaymentMethod.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnPaymentMethod.Properties.Appearance.Options.UseFont = true;
            txtBtnPaymentMethod.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnPaymentMethod.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnPaymentMethod.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnPaymentMethod.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnPaymentMethod.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnPaymentMethod.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnPaymentMethod.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnPaymentMethod.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnPaymentMethod.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnPaymentMethod.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnPaymentMethod.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnPaymentMethod.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnPaymentMethod.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnPaymentMethod.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnPaymentMethod.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnPaymentMethod.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnPaymentMethod.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnPaymentMethod.Properties.AutoHeight = false;
            txtBtnPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnPaymentMethod.Properties.DisplayFormat.FormatString = "f0";
            txtBtnPaymentMethod.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnPaymentMethod.Properties.EditFormat.FormatString = "f0";
            txtBtnPaymentMethod.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnPaymentMethod.Size = new System.Drawing.Size(274, 17);
            txtBtnPaymentMethod.TabIndex = 9;
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(119, 109);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 157;
            lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = Obberel.UI.BoDataType.Codigo_Numero_Inteiro;
            txtContractId.Location = new System.Drawing.Point(140, 108);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.AllowMouseWheel = false;
            txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtContractId.Properties.Mask.EditMask = "f0";
            txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtContractId.Size = new System.Drawing.Size(78, 17);
            txtContractId.TabIndex = 1;
            // 
            // staticText15
            // 
            staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText15.ForeColor = System.Drawing.Color.DimGray;
            staticText15.LinkedTo = txtContractId;
            staticText15.Location = new System.Drawing.Point(9, 108);
            staticText15.Name = "staticText15";
            staticText15.Size = new System.Drawing.Size(131, 17);
            staticText15.TabIndex = 156;
            staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            txtBtnContract.DataSourceInformation = null;
            txtBtnContract.Location = new System.Drawing.Point(219, 108);
            txtBtnContract.Name = "txtBtnContract";
            txtBtnContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnContract.Properties.Appearance.Options.UseFont = true;
            txtBtnContract.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnContract.Properties.AutoHeight = false;
            txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnContract.Properties.DisplayFormat.FormatString = "f0";
            txtBtnContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnContract.Properties.EditFormat.FormatString = "f0";
            txtBtnContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnContract.Size = new System.Drawing.Size(274, 17);
            txtBtnContract.TabIndex = 15;
            // 
            // linkedButton1
            // 
            linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.Parceiro_de_negocio;
            linkedButton1.LinkedTo = null;
            linkedButton1.Location = new System.Drawing.Point(119, 73);
            linkedButton1.Name = "linkedButton1";
            linkedButton1.Size = new System.Drawing.Size(20, 14);
            linkedButton1.TabIndex = 153;
            linkedButton1.Text = "linkedButton1";
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.Parceiro_de_negocio;
            lnkCardCode.LinkedTo = null;
            lnkCardCode.Location = new System.Drawing.Point(119, 37);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 147;
            lnkCardCode.Text = "linkedButton1";
            // 
            // staticText7
            // 
            staticText7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText7.LinkedTo = txtProjectId;
            staticText7.Location = new System.Drawing.Point(9, 54);
            staticText7.Name = "staticText7";
            staticText7.Size = new System.Drawing.Size(131, 17);
            staticText7.TabIndex = 38;
            staticText7.Text = "Projeto";
            // 
            // txtProjectId
            // 
            txtProjectId.DataSourceInformation = null;
            txtProjectId.Location = new System.Drawing.Point(140, 54);
            txtProjectId.Name = "txtProjectId";
            txtProjectId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtProjectId.Properties.Appearance.Options.UseFont = true;
            txtProjectId.Properties.Appearance.Options.UseTextOptions = true;
            txtProjectId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtProjectId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtProjectId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtProjectId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtProjectId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtProjectId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtProjectId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtProjectId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtProjectId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtProjectId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtProjectId.Properties.AutoHeight = false;
            txtProjectId.Properties.DisplayFormat.FormatString = "f0";
            txtProjectId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtProjectId.Properties.EditFormat.FormatString = "f0";
            txtProjectId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtProjectId.Size = new System.Drawing.Size(78, 17);
            txtProjectId.TabIndex = 5;
            // 
            // txtBtnProjectId
            // 
            txtBtnProjectId.DataSourceInformation = null;
            txtBtnProjectId.Location = new System.Drawing.Point(219, 54);
            txtBtnProjectId.Name = "txtBtnProjectId";
            txtBtnProjectId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnProjectId.Properties.Appearance.Options.UseFont = true;
            txtBtnProjectId.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnProjectId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnProjectId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnProjectId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnProjectId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnProjectId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnProjectId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnProjectId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnProjectId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnProjectId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnProjectId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnProjectId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnProjectId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnProjectId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnProjectId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnProjectId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnProjectId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnProjectId.Properties.AutoHeight = false;
            txtBtnProjectId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnProjectId.Properties.DisplayFormat.FormatString = "f0";
            txtBtnProjectId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnProjectId.Properties.EditFormat.FormatString = "f0";
            txtBtnProjectId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnProjectId.Size = new System.Drawing.Size(274, 17);
            txtBtnProjectId.TabIndex = 6;
            // 
            // staticText6
            // 
            staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText6.LinkedTo = txtRepresentativeCode;
            staticText6.Location = new System.Drawing.Point(9, 72);
            staticText6.Name = "staticText6";
            staticText6.Size = new System.Drawing.Size(131, 17);
            staticText6.TabIndex = 35;
            staticText6.Text = "Representante";
            // 
            // txtRepresentativeCode
            // 
            txtRepresentativeCode.DataSourceInformation = null;
            txtRepresentativeCode.Location = new System.Drawing.Point(140, 72);
            txtRepresentativeCode.Name = "txtRepresentativeCode";
            txtRepresentativeCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtRepresentativeCode.Properties.Appearance.Options.UseFont = true;
            txtRepresentativeCode.Properties.Appearance.Options.UseTextOptions = true;
            txtRepresentativeCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtRepresentativeCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtRepresentativeCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtRepresentativeCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtRepresentativeCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtRepresentativeCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtRepresentativeCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtRepresentativeCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtRepresentativeCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtRepresentativeCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtRepresentativeCode.Properties.AutoHeight = false;
            txtRepresentativeCode.Properties.DisplayFormat.FormatString = "f0";
            txtRepresentativeCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtRepresentativeCode.Properties.EditFormat.FormatString = "f0";
            txtRepresentativeCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtRepresentativeCode.Size = new System.Drawing.Size(78, 17);
            txtRepresentativeCode.TabIndex = 7;
            // 
            // txtRepresentativeName
            // 
            txtRepresentativeName.DataSourceInformation = null;
            txtRepresentativeName.Location = new System.Drawing.Point(219, 72);
            txtRepresentativeName.Name = "txtRepresentativeName";
            txtRepresentativeName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtRepresentativeName.Properties.Appearance.Options.UseFont = true;
            txtRepresentativeName.Properties.Appearance.Options.UseTextOptions = true;
            txtRepresentativeName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtRepresentativeName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtRepresentativeName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtRepresentativeName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtRepresentativeName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtRepresentativeName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtRepresentativeName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtRepresentativeName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtRepresentativeName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtRepresentativeName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtRepresentativeName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtRepresentativeName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtRepresentativeName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtRepresentativeName.Properties.AutoHeight = false;
            txtRepresentativeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtRepresentativeName.Properties.DisplayFormat.FormatString = "f0";
            txtRepresentativeName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtRepresentativeName.Properties.EditFormat.FormatString = "f0";
            txtRepresentativeName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtRepresentativeName.Size = new System.Drawing.Size(274, 17);
            txtRepresentativeName.TabIndex = 6;
            // 
            // staticText5
            // 
            staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText5.LinkedTo = txtCardCode;
            staticText5.Location = new System.Drawing.Point(9, 36);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(131, 17);
            staticText5.TabIndex = 32;
            staticText5.Text = "Parceiro";
            // 
            // txtCardCode
            // 
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Location = new System.Drawing.Point(140, 36);
            txtCardCode.Name = "txtCardCode";
            txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtCardCode.Properties.Appearance.Options.UseFont = true;
            txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCardCode.Properties.AutoHeight = false;
            txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardCode.Properties.EditFormat.FormatString = "f0";
            txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCardCode.Size = new System.Drawing.Size(78, 17);
            txtCardCode.TabIndex = 3;
            // 
            // txtBtnCardCode
            // 
            txtBtnCardCode.DataSourceInformation = null;
            txtBtnCardCode.Location = new System.Drawing.Point(219, 36);
            txtBtnCardCode.Name = "txtBtnCardCode";
            txtBtnCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnCardCode.Properties.Appearance.Options.UseFont = true;
            txtBtnCardCode.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnCardCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnCardCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnCardCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnCardCode.Properties.AutoHeight = false;
            txtBtnCardCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnCardCode.Properties.DisplayFormat.FormatString = "f0";
            txtBtnCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnCardCode.Properties.EditFormat.FormatString = "f0";
            txtBtnCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnCardCode.Size = new System.Drawing.Size(274, 17);
            txtBtnCardCode.TabIndex = 4;
            // 
            // spliContainer4
            // 
            spliContainer4.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer4.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer4.Horizontal = false;
            spliContainer4.Location = new System.Drawing.Point(0, 0);
            spliContainer4.Name = "spliContainer4";
            // 
            // spliContainer4.Panel1
            // 
            spliContainer4.Panel1.Controls.Add(spliContainer5);
            spliContainer4.Panel1.Text = "Panel1";
            // 
            // spliContainer4.Panel2
            // 
            spliContainer4.Panel2.Controls.Add(txtTotal);
            spliContainer4.Panel2.Controls.Add(staticText10);
            spliContainer4.Panel2.Controls.Add(cmdOk);
            spliContainer4.Panel2.Controls.Add(txtSelectedTotal);
            spliContainer4.Panel2.Controls.Add(lbDocSelectedTotal);
            spliContainer4.Panel2.Text = "Panel2";
            spliContainer4.Size = new System.Drawing.Size(995, 414);
            spliContainer4.SplitterPosition = 35;
            spliContainer4.TabIndex = 22;
            spliContainer4.Text = "spliContainer4";
            // 
            // spliContainer5
            // 
            spliContainer5.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer5.Location = new System.Drawing.Point(0, 0);
            spliContainer5.Name = "spliContainer5";
            // 
            // spliContainer5.Panel1
            // 
            spliContainer5.Panel1.Controls.Add(navBarControlBillCalc);
            spliContainer5.Panel1.Text = "Panel1";
            // 
            // spliContainer5.Panel2
            // 
            spliContainer5.Panel2.Controls.Add(tabControlBillingCalc);
            spliContainer5.Panel2.Text = "Panel2";
            spliContainer5.Size = new System.Drawing.Size(995, 373);
            spliContainer5.SplitterPosition = 127;
            spliContainer5.TabIndex = 22;
            spliContainer5.Text = "spliContainer5";
            // 
            // navBarControlBillCalc
            // 
            navBarControlBillCalc.ActiveGroup = navBarGroupBillCalc;
            navBarControlBillCalc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            navBarControlBillCalc.ContentButtonHint = null;
            navBarControlBillCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            navBarControlBillCalc.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] { navBarGroupBillCalc, navBarGroupMsrWaitingAllowSalesReport, navBarGroupMsrApp, navBarGroupBilling });
            navBarControlBillCalc.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] { navBarItemAllowBill, navBarItemAllowBillGroup, navBarItemBillCalcSearch, navBarItemBillCalcFilter, navBarItemBill, navBarItemCancelMsrApp, navBarItemMsrAppSearch, navBarItemMsrAppFilter, navBarItemCancelBilling, navBarItemBillingSearch, navBarItemBillingFilter, navBarSeparatorItem1, navBarSeparatorItem2, navBarSeparatorItem3, navBarItemBillCalcCleanFilter, navBarItemMsrAppCleanFilter, navBarItemBillingCleanFilter, navBarItemAllowInfo, navBarItemAttention, navBarSeparatorItem4, navBarItemCheckItems, navBarItemCancelMsrWaitingAllowSaleReport, navBarSeparatorItem5, navBarItemMsrWaitingAllowSalesReportSearch, navBarItemMsrFilter, navBarItemMsrCleanFilter });
            navBarControlBillCalc.Location = new System.Drawing.Point(0, 0);
            navBarControlBillCalc.Name = "navBarControlBillCalc";
            navBarControlBillCalc.OptionsNavPane.ExpandedWidth = 127;
            navBarControlBillCalc.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            navBarControlBillCalc.Size = new System.Drawing.Size(127, 373);
            navBarControlBillCalc.StoreDefaultPaintStyleName = true;
            navBarControlBillCalc.TabIndex = 1;
            navBarControlBillCalc.Text = "Contrato";
            // 
            // navBarGroupBillCalc
            // 
            navBarGroupBillCalc.Caption = "Liberar";
            navBarGroupBillCalc.Expanded = true;
            navBarGroupBillCalc.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAttention), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowBill), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowBillGroup), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem1), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillCalcSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillCalcFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillCalcCleanFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem4), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCheckItems), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowInfo) });
            navBarGroupBillCalc.Name = "navBarGroupBillCalc";
            navBarGroupBillCalc.SuperTip = superToolTip1;
            // 
            // superToolTip1
            // 
            toolTipItem1.Text = "Liberação de documentos";
            superToolTip1.Items.Add(toolTipItem1);
            // 
            // navBarItemAttention
            // 
            navBarItemAttention.Caption = "Atenção";
            navBarItemAttention.ImageOptions.SmallImage = ContractOne.UI.Properties.Resources.Signal_attention_icon_16x16;
            navBarItemAttention.Name = "navBarItemAttention";
            navBarItemAttention.SuperTip = superToolTip2;
            // 
            // superToolTip2
            // 
            toolTipItem2.Text = "Exibe mensagem de erro gerada ao executar expressão";
            superToolTip2.Items.Add(toolTipItem2);
            // 
            // navBarItemAllowBill
            // 
            navBarItemAllowBill.Caption = "Liberar";
            navBarItemAllowBill.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemAllowBill.ImageOptions.SmallImage");
            navBarItemAllowBill.Name = "navBarItemAllowBill";
            // 
            // navBarItemAllowBillGroup
            // 
            navBarItemAllowBillGroup.Caption = "Liberar Agrupado";
            navBarItemAllowBillGroup.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemAllowBillGroup.ImageOptions.SmallImage");
            navBarItemAllowBillGroup.Name = "navBarItemAllowBillGroup";
            // 
            // navBarSeparatorItem1
            // 
            navBarSeparatorItem1.CanDrag = false;
            navBarSeparatorItem1.Enabled = false;
            navBarSeparatorItem1.Hint = null;
            navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemBillCalcSearch
            // 
            navBarItemBillCalcSearch.Caption = "Pesquisar";
            navBarItemBillCalcSearch.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBillCalcSearch.ImageOptions.SmallImage");
            navBarItemBillCalcSearch.Name = "navBarItemBillCalcSearch";
            // 
            // navBarItemBillCalcFilter
            // 
            navBarItemBillCalcFilter.Caption = "Filtros";
            navBarItemBillCalcFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBillCalcFilter.ImageOptions.SmallImage");
            navBarItemBillCalcFilter.Name = "navBarItemBillCalcFilter";
            // 
            // navBarItemBillCalcCleanFilter
            // 
            navBarItemBillCalcCleanFilter.Caption = "Limpar Filtros";
            navBarItemBillCalcCleanFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBillCalcCleanFilter.ImageOptions.SmallImage");
            navBarItemBillCalcCleanFilter.Name = "navBarItemBillCalcCleanFilter";
            // 
            // navBarSeparatorItem4
            // 
            navBarSeparatorItem4.CanDrag = false;
            navBarSeparatorItem4.Enabled = false;
            navBarSeparatorItem4.Hint = null;
            navBarSeparatorItem4.Name = "navBarSeparatorItem4";
            // 
            // navBarItemCheckItems
            // 
            navBarItemCheckItems.Caption = "Selecionar";
            navBarItemCheckItems.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCheckItems.ImageOptions.SmallImage");
            navBarItemCheckItems.Name = "navBarItemCheckItems";
            navBarItemCheckItems.SuperTip = superToolTip3;
            // 
            // superToolTip3
            // 
            toolTipItem3.Text = "Seleciona todos os itens dos contratos selecionados";
            superToolTip3.Items.Add(toolTipItem3);
            // 
            // navBarItemAllowInfo
            // 
            navBarItemAllowInfo.Caption = "Inf. Cálculo";
            navBarItemAllowInfo.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemAllowInfo.ImageOptions.SmallImage");
            navBarItemAllowInfo.Name = "navBarItemAllowInfo";
            // 
            // navBarGroupMsrWaitingAllowSalesReport
            // 
            navBarGroupMsrWaitingAllowSalesReport.Caption = "Aguardando Inf. de Venda";
            navBarGroupMsrWaitingAllowSalesReport.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelMsrWaitingAllowSaleReport), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem5), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrWaitingAllowSalesReportSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrCleanFilter) });
            navBarGroupMsrWaitingAllowSalesReport.Name = "navBarGroupMsrWaitingAllowSalesReport";
            navBarGroupMsrWaitingAllowSalesReport.SuperTip = superToolTip4;
            // 
            // superToolTip4
            // 
            toolTipItem4.Text = "Aguardando liberação de informativo de venda";
            superToolTip4.Items.Add(toolTipItem4);
            // 
            // navBarItemCancelMsrWaitingAllowSaleReport
            // 
            navBarItemCancelMsrWaitingAllowSaleReport.Caption = "Cancelar";
            navBarItemCancelMsrWaitingAllowSaleReport.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCancelMsrWaitingAllowSaleReport.ImageOptions.SmallImage");
            navBarItemCancelMsrWaitingAllowSaleReport.Name = "navBarItemCancelMsrWaitingAllowSaleReport";
            // 
            // navBarSeparatorItem5
            // 
            navBarSeparatorItem5.CanDrag = false;
            navBarSeparatorItem5.Enabled = false;
            navBarSeparatorItem5.Hint = null;
            navBarSeparatorItem5.Name = "navBarSeparatorItem5";
            // 
            // navBarItemMsrWaitingAllowSalesReportSearch
            // 
            navBarItemMsrWaitingAllowSalesReportSearch.Caption = "Pesquisar";
            navBarItemMsrWaitingAllowSalesReportSearch.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrWaitingAllowSalesReportSearch.ImageOptions.SmallImage");
            navBarItemMsrWaitingAllowSalesReportSearch.Name = "navBarItemMsrWaitingAllowSalesReportSearch";
            // 
            // navBarItemMsrFilter
            // 
            navBarItemMsrFilter.Caption = "Filtros";
            navBarItemMsrFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrFilter.ImageOptions.SmallImage");
            navBarItemMsrFilter.Name = "navBarItemMsrFilter";
            // 
            // navBarItemMsrCleanFilter
            // 
            navBarItemMsrCleanFilter.Caption = "Limpar Filtros";
            navBarItemMsrCleanFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrCleanFilter.ImageOptions.SmallImage");
            navBarItemMsrCleanFilter.Name = "navBarItemMsrCleanFilter";
            // 
            // navBarGroupMsrApp
            // 
            navBarGroupMsrApp.Caption = "Faturar";
            navBarGroupMsrApp.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBill), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelMsrApp), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem2), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppCleanFilter) });
            navBarGroupMsrApp.Name = "navBarGroupMsrApp";
            navBarGroupMsrApp.SuperTip = superToolTip5;
            // 
            // superToolTip5
            // 
            toolTipItem5.Text = "Faturar documentos";
            superToolTip5.Items.Add(toolTipItem5);
            // 
            // navBarItemBill
            // 
            navBarItemBill.Caption = "Faturar";
            navBarItemBill.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBill.ImageOptions.SmallImage");
            navBarItemBill.Name = "navBarItemBill";
            // 
            // navBarItemCancelMsrApp
            // 
            navBarItemCancelMsrApp.Caption = "Cancelar";
            navBarItemCancelMsrApp.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCancelMsrApp.ImageOptions.SmallImage");
            navBarItemCancelMsrApp.Name = "navBarItemCancelMsrApp";
            // 
            // navBarSeparatorItem2
            // 
            navBarSeparatorItem2.CanDrag = false;
            navBarSeparatorItem2.Enabled = false;
            navBarSeparatorItem2.Hint = null;
            navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemMsrAppSearch
            // 
            navBarItemMsrAppSearch.Caption = "Pesquisar";
            navBarItemMsrAppSearch.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrAppSearch.ImageOptions.SmallImage");
            navBarItemMsrAppSearch.Name = "navBarItemMsrAppSearch";
            // 
            // navBarItemMsrAppFilter
            // 
            navBarItemMsrAppFilter.Caption = "Filtros";
            navBarItemMsrAppFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrAppFilter.ImageOptions.SmallImage");
            navBarItemMsrAppFilter.Name = "navBarItemMsrAppFilter";
            // 
            // navBarItemMsrAppCleanFilter
            // 
            navBarItemMsrAppCleanFilter.Caption = "Limpar Filtros";
            navBarItemMsrAppCleanFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrAppCleanFilter.ImageOptions.SmallImage");
            navBarItemMsrAppCleanFilter.Name = "navBarItemMsrAppCleanFilter";
            // 
            // navBarGroupBilling
            // 
            navBarGroupBilling.Caption = "Faturado";
            navBarGroupBilling.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelBilling), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem3), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillingSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillingFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillingCleanFilter) });
            navBarGroupBilling.Name = "navBarGroupBilling";
            navBarGroupBilling.SuperTip = superToolTip6;
            // 
            // superToolTip6
            // 
            toolTipItem6.Text = "Documentos faturados";
            superToolTip6.Items.Add(toolTipItem6);
            // 
            // navBarItemCancelBilling
            // 
            navBarItemCancelBilling.Caption = "Cancelar";
            navBarItemCancelBilling.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCancelBilling.ImageOptions.SmallImage");
            navBarItemCancelBilling.Name = "navBarItemCancelBilling";
            // 
            // navBarSeparatorItem3
            // 
            navBarSeparatorItem3.CanDrag = false;
            navBarSeparatorItem3.Enabled = false;
            navBarSeparatorItem3.Hint = null;
            navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemBillingSearch
            // 
            navBarItemBillingSearch.Caption = "Pesquisar";
            navBarItemBillingSearch.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBillingSearch.ImageOptions.SmallImage");
            navBarItemBillingSearch.Name = "navBarItemBillingSearch";
            // 
            // navBarItemBillingFilter
            // 
            navBarItemBillingFilter.Caption = "Filtros";
            navBarItemBillingFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBillingFilter.ImageOptions.SmallImage");
            navBarItemBillingFilter.Name = "navBarItemBillingFilter";
            // 
            // navBarItemBillingCleanFilter
            // 
            navBarItemBillingCleanFilter.Caption = "Limpar Filtros";
            navBarItemBillingCleanFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemBillingCleanFilter.ImageOptions.SmallImage");
            navBarItemBillingCleanFilter.Name = "navBarItemBillingCleanFilter";
            // 
            // tabControlBillingCalc
            // 
            tabControlBillingCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlBillingCalc.Location = new System.Drawing.Point(0, 0);
            tabControlBillingCalc.Name = "tabControlBillingCalc";
            tabControlBillingCalc.SelectedTabPage = tabPgeAllowDocs;
            tabControlBillingCalc.Size = new System.Drawing.Size(862, 373);
            tabControlBillingCalc.TabIndex = 21;
            tabControlBillingCalc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPgeAllowDocs, tabPageMsrWaitingAllowSalesReport, tabPageMsrApp, tabPageBilling });
            // 
            // tabPgeAllowDocs
            // 
            tabPgeAllowDocs.Controls.Add(spliContainer3);
            tabPgeAllowDocs.Name = "tabPgeAllowDocs";
            tabPgeAllowDocs.Size = new System.Drawing.Size(855, 346);
            tabPgeAllowDocs.Text = "Liberação de Documentos";
            // 
            // spliContainer3
            // 
            spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer3.Horizontal = false;
            spliContainer3.Location = new System.Drawing.Point(0, 0);
            spliContainer3.Name = "spliContainer3";
            // 
            // spliContainer3.Panel1
            // 
            spliContainer3.Panel1.Controls.Add(groupBox4);
            spliContainer3.Panel1.Text = "Panel1";
            // 
            // spliContainer3.Panel2
            // 
            spliContainer3.Panel2.Controls.Add(spliContainerAllowInfo);
            spliContainer3.Panel2.Text = "Panel2";
            spliContainer3.Size = new System.Drawing.Size(855, 346);
            spliContainer3.SplitterPosition = 128;
            spliContainer3.TabIndex = 4;
            spliContainer3.Text = "spliContainer3";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(gridContract);
            groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox4.ForeColor = System.Drawing.Color.DimGray;
            groupBox4.Location = new System.Drawing.Point(0, 0);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox4.Size = new System.Drawing.Size(855, 128);
            groupBox4.TabIndex = 1;
            groupBox4.TabStop = false;
            groupBox4.Text = "Contratos";
            // 
            // gridContract
            // 
            gridContract.Dock = System.Windows.Forms.DockStyle.Fill;
            gridContract.DontSavePosition = false;
            gridContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContract.Location = new System.Drawing.Point(3, 16);
            gridContract.MainView = viewContract;
            gridContract.Name = "gridContract";
            gridContract.Size = new System.Drawing.Size(849, 110);
            gridContract.TabIndex = 0;
            gridContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewContract, gridView5 });
            // 
            // viewContract
            // 
            viewContract.GridControl = gridContract;
            viewContract.Name = "viewContract";
            viewContract.OptionsSelection.MultiSelect = true;
            viewContract.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewContract.OptionsView.ColumnAutoWidth = false;
            viewContract.OptionsView.ShowDetailButtons = false;
            viewContract.OptionsView.ShowGroupPanel = false;
            // 
            // gridView5
            // 
            gridView5.GridControl = gridContract;
            gridView5.Name = "gridView5";
            // 
            // spliContainerAllowInfo
            // 
            spliContainerAllowInfo.Collapsed = true;
            spliContainerAllowInfo.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainerAllowInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainerAllowInfo.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainerAllowInfo.Horizontal = false;
            spliContainerAllowInfo.Location = new System.Drawing.Point(0, 0);
            spliContainerAllowInfo.Name = "spliContainerAllowInfo";
            // 
            // spliContainerAllowInfo.Panel1
            // 
            spliContainerAllowInfo.Panel1.Controls.Add(spliContainer2);
            spliContainerAllowInfo.Panel1.Text = "Panel1";
            // 
            // spliContainerAllowInfo.Panel2
            // 
            spliContainerAllowInfo.Panel2.Controls.Add(groupBox6);
            spliContainerAllowInfo.Panel2.Text = "Panel2";
            spliContainerAllowInfo.Size = new System.Drawing.Size(855, 212);
            spliContainerAllowInfo.SplitterPosition = 45;
            spliContainerAllowInfo.TabIndex = 4;
            spliContainerAllowInfo.Text = "spliContainer1";
            // 
            // spliContainer2
            // 
            spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer2.Location = new System.Drawing.Point(0, 0);
            spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            spliContainer2.Panel1.Controls.Add(groupBox2);
            spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            spliContainer2.Panel2.Controls.Add(groupBox3);
            spliContainer2.Panel2.Text = "Panel2";
            spliContainer2.Size = new System.Drawing.Size(855, 206);
            spliContainer2.SplitterPosition = 283;
            spliContainer2.TabIndex = 3;
            spliContainer2.Text = "spliContainer2";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tabControlSummary);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox2.ForeColor = System.Drawing.Color.DimGray;
            groupBox2.Location = new System.Drawing.Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox2.Size = new System.Drawing.Size(283, 206);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Resumo";
            // 
            // tabControlSummary
            // 
            tabControlSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tabControlSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlSummary.Location = new System.Drawing.Point(3, 16);
            tabControlSummary.Name = "tabControlSummary";
            tabControlSummary.SelectedTabPage = tabPageLineCalculation;
            tabControlSummary.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            tabControlSummary.Size = new System.Drawing.Size(277, 188);
            tabControlSummary.TabIndex = 1;
            tabControlSummary.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageLineCalculation, tabPageInstallment, tabPageMeasurement, tabPageExpense, tabPageExpression, tabPageCalcSaleReport, tabPageExpApp, tabPageCalcTypeScript });
            // 
            // tabPageLineCalculation
            // 
            tabPageLineCalculation.Controls.Add(gridCntLine);
            tabPageLineCalculation.Name = "tabPageLineCalculation";
            tabPageLineCalculation.Size = new System.Drawing.Size(270, 161);
            tabPageLineCalculation.Text = "Calculado";
            // 
            // gridCntLine
            // 
            gridCntLine.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCntLine.DontSavePosition = false;
            gridCntLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCntLine.Location = new System.Drawing.Point(0, 0);
            gridCntLine.MainView = viewCntLine;
            gridCntLine.Name = "gridCntLine";
            gridCntLine.Size = new System.Drawing.Size(270, 161);
            gridCntLine.TabIndex = 0;
            gridCntLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCntLine, gridView4 });
            // 
            // viewCntLine
            // 
            viewCntLine.GridControl = gridCntLine;
            viewCntLine.Name = "viewCntLine";
            viewCntLine.OptionsView.ColumnAutoWidth = false;
            viewCntLine.OptionsView.ShowDetailButtons = false;
            viewCntLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView4
            // 
            gridView4.GridControl = gridCntLine;
            gridView4.Name = "gridView4";
            // 
            // tabPageInstallment
            // 
            tabPageInstallment.Controls.Add(gridInstallment);
            tabPageInstallment.Name = "tabPageInstallment";
            tabPageInstallment.Size = new System.Drawing.Size(271, 71);
            tabPageInstallment.Text = "Parcelado";
            // 
            // gridInstallment
            // 
            gridInstallment.Dock = System.Windows.Forms.DockStyle.Fill;
            gridInstallment.DontSavePosition = false;
            gridInstallment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridInstallment.Location = new System.Drawing.Point(0, 0);
            gridInstallment.MainView = viewInstallment;
            gridInstallment.Name = "gridInstallment";
            gridInstallment.Size = new System.Drawing.Size(271, 71);
            gridInstallment.TabIndex = 0;
            gridInstallment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewInstallment, gridView3 });
            // 
            // viewInstallment
            // 
            viewInstallment.GridControl = gridInstallment;
            viewInstallment.Name = "viewInstallment";
            viewInstallment.OptionsView.ColumnAutoWidth = false;
            viewInstallment.OptionsView.ShowDetailButtons = false;
            viewInstallment.OptionsView.ShowGroupPanel = false;
            // 
            // gridView3
            // 
            gridView3.GridControl = gridInstallment;
            gridView3.Name = "gridView3";
            // 
            // tabPageMeasurement
            // 
            tabPageMeasurement.Controls.Add(gridMeasurement);
            tabPageMeasurement.Name = "tabPageMeasurement";
            tabPageMeasurement.Size = new System.Drawing.Size(271, 71);
            tabPageMeasurement.Text = "Medição";
            // 
            // gridMeasurement
            // 
            gridMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMeasurement.DontSavePosition = false;
            gridMeasurement.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMeasurement.Location = new System.Drawing.Point(0, 0);
            gridMeasurement.MainView = viewMeasurement;
            gridMeasurement.Name = "gridMeasurement";
            gridMeasurement.Size = new System.Drawing.Size(271, 71);
            gridMeasurement.TabIndex = 0;
            gridMeasurement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMeasurement, gridView2 });
            // 
            // viewMeasurement
            // 
            viewMeasurement.GridControl = gridMeasurement;
            viewMeasurement.Name = "viewMeasurement";
            viewMeasurement.OptionsView.ColumnAutoWidth = false;
            viewMeasurement.OptionsView.ShowDetailButtons = false;
            viewMeasurement.OptionsView.ShowGroupPanel = false;
            // 
            // gridView2
            // 
            gridView2.GridControl = gridMeasurement;
            gridView2.Name = "gridView2";
            // 
            // tabPageExpense
            // 
            tabPageExpense.Controls.Add(gridExpense);
            tabPageExpense.Name = "tabPageExpense";
            tabPageExpense.Size = new System.Drawing.Size(271, 71);
            tabPageExpense.Text = "Calculado Quantidade";
            // 
            // gridExpense
            // 
            gridExpense.Dock = System.Windows.Forms.DockStyle.Fill;
            gridExpense.DontSavePosition = false;
            gridExpense.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridExpense.Location = new System.Drawing.Point(0, 0);
            gridExpense.MainView = viewExpense;
            gridExpense.Name = "gridExpense";
            gridExpense.Size = new System.Drawing.Size(271, 71);
            gridExpense.TabIndex = 0;
            gridExpense.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewExpense });
            // 
            // viewExpense
            // 
            viewExpense.GridControl = gridExpense;
            viewExpense.Name = "viewExpense";
            viewExpense.OptionsView.ColumnAutoWidth = false;
            viewExpense.OptionsView.ShowDetailButtons = false;
            viewExpense.OptionsView.ShowFooter = true;
            viewExpense.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageExpression
            // 
            tabPageExpression.Controls.Add(gridExpression);
            tabPageExpression.Name = "tabPageExpression";
            tabPageExpression.Size = new System.Drawing.Size(271, 71);
            tabPageExpression.Text = "Calculado Valor";
            // 
            // tabPageCalcSaleReport
            // 
            tabPageCalcSaleReport.Controls.Add(gridCalcSaleReport);
            tabPageCalcSaleReport.Name = "tabPageCalcSaleReport";
            tabPageCalcSaleReport.Size = new System.Drawing.Size(271, 71);
            tabPageCalcSaleReport.Text = "Aluguel Complementar (Inf. Venda)";
            // 
            // gridCalcSaleReport
            // 
            gridCalcSaleReport.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCalcSaleReport.DontSavePosition = false;
            gridCalcSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCalcSaleReport.Location = new System.Drawing.Point(0, 0);
            gridCalcSaleReport.MainView = viewCalcSaleReport;
            gridCalcSaleReport.Name = "gridCalcSaleReport";
            gridCalcSaleReport.Size = new System.Drawing.Size(271, 71);
            gridCalcSaleReport.TabIndex = 0;
            gridCalcSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCalcSaleReport });
            // 
            // viewCalcSaleReport
            // 
            viewCalcSaleReport.GridControl = gridCalcSaleReport;
            viewCalcSaleReport.Name = "viewCalcSaleReport";
            viewCalcSaleReport.OptionsView.ColumnAutoWidth = false;
            viewCalcSaleReport.OptionsView.ShowDetailButtons = false;
            viewCalcSaleReport.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageExpApp
            // 
            tabPageExpApp.Controls.Add(gridExpApp);
            tabPageExpApp.Name = "tabPageExpApp";
            tabPageExpApp.Size = new System.Drawing.Size(271, 71);
            tabPageExpApp.Text = "Rateio de Despesas";
            // 
            // gridExpApp
            // 
            gridExpApp.Dock = System.Windows.Forms.DockStyle.Fill;
            gridExpApp.DontSavePosition = false;
            gridExpApp.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridExpApp.Location = new System.Drawing.Point(0, 0);
            gridExpApp.MainView = viewExpApp;
            gridExpApp.Name = "gridExpApp";
            gridExpApp.Size = new System.Drawing.Size(271, 71);
            gridExpApp.TabIndex = 1;
            gridExpApp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewExpApp });
            // 
            // viewExpApp
            // 
            viewExpApp.GridControl = gridExpApp;
            viewExpApp.Name = "viewExpApp";
            viewExpApp.OptionsView.ColumnAutoWidth = false;
            viewExpApp.OptionsView.ShowDetailButtons = false;
            viewExpApp.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageCalcTypeScript
            // 
            tabPageCalcTypeScript.Controls.Add(gridCalcTypeScript);
            tabPageCalcTypeScript.Name = "tabPageCalcTypeScript";
            tabPageCalcTypeScript.Size = new System.Drawing.Size(271, 71);
            tabPageCalcTypeScript.Text = "Tipo de Cálculo (Script)";
            // 
            // gridCalcTypeScript
            // 
            gridCalcTypeScript.Dock = System.Windows.Forms.DockStyle.Fill;
            gridCalcTypeScript.DontSavePosition = false;
            gridCalcTypeScript.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridCalcTypeScript.Location = new System.Drawing.Point(0, 0);
            gridCalcTypeScript.MainView = viewCalcTypeScript;
            gridCalcTypeScript.Name = "gridCalcTypeScript";
            gridCalcTypeScript.Size = new System.Drawing.Size(271, 71);
            gridCalcTypeScript.TabIndex = 2;
            gridCalcTypeScript.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewCalcTypeScript });
            // 
            // viewCalcTypeScript
            // 
            viewCalcTypeScript.GridControl = gridCalcTypeScript;
            viewCalcTypeScript.Name = "viewCalcTypeScript";
            viewCalcTypeScript.OptionsView.ColumnAutoWidth = false;
            viewCalcTypeScript.OptionsView.ShowDetailButtons = false;
            viewCalcTypeScript.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(txtLineTotal);
            groupBox3.Controls.Add(staticText9);
            groupBox3.Controls.Add(txtLineSelectedTotal);
            groupBox3.Controls.Add(staticText11);
            groupBox3.Controls.Add(gridLine);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox3.ForeColor = System.Drawing.Color.DimGray;
            groupBox3.Location = new System.Drawing.Point(0, 0);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            groupBox3.Size = new System.Drawing.Size(566, 206);
            groupBox3.TabIndex = 1;
            groupBox3.TabStop = false;
            groupBox3.Text = "Itens para faturamento";
            // 
            // txtLineTotal
            // 
            txtLineTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtLineTotal.DataSourceInformation = null;
            txtLineTotal.DataType = Obberel.UI.BoDataType.Quantidade;
            txtLineTotal.Enabled = false;
            txtLineTotal.Location = new System.Drawing.Point(463, 185);
            txtLineTotal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            txtLineTotal.Name = "txtLineTotal";
            txtLineTotal.Properties.AllowMouseWheel = false;
            txtLineTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtLineTotal.Properties.Appearance.Options.UseFont = true;
            txtLineTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtLineTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtLineTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtLineTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtLineTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtLineTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtLineTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtLineTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtLineTotal.Properties.AutoHeight = false;
            txtLineTotal.Properties.DisplayFormat.FormatString = "n2";
            txtLineTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineTotal.Properties.EditFormat.FormatString = "n2";
            txtLineTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineTotal.Properties.Mask.EditMask = "n2";
            txtLineTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtLineTotal.Size = new System.Drawing.Size(100, 17);
            txtLineTotal.TabIndex = 72;
            // 
            // staticText9
            // 
            staticText9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText9.LinkedTo = txtLineTotal;
            staticText9.Location = new System.Drawing.Point(424, 185);
            staticText9.Name = "staticText9";
            staticText9.Size = new System.Drawing.Size(39, 17);
            staticText9.TabIndex = 71;
            staticText9.Text = "Total";
            // 
            // txtLineSelectedTotal
            // 
            txtLineSelectedTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtLineSelectedTotal.DataSourceInformation = null;
            txtLineSelectedTotal.DataType = Obberel.UI.BoDataType.Quantidade;
            txtLineSelectedTotal.Enabled = false;
            txtLineSelectedTotal.Location = new System.Drawing.Point(304, 185);
            txtLineSelectedTotal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            txtLineSelectedTotal.Name = "txtLineSelectedTotal";
            txtLineSelectedTotal.Properties.AllowMouseWheel = false;
            txtLineSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtLineSelectedTotal.Properties.Appearance.Options.UseFont = true;
            txtLineSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtLineSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtLineSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtLineSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtLineSelectedTotal.Properties.AutoHeight = false;
            txtLineSelectedTotal.Properties.DisplayFormat.FormatString = "n2";
            txtLineSelectedTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineSelectedTotal.Properties.EditFormat.FormatString = "n2";
            txtLineSelectedTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineSelectedTotal.Properties.Mask.EditMask = "n2";
            txtLineSelectedTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtLineSelectedTotal.Size = new System.Drawing.Size(100, 17);
            txtLineSelectedTotal.TabIndex = 70;
            // 
            // staticText11
            // 
            staticText11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText11.LinkedTo = txtLineSelectedTotal;
            staticText11.Location = new System.Drawing.Point(186, 185);
            staticText11.Name = "staticText11";
            staticText11.Size = new System.Drawing.Size(118, 17);
            staticText11.TabIndex = 69;
            staticText11.Text = "Total Selecionado";
            // 
            // gridLine
            // 
            gridLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridLine.DontSavePosition = false;
            gridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLine.Location = new System.Drawing.Point(3, 17);
            gridLine.MainView = viewLine;
            gridLine.Name = "gridLine";
            gridLine.Size = new System.Drawing.Size(561, 163);
            gridLine.TabIndex = 0;
            gridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewLine, gridView1 });
            // 
            // viewLine
            // 
            viewLine.GridControl = gridLine;
            viewLine.Name = "viewLine";
            viewLine.OptionsSelection.MultiSelect = true;
            viewLine.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewLine.OptionsView.ColumnAutoWidth = false;
            viewLine.OptionsView.ShowDetailButtons = false;
            viewLine.OptionsView.ShowGroupPanel = false;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridLine;
            gridView1.Name = "gridView1";
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(editMemoAllowInfo);
            groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox6.ForeColor = System.Drawing.Color.DimGray;
            groupBox6.Location = new System.Drawing.Point(0, 0);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(0, 0);
            groupBox6.TabIndex = 0;
            groupBox6.TabStop = false;
            groupBox6.Text = "Cálculo do valor para faturamento";
            // 
            // editMemoAllowInfo
            // 
            editMemoAllowInfo.DataSourceInformation = null;
            editMemoAllowInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            editMemoAllowInfo.Enabled = false;
            editMemoAllowInfo.Location = new System.Drawing.Point(3, 17);
            editMemoAllowInfo.Name = "editMemoAllowInfo";
            editMemoAllowInfo.Size = new System.Drawing.Size(0, 0);
            editMemoAllowInfo.TabIndex = 0;
            // 
            // tabPageMsrWaitingAllowSalesReport
            // 
            tabPageMsrWaitingAllowSalesReport.Controls.Add(gridMsrWaitingSalesReport);
            tabPageMsrWaitingAllowSalesReport.Name = "tabPageMsrWaitingAllowSalesReport";
            tabPageMsrWaitingAllowSalesReport.Size = new System.Drawing.Size(855, 345);
            tabPageMsrWaitingAllowSalesReport.Text = "Aguardando Lib. Inf. de Venda";
            // 
            // gridMsrWaitingSalesReport
            // 
            gridMsrWaitingSalesReport.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMsrWaitingSalesReport.DontSavePosition = false;
            gridMsrWaitingSalesReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrWaitingSalesReport.Location = new System.Drawing.Point(0, 0);
            gridMsrWaitingSalesReport.MainView = viewMsrWaitingSalesReport;
            gridMsrWaitingSalesReport.Name = "gridMsrWaitingSalesReport";
            gridMsrWaitingSalesReport.Size = new System.Drawing.Size(855, 345);
            gridMsrWaitingSalesReport.TabIndex = 1;
            gridMsrWaitingSalesReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrWaitingSalesReport });
            // 
            // viewMsrWaitingSalesReport
            // 
            viewMsrWaitingSalesReport.GridControl = gridMsrWaitingSalesReport;
            viewMsrWaitingSalesReport.Name = "viewMsrWaitingSalesReport";
            viewMsrWaitingSalesReport.OptionsSelection.MultiSelect = true;
            viewMsrWaitingSalesReport.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewMsrWaitingSalesReport.OptionsView.ColumnAutoWidth = false;
            viewMsrWaitingSalesReport.OptionsView.ShowDetailButtons = false;
            viewMsrWaitingSalesReport.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageMsrApp
            // 
            tabPageMsrApp.Controls.Add(gridMsrApp);
            tabPageMsrApp.Name = "tabPageMsrApp";
            tabPageMsrApp.Size = new System.Drawing.Size(855, 345);
            tabPageMsrApp.Text = "Faturar";
            // 
            // gridMsrApp
            // 
            gridMsrApp.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMsrApp.DontSavePosition = false;
            gridMsrApp.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrApp.Location = new System.Drawing.Point(0, 0);
            gridMsrApp.MainView = viewMsrApp;
            gridMsrApp.Name = "gridMsrApp";
            gridMsrApp.Size = new System.Drawing.Size(855, 345);
            gridMsrApp.TabIndex = 0;
            gridMsrApp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrApp });
            // 
            // viewMsrApp
            // 
            viewMsrApp.GridControl = gridMsrApp;
            viewMsrApp.Name = "viewMsrApp";
            viewMsrApp.OptionsSelection.MultiSelect = true;
            viewMsrApp.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewMsrApp.OptionsView.ColumnAutoWidth = false;
            viewMsrApp.OptionsView.ShowDetailButtons = false;
            viewMsrApp.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageBilling
            // 
            tabPageBilling.Controls.Add(gridBilling);
            tabPageBilling.Name = "tabPageBilling";
            tabPageBilling.Size = new System.Drawing.Size(855, 345);
            tabPageBilling.Text = "Faturado";
            // 
            // gridBilling
            // 
            gridBilling.Dock = System.Windows.Forms.DockStyle.Fill;
            gridBilling.DontSavePosition = false;
            gridBilling.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridBilling.Location = new System.Drawing.Point(0, 0);
            gridBilling.MainView = viewBilling;
            gridBilling.Name = "gridBilling";
            gridBilling.Size = new System.Drawing.Size(855, 345);
            gridBilling.TabIndex = 0;
            gridBilling.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewBilling });
            // 
            // viewBilling
            // 
            viewBilling.GridControl = gridBilling;
            viewBilling.Name = "viewBilling";
            viewBilling.OptionsSelection.MultiSelect = true;
            viewBilling.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewBilling.OptionsView.ColumnAutoWidth = false;
            viewBilling.OptionsView.ShowDetailButtons = false;
            viewBilling.OptionsView.ShowGroupPanel = false;
            // 
            // txtTotal
            // 
            txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtTotal.DataSourceInformation = null;
            txtTotal.DataType = Obberel.UI.BoDataType.Quantidade;
            txtTotal.Enabled = false;
            txtTotal.Location = new System.Drawing.Point(889, 6);
            txtTotal.Name = "txtTotal";
            txtTotal.Properties.AllowMouseWheel = false;
            txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtTotal.Properties.Appearance.Options.UseFont = true;
            txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTotal.Properties.AutoHeight = false;
            txtTotal.Properties.DisplayFormat.FormatString = "n2";
            txtTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotal.Properties.EditFormat.FormatString = "n2";
            txtTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotal.Properties.Mask.EditMask = "n2";
            txtTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotal.Size = new System.Drawing.Size(100, 17);
            txtTotal.TabIndex = 68;
            // 
            // staticText10
            // 
            staticText10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText10.ForeColor = System.Drawing.Color.DimGray;
            staticText10.LinkedTo = txtTotal;
            staticText10.Location = new System.Drawing.Point(845, 6);
            staticText10.Name = "staticText10";
            staticText10.Size = new System.Drawing.Size(44, 17);
            staticText10.TabIndex = 67;
            staticText10.Text = "Total";
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(0, 3);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 18;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // txtSelectedTotal
            // 
            txtSelectedTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtSelectedTotal.DataSourceInformation = null;
            txtSelectedTotal.DataType = Obberel.UI.BoDataType.Quantidade;
            txtSelectedTotal.Enabled = false;
            txtSelectedTotal.Location = new System.Drawing.Point(728, 6);
            txtSelectedTotal.Name = "txtSelectedTotal";
            txtSelectedTotal.Properties.AllowMouseWheel = false;
            txtSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSelectedTotal.Properties.Appearance.Options.UseFont = true;
            txtSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSelectedTotal.Properties.AutoHeight = false;
            txtSelectedTotal.Properties.DisplayFormat.FormatString = "n2";
            txtSelectedTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSelectedTotal.Properties.EditFormat.FormatString = "n2";
            txtSelectedTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSelectedTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtSelectedTotal.Properties.MaskSettings.Set("mask", "n2");
            txtSelectedTotal.Size = new System.Drawing.Size(100, 17);
            txtSelectedTotal.TabIndex = 66;
            // 
            // lbDocSelectedTotal
            // 
            lbDocSelectedTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lbDocSelectedTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbDocSelectedTotal.ForeColor = System.Drawing.Color.DimGray;
            lbDocSelectedTotal.LinkedTo = txtSelectedTotal;
            lbDocSelectedTotal.Location = new System.Drawing.Point(607, 6);
            lbDocSelectedTotal.Name = "lbDocSelectedTotal";
            lbDocSelectedTotal.Size = new System.Drawing.Size(121, 17);
            lbDocSelectedTotal.TabIndex = 65;
            lbDocSelectedTotal.Text = "Total Selecionado";
            // 
            // BillingCalculationForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1005, 572);
            Controls.Add(spliContainerFilterAllow);
            IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "BillingCalculationForm";
            Text = "Faturamento Calculado";
            ((System.ComponentModel.ISupportInitialize)gridExpression).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewExpression).EndInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).EndInit();
            spliContainerFilterAllow.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).EndInit();
            spliContainerFilterAllow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).EndInit();
            spliContainerFilterAllow.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBplId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnBplName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPaymentMethodCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnPaymentMethod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtProjectId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnProjectId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtRepresentativeCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtRepresentativeName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel1).EndInit();
            spliContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer4.Panel2).EndInit();
            spliContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer4).EndInit();
            spliContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel1).EndInit();
            spliContainer5.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer5.Panel2).EndInit();
            spliContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer5).EndInit();
            spliContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)navBarControlBillCalc).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlBillingCalc).EndInit();
            tabControlBillingCalc.ResumeLayout(false);
            tabPgeAllowDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel1).EndInit();
            spliContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel2).EndInit();
            spliContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3).EndInit();
            spliContainer3.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridContract).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewContract).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView5).EndInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerAllowInfo.Panel1).EndInit();
            spliContainerAllowInfo.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerAllowInfo.Panel2).EndInit();
            spliContainerAllowInfo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerAllowInfo).EndInit();
            spliContainerAllowInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).EndInit();
            spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).EndInit();
            spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2).EndInit();
            spliContainer2.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabControlSummary).EndInit();
            tabControlSummary.ResumeLayout(false);
            tabPageLineCalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCntLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCntLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView4).EndInit();
            tabPageInstallment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridInstallment).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallment).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).EndInit();
            tabPageMeasurement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMeasurement).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewMeasurement).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).EndInit();
            tabPageExpense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridExpense).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewExpense).EndInit();
            tabPageExpression.ResumeLayout(false);
            tabPageCalcSaleReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCalcSaleReport).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCalcSaleReport).EndInit();
            tabPageExpApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridExpApp).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewExpApp).EndInit();
            tabPageCalcTypeScript.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCalcTypeScript).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewCalcTypeScript).EndInit();
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtLineTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLineSelectedTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)editMemoAllowInfo.Properties).EndInit();
            tabPageMsrWaitingAllowSalesReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMsrWaitingSalesReport).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrWaitingSalesReport).EndInit();
            tabPageMsrApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMsrApp).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrApp).EndInit();
            tabPageBilling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridBilling).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewBilling).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSelectedTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtItemDescSearch.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
