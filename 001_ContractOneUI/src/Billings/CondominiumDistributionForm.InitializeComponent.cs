/*
 * Builds and lays out this billing form's filter fields, navigation bar, tabbed grids and toolbar
 * buttons.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Obberel.UI;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Obberel.UI.Form
    {
        #region InitializeComponent
        /// <summary>
        /// Creates all controls, suspends their layout and initialization, sets properties, then
        /// calls three further setup methods in order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            
            spliContainerFilterAllow = new SpliContainer();
            groupBox1 = new Obberel.UI.GroupBox();
            cboDate = new Obberel.UI.ComboBox();
            txtEndDate = new Obberel.UI.EditDateTime();
            lblEndDate = new Obberel.UI.StaticText();
            txtStartDate = new Obberel.UI.EditDateTime();
            staticText3 = new Obberel.UI.StaticText();
            txtClassificationId = new Obberel.UI.EditText();
            txtClassificationDesc = new Obberel.UI.EditTextButton();
            groupBox5 = new Obberel.UI.GroupBox();
            chkUseDatesFromBillCalc = new Obberel.UI.CheckBox();
            dtCalculationTaxDate = new Obberel.UI.EditDateTime();
            lbCalculationTaxDate = new Obberel.UI.StaticText();
            dtCalculationDocDate = new Obberel.UI.EditDateTime();
            lbCalculationDocDate = new Obberel.UI.StaticText();
            staticText4 = new Obberel.UI.StaticText();
            txtBplId = new Obberel.UI.EditText();
            txtBtnBplName = new Obberel.UI.EditTextButton();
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
            spliContainer4 = new SpliContainer();
            spliContainer5 = new SpliContainer();
            navBarControlBillCalc = new DevExpress.XtraNavBar.NavBarControl();
            navBarGroupBillCalc = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemAttention = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowBill = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemBillCalcSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemBillCalcFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemBillCalcCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem4 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemCheckItems = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowInfo = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemOrientation = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupPartialAllow = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemAttentionPartial = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem5 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemSearchMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemFilterMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCleanFilterMsrPartialAllow = new DevExpress.XtraNavBar.NavBarItem();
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
            spliContainer3 = new SpliContainer();
            groupBox4 = new Obberel.UI.GroupBox();
            gridContract = new Obberel.UI.DataGrid();
            viewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            spliContainerAllowInfo = new SpliContainer();
            spliContainer2 = new SpliContainer();
            groupBox3 = new Obberel.UI.GroupBox();
            txtLineTotal = new Obberel.UI.EditText();
            staticText9 = new Obberel.UI.StaticText();
            txtLineSelectedTotal = new Obberel.UI.EditText();
            staticText11 = new Obberel.UI.StaticText();
            gridLine = new Obberel.UI.DataGrid();
            viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabControlDistributionAndSummary = new Obberel.UI.TabControl();
            tabPageDistribution = new DevExpress.XtraTab.XtraTabPage();
            gridDist = new Obberel.UI.DataGrid();
            viewDist = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageSummary = new DevExpress.XtraTab.XtraTabPage();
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
            gridExpression = new Obberel.UI.DataGrid();
            viewExpression = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageCalcSaleReport = new DevExpress.XtraTab.XtraTabPage();
            gridCalcSaleReport = new Obberel.UI.DataGrid();
            viewCalcSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageExpApp = new DevExpress.XtraTab.XtraTabPage();
            gridExpApp = new Obberel.UI.DataGrid();
            viewExpApp = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox6 = new Obberel.UI.GroupBox();
            editMemoAllowInfo = new Obberel.UI.EditMemo();
            tabPagePartialAllowed = new DevExpress.XtraTab.XtraTabPage();
            spliContainer1 = new SpliContainer();
            gridMsrPartialAllow = new Obberel.UI.DataGrid();
            viewMsrPartialAllow = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridDistPartial = new Obberel.UI.DataGrid();
            viewDistPartial = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageMsrOrder = new DevExpress.XtraTab.XtraTabPage();
            gridMsrOrder = new Obberel.UI.DataGrid();
            viewMsrOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageMsrInvoice = new DevExpress.XtraTab.XtraTabPage();
            gridMsrInvoice = new Obberel.UI.DataGrid();
            viewMsrInvoice = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtTotal = new Obberel.UI.EditText();
            staticText10 = new Obberel.UI.StaticText();
            cmdOk = new Obberel.UI.Button();
            txtSelectedTotal = new Obberel.UI.EditText();
            lbDocSelectedTotal = new Obberel.UI.StaticText();

            // Form Bar Manager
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
            this.popupMenuBillOpt = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel1)).BeginInit();
            this.spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel2)).BeginInit();
            this.spliContainerFilterAllow.Panel2.SuspendLayout();
            this.spliContainerFilterAllow.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationTaxDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationTaxDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCalculationDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBplId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnBplName.Properties)).BeginInit();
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
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineSelectedTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDistributionAndSummary)).BeginInit();
            this.tabControlDistributionAndSummary.SuspendLayout();
            this.tabPageDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDist)).BeginInit();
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
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editMemoAllowInfo.Properties)).BeginInit();
            this.tabPagePartialAllowed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrPartialAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrPartialAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistPartial)).BeginInit();
            this.tabPageMsrOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrOrder)).BeginInit();
            this.tabPageMsrInvoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelectedTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBillOpt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBillOpt)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainerFilterAllow
            // 
            spliContainerFilterAllow.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            spliContainerFilterAllow.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainerFilterAllow.Horizontal = false;
            spliContainerFilterAllow.Location = new Point(5, 0);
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
            spliContainerFilterAllow.Size = new Size(1004, 572);
            spliContainerFilterAllow.SplitterPosition = 153;
            spliContainerFilterAllow.TabIndex = 2;
            spliContainerFilterAllow.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cboDate);
            groupBox1.Controls.Add(txtEndDate);
            groupBox1.Controls.Add(lblEndDate);
            groupBox1.Controls.Add(txtStartDate);
            groupBox1.Controls.Add(staticText3);
            groupBox1.Controls.Add(txtClassificationId);
            groupBox1.Controls.Add(txtClassificationDesc);
            groupBox1.Controls.Add(groupBox5);
            groupBox1.Controls.Add(staticText4);
            groupBox1.Controls.Add(txtBtnBplName);
            groupBox1.Controls.Add(txtBplId);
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
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            groupBox1.ForeColor = Color.DimGray;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1004, 153);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // cboDate
            // 
            cboDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cboDate.DataSourceInformation = null;
            cboDate.Location = new Point(512, 16);
            cboDate.Name = "cboDate";
            cboDate.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            cboDate.Properties.Appearance.Options.UseFont = true;
            cboDate.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            cboDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            cboDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cboDate.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            cboDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            cboDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            cboDate.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            cboDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            cboDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            cboDate.Properties.AutoHeight = false;
            cboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cboDate.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            cboDate.Size = new Size(211, 20);
            cboDate.TabIndex = 189;
            cboDate.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // txtEndDate
            // 
            txtEndDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtEndDate.DataSourceInformation = null;
            txtEndDate.EditValue = null;
            txtEndDate.Location = new Point(891, 16);
            txtEndDate.Name = "txtEndDate";
            txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            txtEndDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            txtEndDate.Size = new Size(107, 20);
            txtEndDate.TabIndex = 191;
            // 
            // lblEndDate
            // 
            lblEndDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblEndDate.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblEndDate.ForeColor = Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtEndDate;
            lblEndDate.Location = new Point(849, 16);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new Size(42, 20);
            lblEndDate.TabIndex = 192;
            lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            txtStartDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtStartDate.DataSourceInformation = null;
            txtStartDate.EditValue = null;
            txtStartDate.Location = new Point(724, 16);
            txtStartDate.Name = "txtStartDate";
            txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            txtStartDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtStartDate.Size = new Size(119, 20);
            txtStartDate.TabIndex = 190;
            // 
            // staticText3
            // 
            staticText3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            staticText3.ForeColor = Color.DimGray;
            staticText3.LinkedTo = txtClassificationId;
            staticText3.Location = new Point(9, 108);
            staticText3.Name = "staticText3";
            staticText3.Size = new Size(131, 17);
            staticText3.TabIndex = 188;
            staticText3.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            txtClassificationId.DataSourceInformation = null;
            txtClassificationId.DataType = Obberel.UI.BoDataType.dtLONG_NUMBER;
            txtClassificationId.Location = new Point(140, 108);
            txtClassificationId.Name = "txtClassificationId";
            txtClassificationId.Properties.AllowMouseWheel = false;
            txtClassificationId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtClassificationId.Properties.Appearance.Options.UseFont = true;
            txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            txtClassificationId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtClassificationId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtClassificationId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtClassificationId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtClassificationId.Properties.AutoHeight = false;
            txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationId.Properties.EditFormat.FormatString = "f0";
            txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationId.Properties.Mask.EditMask = "f0";
            txtClassificationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtClassificationId.Size = new Size(78, 17);
            txtClassificationId.TabIndex = 186;
            // 
            // txtClassificationDesc
            // 
            txtClassificationDesc.DataSourceInformation = null;
            txtClassificationDesc.Location = new Point(219, 108);
            txtClassificationDesc.Name = "txtClassificationDesc";
            txtClassificationDesc.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            txtClassificationDesc.Properties.AutoHeight = false;
            txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationDesc.Size = new Size(274, 17);
            txtClassificationDesc.TabIndex = 187;
            // 
            // groupBox5
            // 
            groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupBox5.Controls.Add(chkUseDatesFromBillCalc);
            groupBox5.Controls.Add(dtCalculationTaxDate);
            groupBox5.Controls.Add(lbCalculationTaxDate);
            groupBox5.Controls.Add(dtCalculationDocDate);
            groupBox5.Controls.Add(lbCalculationDocDate);
            groupBox5.Location = new Point(512, 40);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(486, 74);
            groupBox5.TabIndex = 185;
            groupBox5.TabStop = false;
            groupBox5.Text = "Documentos de pré-fatura e fatura";
            // 
            // chkUseDatesFromBillCalc
            // 
            chkUseDatesFromBillCalc.AutoSize = true;
            chkUseDatesFromBillCalc.DataSourceInformation = null;
            chkUseDatesFromBillCalc.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            chkUseDatesFromBillCalc.Location = new Point(8, 20);
            chkUseDatesFromBillCalc.Name = "chkUseDatesFromBillCalc";
            chkUseDatesFromBillCalc.Size = new Size(262, 17);
            chkUseDatesFromBillCalc.TabIndex = 185;
            chkUseDatesFromBillCalc.Text = "Definir datas de lançamento e documento";
            chkUseDatesFromBillCalc.UseVisualStyleBackColor = true;
            // 
            // dtCalculationTaxDate
            // 
            dtCalculationTaxDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dtCalculationTaxDate.DataSourceInformation = null;
            dtCalculationTaxDate.EditValue = null;
            dtCalculationTaxDate.Location = new Point(377, 42);
            dtCalculationTaxDate.Name = "dtCalculationTaxDate";
            dtCalculationTaxDate.Properties.Appearance.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            dtCalculationTaxDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtCalculationTaxDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Near;
            dtCalculationTaxDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtCalculationTaxDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            dtCalculationTaxDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            dtCalculationTaxDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtCalculationTaxDate.Properties.Mask.ShowPlaceHolders = false;
            dtCalculationTaxDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtCalculationTaxDate.Size = new Size(105, 20);
            dtCalculationTaxDate.TabIndex = 183;
            // 
            // lbCalculationTaxDate
            // 
            lbCalculationTaxDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbCalculationTaxDate.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lbCalculationTaxDate.LinkedTo = dtCalculationTaxDate;
            lbCalculationTaxDate.Location = new Point(249, 42);
            lbCalculationTaxDate.Name = "lbCalculationTaxDate";
            lbCalculationTaxDate.Size = new Size(128, 20);
            lbCalculationTaxDate.TabIndex = 184;
            lbCalculationTaxDate.Text = "Data do Documento";
            // 
            // dtCalculationDocDate
            // 
            dtCalculationDocDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dtCalculationDocDate.DataSourceInformation = null;
            dtCalculationDocDate.EditValue = null;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
        #endregion
    }
}
