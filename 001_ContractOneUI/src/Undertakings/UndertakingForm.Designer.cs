namespace ContractOne.UI.Undertakings
{
    partial class UndertakingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtCode = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtName = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtDate = new Obberel.UI.EditDateTime();
            this.staticText4 = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageGeral = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.cboProductStatusControl = new Obberel.UI.ComboBox();
            this.staticText5 = new Obberel.UI.StaticText();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtCountyName = new Obberel.UI.EditTextButton();
            this.txtStateName = new Obberel.UI.EditTextButton();
            this.txtCountryName = new Obberel.UI.EditTextButton();
            this.staticText16 = new Obberel.UI.StaticText();
            this.txtAddress = new Obberel.UI.EditText();
            this.staticText14 = new Obberel.UI.StaticText();
            this.txtBlock = new Obberel.UI.EditText();
            this.staticText18 = new Obberel.UI.StaticText();
            this.txtCompletion = new Obberel.UI.EditText();
            this.staticText17 = new Obberel.UI.StaticText();
            this.txtNumber = new Obberel.UI.EditText();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtCounty = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.txtState = new Obberel.UI.EditText();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtCountry = new Obberel.UI.EditText();
            this.tabPageFilial = new DevExpress.XtraTab.XtraTabPage();
            this.gridUndBusinessPlace = new Obberel.UI.DataGrid();
            this.viewUndBusinessPlace = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.btnAdmProducts = new Obberel.UI.Button();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtCep = new Obberel.UI.EditText();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageGeral.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProductStatusControl.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountryName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompletion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCounty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountry.Properties)).BeginInit();
            this.tabPageFilial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUndBusinessPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndBusinessPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCep.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.txtCode;
            this.staticText1.Location = new System.Drawing.Point(12, 9);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(74, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Código";
            // 
            // txtCode
            // 
            this.txtCode.DataSourceInformation = null;
            this.txtCode.Location = new System.Drawing.Point(86, 9);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCode.Properties.Appearance.Options.UseFont = true;
            this.txtCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCode.Properties.AutoHeight = false;
            this.txtCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Properties.EditFormat.FormatString = "f0";
            this.txtCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCode.Size = new System.Drawing.Size(92, 17);
            this.txtCode.TabIndex = 1;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.txtName;
            this.staticText2.Location = new System.Drawing.Point(12, 27);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(74, 17);
            this.staticText2.TabIndex = 1;
            this.staticText2.Text = "Nome";
            // 
            // txtName
            // 
            this.txtName.DataSourceInformation = null;
            this.txtName.Location = new System.Drawing.Point(86, 27);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtName.Properties.Appearance.Options.UseFont = true;
            this.txtName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtName.Properties.AutoHeight = false;
            this.txtName.Properties.DisplayFormat.FormatString = "f0";
            this.txtName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Properties.EditFormat.FormatString = "f0";
            this.txtName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtName.Size = new System.Drawing.Size(257, 17);
            this.txtName.TabIndex = 2;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText3.LinkedTo = this.txtDate;
            this.staticText3.Location = new System.Drawing.Point(370, 6);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(74, 20);
            this.staticText3.TabIndex = 4;
            this.staticText3.Text = "Data";
            // 
            // txtDate
            // 
            this.txtDate.DataSourceInformation = null;
            this.txtDate.EditValue = null;
            this.txtDate.Enabled = false;
            this.txtDate.Location = new System.Drawing.Point(444, 6);
            this.txtDate.Name = "txtDate";
            this.txtDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDate.Size = new System.Drawing.Size(121, 20);
            this.txtDate.TabIndex = 16;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText4.LinkedTo = this.cboStatus;
            this.staticText4.Location = new System.Drawing.Point(370, 27);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(74, 17);
            this.staticText4.TabIndex = 6;
            this.staticText4.Text = "Status";
            // 
            // cboStatus
            // 
            this.cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(444, 27);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboStatus.Size = new System.Drawing.Size(121, 17);
            this.cboStatus.TabIndex = 17;
            this.cboStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(12, 62);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageGeral;
            this.tabControl1.Size = new System.Drawing.Size(561, 272);
            this.tabControl1.TabIndex = 8;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGeral,
            this.tabPageFilial});
            // 
            // tabPageGeral
            // 
            this.tabPageGeral.Controls.Add(this.groupBox2);
            this.tabPageGeral.Controls.Add(this.groupBox1);
            this.tabPageGeral.Name = "tabPageGeral";
            this.tabPageGeral.Size = new System.Drawing.Size(554, 245);
            this.tabPageGeral.Text = "Geral";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cboProductStatusControl);
            this.groupBox2.Controls.Add(this.staticText5);
            this.groupBox2.Location = new System.Drawing.Point(3, 173);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(548, 60);
            this.groupBox2.TabIndex = 119;
            this.groupBox2.TabStop = false;
            // 
            // cboProductStatusControl
            // 
            this.cboProductStatusControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProductStatusControl.DataSourceInformation = null;
            this.cboProductStatusControl.Location = new System.Drawing.Point(163, 19);
            this.cboProductStatusControl.Name = "cboProductStatusControl";
            this.cboProductStatusControl.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboProductStatusControl.Properties.Appearance.Options.UseFont = true;
            this.cboProductStatusControl.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboProductStatusControl.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboProductStatusControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboProductStatusControl.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboProductStatusControl.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboProductStatusControl.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboProductStatusControl.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboProductStatusControl.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboProductStatusControl.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboProductStatusControl.Properties.AutoHeight = false;
            this.cboProductStatusControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboProductStatusControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboProductStatusControl.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cboProductStatusControl.Size = new System.Drawing.Size(372, 17);
            this.cboProductStatusControl.TabIndex = 118;
            this.cboProductStatusControl.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText5.LinkedTo = this.cboProductStatusControl;
            this.staticText5.Location = new System.Drawing.Point(10, 19);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(153, 17);
            this.staticText5.TabIndex = 117;
            this.staticText5.Text = "Controlar Status do Produto";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.staticText6);
            this.groupBox1.Controls.Add(this.txtCep);
            this.groupBox1.Controls.Add(this.txtCountyName);
            this.groupBox1.Controls.Add(this.txtStateName);
            this.groupBox1.Controls.Add(this.txtCountryName);
            this.groupBox1.Controls.Add(this.staticText16);
            this.groupBox1.Controls.Add(this.staticText14);
            this.groupBox1.Controls.Add(this.staticText18);
            this.groupBox1.Controls.Add(this.staticText17);
            this.groupBox1.Controls.Add(this.staticText12);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.txtCompletion);
            this.groupBox1.Controls.Add(this.txtNumber);
            this.groupBox1.Controls.Add(this.txtBlock);
            this.groupBox1.Controls.Add(this.txtCounty);
            this.groupBox1.Controls.Add(this.staticText11);
            this.groupBox1.Controls.Add(this.txtState);
            this.groupBox1.Controls.Add(this.staticText9);
            this.groupBox1.Controls.Add(this.txtCountry);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(548, 173);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Endereço";
            // 
            // txtCountyName
            // 
            this.txtCountyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCountyName.DataSourceInformation = null;
            this.txtCountyName.Location = new System.Drawing.Point(194, 57);
            this.txtCountyName.Name = "txtCountyName";
            this.txtCountyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCountyName.Properties.Appearance.Options.UseFont = true;
            this.txtCountyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCountyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCountyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCountyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCountyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCountyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCountyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCountyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCountyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCountyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCountyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCountyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountyName.Properties.AutoHeight = false;
            this.txtCountyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCountyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCountyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountyName.Properties.EditFormat.FormatString = "f0";
            this.txtCountyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountyName.Size = new System.Drawing.Size(341, 17);
            this.txtCountyName.TabIndex = 122;
            // 
            // txtStateName
            // 
            this.txtStateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStateName.DataSourceInformation = null;
            this.txtStateName.Location = new System.Drawing.Point(194, 39);
            this.txtStateName.Name = "txtStateName";
            this.txtStateName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtStateName.Properties.Appearance.Options.UseFont = true;
            this.txtStateName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStateName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtStateName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtStateName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtStateName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStateName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtStateName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtStateName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtStateName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStateName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtStateName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtStateName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtStateName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStateName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStateName.Properties.AutoHeight = false;
            this.txtStateName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStateName.Properties.DisplayFormat.FormatString = "f0";
            this.txtStateName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStateName.Properties.EditFormat.FormatString = "f0";
            this.txtStateName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStateName.Size = new System.Drawing.Size(341, 17);
            this.txtStateName.TabIndex = 120;
            // 
            // txtCountryName
            // 
            this.txtCountryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCountryName.DataSourceInformation = null;
            this.txtCountryName.Location = new System.Drawing.Point(194, 21);
            this.txtCountryName.Name = "txtCountryName";
            this.txtCountryName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCountryName.Properties.Appearance.Options.UseFont = true;
            this.txtCountryName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCountryName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountryName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountryName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCountryName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCountryName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCountryName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountryName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCountryName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCountryName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCountryName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCountryName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountryName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountryName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCountryName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCountryName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCountryName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountryName.Properties.AutoHeight = false;
            this.txtCountryName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCountryName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCountryName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountryName.Properties.EditFormat.FormatString = "f0";
            this.txtCountryName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountryName.Size = new System.Drawing.Size(341, 17);
            this.txtCountryName.TabIndex = 118;
            // 
            // staticText16
            // 
            this.staticText16.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText16.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText16.LinkedTo = this.txtAddress;
            this.staticText16.Location = new System.Drawing.Point(10, 93);
            this.staticText16.Name = "staticText16";
            this.staticText16.Size = new System.Drawing.Size(91, 17);
            this.staticText16.TabIndex = 133;
            this.staticText16.Text = "Endereço";
            // 
            // txtAddress
            // 
            this.txtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddress.DataSourceInformation = null;
            this.txtAddress.Location = new System.Drawing.Point(101, 93);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtAddress.Properties.Appearance.Options.UseFont = true;
            this.txtAddress.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAddress.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtAddress.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAddress.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtAddress.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtAddress.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtAddress.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtAddress.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtAddress.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtAddress.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtAddress.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtAddress.Properties.AutoHeight = false;
            this.txtAddress.Properties.DisplayFormat.FormatString = "n0";
            this.txtAddress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAddress.Properties.EditFormat.FormatString = "n0";
            this.txtAddress.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAddress.Size = new System.Drawing.Size(434, 17);
            this.txtAddress.TabIndex = 124;
            // 
            // staticText14
            // 
            this.staticText14.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText14.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText14.LinkedTo = this.txtBlock;
            this.staticText14.Location = new System.Drawing.Point(11, 75);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(90, 17);
            this.staticText14.TabIndex = 128;
            this.staticText14.Text = "Bairro";
            // 
            // txtBlock
            // 
            this.txtBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlock.DataSourceInformation = null;
            this.txtBlock.Location = new System.Drawing.Point(101, 75);
            this.txtBlock.Name = "txtBlock";
            this.txtBlock.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBlock.Properties.Appearance.Options.UseFont = true;
            this.txtBlock.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBlock.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBlock.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBlock.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBlock.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBlock.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBlock.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBlock.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBlock.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBlock.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBlock.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBlock.Properties.AutoHeight = false;
            this.txtBlock.Properties.DisplayFormat.FormatString = "n0";
            this.txtBlock.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBlock.Properties.EditFormat.FormatString = "n0";
            this.txtBlock.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBlock.Size = new System.Drawing.Size(434, 17);
            this.txtBlock.TabIndex = 123;
            // 
            // staticText18
            // 
            this.staticText18.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText18.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText18.LinkedTo = this.txtCompletion;
            this.staticText18.Location = new System.Drawing.Point(10, 111);
            this.staticText18.Name = "staticText18";
            this.staticText18.Size = new System.Drawing.Size(91, 17);
            this.staticText18.TabIndex = 127;
            this.staticText18.Text = "Complemento";
            // 
            // txtCompletion
            // 
            this.txtCompletion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompletion.DataSourceInformation = null;
            this.txtCompletion.Location = new System.Drawing.Point(101, 111);
            this.txtCompletion.Name = "txtCompletion";
            this.txtCompletion.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompletion.Properties.Appearance.Options.UseFont = true;
            this.txtCompletion.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompletion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompletion.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompletion.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompletion.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompletion.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompletion.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompletion.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompletion.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompletion.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompletion.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompletion.Properties.AutoHeight = false;
            this.txtCompletion.Properties.DisplayFormat.FormatString = "n0";
            this.txtCompletion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompletion.Properties.EditFormat.FormatString = "n0";
            this.txtCompletion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompletion.Properties.MaxLength = 25;
            this.txtCompletion.Size = new System.Drawing.Size(434, 17);
            this.txtCompletion.TabIndex = 125;
            // 
            // staticText17
            // 
            this.staticText17.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText17.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText17.LinkedTo = this.txtNumber;
            this.staticText17.Location = new System.Drawing.Point(10, 129);
            this.staticText17.Name = "staticText17";
            this.staticText17.Size = new System.Drawing.Size(91, 17);
            this.staticText17.TabIndex = 129;
            this.staticText17.Text = "Número";
            // 
            // txtNumber
            // 
            this.txtNumber.DataSourceInformation = null;
            this.txtNumber.Location = new System.Drawing.Point(101, 129);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNumber.Properties.Appearance.Options.UseFont = true;
            this.txtNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNumber.Properties.AutoHeight = false;
            this.txtNumber.Properties.DisplayFormat.FormatString = "n0";
            this.txtNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNumber.Properties.EditFormat.FormatString = "n0";
            this.txtNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNumber.Size = new System.Drawing.Size(92, 17);
            this.txtNumber.TabIndex = 126;
            // 
            // staticText12
            // 
            this.staticText12.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText12.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText12.LinkedTo = this.txtCounty;
            this.staticText12.Location = new System.Drawing.Point(11, 57);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(90, 17);
            this.staticText12.TabIndex = 130;
            this.staticText12.Text = "Município";
            // 
            // txtCounty
            // 
            this.txtCounty.DataSourceInformation = null;
            this.txtCounty.Location = new System.Drawing.Point(101, 57);
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCounty.Properties.Appearance.Options.UseFont = true;
            this.txtCounty.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCounty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCounty.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCounty.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCounty.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCounty.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCounty.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCounty.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCounty.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCounty.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCounty.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCounty.Properties.AutoHeight = false;
            this.txtCounty.Properties.DisplayFormat.FormatString = "n0";
            this.txtCounty.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCounty.Properties.EditFormat.FormatString = "n0";
            this.txtCounty.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCounty.Size = new System.Drawing.Size(92, 17);
            this.txtCounty.TabIndex = 121;
            // 
            // staticText11
            // 
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText11.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText11.LinkedTo = this.txtState;
            this.staticText11.Location = new System.Drawing.Point(11, 39);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(90, 17);
            this.staticText11.TabIndex = 132;
            this.staticText11.Text = "Estado (UF)";
            // 
            // txtState
            // 
            this.txtState.DataSourceInformation = null;
            this.txtState.Location = new System.Drawing.Point(101, 39);
            this.txtState.Name = "txtState";
            this.txtState.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtState.Properties.Appearance.Options.UseFont = true;
            this.txtState.Properties.Appearance.Options.UseTextOptions = true;
            this.txtState.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtState.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtState.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtState.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtState.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtState.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtState.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtState.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtState.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtState.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtState.Properties.AutoHeight = false;
            this.txtState.Properties.DisplayFormat.FormatString = "n0";
            this.txtState.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtState.Properties.EditFormat.FormatString = "n0";
            this.txtState.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtState.Properties.MaxLength = 2;
            this.txtState.Size = new System.Drawing.Size(92, 17);
            this.txtState.TabIndex = 119;
            // 
            // staticText9
            // 
            this.staticText9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText9.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText9.LinkedTo = this.txtCountry;
            this.staticText9.Location = new System.Drawing.Point(11, 21);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(90, 17);
            this.staticText9.TabIndex = 131;
            this.staticText9.Text = "País";
            // 
            // txtCountry
            // 
            this.txtCountry.DataSourceInformation = null;
            this.txtCountry.Location = new System.Drawing.Point(101, 21);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCountry.Properties.Appearance.Options.UseFont = true;
            this.txtCountry.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCountry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCountry.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountry.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCountry.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCountry.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCountry.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCountry.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCountry.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCountry.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCountry.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCountry.Properties.AutoHeight = false;
            this.txtCountry.Properties.DisplayFormat.FormatString = "n0";
            this.txtCountry.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountry.Properties.EditFormat.FormatString = "n0";
            this.txtCountry.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCountry.Size = new System.Drawing.Size(92, 17);
            this.txtCountry.TabIndex = 117;
            // 
            // tabPageFilial
            // 
            this.tabPageFilial.Controls.Add(this.gridUndBusinessPlace);
            this.tabPageFilial.Name = "tabPageFilial";
            this.tabPageFilial.Size = new System.Drawing.Size(554, 245);
            this.tabPageFilial.Text = "Filiais";
            // 
            // gridUndBusinessPlace
            // 
            this.gridUndBusinessPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUndBusinessPlace.DontSavePosition = false;
            this.gridUndBusinessPlace.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridUndBusinessPlace.Location = new System.Drawing.Point(0, 0);
            this.gridUndBusinessPlace.MainView = this.viewUndBusinessPlace;
            this.gridUndBusinessPlace.Name = "gridUndBusinessPlace";
            this.gridUndBusinessPlace.Size = new System.Drawing.Size(554, 245);
            this.gridUndBusinessPlace.TabIndex = 0;
            this.gridUndBusinessPlace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUndBusinessPlace});
            // 
            // viewUndBusinessPlace
            // 
            this.viewUndBusinessPlace.GridControl = this.gridUndBusinessPlace;
            this.viewUndBusinessPlace.Name = "viewUndBusinessPlace";
            this.viewUndBusinessPlace.OptionsView.ShowDetailButtons = false;
            this.viewUndBusinessPlace.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 350);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 13;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(93, 350);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // btnAdmProducts
            // 
            this.btnAdmProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdmProducts.Location = new System.Drawing.Point(404, 350);
            this.btnAdmProducts.Name = "btnAdmProducts";
            this.btnAdmProducts.Size = new System.Drawing.Size(164, 23);
            this.btnAdmProducts.TabIndex = 15;
            this.btnAdmProducts.Text = "Administração de Produtos";
            this.btnAdmProducts.Visible = false;
            this.btnAdmProducts.Click += new System.EventHandler(this.btnAdmProducts_Click);
            // 
            // staticText6
            // 
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText6.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText6.LinkedTo = this.txtCep;
            this.staticText6.Location = new System.Drawing.Point(10, 147);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(91, 17);
            this.staticText6.TabIndex = 135;
            this.staticText6.Text = "CEP";
            // 
            // txtCep
            // 
            this.txtCep.DataSourceInformation = null;
            this.txtCep.Location = new System.Drawing.Point(101, 147);
            this.txtCep.Name = "txtCep";
            this.txtCep.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCep.Properties.Appearance.Options.UseFont = true;
            this.txtCep.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCep.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCep.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCep.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCep.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCep.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCep.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCep.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCep.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCep.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCep.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCep.Properties.AutoHeight = false;
            this.txtCep.Properties.Mask.EditMask = "\\d{5}-?\\d{3}";
            this.txtCep.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCep.Properties.Mask.ShowPlaceHolders = false;
            this.txtCep.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCep.Size = new System.Drawing.Size(92, 17);
            this.txtCep.TabIndex = 134;
            // 
            // UndertakingForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 385);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.btnAdmProducts);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.staticText1);
            this.IconOptions.ShowIcon = false;
            this.Name = "UndertakingForm";
            this.Text = "Empreendimento";
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeral.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboProductStatusControl.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCountyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountryName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompletion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCounty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountry.Properties)).EndInit();
            this.tabPageFilial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUndBusinessPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUndBusinessPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCep.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText txtCode;
        private Obberel.UI.EditText txtName;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageGeral;
        private DevExpress.XtraTab.XtraTabPage tabPageFilial;
        private Obberel.UI.DataGrid gridUndBusinessPlace;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUndBusinessPlace;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button btnAdmProducts;
        private Obberel.UI.EditDateTime txtDate;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditTextButton txtCountyName;
        private Obberel.UI.EditTextButton txtStateName;
        private Obberel.UI.EditTextButton txtCountryName;
        private Obberel.UI.StaticText staticText16;
        private Obberel.UI.EditText txtAddress;
        private Obberel.UI.StaticText staticText14;
        private Obberel.UI.EditText txtBlock;
        private Obberel.UI.StaticText staticText18;
        private Obberel.UI.EditText txtCompletion;
        private Obberel.UI.StaticText staticText17;
        private Obberel.UI.EditText txtNumber;
        private Obberel.UI.StaticText staticText12;
        private Obberel.UI.EditText txtCounty;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.EditText txtState;
        private Obberel.UI.StaticText staticText9;
        private Obberel.UI.EditText txtCountry;
        private Obberel.UI.ComboBox cboProductStatusControl;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditText txtCep;
    }
}
