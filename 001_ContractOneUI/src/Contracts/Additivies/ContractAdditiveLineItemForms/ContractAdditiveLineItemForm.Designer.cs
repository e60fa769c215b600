namespace ContractOne.UI.Contracts.Additivies.ContractAdditiveLineItemForms
{
    partial class ContractAdditiveLineItemForm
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
            this.splitClient = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtItemName = new Obberel.UI.EditText();
            this.txtItemCode = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.dataGridItems = new Obberel.UI.DataGrid();
            this.gridViewItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnCancel = new Obberel.UI.Button();
            this.btnImportation = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            this.splitClient.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItems)).BeginInit();
            this.SuspendLayout();
            // 
            // splitClient
            // 
            this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(-4, 6);
            this.splitClient.Name = "splitClient";
            this.splitClient.Panel1.Controls.Add(this.groupBox1);
            this.splitClient.Panel1.Text = "Panel1";
            this.splitClient.Panel2.Controls.Add(this.dataGridItems);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(808, 383);
            this.splitClient.SplitterPosition = 55;
            this.splitClient.TabIndex = 12;
            this.splitClient.Text = "spliContainer1";
            this.splitClient.UseDisabledStatePainter = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.txtItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Location = new System.Drawing.Point(5, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(795, 52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkCardCode.LinkedTo = null;
            this.lnkCardCode.Location = new System.Drawing.Point(43, 19);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 7;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemName
            // 
            this.txtItemName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtItemName.DataSourceInformation = null;
            this.txtItemName.Enabled = false;
            this.txtItemName.Location = new System.Drawing.Point(176, 19);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemName.Properties.Appearance.Options.UseFont = true;
            this.txtItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemName.Properties.AutoHeight = false;
            this.txtItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemName.Properties.EditFormat.FormatString = "f0";
            this.txtItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemName.Size = new System.Drawing.Size(279, 17);
            this.txtItemName.TabIndex = 7;
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Enabled = false;
            this.txtItemCode.Location = new System.Drawing.Point(75, 19);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtItemCode.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtItemCode.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtItemCode.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(100, 17);
            this.txtItemCode.TabIndex = 6;
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtItemCode;
            this.staticText1.Location = new System.Drawing.Point(8, 19);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(67, 17);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Item";
            // 
            // dataGridItems
            // 
            this.dataGridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridItems.DontSavePosition = false;
            this.dataGridItems.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridItems.Location = new System.Drawing.Point(5, 5);
            this.dataGridItems.MainView = this.gridViewItems;
            this.dataGridItems.Name = "dataGridItems";
            this.dataGridItems.Size = new System.Drawing.Size(798, 312);
            this.dataGridItems.TabIndex = 0;
            this.dataGridItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewItems});
            // 
            // gridViewItems
            // 
            this.gridViewItems.GridControl = this.dataGridItems;
            this.gridViewItems.Name = "gridViewItems";
            this.gridViewItems.OptionsSelection.MultiSelect = true;
            this.gridViewItems.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewItems.OptionsView.ColumnAutoWidth = false;
            this.gridViewItems.OptionsView.ShowDetailButtons = false;
            this.gridViewItems.OptionsView.ShowGroupPanel = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(92, 421);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnImportation
            // 
            this.btnImportation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportation.Location = new System.Drawing.Point(658, 421);
            this.btnImportation.Name = "btnImportation";
            this.btnImportation.Size = new System.Drawing.Size(129, 23);
            this.btnImportation.TabIndex = 9;
            this.btnImportation.Text = "Importação de Itens";
            this.btnImportation.Click += new System.EventHandler(this.BtnImportation_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(11, 421);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 11;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // ContractAdditiveLineItemForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitClient);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImportation);
            this.Controls.Add(this.cmdOk);
            this.Name = "ContractAdditiveLineItemForm";
            this.Text = "Lista de Itens";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItems)).EndInit();
            this.ResumeLayout(false);

        }

        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtItemName;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.DataGrid dataGridItems;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewItems;
        private Obberel.UI.Button btnCancel;
        private Obberel.UI.Button btnImportation;
        private Obberel.UI.Button cmdOk;
    }
}
