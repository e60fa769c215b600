using Obberel.UI;

namespace ContractOne.UI.DistributionInvestors.ReleaseTypes
{
    partial class DistributionReleaseTypeForm
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameEd = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            this.btnCancel = new Obberel.UI.Button();
            this.staticText7 = new Obberel.UI.StaticText();
            this.cboType = new Obberel.UI.ComboBox();
            this.staticText5 = new Obberel.UI.StaticText();
            this.cbSubType = new Obberel.UI.ComboBox();
            this.calcPercentEd = new Obberel.UI.EditText();
            this.staticText6 = new Obberel.UI.StaticText();
            this.staticText8 = new Obberel.UI.StaticText();
            this.cbCalcMethod = new Obberel.UI.ComboBox();
            this.staticText9 = new Obberel.UI.StaticText();
            this.cbCalcOrigin = new Obberel.UI.ComboBox();
            this.staticText1 = new Obberel.UI.StaticText();
            this.cbValueOrigin = new Obberel.UI.ComboBox();
            this.withholdingTaxEd = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.withholdingTaxNameEd = new Obberel.UI.EditTextButton();
            this.linkedButton3 = new Obberel.UI.LinkedButton();
            this.chkInactive = new Obberel.UI.CheckBox();
            this.itemCodeEd = new Obberel.UI.EditText();
            this.staticText10 = new Obberel.UI.StaticText();
            this.itemNameEd = new Obberel.UI.EditTextButton();
            this.linkedButton1 = new Obberel.UI.LinkedButton();
            this.usageCodeEd = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.usageNameEd = new Obberel.UI.EditTextButton();
            ((System.ComponentModel.ISupportInitialize)(this.nameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcPercentEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalcMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalcOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValueOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.withholdingTaxEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.withholdingTaxNameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCodeEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNameEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageCodeEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageNameEd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // nameEd
            // 
            this.nameEd.DataSourceInformation = null;
            this.nameEd.Location = new System.Drawing.Point(138, 18);
            this.nameEd.Name = "nameEd";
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
            this.nameEd.TabIndex = 1;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText4.LinkedTo = this.nameEd;
            this.staticText4.Location = new System.Drawing.Point(12, 18);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(126, 17);
            this.staticText4.TabIndex = 0;
            this.staticText4.Text = "Nome";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 196);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 29;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(93, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // staticText7
            // 
            this.staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText7.LinkedTo = this.cboType;
            this.staticText7.Location = new System.Drawing.Point(12, 38);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(126, 17);
            this.staticText7.TabIndex = 3;
            this.staticText7.Text = "Tipo";
            // 
            // cboType
            // 
            this.cboType.DataSourceInformation = null;
            this.cboType.Location = new System.Drawing.Point(138, 38);
            this.cboType.Name = "cboType";
            this.cboType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboType.Properties.Appearance.Options.UseFont = true;
            this.cboType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboType.Properties.AutoHeight = false;
            this.cboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboType.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueDescription;
            this.cboType.Size = new System.Drawing.Size(154, 17);
            this.cboType.TabIndex = 4;
            this.cboType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText5.LinkedTo = this.cbSubType;
            this.staticText5.Location = new System.Drawing.Point(298, 38);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(99, 17);
            this.staticText5.TabIndex = 5;
            this.staticText5.Text = "Subtipo";
            // 
            // cbSubType
            // 
            this.cbSubType.DataSourceInformation = null;
            this.cbSubType.Location = new System.Drawing.Point(397, 38);
            this.cbSubType.Name = "cbSubType";
            this.cbSubType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbSubType.Properties.Appearance.Options.UseFont = true;
            this.cbSubType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbSubType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbSubType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbSubType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbSubType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbSubType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbSubType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbSubType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbSubType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbSubType.Properties.AutoHeight = false;
            this.cbSubType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSubType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSubType.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueDescription;
            this.cbSubType.Size = new System.Drawing.Size(175, 17);
            this.cbSubType.TabIndex = 6;
            this.cbSubType.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // calcPercentEd
            // 
            this.calcPercentEd.DataSourceInformation = null;
            this.calcPercentEd.DataType = Obberel.UI.BoDataType.Number;
            this.calcPercentEd.Location = new System.Drawing.Point(138, 58);
            this.calcPercentEd.Name = "calcPercentEd";
            this.calcPercentEd.Properties.AllowMouseWheel = false;
            this.calcPercentEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.calcPercentEd.Properties.Appearance.Options.UseFont = true;
            this.calcPercentEd.Properties.Appearance.Options.UseTextOptions = true;
            this.calcPercentEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.calcPercentEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.calcPercentEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.calcPercentEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.calcPercentEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.calcPercentEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.calcPercentEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.calcPercentEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.calcPercentEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.calcPercentEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.calcPercentEd.Properties.AutoHeight = false;
            this.calcPercentEd.Properties.DisplayFormat.FormatString = "n2";
            this.calcPercentEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.calcPercentEd.Properties.EditFormat.FormatString = "n2";
            this.calcPercentEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.calcPercentEd.Properties.Mask.EditMask = "n2";
            this.calcPercentEd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.calcPercentEd.Size = new System.Drawing.Size(72, 17);
            this.calcPercentEd.TabIndex = 8;
            // 
            // staticText6
            // 
            this.staticText6.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText6.LinkedTo = this.calcPercentEd;
            this.staticText6.Location = new System.Drawing.Point(12, 58);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(126, 17);
            this.staticText6.TabIndex = 7;
            this.staticText6.Text = "% de Cálculo";
            // 
            // staticText8
            // 
            this.staticText8.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText8.LinkedTo = this.cbCalcMethod;
            this.staticText8.Location = new System.Drawing.Point(12, 77);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(126, 17);
            this.staticText8.TabIndex = 9;
            this.staticText8.Text = "Método de Cálculo";
            // 
            // cbCalcMethod
            // 
            this.cbCalcMethod.DataSourceInformation = null;
            this.cbCalcMethod.Location = new System.Drawing.Point(138, 77);
            this.cbCalcMethod.Name = "cbCalcMethod";
            this.cbCalcMethod.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbCalcMethod.Properties.Appearance.Options.UseFont = true;
            this.cbCalcMethod.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbCalcMethod.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbCalcMethod.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbCalcMethod.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbCalcMethod.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbCalcMethod.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbCalcMethod.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbCalcMethod.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbCalcMethod.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbCalcMethod.Properties.AutoHeight = false;
            this.cbCalcMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCalcMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCalcMethod.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueDescription;
            this.cbCalcMethod.Size = new System.Drawing.Size(154, 17);
            this.cbCalcMethod.TabIndex = 10;
            this.cbCalcMethod.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText9
            // 
            this.staticText9.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText9.LinkedTo = this.cbCalcOrigin;
            this.staticText9.Location = new System.Drawing.Point(298, 77);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(99, 17);
            this.staticText9.TabIndex = 11;
            this.staticText9.Text = "Somar / Abater De";
            // 
            // cbCalcOrigin
            // 
            this.cbCalcOrigin.DataSourceInformation = null;
            this.cbCalcOrigin.Location = new System.Drawing.Point(397, 77);
            this.cbCalcOrigin.Name = "cbCalcOrigin";
            this.cbCalcOrigin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbCalcOrigin.Properties.Appearance.Options.UseFont = true;
            this.cbCalcOrigin.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbCalcOrigin.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbCalcOrigin.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbCalcOrigin.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbCalcOrigin.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbCalcOrigin.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbCalcOrigin.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbCalcOrigin.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbCalcOrigin.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbCalcOrigin.Properties.AutoHeight = false;
            this.cbCalcOrigin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCalcOrigin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCalcOrigin.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueDescription;
            this.cbCalcOrigin.Size = new System.Drawing.Size(175, 17);
            this.cbCalcOrigin.TabIndex = 12;
            this.cbCalcOrigin.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.cbValueOrigin;
            this.staticText1.Location = new System.Drawing.Point(12, 96);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(126, 17);
            this.staticText1.TabIndex = 13;
            this.staticText1.Text = "Origem do Valor";
            // 
            // cbValueOrigin
            // 
            this.cbValueOrigin.DataSourceInformation = null;
            this.cbValueOrigin.Location = new System.Drawing.Point(138, 96);
            this.cbValueOrigin.Name = "cbValueOrigin";
            this.cbValueOrigin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbValueOrigin.Properties.Appearance.Options.UseFont = true;
            this.cbValueOrigin.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbValueOrigin.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbValueOrigin.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbValueOrigin.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbValueOrigin.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbValueOrigin.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbValueOrigin.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbValueOrigin.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbValueOrigin.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbValueOrigin.Properties.AutoHeight = false;
            this.cbValueOrigin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbValueOrigin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbValueOrigin.ShowTextCombo = Obberel.UI.eShowTextCombo.ValueDescription;
            this.cbValueOrigin.Size = new System.Drawing.Size(154, 17);
            this.cbValueOrigin.TabIndex = 14;
            this.cbValueOrigin.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // withholdingTaxEd
            // 
            this.withholdingTaxEd.DataSourceInformation = null;
            this.withholdingTaxEd.DecimalPlaces = 0;
            this.withholdingTaxEd.Location = new System.Drawing.Point(138, 116);
            this.withholdingTaxEd.Name = "withholdingTaxEd";
            this.withholdingTaxEd.Properties.AllowMouseWheel = false;
            this.withholdingTaxEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.withholdingTaxEd.Properties.Appearance.Options.UseFont = true;
            this.withholdingTaxEd.Properties.Appearance.Options.UseTextOptions = true;
            this.withholdingTaxEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.withholdingTaxEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.withholdingTaxEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.withholdingTaxEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.withholdingTaxEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.withholdingTaxEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.withholdingTaxEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.withholdingTaxEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.withholdingTaxEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.withholdingTaxEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.withholdingTaxEd.Properties.AutoHeight = false;
            this.withholdingTaxEd.Properties.DisplayFormat.FormatString = "f0";
            this.withholdingTaxEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.withholdingTaxEd.Properties.EditFormat.FormatString = "f0";
            this.withholdingTaxEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.withholdingTaxEd.Size = new System.Drawing.Size(72, 17);
            this.withholdingTaxEd.TabIndex = 17;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.withholdingTaxEd;
            this.staticText2.Location = new System.Drawing.Point(12, 116);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(126, 17);
            this.staticText2.TabIndex = 15;
            this.staticText2.Text = "Imposto Retido";
            // 
            // withholdingTaxNameEd
            // 
            this.withholdingTaxNameEd.DataSourceInformation = null;
            this.withholdingTaxNameEd.Location = new System.Drawing.Point(216, 116);
            this.withholdingTaxNameEd.Name = "withholdingTaxNameEd";
            this.withholdingTaxNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.withholdingTaxNameEd.Properties.Appearance.Options.UseFont = true;
            this.withholdingTaxNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.withholdingTaxNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.withholdingTaxNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.withholdingTaxNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.withholdingTaxNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.withholdingTaxNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.withholdingTaxNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.withholdingTaxNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.withholdingTaxNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.withholdingTaxNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.withholdingTaxNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.withholdingTaxNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.withholdingTaxNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.withholdingTaxNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.withholdingTaxNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.withholdingTaxNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.withholdingTaxNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.withholdingTaxNameEd.Properties.AutoHeight = false;
            this.withholdingTaxNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.withholdingTaxNameEd.Properties.DisplayFormat.FormatString = "f0";
            this.withholdingTaxNameEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.withholdingTaxNameEd.Properties.EditFormat.FormatString = "f0";
            this.withholdingTaxNameEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.withholdingTaxNameEd.Size = new System.Drawing.Size(356, 17);
            this.withholdingTaxNameEd.TabIndex = 18;
            // 
            // linkedButton3
            // 
            this.linkedButton3.LinkedObjectType = Obberel.UI.BoLinkedObject.Ob_WithholdingTaxCodes;
            this.linkedButton3.LinkedTo = this.withholdingTaxEd;
            this.linkedButton3.Location = new System.Drawing.Point(112, 116);
            this.linkedButton3.Name = "linkedButton3";
            this.linkedButton3.Size = new System.Drawing.Size(20, 14);
            this.linkedButton3.TabIndex = 16;
            this.linkedButton3.Text = "linkedButton1";
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.DataSourceInformation = null;
            this.chkInactive.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInactive.Location = new System.Drawing.Point(512, 20);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(60, 17);
            this.chkInactive.TabIndex = 2;
            this.chkInactive.Text = "Inativo";
            this.chkInactive.UseVisualStyleBackColor = true;
            // 
            // itemCodeEd
            // 
            this.itemCodeEd.DataSourceInformation = null;
            this.itemCodeEd.DecimalPlaces = 0;
            this.itemCodeEd.Location = new System.Drawing.Point(138, 136);
            this.itemCodeEd.Name = "itemCodeEd";
            this.itemCodeEd.Properties.AllowMouseWheel = false;
            this.itemCodeEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.itemCodeEd.Properties.Appearance.Options.UseFont = true;
            this.itemCodeEd.Properties.Appearance.Options.UseTextOptions = true;
            this.itemCodeEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.itemCodeEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.itemCodeEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.itemCodeEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.itemCodeEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.itemCodeEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.itemCodeEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.itemCodeEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.itemCodeEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.itemCodeEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.itemCodeEd.Properties.AutoHeight = false;
            this.itemCodeEd.Properties.DisplayFormat.FormatString = "f0";
            this.itemCodeEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemCodeEd.Properties.EditFormat.FormatString = "f0";
            this.itemCodeEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemCodeEd.Size = new System.Drawing.Size(72, 17);
            this.itemCodeEd.TabIndex = 23;
            // 
            // staticText10
            // 
            this.staticText10.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText10.LinkedTo = this.itemCodeEd;
            this.staticText10.Location = new System.Drawing.Point(12, 136);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(126, 17);
            this.staticText10.TabIndex = 21;
            this.staticText10.Text = "Item";
            // 
            // itemNameEd
            // 
            this.itemNameEd.DataSourceInformation = null;
            this.itemNameEd.Location = new System.Drawing.Point(216, 136);
            this.itemNameEd.Name = "itemNameEd";
            this.itemNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.itemNameEd.Properties.Appearance.Options.UseFont = true;
            this.itemNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.itemNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.itemNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.itemNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.itemNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.itemNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.itemNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.itemNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.itemNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.itemNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.itemNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.itemNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.itemNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.itemNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.itemNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.itemNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.itemNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.itemNameEd.Properties.AutoHeight = false;
            this.itemNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.itemNameEd.Properties.DisplayFormat.FormatString = "f0";
            this.itemNameEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemNameEd.Properties.EditFormat.FormatString = "f0";
            this.itemNameEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.itemNameEd.Size = new System.Drawing.Size(356, 17);
            this.itemNameEd.TabIndex = 24;
            // 
            // linkedButton1
            // 
            this.linkedButton1.LinkedObjectType = Obberel.UI.BoLinkedObject.Ob_Items;
            this.linkedButton1.LinkedTo = this.itemCodeEd;
            this.linkedButton1.Location = new System.Drawing.Point(112, 136);
            this.linkedButton1.Name = "linkedButton1";
            this.linkedButton1.Size = new System.Drawing.Size(20, 14);
            this.linkedButton1.TabIndex = 22;
            this.linkedButton1.Text = "linkedButton1";
            // 
            // usageCodeEd
            // 
            this.usageCodeEd.DataSourceInformation = null;
            this.usageCodeEd.DecimalPlaces = 0;
            this.usageCodeEd.Location = new System.Drawing.Point(138, 156);
            this.usageCodeEd.Name = "usageCodeEd";
            this.usageCodeEd.Properties.AllowMouseWheel = false;
            this.usageCodeEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.usageCodeEd.Properties.Appearance.Options.UseFont = true;
            this.usageCodeEd.Properties.Appearance.Options.UseTextOptions = true;
            this.usageCodeEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.usageCodeEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.usageCodeEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.usageCodeEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.usageCodeEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.usageCodeEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.usageCodeEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.usageCodeEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.usageCodeEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.usageCodeEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.usageCodeEd.Properties.AutoHeight = false;
            this.usageCodeEd.Properties.DisplayFormat.FormatString = "f0";
            this.usageCodeEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.usageCodeEd.Properties.EditFormat.FormatString = "f0";
            this.usageCodeEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.usageCodeEd.Size = new System.Drawing.Size(72, 17);
            this.usageCodeEd.TabIndex = 27;
            // 
            // staticText11
            // 
            this.staticText11.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText11.LinkedTo = this.usageCodeEd;
            this.staticText11.Location = new System.Drawing.Point(12, 156);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(126, 17);
            this.staticText11.TabIndex = 25;
            this.staticText11.Text = "Utilização";
            // 
            // usageNameEd
            // 
            this.usageNameEd.DataSourceInformation = null;
            this.usageNameEd.Location = new System.Drawing.Point(216, 156);
            this.usageNameEd.Name = "usageNameEd";
            this.usageNameEd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.usageNameEd.Properties.Appearance.Options.UseFont = true;
            this.usageNameEd.Properties.Appearance.Options.UseTextOptions = true;
            this.usageNameEd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.usageNameEd.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.usageNameEd.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.usageNameEd.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.usageNameEd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.usageNameEd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.usageNameEd.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.usageNameEd.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.usageNameEd.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.usageNameEd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.usageNameEd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.usageNameEd.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.usageNameEd.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.usageNameEd.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.usageNameEd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.usageNameEd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.usageNameEd.Properties.AutoHeight = false;
            this.usageNameEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.usageNameEd.Properties.DisplayFormat.FormatString = "f0";
            this.usageNameEd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.usageNameEd.Properties.EditFormat.FormatString = "f0";
            this.usageNameEd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.usageNameEd.Size = new System.Drawing.Size(356, 17);
            this.usageNameEd.TabIndex = 28;
            // 
            // DistributionReleaseTypeForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 232);
            this.Controls.Add(this.chkInactive);
            this.Controls.Add(this.linkedButton1);
            this.Controls.Add(this.linkedButton3);
            this.Text = "Tipo de Lançamento";
            this.Controls.Add(this.usageNameEd);
            this.Controls.Add(this.itemNameEd);
            this.Controls.Add(this.withholdingTaxNameEd);
            this.Controls.Add(this.cbCalcOrigin);
            this.Controls.Add(this.cbSubType);
            this.Controls.Add(this.cbValueOrigin);
            this.Controls.Add(this.cbCalcMethod);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.staticText9);
            this.Controls.Add(this.staticText5);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.staticText8);
            this.Controls.Add(this.staticText7);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.staticText11);
            this.Controls.Add(this.usageCodeEd);
            this.Controls.Add(this.staticText10);
            this.Controls.Add(this.itemCodeEd);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.withholdingTaxEd);
            this.Controls.Add(this.staticText6);
            this.Controls.Add(this.calcPercentEd);
            this.Controls.Add(this.staticText4);
            this.Controls.Add(this.nameEd);
            this.IconOptions.ShowIcon = false;
            this.Name = "DistributionReleaseTypeForm";
            this.Load += new System.EventHandler(this.DistributionReleaseTypeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcPercentEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalcMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalcOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbValueOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.withholdingTaxEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.withholdingTaxNameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCodeEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemNameEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageCodeEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageNameEd.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private readonly System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> _binds = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>();
        private readonly ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType _distributionReleaseType;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button btnCancel;
        private StaticText staticText7;
        private ComboBox cboType;
        private StaticText staticText5;
        private EditText nameEd;
        private StaticText staticText6;
        private StaticText staticText8;
        private StaticText staticText9;
        private ComboBox cbSubType;
        private ComboBox cbCalcOrigin;
        private ComboBox cbCalcMethod;
        private EditText calcPercentEd;
        private StaticText staticText1;
        private ComboBox cbValueOrigin;
        private StaticText staticText2;
        private EditText withholdingTaxEd;
        private EditTextButton withholdingTaxNameEd;
        private LinkedButton linkedButton3;
        private CheckBox chkInactive;
        private StaticText staticText11;
        private LinkedButton linkedButton1;
        private StaticText staticText10;
        private EditText itemCodeEd;
        private EditTextButton usageNameEd;
        private EditText usageCodeEd;
        private EditTextButton itemNameEd;
    }
}
