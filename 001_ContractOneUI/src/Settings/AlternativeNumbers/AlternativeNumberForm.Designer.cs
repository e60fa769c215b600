namespace ContractOne.UI.Settings.AlternativeNumbers
{
    partial class AlternativeNumberForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtPrefix = new Obberel.UI.EditText();
            this.staticText5 = new Obberel.UI.StaticText();
            this.cboContractType = new Obberel.UI.ComboBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtInitialNumber = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtNextNumber = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNextNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(86, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupBox1, DevExpress.Utils.DefaultBoolean.Default);
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.txtPrefix);
            this.groupBox1.Controls.Add(this.staticText5);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.cboContractType);
            this.groupBox1.Controls.Add(this.txtInitialNumber);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.txtNextNumber);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Location = new System.Drawing.Point(5, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(478, 93);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parâmetros";
            // 
            // txtPrefix
            // 
            this.txtPrefix.DataSourceInformation = null;
            this.txtPrefix.Location = new System.Drawing.Point(110, 29);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtPrefix.Properties.Appearance.Options.UseFont = true;
            this.txtPrefix.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrefix.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPrefix.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrefix.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtPrefix.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtPrefix.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtPrefix.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtPrefix.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtPrefix.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtPrefix.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtPrefix.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPrefix.Properties.AutoHeight = false;
            this.txtPrefix.Properties.DisplayFormat.FormatString = "f0";
            this.txtPrefix.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrefix.Properties.EditFormat.FormatString = "f0";
            this.txtPrefix.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPrefix.Size = new System.Drawing.Size(121, 17);
            this.txtPrefix.TabIndex = 0;
            // 
            // staticText5
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText5, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText5.LinkedTo = this.cboContractType;
            this.staticText5.Location = new System.Drawing.Point(15, 49);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(95, 17);
            this.staticText5.TabIndex = 9;
            this.staticText5.Text = "Tipo de Contrato";
            // 
            // cboContractType
            // 
            this.cboContractType.DataSourceInformation = null;
            this.cboContractType.Location = new System.Drawing.Point(110, 49);
            this.cboContractType.Name = "cboContractType";
            this.cboContractType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboContractType.Properties.Appearance.Options.UseFont = true;
            this.cboContractType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboContractType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboContractType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboContractType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboContractType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboContractType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboContractType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboContractType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboContractType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboContractType.Properties.AutoHeight = false;
            this.cboContractType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboContractType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboContractType.ShowTextCombo = Obberel.UI.eShowTextCombo.Show;
            this.cboContractType.Size = new System.Drawing.Size(121, 17);
            this.cboContractType.TabIndex = 4;
            this.cboContractType.ToolTip = "O tipo \"Não definido\" abrange contratos de cliente e fornecedor";
            this.cboContractType.ToolTipController = this.defaultToolTipController1.DefaultController;
            this.cboContractType.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.cboContractType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText3, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText3.LinkedTo = this.txtPrefix;
            this.staticText3.Location = new System.Drawing.Point(15, 29);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(95, 17);
            this.staticText3.TabIndex = 4;
            this.staticText3.Text = "Prefixo";
            // 
            // txtInitialNumber
            // 
            this.txtInitialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInitialNumber.DataSourceInformation = null;
            this.txtInitialNumber.DataType = Obberel.UI.BoDataType.Int;
            this.txtInitialNumber.DecimalPlaces = 0;
            this.txtInitialNumber.Location = new System.Drawing.Point(348, 29);
            this.txtInitialNumber.Name = "txtInitialNumber";
            this.txtInitialNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtInitialNumber.Properties.Appearance.Options.UseFont = true;
            this.txtInitialNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtInitialNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtInitialNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtInitialNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtInitialNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtInitialNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtInitialNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtInitialNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtInitialNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtInitialNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtInitialNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtInitialNumber.Properties.AutoHeight = false;
            this.txtInitialNumber.Properties.DisplayFormat.FormatString = "n0";
            this.txtInitialNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtInitialNumber.Properties.EditFormat.FormatString = "n0";
            this.txtInitialNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtInitialNumber.Properties.Mask.EditMask = "n0";
            this.txtInitialNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtInitialNumber.Size = new System.Drawing.Size(121, 17);
            this.txtInitialNumber.TabIndex = 1;
            // 
            // staticText1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText1, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText1.LinkedTo = this.txtInitialNumber;
            this.staticText1.Location = new System.Drawing.Point(253, 29);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(95, 17);
            this.staticText1.TabIndex = 1;
            this.staticText1.Text = "Número Inicial";
            // 
            // txtNextNumber
            // 
            this.txtNextNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNextNumber.DataSourceInformation = null;
            this.txtNextNumber.DataType = Obberel.UI.BoDataType.Int;
            this.txtNextNumber.DecimalPlaces = 0;
            this.txtNextNumber.Location = new System.Drawing.Point(348, 49);
            this.txtNextNumber.Name = "txtNextNumber";
            this.txtNextNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNextNumber.Properties.Appearance.Options.UseFont = true;
            this.txtNextNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNextNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNextNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNextNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNextNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNextNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNextNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNextNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNextNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNextNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNextNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNextNumber.Properties.AutoHeight = false;
            this.txtNextNumber.Properties.DisplayFormat.FormatString = "n0";
            this.txtNextNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNextNumber.Properties.EditFormat.FormatString = "n0";
            this.txtNextNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNextNumber.Properties.Mask.EditMask = "n0";
            this.txtNextNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNextNumber.Size = new System.Drawing.Size(121, 17);
            this.txtNextNumber.TabIndex = 2;
            // 
            // staticText2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.staticText2, DevExpress.Utils.DefaultBoolean.Default);
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.LinkedTo = this.txtNextNumber;
            this.staticText2.Location = new System.Drawing.Point(253, 49);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(95, 17);
            this.staticText2.TabIndex = 2;
            this.staticText2.Text = "Próximo Número";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(5, 128);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 11;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // AlternativeNumberForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 163);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdOk);
            this.Name = "AlternativeNumberForm";
            this.Text = "Número Alternativo - Configuração";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNextNumber.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button btnCancel;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtPrefix;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.ComboBox cboContractType;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditText txtInitialNumber;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText txtNextNumber;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.Button cmdOk;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
    }
}
