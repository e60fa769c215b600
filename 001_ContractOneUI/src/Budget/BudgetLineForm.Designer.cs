namespace ContractOne.UI.Budget {
    public partial class BudgetLineForm : Obberel.UI.Form {

        #region Windows Form Designer generated code
        
        private void InitializeComponent() {
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.txtTotalBdi = new Obberel.UI.EditText();
            this.staticText18 = new Obberel.UI.StaticText();
            this.txtTotalLS = new Obberel.UI.EditText();
            this.staticText17 = new Obberel.UI.StaticText();
            this.cmbCalculate = new Obberel.UI.Button();
            this.txtMask = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.txtDate = new Obberel.UI.EditDateTime();
            this.blockLinkedButn = new Obberel.UI.LinkedButton();
            this.txtPrjCode = new Obberel.UI.EditText();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.staticText14 = new Obberel.UI.StaticText();
            this.budgetLinked = new Obberel.UI.LinkedButton();
            this.txtCode = new Obberel.UI.EditText();
            this.staticText5 = new Obberel.UI.StaticText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtPrjName = new Obberel.UI.EditTextButton();
            this.staticText13 = new Obberel.UI.StaticText();
            this.txtTotal = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.txtIndexCorrection = new Obberel.UI.EditText();
            this.txtIndex = new Obberel.UI.StaticText();
            this.txtRate = new Obberel.UI.EditText();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtSocialLaws = new Obberel.UI.EditText();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtBDI = new Obberel.UI.EditText();
            this.staticText8 = new Obberel.UI.StaticText();
            this.txtValueBudget = new Obberel.UI.EditText();
            this.staticText7 = new Obberel.UI.StaticText();
            this.txtDescription = new Obberel.UI.EditText();
            this.staticText6 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText19 = new Obberel.UI.StaticText();
            this.cmdInsertStep = new Obberel.UI.Button();
            this.grdSteps = new Obberel.UI.DataGridTreeView();
            this.ctxMenuSteps = new Obberel.UI.ContextMenu();
            this.menuitemNewStep = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemEditStep = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.expandirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.txtBudgetId = new Obberel.UI.EditText();
            this.txtBudgetName = new Obberel.UI.EditTextButton();
            this.txtPatternName = new Obberel.UI.EditTextButton();
            this.txtPatternId = new Obberel.UI.EditText();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtFind = new Obberel.UI.EditText();
            this.lblFilter = new Obberel.UI.StaticText();
            this.cmdSelectItem = new Obberel.UI.Button();
            this.optInsumo = new Obberel.UI.OptionBtn();
            this.optBudget = new Obberel.UI.OptionBtn();
            this.optTask = new Obberel.UI.OptionBtn();
            this.grdItems = new Obberel.UI.DataGridTreeView();
            this.staticText3 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBdi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalLS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndexCorrection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSocialLaws.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBDI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueBudget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSteps)).BeginInit();
            this.ctxMenuSteps.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBudgetId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBudgetName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Location = new System.Drawing.Point(2, 2);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.groupBox2);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(979, 459);
            this.spliContainer1.SplitterPosition = 351;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            this.spliContainer2.Panel1.Controls.Add(this.txtTotalBdi);
            this.spliContainer2.Panel1.Controls.Add(this.staticText18);
            this.spliContainer2.Panel1.Controls.Add(this.txtTotalLS);
            this.spliContainer2.Panel1.Controls.Add(this.staticText17);
            this.spliContainer2.Panel1.Controls.Add(this.cmbCalculate);
            this.spliContainer2.Panel1.Controls.Add(this.txtMask);
            this.spliContainer2.Panel1.Controls.Add(this.staticText15);
            this.spliContainer2.Panel1.Controls.Add(this.cboStatus);
            this.spliContainer2.Panel1.Controls.Add(this.txtDate);
            this.spliContainer2.Panel1.Controls.Add(this.blockLinkedButn);
            this.spliContainer2.Panel1.Controls.Add(this.txtCompanyId);
            this.spliContainer2.Panel1.Controls.Add(this.txtCompanyName);
            this.spliContainer2.Panel1.Controls.Add(this.staticText14);
            this.spliContainer2.Panel1.Controls.Add(this.budgetLinked);
            this.spliContainer2.Panel1.Controls.Add(this.staticText5);
            this.spliContainer2.Panel1.Controls.Add(this.staticText4);
            this.spliContainer2.Panel1.Controls.Add(this.txtPrjName);
            this.spliContainer2.Panel1.Controls.Add(this.txtPrjCode);
            this.spliContainer2.Panel1.Controls.Add(this.staticText13);
            this.spliContainer2.Panel1.Controls.Add(this.txtTotal);
            this.spliContainer2.Panel1.Controls.Add(this.staticText11);
            this.spliContainer2.Panel1.Controls.Add(this.txtIndexCorrection);
            this.spliContainer2.Panel1.Controls.Add(this.txtIndex);
            this.spliContainer2.Panel1.Controls.Add(this.txtRate);
            this.spliContainer2.Panel1.Controls.Add(this.staticText10);
            this.spliContainer2.Panel1.Controls.Add(this.txtSocialLaws);
            this.spliContainer2.Panel1.Controls.Add(this.staticText9);
            this.spliContainer2.Panel1.Controls.Add(this.txtBDI);
            this.spliContainer2.Panel1.Controls.Add(this.staticText8);
            this.spliContainer2.Panel1.Controls.Add(this.txtValueBudget);
            this.spliContainer2.Panel1.Controls.Add(this.staticText7);
            this.spliContainer2.Panel1.Controls.Add(this.txtDescription);
            this.spliContainer2.Panel1.Controls.Add(this.staticText6);
            this.spliContainer2.Panel1.Controls.Add(this.txtCode);
            this.spliContainer2.Panel1.Controls.Add(this.staticText1);
            this.spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            this.spliContainer2.Panel2.Controls.Add(this.staticText19);
            this.spliContainer2.Panel2.Controls.Add(this.cmdInsertStep);
            this.spliContainer2.Panel2.Controls.Add(this.grdSteps);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(622, 459);
            this.spliContainer2.SplitterPosition = 145;
            this.spliContainer2.TabIndex = 23;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // txtTotalBdi
            // 
            this.txtTotalBdi.DataSourceInformation = null;
            this.txtTotalBdi.DataType = Obberel.UI.BoDataType.Sum;
            this.txtTotalBdi.Location = new System.Drawing.Point(265, 100);
            this.txtTotalBdi.Name = "txtTotalBdi";
            this.txtTotalBdi.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotalBdi.Properties.Appearance.Options.UseFont = true;
            this.txtTotalBdi.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalBdi.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalBdi.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotalBdi.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotalBdi.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotalBdi.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTotalBdi.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotalBdi.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotalBdi.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotalBdi.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotalBdi.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotalBdi.Properties.AutoHeight = false;
            this.txtTotalBdi.Properties.DisplayFormat.FormatString = "n2";
            this.txtTotalBdi.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalBdi.Properties.EditFormat.FormatString = "n2";
            this.txtTotalBdi.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalBdi.Properties.Mask.EditMask = "n2";
            this.txtTotalBdi.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalBdi.Properties.ReadOnly = true;
            this.txtTotalBdi.Size = new System.Drawing.Size(89, 17);
            this.txtTotalBdi.TabIndex = 156;
            // 
            // staticText18
            // 
            this.staticText18.LinkedTo = this.txtTotalBdi;
            this.staticText18.Location = new System.Drawing.Point(179, 100);
            this.staticText18.Name = "staticText18";
            this.staticText18.Size = new System.Drawing.Size(86, 17);
            this.staticText18.TabIndex = 155;
            this.staticText18.Text = "Valor BDI";
            // 
            // txtTotalLS
            // 
            this.txtTotalLS.DataSourceInformation = null;
            this.txtTotalLS.DataType = Obberel.UI.BoDataType.Sum;
            this.txtTotalLS.Location = new System.Drawing.Point(95, 98);
            this.txtTotalLS.Name = "txtTotalLS";
            this.txtTotalLS.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotalLS.Properties.Appearance.Options.UseFont = true;
            this.txtTotalLS.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalLS.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalLS.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotalLS.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotalLS.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotalLS.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTotalLS.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotalLS.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotalLS.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotalLS.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotalLS.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotalLS.Properties.AutoHeight = false;
            this.txtTotalLS.Properties.DisplayFormat.FormatString = "n2";
            this.txtTotalLS.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalLS.Properties.EditFormat.FormatString = "n2";
            this.txtTotalLS.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotalLS.Properties.Mask.EditMask = "n2";
            this.txtTotalLS.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalLS.Properties.ReadOnly = true;
            this.txtTotalLS.Size = new System.Drawing.Size(83, 17);
            this.txtTotalLS.TabIndex = 154;
            // 
            // staticText17
            // 
            this.staticText17.LinkedTo = this.txtTotalLS;
            this.staticText17.Location = new System.Drawing.Point(6, 98);
            this.staticText17.Name = "staticText17";
            this.staticText17.Size = new System.Drawing.Size(89, 17);
            this.staticText17.TabIndex = 153;
            this.staticText17.Text = "Valor Leis Sociais";
            // 
            // cmbCalculate
            // 
            this.cmbCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCalculate.Enabled = false;
            this.cmbCalculate.Location = new System.Drawing.Point(480, 120);
            this.cmbCalculate.Name = "cmbCalculate";
            this.cmbCalculate.Size = new System.Drawing.Size(136, 23);
            this.cmbCalculate.TabIndex = 150;
            this.cmbCalculate.Text = "Recalcular orçamento";
            this.cmbCalculate.Click += new System.EventHandler(this.cmbCalculate_Click);
            // 
            // txtMask
            // 
            this.txtMask.DataSourceInformation = null;
            this.txtMask.Location = new System.Drawing.Point(476, 62);
            this.txtMask.Name = "txtMask";
            this.txtMask.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMask.Properties.Appearance.Options.UseFont = true;
            this.txtMask.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMask.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMask.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtMask.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMask.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMask.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtMask.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMask.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMask.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtMask.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMask.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMask.Properties.AutoHeight = false;
            this.txtMask.Properties.DisplayFormat.FormatString = "f0";
            this.txtMask.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMask.Properties.EditFormat.FormatString = "f0";
            this.txtMask.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMask.Properties.ReadOnly = true;
            this.txtMask.Size = new System.Drawing.Size(140, 17);
            this.txtMask.TabIndex = 149;
            // 
            // staticText15
            // 
            this.staticText15.LinkedTo = this.txtMask;
            this.staticText15.Location = new System.Drawing.Point(371, 62);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(105, 17);
            this.staticText15.TabIndex = 148;
            this.staticText15.Text = "Máscara";
            // 
            // cboStatus
            // 
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Location = new System.Drawing.Point(476, 43);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.ReadOnly = true;
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.CodeOnly;
            this.cboStatus.Size = new System.Drawing.Size(140, 17);
            this.cboStatus.TabIndex = 147;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Auto;
            // 
            // txtDate
            // 
            this.txtDate.DataSourceInformation = null;
            this.txtDate.EditValue = null;
            this.txtDate.Location = new System.Drawing.Point(476, 21);
            this.txtDate.Name = "txtDate";
            this.txtDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils .HorzAlignment.Near;
            this.txtDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDate.Properties.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(140, 20);
            this.txtDate.TabIndex = 146;
            // 
            // blockLinkedButn
            // 
            this.blockLinkedButn.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Project;
            this.blockLinkedButn.LinkedTo = this.txtPrjCode;
            this.blockLinkedButn.Location = new System.Drawing.Point(74, 41);
            this.blockLinkedButn.Name = "blockLinkedButn";
            this.blockLinkedButn.Size = new System.Drawing.Size(20, 14);
            this.blockLinkedButn.TabIndex = 145;
            this.blockLinkedButn.Text = "linkedButton1";
            // 
            // txtPrjCode
            // 
            this.txtPrjCode.DataSourceInformation = null;
            this.txtPrjCode.DataType = Obberel.UI.BoDataType.Complete;
            this.txtPrjCode.Location = new System.Drawing.Point(95, 41);
            this.txtPrjCode.Name = "txtPrjCode";
            this.txtPrjCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjCode.Properties.Appearance.Options.UseFont = true;
            this.txtPrjCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            this.txtPrjCode.Properties.Mask.EditMask = "f0";
            this.txtPrjCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPrjCode.Properties.ReadOnly = true;
            this.txtPrjCode.Size = new System.Drawing.Size(60, 17);
            this.txtPrjCode.TabIndex = 134;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(95, 22);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.ReadOnly = true;
            this.txtCompanyId.Size = new System.Drawing.Size(60, 17);
            this.txtCompanyId.TabIndex = 143;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(157, 22);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.ReadOnly = true;
            this.txtCompanyName.Size = new System.Drawing.Size(197, 17);
            this.txtCompanyName.TabIndex = 142;
            // 
            // staticText14
            // 
            this.staticText14.LinkedTo = this.txtCompanyId;
            this.staticText14.Location = new System.Drawing.Point(6, 22);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(89, 17);
            this.staticText14.TabIndex = 141;
            this.staticText14.Text = "Empresa";
            // 
            // budgetLinked
            // 
            this.budgetLinked.LinkedTo = this.txtCode;
            this.budgetLinked.Location = new System.Drawing.Point(452, 3);
            this.budgetLinked.Name = "budgetLinked";
            this.budgetLinked.Size = new System.Drawing.Size(20, 14);
            this.budgetLinked.TabIndex = 140;
            this.budgetLinked.Text = "linkedButton1";
            // 
            // txtCode
            // 
            this.txtCode.DataSourceInformation = null;
            this.txtCode.Location = new System.Drawing.Point(476, 2);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCode.Properties.Appearance.Options.UseFont = true;
            this.txtCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCode.Properties.AutoHeight = false;
            this.txtCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Properties.EditFormat.FormatString = "f0";
            this.txtCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Properties.ReadOnly = true;
            this.txtCode.Size = new System.Drawing.Size(140, 17);
            this.txtCode.TabIndex = 24;
            // 
            // staticText5
            // 
            this.staticText5.LinkedTo = this.cboStatus;
            this.staticText5.Location = new System.Drawing.Point(371, 43);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(105, 17);
            this.staticText5.TabIndex = 138;
            this.staticText5.Text = "Status";
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = this.txtDate;
            this.staticText4.Location = new System.Drawing.Point(370, 21);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(106, 20);
            this.staticText4.TabIndex = 136;
            this.staticText4.Text = "Data";
            // 
            // txtPrjName
            // 
            this.txtPrjName.DataSourceInformation = null;
            this.txtPrjName.Enabled = false;
            this.txtPrjName.Location = new System.Drawing.Point(157, 41);
            this.txtPrjName.Name = "txtPrjName";
            this.txtPrjName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrjName.Properties.Appearance.Options.UseFont = true;
            this.txtPrjName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrjName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils .HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrjName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrjName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPrjName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrjName.Properties.AutoHeight = false;
            this.txtPrjName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPrjName.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrjName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Properties.EditFormat.FormatString = "f0";
            this.txtPrjName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrjName.Properties.ReadOnly = true;
            this.txtPrjName.Size = new System.Drawing.Size(197, 17);
            this.txtPrjName.TabIndex = 135;
            // 
            // staticText13
            // 
            this.staticText13.LinkedTo = this.txtPrjCode;
            this.staticText13.Location = new System.Drawing.Point(6, 41);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(89, 17);
            this.staticText13.TabIndex = 48;
            this.staticText13.Text = "Projeto";
            // 
            // txtTotal
            // 
            this.txtTotal.DataSourceInformation = null;
            this.txtTotal.DataType = Obberel.UI.BoDataType.Sum;
            this.txtTotal.Location = new System.Drawing.Point(476, 99);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtTotal.Properties.Appearance.Options.UseFont = true;
            this.txtTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotal.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtTotal.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtTotal.Properties.AutoHeight = false;
            this.txtTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotal.Properties.EditFormat.FormatString = "n2";
            this.txtTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTotal.Properties.Mask.EditMask = "n2";
            this.txtTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotal.Properties.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(140, 17);
            this.txtTotal.TabIndex = 45;
            // 
            // staticText11
            // 
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText11.LinkedTo = this.txtTotal;
            this.staticText11.Location = new System.Drawing.Point(370, 99);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(106, 17);
            this.staticText11.TabIndex = 44;
            this.staticText11.Text = "Total c/ taxas";
            // 
            // txtIndexCorrection
            // 
            this.txtIndexCorrection.DataSourceInformation = null;
            this.txtIndexCorrection.DataType = Obberel.UI.BoDataType.Quantity;
            this.txtIndexCorrection.Location = new System.Drawing.Point(265, 79);
            this.txtIndexCorrection.Name = "txtIndexCorrection";
            this.txtIndexCorrection.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtIndexCorrection.Properties.Appearance.Options.UseFont = true;
            this.txtIndexCorrection.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIndexCorrection.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtIndexCorrection.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtIndexCorrection.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtIndexCorrection.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtIndexCorrection.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtIndexCorrection.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtIndexCorrection.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtIndexCorrection.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtIndexCorrection.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtIndexCorrection.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtIndexCorrection.Properties.AutoHeight = false;
            this.txtIndexCorrection.Properties.DisplayFormat.FormatString = "n2";
            this.txtIndexCorrection.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtIndexCorrection.Properties.EditFormat.FormatString = "n2";
            this.txtIndexCorrection.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtIndexCorrection.Properties.Mask.EditMask = "n2";
            this.txtIndexCorrection.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtIndexCorrection.Properties.ReadOnly = true;
            this.txtIndexCorrection.Size = new System.Drawing.Size(89, 17);
            this.txtIndexCorrection.TabIndex = 43;
            // 
            // txtIndex
            // 
            this.txtIndex.LinkedTo = this.txtIndexCorrection;
            this.txtIndex.Location = new System.Drawing.Point(179, 79);
            this.txtIndex.Name = "txtIndex";
            this.txtIndex.Size = new System.Drawing.Size(86, 17);
            this.txtIndex.TabIndex = 42;
            this.txtIndex.Text = "Índice Correção";
            // 
            // txtRate
            // 
            this.txtRate.DataSourceInformation = null;
            this.txtRate.DataType = Obberel.UI.BoDataType.Quantity;
            this.txtRate.Location = new System.Drawing.Point(95, 79);
            this.txtRate.Name = "txtRate";
            this.txtRate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtRate.Properties.Appearance.Options.UseFont = true;
            this.txtRate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtRate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtRate.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtRate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtRate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtRate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtRate.Properties.AutoHeight = false;
            this.txtRate.Properties.DisplayFormat.FormatString = "n2";
            this.txtRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRate.Properties.EditFormat.FormatString = "n2";
            this.txtRate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtRate.Properties.Mask.EditMask = "n2";
            this.txtRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtRate.Properties.ReadOnly = true;
            this.txtRate.Size = new System.Drawing.Size(83, 17);
            this.txtRate.TabIndex = 41;
            // 
            // staticText10
            // 
            this.staticText10.LinkedTo = this.txtRate;
            this.staticText10.Location = new System.Drawing.Point(6, 79);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(89, 17);
            this.staticText10.TabIndex = 40;
            this.staticText10.Text = "Taxa Adicional";
            // 
            // txtSocialLaws
            // 
            this.txtSocialLaws.DataSourceInformation = null;
            this.txtSocialLaws.DataType = Obberel.UI.BoDataType.Quantity;
            this.txtSocialLaws.Location = new System.Drawing.Point(265, 60);
            this.txtSocialLaws.Name = "txtSocialLaws";
            this.txtSocialLaws.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSocialLaws.Properties.Appearance.Options.UseFont = true;
            this.txtSocialLaws.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSocialLaws.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSocialLaws.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSocialLaws.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSocialLaws.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSocialLaws.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtSocialLaws.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSocialLaws.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSocialLaws.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSocialLaws.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSocialLaws.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSocialLaws.Properties.AutoHeight = false;
            this.txtSocialLaws.Properties.DisplayFormat.FormatString = "n2";
            this.txtSocialLaws.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSocialLaws.Properties.EditFormat.FormatString = "n2";
            this.txtSocialLaws.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSocialLaws.Properties.Mask.EditMask = "n2";
            this.txtSocialLaws.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSocialLaws.Properties.ReadOnly = true;
            this.txtSocialLaws.Size = new System.Drawing.Size(89, 17);
            this.txtSocialLaws.TabIndex = 39;
            // 
            // staticText9
            // 
            this.staticText9.LinkedTo = this.txtSocialLaws;
            this.staticText9.Location = new System.Drawing.Point(179, 60);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(86, 17);
            this.staticText9.TabIndex = 38;
            this.staticText9.Text = "% Leis Sociais";
            // 
            // txtBDI
            // 
            this.txtBDI.DataSourceInformation = null;
            this.txtBDI.DataType = Obberel.UI.BoDataType.Quantity;
            this.txtBDI.Location = new System.Drawing.Point(95, 60);
            this.txtBDI.Name = "txtBDI";
            this.txtBDI.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBDI.Properties.Appearance.Options.UseFont = true;
            this.txtBDI.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBDI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBDI.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBDI.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBDI.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBDI.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBDI.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBDI.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBDI.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBDI.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBDI.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBDI.Properties.AutoHeight = false;
            this.txtBDI.Properties.DisplayFormat.FormatString = "n2";
            this.txtBDI.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBDI.Properties.EditFormat.FormatString = "n2";
            this.txtBDI.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBDI.Properties.Mask.EditMask = "n2";
            this.txtBDI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtBDI.Properties.ReadOnly = true;
            this.txtBDI.Size = new System.Drawing.Size(83, 17);
            this.txtBDI.TabIndex = 37;
            // 
            // staticText8
            // 
            this.staticText8.LinkedTo = this.txtBDI;
            this.staticText8.Location = new System.Drawing.Point(6, 60);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(89, 17);
            this.staticText8.TabIndex = 36;
            this.staticText8.Text = "% BDI";
            // 
            // txtValueBudget
            // 
            this.txtValueBudget.DataSourceInformation = null;
            this.txtValueBudget.DataType = Obberel.UI.BoDataType.Sum;
            this.txtValueBudget.Location = new System.Drawing.Point(476, 80);
            this.txtValueBudget.Name = "txtValueBudget";
            this.txtValueBudget.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtValueBudget.Properties.Appearance.Options.UseFont = true;
            this.txtValueBudget.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValueBudget.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValueBudget.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtValueBudget.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtValueBudget.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtValueBudget.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtValueBudget.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtValueBudget.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtValueBudget.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtValueBudget.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtValueBudget.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtValueBudget.Properties.AutoHeight = false;
            this.txtValueBudget.Properties.DisplayFormat.FormatString = "n2";
            this.txtValueBudget.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtValueBudget.Properties.EditFormat.FormatString = "n2";
            this.txtValueBudget.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtValueBudget.Properties.Mask.EditMask = "n2";
            this.txtValueBudget.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValueBudget.Properties.ReadOnly = true;
            this.txtValueBudget.Size = new System.Drawing.Size(140, 17);
            this.txtValueBudget.TabIndex = 35;
            // 
            // staticText7
            // 
            this.staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText7.LinkedTo = this.txtValueBudget;
            this.staticText7.Location = new System.Drawing.Point(370, 80);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(106, 17);
            this.staticText7.TabIndex = 34;
            this.staticText7.Text = "Valor Orçamento";
            // 
            // txtDescription
            // 
            this.txtDescription.DataSourceInformation = null;
            this.txtDescription.Location = new System.Drawing.Point(95, 3);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDescription.Properties.Appearance.Options.UseFont = true;
            this.txtDescription.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDescription.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDescription.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDescription.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDescription.Properties.AutoHeight = false;
            this.txtDescription.Properties.DisplayFormat.FormatString = "f0";
            this.txtDescription.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDescription.Properties.EditFormat.FormatString = "f0";
            this.txtDescription.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDescription.Properties.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(259, 17);
            this.txtDescription.TabIndex = 33;
            // 
            // staticText6
            // 
            this.staticText6.LinkedTo = this.txtDescription;
            this.staticText6.Location = new System.Drawing.Point(6, 3);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(89, 17);
            this.staticText6.TabIndex = 32;
            this.staticText6.Text = "Descrição";
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtCode;
            this.staticText1.Location = new System.Drawing.Point(370, 2);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(106, 17);
            this.staticText1.TabIndex = 23;
            this.staticText1.Text = "Código";
            // 
            // staticText19
            // 
            this.staticText19.Dock = System.Windows.Forms.DockStyle.Left;
            this.staticText19.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText19.LinkedTo = null;
            this.staticText19.Location = new System.Drawing.Point(0, 0);
            this.staticText19.Name = "staticText19";
            this.staticText19.Size = new System.Drawing.Size(0, 308);
            this.staticText19.TabIndex = 132;
            this.staticText19.Text = "Valor total com taxas";
            // 
            // cmdInsertStep
            // 
            this.cmdInsertStep.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdInsertStep.Location = new System.Drawing.Point(544, 279);
            this.cmdInsertStep.Name = "cmdInsertStep";
            this.cmdInsertStep.Size = new System.Drawing.Size(75, 23);
            this.cmdInsertStep.TabIndex = 131;
            this.cmdInsertStep.Text = "Inserir etapa";
            this.cmdInsertStep.Click += new System.EventHandler(this.cmdInsertStep_Click);
            // 
            // grdSteps
            // 
            this.grdSteps.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.grdSteps.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdSteps.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdSteps.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdSteps.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdSteps.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdSteps.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdSteps.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdSteps.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.grdSteps.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdSteps.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdSteps.ContextMenuStrip = this.ctxMenuSteps;
            this.grdSteps.IndicatorWidth = 35;
            this.grdSteps.Location = new System.Drawing.Point(0, 0);
            this.grdSteps.Name = "grdSteps";
            this.grdSteps.OptionsBehavior.DragNodes = true;
            this.grdSteps.Size = new System.Drawing.Size(622, 273);
            this.grdSteps.TabIndex = 0;
            this.grdSteps.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.grdSteps_NodeCellStyle);
            this.grdSteps.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.grdSteps_FocusedNodeChanged);
            this.grdSteps.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.grdSteps_CustomDrawNodeIndicator);
            this.grdSteps.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.grdSteps_CellValueChanged);
            this.grdSteps.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdSteps_DragDrop);
            this.grdSteps.DragEnter += new System.Windows.Forms.DragEventHandler(this.grdSteps_DragEnter);
            this.grdSteps.DragOver += new System.Windows.Forms.DragEventHandler(this.grdSteps_DragOver);
            this.grdSteps.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdSteps_MouseClick);
            // 
            // ctxMenuSteps
            // 
            this.ctxMenuSteps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemNewStep,
            this.menuitemEditStep,
            this.MenuItemDelete,
            this.expandirToolStripMenuItem,
            this.suprimirToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exportarToolStripMenuItem});
            this.ctxMenuSteps.Name = "contextMenu1";
            this.ctxMenuSteps.Size = new System.Drawing.Size(180, 142);
            // 
            // menuitemNewStep
            // 
            this.menuitemNewStep.Name = "menuitemNewStep";
            this.menuitemNewStep.Size = new System.Drawing.Size(179, 22);
            this.menuitemNewStep.Text = "Inserir Etapa Subnível";
            this.menuitemNewStep.Click += new System.EventHandler(this.menuitemNewStep_Click);
            // 
            // menuitemEditStep
            // 
            this.menuitemEditStep.Name = "menuitemEditStep";
            this.menuitemEditStep.Size = new System.Drawing.Size(179, 22);
            this.menuitemEditStep.Text = "Editar";
            this.menuitemEditStep.Click += new System.EventHandler(this.menuitemEditStep_Click);
            // 
            // MenuItemDelete
            // 
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.Size = new System.Drawing.Size(179, 22);
            this.MenuItemDelete.Text = "Excluir";
            this.MenuItemDelete.Click += new System.EventHandler(this.MenuItemDelete_Click);
            // 
            // expandirToolStripMenuItem
            // 
            this.expandirToolStripMenuItem.Name = "expandirToolStripMenuItem";
            this.expandirToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.expandirToolStripMenuItem.Text = "Expandir";
            this.expandirToolStripMenuItem.Click += new System.EventHandler(this.expandirToolStripMenuItem_Click);
            // 
            // suprimirToolStripMenuItem
            // 
            this.suprimirToolStripMenuItem.Name = "suprimirToolStripMenuItem";
            this.suprimirToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.suprimirToolStripMenuItem.Text = "Suprimir";
            this.suprimirToolStripMenuItem.Click += new System.EventHandler(this.suprimirToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // exportarToolStripMenuItem
            // 
            this.exportarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem});
            this.exportarToolStripMenuItem.Name = "exportarToolStripMenuItem";
            this.exportarToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.exportarToolStripMenuItem.Text = "Exportar";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.txtBudgetId);
            this.groupBox2.Controls.Add(this.txtBudgetName);
            this.groupBox2.Controls.Add(this.txtPatternName);
            this.groupBox2.Controls.Add(this.txtPatternId);
            this.groupBox2.Controls.Add(this.staticText12);
            this.groupBox2.Controls.Add(this.lblFilter);
            this.groupBox2.Controls.Add(this.cmdSelectItem);
            this.groupBox2.Controls.Add(this.optInsumo);
            this.groupBox2.Controls.Add(this.optBudget);
            this.groupBox2.Controls.Add(this.optTask);
            this.groupBox2.Controls.Add(this.grdItems);
            this.groupBox2.Controls.Add(this.staticText3);
            this.groupBox2.Controls.Add(this.txtFind);
            this.groupBox2.Location = new System.Drawing.Point(4, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(344, 459);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pesquisar itens";
            // 
            // txtBudgetId
            // 
            this.txtBudgetId.DataSourceInformation = null;
            this.txtBudgetId.Location = new System.Drawing.Point(67, 41);
            this.txtBudgetId.Name = "txtBudgetId";
            this.txtBudgetId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBudgetId.Properties.Appearance.Options.UseFont = true;
            this.txtBudgetId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBudgetId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBudgetId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBudgetId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBudgetId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBudgetId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBudgetId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBudgetId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBudgetId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBudgetId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBudgetId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBudgetId.Properties.AutoHeight = false;
            this.txtBudgetId.Properties.DisplayFormat.FormatString = "f0";
            this.txtBudgetId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBudgetId.Properties.EditFormat.FormatString = "f0";
            this.txtBudgetId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBudgetId.Properties.ReadOnly = true;
            this.txtBudgetId.Size = new System.Drawing.Size(70, 17);
            this.txtBudgetId.TabIndex = 130;
            this.txtBudgetId.Visible = false;
            // 
            // txtBudgetName
            // 
            this.txtBudgetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBudgetName.DataSourceInformation = null;
            this.txtBudgetName.Location = new System.Drawing.Point(140, 41);
            this.txtBudgetName.Name = "txtBudgetName";
            this.txtBudgetName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBudgetName.Properties.Appearance.Options.UseFont = true;
            this.txtBudgetName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBudgetName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBudgetName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBudgetName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBudgetName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBudgetName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBudgetName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBudgetName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBudgetName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBudgetName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBudgetName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBudgetName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBudgetName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBudgetName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBudgetName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBudgetName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBudgetName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBudgetName.Properties.AutoHeight = false;
            this.txtBudgetName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBudgetName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBudgetName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBudgetName.Properties.EditFormat.FormatString = "f0";
            this.txtBudgetName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBudgetName.Size = new System.Drawing.Size(190, 17);
            this.txtBudgetName.TabIndex = 128;
            this.txtBudgetName.Visible = false;
            // 
            // txtPatternName
            // 
            this.txtPatternName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatternName.DataSourceInformation = null;
            this.txtPatternName.Location = new System.Drawing.Point(140, 41);
            this.txtPatternName.Name = "txtPatternName";
            this.txtPatternName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPatternName.Properties.Appearance.Options.UseFont = true;
            this.txtPatternName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPatternName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPatternName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPatternName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPatternName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPatternName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPatternName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPatternName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPatternName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPatternName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPatternName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPatternName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPatternName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPatternName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternName.Properties.AutoHeight = false;
            this.txtPatternName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPatternName.Properties.DisplayFormat.FormatString = "f0";
            this.txtPatternName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternName.Properties.EditFormat.FormatString = "f0";
            this.txtPatternName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternName.Size = new System.Drawing.Size(190, 17);
            this.txtPatternName.TabIndex = 127;
            // 
            // txtPatternId
            // 
            this.txtPatternId.DataSourceInformation = null;
            this.txtPatternId.Location = new System.Drawing.Point(67, 41);
            this.txtPatternId.Name = "txtPatternId";
            this.txtPatternId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPatternId.Properties.Appearance.Options.UseFont = true;
            this.txtPatternId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPatternId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPatternId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPatternId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPatternId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPatternId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPatternId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPatternId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPatternId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPatternId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPatternId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPatternId.Properties.AutoHeight = false;
            this.txtPatternId.Properties.DisplayFormat.FormatString = "f0";
            this.txtPatternId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternId.Properties.EditFormat.FormatString = "f0";
            this.txtPatternId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPatternId.Properties.ReadOnly = true;
            this.txtPatternId.Size = new System.Drawing.Size(70, 17);
            this.txtPatternId.TabIndex = 126;
            // 
            // staticText12
            // 
            this.staticText12.LinkedTo = this.txtFind;
            this.staticText12.Location = new System.Drawing.Point(12, 69);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(55, 17);
            this.staticText12.TabIndex = 113;
            this.staticText12.Text = "Pesquisar";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.DataSourceInformation = null;
            this.txtFind.Location = new System.Drawing.Point(67, 69);
            this.txtFind.Name = "txtFind";
            this.txtFind.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFind.Properties.Appearance.Options.UseFont = true;
            this.txtFind.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFind.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFind.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFind.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFind.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFind.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFind.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFind.Properties.AutoHeight = false;
            this.txtFind.Properties.DisplayFormat.FormatString = "f0";
            this.txtFind.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Properties.EditFormat.FormatString = "f0";
            this.txtFind.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFind.Size = new System.Drawing.Size(271, 17);
            this.txtFind.TabIndex = 0;
            // 
            // lblFilter
            // 
            this.lblFilter.LinkedTo = this.txtPatternId;
            this.lblFilter.Location = new System.Drawing.Point(9, 41);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(58, 17);
            this.lblFilter.TabIndex = 110;
            this.lblFilter.Text = "Padrão";
            // 
            // cmdSelectItem
            // 
            this.cmdSelectItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdSelectItem.Location = new System.Drawing.Point(321, 430);
            this.cmdSelectItem.Name = "cmdSelectItem";
            this.cmdSelectItem.Size = new System.Drawing.Size(75, 23);
            this.cmdSelectItem.TabIndex = 109;
            this.cmdSelectItem.Text = "Selecionar";
            // 
            // optInsumo
            // 
            this.optInsumo.AutoSize = true;
            this.optInsumo.DataSourceInformation = null;
            this.optInsumo.Location = new System.Drawing.Point(142, 18);
            this.optInsumo.Name = "optInsumo";
            this.optInsumo.Size = new System.Drawing.Size(60, 17);
            this.optInsumo.TabIndex = 5;
            this.optInsumo.TabStop = true;
            this.optInsumo.Text = "Insumo";
            this.optInsumo.UseVisualStyleBackColor = true;
            this.optInsumo.CheckedChanged += new System.EventHandler(this.optInsumo_CheckedChanged);
            // 
            // optBudget
            // 
            this.optBudget.AutoSize = true;
            this.optBudget.DataSourceInformation = null;
            this.optBudget.Location = new System.Drawing.Point(65, 18);
            this.optBudget.Name = "optBudget";
            this.optBudget.Size = new System.Drawing.Size(78, 17);
            this.optBudget.TabIndex = 4;
            this.optBudget.Text = "Orçamento";
            this.optBudget.UseVisualStyleBackColor = true;
            this.optBudget.CheckedChanged += new System.EventHandler(this.optBudget_CheckedChanged);
            // 
            // optTask
            // 
            this.optTask.AutoSize = true;
            this.optTask.Checked = true;
            this.optTask.DataSourceInformation = null;
            this.optTask.Location = new System.Drawing.Point(9, 18);
            this.optTask.Name = "optTask";
            this.optTask.Size = new System.Drawing.Size(57, 17);
            this.optTask.TabIndex = 3;
            this.optTask.TabStop = true;
            this.optTask.Text = "Tarefa";
            this.optTask.UseVisualStyleBackColor = true;
            this.optTask.CheckedChanged += new System.EventHandler(this.optTask_CheckedChanged);
            // 
            // grdItems
            // 
            this.grdItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdItems.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdItems.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdItems.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdItems.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdItems.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdItems.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdItems.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdItems.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdItems.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.grdItems.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.grdItems.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdItems.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdItems.Location = new System.Drawing.Point(6, 92);
            this.grdItems.Name = "grdItems";
            this.grdItems.Size = new System.Drawing.Size(332, 332);
            this.grdItems.TabIndex = 2;
            this.grdItems.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.grdItems_NodeCellStyle);
            this.grdItems.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.grdItems_FocusedNodeChanged);
            this.grdItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdItems_MouseDown);
            this.grdItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdItems_MouseMove);
            // 
            // staticText3
            // 
            this.staticText3.LinkedTo = this.txtFind;
            this.staticText3.Location = new System.Drawing.Point(9, 69);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(58, 17);
            this.staticText3.TabIndex = 1;
            this.staticText3.Text = "Pesquisar";
            // 
            // BudgetLineForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 462);
            this.Controls.Add(this.spliContainer1);
            this.Name = "BudgetLineForm";
            this.Text = "Itens do Orçamento";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BudgetLineForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBdi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalLS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrjName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndexCorrection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSocialLaws.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBDI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValueBudget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSteps)).EndInit();
            this.ctxMenuSteps.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBudgetId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBudgetName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatternId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
