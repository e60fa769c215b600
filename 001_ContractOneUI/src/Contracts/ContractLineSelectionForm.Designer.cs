namespace ContractOne.UI.Contracts
{
    partial class ContractLineSelectionForm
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmdOk = new DevExpress.XtraEditors.SimpleButton();
            this.gridLines = new Obberel.UI.DataGrid();
            this.viewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.buttonList = new Obberel.UI.Button();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.editTextContractId = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.editTextButtonContractCardName = new Obberel.UI.EditTextButton();
            this.groupBox1 = new Obberel.UI.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(89, 357);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 179;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(8, 357);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 178;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridLines
            // 
            this.gridLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLines.DontSavePosition = false;
            this.gridLines.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridLines.Location = new System.Drawing.Point(3, 16);
            this.gridLines.MainView = this.viewLines;
            this.gridLines.Name = "gridLines";
            this.gridLines.Size = new System.Drawing.Size(669, 297);
            this.gridLines.TabIndex = 177;
            this.gridLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLines});
            // 
            // viewLines
            // 
            this.viewLines.GridControl = this.gridLines;
            this.viewLines.Name = "viewLines";
            this.viewLines.OptionsView.ColumnAutoWidth = false;
            this.viewLines.OptionsView.ShowDetailButtons = false;
            this.viewLines.OptionsView.ShowGroupPanel = false;
            this.viewLines.DoubleClick += new System.EventHandler(this.viewLines_DoubleClick);
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(608, 5);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(75, 23);
            this.buttonCleanFilters.TabIndex = 186;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(527, 5);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(75, 23);
            this.buttonList.TabIndex = 185;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.editTextContractId;
            this.lnkContract.Location = new System.Drawing.Point(66, 8);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 200;
            this.lnkContract.Text = "linkedButton2";
            // 
            // editTextContractId
            // 
            this.editTextContractId.DataSourceInformation = null;
            this.editTextContractId.DataType = Obberel.UI.BoDataType.dt_SHORT_NUMBER;
            this.editTextContractId.Location = new System.Drawing.Point(89, 8);
            this.editTextContractId.Name = "editTextContractId";
            this.editTextContractId.Properties.AllowMouseWheel = false;
            this.editTextContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextContractId.Properties.Appearance.Options.UseFont = true;
            this.editTextContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.editTextContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextContractId.Properties.AutoHeight = false;
            this.editTextContractId.Properties.DisplayFormat.FormatString = "f0";
            this.editTextContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.EditFormat.FormatString = "f0";
            this.editTextContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextContractId.Properties.Mask.EditMask = "f0";
            this.editTextContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.editTextContractId.Size = new System.Drawing.Size(78, 17);
            this.editTextContractId.TabIndex = 191;
            // 
            // staticText15
            // 
            this.staticText15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText15.LinkedTo = this.editTextContractId;
            this.staticText15.Location = new System.Drawing.Point(12, 8);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(77, 17);
            this.staticText15.TabIndex = 195;
            this.staticText15.Text = "Contrato";
            // 
            // editTextButtonContractCardName
            // 
            this.editTextButtonContractCardName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTextButtonContractCardName.DataSourceInformation = null;
            this.editTextButtonContractCardName.Location = new System.Drawing.Point(168, 8);
            this.editTextButtonContractCardName.Name = "editTextButtonContractCardName";
            this.editTextButtonContractCardName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseFont = true;
            this.editTextButtonContractCardName.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextButtonContractCardName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextButtonContractCardName.Properties.AutoHeight = false;
            this.editTextButtonContractCardName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Properties.EditFormat.FormatString = "f0";
            this.editTextButtonContractCardName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextButtonContractCardName.Size = new System.Drawing.Size(324, 17);
            this.editTextButtonContractCardName.TabIndex = 192;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.gridLines);
            this.groupBox1.Location = new System.Drawing.Point(8, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(675, 316);
            this.groupBox1.TabIndex = 201;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Itens do contrato";
            // 
            // ContractLineSelectionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 392);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lnkContract);
            this.Controls.Add(this.staticText15);
            this.Controls.Add(this.editTextContractId);
            this.Controls.Add(this.editTextButtonContractCardName);
            this.Controls.Add(this.buttonCleanFilters);
            this.Controls.Add(this.buttonList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmdOk);
            this.Name = "ContractLineSelectionForm";
            this.Text = "Seleção de Linha do Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.gridLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextButtonContractCardName.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton cmdOk;
        private Obberel.UI.DataGrid gridLines;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLines;
        public Obberel.UI.Button buttonCleanFilters;
        public Obberel.UI.Button buttonList;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText editTextContractId;
        private Obberel.UI.StaticText staticText15;
        public Obberel.UI.EditTextButton editTextButtonContractCardName;
        private Obberel.UI.GroupBox groupBox1;
    }
}
