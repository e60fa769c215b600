/*
 * Builds the contract analysis window, with two filter tabs above a results grid.
 */
namespace ContractOne.UI.Contracts
{
    public partial class ContractsAnalysisForm : Obberel.UI.Form
    {
        /// <summary>
        /// Both search buttons share FillGrid_Click, so each runs the same grid refresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new Obberel.UI.Button();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.panelFilters = new System.Windows.Forms.Panel();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbClassification = new Obberel.UI.ComboBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.btnSearch = new Obberel.UI.Button();
            this.btnClearFieldsContract = new Obberel.UI.Button();
            this.chkProvider = new Obberel.UI.CheckBox();
            this.chkCustomer = new Obberel.UI.CheckBox();
            this.cbStatus = new Obberel.UI.ComboBox();
            this.staticText7 = new Obberel.UI.StaticText();
            this.txtProjectId = new Obberel.UI.EditText();
            this.txtBtnProjectId = new Obberel.UI.EditTextButton();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtEngineer = new Obberel.UI.EditText();
            this.txtBtnEngineer = new Obberel.UI.EditTextButton();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtBtnCardCode = new Obberel.UI.EditTextButton();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtCompany = new Obberel.UI.EditText();
            this.txtBtnCompany = new Obberel.UI.EditTextButton();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtContractId = new Obberel.UI.EditText();
            this.txtBtnContract = new Obberel.UI.EditTextButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtOcrCodeName5 = new Obberel.UI.EditTextButton();
            this.txtOcrCode5 = new Obberel.UI.EditText();
            this.txtOcrCodeName4 = new Obberel.UI.EditTextButton();
            this.txtOcrCode4 = new Obberel.UI.EditText();
            this.txtOcrCodeName3 = new Obberel.UI.EditTextButton();
            this.txtOcrCode3 = new Obberel.UI.EditText();
            this.txtOcrCodeName2 = new Obberel.UI.EditTextButton();
            this.txtOcrCode2 = new Obberel.UI.EditText();
            this.txtOcrCodeName = new Obberel.UI.EditTextButton();
            this.txtOcrCode = new Obberel.UI.EditText();
            this.btnSearch2 = new Obberel.UI.Button();
            this.btnClearLines = new Obberel.UI.Button();
            this.lbOcrCode5 = new Obberel.UI.StaticText();
            this.lbOcrCode4 = new Obberel.UI.StaticText();
            this.lbOcrCode3 = new Obberel.UI.StaticText();
            this.lbOcrCode2 = new Obberel.UI.StaticText();
            this.lbOcrCode = new Obberel.UI.StaticText();
            this.staticText13 = new Obberel.UI.StaticText();
            this.dtBirthDay = new Obberel.UI.EditDateTime();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtPrjCode = new Obberel.UI.EditText();
            this.txtBtnPrjCode = new Obberel.UI.EditTextButton();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnSalesPerson = new Obberel.UI.EditTextButton();
            this.staticText8 = new Obberel.UI.StaticText();
            this.txtSalesPerson = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtWhsCode = new Obberel.UI.EditText();
            this.txtBtnWhsCode = new Obberel.UI.EditTextButton();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtUsage = new Obberel.UI.EditText();
            this.txtBtnUsage = new Obberel.UI.EditTextButton();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dataGridAnalysis = new Obberel.UI.DataGrid();
            this.gridViewanalysis = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.staticText14 = new Obberel.UI.StaticText();
            this.txtQtd = new Obberel.UI.EditText();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            this.panelFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbClassification.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnProjectId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEngineer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnEngineer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCardCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBirthDay.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBirthDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnPrjCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnSalesPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhsCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnWhsCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnUsage.Properties)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewanalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQtd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 472);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(-6, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.panelFilters);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.panelGrid);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(996, 450);
            this.spliContainer1.SplitterPosition = 157;
            this.spliContainer1.TabIndex = 1;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // panelFilters
            // 
            this.panelFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFilters.Controls.Add(this.tabControl1);
            this.panelFilters.Location = new System.Drawing.Point(8, 0);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Size = new System.Drawing.Size(989, 159);
            this.panelFilters.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(989, 159);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.groupBox2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(961, 152);
            this.xtraTabPage1.Text = "Contrato";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cbClassification);
            this.groupBox2.Controls.Add(this.staticText3);
            this.groupBox2.Controls.Add(this.btnSearch);
            this.groupBox2.Controls.Add(this.btnClearFieldsContract);
            this.groupBox2.Controls.Add(this.chkProvider);
            this.groupBox2.Controls.Add(this.chkCustomer);
            this.groupBox2.Controls.Add(this.cbStatus);
            this.groupBox2.Controls.Add(this.staticText7);
            this.groupBox2.Controls.Add(this.txtBtnProjectId);
            this.groupBox2.Controls.Add(this.txtProjectId);
            this.groupBox2.Controls.Add(this.staticText6);
            this.groupBox2.Controls.Add(this.txtBtnEngineer);
            this.groupBox2.Controls.Add(this.txtEngineer);
            this.groupBox2.Controls.Add(this.staticText5);
            this.groupBox2.Controls.Add(this.txtBtnCardCode);
            this.groupBox2.Controls.Add(this.txtCardCode);
            this.groupBox2.Controls.Add(this.staticText4);
            this.groupBox2.Controls.Add(this.txtBtnCompany);
            this.groupBox2.Controls.Add(this.txtCompany);
            this.groupBox2.Controls.Add(this.staticText2);
            this.groupBox2.Controls.Add(this.staticText1);
            this.groupBox2.Controls.Add(this.txtBtnContract);
            this.groupBox2.Controls.Add(this.txtContractId);
            this.groupBox2.Location = new System.Drawing.Point(7, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(950, 146);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Contrato";
            // 
            // cbClassification
            // 
            this.cbClassification.DataSourceInformation = null;
            this.cbClassification.Location = new System.Drawing.Point(110, 40);
            this.cbClassification.Name = "cbClassification";
            this.cbClassification.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbClassification.Properties.Appearance.Options.UseFont = true;
            this.cbClassification.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbClassification.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbClassification.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbClassification.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbClassification.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbClassification.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbClassification.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbClassification.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbClassification.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbClassification.Properties.AutoHeight = false;
            this.cbClassification.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbClassification.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbClassification.ShowTextCombo = Obberel.UI.eShowTextCombo.Both;
            this.cbClassification.Size = new System.Drawing.Size(363, 17);
            this.cbClassification.TabIndex = 26;
            this.cbClassification.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText3
            // 
            this.staticText3.LinkedTo = this.cbClassification;
            this.staticText3.Location = new System.Drawing.Point(10, 40);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(100, 17);
            this.staticText3.TabIndex = 25;
            this.staticText3.Text = "Classificação";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(868, 116);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 24;
            this.btnSearch.Text = "Pesquisar";
            this.btnSearch.Click += new System.EventHandler(this.FillGrid_Click);
            // 
            // btnClearFieldsContract
            // 
            this.btnClearFieldsContract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearFieldsContract.Location = new System.Drawing.Point(787, 116);
            this.btnClearFieldsContract.Name = "btnClearFieldsContract";
            this.btnClearFieldsContract.Size = new System.Drawing.Size(75, 23);
            this.btnClearFieldsContract.TabIndex = 1;
            this.btnClearFieldsContract.Text = "Limpar";
            this.btnClearFieldsContract.Click += new System.EventHandler(this.btnClearFieldsContract_Click);
            // 
            // chkProvider
            // 
            this.chkProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkProvider.AutoSize = true;
            this.chkProvider.DataSourceInformation = null;
            this.chkProvider.Location = new System.Drawing.Point(866, 45);
            this.chkProvider.Name = "chkProvider";
            this.chkProvider.Size = new System.Drawing.Size(81, 17);
            this.chkProvider.TabIndex = 21;
            this.chkProvider.Text = "Fornecedor";
            this.chkProvider.UseVisualStyleBackColor = true;
            // 
            // chkCustomer
            // 
            this.chkCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCustomer.AutoSize = true;
            this.chkCustomer.DataSourceInformation = null;
            this.chkCustomer.Location = new System.Drawing.Point(801, 45);
            this.chkCustomer.Name = "chkCustomer";
            this.chkCustomer.Size = new System.Drawing.Size(59, 17);
            this.chkCustomer.TabIndex = 20;
            this.chkCustomer.Text = "Cliente";
            this.chkCustomer.UseVisualStyleBackColor = true;
            // 
            // cbStatus
            // 
            this.cbStatus.DataSourceInformation = null;
            this.cbStatus.Location = new System.Drawing.Point(110, 112);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbStatus.Properties.Appearance.Options.UseFont = true;
            this.cbStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbStatus.Properties.AutoHeight = false;
            this.cbStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Both;
            this.cbStatus.Size = new System.Drawing.Size(363, 17);
            this.cbStatus.TabIndex = 23;
            this.cbStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText7
            // 
            this.staticText7.LinkedTo = this.txtProjectId;
            this.staticText7.Location = new System.Drawing.Point(10, 58);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(100, 17);
            this.staticText7.TabIndex = 22;
            this.staticText7.Text = "Projeto";
            // 
            // txtProjectId
            // 
            this.txtProjectId.DataSourceInformation = null;
            this.txtProjectId.Location = new System.Drawing.Point(110, 58);
            this.txtProjectId.Name = "txtProjectId";
            this.txtProjectId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtProjectId.Properties.Appearance.Options.UseFont = true;
            this.txtProjectId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProjectId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtProjectId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProjectId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtProjectId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtProjectId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtProjectId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtProjectId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtProjectId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProjectId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtProjectId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtProjectId.Properties.AutoHeight = false;
            this.txtProjectId.Properties.DisplayFormat.FormatString = "f0";
            this.txtProjectId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProjectId.Properties.EditFormat.FormatString = "f0";
            this.txtProjectId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProjectId.Size = new System.Drawing.Size(88, 17);
            this.txtProjectId.TabIndex = 20;
            // 
            // txtBtnProjectId
            // 
            this.txtBtnProjectId.DataSourceInformation = null;
            this.txtBtnProjectId.Location = new System.Drawing.Point(199, 58);
            this.txtBtnProjectId.Name = "txtBtnProjectId";
            this.txtBtnProjectId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnProjectId.Properties.Appearance.Options.UseFont = true;
            this.txtBtnProjectId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnProjectId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnProjectId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnProjectId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnProjectId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnProjectId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnProjectId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnProjectId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnProjectId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnProjectId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnProjectId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnProjectId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnProjectId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnProjectId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnProjectId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnProjectId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnProjectId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnProjectId.Properties.AutoHeight = false;
            this.txtBtnProjectId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnProjectId.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnProjectId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnProjectId.Properties.EditFormat.FormatString = "f0";
            this.txtBtnProjectId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnProjectId.Size = new System.Drawing.Size(274, 17);
            this.txtBtnProjectId.TabIndex = 21;
            // 
            // staticText6
            // 
            this.staticText6.LinkedTo = this.txtEngineer;
            this.staticText6.Location = new System.Drawing.Point(10, 94);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(100, 17);
            this.staticText6.TabIndex = 19;
            this.staticText6.Text = "Responsável";
            // 
            // txtEngineer
            // 
            this.txtEngineer.DataSourceInformation = null;
            this.txtEngineer.Location = new System.Drawing.Point(110, 94);
            this.txtEngineer.Name = "txtEngineer";
            this.txtEngineer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtEngineer.Properties.Appearance.Options.UseFont = true;
            this.txtEngineer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEngineer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEngineer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtEngineer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtEngineer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtEngineer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtEngineer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtEngineer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtEngineer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtEngineer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEngineer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtEngineer.Properties.AutoHeight = false;
            this.txtEngineer.Properties.DisplayFormat.FormatString = "f0";
            this.txtEngineer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEngineer.Properties.EditFormat.FormatString = "f0";
            this.txtEngineer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEngineer.Size = new System.Drawing.Size(88, 17);
            this.txtEngineer.TabIndex = 17;
            // 
            // txtBtnEngineer
            // 
            this.txtBtnEngineer.DataSourceInformation = null;
            this.txtBtnEngineer.Location = new System.Drawing.Point(199, 94);
            this.txtBtnEngineer.Name = "txtBtnEngineer";
            this.txtBtnEngineer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnEngineer.Properties.Appearance.Options.UseFont = true;
            this.txtBtnEngineer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnEngineer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnEngineer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnEngineer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnEngineer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnEngineer.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnEngineer.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnEngineer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnEngineer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnEngineer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnEngineer.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnEngineer.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnEngineer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnEngineer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnEngineer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnEngineer.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnEngineer.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnEngineer.Properties.AutoHeight = false;
            this.txtBtnEngineer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnEngineer.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnEngineer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnEngineer.Properties.EditFormat.FormatString = "f0";
            this.txtBtnEngineer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnEngineer.Size = new System.Drawing.Size(274, 17);
            this.txtBtnEngineer.TabIndex = 18;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.txtCardCode;
            this.staticText5.Location = new System.Drawing.Point(10, 76);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(100, 17);
            this.staticText5.TabIndex = 14;
            this.staticText5.Text = "Parceiro";
            // 
            // txtCardCode
            // 
            this.txtCardCode.DataSourceInformation = null;
            this.txtCardCode.Location = new System.Drawing.Point(110, 76);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCardCode.Properties.AutoHeight = false;
            this.txtCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCardCode.Size = new System.Drawing.Size(88, 17);
            this.txtCardCode.TabIndex = 12;
            // 
            // txtBtnCardCode
            // 
            this.txtBtnCardCode.DataSourceInformation = null;
            this.txtBtnCardCode.Location = new System.Drawing.Point(199, 76);
            this.txtBtnCardCode.Name = "txtBtnCardCode";
            this.txtBtnCardCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnCardCode.Properties.Appearance.Options.UseFont = true;
            this.txtBtnCardCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnCardCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCardCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCardCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnCardCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnCardCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnCardCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCardCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnCardCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnCardCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnCardCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnCardCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnCardCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCardCode.Properties.AutoHeight = false;
            this.txtBtnCardCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnCardCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnCardCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCardCode.Properties.EditFormat.FormatString = "f0";
            this.txtBtnCardCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCardCode.Size = new System.Drawing.Size(274, 17);
            this.txtBtnCardCode.TabIndex = 13;
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.txtCompany;
            this.staticText4.Location = new System.Drawing.Point(10, 22);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(100, 17);
            this.staticText4.TabIndex = 11;
            this.staticText4.Text = "Empresa";
            // 
            // txtCompany
            // 
            this.txtCompany.DataSourceInformation = null;
            this.txtCompany.Location = new System.Drawing.Point(110, 22);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompany.Properties.Appearance.Options.UseFont = true;
            this.txtCompany.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompany.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompany.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompany.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompany.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompany.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompany.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompany.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompany.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompany.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompany.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompany.Properties.AutoHeight = false;
            this.txtCompany.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompany.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompany.Properties.EditFormat.FormatString = "f0";
            this.txtCompany.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompany.Size = new System.Drawing.Size(88, 17);
            this.txtCompany.TabIndex = 9;
            // 
            // txtBtnCompany
            // 
            this.txtBtnCompany.DataSourceInformation = null;
            this.txtBtnCompany.Location = new System.Drawing.Point(199, 22);
            this.txtBtnCompany.Name = "txtBtnCompany";
            this.txtBtnCompany.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnCompany.Properties.Appearance.Options.UseFont = true;
            this.txtBtnCompany.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnCompany.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCompany.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCompany.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnCompany.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnCompany.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnCompany.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCompany.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnCompany.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnCompany.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnCompany.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnCompany.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCompany.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCompany.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnCompany.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnCompany.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnCompany.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCompany.Properties.AutoHeight = false;
            this.txtBtnCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnCompany.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnCompany.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCompany.Properties.EditFormat.FormatString = "f0";
            this.txtBtnCompany.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCompany.Size = new System.Drawing.Size(274, 17);
            this.txtBtnCompany.TabIndex = 10;
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.cbStatus;
            this.staticText2.Location = new System.Drawing.Point(10, 112);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(100, 17);
            this.staticText2.TabIndex = 5;
            this.staticText2.Text = "Status";
            // 
            // staticText1
            // 
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.LinkedTo = this.txtContractId;
            this.staticText1.Location = new System.Drawing.Point(512, 22);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(79, 17);
            this.staticText1.TabIndex = 2;
            this.staticText1.Text = "Código";
            // 
            // txtContractId
            // 
            this.txtContractId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.Location = new System.Drawing.Point(591, 22);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(80, 17);
            this.txtContractId.TabIndex = 0;
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBtnContract.DataSourceInformation = null;
            this.txtBtnContract.Location = new System.Drawing.Point(673, 22);
            this.txtBtnContract.Name = "txtBtnContract";
            this.txtBtnContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnContract.Properties.Appearance.Options.UseFont = true;
            this.txtBtnContract.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AutoHeight = false;
            this.txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnContract.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Properties.EditFormat.FormatString = "f0";
            this.txtBtnContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Size = new System.Drawing.Size(274, 17);
            this.txtBtnContract.TabIndex = 1;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.groupBox3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(961, 152);
            this.xtraTabPage2.Text = "Itens";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.txtOcrCodeName5);
            this.groupBox3.Controls.Add(this.txtOcrCode5);
            this.groupBox3.Controls.Add(this.txtOcrCodeName4);
            this.groupBox3.Controls.Add(this.txtOcrCode4);
            this.groupBox3.Controls.Add(this.txtOcrCodeName3);
            this.groupBox3.Controls.Add(this.txtOcrCode3);
            this.groupBox3.Controls.Add(this.txtOcrCodeName2);
            this.groupBox3.Controls.Add(this.txtOcrCode2);
            this.groupBox3.Controls.Add(this.txtOcrCodeName);
            this.groupBox3.Controls.Add(this.txtOcrCode);
            this.groupBox3.Controls.Add(this.btnSearch2);
            this.groupBox3.Controls.Add(this.btnClearLines);
            this.groupBox3.Controls.Add(this.lbOcrCode5);
            this.groupBox3.Controls.Add(this.lbOcrCode4);
            this.groupBox3.Controls.Add(this.lbOcrCode3);
            this.groupBox3.Controls.Add(this.lbOcrCode2);
            this.groupBox3.Controls.Add(this.lbOcrCode);
            this.groupBox3.Controls.Add(this.staticText13);
            this.groupBox3.Controls.Add(this.staticText12);
            this.groupBox3.Controls.Add(this.txtBtnPrjCode);
            this.groupBox3.Controls.Add(this.dtBirthDay);
            this.groupBox3.Controls.Add(this.txtBtnItemName);
            this.groupBox3.Controls.Add(this.txtItemCode);
            this.groupBox3.Controls.Add(this.txtBtnSalesPerson);
            this.groupBox3.Controls.Add(this.staticText8);
            this.groupBox3.Controls.Add(this.txtSalesPerson);
            this.groupBox3.Controls.Add(this.txtPrjCode);
            this.groupBox3.Controls.Add(this.staticText11);
            this.groupBox3.Controls.Add(this.staticText10);
            this.groupBox3.Controls.Add(this.txtBtnWhsCode);
            this.groupBox3.Controls.Add(this.txtWhsCode);
            this.groupBox3.Controls.Add(this.staticText9);
            this.groupBox3.Controls.Add(this.txtBtnUsage);
            this.groupBox3.Controls.Add(this.txtUsage);
            this.groupBox3.Location = new System.Drawing.Point(7, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(950, 145);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Itens";
            // 
            // txtOcrCodeName5
            // 
            this.txtOcrCodeName5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCodeName5.DataSourceInformation = null;
            this.txtOcrCodeName5.Location = new System.Drawing.Point(673, 92);
            this.txtOcrCodeName5.Name = "txtOcrCodeName5";
            this.txtOcrCodeName5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName5.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName5.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName5.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName5.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName5.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName5.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName5.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName5.Properties.AutoHeight = false;
            this.txtOcrCodeName5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName5.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName5.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName5.Size = new System.Drawing.Size(270, 17);
            this.txtOcrCodeName5.TabIndex = 95;
            // 
            // txtOcrCode5
            // 
            this.txtOcrCode5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCode5.DataSourceInformation = null;
            this.txtOcrCode5.Location = new System.Drawing.Point(594, 92);
            this.txtOcrCode5.Name = "txtOcrCode5";
            this.txtOcrCode5.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode5.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode5.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode5.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode5.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode5.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode5.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode5.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode5.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode5.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode5.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode5.Properties.AutoHeight = false;
            this.txtOcrCode5.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode5.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode5.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode5.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode5.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode5.TabIndex = 94;
            // 
            // txtOcrCodeName4
            // 
            this.txtOcrCodeName4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCodeName4.DataSourceInformation = null;
            this.txtOcrCodeName4.Location = new System.Drawing.Point(673, 74);
            this.txtOcrCodeName4.Name = "txtOcrCodeName4";
            this.txtOcrCodeName4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName4.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName4.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName4.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName4.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName4.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName4.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName4.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName4.Properties.AutoHeight = false;
            this.txtOcrCodeName4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName4.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName4.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName4.Size = new System.Drawing.Size(270, 17);
            this.txtOcrCodeName4.TabIndex = 93;
            // 
            // txtOcrCode4
            // 
            this.txtOcrCode4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCode4.DataSourceInformation = null;
            this.txtOcrCode4.Location = new System.Drawing.Point(594, 74);
            this.txtOcrCode4.Name = "txtOcrCode4";
            this.txtOcrCode4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode4.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode4.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode4.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode4.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode4.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode4.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode4.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode4.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode4.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode4.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode4.Properties.AutoHeight = false;
            this.txtOcrCode4.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode4.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode4.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode4.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode4.TabIndex = 92;
            // 
            // txtOcrCodeName3
            // 
            this.txtOcrCodeName3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCodeName3.DataSourceInformation = null;
            this.txtOcrCodeName3.Location = new System.Drawing.Point(673, 56);
            this.txtOcrCodeName3.Name = "txtOcrCodeName3";
            this.txtOcrCodeName3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName3.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName3.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName3.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName3.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName3.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName3.Properties.AutoHeight = false;
            this.txtOcrCodeName3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName3.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName3.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName3.Size = new System.Drawing.Size(270, 17);
            this.txtOcrCodeName3.TabIndex = 91;
            // 
            // txtOcrCode3
            // 
            this.txtOcrCode3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCode3.DataSourceInformation = null;
            this.txtOcrCode3.Location = new System.Drawing.Point(594, 56);
            this.txtOcrCode3.Name = "txtOcrCode3";
            this.txtOcrCode3.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode3.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode3.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode3.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode3.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode3.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode3.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode3.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode3.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode3.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode3.Properties.AutoHeight = false;
            this.txtOcrCode3.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode3.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode3.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode3.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode3.TabIndex = 90;
            // 
            // txtOcrCodeName2
            // 
            this.txtOcrCodeName2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCodeName2.DataSourceInformation = null;
            this.txtOcrCodeName2.Location = new System.Drawing.Point(673, 38);
            this.txtOcrCodeName2.Name = "txtOcrCodeName2";
            this.txtOcrCodeName2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName2.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName2.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName2.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName2.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName2.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName2.Properties.AutoHeight = false;
            this.txtOcrCodeName2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName2.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName2.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName2.Size = new System.Drawing.Size(270, 17);
            this.txtOcrCodeName2.TabIndex = 89;
            // 
            // txtOcrCode2
            // 
            this.txtOcrCode2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCode2.DataSourceInformation = null;
            this.txtOcrCode2.Location = new System.Drawing.Point(594, 38);
            this.txtOcrCode2.Name = "txtOcrCode2";
            this.txtOcrCode2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode2.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode2.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode2.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode2.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode2.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode2.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode2.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode2.Properties.AutoHeight = false;
            this.txtOcrCode2.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode2.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode2.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode2.TabIndex = 88;
            // 
            // txtOcrCodeName
            // 
            this.txtOcrCodeName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCodeName.DataSourceInformation = null;
            this.txtOcrCodeName.Location = new System.Drawing.Point(673, 20);
            this.txtOcrCodeName.Name = "txtOcrCodeName";
            this.txtOcrCodeName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCodeName.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCodeName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCodeName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCodeName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCodeName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCodeName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCodeName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCodeName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtOcrCodeName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCodeName.Properties.AutoHeight = false;
            this.txtOcrCodeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtOcrCodeName.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCodeName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCodeName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCodeName.Size = new System.Drawing.Size(270, 17);
            this.txtOcrCodeName.TabIndex = 87;
            // 
            // txtOcrCode
            // 
            this.txtOcrCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOcrCode.DataSourceInformation = null;
            this.txtOcrCode.Location = new System.Drawing.Point(594, 20);
            this.txtOcrCode.Name = "txtOcrCode";
            this.txtOcrCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOcrCode.Properties.Appearance.Options.UseFont = true;
            this.txtOcrCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOcrCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOcrCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOcrCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOcrCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOcrCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOcrCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOcrCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOcrCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOcrCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOcrCode.Properties.AutoHeight = false;
            this.txtOcrCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtOcrCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode.Properties.EditFormat.FormatString = "f0";
            this.txtOcrCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOcrCode.Size = new System.Drawing.Size(78, 17);
            this.txtOcrCode.TabIndex = 86;
            // 
            // btnSearch2
            // 
            this.btnSearch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch2.Location = new System.Drawing.Point(868, 115);
            this.btnSearch2.Name = "btnSearch2";
            this.btnSearch2.Size = new System.Drawing.Size(75, 23);
            this.btnSearch2.TabIndex = 40;
            this.btnSearch2.Text = "Pesquisar";
            this.btnSearch2.Click += new System.EventHandler(this.FillGrid_Click);
            // 
            // btnClearLines
            // 
            this.btnClearLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearLines.Location = new System.Drawing.Point(787, 115);
            this.btnClearLines.Name = "btnClearLines";
            this.btnClearLines.Size = new System.Drawing.Size(75, 23);
            this.btnClearLines.TabIndex = 39;
            this.btnClearLines.Text = "Limpar";
            this.btnClearLines.Click += new System.EventHandler(this.btnClearLines_Click);
            // 
            // lbOcrCode5
            // 
            this.lbOcrCode5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOcrCode5.LinkedTo = this.txtOcrCode5;
            this.lbOcrCode5.Location = new System.Drawing.Point(494, 92);
            this.lbOcrCode5.Name = "lbOcrCode5";
            this.lbOcrCode5.Size = new System.Drawing.Size(100, 17);
            this.lbOcrCode5.TabIndex = 37;
            this.lbOcrCode5.Text = "Dimensão 5";
            // 
            // lbOcrCode4
            // 
            this.lbOcrCode4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOcrCode4.LinkedTo = this.txtOcrCode4;
            this.lbOcrCode4.Location = new System.Drawing.Point(494, 74);
            this.lbOcrCode4.Name = "lbOcrCode4";
            this.lbOcrCode4.Size = new System.Drawing.Size(100, 17);
            this.lbOcrCode4.TabIndex = 35;
            this.lbOcrCode4.Text = "Dimensão 4";
            // 
            // lbOcrCode3
            // 
            this.lbOcrCode3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOcrCode3.LinkedTo = this.txtOcrCode3;
            this.lbOcrCode3.Location = new System.Drawing.Point(494, 56);
            this.lbOcrCode3.Name = "lbOcrCode3";
            this.lbOcrCode3.Size = new System.Drawing.Size(100, 17);
            this.lbOcrCode3.TabIndex = 33;
            this.lbOcrCode3.Text = "Dimensão 3";
            // 
            // lbOcrCode2
            // 
            this.lbOcrCode2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOcrCode2.LinkedTo = this.txtOcrCode2;
            this.lbOcrCode2.Location = new System.Drawing.Point(494, 38);
            this.lbOcrCode2.Name = "lbOcrCode2";
            this.lbOcrCode2.Size = new System.Drawing.Size(100, 17);
            this.lbOcrCode2.TabIndex = 31;
            this.lbOcrCode2.Text = "Dimensão 2";
            // 
            // lbOcrCode
            // 
            this.lbOcrCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOcrCode.LinkedTo = this.txtOcrCode;
            this.lbOcrCode.Location = new System.Drawing.Point(494, 20);
            this.lbOcrCode.Name = "lbOcrCode";
            this.lbOcrCode.Size = new System.Drawing.Size(100, 17);
            this.lbOcrCode.TabIndex = 29;
            this.lbOcrCode.Text = "Dimensão 1";
            // 
            // staticText13
            // 
            this.staticText13.LinkedTo = this.dtBirthDay;
            this.staticText13.Location = new System.Drawing.Point(11, 92);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(102, 20);
            this.staticText13.TabIndex = 28;
            this.staticText13.Text = "Aniversário";
            // 
            // dtBirthDay
            // 
            this.dtBirthDay.DataSourceInformation = null;
            this.dtBirthDay.EditValue = null;
            this.dtBirthDay.Location = new System.Drawing.Point(113, 92);
            this.dtBirthDay.Name = "dtBirthDay";
            this.dtBirthDay.Properties.Appearance.Options.UseTextOptions = true;
            this.dtBirthDay.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtBirthDay.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtBirthDay.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtBirthDay.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.dtBirthDay.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtBirthDay.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.dtBirthDay.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtBirthDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBirthDay.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBirthDay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.dtBirthDay.Properties.Mask.ShowPlaceHolders = false;
            this.dtBirthDay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtBirthDay.Size = new System.Drawing.Size(363, 20);
            this.dtBirthDay.TabIndex = 27;
            // 
            // staticText12
            // 
            this.staticText12.LinkedTo = this.txtPrjCode;
            this.staticText12.Location = new System.Drawing.Point(11, 38);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(102, 17);
            this.staticText12.TabIndex = 26;
            this.staticText12.Text = "Projeto";
            // 
            // txtPrjCode
            // 
            this.txtPrjCode.DataSourceInformation = null;
            this.txtPrjCode.Location = new System.Drawing.Point(113, 38);
            this.txtPrjCode.Name = "txtPrjCode";
            this.txtPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjCode.Properties.Appearance.Options.UseFont = true;
            this.txtPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjCode.Properties.AutoHeight = false;
            this.txtPrjCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Properties.EditFormat.FormatString = "f0";
            this.txtPrjCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjCode.Size = new System.Drawing.Size(88, 17);
            this.txtPrjCode.TabIndex = 24;
            // 
            // txtBtnPrjCode
            // 
            this.txtBtnPrjCode.DataSourceInformation = null;
            this.txtBtnPrjCode.Location = new System.Drawing.Point(202, 38);
            this.txtBtnPrjCode.Name = "txtBtnPrjCode";
            this.txtBtnPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnPrjCode.Properties.Appearance.Options.UseFont = true;
            this.txtBtnPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnPrjCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnPrjCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnPrjCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnPrjCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnPrjCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnPrjCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnPrjCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnPrjCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnPrjCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnPrjCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnPrjCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnPrjCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnPrjCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnPrjCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnPrjCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnPrjCode.Properties.AutoHeight = false;
            this.txtBtnPrjCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnPrjCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnPrjCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnPrjCode.Properties.EditFormat.FormatString = "f0";
            this.txtBtnPrjCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnPrjCode.Size = new System.Drawing.Size(274, 17);
            this.txtBtnPrjCode.TabIndex = 25;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Location = new System.Drawing.Point(202, 113);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AutoHeight = false;
            this.txtBtnItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Size = new System.Drawing.Size(274, 17);
            this.txtBtnItemName.TabIndex = 13;
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Location = new System.Drawing.Point(113, 113);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(88, 17);
            this.txtItemCode.TabIndex = 12;
            // 
            // txtBtnSalesPerson
            // 
            this.txtBtnSalesPerson.DataSourceInformation = null;
            this.txtBtnSalesPerson.Location = new System.Drawing.Point(202, 74);
            this.txtBtnSalesPerson.Name = "txtBtnSalesPerson";
            this.txtBtnSalesPerson.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnSalesPerson.Properties.Appearance.Options.UseFont = true;
            this.txtBtnSalesPerson.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnSalesPerson.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnSalesPerson.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnSalesPerson.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnSalesPerson.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnSalesPerson.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnSalesPerson.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnSalesPerson.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnSalesPerson.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnSalesPerson.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnSalesPerson.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnSalesPerson.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnSalesPerson.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnSalesPerson.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnSalesPerson.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnSalesPerson.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnSalesPerson.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnSalesPerson.Properties.AutoHeight = false;
            this.txtBtnSalesPerson.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnSalesPerson.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnSalesPerson.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnSalesPerson.Properties.EditFormat.FormatString = "f0";
            this.txtBtnSalesPerson.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnSalesPerson.Size = new System.Drawing.Size(274, 17);
            this.txtBtnSalesPerson.TabIndex = 19;
            // 
            // staticText8
            // 
            this.staticText8.LinkedTo = this.txtItemCode;
            this.staticText8.Location = new System.Drawing.Point(11, 113);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(102, 17);
            this.staticText8.TabIndex = 14;
            this.staticText8.Text = "Item";
            // 
            // txtSalesPerson
            // 
            this.txtSalesPerson.DataSourceInformation = null;
            this.txtSalesPerson.Location = new System.Drawing.Point(113, 74);
            this.txtSalesPerson.Name = "txtSalesPerson";
            this.txtSalesPerson.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSalesPerson.Properties.Appearance.Options.UseFont = true;
            this.txtSalesPerson.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSalesPerson.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtSalesPerson.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSalesPerson.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSalesPerson.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSalesPerson.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtSalesPerson.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSalesPerson.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSalesPerson.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSalesPerson.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSalesPerson.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSalesPerson.Properties.AutoHeight = false;
            this.txtSalesPerson.Properties.DisplayFormat.FormatString = "f0";
            this.txtSalesPerson.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSalesPerson.Properties.EditFormat.FormatString = "f0";
            this.txtSalesPerson.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSalesPerson.Size = new System.Drawing.Size(88, 17);
            this.txtSalesPerson.TabIndex = 18;
            // 
            // staticText11
            // 
            this.staticText11.LinkedTo = this.txtSalesPerson;
            this.staticText11.Location = new System.Drawing.Point(11, 74);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(102, 17);
            this.staticText11.TabIndex = 20;
            this.staticText11.Text = "Responsável";
            // 
            // staticText10
            // 
            this.staticText10.LinkedTo = this.txtWhsCode;
            this.staticText10.Location = new System.Drawing.Point(11, 56);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(102, 17);
            this.staticText10.TabIndex = 23;
            this.staticText10.Text = "Depósito";
            // 
            // txtWhsCode
            // 
            this.txtWhsCode.DataSourceInformation = null;
            this.txtWhsCode.Location = new System.Drawing.Point(113, 56);
            this.txtWhsCode.Name = "txtWhsCode";
            this.txtWhsCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtWhsCode.Properties.Appearance.Options.UseFont = true;
            this.txtWhsCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtWhsCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtWhsCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtWhsCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtWhsCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtWhsCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtWhsCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtWhsCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtWhsCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtWhsCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtWhsCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtWhsCode.Properties.AutoHeight = false;
            this.txtWhsCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtWhsCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWhsCode.Properties.EditFormat.FormatString = "f0";
            this.txtWhsCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtWhsCode.Size = new System.Drawing.Size(88, 17);
            this.txtWhsCode.TabIndex = 21;
            // 
            // txtBtnWhsCode
            // 
            this.txtBtnWhsCode.DataSourceInformation = null;
            this.txtBtnWhsCode.Location = new System.Drawing.Point(202, 56);
            this.txtBtnWhsCode.Name = "txtBtnWhsCode";
            this.txtBtnWhsCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnWhsCode.Properties.Appearance.Options.UseFont = true;
            this.txtBtnWhsCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnWhsCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnWhsCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnWhsCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnWhsCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnWhsCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnWhsCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnWhsCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnWhsCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnWhsCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnWhsCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnWhsCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnWhsCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnWhsCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnWhsCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnWhsCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnWhsCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnWhsCode.Properties.AutoHeight = false;
            this.txtBtnWhsCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnWhsCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnWhsCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnWhsCode.Properties.EditFormat.FormatString = "f0";
            this.txtBtnWhsCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnWhsCode.Size = new System.Drawing.Size(274, 17);
            this.txtBtnWhsCode.TabIndex = 22;
            // 
            // staticText9
            // 
            this.staticText9.LinkedTo = this.txtUsage;
            this.staticText9.Location = new System.Drawing.Point(11, 20);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(102, 17);
            this.staticText9.TabIndex = 17;
            this.staticText9.Text = "Utilização";
            // 
            // txtUsage
            // 
            this.txtUsage.DataSourceInformation = null;
            this.txtUsage.Location = new System.Drawing.Point(113, 20);
            this.txtUsage.Name = "txtUsage";
            this.txtUsage.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtUsage.Properties.Appearance.Options.UseFont = true;
            this.txtUsage.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUsage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtUsage.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUsage.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtUsage.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtUsage.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtUsage.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtUsage.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtUsage.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtUsage.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtUsage.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtUsage.Properties.AutoHeight = false;
            this.txtUsage.Properties.DisplayFormat.FormatString = "f0";
            this.txtUsage.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUsage.Properties.EditFormat.FormatString = "f0";
            this.txtUsage.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtUsage.Size = new System.Drawing.Size(88, 17);
            this.txtUsage.TabIndex = 15;
            // 
            // txtBtnUsage
            // 
            this.txtBtnUsage.DataSourceInformation = null;
            this.txtBtnUsage.Location = new System.Drawing.Point(202, 20);
            this.txtBtnUsage.Name = "txtBtnUsage";
            this.txtBtnUsage.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnUsage.Properties.Appearance.Options.UseFont = true;
            this.txtBtnUsage.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnUsage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnUsage.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnUsage.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnUsage.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnUsage.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnUsage.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnUsage.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnUsage.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnUsage.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnUsage.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnUsage.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnUsage.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnUsage.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnUsage.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnUsage.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnUsage.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnUsage.Properties.AutoHeight = false;
            this.txtBtnUsage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnUsage.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnUsage.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnUsage.Properties.EditFormat.FormatString = "f0";
            this.txtBtnUsage.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnUsage.Size = new System.Drawing.Size(274, 17);
            this.txtBtnUsage.TabIndex = 16;
            // 
            // panelGrid
            // 
            this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGrid.Controls.Add(this.dataGridAnalysis);
            this.panelGrid.Location = new System.Drawing.Point(8, 2);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(985, 282);
            this.panelGrid.TabIndex = 0;
            // 
            // dataGridAnalysis
            // 
            this.dataGridAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridAnalysis.DontSavePosition = false;
            this.dataGridAnalysis.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridAnalysis.Location = new System.Drawing.Point(0, 0);
            this.dataGridAnalysis.MainView = this.gridViewanalysis;
            this.dataGridAnalysis.Name = "dataGridAnalysis";
            this.dataGridAnalysis.Size = new System.Drawing.Size(985, 282);
            this.dataGridAnalysis.TabIndex = 1;
            this.dataGridAnalysis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewanalysis});
            // 
            // gridViewanalysis
            // 
            this.gridViewanalysis.GridControl = this.dataGridAnalysis;
            this.gridViewanalysis.Name = "gridViewanalysis";
            this.gridViewanalysis.OptionsView.ColumnAutoWidth = false;
            this.gridViewanalysis.OptionsView.ShowDetailButtons = false;
            this.gridViewanalysis.OptionsView.ShowFooter = true;
            this.gridViewanalysis.OptionsView.ShowGroupPanel = false;
            // 
            // staticText14
            // 
            this.staticText14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText14.LinkedTo = this.txtQtd;
            this.staticText14.Location = new System.Drawing.Point(820, 457);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(89, 17);
            this.staticText14.TabIndex = 2;
            this.staticText14.Text = "Quantidade";
            // 
            // txtQtd
            // 
            this.txtQtd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQtd.DataSourceInformation = null;
            this.txtQtd.DataType = Obberel.UI.BoDataType.Numeric;
            this.txtQtd.DecimalPlaces = ((ushort)(0));
            this.txtQtd.Enabled = false;
            this.txtQtd.Location = new System.Drawing.Point(909, 457);
            this.txtQtd.Name = "txtQtd";
            this.txtQtd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtQtd.Properties.Appearance.Options.UseFont = true;
            this.txtQtd.Properties.Appearance.Options.UseTextOptions = true;
            this.txtQtd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtQtd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtQtd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtQtd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtQtd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtQtd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtQtd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtQtd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtQtd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtQtd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtQtd.Properties.AutoHeight = false;
            this.txtQtd.Properties.DisplayFormat.FormatString = "n0";
            this.txtQtd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtQtd.Properties.EditFormat.FormatString = "n0";
            this.txtQtd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtQtd.Properties.Mask.EditMask = "n0";
            this.txtQtd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtQtd.Size = new System.Drawing.Size(78, 17);
            this.txtQtd.TabIndex = 146;
            // 
            // ContractsAnalysisForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 507);
            this.Controls.Add(this.txtQtd);
            this.Controls.Add(this.staticText14);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.cmdOk);
            this.Name = "ContractsAnalysisForm";
            this.Text = "Análise de Contratos";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            this.panelFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbClassification.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnProjectId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEngineer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnEngineer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCardCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCodeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOcrCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBirthDay.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBirthDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnPrjCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnSalesPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWhsCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnWhsCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnUsage.Properties)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAnalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewanalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQtd.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
