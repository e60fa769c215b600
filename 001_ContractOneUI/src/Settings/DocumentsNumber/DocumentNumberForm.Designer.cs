using ContractOne.UI.ExtentionsUI;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Settings.DocumentsNumber
{
    partial class DocumentNumberForm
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
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtInitialNumber = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtNextNumber = new Obberel.UI.EditText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtBeginString = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtNumDigits = new Obberel.UI.EditText();
            this.cboObjType = new Obberel.UI.ComboBox();
            this.staticText5 = new Obberel.UI.StaticText();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.btnCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNextNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeginString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumDigits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjType.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInitialNumber
            // 
            this.txtInitialNumber.DataSourceInformation = null;
            this.txtInitialNumber.DataType = Obberel.UI.BoDataType.dt_Default;
            this.txtInitialNumber.DecimalPlaces = 0;
            this.txtInitialNumber.Location = new System.Drawing.Point(106, 49);
            this.txtInitialNumber.Name = "txtInitialNumber";
            this.txtInitialNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtInitialNumber.Properties.Appearance.Options.UseFont = true;
            this.txtInitialNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtInitialNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtInitialNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtInitialNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtInitialNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtInitialNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtInitialNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtInitialNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtInitialNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtInitialNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtInitialNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtInitialNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtInitialNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtInitialNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtInitialNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtInitialNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtInitialNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            this.staticText1.LinkedTo = this.txtInitialNumber;
            this.staticText1.Location = new System.Drawing.Point(11, 49);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(95, 17);
            this.staticText1.TabIndex = 1;
            this.staticText1.Text = "Número Inicial";
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.txtNextNumber;
            this.staticText2.Location = new System.Drawing.Point(11, 69);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(95, 17);
            this.staticText2.TabIndex = 2;
            this.staticText2.Text = "Próximo Número";
            // 
            // txtNextNumber
            // 
            this.txtNextNumber.DataSourceInformation = null;
            this.txtNextNumber.DataType = Obberel.UI.BoDataType.dt_Default;
            this.txtNextNumber.DecimalPlaces = 0;
            this.txtNextNumber.Location = new System.Drawing.Point(106, 69);
            this.txtNextNumber.Name = "txtNextNumber";
            this.txtNextNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNextNumber.Properties.Appearance.Options.UseFont = true;
            this.txtNextNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNextNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNextNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNextNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNextNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNextNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNextNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNextNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNextNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNextNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNextNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNextNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNextNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNextNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNextNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNextNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNextNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            // staticText3
            // 
            this.staticText3.LinkedTo = this.txtBeginString;
            this.staticText3.Location = new System.Drawing.Point(11, 29);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(95, 17);
            this.staticText3.TabIndex = 4;
            this.staticText3.Text = "Prefixo";
            // 
            // txtBeginString
            // 
            this.txtBeginString.DataSourceInformation = null;
            this.txtBeginString.Location = new System.Drawing.Point(106, 29);
            this.txtBeginString.Name = "txtBeginString";
            this.txtBeginString.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBeginString.Properties.Appearance.Options.UseFont = true;
            this.txtBeginString.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBeginString.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBeginString.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBeginString.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBeginString.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBeginString.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBeginString.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBeginString.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBeginString.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBeginString.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBeginString.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBeginString.Properties.AutoHeight = false;
            this.txtBeginString.Properties.DisplayFormat.FormatString = "f0";
            this.txtBeginString.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBeginString.Properties.EditFormat.FormatString = "f0";
            this.txtBeginString.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBeginString.Size = new System.Drawing.Size(121, 17);
            this.txtBeginString.TabIndex = 0;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText4.LinkedTo = this.txtNumDigits;
            this.staticText4.Location = new System.Drawing.Point(245, 29);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(113, 17);
            this.staticText4.TabIndex = 6;
            this.staticText4.Text = "Quantidade de Dígitos";
            // 
            // txtNumDigits
            // 
            this.txtNumDigits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumDigits.DataSourceInformation = null;
            this.txtNumDigits.DataType = Obberel.UI.BoDataType.dt_Default;
            this.txtNumDigits.DecimalPlaces = 0;
            this.txtNumDigits.Location = new System.Drawing.Point(358, 29);
            this.txtNumDigits.Name = "txtNumDigits";
            this.txtNumDigits.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNumDigits.Properties.Appearance.Options.UseFont = true;
            this.txtNumDigits.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumDigits.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumDigits.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNumDigits.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNumDigits.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNumDigits.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNumDigits.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumDigits.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNumDigits.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNumDigits.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNumDigits.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNumDigits.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumDigits.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNumDigits.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNumDigits.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNumDigits.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNumDigits.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumDigits.Properties.AutoHeight = false;
            this.txtNumDigits.Properties.DisplayFormat.FormatString = "n0";
            this.txtNumDigits.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNumDigits.Properties.EditFormat.FormatString = "n0";
            this.txtNumDigits.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNumDigits.Properties.Mask.EditMask = "n0";
            this.txtNumDigits.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNumDigits.Size = new System.Drawing.Size(121, 17);
            this.txtNumDigits.TabIndex = 3;
            // 
            // cboObjType
            // 
            this.cboObjType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboObjType.DataSourceInformation = null;
            this.cboObjType.Location = new System.Drawing.Point(358, 49);
            this.cboObjType.Name = "cboObjType";
            this.cboObjType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboObjType.Properties.Appearance.Options.UseFont = true;
            this.cboObjType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboObjType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboObjType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboObjType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboObjType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboObjType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboObjType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboObjType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboObjType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboObjType.Properties.AutoHeight = false;
            this.cboObjType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboObjType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboObjType.ShowTextCombo = Obberel.UI.eShowTextCombo.Both;
            this.cboObjType.Size = new System.Drawing.Size(121, 17);
            this.cboObjType.TabIndex = 4;
            this.cboObjType.ValueAlign = Obberel.UI.eValueAlign.Near;
            
            // 
            // staticText5
            // 
            this.staticText5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText5.LinkedTo = this.cboObjType;
            this.staticText5.Location = new System.Drawing.Point(245, 49);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(113, 17);
            this.staticText5.TabIndex = 9;
            this.staticText5.Text = "Tipo de Documento";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtBeginString);
            this.groupBox1.Controls.Add(this.txtNumDigits);
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.staticText5);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.cboObjType);
            this.groupBox1.Controls.Add(this.txtInitialNumber);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.txtNextNumber);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(492, 108);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cadastro de numeração de documento";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(93, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(12, 135);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // DocumentNumberForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdOk);
            this.MaximumSize = new System.Drawing.Size(536, 208);
            this.MinimumSize = new System.Drawing.Size(536, 208);
            this.Name = "DocumentNumberForm";
            this.Text = "Numeração de documento";
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNextNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeginString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumDigits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboObjType.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
