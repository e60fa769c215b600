namespace ContractOne.UI.Contracts
{
    partial class ContractReadjustmentForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.splitClient = new Obberel.UI.SpliContainer();
            this.panelHead = new System.Windows.Forms.Panel();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageFilters = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtClassificationId = new Obberel.UI.EditText();
            this.txtClassificationDesc = new Obberel.UI.EditTextButton();
            this.linkedButton1 = new Obberel.UI.LinkedButton();
            this.editTextCardCode = new Obberel.UI.EditText();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.staticText18 = new Obberel.UI.StaticText();
            this.txtRepresentativeCode = new Obberel.UI.EditText();
            this.buttonList = new Obberel.UI.Button();
            this.txtRepresentativeName = new Obberel.UI.EditTextButton();
            this.linkedContract = new Obberel.UI.LinkedButton();
            this.editTextContractId = new Obberel.UI.EditText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.staticText15 = new Obberel.UI.StaticText();
            this.editTextButtonContractCardName = new Obberel.UI.EditTextButton();
            this.staticText32 = new Obberel.UI.StaticText();
            this.editTextCompanyId = new Obberel.UI.EditText();
            this.editTextButtonCompanyContract = new Obberel.UI.EditTextButton();
            this.staticText35 = new Obberel.UI.StaticText();
            this.editTextButtonCardName = new Obberel.UI.EditTextButton();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.staticTextDate = new Obberel.UI.StaticText();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.chkCopyUserFieldsToNewItem = new Obberel.UI.CheckBox();
            this.cboFinancialIndex = new Obberel.UI.ComboBox();
            this.dateIndiceEnd = new Obberel.UI.EditDateTime();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.btnSetSelecteds = new Obberel.UI.Button();
            this.dateIndiceStart = new Obberel.UI.EditDateTime();
            this.txtPerReadjustment = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.tabPageDates = new DevExpress.XtraTab.XtraTabPage();
            this.panelDates = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtNewReferenceDate = new Obberel.UI.EditDateTime();
            this.staticText9 = new Obberel.UI.StaticText();
            this.chkKeepApportionmentConfig = new Obberel.UI.CheckBox();
            this.btnClearDataBases = new Obberel.UI.Button();
            this.staticText8 = new Obberel.UI.StaticText();
            this.txtRounding = new Obberel.UI.EditText();
            this.btnAlterParamsOfSelecteds = new Obberel.UI.Button();
            this.txtNewDueDateBase = new Obberel.UI.EditDateTime();
            this.txtNewBillingDateBase = new Obberel.UI.EditDateTime();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtNewBirthDayBase = new Obberel.UI.EditDateTime();
            this.staticText6 = new Obberel.UI.StaticText();
            this.staticText7 = new Obberel.UI.StaticText();
            this.tabPageReadjustmentDiffAdditive = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxApportionmentDiff = new Obberel.UI.GroupBox();
            this.optionBtnMainRepresentative = new Obberel.UI.OptionBtn();
            this.optionBtnContractBusinessPartner = new Obberel.UI.OptionBtn();
            this.groupBox5 = new Obberel.UI.GroupBox();
            this.cbUnitMsrProvider = new Obberel.UI.ComboBox();
            this.staticText13 = new Obberel.UI.StaticText();
            this.linkButtonItemCodeProvider = new Obberel.UI.LinkedButton();
            this.txtItemCodeProvider = new Obberel.UI.EditText();
            this.txtItemNameProvider = new Obberel.UI.EditTextButton();
            this.staticText14 = new Obberel.UI.StaticText();
            this.groupBox4 = new Obberel.UI.GroupBox();
            this.cbUnitMsrCustomer = new Obberel.UI.ComboBox();
            this.staticText12 = new Obberel.UI.StaticText();
            this.linkButtonItemCodeCustomer = new Obberel.UI.LinkedButton();
            this.txtItemCodeCustomer = new Obberel.UI.EditText();
            this.txtItemNameCustomer = new Obberel.UI.EditTextButton();
            this.staticText11 = new Obberel.UI.StaticText();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.tabControl = new Obberel.UI.TabControl();
            this.tabPageReadjustment = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridReadjustment = new Obberel.UI.DataGrid();
            this.gridViewReadjustment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageReadjuteds = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridReadjusteds = new Obberel.UI.DataGrid();
            this.gridViewReadjusteds = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnReadjustment = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            this.panelHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageFilters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCompanyContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCardName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFinancialIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerReadjustment.Properties)).BeginInit();
            this.tabPageDates.SuspendLayout();
            this.panelDates.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewReferenceDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewReferenceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRounding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewDueDateBase.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewDueDateBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBillingDateBase.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBillingDateBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties)).BeginInit();
            this.tabPageReadjustmentDiffAdditive.SuspendLayout();
            this.groupBoxApportionmentDiff.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnitMsrProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodeProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemNameProvider.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnitMsrCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodeCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemNameCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageReadjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReadjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReadjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabPageReadjuteds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReadjusteds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReadjusteds)).BeginInit();
            this.SuspendLayout();
            //
            // splitClient
            //
            this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(-4, 0);
            this.splitClient.Name = "splitClient";
            //
            // splitClient.Panel1
            //
            this.splitClient.Panel1.Controls.Add(this.panelHead);
            this.splitClient.Panel1.Text = "Panel1";
            //
            // splitClient.Panel2
            //
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(991, 528);
            this.splitClient.SplitterPosition = 171;
            this.splitClient.TabIndex = 2;
            this.splitClient.Text = "spliContainer1";
            this.splitClient.UseDisabledStatePainter = false;
            //
            // panelHead
            //
            this.panelHead.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHead.Controls.Add(this.tabControl1);
            this.panelHead.Location = new System.Drawing.Point(5, 0);
            this.panelHead.Name = "panelHead";
            this.panelHead.Size = new System.Drawing.Size(983, 170);
            this.panelHead.TabIndex = 0;
            //
            // tabControl1
            //
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageFilters;
            this.tabControl1.Size = new System.Drawing.Size(983, 170);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageFilters,
            this.tabPageDates,
            this.tabPageReadjustmentDiffAdditive});
            //
            // tabPageFilters
            //
            this.tabPageFilters.Controls.Add(this.groupBox1);
            this.tabPageFilters.Controls.Add(this.groupBox2);
            this.tabPageFilters.Name = "tabPageFilters";
            this.tabPageFilters.Size = new System.Drawing.Size(976, 143);
            this.tabPageFilters.Text = "Filtros";
            //
            // groupBox1
            //
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.staticText10);
            this.groupBox1.Controls.Add(this.txtClassificationId);
            this.groupBox1.Controls.Add(this.txtClassificationDesc);
            this.groupBox1.Controls.Add(this.linkedButton1);
            this.groupBox1.Controls.Add(this.buttonCleanFilters);
            this.groupBox1.Controls.Add(this.staticText18);
            this.groupBox1.Controls.Add(this.buttonList);
            this.groupBox1.Controls.Add(this.txtRepresentativeName);
            this.groupBox1.Controls.Add(this.txtRepresentativeCode);
            this.groupBox1.Controls.Add(this.linkedContract);
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.staticText15);
            this.groupBox1.Controls.Add(this.editTextContractId);
            this.groupBox1.Controls.Add(this.editTextButtonContractCardName);
            this.groupBox1.Controls.Add(this.staticText32);
            this.groupBox1.Controls.Add(this.editTextCompanyId);
            this.groupBox1.Controls.Add(this.editTextButtonCompanyContract);
            this.groupBox1.Controls.Add(this.staticText35);
            this.groupBox1.Controls.Add(this.editTextCardCode);
            this.groupBox1.Controls.Add(this.editTextButtonCardName);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.staticTextDate);
            this.groupBox1.Location = new System.Drawing.Point(4, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(653, 137);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            //
            // staticText10
            //
            this.staticText10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText10.LinkedTo = this.txtClassificationId;
            this.staticText10.Location = new System.Drawing.Point(12, 33);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(107, 17);
            this.staticText10.TabIndex = 173;
            this.staticText10.Text = "Classificação";
            //
            // txtClassificationId
            //
            this.txtClassificationId.DataSourceInformation = null;
            this.txtClassificationId.DataType = Obberel.UI.BoDataType.dtSum;
            this.txtClassificationId.Location = new System.Drawing.Point(119, 33);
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
            this.txtClassificationId.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtClassificationId.Properties.MaskSettings.Set("mask", "f0");
            this.txtClassificationId.Size = new System.Drawing.Size(78, 17);
            this.txtClassificationId.TabIndex = 9;
            //
            // txtClassificationDesc
            //
            this.txtClassificationDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClassificationDesc.DataSourceInformation = null;
            this.txtClassificationDesc.Location = new System.Drawing.Point(200, 33);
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
            this.txtClassificationDesc.Size = new System.Drawing.Size(352, 17);
            this.txtClassificationDesc.TabIndex = 10;
            //
            // linkedButton1
            //
            this.linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.loBusinessPartner;
            this.linkedButton1.LinkedTo = this.txtRepresentativeCode;
            this.linkedButton1.Location = new System.Drawing.Point(96, 52);
            this.linkedButton1.Name = "linkedButton1";
            this.linkedButton1.Size = new System.Drawing.Size(20, 14);
            this.linkedButton1.TabIndex = 156;
            this.linkedButton1.Text = "linkedButton1";
            //
            // editTextCardCode
            //
            this.editTextCardCode.DataSourceInformation = null;
            this.editTextCardCode.DataType = Obberel.UI.BoDataType.dtSum;
            this.editTextCardCode.Location = new System.Drawing.Point(119, 69);
            this.editTextCardCode.Name = "editTextCardCode";
            this.editTextCardCode.Properties.AllowMouseWheel = false;
            this.editTextCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextCardCode.Properties.Appearance.Options.UseFont = true;
            this.editTextCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCardCode.Properties.AutoHeight = false;
            this.editTextCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCardCode.Properties.EditFormat.FormatString = "f0";
            this.editTextCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCardCode.Properties.Mask.EditMask = "f0";
            this.editTextCardCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextCardCode.Size = new System.Drawing.Size(78, 17);
            this.editTextCardCode.TabIndex = 5;
            //
            // buttonCleanFilters
            //
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(564, 43);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 12;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.ButtonCleanFilters_Click);
            //
            // staticText18
            //
            this.staticText18.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText18.LinkedTo = this.txtRepresentativeCode;
            this.staticText18.Location = new System.Drawing.Point(12, 51);
            this.staticText18.Name = "staticText18";
            this.staticText18.Size = new System.Drawing.Size(107, 17);
            this.staticText18.TabIndex = 155;
            this.staticText18.Text = "Representante";
            //
            // txtRepresentativeCode
            //
            this.txtRepresentativeCode.DataSourceInformation = null;
            this.txtRepresentativeCode.Location = new System.Drawing.Point(119, 51);
            this.txtRepresentativeCode.Name = "txtRepresentativeCode";
            this.txtRepresentativeCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRepresentativeCode.Properties.Appearance.Options.UseFont = true;
            this.txtRepresentativeCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRepresentativeCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRepresentativeCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRepresentativeCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRepresentativeCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRepresentativeCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRepresentativeCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRepresentativeCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRepresentativeCode.Properties.AutoHeight = false;
            this.txtRepresentativeCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtRepresentativeCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeCode.Properties.EditFormat.FormatString = "f0";
            this.txtRepresentativeCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeCode.Size = new System.Drawing.Size(78, 17);
            this.txtRepresentativeCode.TabIndex = 3;
            //
            // buttonList
            //
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(564, 15);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 11;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.ButtonList_Click);
            //
            // txtRepresentativeName
            //
            this.txtRepresentativeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRepresentativeName.DataSourceInformation = null;
            this.txtRepresentativeName.Location = new System.Drawing.Point(200, 51);
            this.txtRepresentativeName.Name = "txtRepresentativeName";
            this.txtRepresentativeName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRepresentativeName.Properties.Appearance.Options.UseFont = true;
            this.txtRepresentativeName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRepresentativeName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRepresentativeName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRepresentativeName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRepresentativeName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRepresentativeName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtRepresentativeName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtRepresentativeName.Properties.AutoHeight = false;
            this.txtRepresentativeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtRepresentativeName.Properties.DisplayFormat.FormatString = "f0";
            this.txtRepresentativeName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeName.Properties.EditFormat.FormatString = "f0";
            this.txtRepresentativeName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRepresentativeName.Size = new System.Drawing.Size(352, 17);
            this.txtRepresentativeName.TabIndex = 4;
            //
            // linkedContract
            //
            this.linkedContract.LinkedTo = this.editTextContractId;
            this.linkedContract.Location = new System.Drawing.Point(96, 88);
            this.linkedContract.Name = "linkedContract";
            this.linkedContract.Size = new System.Drawing.Size(20, 14);
            this.linkedContract.TabIndex = 170;
            this.linkedContract.Text = "linkedButton2";
            //
            // editTextContractId
            //
            this.editTextContractId.DataSourceInformation = null;
            this.editTextContractId.DataType = Obberel.UI.BoDataType.dtSum;
            this.editTextContractId.Location = new System.Drawing.Point(119, 87);
            this.editTextContractId.Name = "editTextContractId";
            this.editTextContractId.Properties.AllowMouseWheel = false;
            this.editTextContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractId.Properties.Appearance.Options.UseFont = true;
            this.editTextContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractId.Properties.AutoHeight = false;
            this.editTextContractId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.EditFormat.FormatString = "f0";
            this.editTextContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.Mask.EditMask = "f0";
            this.editTextContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractId.Size = new System.Drawing.Size(78, 17);
            this.editTextContractId.TabIndex = 7;
            //
            // lnkCardCode
            //
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.loBusinessPartner;
            this.lnkCardCode.LinkedTo = this.editTextCardCode;
            this.lnkCardCode.Location = new System.Drawing.Point(96, 70);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 169;
            this.lnkCardCode.Text = "linkedButton1";
            //
            // staticText15
            //
            this.staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText15.LinkedTo = this.editTextContractId;
            this.staticText15.Location = new System.Drawing.Point(12, 87);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(107, 17);
            this.staticText15.TabIndex = 168;
            this.staticText15.Text = "Contrato";
            //
            // editTextButtonContractCardName
            //
            this.editTextButtonContractCardName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextButtonContractCardName.DataSourceInformation = null;
            this.editTextButtonContractCardName.Location = new System.Drawing.Point(200, 87);
            this.editTextButtonContractCardName.Name = "editTextButtonContractCardName";
            this.editTextButtonContractCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AutoHeight = false;
            this.editTextButtonContractCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Size = new System.Drawing.Size(352, 17);
            this.editTextButtonContractCardName.TabIndex = 8;
            //
            // staticText32
            //
            this.staticText32.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText32.LinkedTo = this.editTextCompanyId;
            this.staticText32.Location = new System.Drawing.Point(12, 15);
            this.staticText32.Name = "staticText32";
            this.staticText32.Size = new System.Drawing.Size(107, 17);
            this.staticText32.TabIndex = 166;
            this.staticText32.Text = "Empresa";
            //
            // editTextCompanyId
            //
            this.editTextCompanyId.DataSourceInformation = null;
            this.editTextCompanyId.Location = new System.Drawing.Point(119, 15);
            this.editTextCompanyId.Name = "editTextCompanyId";
            this.editTextCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextCompanyId.Properties.Appearance.Options.UseFont = true;
            this.editTextCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextCompanyId.Properties.AutoHeight = false;
            this.editTextCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Properties.EditFormat.FormatString = "f0";
            this.editTextCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextCompanyId.Size = new System.Drawing.Size(78, 17);
            this.editTextCompanyId.TabIndex = 1;
            //
            // editTextButtonCompanyContract
            //
            this.editTextButtonCompanyContract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextButtonCompanyContract.DataSourceInformation = null;
            this.editTextButtonCompanyContract.Location = new System.Drawing.Point(200, 15);
            this.editTextButtonCompanyContract.Name = "editTextButtonCompanyContract";
            this.editTextButtonCompanyContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCompanyContract.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonCompanyContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCompanyContract.Properties.AutoHeight = false;
            this.editTextButtonCompanyContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonCompanyContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCompanyContract.Size = new System.Drawing.Size(352, 17);
            this.editTextButtonCompanyContract.TabIndex = 2;
            //
            // staticText35
            //
            this.staticText35.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText35.LinkedTo = this.editTextCardCode;
            this.staticText35.Location = new System.Drawing.Point(12, 69);
            this.staticText35.Name = "staticText35";
            this.staticText35.Size = new System.Drawing.Size(107, 17);
            this.staticText35.TabIndex = 167;
            this.staticText35.Text = "Parceiro de Neg.";
            //
            // editTextButtonCardName
            //
            this.editTextButtonCardName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextButtonCardName.DataSourceInformation = null;
            this.editTextButtonCardName.Location = new System.Drawing.Point(200, 69);
            this.editTextButtonCardName.Name = "editTextButtonCardName";
            this.editTextButtonCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonCardName.Properties.AutoHeight = false;
            this.editTextButtonCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonCardName.Size = new System.Drawing.Size(352, 17);
            this.editTextButtonCardName.TabIndex = 6;
            //
            // txtEndDate
            //
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(270, 106);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Size = new System.Drawing.Size(105, 20);
            this.txtEndDate.TabIndex = 12;
            //
            // lblEndDate
            //
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(235, 106);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(35, 20);
            this.lblEndDate.TabIndex = 159;
            this.lblEndDate.Text = "até";
            //
            // txtStartDate
            //
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(119, 106);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Size = new System.Drawing.Size(105, 20);
            this.txtStartDate.TabIndex = 11;
            //
            // staticTextDate
            //
            this.staticTextDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextDate.LinkedTo = this.txtStartDate;
            this.staticTextDate.Location = new System.Drawing.Point(12, 106);
            this.staticTextDate.Name = "staticTextDate";
            this.staticTextDate.Size = new System.Drawing.Size(107, 20);
            this.staticTextDate.TabIndex = 156;
            this.staticTextDate.Text = "Data de Aniversário";
            //
            // groupBox2
            //
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.chkCopyUserFieldsToNewItem);
            this.groupBox2.Controls.Add(this.cboFinancialIndex);
            this.groupBox2.Controls.Add(this.dateIndiceEnd);
            this.groupBox2.Controls.Add(this.staticText1);
            this.groupBox2.Controls.Add(this.staticText4);
            this.groupBox2.Controls.Add(this.btnSetSelecteds);
            this.groupBox2.Controls.Add(this.dateIndiceStart);
            this.groupBox2.Controls.Add(this.txtPerReadjustment);
            this.groupBox2.Controls.Add(this.staticText3);
            this.groupBox2.Controls.Add(this.staticText2);
            this.groupBox2.Location = new System.Drawing.Point(663, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(308, 137);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reajuste";
            //
            // chkCopyUserFieldsToNewItem
            //
            this.chkCopyUserFieldsToNewItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCopyUserFieldsToNewItem.AutoSize = true;
            this.chkCopyUserFieldsToNewItem.DataSourceInformation = null;
            this.chkCopyUserFieldsToNewItem.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkCopyUserFieldsToNewItem.Location = new System.Drawing.Point(13, 79);
            this.chkCopyUserFieldsToNewItem.Name = "chkCopyUserFieldsToNewItem";
            this.chkCopyUserFieldsToNewItem.Size = new System.Drawing.Size(152, 17);
            this.chkCopyUserFieldsToNewItem.TabIndex = 179;
            this.chkCopyUserFieldsToNewItem.Text = "Copiar Campos de Usuário";
            this.chkCopyUserFieldsToNewItem.UseVisualStyleBackColor = true;
            //
            // cboFinancialIndex
            //
            this.cboFinancialIndex.DataSourceInformation = null;
            this.cboFinancialIndex.Location = new System.Drawing.Point(208, 15);
            this.cboFinancialIndex.Name = "cboFinancialIndex";
            this.cboFinancialIndex.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboFinancialIndex.Properties.Appearance.Options.UseFont = true;
            this.cboFinancialIndex.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboFinancialIndex.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboFinancialIndex.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboFinancialIndex.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboFinancialIndex.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboFinancialIndex.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboFinancialIndex.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboFinancialIndex.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboFinancialIndex.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboFinancialIndex.Properties.AutoHeight = false;
            this.cboFinancialIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboFinancialIndex.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboFinancialIndex.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cboFinancialIndex.ShowTextCombo = Obberel.UI.eShowTextCombo.Both;
            this.cboFinancialIndex.Size = new System.Drawing.Size(92, 17);
            this.cboFinancialIndex.TabIndex = 13;
            this.cboFinancialIndex.ValueAlign = Obberel.UI.eValueAlign.Left;
            //
            // dateIndiceEnd
            //
            this.dateIndiceEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateIndiceEnd.DataSourceInformation = null;
            this.dateIndiceEnd.EditValue = null;
            this.dateIndiceEnd.Location = new System.Drawing.Point(208, 33);
            this.dateIndiceEnd.Name = "dateIndiceEnd";
            this.dateIndiceEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dateIndiceEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIndiceEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateIndiceEnd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dateIndiceEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dateIndiceEnd.Properties.Mask.ShowPlaceHolders = false;
            this.dateIndiceEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateIndiceEnd.Size = new System.Drawing.Size(92, 20);
            this.dateIndiceEnd.TabIndex = 15;
            //
            // staticText1
            //
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.cboFinancialIndex;
            this.staticText1.Location = new System.Drawing.Point(10, 15);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(198, 17);
            this.staticText1.TabIndex = 174;
            this.staticText1.Text = "Índice Financeiro";
            //
            // staticText4
            //
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText4.LinkedTo = this.dateIndiceEnd;
            this.staticText4.Location = new System.Drawing.Point(173, 33);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(35, 20);
            this.staticText4.TabIndex = 178;
            this.staticText4.Text = "até";
            //
            // btnSetSelecteds
            //
            this.btnSetSelecteds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetSelecteds.Location = new System.Drawing.Point(188, 76);
            this.btnSetSelecteds.Name = "btnSetSelecteds";
            this.btnSetSelecteds.Size = new System.Drawing.Size(112, 23);
            this.btnSetSelecteds.TabIndex = 172;
            this.btnSetSelecteds.Text = "Alterar Selecionados";
            this.btnSetSelecteds.Click += new System.EventHandler(this.BtnSetSelecteds_Click);
            //
            // dateIndiceStart
            //
            this.dateIndiceStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateIndiceStart.DataSourceInformation = null;
            this.dateIndiceStart.EditValue = null;
            this.dateIndiceStart.Location = new System.Drawing.Point(75, 33);
            this.dateIndiceStart.Name = "dateIndiceStart";
            this.dateIndiceStart.Properties.Appearance.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dateIndiceStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dateIndiceStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateIndiceStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateIndiceStart.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.dateIndiceStart.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dateIndiceStart.Properties.Mask.ShowPlaceHolders = false;
            this.dateIndiceStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateIndiceStart.Size = new System.Drawing.Size(92, 20);
            this.dateIndiceStart.TabIndex = 14;
            //
            // txtPerReadjustment
            //
            this.txtPerReadjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPerReadjustment.DataSourceInformation = null;
            this.txtPerReadjustment.DataType = Obberel.UI.BoDataType.dtPercent;
            this.txtPerReadjustment.DecimalPlaces = 5;
            this.txtPerReadjustment.Location = new System.Drawing.Point(208, 55);
            this.txtPerReadjustment.Name = "txtPerReadjustment";
            this.txtPerReadjustment.Properties.AllowMouseWheel = false;
            this.txtPerReadjustment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPerReadjustment.Properties.Appearance.Options.UseFont = true;
            this.txtPerReadjustment.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPerReadjustment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPerReadjustment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPerReadjustment.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPerReadjustment.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPerReadjustment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPerReadjustment.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPerReadjustment.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPerReadjustment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPerReadjustment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPerReadjustment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPerReadjustment.Properties.AutoHeight = false;
            this.txtPerReadjustment.Properties.DisplayFormat.FormatString = "n5";
            this.txtPerReadjustment.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPerReadjustment.Properties.EditFormat.FormatString = "n5";
            this.txtPerReadjustment.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPerReadjustment.Properties.Mask.EditMask = "n5";
            this.txtPerReadjustment.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPerReadjustment.Size = new System.Drawing.Size(92, 17);
            this.txtPerReadjustment.TabIndex = 16;
            //
            // staticText3
            //
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.LinkedTo = this.dateIndiceStart;
            this.staticText3.Location = new System.Drawing.Point(10, 33);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(65, 20);
            this.staticText3.TabIndex = 176;
            this.staticText3.Text = "Cotação de:";
            //
            // staticText2
            //
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.txtPerReadjustment;
            this.staticText2.Location = new System.Drawing.Point(10, 55);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(198, 17);
            this.staticText2.TabIndex = 171;
            this.staticText2.Text = "% de Reajuste";
            //
            // tabPageDates
            //
            this.tabPageDates.Controls.Add(this.panelDates);
            this.tabPageDates.Name = "tabPageDates";
            this.tabPageDates.Size = new System.Drawing.Size(976, 143);
            this.tabPageDates.Text = "Datas";
            //
            // panelDates
            //
            this.panelDates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDates.Controls.Add(this.groupBox3);
            this.panelDates.Location = new System.Drawing.Point(0, 0);
            this.panelDates.Name = "panelDates";
            this.panelDates.Size = new System.Drawing.Size(980, 142);
            this.panelDates.TabIndex = 0;
            //
            // groupBox3
            //
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.txtNewReferenceDate);
            this.groupBox3.Controls.Add(this.staticText9);
            this.groupBox3.Controls.Add(this.chkKeepApportionmentConfig);
            this.groupBox3.Controls.Add(this.btnClearDataBases);
            this.groupBox3.Controls.Add(this.staticText8);
            this.groupBox3.Controls.Add(this.txtRounding);
            this.groupBox3.Controls.Add(this.btnAlterParamsOfSelecteds);
            this.groupBox3.Controls.Add(this.txtNewDueDateBase);
            this.groupBox3.Controls.Add(this.txtNewBillingDateBase);
            this.groupBox3.Controls.Add(this.staticText5);
            this.groupBox3.Controls.Add(this.txtNewBirthDayBase);
            this.groupBox3.Controls.Add(this.staticText6);
            this.groupBox3.Controls.Add(this.staticText7);
            this.groupBox3.Location = new System.Drawing.Point(5, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(970, 135);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dados Base";
            //
            // txtNewReferenceDate
            //
            this.txtNewReferenceDate.DataSourceInformation = null;
            this.txtNewReferenceDate.EditValue = null;
            this.txtNewReferenceDate.Location = new System.Drawing.Point(154, 81);
            this.txtNewReferenceDate.Name = "txtNewReferenceDate";
            this.txtNewReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewReferenceDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewReferenceDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewReferenceDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewReferenceDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewReferenceDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewReferenceDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewReferenceDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewReferenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtNewReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtNewReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtNewReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtNewReferenceDate.Size = new System.Drawing.Size(139, 20);
            this.txtNewReferenceDate.TabIndex = 12;
            //
            // staticText9
            //
            this.staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText9.LinkedTo = this.txtNewReferenceDate;
            this.staticText9.Location = new System.Drawing.Point(10, 81);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(144, 20);
            this.staticText9.TabIndex = 11;
            this.staticText9.Text = "Nova Referência Inicial";
            //
            // chkKeepApportionmentConfig
            //
            this.chkKeepApportionmentConfig.AutoSize = true;
            this.chkKeepApportionmentConfig.DataSourceInformation = null;
            this.chkKeepApportionmentConfig.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkKeepApportionmentConfig.Location = new System.Drawing.Point(299, 20);
            this.chkKeepApportionmentConfig.Name = "chkKeepApportionmentConfig";
            this.chkKeepApportionmentConfig.Size = new System.Drawing.Size(270, 17);
            this.chkKeepApportionmentConfig.TabIndex = 10;
            this.chkKeepApportionmentConfig.Text = "Manter configuração de rateio da linha do contrato";
            this.toolTipController1.SetTitle(this.chkKeepApportionmentConfig, "Observação");
            this.toolTipController1.SetToolTip(this.chkKeepApportionmentConfig, "Mantém a configuração de rateio realizada na linha do contrato. (Apenas para cont" +
                    "ratos de cliente e com item com faturamento recorrente)");
            this.toolTipController1.SetToolTipIconType(this.chkKeepApportionmentConfig, DevExpress.Utils.ToolTipIconType.Hand);
            this.chkKeepApportionmentConfig.UseVisualStyleBackColor = true;
            //
            // btnClearDataBases
            //
            this.btnClearDataBases.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btnClearDataBases.Location = new System.Drawing.Point(825, 13);
            this.btnClearDataBases.Name = "btnClearDataBases";
            this.btnClearDataBases.Size = new System.Drawing.Size(139, 23);
            this.btnClearDataBases.TabIndex = 9;
            this.btnClearDataBases.Text = "Limpar Campos";
            this.btnClearDataBases.Click += new System.EventHandler(this.btnClearDataBases_Click);
            //
            // staticText8
            //
            this.staticText8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText8.LinkedTo = this.txtRounding;
            this.staticText8.Location = new System.Drawing.Point(300, 41);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(123, 17);
            this.staticText8.TabIndex = 8;
            this.staticText8.Text = "Arredondamento (0-6)";
            this.staticText8.Visible = false;
            //
            // txtRounding
            //
            this.txtRounding.DataSourceInformation = null;
            this.txtRounding.DataType = Obberel.UI.BoDataType.dtSum;
            this.txtRounding.DecimalPlaces = 0;
            this.txtRounding.Location = new System.Drawing.Point(423, 41);
            this.txtRounding.Name = "txtRounding";
            this.txtRounding.Properties.AllowMouseWheel = false;
            this.txtRounding.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRounding.Properties.Appearance.Options.UseFont = true;
            this.txtRounding.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRounding.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRounding.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRounding.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRounding.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRounding.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRounding.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRounding.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRounding.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRounding.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRounding.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRounding.Properties.AutoHeight = false;
            this.txtRounding.Properties.DisplayFormat.FormatString = "f0";
            this.txtRounding.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRounding.Properties.EditFormat.FormatString = "f0";
            this.txtRounding.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRounding.Properties.Mask.EditMask = "f0";
            this.txtRounding.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtRounding.Size = new System.Drawing.Size(139, 17);
            this.txtRounding.TabIndex = 7;
            this.txtRounding.Visible = false;
            //
            // btnAlterParamsOfSelecteds
            //
            this.btnAlterParamsOfSelecteds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.btnAlterParamsOfSelecteds.Location = new System.Drawing.Point(825, 39);
            this.btnAlterParamsOfSelecteds.Name = "btnAlterParamsOfSelecteds";
            this.btnAlterParamsOfSelecteds.Size = new System.Drawing.Size(139, 23);
            this.btnAlterParamsOfSelecteds.TabIndex = 6;
            this.btnAlterParamsOfSelecteds.Text = "Alterar Selecionados";
            this.btnAlterParamsOfSelecteds.Click += new System.EventHandler(this.btnAlterParamsOfSelecteds_Click);
            //
            // txtNewDueDateBase
            //
            this.txtNewDueDateBase.DataSourceInformation = null;
            this.txtNewDueDateBase.EditValue = null;
            this.txtNewDueDateBase.Location = new System.Drawing.Point(154, 18);
            this.txtNewDueDateBase.Name = "txtNewDueDateBase";
            this.txtNewDueDateBase.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewDueDateBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewDueDateBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewDueDateBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewDueDateBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewDueDateBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewDueDateBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewDueDateBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewDueDateBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewDueDateBase.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewDueDateBase.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtNewDueDateBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtNewDueDateBase.Properties.Mask.ShowPlaceHolders = false;
            this.txtNewDueDateBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtNewDueDateBase.Size = new System.Drawing.Size(139, 20);
            this.txtNewDueDateBase.TabIndex = 3;
            //
            // txtNewBillingDateBase
            //
            this.txtNewBillingDateBase.DataSourceInformation = null;
            this.txtNewBillingDateBase.EditValue = null;
            this.txtNewBillingDateBase.Location = new System.Drawing.Point(154, 39);
            this.txtNewBillingDateBase.Name = "txtNewBillingDateBase";
            this.txtNewBillingDateBase.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewBillingDateBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBillingDateBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewBillingDateBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBillingDateBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewBillingDateBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBillingDateBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewBillingDateBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBillingDateBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewBillingDateBase.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewBillingDateBase.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtNewBillingDateBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtNewBillingDateBase.Properties.Mask.ShowPlaceHolders = false;
            this.txtNewBillingDateBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtNewBillingDateBase.Size = new System.Drawing.Size(139, 20);
            this.txtNewBillingDateBase.TabIndex = 5;
            //
            // staticText5
            //
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.LinkedTo = this.txtNewDueDateBase;
            this.staticText5.Location = new System.Drawing.Point(10, 18);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(144, 20);
            this.staticText5.TabIndex = 0;
            this.staticText5.Text = "Novo Vencimento";
            //
            // txtNewBirthDayBase
            //
            this.txtNewBirthDayBase.DataSourceInformation = null;
            this.txtNewBirthDayBase.EditValue = null;
            this.txtNewBirthDayBase.Location = new System.Drawing.Point(154, 60);
            this.txtNewBirthDayBase.Name = "txtNewBirthDayBase";
            this.txtNewBirthDayBase.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewBirthDayBase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewBirthDayBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewBirthDayBase.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtNewBirthDayBase.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtNewBirthDayBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtNewBirthDayBase.Properties.Mask.ShowPlaceHolders = false;
            this.txtNewBirthDayBase.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtNewBirthDayBase.Size = new System.Drawing.Size(139, 20);
            this.txtNewBirthDayBase.TabIndex = 4;
            //
            // staticText6
            //
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.LinkedTo = this.txtNewBirthDayBase;
            this.staticText6.Location = new System.Drawing.Point(10, 60);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(144, 20);
            this.staticText6.TabIndex = 1;
            this.staticText6.Text = "Novo Aniversário";
            //
            // staticText7
            //
            this.staticText7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText7.LinkedTo = this.txtNewBillingDateBase;
            this.staticText7.Location = new System.Drawing.Point(10, 39);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(144, 20);
            this.staticText7.TabIndex = 2;
            this.staticText7.Text = "Novo Faturamento";
            //
            // tabPageReadjustmentDiffAdditive
            //
            this.tabPageReadjustmentDiffAdditive.Controls.Add(this.groupBoxApportionmentDiff);
            this.tabPageReadjustmentDiffAdditive.Controls.Add(this.groupBox5);
            this.tabPageReadjustmentDiffAdditive.Controls.Add(this.groupBox4);
            this.tabPageReadjustmentDiffAdditive.Name = "tabPageReadjustmentDiffAdditive";
            this.tabPageReadjustmentDiffAdditive.Size = new System.Drawing.Size(976, 143);
            this.tabPageReadjustmentDiffAdditive.Text = "Aditivo de Diferença de Reajuste";
            //
            // groupBoxApportionmentDiff
            //
            this.groupBoxApportionmentDiff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxApportionmentDiff.Controls.Add(this.optionBtnMainRepresentative);
            this.groupBoxApportionmentDiff.Controls.Add(this.optionBtnContractBusinessPartner);
            this.groupBoxApportionmentDiff.Location = new System.Drawing.Point(5, 82);
            this.groupBoxApportionmentDiff.Name = "groupBoxApportionmentDiff";
            this.groupBoxApportionmentDiff.Size = new System.Drawing.Size(971, 58);
            this.groupBoxApportionmentDiff.TabIndex = 2;
            this.groupBoxApportionmentDiff.TabStop = false;
            this.groupBoxApportionmentDiff.Text = "No rateio do item de diferença considerar";
            //
            // optionBtnMainRepresentative
            //
            this.optionBtnMainRepresentative.AutoSize = true;
            this.optionBtnMainRepresentative.DataSourceInformation = null;
            this.optionBtnMainRepresentative.Location = new System.Drawing.Point(11, 25);
            this.optionBtnMainRepresentative.Name = "optionBtnMainRepresentative";
            this.optionBtnMainRepresentative.Size = new System.Drawing.Size(139, 17);
            this.optionBtnMainRepresentative.TabIndex = 1;
            this.optionBtnMainRepresentative.Text = "Representante principal";
            this.optionBtnMainRepresentative.UseVisualStyleBackColor = true;
            //
            // optionBtnContractBusinessPartner
            //
            this.optionBtnContractBusinessPartner.AutoSize = true;
            this.optionBtnContractBusinessPartner.DataSourceInformation = null;
            this.optionBtnContractBusinessPartner.Location = new System.Drawing.Point(175, 25);
            this.optionBtnContractBusinessPartner.Name = "optionBtnContractBusinessPartner";
            this.optionBtnContractBusinessPartner.Size = new System.Drawing.Size(178, 17);
            this.optionBtnContractBusinessPartner.TabIndex = 0;
            this.optionBtnContractBusinessPartner.Text = "Parceiro de negócio do contrato";
            this.optionBtnContractBusinessPartner.UseVisualStyleBackColor = true;
            //
            // groupBox5
            //
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.cbUnitMsrProvider);
            this.groupBox5.Controls.Add(this.staticText13);
            this.groupBox5.Controls.Add(this.linkButtonItemCodeProvider);
            this.groupBox5.Controls.Add(this.txtItemNameProvider);
            this.groupBox5.Controls.Add(this.txtItemCodeProvider);
            this.groupBox5.Controls.Add(this.staticText14);
            this.groupBox5.Location = new System.Drawing.Point(489, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(492, 79);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Contratos de Fornecedor";
            //
            // cbUnitMsrProvider
            //
            this.cbUnitMsrProvider.DataSourceInformation = null;
            this.cbUnitMsrProvider.Location = new System.Drawing.Point(114, 37);
            this.cbUnitMsrProvider.Name = "cbUnitMsrProvider";
            this.cbUnitMsrProvider.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbUnitMsrProvider.Properties.Appearance.Options.UseFont = true;
            this.cbUnitMsrProvider.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbUnitMsrProvider.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbUnitMsrProvider.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbUnitMsrProvider.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbUnitMsrProvider.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbUnitMsrProvider.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbUnitMsrProvider.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbUnitMsrProvider.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbUnitMsrProvider.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbUnitMsrProvider.Properties.AutoHeight = false;
            this.cbUnitMsrProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbUnitMsrProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbUnitMsrProvider.ShowTextCombo = Obberel.UI.eShowTextCombo.None;
            this.cbUnitMsrProvider.Size = new System.Drawing.Size(351, 17);
            this.cbUnitMsrProvider.TabIndex = 159;
            this.cbUnitMsrProvider.ValueAlign = Obberel.UI.eValueAlign.Left;
            //
            // staticText13
            //
            this.staticText13.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText13.LinkedTo = this.cbUnitMsrProvider;
            this.staticText13.Location = new System.Drawing.Point(11, 37);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(103, 17);
            this.staticText13.TabIndex = 158;
            this.staticText13.Text = "Unidade de Medida";
            //
            // linkButtonItemCodeProvider
            //
            this.linkButtonItemCodeProvider.LinkedObjectType = Obberel.UI.BoLinkedObject.loBusinessPartner;
            this.linkButtonItemCodeProvider.LinkedTo = this.txtItemCodeProvider;
            this.linkButtonItemCodeProvider.Location = new System.Drawing.Point(85, 19);
            this.linkButtonItemCodeProvider.Name = "linkButtonItemCodeProvider";
            this.linkButtonItemCodeProvider.Size = new System.Drawing.Size(20, 14);
            this.linkButtonItemCodeProvider.TabIndex = 157;
            //
            // txtItemCodeProvider
            //
            this.txtItemCodeProvider.DataSourceInformation = null;
            this.txtItemCodeProvider.Location = new System.Drawing.Point(114, 19);
            this.txtItemCodeProvider.Name = "txtItemCodeProvider";
            this.txtItemCodeProvider.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCodeProvider.Properties.Appearance.Options.UseFont = true;
            this.txtItemCodeProvider.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCodeProvider.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCodeProvider.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCodeProvider.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCodeProvider.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCodeProvider.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCodeProvider.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCodeProvider.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCodeProvider.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCodeProvider.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCodeProvider.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCodeProvider.Properties.AutoHeight = false;
            this.txtItemCodeProvider.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCodeProvider.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCodeProvider.Properties.EditFormat.FormatString = "f0";
            this.txtItemCodeProvider.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCodeProvider.Size = new System.Drawing.Size(88, 17);
            this.txtItemCodeProvider.TabIndex = 15;
            //
            // txtItemNameProvider
            //
            this.txtItemNameProvider.DataSourceInformation = null;
            this.txtItemNameProvider.Location = new System.Drawing.Point(203, 19);
            this.txtItemNameProvider.Name = "txtItemNameProvider";
            this.txtItemNameProvider.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemNameProvider.Properties.Appearance.Options.UseFont = true;
            this.txtItemNameProvider.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemNameProvider.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameProvider.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemNameProvider.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemNameProvider.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemNameProvider.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtItemNameProvider.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameProvider.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemNameProvider.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemNameProvider.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemNameProvider.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtItemNameProvider.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameProvider.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemNameProvider.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemNameProvider.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemNameProvider.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtItemNameProvider.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameProvider.Properties.AutoHeight = false;
            this.txtItemNameProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtItemNameProvider.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemNameProvider.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemNameProvider.Properties.EditFormat.FormatString = "f0";
            this.txtItemNameProvider.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemNameProvider.Size = new System.Drawing.Size(262, 17);
            this.txtItemNameProvider.TabIndex = 16;
            //
            // staticText14
            //
            this.staticText14.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText14.LinkedTo = this.txtItemCodeProvider;
            this.staticText14.Location = new System.Drawing.Point(11, 19);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(103, 17);
            this.staticText14.TabIndex = 17;
            this.staticText14.Text = "Item";
            //
            // groupBox4
            //
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.cbUnitMsrCustomer);
            this.groupBox4.Controls.Add(this.staticText12);
            this.groupBox4.Controls.Add(this.linkButtonItemCodeCustomer);
            this.groupBox4.Controls.Add(this.txtItemNameCustomer);
            this.groupBox4.Controls.Add(this.txtItemCodeCustomer);
            this.groupBox4.Controls.Add(this.staticText11);
            this.groupBox4.Location = new System.Drawing.Point(5, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(480, 79);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Contratos de Cliente";
            //
            // cbUnitMsrCustomer
            //
            this.cbUnitMsrCustomer.DataSourceInformation = null;
            this.cbUnitMsrCustomer.Location = new System.Drawing.Point(114, 37);
            this.cbUnitMsrCustomer.Name = "cbUnitMsrCustomer";
            this.cbUnitMsrCustomer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbUnitMsrCustomer.Properties.Appearance.Options.UseFont = true;
            this.cbUnitMsrCustomer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbUnitMsrCustomer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbUnitMsrCustomer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbUnitMsrCustomer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbUnitMsrCustomer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbUnitMsrCustomer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbUnitMsrCustomer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbUnitMsrCustomer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbUnitMsrCustomer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbUnitMsrCustomer.Properties.AutoHeight = false;
            this.cbUnitMsrCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbUnitMsrCustomer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbUnitMsrCustomer.ShowTextCombo = Obberel.UI.eShowTextCombo.None;
            this.cbUnitMsrCustomer.Size = new System.Drawing.Size(351, 17);
            this.cbUnitMsrCustomer.TabIndex = 159;
            this.cbUnitMsrCustomer.ValueAlign = Obberel.UI.eValueAlign.Left;
            //
            // staticText12
            //
            this.staticText12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText12.LinkedTo = this.cbUnitMsrCustomer;
            this.staticText12.Location = new System.Drawing.Point(11, 37);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(103, 17);
            this.staticText12.TabIndex = 158;
            this.staticText12.Text = "Unidade de Medida";
            //
            // linkButtonItemCodeCustomer
            //
            this.linkButtonItemCodeCustomer.LinkedObjectType = Obberel.UI.BoLinkedObject.loBusinessPartner;
            this.linkButtonItemCodeCustomer.LinkedTo = this.txtItemCodeCustomer;
            this.linkButtonItemCodeCustomer.Location = new System.Drawing.Point(85, 19);
            this.linkButtonItemCodeCustomer.Name = "linkButtonItemCodeCustomer";
            this.linkButtonItemCodeCustomer.Size = new System.Drawing.Size(20, 14);
            this.linkButtonItemCodeCustomer.TabIndex = 157;
            //
            // txtItemCodeCustomer
            //
            this.txtItemCodeCustomer.DataSourceInformation = null;
            this.txtItemCodeCustomer.Location = new System.Drawing.Point(114, 19);
            this.txtItemCodeCustomer.Name = "txtItemCodeCustomer";
            this.txtItemCodeCustomer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCodeCustomer.Properties.Appearance.Options.UseFont = true;
            this.txtItemCodeCustomer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCodeCustomer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCodeCustomer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCodeCustomer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCodeCustomer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCodeCustomer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCodeCustomer.Properties.AutoHeight = false;
            this.txtItemCodeCustomer.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCodeCustomer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCodeCustomer.Properties.EditFormat.FormatString = "f0";
            this.txtItemCodeCustomer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCodeCustomer.Size = new System.Drawing.Size(88, 17);
            this.txtItemCodeCustomer.TabIndex = 15;
            //
            // txtItemNameCustomer
            //
            this.txtItemNameCustomer.DataSourceInformation = null;
            this.txtItemNameCustomer.Location = new System.Drawing.Point(203, 19);
            this.txtItemNameCustomer.Name = "txtItemNameCustomer";
            this.txtItemNameCustomer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemNameCustomer.Properties.Appearance.Options.UseFont = true;
            this.txtItemNameCustomer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemNameCustomer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemNameCustomer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemNameCustomer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemNameCustomer.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AutoHeight = false;
            this.txtItemNameCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtItemNameCustomer.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemNameCustomer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemNameCustomer.Properties.EditFormat.FormatString = "f0";
            this.txtItemNameCustomer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemNameCustomer.Size = new System.Drawing.Size(262, 17);
            this.txtItemNameCustomer.TabIndex = 16;
            //
            // staticText11
            //
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.LinkedTo = this.txtItemCodeCustomer;
            this.staticText11.Location = new System.Drawing.Point(11, 19);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(103, 17);
            this.staticText11.TabIndex = 17;
            this.staticText11.Text = "Item";
            //
            // splitContent
            //
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(5, 5);
            this.splitContent.Name = "splitContent";
            //
            // splitContent.Panel1
            //
            this.splitContent.Panel1.Controls.Add(this.tabControl);
            this.splitContent.Panel1.Text = "Panel1";
            //
            // splitContent.Panel2
            //
            this.splitContent.Panel2.Controls.Add(this.btnReadjustment);
            this.splitContent.Panel2.Controls.Add(this.cmdOk);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(981, 341);
            this.splitContent.SplitterPosition = 47;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            //
            // tabControl
            //
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageReadjustment;
            this.tabControl.Size = new System.Drawing.Size(981, 288);
            this.tabControl.TabIndex = 4;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageReadjustment,
            this.tabPageReadjuteds});
            //
            // tabPageReadjustment
            //
            this.tabPageReadjustment.Controls.Add(this.dataGridReadjustment);
            this.tabPageReadjustment.Name = "tabPageReadjustment";
            this.tabPageReadjustment.Size = new System.Drawing.Size(974, 261);
            this.tabPageReadjustment.Text = "Itens Para Reajuste";
            //
            // dataGridReadjustment
            //
            this.dataGridReadjustment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridReadjustment.DontSavePosition = false;
            this.dataGridReadjustment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridReadjustment.Location = new System.Drawing.Point(0, 0);
            this.dataGridReadjustment.MainView = this.gridViewReadjustment;
            this.dataGridReadjustment.Name = "dataGridReadjustment";
            this.dataGridReadjustment.Size = new System.Drawing.Size(974, 261);
            this.dataGridReadjustment.TabIndex = 0;
            this.dataGridReadjustment.ToolTipController = this.toolTipController1;
            this.dataGridReadjustment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReadjustment,
            this.gridView1});
            //
            // gridViewReadjustment
            //
            this.gridViewReadjustment.GridControl = this.dataGridReadjustment;
            this.gridViewReadjustment.Name = "gridViewReadjustment";
            this.gridViewReadjustment.OptionsSelection.MultiSelect = true;
            this.gridViewReadjustment.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewReadjustment.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewReadjustment.OptionsView.ColumnAutoWidth = false;
            this.gridViewReadjustment.OptionsView.ShowDetailButtons = false;
            this.gridViewReadjustment.OptionsView.ShowFooter = true;
            this.gridViewReadjustment.OptionsView.ShowGroupPanel = false;
            //
            // toolTipController1
            //
            this.toolTipController1.AutoPopDelay = 10000;
            //
            // gridView1
            //
            this.gridView1.GridControl = this.dataGridReadjustment;
            this.gridView1.Name = "gridView1";
            //
            // tabPageReadjuteds
            //
            this.tabPageReadjuteds.Controls.Add(this.dataGridReadjusteds);
            this.tabPageReadjuteds.Name = "tabPageReadjuteds";
            this.tabPageReadjuteds.Size = new System.Drawing.Size(974, 261);
            this.tabPageReadjuteds.Text = "Itens Reajustados";
            //
            // dataGridReadjusteds
            //
            this.dataGridReadjusteds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridReadjusteds.DontSavePosition = false;
            this.dataGridReadjusteds.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridReadjusteds.Location = new System.Drawing.Point(0, 0);
            this.dataGridReadjusteds.MainView = this.gridViewReadjusteds;
            this.dataGridReadjusteds.Name = "dataGridReadjusteds";
            this.dataGridReadjusteds.Size = new System.Drawing.Size(974, 261);
            this.dataGridReadjusteds.TabIndex = 2;
            this.dataGridReadjusteds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReadjusteds});
            //
            // gridViewReadjusteds
            //
            this.gridViewReadjusteds.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewReadjusteds.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewReadjusteds.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewReadjusteds.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewReadjusteds.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewReadjusteds.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewReadjusteds.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewReadjusteds.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewReadjusteds.GridControl = this.dataGridReadjusteds;
            this.gridViewReadjusteds.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewReadjusteds.Name = "gridViewReadjusteds";
            this.gridViewReadjusteds.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewReadjusteds.OptionsCustomization.AllowFilter = false;
            this.gridViewReadjusteds.OptionsCustomization.AllowGroup = false;
            this.gridViewReadjusteds.OptionsCustomization.AllowSort = false;
            this.gridViewReadjusteds.OptionsView.ColumnAutoWidth = false;
            this.gridViewReadjusteds.OptionsView.ShowGroupPanel = false;
            //
            // btnReadjustment
            //
            this.btnReadjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadjustment.Location = new System.Drawing.Point(895, 8);
            this.btnReadjustment.Name = "btnReadjustment";
            this.btnReadjustment.Size = new System.Drawing.Size(75, 23);
            this.btnReadjustment.TabIndex = 15;
            this.btnReadjustment.Text = "Reajustar";
            this.btnReadjustment.Click += new System.EventHandler(this.BtnReadjustment_Click);
            //
            // cmdOk
            //
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(11, 8);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 14;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.CmdOk_Click);
            //
            // ContractReadjustmentForm
            //
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(983, 526);
            this.Controls.Add(this.splitClient);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractReadjustmentForm";
            this.Text = "Reajuste de Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            this.panelHead.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFilters.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificationDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepresentativeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCompanyContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonCardName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFinancialIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateIndiceStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerReadjustment.Properties)).EndInit();
            this.tabPageDates.ResumeLayout(false);
            this.panelDates.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewReferenceDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewReferenceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRounding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewDueDateBase.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewDueDateBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBillingDateBase.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBillingDateBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewBirthDayBase.Properties)).EndInit();
            this.tabPageReadjustmentDiffAdditive.ResumeLayout(false);
            this.groupBoxApportionmentDiff.ResumeLayout(false);
            this.groupBoxApportionmentDiff.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbUnitMsrProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodeProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemNameProvider.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbUnitMsrCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodeCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemNameCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageReadjustment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReadjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReadjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabPageReadjuteds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReadjusteds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReadjusteds)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
