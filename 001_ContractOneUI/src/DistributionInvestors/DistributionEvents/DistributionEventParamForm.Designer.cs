namespace ContractOne.UI.DistributionInvestors.DistributionEvents
{
    partial class DistributionEventParamForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.EditText nameEd;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditText releaseTypeEd;
        private Obberel.UI.StaticText staticText11;
        private Obberel.UI.StaticText staticText12;
        private Obberel.UI.EditTextButton releaseTypeNameEd;
        private Obberel.UI.EditTextButton fileSpreadSheetEd;
        private Obberel.UI.LinkedButton lnkTransaction;
        private Obberel.UI.LinkedButton lnkReleaseType;
        private Obberel.UI.EditText lineIdEd;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.EditDateTime referenceDateEd;
        private DevExpress.XtraEditors.TextEdit installmentsEd;
        private DevExpress.XtraEditors.TextEdit eventValueEd;
        private Obberel.UI.ComboBox cboOrigin;
        private Obberel.UI.EditText contractEd;
        private Obberel.UI.StaticText staticText6;
        private Obberel.UI.EditTextButton contractNameEd;
        private Obberel.UI.LinkedButton lnkContract;
        private DevExpress.XtraEditors.ButtonEdit transacaoIdEd;
        private Obberel.UI.EditTextButton longNameEd;
        private Obberel.UI.EditTextButton shortNameEd;
        private System.Windows.Forms.LinkLabel linkLabelSheet;
        private Obberel.UI.StaticText staticText8;
        private Obberel.UI.ComboBox cbUndertaking;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer do Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameEd = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            this.btnCancel = new Obberel.UI.Button();
            this.staticText7 = new Obberel.UI.StaticText();
            this.cboOrigin = new Obberel.UI.ComboBox();
            this.releaseTypeEd = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.transacaoIdEd = new DevExpress.XtraEditors.ButtonEdit();
            this.staticText12 = new Obberel.UI.StaticText();
            this.fileSpreadSheetEd = new Obberel.UI.EditTextButton();
            this.releaseTypeNameEd = new Obberel.UI.EditTextButton();
            this.shortNameEd = new Obberel.UI.EditTextButton();
            this.lnkTransaction = new Obberel.UI.LinkedButton();
            this.lnkReleaseType = new Obberel.UI.LinkedButton();
            this.lineIdEd = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.eventValueEd = new DevExpress.XtraEditors.TextEdit();
            this.staticText3 = new Obberel.UI.StaticText();
            this.installmentsEd = new DevExpress.XtraEditors.TextEdit();
            this.staticText5 = new Obberel.UI.StaticText();
            this.referenceDateEd = new Obberel.UI.EditDateTime();
            this.contractEd = new Obberel.UI.EditText();
            this.staticText6 = new Obberel.UI.StaticText();
            this.contractNameEd = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.longNameEd = new Obberel.UI.EditTextButton();
            this.linkLabelSheet = new System.Windows.Forms.LinkLabel();
            this.staticText8 = new Obberel.UI.StaticText();
            this.cbUndertaking = new Obberel.UI.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.nameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseTypeEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transacaoIdEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSpreadSheetEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseTypeNameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortNameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineIdEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventValueEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installmentsEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceDateEd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceDateEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractNameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.longNameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUndertaking.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // nameEd
            // 
            this.nameEd.DataSourceInformation = null;
            this.nameEd.DecimalPlaces = 0;
            this.nameEd.Location = new System.Drawing.Point(138, 153);
            this.nameEd.Name = "nameEd";
            this.nameEd.Properties.AllowMouseWheel = false;
            this.nameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.nameEd.Properties.Appearance.Options.UseFont = true;
            this.nameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.nameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.nameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.nameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.nameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.nameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.nameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.nameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.nameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.nameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.nameEd.Properties.AutoHeight = false;
            this.nameEd.Properties.DisplayFormat.FormatString = "f0";
            this.nameEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nameEd.Properties.EditFormat.FormatString = "f0";
            this.nameEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nameEd.Size = new System.Drawing.Size(368, 17);
            this.nameEd.TabIndex = 13;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText4.LinkedTo = this.nameEd;
            this.staticText4.Location = new System.Drawing.Point(12, 153);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(126, 17);
            this.staticText4.TabIndex = 21;
            this.staticText4.Text = "Descrição";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 229);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 16;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(93, 229);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // staticText7
            // 
            this.staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText7.LinkedTo = this.cboOrigin;
            this.staticText7.Location = new System.Drawing.Point(12, 5);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(126, 17);
            this.staticText7.TabIndex = 0;
            this.staticText7.Text = "Origem";
            // 
            // cboOrigin
            // 
            this.cboOrigin.DataSourceInformation = null;
            this.cboOrigin.Location = new System.Drawing.Point(138, 5);
            this.cboOrigin.Name = "cboOrigin";
            this.cboOrigin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboOrigin.Properties.Appearance.Options.UseFont = true;
            this.cboOrigin.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboOrigin.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboOrigin.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboOrigin.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboOrigin.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboOrigin.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboOrigin.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboOrigin.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboOrigin.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboOrigin.Properties.AutoHeight = false;
            this.cboOrigin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboOrigin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboOrigin.ShowTextCombo = Obberel.UI.eShowTextCombo.Yes;
            this.cboOrigin.Size = new System.Drawing.Size(370, 17);
            this.cboOrigin.TabIndex = 0;
            this.cboOrigin.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // releaseTypeEd
            // 
            this.releaseTypeEd.DataSourceInformation = null;
            this.releaseTypeEd.DecimalPlaces = 0;
            this.releaseTypeEd.Location = new System.Drawing.Point(138, 23);
            this.releaseTypeEd.Name = "releaseTypeEd";
            this.releaseTypeEd.Properties.AllowMouseWheel = false;
            this.releaseTypeEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.releaseTypeEd.Properties.Appearance.Options.UseFont = true;
            this.releaseTypeEd.Properties.Appearance.Options.UseTextOptions = true;
            this.releaseTypeEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.releaseTypeEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.releaseTypeEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.releaseTypeEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.releaseTypeEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.releaseTypeEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.releaseTypeEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.releaseTypeEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.releaseTypeEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.releaseTypeEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.releaseTypeEd.Properties.AutoHeight = false;
            this.releaseTypeEd.Properties.DisplayFormat.FormatString = "f0";
            this.releaseTypeEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.releaseTypeEd.Properties.EditFormat.FormatString = "f0";
            this.releaseTypeEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.releaseTypeEd.Size = new System.Drawing.Size(78, 17);
            this.releaseTypeEd.TabIndex = 1;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText2.LinkedTo = this.releaseTypeEd;
            this.staticText2.Location = new System.Drawing.Point(12, 23);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(126, 17);
            this.staticText2.TabIndex = 2;
            this.staticText2.Text = "Tipo de Lançamento";
            // 
            // staticText11
            // 
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText11.LinkedTo = this.transacaoIdEd;
            this.staticText11.Location = new System.Drawing.Point(12, 99);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(126, 17);
            this.staticText11.TabIndex = 12;
            this.staticText11.Text = "Lançamento Contábil";
            // 
            // transacaoIdEd
            // 
            this.transacaoIdEd.Location = new System.Drawing.Point(138, 99);
            this.transacaoIdEd.Name = "transacaoIdEd";
            this.transacaoIdEd.Properties.AllowMouseWheel = false;
            this.transacaoIdEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.transacaoIdEd.Properties.Appearance.Options.UseFont = true;
            this.transacaoIdEd.Properties.Appearance.Options.UseTextOptions = true;
            this.transacaoIdEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.transacaoIdEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.transacaoIdEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.transacaoIdEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.transacaoIdEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.transacaoIdEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.transacaoIdEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.transacaoIdEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.transacaoIdEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.transacaoIdEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.transacaoIdEd.Properties.AutoHeight = false;
            this.transacaoIdEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.transacaoIdEd.Properties.DisplayFormat.FormatString = "f0";
            this.transacaoIdEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.transacaoIdEd.Properties.EditFormat.FormatString = "f0";
            this.transacaoIdEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.transacaoIdEd.Size = new System.Drawing.Size(78, 17);
            this.transacaoIdEd.TabIndex = 7;
            this.transacaoIdEd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transacaoNameEd_ButtonClick);
            this.transacaoIdEd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.transacaoIdEd_KeyPress);
            // 
            // staticText12
            // 
            this.staticText12.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText12.LinkedTo = this.fileSpreadSheetEd;
            this.staticText12.Location = new System.Drawing.Point(12, 171);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(126, 17);
            this.staticText12.TabIndex = 23;
            this.staticText12.Text = "Arquivo Planilha";
            // 
            // fileSpreadSheetEd
            // 
            this.fileSpreadSheetEd.DataSourceInformation = null;
            this.fileSpreadSheetEd.Location = new System.Drawing.Point(138, 171);
            this.fileSpreadSheetEd.Name = "fileSpreadSheetEd";
            this.fileSpreadSheetEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.fileSpreadSheetEd.Properties.Appearance.Options.UseFont = true;
            this.fileSpreadSheetEd.Properties.Appearance.Options.UseTextOptions = true;
            this.fileSpreadSheetEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fileSpreadSheetEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.fileSpreadSheetEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.fileSpreadSheetEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fileSpreadSheetEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.fileSpreadSheetEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fileSpreadSheetEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.fileSpreadSheetEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.fileSpreadSheetEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.fileSpreadSheetEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.fileSpreadSheetEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fileSpreadSheetEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.fileSpreadSheetEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.fileSpreadSheetEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.fileSpreadSheetEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.fileSpreadSheetEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.fileSpreadSheetEd.Properties.AutoHeight = false;
            this.fileSpreadSheetEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { Image = global::ContractOne.UI.Properties.Resources.ChooseFromLstBtn }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.fileSpreadSheetEd.Properties.DisplayFormat.FormatString = "f0";
            this.fileSpreadSheetEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fileSpreadSheetEd.Properties.EditFormat.FormatString = "f0";
            this.fileSpreadSheetEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fileSpreadSheetEd.Size = new System.Drawing.Size(368, 17);
            this.fileSpreadSheetEd.TabIndex = 14;
            this.fileSpreadSheetEd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.fileSpreadSheetEd_ButtonClick);
            // 
            // releaseTypeNameEd
            // 
            this.releaseTypeNameEd.DataSourceInformation = null;
            this.releaseTypeNameEd.Location = new System.Drawing.Point(218, 23);
            this.releaseTypeNameEd.Name = "releaseTypeNameEd";
            this.releaseTypeNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.releaseTypeNameEd.Properties.Appearance.Options.UseFont = true;
            this.releaseTypeNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.releaseTypeNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.releaseTypeNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.releaseTypeNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.releaseTypeNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.releaseTypeNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.releaseTypeNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.releaseTypeNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.releaseTypeNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.releaseTypeNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.releaseTypeNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.releaseTypeNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.releaseTypeNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.releaseTypeNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.releaseTypeNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.releaseTypeNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.releaseTypeNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.releaseTypeNameEd.Properties.AutoHeight = false;
            this.releaseTypeNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.releaseTypeNameEd.Properties.DisplayFormat.FormatString = "f0";
            this.releaseTypeNameEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.releaseTypeNameEd.Properties.EditFormat.FormatString = "f0";
            this.releaseTypeNameEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.releaseTypeNameEd.Size = new System.Drawing.Size(290, 17);
            this.releaseTypeNameEd.TabIndex = 2;
            // 
            // shortNameEd
            // 
            this.shortNameEd.DataSourceInformation = null;
            this.shortNameEd.Location = new System.Drawing.Point(294, 99);
            this.shortNameEd.Name = "shortNameEd";
            this.shortNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.shortNameEd.Properties.Appearance.Options.UseFont = true;
            this.shortNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.shortNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.shortNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.shortNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.shortNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.shortNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.shortNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.shortNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.shortNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.shortNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.shortNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.shortNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.shortNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.shortNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.shortNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.shortNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.shortNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.shortNameEd.Properties.AutoHeight = false;
            this.shortNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, new DevExpress.XtraEditors.Controls.EditorButtonImageOptions() { Image = global::ContractOne.UI.Properties.Resources.ChooseFromLstBtn }, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.shortNameEd.Size = new System.Drawing.Size(212, 17);
            this.shortNameEd.TabIndex = 9;
            this.shortNameEd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transacaoNameEd_ButtonClick);
            this.shortNameEd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.transacaoIdEd_KeyPress);
            // 
            // lnkTransaction
            // 
            this.lnkTransaction.LinkedTo = null;
            this.lnkTransaction.Location = new System.Drawing.Point(118, 99);
            this.lnkTransaction.Name = "lnkTransaction";
            this.lnkTransaction.Size = new System.Drawing.Size(20, 14);
            this.lnkTransaction.TabIndex = 13;
            this.lnkTransaction.Text = "linkedButton1";
            // 
            // lnkReleaseType
            // 
            this.lnkReleaseType.LinkedTo = null;
            this.lnkReleaseType.Location = new System.Drawing.Point(118, 23);
            this.lnkReleaseType.Name = "lnkReleaseType";
            this.lnkReleaseType.Size = new System.Drawing.Size(20, 14);
            this.lnkReleaseType.TabIndex = 3;
            this.lnkReleaseType.Text = "linkedButton1";
            // 
            // lineIdEd
            // 
            this.lineIdEd.DataSourceInformation = null;
            this.lineIdEd.DecimalPlaces = 0;
            this.lineIdEd.Location = new System.Drawing.Point(216, 99);
            this.lineIdEd.Name = "lineIdEd";
            this.lineIdEd.Properties.AllowMouseWheel = false;
            this.lineIdEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.lineIdEd.Properties.Appearance.Options.UseFont = true;
            this.lineIdEd.Properties.Appearance.Options.UseTextOptions = true;
            this.lineIdEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lineIdEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.lineIdEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lineIdEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lineIdEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.lineIdEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.lineIdEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.lineIdEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.lineIdEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.lineIdEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.lineIdEd.Properties.AutoHeight = false;
            this.lineIdEd.Properties.DisplayFormat.FormatString = "f0";
            this.lineIdEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lineIdEd.Properties.EditFormat.FormatString = "f0";
            this.lineIdEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lineIdEd.Size = new System.Drawing.Size(76, 17);
            this.lineIdEd.TabIndex = 8;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText1.LinkedTo = this.eventValueEd;
            this.staticText1.Location = new System.Drawing.Point(12, 117);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(126, 17);
            this.staticText1.TabIndex = 17;
            this.staticText1.Text = "Valor Total Evento";
            // 
            // eventValueEd
            // 
            this.eventValueEd.Location = new System.Drawing.Point(138, 117);
            this.eventValueEd.Name = "eventValueEd";
            this.eventValueEd.Properties.AllowMouseWheel = false;
            this.eventValueEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.eventValueEd.Properties.Appearance.Options.UseFont = true;
            this.eventValueEd.Properties.Appearance.Options.UseTextOptions = true;
            this.eventValueEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.eventValueEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.eventValueEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.eventValueEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.eventValueEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.eventValueEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.eventValueEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.eventValueEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.eventValueEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.eventValueEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.eventValueEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.eventValueEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.eventValueEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.eventValueEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.eventValueEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.eventValueEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.eventValueEd.Properties.AutoHeight = false;
            this.eventValueEd.Properties.DisplayFormat.FormatString = "n2";
            this.eventValueEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.eventValueEd.Properties.EditFormat.FormatString = "n2";
            this.eventValueEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.eventValueEd.Properties.Mask.EditMask = "n2";
            this.eventValueEd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.eventValueEd.Size = new System.Drawing.Size(78, 17);
            this.eventValueEd.TabIndex = 10;
            // 
            // staticText3
            // 
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText3.LinkedTo = this.installmentsEd;
            this.staticText3.Location = new System.Drawing.Point(12, 135);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(126, 17);
            this.staticText3.TabIndex = 19;
            this.staticText3.Text = "Qtd. Parcelas";
            // 
            // installmentsEd
            // 
            this.installmentsEd.EditValue = "";
            this.installmentsEd.Location = new System.Drawing.Point(138, 135);
            this.installmentsEd.Name = "installmentsEd";
            this.installmentsEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.installmentsEd.Properties.Appearance.Options.UseFont = true;
            this.installmentsEd.Properties.Appearance.Options.UseTextOptions = true;
            this.installmentsEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.installmentsEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.installmentsEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.installmentsEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.installmentsEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.installmentsEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.installmentsEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.installmentsEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.installmentsEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.installmentsEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.installmentsEd.Properties.AutoHeight = false;
            this.installmentsEd.Properties.DisplayFormat.FormatString = "f0";
            this.installmentsEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.installmentsEd.Properties.EditFormat.FormatString = "f0";
            this.installmentsEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.installmentsEd.Size = new System.Drawing.Size(78, 17);
            this.installmentsEd.TabIndex = 12;
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText5.LinkedTo = this.referenceDateEd;
            this.staticText5.Location = new System.Drawing.Point(12, 41);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(126, 20);
            this.staticText5.TabIndex = 6;
            this.staticText5.Text = "Referência Inicial";
            // 
            // referenceDateEd
            // 
            this.referenceDateEd.DataSourceInformation = null;
            this.referenceDateEd.EditValue = null;
            this.referenceDateEd.Location = new System.Drawing.Point(138, 41);
            this.referenceDateEd.Name = "referenceDateEd";
            this.referenceDateEd.Properties.Appearance.Options.UseTextOptions = true;
            this.referenceDateEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.referenceDateEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.referenceDateEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.referenceDateEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.referenceDateEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.referenceDateEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.referenceDateEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.referenceDateEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.referenceDateEd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.referenceDateEd.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.referenceDateEd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.referenceDateEd.Properties.Mask.ShowPlaceHolders = false;
            this.referenceDateEd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.referenceDateEd.Size = new System.Drawing.Size(78, 20);
            this.referenceDateEd.TabIndex = 3;
            // 
            // contractEd
            // 
            this.contractEd.DataSourceInformation = null;
            this.contractEd.DecimalPlaces = 0;
            this.contractEd.Location = new System.Drawing.Point(138, 62);
            this.contractEd.Name = "contractEd";
            this.contractEd.Properties.AllowMouseWheel = false;
            this.contractEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.contractEd.Properties.Appearance.Options.UseFont = true;
            this.contractEd.Properties.Appearance.Options.UseTextOptions = true;
            this.contractEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.contractEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.contractEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.contractEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.contractEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.contractEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.contractEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.contractEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.contractEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.contractEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.contractEd.Properties.AutoHeight = false;
            this.contractEd.Properties.DisplayFormat.FormatString = "f0";
            this.contractEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.contractEd.Properties.EditFormat.FormatString = "f0";
            this.contractEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.contractEd.Size = new System.Drawing.Size(78, 17);
            this.contractEd.TabIndex = 4;
            // 
            // staticText6
            // 
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText6.LinkedTo = this.contractEd;
            this.staticText6.Location = new System.Drawing.Point(12, 62);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(126, 17);
            this.staticText6.TabIndex = 8;
            this.staticText6.Text = "Contrato";
            // 
            // contractNameEd
            // 
            this.contractNameEd.DataSourceInformation = null;
            this.contractNameEd.Location = new System.Drawing.Point(216, 62);
            this.contractNameEd.Name = "contractNameEd";
            this.contractNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.contractNameEd.Properties.Appearance.Options.UseFont = true;
            this.contractNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.contractNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.contractNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.contractNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.contractNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.contractNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.contractNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.contractNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.contractNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.contractNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.contractNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.contractNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.contractNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.contractNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.contractNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.contractNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.contractNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.contractNameEd.Properties.AutoHeight = false;
            this.contractNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.contractNameEd.Properties.DisplayFormat.FormatString = "f0";
            this.contractNameEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.contractNameEd.Properties.EditFormat.FormatString = "f0";
            this.contractNameEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.contractNameEd.Size = new System.Drawing.Size(290, 17);
            this.contractNameEd.TabIndex = 5;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = null;
            this.lnkContract.Location = new System.Drawing.Point(118, 62);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 9;
            this.lnkContract.Text = "linkedButton1";
            // 
            // longNameEd
            // 
            this.longNameEd.DataSourceInformation = null;
            this.longNameEd.DataType = Obberel.UI.BoDataType.Char;
            this.longNameEd.DecimalPlaces = 0;
            this.longNameEd.Location = new System.Drawing.Point(294, 117);
            this.longNameEd.Name = "longNameEd";
            this.longNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.longNameEd.Properties.Appearance.Options.UseFont = true;
            this.longNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.longNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.longNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.longNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.longNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.longNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.longNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.longNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.longNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.longNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.longNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.longNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.longNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.longNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.longNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.longNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.longNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.longNameEd.Properties.AutoHeight = false;
            this.longNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.longNameEd.Properties.ReadOnly = true;
            this.longNameEd.Size = new System.Drawing.Size(212, 17);
            this.longNameEd.TabIndex = 11;
            this.longNameEd.Visible = false;
            this.longNameEd.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transacaoNameEd_ButtonClick);
            this.longNameEd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.transacaoIdEd_KeyPress);
            // 
            // linkLabelSheet
            // 
            this.linkLabelSheet.AutoSize = true;
            this.linkLabelSheet.Location = new System.Drawing.Point(135, 191);
            this.linkLabelSheet.Name = "linkLabelSheet";
            this.linkLabelSheet.Size = new System.Drawing.Size(289, 13);
            this.linkLabelSheet.TabIndex = 15;
            this.linkLabelSheet.TabStop = true;
            this.linkLabelSheet.Text = "Salvar Modelo de Planilha para Distribuição de Investidores";
            this.linkLabelSheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSheet_LinkClicked);
            // 
            // staticText8
            // 
            this.staticText8.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.staticText8.LinkedTo = this.cbUndertaking;
            this.staticText8.Location = new System.Drawing.Point(12, 81);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(126, 17);
            this.staticText8.TabIndex = 0;
            this.staticText8.Text = "Empreendimento";
            // 
            // cbUndertaking
            // 
            this.cbUndertaking.DataSourceInformation = null;
            this.cbUndertaking.Location = new System.Drawing.Point(138, 81);
            this.cbUndertaking.Name = "cbUndertaking";
            this.cbUndertaking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbUndertaking.Properties.Appearance.Options.UseFont = true;
            this.cbUndertaking.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbUndertaking.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbUndertaking.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbUndertaking.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbUndertaking.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbUndertaking.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbUndertaking.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbUndertaking.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbUndertaking.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbUndertaking.Properties.AutoHeight = false;
            this.cbUndertaking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbUndertaking.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbUndertaking.ShowTextCombo = Obberel.UI.eShowTextCombo.Yes;
            this.cbUndertaking.Size = new System.Drawing.Size(368, 17);
            this.cbUndertaking.TabIndex = 6;
            this.cbUndertaking.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // DistributionEventParamForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 265);
            this.Controls.Add(this.linkLabelSheet);
            this.Controls.Add(this.referenceDateEd);
            this.Controls.Add(this.lnkContract);
            this.Controls.Add(this.lnkReleaseType);
            this.Controls.Add(this.lnkTransaction);
            this.Controls.Add(this.fileSpreadSheetEd);
            this.Controls.Add(this.longNameEd);
            this.Controls.Add(this.shortNameEd);
            this.Controls.Add(this.contractNameEd);
            this.Controls.Add(this.releaseTypeNameEd);
            this.Controls.Add(this.cbUndertaking);
            this.Controls.Add(this.staticText8);
            this.Controls.Add(this.cboOrigin);
            this.Controls.Add(this.staticText7);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.staticText12);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.staticText3);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.staticText11);
            this.Controls.Add(this.lineIdEd);
            this.Controls.Add(this.staticText6);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.contractEd);
            this.Controls.Add(this.releaseTypeEd);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.nameEd);
            this.Controls.Add(this.installmentsEd);
            this.Controls.Add(this.eventValueEd);
            this.Controls.Add(this.transacaoIdEd);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistributionEventParamForm";
            this.Text = "Parâmetro Evento para Distribuição";
            ((System.ComponentModel.ISupportInitialize)(this.nameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseTypeEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transacaoIdEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSpreadSheetEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseTypeNameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortNameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineIdEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventValueEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installmentsEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceDateEd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceDateEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractNameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.longNameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUndertaking.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
