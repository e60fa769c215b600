namespace ContractOne.UI.Provisions
{
    public partial class ProvisionForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProvisionForm));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            spliContainerFilterAllow = new Obberel.UI.SpliContainer();
            groupBox1 = new Obberel.UI.GroupBox();
            checkRealeaseViaRepresentative = new Obberel.UI.CheckBox();
            chkUseSequenceByTaxModel = new Obberel.UI.CheckBox();
            groupBox5 = new Obberel.UI.GroupBox();
            chkUseDatesFromProvision = new Obberel.UI.CheckBox();
            dtProvisionTaxDate = new Obberel.UI.EditDateTime();
            lbCalculationTaxDate = new Obberel.UI.StaticText();
            dtProvisionDocDate = new Obberel.UI.EditDateTime();
            lbCalculationDocDate = new Obberel.UI.StaticText();
            staticText4 = new Obberel.UI.StaticText();
            txtBplId = new Obberel.UI.EditText();
            txtBtnBplName = new Obberel.UI.EditTextButton();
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
            lnkCardCode = new Obberel.UI.LinkedButton();
            staticText7 = new Obberel.UI.StaticText();
            txtProjectId = new Obberel.UI.EditText();
            txtBtnProjectId = new Obberel.UI.EditTextButton();
            staticText5 = new Obberel.UI.StaticText();
            txtCardCode = new Obberel.UI.EditText();
            txtBtnCardCode = new Obberel.UI.EditTextButton();
            spliContainer2 = new Obberel.UI.SpliContainer();
            spliContainer3 = new Obberel.UI.SpliContainer();
            navBarControlProvision = new DevExpress.XtraNavBar.NavBarControl();
            navBarGroupInstallment = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemAllowInst = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemAllowInstGroup = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemInstSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemInstFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemInstCleanFilter = new DevExpress.XtraNavBar.NavBarItem();

            navBarGroupMsrApp = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemMsrProvision = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrProvisionGroup = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCancelMsrApp = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemMsrAppSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrAppFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrAppCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            launchMeasurement = new DevExpress.XtraNavBar.NavBarItem();
            navBarGroupMsrProvisioned = new DevExpress.XtraNavBar.NavBarGroup();
            navBarItemCancelMsrProvisioned = new DevExpress.XtraNavBar.NavBarItem();
            navBarSeparatorItem3 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            navBarItemMsrProvisionedSearch = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrProvisionedFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemMsrProvisionedCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemExpandAll = new DevExpress.XtraNavBar.NavBarItem();
            navBarItemCollapseAll = new DevExpress.XtraNavBar.NavBarItem();

            tabControlProvision = new Obberel.UI.TabControl();
            tabPgeAllowDocs = new DevExpress.XtraTab.XtraTabPage();
            gridInstallment = new Obberel.UI.DataGrid();
            viewInstallment = new DevExpress.XtraGrid.Views.Grid.GridView();

            tabPageMsrApp = new DevExpress.XtraTab.XtraTabPage();
            gridMsrApproved = new Obberel.UI.DataGrid();
            viewMsrApproved = new DevExpress.XtraGrid.Views.Grid.GridView();

            tabPageMsrProvisioned = new DevExpress.XtraTab.XtraTabPage();
            gridMsrProvisioned = new Obberel.UI.DataGrid();
            viewMsrProvisioned = new DevExpress.XtraGrid.Views.Grid.GridView();

            txtTotal = new Obberel.UI.EditText();
            staticText10 = new Obberel.UI.StaticText();
            cmdOk = new Obberel.UI.Button();
            txtSelectedTotal = new Obberel.UI.EditText();
            lbDocSelectedTotal = new Obberel.UI.StaticText();

            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel1).BeginInit();
            spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainerFilterAllow.Panel2).BeginInit();
            spliContainerFilterAllow.Panel2.SuspendLayout();
            spliContainerFilterAllow.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtProvisionTaxDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtProvisionTaxDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtProvisionDocDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtProvisionDocDate.Properties).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).BeginInit();
            spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).BeginInit();
            spliContainer2.Panel2.SuspendLayout();
            spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel1).BeginInit();
            spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel2).BeginInit();
            spliContainer3.Panel2.SuspendLayout();
            spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)navBarControlProvision).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControlProvision).BeginInit();
            tabControlProvision.SuspendLayout();
            tabPgeAllowDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridInstallment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallment).BeginInit();
            tabPageMsrApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMsrApproved).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrApproved).BeginInit();
            tabPageMsrProvisioned.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMsrProvisioned).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrProvisioned).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSelectedTotal.Properties).BeginInit();
            SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // spliContainerFilterAllow
            // 
            spliContainerFilterAllow.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            spliContainerFilterAllow.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainerFilterAllow.Horizontal = false;
            spliContainerFilterAllow.Location = new System.Drawing.Point(3, 0);
            spliContainerFilterAllow.Name = "spliContainerFilterAllow";
            // 
            // spliContainerFilterAllow.Panel1
            // 
            spliContainerFilterAllow.Panel1.Controls.Add(groupBox1);
            spliContainerFilterAllow.Panel1.Text = "Panel1";
            // 
            // spliContainerFilterAllow.Panel2
            // 
            spliContainerFilterAllow.Panel2.Controls.Add(spliContainer2);
            spliContainerFilterAllow.Panel2.Text = "Panel2";
            spliContainerFilterAllow.Size = new System.Drawing.Size(1013, 568);
            spliContainerFilterAllow.SplitterPosition = 136;
            spliContainerFilterAllow.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkRealeaseViaRepresentative);
            groupBox1.Controls.Add(chkUseSequenceByTaxModel);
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
            groupBox1.Size = new System.Drawing.Size(1013, 136);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros";
            // 
            // checkRealeaseViaRepresentative
            // 
            checkRealeaseViaRepresentative.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            checkRealeaseViaRepresentative.AutoSize = true;
            checkRealeaseViaRepresentative.DataSourceInformation = null;
            checkRealeaseViaRepresentative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            checkRealeaseViaRepresentative.ForeColor = System.Drawing.Color.DimGray;
            checkRealeaseViaRepresentative.Location = new System.Drawing.Point(537, 113);
            checkRealeaseViaRepresentative.Name = "checkRealeaseViaRepresentative";
            checkRealeaseViaRepresentative.Size = new System.Drawing.Size(321, 17);
            checkRealeaseViaRepresentative.TabIndex = 208;
            checkRealeaseViaRepresentative.Text = "Liberar medição utilizando o representante principal";
            checkRealeaseViaRepresentative.UseVisualStyleBackColor = true;
            // 
            // chkUseSequenceByTaxModel
            // 
            chkUseSequenceByTaxModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkUseSequenceByTaxModel.AutoSize = true;
            chkUseSequenceByTaxModel.DataSourceInformation = null;
            chkUseSequenceByTaxModel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkUseSequenceByTaxModel.ForeColor = System.Drawing.Color.DimGray;
            chkUseSequenceByTaxModel.Location = new System.Drawing.Point(537, 92);
            chkUseSequenceByTaxModel.Name = "chkUseSequenceByTaxModel";
            chkUseSequenceByTaxModel.Size = new System.Drawing.Size(408, 17);
            chkUseSequenceByTaxModel.TabIndex = 207;
            chkUseSequenceByTaxModel.Text = "Utilizar sequência vinculada ao modelo por utilização ao provisionar";
            chkUseSequenceByTaxModel.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            groupBox5.Controls.Add(chkUseDatesFromProvision);
            groupBox5.Controls.Add(dtProvisionTaxDate);
            groupBox5.Controls.Add(lbCalculationTaxDate);
            groupBox5.Controls.Add(dtProvisionDocDate);
            groupBox5.Controls.Add(lbCalculationDocDate);
            groupBox5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            groupBox5.ForeColor = System.Drawing.Color.DimGray;
            groupBox5.Location = new System.Drawing.Point(531, 12);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(476, 74);
            groupBox5.TabIndex = 206;
            groupBox5.TabStop = false;
            groupBox5.Text = "Documentos de provisão";
            // 
            // chkUseDatesFromProvision
            // 
            chkUseDatesFromProvision.AutoSize = true;
            chkUseDatesFromProvision.DataSourceInformation = null;
            chkUseDatesFromProvision.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            chkUseDatesFromProvision.ForeColor = System.Drawing.Color.DimGray;
            chkUseDatesFromProvision.Location = new System.Drawing.Point(9, 20);
            chkUseDatesFromProvision.Name = "chkUseDatesFromProvision";
            chkUseDatesFromProvision.Size = new System.Drawing.Size(262, 17);
            chkUseDatesFromProvision.TabIndex = 14;
            chkUseDatesFromProvision.Text = "Definir datas de lançamento e documento";
            chkUseDatesFromProvision.UseVisualStyleBackColor = true;
            // 
            // dtProvisionTaxDate
            // 
            dtProvisionTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtProvisionTaxDate.DataSourceInformation = null;
            dtProvisionTaxDate.EditValue = null;
            dtProvisionTaxDate.Location = new System.Drawing.Point(365, 43);
            dtProvisionTaxDate.Name = "dtProvisionTaxDate";
            dtProvisionTaxDate.Properties.Appearance.Options.UseTextOptions = true;
            dtProvisionTaxDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionTaxDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtProvisionTaxDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionTaxDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtProvisionTaxDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionTaxDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtProvisionTaxDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionTaxDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtProvisionTaxDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtProvisionTaxDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtProvisionTaxDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtProvisionTaxDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtProvisionTaxDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtProvisionTaxDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtProvisionTaxDate.Size = new System.Drawing.Size(105, 20);
            dtProvisionTaxDate.TabIndex = 16;
            // 
            // lbCalculationTaxDate
            // 
            lbCalculationTaxDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationTaxDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationTaxDate.ForeColor = System.Drawing.Color.DimGray;
            lbCalculationTaxDate.LinkedTo = dtProvisionTaxDate;
            lbCalculationTaxDate.Location = new System.Drawing.Point(240, 43);
            lbCalculationTaxDate.Name = "lbCalculationTaxDate";
            lbCalculationTaxDate.Size = new System.Drawing.Size(125, 20);
            lbCalculationTaxDate.TabIndex = 184;
            lbCalculationTaxDate.Text = "Data do Documento";
            // 
            // dtProvisionDocDate
            // 
            dtProvisionDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            dtProvisionDocDate.DataSourceInformation = null;
            dtProvisionDocDate.EditValue = null;
            dtProvisionDocDate.Location = new System.Drawing.Point(133, 43);
            dtProvisionDocDate.Name = "dtProvisionDocDate";
            dtProvisionDocDate.Properties.Appearance.Options.UseTextOptions = true;
            dtProvisionDocDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionDocDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtProvisionDocDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionDocDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtProvisionDocDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionDocDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtProvisionDocDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtProvisionDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtProvisionDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            dtProvisionDocDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtProvisionDocDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtProvisionDocDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtProvisionDocDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtProvisionDocDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            dtProvisionDocDate.Size = new System.Drawing.Size(105, 20);
            dtProvisionDocDate.TabIndex = 15;
            // 
            // lbCalculationDocDate
            // 
            lbCalculationDocDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbCalculationDocDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbCalculationDocDate.ForeColor = System.Drawing.Color.DimGray;
            lbCalculationDocDate.LinkedTo = dtProvisionDocDate;
            lbCalculationDocDate.Location = new System.Drawing.Point(3, 43);
            lbCalculationDocDate.Name = "lbCalculationDocDate";
            lbCalculationDocDate.Size = new System.Drawing.Size(130, 20);
            lbCalculationDocDate.TabIndex = 182;
            lbCalculationDocDate.Text = "Data de Lançamento";
            // 
            // staticText4
            // 
            staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText4.ForeColor = System.Drawing.Color.DimGray;
            staticText4.LinkedTo = txtBplId;
            staticText4.Location = new System.Drawing.Point(11, 17);
            staticText4.Name = "staticText4";
            staticText4.Size = new System.Drawing.Size(131, 17);
            staticText4.TabIndex = 205;
            staticText4.Text = "Filial";
            // 
            // txtBplId
            // 
            txtBplId.DataSourceInformation = null;
            txtBplId.Location = new System.Drawing.Point(142, 17);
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
            txtBtnBplName.Location = new System.Drawing.Point(221, 17);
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
            cboDate.Location = new System.Drawing.Point(11, 108);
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
            cboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cboDate.ShowTextCombo = Obberel.UI.eShowTextCombo.DescriptionCode;
            cboDate.Size = new System.Drawing.Size(126, 17);
            cboDate.TabIndex = 11;
            cboDate.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // txtEndDate
            // 
            txtEndDate.DataSourceInformation = null;
            txtEndDate.EditValue = null;
            txtEndDate.Location = new System.Drawing.Point(341, 107);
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
            txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtEndDate.Size = new System.Drawing.Size(154, 20);
            txtEndDate.TabIndex = 13;
            // 
            // lblEndDate
            // 
            lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblEndDate.LinkedTo = txtEndDate;
            lblEndDate.Location = new System.Drawing.Point(304, 107);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(37, 20);
            lblEndDate.TabIndex = 204;
            lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            txtStartDate.DataSourceInformation = null;
            txtStartDate.EditValue = null;
            txtStartDate.Location = new System.Drawing.Point(142, 107);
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
            txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
            txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
            txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            txtStartDate.Size = new System.Drawing.Size(154, 20);
            txtStartDate.TabIndex = 12;
            // 
            // staticText8
            // 
            staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText8.ForeColor = System.Drawing.Color.DimGray;
            staticText8.LinkedTo = txtPaymentMethodCode;
            staticText8.Location = new System.Drawing.Point(11, 71);
            staticText8.Name = "staticText8";
            staticText8.Size = new System.Drawing.Size(131, 17);
            staticText8.TabIndex = 203;
            staticText8.Text = "Forma de pag";
            // 
            // txtPaymentMethodCode
            // 
            txtPaymentMethodCode.DataSourceInformation = null;
            txtPaymentMethodCode.DataType = Obberel.UI.BoDataType.dAlphanumeric;
            txtPaymentMethodCode.Location = new System.Drawing.Point(142, 71);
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
            txtPaymentMethodCode.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtPaymentMethodCode.Properties.MaskSettings.Set("mask", "f0");
            txtPaymentMethodCode.Size = new System.Drawing.Size(78, 17);
            txtPaymentMethodCode.TabIndex = 7;
            // 
            // txtBtnPaymentMethod
            // 
            txtBtnPaymentMethod.DataSourceInformation = null;
            txtBtnPaymentMethod.Location = new System.Drawing.Point(221, 71);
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
            txtBtnPaymentMethod.TabIndex = 8;
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = txtContractId;
            lnkContract.Location = new System.Drawing.Point(121, 90);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 202;
            lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = Obberel.UI.BoDataType.dAlphanumeric;
            txtContractId.Location = new System.Drawing.Point(142, 89);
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
            txtContractId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtContractId.Properties.MaskSettings.Set("mask", "f0");
            txtContractId.Size = new System.Drawing.Size(78, 17);
            txtContractId.TabIndex = 9;
            // 
            // staticText15
            // 
            staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText15.ForeColor = System.Drawing.Color.DimGray;
            staticText15.LinkedTo = txtContractId;
            staticText15.Location = new System.Drawing.Point(11, 89);
            staticText15.Name = "staticText15";
            staticText15.Size = new System.Drawing.Size(131, 17);
            staticText15.TabIndex = 201;
            staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            txtBtnContract.DataSourceInformation = null;
            txtBtnContract.Location = new System.Drawing.Point(221, 89);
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
            txtBtnContract.TabIndex = 10;
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.Business_Partner_Master_Data;
            lnkCardCode.LinkedTo = null;
            lnkCardCode.Location = new System.Drawing.Point(121, 36);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 199;
            lnkCardCode.Text = "linkedButton1";
            // 
            // staticText7
            // 
            staticText7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText7.ForeColor = System.Drawing.Color.DimGray;
            staticText7.LinkedTo = txtProjectId;
            staticText7.Location = new System.Drawing.Point(11, 53);
            staticText7.Name = "staticText7";
            staticText7.Size = new System.Drawing.Size(131, 17);
            staticText7.TabIndex = 198;
            staticText7.Text = "Projeto";
            // 
            // txtProjectId
            // 
            txtProjectId.DataSourceInformation = null;
            txtProjectId.Location = new System.Drawing.Point(142, 53);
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
            txtBtnProjectId.Location = new System.Drawing.Point(221, 53);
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
            staticText5.ForeColor = System.Drawing.Color.DimGray;
            staticText5.LinkedTo = txtCardCode;
            staticText5.Location = new System.Drawing.Point(11, 35);
            staticText5.Name = "staticText5";
            staticText5.Size = new System.Drawing.Size(131, 17);
            staticText5.TabIndex = 196;
            staticText5.Text = "Parceiro";
            // 
            // txtCardCode
            // 
            txtCardCode.DataSourceInformation = null;
            txtCardCode.Location = new System.Drawing.Point(142, 35);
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
            txtBtnCardCode.Location = new System.Drawing.Point(221, 35);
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
            // spliContainer2
            // 
            spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            spliContainer2.Horizontal = false;
            spliContainer2.Location = new System.Drawing.Point(0, 0);
            spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            spliContainer2.Panel1.Controls.Add(spliContainer3);
            spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            spliContainer2.Panel2.Controls.Add(txtTotal);
            spliContainer2.Panel2.Controls.Add(staticText10);
            spliContainer2.Panel2.Controls.Add(cmdOk);
            spliContainer2.Panel2.Controls.Add(txtSelectedTotal);
            spliContainer2.Panel2.Controls.Add(lbDocSelectedTotal);
            spliContainer2.Panel2.Text = "Panel2";
            spliContainer2.Size = new System.Drawing.Size(1013, 426);
            spliContainer2.SplitterPosition = 42;
            spliContainer2.TabIndex = 0;
            // 
            // spliContainer3
            // 
            spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            spliContainer3.Location = new System.Drawing.Point(0, 0);
            spliContainer3.Name = "spliContainer3";
            // 
            // spliContainer3.Panel1
            // 
            spliContainer3.Panel1.Controls.Add(navBarControlProvision);
            spliContainer3.Panel1.Text = "Panel1";
            // 
            // spliContainer3.Panel2
            // 
            spliContainer3.Panel2.Controls.Add(tabControlProvision);
            spliContainer3.Panel2.Text = "Panel2";
            spliContainer3.Size = new System.Drawing.Size(1013, 378);
            spliContainer3.SplitterPosition = 150;
            spliContainer3.TabIndex = 1;
            // 
            // navBarControlProvision
            // 
            navBarControlProvision.ActiveGroup = navBarGroupInstallment;
            navBarControlProvision.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            navBarControlProvision.ContentButtonHint = null;
            navBarControlProvision.Dock = System.Windows.Forms.DockStyle.Fill;
            navBarControlProvision.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] { navBarGroupInstallment, navBarGroupMsrApp, navBarGroupMsrProvisioned });
            navBarControlProvision.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] { navBarItemAllowInst, navBarItemAllowInstGroup, navBarItemInstSearch, navBarItemInstFilter, navBarItemMsrProvision, navBarItemCancelMsrApp, navBarItemMsrAppSearch, navBarItemMsrAppFilter, navBarItemCancelMsrProvisioned, navBarItemMsrProvisionedSearch, navBarItemMsrProvisionedFilter, navBarSeparatorItem1, navBarSeparatorItem2, navBarSeparatorItem3, navBarItemInstCleanFilter, navBarItemMsrAppCleanFilter, navBarItemMsrProvisionedCleanFilter, launchMeasurement, navBarItemMsrProvisionGroup, navBarItemExpandAll, navBarItemCollapseAll});
            navBarControlProvision.Location = new System.Drawing.Point(0, 0);
            navBarControlProvision.Name = "navBarControlProvision";
            navBarControlProvision.OptionsNavPane.ExpandedWidth = 150;
            navBarControlProvision.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            navBarControlProvision.Size = new System.Drawing.Size(150, 378);
            navBarControlProvision.StoreDefaultPaintStyleName = true;
            navBarControlProvision.TabIndex = 2;
            navBarControlProvision.Text = "Contrato";
            // 
            // navBarGroupInstallment
            // 
            navBarGroupInstallment.Caption = "Liberar";
            navBarGroupInstallment.Expanded = true;
            navBarGroupInstallment.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowInst), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemAllowInstGroup), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem1), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemInstSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemInstFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemInstCleanFilter) });
            navBarGroupInstallment.Name = "navBarGroupInstallment";
            toolTipItem1.Text = "Liberação de Documentos";
            superToolTip1.Items.Add(toolTipItem1);
            navBarGroupInstallment.SuperTip = superToolTip1;
            // 
            // navBarItemAllowInst
            // 
            navBarItemAllowInst.Caption = "Liberar";
            navBarItemAllowInst.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemAllowInst.ImageOptions.SmallImage");
            navBarItemAllowInst.Name = "navBarItemAllowInst";
            // 
            // navBarItemAllowInstGroup
            // 
            navBarItemAllowInstGroup.Caption = "Liberar Agrupado";
            navBarItemAllowInstGroup.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemAllowInstGroup.ImageOptions.SmallImage");
            navBarItemAllowInstGroup.Name = "navBarItemAllowInstGroup";
            // 
            // navBarSeparatorItem1
            // 
            navBarSeparatorItem1.CanDrag = false;
            navBarSeparatorItem1.Enabled = false;
            navBarSeparatorItem1.Hint = null;
            navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemInstSearch
            // 
            navBarItemInstSearch.Caption = "Pesquisar";
            navBarItemInstSearch.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemInstSearch.ImageOptions.SmallImage");
            navBarItemInstSearch.Name = "navBarItemInstSearch";
            // 
            // navBarItemInstFilter
            // 
            navBarItemInstFilter.Caption = "Filtros";
            navBarItemInstFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemInstFilter.ImageOptions.SmallImage");
            navBarItemInstFilter.Name = "navBarItemInstFilter";
            // 
            // navBarItemInstCleanFilter
            // 
            navBarItemInstCleanFilter.Caption = "Limpar Filtros";
            navBarItemInstCleanFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemInstCleanFilter.ImageOptions.SmallImage");
            navBarItemInstCleanFilter.Name = "navBarItemInstCleanFilter";

            // 
            // navBarGroupMsrApp
            // 
            navBarGroupMsrApp.Caption = "Provisionar";
            navBarGroupMsrApp.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrProvision), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrProvisionGroup), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelMsrApp), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem2), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrAppCleanFilter), new DevExpress.XtraNavBar.NavBarItemLink(launchMeasurement) });
            navBarGroupMsrApp.Name = "navBarGroupMsrApp";
            toolTipItem2.Text = "Provisionar documentos";
            superToolTip2.Items.Add(toolTipItem2);
            navBarGroupMsrApp.SuperTip = superToolTip2;

            // 
            // navBarItemMsrProvision
            // 
            navBarItemMsrProvision.Caption = "Provisionar";
            navBarItemMsrProvision.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrProvision.ImageOptions.SmallImage");
            navBarItemMsrProvision.Name = "navBarItemMsrProvision";
            // 
            // navBarItemMsrProvisionGroup
            // 
            navBarItemMsrProvisionGroup.Caption = "Provisionar Agrupado";
            navBarItemMsrProvisionGroup.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrProvisionGroup.ImageOptions.LargeImage");
            navBarItemMsrProvisionGroup.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrProvisionGroup.ImageOptions.SmallImage");
            navBarItemMsrProvisionGroup.Name = "navBarItemMsrProvisionGroup";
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
            // launchMeasurement
            // 
            launchMeasurement.Caption = "Lançar Medição";
            launchMeasurement.ImageOptions.SmallImage = ContractOne.UI.Properties.Resources._1405644645_add_property2;
            launchMeasurement.Name = "launchMeasurement";

            // 
            // navBarGroupMsrProvisioned
            // 
            navBarGroupMsrProvisioned.Caption = "Provisionado";
            navBarGroupMsrProvisioned.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] { new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCancelMsrProvisioned), new DevExpress.XtraNavBar.NavBarItemLink(navBarSeparatorItem3), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrProvisionedSearch), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrProvisionedFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemMsrProvisionedCleanFilter), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemExpandAll), new DevExpress.XtraNavBar.NavBarItemLink(navBarItemCollapseAll) });
            navBarGroupMsrProvisioned.Name = "navBarGroupMsrProvisioned";
            toolTipItem3.Text = "Documentos provisionados";
            superToolTip3.Items.Add(toolTipItem3);
            navBarGroupMsrProvisioned.SuperTip = superToolTip3;

            // 
            // navBarItemCancelMsrProvisioned
            // 
            navBarItemCancelMsrProvisioned.Caption = "Cancelar";
            navBarItemCancelMsrProvisioned.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemCancelMsrProvisioned.ImageOptions.SmallImage");
            navBarItemCancelMsrProvisioned.Name = "navBarItemCancelMsrProvisioned";
            // 
            // navBarSeparatorItem3
            // 
            navBarSeparatorItem3.CanDrag = false;
            navBarSeparatorItem3.Enabled = false;
            navBarSeparatorItem3.Hint = null;
            navBarSeparatorItem3.Name = "navBarSeparatorItem3";
            // 
            // navBarItemMsrProvisionedSearch
            // 
            navBarItemMsrProvisionedSearch.Caption = "Pesquisar";
            navBarItemMsrProvisionedSearch.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrProvisionedSearch.ImageOptions.SmallImage");
            navBarItemMsrProvisionedSearch.Name = "navBarItemMsrProvisionedSearch";
            // 
            // navBarItemMsrProvisionedFilter
            // 
            navBarItemMsrProvisionedFilter.Caption = "Filtros";
            navBarItemMsrProvisionedFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrProvisionedFilter.ImageOptions.SmallImage");
            navBarItemMsrProvisionedFilter.Name = "navBarItemMsrProvisionedFilter";
            // 
            // navBarItemMsrProvisionedCleanFilter
            // 
            navBarItemMsrProvisionedCleanFilter.Caption = "Limpar Filtros";
            navBarItemMsrProvisionedCleanFilter.ImageOptions.SmallImage = (System.Drawing.Image)resources.GetObject("navBarItemMsrProvisionedCleanFilter.ImageOptions.SmallImage");
            navBarItemMsrProvisionedCleanFilter.Name = "navBarItemMsrProvisionedCleanFilter";
            // 
            // navBarItemExpandAll
            // 
            navBarItemExpandAll.Caption = "Expandir";
            navBarItemExpandAll.ImageOptions.SmallImage = ContractOne.UI.Properties.Resources.ExpandFieldPivotTable_16x16;
            navBarItemExpandAll.Name = "navBarItemExpandAll";
            navBarItemExpandAll.Visible = false;
            // 
            // navBarItemCollapseAll
            // 
            navBarItemCollapseAll.Caption = "Recolher";
            navBarItemCollapseAll.ImageOptions.SmallImage = ContractOne.UI.Properties.Resources.CollapseFieldPivotTable_16x16;
            navBarItemCollapseAll.Name = "navBarItemCollapseAll";
            navBarItemCollapseAll.Visible = false;

            // 
            // tabControlProvision
            // 
            tabControlProvision.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlProvision.Location = new System.Drawing.Point(0, 0);
            tabControlProvision.Name = "tabControlProvision";
            tabControlProvision.SelectedTabPage = tabPgeAllowDocs;
            tabControlProvision.Size = new System.Drawing.Size(857, 378);
            tabControlProvision.TabIndex = 0;
            tabControlProvision.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabPgeAllowDocs, tabPageMsrApp, tabPageMsrProvisioned});
            // 
            // tabPgeAllowDocs
            // 
            tabPgeAllowDocs.Controls.Add(gridInstallment);
            tabPgeAllowDocs.Name = "tabPgeAllowDocs";
            tabPgeAllowDocs.Size = new System.Drawing.Size(850, 351);
            tabPgeAllowDocs.Text = "Liberar";
            // 
            // gridInstallment
            // 
            gridInstallment.Dock = System.Windows.Forms.DockStyle.Fill;
            gridInstallment.DontSavePosition = false;
            gridInstallment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridInstallment.Location = new System.Drawing.Point(0, 0);
            gridInstallment.MainView = viewInstallment;
            gridInstallment.Name = "gridInstallment";
            gridInstallment.Size = new System.Drawing.Size(850, 351);
            gridInstallment.TabIndex = 2;
            gridInstallment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewInstallment });
            // 
            // viewInstallment
            // 
            viewInstallment.GridControl = gridInstallment;
            viewInstallment.Name = "viewInstallment";
            viewInstallment.OptionsCustomization.AllowGroup = false;
            viewInstallment.OptionsDetail.EnableMasterViewMode = false;
            viewInstallment.OptionsDetail.ShowDetailTabs = false;
            viewInstallment.OptionsSelection.MultiSelect = true;
            viewInstallment.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewInstallment.OptionsView.ColumnAutoWidth = false;
            viewInstallment.OptionsView.ShowDetailButtons = false;
            viewInstallment.OptionsView.ShowGroupPanel = false;

            // 
            // tabPageMsrApp
            // 
            tabPageMsrApp.Controls.Add(gridMsrApproved);
            tabPageMsrApp.Name = "tabPageMsrApp";
            tabPageMsrApp.Size = new System.Drawing.Size(851, 346);
            tabPageMsrApp.Text = "Provisionar";
            // 
            // gridMsrApproved
            // 
            gridMsrApproved.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMsrApproved.DontSavePosition = false;
            gridMsrApproved.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrApproved.Location = new System.Drawing.Point(0, 0);
            gridMsrApproved.MainView = viewMsrApproved;
            gridMsrApproved.Name = "gridMsrApproved";
            gridMsrApproved.Size = new System.Drawing.Size(851, 346);
            gridMsrApproved.TabIndex = 3;
            gridMsrApproved.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrApproved});
            // 
            // viewMsrApproved
            // 
            viewMsrApproved.GridControl = gridMsrApproved;
            viewMsrApproved.Name = "viewMsrApproved";
            viewMsrApproved.OptionsCustomization.AllowGroup = false;
            viewMsrApproved.OptionsDetail.EnableMasterViewMode = false;
            viewMsrApproved.OptionsDetail.ShowDetailTabs = false;
            viewMsrApproved.OptionsSelection.MultiSelect = true;
            viewMsrApproved.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewMsrApproved.OptionsView.ColumnAutoWidth = false;
            viewMsrApproved.OptionsView.ShowDetailButtons = false;
            viewMsrApproved.OptionsView.ShowGroupPanel = false;

            // 
            // tabPageMsrProvisioned
            // 
            tabPageMsrProvisioned.Controls.Add(gridMsrProvisioned);
            tabPageMsrProvisioned.Name = "tabPageMsrProvisioned";
            tabPageMsrProvisioned.Size = new System.Drawing.Size(851, 346);
            tabPageMsrProvisioned.Text = "Provisionado";
            // 
            // gridMsrProvisioned
            // 
            gridMsrProvisioned.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMsrProvisioned.DontSavePosition = false;
            gridMsrProvisioned.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridMsrProvisioned.Location = new System.Drawing.Point(0, 0);
            gridMsrProvisioned.MainView = viewMsrProvisioned;
            gridMsrProvisioned.Name = "gridMsrProvisioned";
            gridMsrProvisioned.Size = new System.Drawing.Size(851, 346);
            gridMsrProvisioned.TabIndex = 4;
            gridMsrProvisioned.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewMsrProvisioned });
            // 
            // viewMsrProvisioned
            // 
            viewMsrProvisioned.GridControl = gridMsrProvisioned;
            viewMsrProvisioned.Name = "viewMsrProvisioned";
            viewMsrProvisioned.OptionsCustomization.AllowGroup = false;
            viewMsrProvisioned.OptionsDetail.EnableMasterViewMode = false;
            viewMsrProvisioned.OptionsDetail.ShowDetailTabs = false;
            viewMsrProvisioned.OptionsSelection.MultiSelect = true;
            viewMsrProvisioned.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewMsrProvisioned.OptionsView.ColumnAutoWidth = false;
            viewMsrProvisioned.OptionsView.ShowDetailButtons = false;
            viewMsrProvisioned.OptionsView.ShowGroupPanel = false;

            //
            // txtTotal
            //
            txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtTotal.DataSourceInformation = null;
            txtTotal.DataType = Obberel.UI.BoDataType.dSum;
            txtTotal.Enabled = false;
            txtTotal.Location = new System.Drawing.Point(908, 9);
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
            txtTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtTotal.Properties.MaskSettings.Set("mask", "n2");
            txtTotal.Size = new System.Drawing.Size(100, 17);
            txtTotal.TabIndex = 73;
            // 
            // staticText10
            // 
            staticText10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            staticText10.ForeColor = System.Drawing.Color.DimGray;
            staticText10.LinkedTo = txtTotal;
            staticText10.Location = new System.Drawing.Point(864, 9);
            staticText10.Name = "staticText10";
            staticText10.Size = new System.Drawing.Size(44, 17);
            staticText10.TabIndex = 72;
            staticText10.Text = "Total";
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(2, 9);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 17;
            cmdOk.Text = "OK";
            cmdOk.Click += new System.EventHandler(cmdOk_Click);
            // 
            // txtSelectedTotal
            // 
            txtSelectedTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtSelectedTotal.DataSourceInformation = null;
            txtSelectedTotal.DataType = Obberel.UI.BoDataType.dSum;
            txtSelectedTotal.Enabled = false;
            txtSelectedTotal.Location = new System.Drawing.Point(754, 9);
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
            txtSelectedTotal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtSelectedTotal.Properties.MaskSettings.Set("mask", "n2");
            txtSelectedTotal.Size = new System.Drawing.Size(100, 17);
            txtSelectedTotal.TabIndex = 71;
            // 
            // lbDocSelectedTotal
            // 
            lbDocSelectedTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lbDocSelectedTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lbDocSelectedTotal.ForeColor = System.Drawing.Color.DimGray;
            lbDocSelectedTotal.LinkedTo = txtSelectedTotal;
            lbDocSelectedTotal.Location = new System.Drawing.Point(640, 9);
            lbDocSelectedTotal.Name = "lbDocSelectedTotal";
            lbDocSelectedTotal.Size = new System.Drawing.Size(114, 17);
            lbDocSelectedTotal.TabIndex = 70;
            lbDocSelectedTotal.Text = "Total Selecionado";
            // 
            // ProvisionForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1021, 570);
            Controls.Add(spliContainerFilterAllow);
            IconOptions.ShowIcon = false;
            Name = "ProvisionForm";
            Text = "Provisão - Contratos de Compra";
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
            ((System.ComponentModel.ISupportInitialize)dtProvisionTaxDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtProvisionTaxDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtProvisionDocDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtProvisionDocDate.Properties).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)txtCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnCardCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel1).EndInit();
            spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2.Panel2).EndInit();
            spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer2).EndInit();
            spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel1).EndInit();
            spliContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3.Panel2).EndInit();
            spliContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spliContainer3).EndInit();
            spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)navBarControlProvision).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlProvision).EndInit();
            tabControlProvision.ResumeLayout(false);
            tabPgeAllowDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridInstallment).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewInstallment).EndInit();
            tabPageMsrApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMsrApproved).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrApproved).EndInit();
            tabPageMsrProvisioned.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMsrProvisioned).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewMsrProvisioned).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTotal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSelectedTotal.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Controles
        private readonly DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private Obberel.UI.SpliContainer spliContainerFilterAllow;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.EditTextButton txtBtnBplName;
        private Obberel.UI.EditText txtBplId;
        private Obberel.UI.ComboBox cboDate;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.StaticText staticText15;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.EditText txtProjectId;
        private Obberel.UI.EditTextButton txtBtnProjectId;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditText txtCardCode;
        private Obberel.UI.EditTextButton txtBtnCardCode;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.SpliContainer spliContainer3;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupInstallment;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllowInst;
        private DevExpress.XtraNavBar.NavBarItem navBarItemAllowInstGroup;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemInstSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemInstFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemInstCleanFilter;

        private DevExpress.XtraNavBar.NavBarGroup navBarGroupMsrApp;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrProvision;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrProvisionGroup;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCancelMsrApp;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrAppCleanFilter;
        private DevExpress.XtraNavBar.NavBarItem launchMeasurement;

        private DevExpress.XtraNavBar.NavBarGroup navBarGroupMsrProvisioned;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCancelMsrProvisioned;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrProvisionedSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrProvisionedFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemMsrProvisionedCleanFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemExpandAll;
        private DevExpress.XtraNavBar.NavBarItem navBarItemCollapseAll;

        private Obberel.UI.TabControl tabControlProvision;
        private DevExpress.XtraTab.XtraTabPage tabPgeAllowDocs;
        private Obberel.UI.DataGrid gridInstallment;
        private DevExpress.XtraGrid.Views.Grid.GridView viewInstallment;

        private DevExpress.XtraTab.XtraTabPage tabPageMsrApp;
        private Obberel.UI.DataGrid gridMsrApproved;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMsrApproved;

        private DevExpress.XtraTab.XtraTabPage tabPageMsrProvisioned;
        private Obberel.UI.DataGrid gridMsrProvisioned;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMsrProvisioned;

        private Obberel.UI.EditText txtTotal;
        private Obberel.UI.StaticText staticText10;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditText txtSelectedTotal;
        private Obberel.UI.StaticText lbDocSelectedTotal;
        #endregion

        private Obberel.UI.CheckBox chkUseSequenceByTaxModel;
        private Obberel.UI.GroupBox groupBox5;
        private Obberel.UI.EditDateTime dtProvisionTaxDate;
        private Obberel.UI.StaticText lbCalculationTaxDate;
        private Obberel.UI.EditDateTime dtProvisionDocDate;
        private Obberel.UI.StaticText lbCalculationDocDate;
        private Obberel.UI.CheckBox checkRealeaseViaRepresentative;
        private Obberel.UI.CheckBox chkUseDatesFromProvision;
    }
}
