/*
 * Builds the form's filters, action pane, grids, totals and popup menu.
 */
using Obberel.UI;

namespace ContractOne.UI.Provisions;

public partial class BeneficiaryProvisionDistributionForm : Obberel.UI.Form
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Layout stays suspended until every control is placed.
    /// </summary>
    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeneficiaryProvisionDistributionForm));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            spliContainerFilterAllow = new Obberel.UI.SpliContainer();
            groupBox1 = new Obberel.UI.GroupBox();
            checkPreventDefaultBusinessPartnerContactUsage = new Obberel.UI.CheckBox();
            chkShowOnlyContractsWithLine = new Obberel.UI.CheckBox();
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
            lnkCardCode = new Obberel.UI.LinkedButton();
            staticText7 = new Obberel.UI.StaticText();
            txtProjectId = new Obberel.UI.EditText();
            txtBtnProjectId = new Obberel.UI.EditTextButton();
            staticText5 = new Obberel.UI.StaticText();
            txtCardCode = new Obberel.UI.EditText();
            txtBtnCardCode = new Obberel.UI.EditTextButton();
            spliContainer4 = new Obberel.UI.SpliContainer();
            spliContainer5 = new Obberel.UI.SpliContainer();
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
            navBarItemOrientation = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupOrder = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemBill = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCancelMsrApp = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemMsrAppSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrAppFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrAppCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupInvoice = new DevExpress.XtraNavBar.NavBarGroup();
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
            spliContainer2 = new Obberel.UI.SpliContainer();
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
            groupBox2 = new Obberel.UI.GroupBox();
            gridDist = new Obberel.UI.DataGrid();
            viewDist = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageMsrOrder = new DevExpress.XtraTab.XtraTabPage();
            gridOrder = new Obberel.UI.DataGrid();
            viewOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            tabPageMsrInvoice = new DevExpress.XtraTab.XtraTabPage();
            gridInvoice = new Obberel.UI.DataGrid();
            viewInvoice = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtTotal = new Obberel.UI.EditText();
            staticText10 = new Obberel.UI.StaticText();
            cmdOk = new Obberel.UI.Button();
            txtSelectedTotal = new Obberel.UI.EditText();
            lbDocSelectedTotal = new Obberel.UI.StaticText();
            popupMenuBillOpt = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItemAllowBill = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemAllowPartial = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemBill = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemCancelMsrApp = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemCancelBill = new DevExpress.XtraBars.BarButtonItem();
            barManagerBillOpt = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).BeginInit();
            spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).BeginInit();
            spliContainerFilterAllow.Panel2.SuspendLayout();
            spliContainerFilterAllow.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cboDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationDesc.Properties).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBplId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnBplName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPaymentMethodCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnPaymentMethod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtProjectId.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnProjectId.Properties).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)spliContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).BeginInit();
            spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).BeginInit();
            spliContainer2.Panel2.SuspendLayout();
            spliContainer2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtLineTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLineSelectedTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlDistributionAndSummary).BeginInit();
            tabControlDistributionAndSummary.SuspendLayout();
            tabPageDistribution.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridDist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewDist).BeginInit();
            tabPageMsrOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridOrder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewOrder).BeginInit();
            tabPageMsrInvoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridInvoice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewInvoice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSelectedTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuBillOpt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManagerBillOpt).BeginInit();
            SuspendLayout();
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
            spliContainerFilterAllow.Size = new System.Drawing.Size(1004, 572);
            spliContainerFilterAllow.SplitterPosition = 153;
            spliContainerFilterAllow.TabIndex = 3;
            spliContainerFilterAllow.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkPreventDefaultBusinessPartnerContactUsage);
            groupBox1.Controls.Add(chkShowOnlyContractsWithLine);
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
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(staticText7);
            groupBox1.Controls.Add(txtBtnProjectId);
            groupBox1.Controls.Add(txtProjectId);
            groupBox1.Controls.Add(staticText5);
            groupBox1.Controls.Add(txtBtnCardCode);
            groupBox1.Controls.Add(txtCardCode);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox1.ForeColor = System.Drawing.Color.DimGray;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1004, 153);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // checkPreventDefaultBusinessPartnerContactUsage
            // 
            checkPreventDefaultBusinessPartnerContactUsage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            checkPreventDefaultBusinessPartnerContactUsage.AutoSize = true;
            checkPreventDefaultBusinessPartnerContactUsage.Checked = true;
            checkPreventDefaultBusinessPartnerContactUsage.CheckState = System.Windows.Forms.CheckState.Checked;
            checkPreventDefaultBusinessPartnerContactUsage.DataSourceInformation = null;
            checkPreventDefaultBusinessPartnerContactUsage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            checkPreventDefaultBusinessPartnerContactUsage.Location = new System.Drawing.Point(516, 108);
            checkPreventDefaultBusinessPartnerContactUsage.Name = "checkPreventDefaultBusinessPartnerContactUsage";
            checkPreventDefaultBusinessPartnerContactUsage.Size = new System.Drawing.Size(452, 17);
            checkPreventDefaultBusinessPartnerContactUsage.TabIndex = 210;
            checkPreventDefaultBusinessPartnerContactUsage.Text = "Ao provisionar não permitir o uso do contato padrão do parceiro de negócio";
            checkPreventDefaultBusinessPartnerContactUsage.UseVisualStyleBackColor = true;
            // 
            // chkShowOnlyContractsWithLine
            // 
            chkShowOnlyContractsWithLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkShowOnlyContractsWithLine.AutoSize = true;
            chkShowOnlyContractsWithLine.DataSourceInformation = null;
            chkShowOnlyContractsWithLine.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkShowOnlyContractsWithLine.Location = new System.Drawing.Point(516, 90);
            chkShowOnlyContractsWithLine.Name = "chkShowOnlyContractsWithLine";
            chkShowOnlyContractsWithLine.Size = new System.Drawing.Size(293, 17);
            chkShowOnlyContractsWithLine.TabIndex = 209;
            chkShowOnlyContractsWithLine.Text = "Exibir apenas contratos contendo valor a pagar";
            chkShowOnlyContractsWithLine.UseVisualStyleBackColor = true;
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
            cboDate.ShowTextCombo = eShowTextCombo.Both;
            cboDate.Size = new System.Drawing.Size(127, 17);
            cboDate.TabIndex = 205;
            cboDate.ValueAlign = eValueAlign.Default;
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
            txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            txtEndDate.Size = new System.Drawing.Size(154, 20);
            txtEndDate.TabIndex = 207;
            // 
            // lblEndDate
            // 
            lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtEndDate;
            lblEndDate.Location = new System.Drawing.Point(302, 126);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(37, 20);
            lblEndDate.TabIndex = 208;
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
            txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
            txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
            txtStartDate.Size = new System.Drawing.Size(154, 20);
            txtStartDate.TabIndex = 206;
            // 
            // staticText3
            // 
            staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText3.ForeColor = System.Drawing.Color.DimGray;
            staticText3.LinkedTo = txtClassificationId;
            staticText3.Location = new System.Drawing.Point(9, 90);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(131, 17);
            staticText3.TabIndex = 188;
            staticText3.Text = "Classificação";
            // 
            // txtClassificationId
            // 
            txtClassificationId.DataSourceInformation = null;
            txtClassificationId.DataType = BoDataType.dt_LONG_NUMBER;
            txtClassificationId.Location = new System.Drawing.Point(140, 90);
            txtClassificationId.Name = "txtClassificationId";
            txtClassificationId.Properties.AllowMouseWheel = false;
            txtClassificationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtClassificationId.Properties.Appearance.Options.UseFont = true;
            txtClassificationId.Properties.Appearance.Options.UseTextOptions = true;
            txtClassificationId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtClassificationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtClassificationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtClassificationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtClassificationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtClassificationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtClassificationId.Properties.AutoHeight = false;
            txtClassificationId.Properties.DisplayFormat.FormatString = "f0";
            txtClassificationId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationId.Properties.EditFormat.FormatString = "f0";
            txtClassificationId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationId.Properties.Mask.EditMask = "f0";
            txtClassificationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtClassificationId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtClassificationId.Properties.MaskSettings.Set("mask", "f0");
            txtClassificationId.Size = new System.Drawing.Size(78, 17);
            txtClassificationId.TabIndex = 186;
            // 
            // txtClassificationDesc
            // 
            txtClassificationDesc.DataSourceInformation = null;
            txtClassificationDesc.Location = new System.Drawing.Point(219, 90);
            txtClassificationDesc.Name = "txtClassificationDesc";
            txtClassificationDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtClassificationDesc.Properties.Appearance.Options.UseFont = true;
            txtClassificationDesc.Properties.Appearance.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtClassificationDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtClassificationDesc.Properties.AutoHeight = false;
            txtClassificationDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtClassificationDesc.Properties.DisplayFormat.FormatString = "f0";
            txtClassificationDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationDesc.Properties.EditFormat.FormatString = "f0";
            txtClassificationDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtClassificationDesc.Size = new System.Drawing.Size(274, 17);
            txtClassificationDesc.TabIndex = 187;
            // 
            // groupBox5
            // 
            groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            groupBox5.Controls.Add(chkUseDatesFromBillCalc);
            groupBox5.Controls.Add(dtCalculationTaxDate);
            groupBox5.Controls.Add(lbCalculationTaxDate);
            groupBox5.Controls.Add(dtCalculationDocDate);
            groupBox5.Controls.Add(lbCalculationDocDate);
            groupBox5.Location = new System.Drawing.Point(510, 12);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(487, 74);
            groupBox5.TabIndex = 185;
            groupBox5.TabStop = false;
            groupBox5.Text = "Documentos de provisão";
            // 
            // chkUseDatesFromBillCalc
            // 
            chkUseDatesFromBillCalc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkUseDatesFromBillCalc.AutoSize = true;
            chkUseDatesFromBillCalc.DataSourceInformation = null;
            chkUseDatesFromBillCalc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkUseDatesFromBillCalc.Location = new System.Drawing.Point(6, 20);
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
            dtCalculationTaxDate.Location = new System.Drawing.Point(377, 42);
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
            dtCalculationTaxDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtCalculationTaxDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtCalculationTaxDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtCalculationTaxDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtCalculationTaxDate.Size = new System.Drawing.Size(105, 20);
            dtCalculationTaxDate.TabIndex = 183;
            // 
            // lbCalculationTaxDate
            // 
            lbCalculationTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationTaxDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationTaxDate.LinkedTo = dtCalculationTaxDate;
            lbCalculationTaxDate.Location = new System.Drawing.Point(247, 42);
            lbCalculationTaxDate.Name = "lbCalculationTaxDate";
            lbCalculationTaxDate.Size = new System.Drawing.Size(130, 20);
            lbCalculationTaxDate.TabIndex = 184;
            lbCalculationTaxDate.Text = "Data do Documento";
            // 
            // dtCalculationDocDate
            // 
            dtCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtCalculationDocDate.DataSourceInformation = null;
            dtCalculationDocDate.EditValue = null;
            dtCalculationDocDate.Location = new System.Drawing.Point(138, 42);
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
            dtCalculationDocDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtCalculationDocDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtCalculationDocDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtCalculationDocDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtCalculationDocDate.Size = new System.Drawing.Size(105, 20);
            dtCalculationDocDate.TabIndex = 181;
            // 
            // lbCalculationDocDate
            // 
            lbCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationDocDate.LinkedTo = dtCalculationDocDate;
            lbCalculationDocDate.Location = new System.Drawing.Point(6, 42);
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
            // staticText8
            // 
            staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText8.ForeColor = System.Drawing.Color.DimGray;
            staticText8.LinkedTo = txtPaymentMethodCode;
            staticText8.Location = new System.Drawing.Point(9, 72);
            staticText8.Name = "staticText8";
            staticText8.Size = new System.Drawing.Size(131, 17);
            staticText8.TabIndex = 173;
            staticText8.Text = "Forma de pag";
            // 
            // txtPaymentMethodCode
            // 
            txtPaymentMethodCode.DataSourceInformation = null;
            txtPaymentMethodCode.DataType = BoDataType.dt_LONG_NUMBER;
            txtPaymentMethodCode.Location = new System.Drawing.Point(140, 72);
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
            txtPaymentMethodCode.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtPaymentMethodCode.Properties.MaskSettings.Set("mask", "f0");
            txtPaymentMethodCode.Size = new System.Drawing.Size(78, 17);
            txtPaymentMethodCode.TabIndex = 8;
            // 
            // txtBtnPaymentMethod
            // 
            txtBtnPaymentMethod.DataSourceInformation = null;
            txtBtnPaymentMethod.Location = new System.Drawing.Point(219, 72);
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
            txtContractId.DataType = BoDataType.dt_LONG_NUMBER;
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
            txtContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtContractId.Properties.MaskSettings.Set("mask", "f0");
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
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = BoLinkedObject.oBusinessPartners;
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
            spliContainer4.Size = new System.Drawing.Size(1004, 409);
            spliContainer4.SplitterPosition = 40;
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
            spliContainer5.Size = new System.Drawing.Size(1004, 359);
            spliContainer5.SplitterPosition = 148;
            spliContainer5.TabIndex = 22;
            spliContainer5.Text = "spliContainer5";
            // 
            // navBarControlBillCalc
            // 
            navBarControlBillCalc.ActiveGroup = navBarGroupBillCalc;
            navBarControlBillCalc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            navBarControlBillCalc.ContentButtonHint = null;
            navBarControlBillCalc.Dock = System.Windows.Forms.DockStyle.Fill;
            navBarControlBillCalc.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] { navBarGroupBillCalc, navBarGroupOrder, navBarGroupInvoice });
            navBarControlBillCalc.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] { navBarItemAllowBill, navBarItemBillCalcSearch, navBarItemBillCalcFilter, navBarItemBill, navBarItemCancelMsrApp, navBarItemMsrAppSearch, navBarItemMsrAppFilter, navBarItemCancelBilling, navBarItemBillingSearch, navBarItemBillingFilter, navBarSeparatorItem1, navBarSeparatorItem2, navBarSeparatorItem3, navBarItemBillCalcCleanFilter, navBarItemMsrAppCleanFilter, navBarItemBillingCleanFilter, navBarItemAttention, navBarSeparatorItem4, navBarItemCheckItems, navBarItemOrientation });
            navBarControlBillCalc.Location = new System.Drawing.Point(0, 0);
            navBarControlBillCalc.Name = "navBarControlBillCalc";
            navBarControlBillCalc.OptionsNavPane.ExpandedWidth = 148;
            navBarControlBillCalc.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            navBarControlBillCalc.Size = new System.Drawing.Size(148, 359);
            navBarControlBillCalc.StoreDefaultPaintStyleName = true;
            navBarControlBillCalc.TabIndex = 1;
            navBarControlBillCalc.Text = "Contrato";
            // 
            // navBarGroupBillCalc
            // 
            navBarGroupBillCalc.Caption = "Liberar";
            navBarGroupBillCalc.Expanded = true;
            navBarGroupBillCalc.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAttention), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowBill), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem1), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillCalcSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillCalcFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillCalcCleanFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem4), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCheckItems), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemOrientation) });
            navBarGroupBillCalc.Name = "navBarGroupBillCalc";
            // 
            // navBarItemAttention
            // 
            navBarItemAttention.Caption = "Atenção";
            navBarItemAttention.ImageOptions.SmallImage = ContractOne.UI.Properties.Resources.Signal_attention_icon_16x16;
            navBarItemAttention.Name = "navBarItemAttention";
            toolTipItem1.Text = "Exibe mensagem de erro gerada ao executar expressão";
            superToolTip1.Items.Add(toolTipItem1);
            navBarItemAttention.SuperTip = superToolTip1;
            // 
            // navBarItemAllowBill
            // 
            navBarItemAllowBill.Caption = "Liberar";
            navBarItemAllowBill.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemAllowBill.ImageOptions.SmallImage");
            navBarItemAllowBill.Name = "navBarItemAllowBill";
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
            toolTipItem2.Text = "Seleciona todos os itens dos contratos selecionados";
            superToolTip2.Items.Add(toolTipItem2);
            navBarItemCheckItems.SuperTip = superToolTip2;
            // 
            // navBarItemOrientation
            // 
            navBarItemOrientation.Caption = "Orientação";
            navBarItemOrientation.ImageOptions.SmallImage = ContractOne.UI.Properties.Resources.orientation_16x16;
            navBarItemOrientation.Name = "navBarItemOrientation";
            // 
            // navBarGroupOrder
            // 
            navBarGroupOrder.Caption = "Provisionar";
            navBarGroupOrder.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBill), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelMsrApp), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem2), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppCleanFilter) });
            navBarGroupOrder.Name = "navBarGroupOrder";
            // 
            // navBarItemBill
            // 
            navBarItemBill.Caption = "Provisionar";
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
            // navBarGroupInvoice
            // 
            navBarGroupInvoice.Caption = "Provisionado";
            navBarGroupInvoice.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelBilling), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem3), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillingSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillingFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemBillingCleanFilter) });
            navBarGroupInvoice.Name = "navBarGroupInvoice";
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
            tabControlBillingCalc.Size = new System.Drawing.Size(846, 359);
            tabControlBillingCalc.TabIndex = 21;
            tabControlBillingCalc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPgeAllowDocs, tabPageMsrOrder, tabPageMsrInvoice });
            // 
            // tabPgeAllowDocs
            // 
            tabPgeAllowDocs.Controls.Add(spliContainer3);
            tabPgeAllowDocs.Name = "tabPgeAllowDocs";
            tabPgeAllowDocs.Size = new System.Drawing.Size(844, 334);
            tabPgeAllowDocs.Text = "Liberar";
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
            spliContainer3.Panel2.Controls.Add(spliContainer2);
            spliContainer3.Panel2.Text = "Panel2";
            spliContainer3.Size = new System.Drawing.Size(844, 334);
            spliContainer3.SplitterPosition = 163;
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
            groupBox4.Size = new System.Drawing.Size(844, 163);
            groupBox4.TabIndex = 1;
            groupBox4.TabStop = false;
            groupBox4.Text = "Contratos";
            // 
            // gridContract
            // 
            gridContract.Dock = System.Windows.Forms.DockStyle.Fill;
            gridContract.DontSavePosition = false;
            gridContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridContract.Location = new System.Drawing.Point(3, 17);
            gridContract.MainView = viewContract;
            gridContract.Name = "gridContract";
            gridContract.Size = new System.Drawing.Size(838, 143);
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
            // spliContainer2
            // 
            spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer2.Location = new System.Drawing.Point(0, 0);
            spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            spliContainer2.Panel1.Controls.Add(groupBox3);
            spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            spliContainer2.Panel2.Controls.Add(tabControlDistributionAndSummary);
            spliContainer2.Panel2.Text = "Panel2";
            spliContainer2.Size = new System.Drawing.Size(844, 161);
            spliContainer2.SplitterPosition = 361;
            spliContainer2.TabIndex = 4;
            spliContainer2.Text = "spliContainer2";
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
            groupBox3.Size = new System.Drawing.Size(473, 161);
            groupBox3.TabIndex = 1;
            groupBox3.TabStop = false;
            groupBox3.Text = "Itens";
            // 
            // txtLineTotal
            // 
            txtLineTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtLineTotal.DataSourceInformation = null;
            txtLineTotal.DataType = BoDataType.dt_SUM;
            txtLineTotal.Enabled = false;
            txtLineTotal.Location = new System.Drawing.Point(370, 138);
            txtLineTotal.Name = "txtLineTotal";
            txtLineTotal.Properties.AllowMouseWheel = false;
            txtLineTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtLineTotal.Properties.Appearance.Options.UseFont = true;
            txtLineTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtLineTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtLineTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtLineTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtLineTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtLineTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtLineTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtLineTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtLineTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtLineTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtLineTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtLineTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineTotal.Properties.AutoHeight = false;
            txtLineTotal.Properties.DisplayFormat.FormatString = "n2";
            txtLineTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineTotal.Properties.EditFormat.FormatString = "n2";
            txtLineTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineTotal.Properties.Mask.EditMask = "n2";
            txtLineTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtLineTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtLineTotal.Properties.MaskSettings.Set("mask", "n2");
            txtLineTotal.Size = new System.Drawing.Size(100, 17);
            txtLineTotal.TabIndex = 72;
            // 
            // staticText9
            // 
            staticText9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText9.LinkedTo = txtLineTotal;
            staticText9.Location = new System.Drawing.Point(327, 138);
            staticText9.Name = "staticText9";
            staticText9.Size = new System.Drawing.Size(43, 17);
            staticText9.TabIndex = 71;
            staticText9.Text = "Total";
            // 
            // txtLineSelectedTotal
            // 
            txtLineSelectedTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtLineSelectedTotal.DataSourceInformation = null;
            txtLineSelectedTotal.DataType = BoDataType.dt_SUM;
            txtLineSelectedTotal.Enabled = false;
            txtLineSelectedTotal.Location = new System.Drawing.Point(216, 138);
            txtLineSelectedTotal.Name = "txtLineSelectedTotal";
            txtLineSelectedTotal.Properties.AllowMouseWheel = false;
            txtLineSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtLineSelectedTotal.Properties.Appearance.Options.UseFont = true;
            txtLineSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtLineSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtLineSelectedTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtLineSelectedTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtLineSelectedTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtLineSelectedTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtLineSelectedTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtLineSelectedTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtLineSelectedTotal.Properties.AutoHeight = false;
            txtLineSelectedTotal.Properties.DisplayFormat.FormatString = "n2";
            txtLineSelectedTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineSelectedTotal.Properties.EditFormat.FormatString = "n2";
            txtLineSelectedTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtLineSelectedTotal.Properties.Mask.EditMask = "n2";
            txtLineSelectedTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtLineSelectedTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtLineSelectedTotal.Properties.MaskSettings.Set("mask", "n2");
            txtLineSelectedTotal.Size = new System.Drawing.Size(100, 17);
            txtLineSelectedTotal.TabIndex = 70;
            // 
            // staticText11
            // 
            staticText11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText11.LinkedTo = txtLineSelectedTotal;
            staticText11.Location = new System.Drawing.Point(102, 138);
            staticText11.Name = "staticText11";
            staticText11.Size = new System.Drawing.Size(114, 17);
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
            gridLine.Size = new System.Drawing.Size(467, 118);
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
            // tabControlDistributionAndSummary
            // 
            tabControlDistributionAndSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlDistributionAndSummary.Location = new System.Drawing.Point(0, 0);
            tabControlDistributionAndSummary.Name = "tabControlDistributionAndSummary";
            tabControlDistributionAndSummary.SelectedTabPage = tabPageDistribution;
            tabControlDistributionAndSummary.Size = new System.Drawing.Size(361, 161);
            tabControlDistributionAndSummary.TabIndex = 1;
            tabControlDistributionAndSummary.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPageDistribution });
            // 
            // tabPageDistribution
            // 
            tabPageDistribution.Controls.Add(groupBox2);
            tabPageDistribution.Name = "tabPageDistribution";
            tabPageDistribution.Size = new System.Drawing.Size(359, 136);
            tabPageDistribution.Text = "Distribuição";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(gridDist);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(359, 136);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Distribuição";
            // 
            // gridDist
            // 
            gridDist.Dock = System.Windows.Forms.DockStyle.Fill;
            gridDist.DontSavePosition = false;
            gridDist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridDist.Location = new System.Drawing.Point(3, 17);
            gridDist.MainView = viewDist;
            gridDist.Name = "gridDist";
            gridDist.Size = new System.Drawing.Size(353, 116);
            gridDist.TabIndex = 1;
            gridDist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewDist });
            // 
            // viewDist
            // 
            viewDist.GridControl = gridDist;
            viewDist.Name = "viewDist";
            viewDist.OptionsView.ColumnAutoWidth = false;
            viewDist.OptionsView.ShowDetailButtons = false;
            viewDist.OptionsView.ShowFooter = true;
            viewDist.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageMsrOrder
            // 
            tabPageMsrOrder.Controls.Add(gridOrder);
            tabPageMsrOrder.Name = "tabPageMsrOrder";
            tabPageMsrOrder.Size = new System.Drawing.Size(844, 334);
            tabPageMsrOrder.Text = "Provisionar";
            // 
            // gridOrder
            // 
            gridOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            gridOrder.DontSavePosition = false;
            gridOrder.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridOrder.Location = new System.Drawing.Point(0, 0);
            gridOrder.MainView = viewOrder;
            gridOrder.Name = "gridOrder";
            gridOrder.Size = new System.Drawing.Size(844, 334);
            gridOrder.TabIndex = 0;
            gridOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewOrder });
            // 
            // viewOrder
            // 
            viewOrder.GridControl = gridOrder;
            viewOrder.Name = "viewOrder";
            viewOrder.OptionsSelection.MultiSelect = true;
            viewOrder.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewOrder.OptionsView.ColumnAutoWidth = false;
            viewOrder.OptionsView.ShowDetailButtons = false;
            // 
            // tabPageMsrInvoice
            // 
            tabPageMsrInvoice.Controls.Add(gridInvoice);
            tabPageMsrInvoice.Name = "tabPageMsrInvoice";
            tabPageMsrInvoice.Size = new System.Drawing.Size(844, 334);
            tabPageMsrInvoice.Text = "Provisionado";
            // 
            // gridInvoice
            // 
            gridInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            gridInvoice.DontSavePosition = false;
            gridInvoice.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridInvoice.Location = new System.Drawing.Point(0, 0);
            gridInvoice.MainView = viewInvoice;
            gridInvoice.Name = "gridInvoice";
            gridInvoice.Size = new System.Drawing.Size(844, 334);
            gridInvoice.TabIndex = 0;
            gridInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewInvoice });
            // 
            // viewInvoice
            // 
            viewInvoice.GridControl = gridInvoice;
            viewInvoice.Name = "viewInvoice";
            viewInvoice.OptionsSelection.MultiSelect = true;
            viewInvoice.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewInvoice.OptionsView.ColumnAutoWidth = false;
            viewInvoice.OptionsView.ShowDetailButtons = false;
            // 
            // txtTotal
            // 
            txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtTotal.DataSourceInformation = null;
            txtTotal.DataType = BoDataType.dt_SUM;
            txtTotal.Enabled = false;
            txtTotal.Location = new System.Drawing.Point(896, 9);
            txtTotal.Name = "txtTotal";
            txtTotal.Properties.AllowMouseWheel = false;
            txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtTotal.Properties.Appearance.Options.UseFont = true;
            txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotal.Properties.AutoHeight = false;
            txtTotal.Properties.DisplayFormat.FormatString = "n2";
            txtTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotal.Properties.EditFormat.FormatString = "n2";
            txtTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtTotal.Properties.Mask.EditMask = "n2";
            txtTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtTotal.Properties.MaskSettings.Set("mask", "n2");
            txtTotal.Size = new System.Drawing.Size(100, 17);
            txtTotal.TabIndex = 68;
            // 
            // staticText10
            // 
            staticText10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText10.ForeColor = System.Drawing.Color.DimGray;
            staticText10.LinkedTo = txtTotal;
            staticText10.Location = new System.Drawing.Point(852, 9);
            staticText10.Name = "staticText10";
            staticText10.Size = new System.Drawing.Size(44, 17);
            staticText10.TabIndex = 67;
            staticText10.Text = "Total";
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(0, 6);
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
            txtSelectedTotal.DataType = BoDataType.dt_SUM;
            txtSelectedTotal.Enabled = false;
            txtSelectedTotal.Location = new System.Drawing.Point(742, 9);
            txtSelectedTotal.Name = "txtSelectedTotal";
            txtSelectedTotal.Properties.AllowMouseWheel = false;
            txtSelectedTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtSelectedTotal.Properties.Appearance.Options.UseFont = true;
            txtSelectedTotal.Properties.Appearance.Options.UseTextOptions = true;
            txtSelectedTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSelectedTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSelectedTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtSelectedTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtSelectedTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtSelectedTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSelectedTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtSelectedTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtSelectedTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtSelectedTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtSelectedTotal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSelectedTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtSelectedTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtSelectedTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtSelectedTotal.Properties.AutoHeight = false;
            txtSelectedTotal.Properties.DisplayFormat.FormatString = "n2";
            txtSelectedTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSelectedTotal.Properties.EditFormat.FormatString = "n2";
            txtSelectedTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtSelectedTotal.Properties.Mask.EditMask = "n2";
            txtSelectedTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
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
            lbDocSelectedTotal.Location = new System.Drawing.Point(613, 9);
            lbDocSelectedTotal.Name = "lbDocSelectedTotal";
            lbDocSelectedTotal.Size = new System.Drawing.Size(129, 17);
            lbDocSelectedTotal.TabIndex = 65;
            lbDocSelectedTotal.Text = "Total Selecionado";
            // 
            // popupMenuBillOpt
            // 
            popupMenuBillOpt.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, barButtonItemAllowBill, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemAllowPartial), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemBill), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemCancelMsrApp), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemCancelBill) });
            popupMenuBillOpt.Manager = barManagerBillOpt;
            popupMenuBillOpt.Name = "popupMenuBillOpt";
            // 
            // barButtonItemAllowBill
            // 
            barButtonItemAllowBill.Caption = "Liberar";
            barButtonItemAllowBill.Id = 0;
            barButtonItemAllowBill.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barButtonItemAllowBill.ImageOptions.Image");
            barButtonItemAllowBill.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barButtonItemAllowBill.ImageOptions.LargeImage");
            barButtonItemAllowBill.Name = "barButtonItemAllowBill";
            // 
            // barButtonItemAllowPartial
            // 
            barButtonItemAllowPartial.Caption = "Liberar";
            barButtonItemAllowPartial.Id = 5;
            barButtonItemAllowPartial.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barButtonItemAllowPartial.ImageOptions.Image");
            barButtonItemAllowPartial.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barButtonItemAllowPartial.ImageOptions.LargeImage");
            barButtonItemAllowPartial.Name = "barButtonItemAllowPartial";
            // 
            // barButtonItemBill
            // 
            barButtonItemBill.Caption = "Provisionar";
            barButtonItemBill.Id = 2;
            barButtonItemBill.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barButtonItemBill.ImageOptions.Image");
            barButtonItemBill.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barButtonItemBill.ImageOptions.LargeImage");
            barButtonItemBill.Name = "barButtonItemBill";
            // 
            // barButtonItemCancelMsrApp
            // 
            barButtonItemCancelMsrApp.Caption = "Cancelar";
            barButtonItemCancelMsrApp.Id = 3;
            barButtonItemCancelMsrApp.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.Image");
            barButtonItemCancelMsrApp.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.LargeImage");
            barButtonItemCancelMsrApp.Name = "barButtonItemCancelMsrApp";
            // 
            // barButtonItemCancelBill
            // 
            barButtonItemCancelBill.Caption = "Cancelar";
            barButtonItemCancelBill.Id = 4;
            barButtonItemCancelBill.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("barButtonItemCancelBill.ImageOptions.Image");
            barButtonItemCancelBill.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("barButtonItemCancelBill.ImageOptions.LargeImage");
            barButtonItemCancelBill.Name = "barButtonItemCancelBill";
            // 
            // barManagerBillOpt
            // 
            barManagerBillOpt.DockControls.Add(barDockControlTop);
            barManagerBillOpt.DockControls.Add(barDockControlBottom);
            barManagerBillOpt.DockControls.Add(barDockControlLeft);
            barManagerBillOpt.DockControls.Add(barDockControl1);
            barManagerBillOpt.Form = this;
            barManagerBillOpt.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItemAllowBill, barButtonItemBill, barButtonItemCancelMsrApp, barButtonItemCancelBill, barButtonItemAllowPartial });
            barManagerBillOpt.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManagerBillOpt;
            barDockControlTop.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 572);
            barDockControlBottom.Manager = barManagerBillOpt;
            barDockControlBottom.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManagerBillOpt;
            barDockControlLeft.Size = new System.Drawing.Size(0, 572);
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl1.Location = new System.Drawing.Point(1014, 0);
            barDockControl1.Manager = barManagerBillOpt;
            barDockControl1.Size = new System.Drawing.Size(0, 572);
            // 
            // BeneficiaryProvisionDistributionForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1014, 572);
            Controls.Add(spliContainerFilterAllow);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControl1);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.ShowIcon = false;
            Name = "BeneficiaryProvisionDistributionForm";
            Text = "Provisão Para Beneficiários";
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).EndInit();
            spliContainerFilterAllow.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).EndInit();
            spliContainerFilterAllow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).EndInit();
            spliContainerFilterAllow.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cboDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtClassificationDesc.Properties).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationTaxDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtCalculationDocDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBplId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnBplName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPaymentMethodCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnPaymentMethod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtContractId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnContract.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtProjectId.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnProjectId.Properties).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).EndInit();
            spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).EndInit();
            spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2).EndInit();
            spliContainer2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtLineTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLineSelectedTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlDistributionAndSummary).EndInit();
            tabControlDistributionAndSummary.ResumeLayout(false);
            tabPageDistribution.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridDist).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewDist).EndInit();
            tabPageMsrOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridOrder).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewOrder).EndInit();
            tabPageMsrInvoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridInvoice).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewInvoice).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSelectedTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuBillOpt).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManagerBillOpt).EndInit();
            ResumeLayout(false);
            PerformLayout();

    }

    #endregion
}
