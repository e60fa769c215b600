namespace ContractOne.UI.Contracts.Additivies.AdditiveLineSaleRepRanges
{
    partial class AdditiveLineSaleRepRangeForm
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
            this.staticText1 = new Obberel.UI.StaticText();
            this.cbSaleRepRangeType = new Obberel.UI.ComboBox();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.gridSaleRepRange = new Obberel.UI.DataGrid();
            this.viewSaleRepRange = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lbSourceValue = new Obberel.UI.StaticText();
            this.txtSaleReportValueBase = new Obberel.UI.EditText();
            this.lbSaleRepValueSource = new Obberel.UI.StaticText();
            this.cbSaleRepValueSource = new Obberel.UI.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbSaleRepRangeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSaleRepRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSaleRepRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaleReportValueBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSaleRepValueSource.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.cbSaleRepRangeType;
            this.staticText1.Location = new System.Drawing.Point(6, 20);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(209, 17);
            this.staticText1.TabIndex = 10;
            this.staticText1.Text = "Calcular o fat. aplicando percentual para:";
            // 
            // cbSaleRepRangeType
            // 
            this.cbSaleRepRangeType.DataSourceInformation = null;
            this.cbSaleRepRangeType.Location = new System.Drawing.Point(215, 20);
            this.cbSaleRepRangeType.Name = "cbSaleRepRangeType";
            this.cbSaleRepRangeType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbSaleRepRangeType.Properties.Appearance.Options.UseFont = true;
            this.cbSaleRepRangeType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbSaleRepRangeType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbSaleRepRangeType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbSaleRepRangeType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbSaleRepRangeType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbSaleRepRangeType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbSaleRepRangeType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbSaleRepRangeType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbSaleRepRangeType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbSaleRepRangeType.Properties.AutoHeight = false;
            this.cbSaleRepRangeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSaleRepRangeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSaleRepRangeType.ShowTextCombo = Obberel.UI.eShowTextCombo.sTC_BOTH;
            this.cbSaleRepRangeType.Size = new System.Drawing.Size(237, 17);
            this.cbSaleRepRangeType.TabIndex = 9;
            this.cbSaleRepRangeType.ValueAlign = Obberel.UI.eValueAlign.vaLeft_Right;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(87, 271);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(6, 271);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridSaleRepRange
            // 
            this.gridSaleRepRange.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSaleRepRange.DontSavePosition = false;
            this.gridSaleRepRange.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSaleRepRange.Location = new System.Drawing.Point(6, 41);
            this.gridSaleRepRange.MainView = this.viewSaleRepRange;
            this.gridSaleRepRange.Name = "gridSaleRepRange";
            this.gridSaleRepRange.Size = new System.Drawing.Size(610, 222);
            this.gridSaleRepRange.TabIndex = 6;
            this.gridSaleRepRange.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSaleRepRange});
            // 
            // viewSaleRepRange
            // 
            this.viewSaleRepRange.GridControl = this.gridSaleRepRange;
            this.viewSaleRepRange.Name = "viewSaleRepRange";
            this.viewSaleRepRange.OptionsView.ShowDetailButtons = false;
            this.viewSaleRepRange.OptionsView.ShowGroupPanel = false;
            // 
            // lbSourceValue
            // 
            this.lbSourceValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSourceValue.LinkedTo = this.txtSaleReportValueBase;
            this.lbSourceValue.Location = new System.Drawing.Point(467, 2);
            this.lbSourceValue.Name = "lbSourceValue";
            this.lbSourceValue.Size = new System.Drawing.Size(39, 17);
            this.lbSourceValue.TabIndex = 14;
            this.lbSourceValue.Text = "Valor";
            // 
            // txtSaleReportValueBase
            // 
            this.txtSaleReportValueBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSaleReportValueBase.DataSourceInformation = null;
            this.txtSaleReportValueBase.DataType = Obberel.UI.BoDataType.dt_PRICE;
            this.txtSaleReportValueBase.Location = new System.Drawing.Point(506, 2);
            this.txtSaleReportValueBase.Name = "txtSaleReportValueBase";
            this.txtSaleReportValueBase.Properties.AllowMouseWheel = false;
            this.txtSaleReportValueBase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtSaleReportValueBase.Properties.Appearance.Options.UseFont = true;
            this.txtSaleReportValueBase.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSaleReportValueBase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSaleReportValueBase.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSaleReportValueBase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtSaleReportValueBase.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtSaleReportValueBase.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtSaleReportValueBase.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtSaleReportValueBase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtSaleReportValueBase.Properties.AutoHeight = false;
            this.txtSaleReportValueBase.Properties.DisplayFormat.FormatString = "n2";
            this.txtSaleReportValueBase.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSaleReportValueBase.Properties.EditFormat.FormatString = "n2";
            this.txtSaleReportValueBase.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtSaleReportValueBase.Properties.Mask.EditMask = "n2";
            this.txtSaleReportValueBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSaleReportValueBase.Size = new System.Drawing.Size(110, 17);
            this.txtSaleReportValueBase.TabIndex = 13;
            // 
            // lbSaleRepValueSource
            // 
            this.lbSaleRepValueSource.LinkedTo = this.cbSaleRepValueSource;
            this.lbSaleRepValueSource.Location = new System.Drawing.Point(6, 2);
            this.lbSaleRepValueSource.Name = "lbSaleRepValueSource";
            this.lbSaleRepValueSource.Size = new System.Drawing.Size(209, 17);
            this.lbSaleRepValueSource.TabIndex = 12;
            this.lbSaleRepValueSource.Text = "Origem do valor do inf. de venda";
            // 
            // cbSaleRepValueSource
            // 
            this.cbSaleRepValueSource.DataSourceInformation = null;
            this.cbSaleRepValueSource.Location = new System.Drawing.Point(215, 2);
            this.cbSaleRepValueSource.Name = "cbSaleRepValueSource";
            this.cbSaleRepValueSource.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbSaleRepValueSource.Properties.Appearance.Options.UseFont = true;
            this.cbSaleRepValueSource.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbSaleRepValueSource.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbSaleRepValueSource.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbSaleRepValueSource.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbSaleRepValueSource.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbSaleRepValueSource.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbSaleRepValueSource.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbSaleRepValueSource.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbSaleRepValueSource.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbSaleRepValueSource.Properties.AutoHeight = false;
            this.cbSaleRepValueSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSaleRepValueSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSaleRepValueSource.ShowTextCombo = Obberel.UI.eShowTextCombo.sTC_BOTH;
            this.cbSaleRepValueSource.Size = new System.Drawing.Size(237, 17);
            this.cbSaleRepValueSource.TabIndex = 11;
            this.cbSaleRepValueSource.ValueAlign = Obberel.UI.eValueAlign.vaLeft_Right;
            // 
            // AdditiveLineSaleRepRangeForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 300);
            this.Controls.Add(this.lbSourceValue);
            this.Controls.Add(this.txtSaleReportValueBase);
            this.Controls.Add(this.lbSaleRepValueSource);
            this.Controls.Add(this.cbSaleRepValueSource);
            this.Controls.Add(this.staticText1);
            this.Controls.Add(this.cbSaleRepRangeType);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.gridSaleRepRange);
            this.Name = "AdditiveLineSaleRepRangeForm";
            this.Text = "Faturamento por inf. de venda - Definição da origem do valor/intervalo de valores e" +
    " percentuais";
            ((System.ComponentModel.ISupportInitialize)(this.cbSaleRepRangeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSaleRepRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSaleRepRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaleReportValueBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSaleRepValueSource.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
