namespace ContractOne.UI.Reports.Measurements
{
    partial class frmMeasureParam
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
            this.txtContractId = new Obberel.UI.EditText();
            this.txtContractName = new Obberel.UI.EditTextButton();
            this.txtMeasureName = new Obberel.UI.EditTextButton();
            this.txtMeasureId = new Obberel.UI.EditText();
            this.staticText2 = new Obberel.UI.StaticText();
            this.cmdOk = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasureName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasureId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText1
            // 
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText1.LinkedTo = this.txtContractId;
            this.staticText1.Location = new System.Drawing.Point(8, 15);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(73, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Contrato";
            // 
            // txtContractId
            // 
            this.txtContractId.Location = new System.Drawing.Point(81, 15);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtContractId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtContractId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtContractId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(100, 17);
            this.txtContractId.TabIndex = 2;
            // 
            // txtContractName
            // 
            this.txtContractName.Location = new System.Drawing.Point(185, 15);
            this.txtContractName.Name = "txtContractName";
            this.txtContractName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractName.Properties.Appearance.Options.UseFont = true;
            this.txtContractName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtContractName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtContractName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtContractName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtContractName.Properties.AutoHeight = false;
            this.txtContractName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtContractName.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractName.Properties.EditFormat.FormatString = "f0";
            this.txtContractName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractName.Size = new System.Drawing.Size(337, 17);
            this.txtContractName.TabIndex = 3;
            // 
            // txtMeasureName
            // 
            this.txtMeasureName.Location = new System.Drawing.Point(185, 37);
            this.txtMeasureName.Name = "txtMeasureName";
            this.txtMeasureName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMeasureName.Properties.Appearance.Options.UseFont = true;
            this.txtMeasureName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMeasureName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtMeasureName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMeasureName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMeasureName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtMeasureName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtMeasureName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMeasureName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMeasureName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtMeasureName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtMeasureName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMeasureName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMeasureName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtMeasureName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureName.Properties.AutoHeight = false;
            this.txtMeasureName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMeasureName.Properties.DisplayFormat.FormatString = "f0";
            this.txtMeasureName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasureName.Properties.EditFormat.FormatString = "f0";
            this.txtMeasureName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasureName.Size = new System.Drawing.Size(337, 17);
            this.txtMeasureName.TabIndex = 6;
            // 
            // txtMeasureId
            // 
            this.txtMeasureId.Location = new System.Drawing.Point(81, 37);
            this.txtMeasureId.Name = "txtMeasureId";
            this.txtMeasureId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMeasureId.Properties.Appearance.Options.UseFont = true;
            this.txtMeasureId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMeasureId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(239, 235, 222);
            this.txtMeasureId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMeasureId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMeasureId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtMeasureId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtMeasureId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtMeasureId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtMeasureId.Properties.AutoHeight = false;
            this.txtMeasureId.Properties.DisplayFormat.FormatString = "f0";
            this.txtMeasureId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasureId.Properties.EditFormat.FormatString = "f0";
            this.txtMeasureId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasureId.Size = new System.Drawing.Size(100, 17);
            this.txtMeasureId.TabIndex = 5;
            // 
            // staticText2
            // 
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.staticText2.LinkedTo = this.txtMeasureId;
            this.staticText2.Location = new System.Drawing.Point(8, 37);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(73, 17);
            this.staticText2.TabIndex = 4;
            this.staticText2.Text = "Medição";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 100);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(89, 100);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmMeasureParam
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 133);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.txtMeasureName);
            this.Controls.Add(this.txtMeasureId);
            this.Controls.Add(this.staticText2);
            this.Controls.Add(this.txtContractName);
            this.Controls.Add(this.txtContractId);
            this.Controls.Add(this.staticText1);
            this.Name = "frmMeasureParam";
            this.Text = "Parâmetros de Medição";
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasureName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasureId.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditTextButton txtContractName;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.EditTextButton txtMeasureName;
        private Obberel.UI.EditText txtMeasureId;
        private Obberel.UI.StaticText staticText2;
    }
}
