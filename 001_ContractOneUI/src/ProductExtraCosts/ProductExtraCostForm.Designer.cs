namespace ContractOne.UI.ProductExtraCosts
{
    partial class ProductExtraCostForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContract = new Obberel.UI.StaticText();
            this.txtBtnContract = new Obberel.UI.EditTextButton();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            this.gridProdExtraCost = new Obberel.UI.DataGrid();
            this.viewProdExtraCost = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdExtraCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProdExtraCost)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.cmdCancel);
            this.spliContainer1.Panel2.Controls.Add(this.cmdOk);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(800, 450);
            this.spliContainer1.SplitterPosition = 48;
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
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.gridProdExtraCost);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(800, 396);
            this.spliContainer2.SplitterPosition = 66;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.lblContract);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnContract);
            this.groupBox1.Location = new System.Drawing.Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(788, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(76, 21);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 188;
            this.lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtContractId.Location = new System.Drawing.Point(97, 20);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(86, 17);
            this.txtContractId.TabIndex = 185;
            // 
            // lblContract
            // 
            this.lblContract.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblContract.LinkedTo = this.txtContractId;
            this.lblContract.Location = new System.Drawing.Point(10, 20);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(87, 17);
            this.lblContract.TabIndex = 187;
            this.lblContract.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.DataSourceInformation = null;
            this.txtBtnContract.Location = new System.Drawing.Point(184, 20);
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
            this.txtBtnContract.Size = new System.Drawing.Size(317, 17);
            this.txtBtnContract.TabIndex = 186;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(87, 13);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(6, 13);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridProdExtraCost
            // 
            this.gridProdExtraCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProdExtraCost.DontSavePosition = false;
            this.gridProdExtraCost.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridProdExtraCost.Location = new System.Drawing.Point(0, 0);
            this.gridProdExtraCost.MainView = this.viewProdExtraCost;
            this.gridProdExtraCost.Name = "gridProdExtraCost";
            this.gridProdExtraCost.Size = new System.Drawing.Size(800, 324);
            this.gridProdExtraCost.TabIndex = 0;
            this.gridProdExtraCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProdExtraCost});
            // 
            // viewProdExtraCost
            // 
            this.viewProdExtraCost.GridControl = this.gridProdExtraCost;
            this.viewProdExtraCost.Name = "viewProdExtraCost";
            this.viewProdExtraCost.OptionsView.ColumnAutoWidth = false;
            this.viewProdExtraCost.OptionsView.ShowDetailButtons = false;
            this.viewProdExtraCost.OptionsView.ShowGroupPanel = false;
            // 
            // ProductExtraCostForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.spliContainer1);
            this.Name = "ProductExtraCostForm";
            this.Text = "Cobrança extra - condomínio";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdExtraCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProdExtraCost)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContract;
        public Obberel.UI.EditTextButton txtBtnContract;
        private Obberel.UI.DataGrid gridProdExtraCost;
        private DevExpress.XtraGrid.Views.Grid.GridView viewProdExtraCost;
    }
}
