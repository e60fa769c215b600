namespace ContractOne.UI.Measurements.MeasurementLineItems
{
   partial class MeasurementLineItemsForm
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
         this.cmdOk = new Obberel.UI.Button();
         this.panel1 = new System.Windows.Forms.Panel();
         this.splitContainerMsrLine = new Obberel.UI.SpliContainer();
         this.groupBox1 = new Obberel.UI.GroupBox();
         this.txtMsrLineBalance = new Obberel.UI.EditText();
         this.staticText2 = new Obberel.UI.StaticText();
         this.lnkCardCode = new Obberel.UI.LinkedButton();
         this.txtItemName = new Obberel.UI.EditText();
         this.txtItemCode = new Obberel.UI.EditText();
         this.staticText1 = new Obberel.UI.StaticText();
         this.grdItem = new Obberel.UI.DataGrid();
         this.viewItem = new DevExpress.XtraGrid.Views.Grid.GridView();
         this.cmdCancel = new Obberel.UI.Button();
         this.btnNewItem = new Obberel.UI.Button();
         this.btnRemoveNewItem = new Obberel.UI.Button();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsrLine)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsrLine.Panel1)).BeginInit();
         this.splitContainerMsrLine.Panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsrLine.Panel2)).BeginInit();
         this.splitContainerMsrLine.Panel2.SuspendLayout();
         this.splitContainerMsrLine.SuspendLayout();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtMsrLineBalance.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.grdItem)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewItem)).BeginInit();
         this.SuspendLayout();
         // 
         // cmdOk
         // 
         this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.cmdOk.Location = new System.Drawing.Point(12, 415);
         this.cmdOk.Name = "cmdOk";
         this.cmdOk.Size = new System.Drawing.Size(75, 23);
         this.cmdOk.TabIndex = 15;
         this.cmdOk.Text = "OK";
         this.cmdOk.Click += new System.EventHandler(this.CmdOk_Click);
         // 
         // panel1
         // 
         this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.panel1.Controls.Add(this.splitContainerMsrLine);
         this.panel1.Location = new System.Drawing.Point(0, -2);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(800, 407);
         this.panel1.TabIndex = 16;
         // 
         // splitContainerMsrLine
         // 
         this.splitContainerMsrLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.splitContainerMsrLine.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
         this.splitContainerMsrLine.Horizontal = false;
         this.splitContainerMsrLine.Location = new System.Drawing.Point(1, 0);
         this.splitContainerMsrLine.Name = "splitContainerMsrLine";
         // 
         // splitContainerMsrLine.Panel1
         // 
         this.splitContainerMsrLine.Panel1.Controls.Add(this.groupBox1);
         this.splitContainerMsrLine.Panel1.Padding = new System.Windows.Forms.Padding(2);
         this.splitContainerMsrLine.Panel1.Text = "Panel1";
         // 
         // splitContainerMsrLine.Panel2
         // 
         this.splitContainerMsrLine.Panel2.Controls.Add(this.grdItem);
         this.splitContainerMsrLine.Panel2.Padding = new System.Windows.Forms.Padding(2);
         this.splitContainerMsrLine.Panel2.Text = "Panel2";
         this.splitContainerMsrLine.Size = new System.Drawing.Size(798, 404);
         this.splitContainerMsrLine.SplitterPosition = 55;
         this.splitContainerMsrLine.TabIndex = 11;
         this.splitContainerMsrLine.Text = "spliContainer1";
         this.splitContainerMsrLine.UseDisabledStatePainter = false;
         // 
         // groupBox1
         // 
         this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupBox1.Controls.Add(this.txtMsrLineBalance);
         this.groupBox1.Controls.Add(this.staticText2);
         this.groupBox1.Controls.Add(this.lnkCardCode);
         this.groupBox1.Controls.Add(this.txtItemName);
         this.groupBox1.Controls.Add(this.txtItemCode);
         this.groupBox1.Controls.Add(this.staticText1);
         this.groupBox1.Location = new System.Drawing.Point(5, 5);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(786, 45);
         this.groupBox1.TabIndex = 10;
         this.groupBox1.TabStop = false;
         // 
         // txtMsrLineBalance
         // 
         this.txtMsrLineBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.txtMsrLineBalance.DataSourceInformation = null;
         this.txtMsrLineBalance.Location = new System.Drawing.Point(701, 17);
         this.txtMsrLineBalance.Name = "txtMsrLineBalance";
         this.txtMsrLineBalance.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
         this.txtMsrLineBalance.Properties.Appearance.Options.UseFont = true;
         this.txtMsrLineBalance.Properties.Appearance.Options.UseTextOptions = true;
         this.txtMsrLineBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
         this.txtMsrLineBalance.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
         this.txtMsrLineBalance.Properties.AppearanceDisabled.Options.UseBackColor = true;
         this.txtMsrLineBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
         this.txtMsrLineBalance.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
         this.txtMsrLineBalance.Properties.AppearanceFocused.Options.UseBackColor = true;
         this.txtMsrLineBalance.Properties.AppearanceFocused.Options.UseForeColor = true;
         this.txtMsrLineBalance.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
         this.txtMsrLineBalance.Properties.AppearanceReadOnly.Options.UseBackColor = true;
         this.txtMsrLineBalance.Properties.AppearanceReadOnly.Options.UseForeColor = true;
         this.txtMsrLineBalance.Properties.AutoHeight = false;
         this.txtMsrLineBalance.Properties.DisplayFormat.FormatString = "f0";
         this.txtMsrLineBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         this.txtMsrLineBalance.Properties.EditFormat.FormatString = "f0";
         this.txtMsrLineBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
         this.txtMsrLineBalance.Size = new System.Drawing.Size(77, 17);
         this.txtMsrLineBalance.TabIndex = 10;
         // 
         // staticText2
         // 
         this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.staticText2.LinkedTo = this.txtMsrLineBalance;
         this.staticText2.Location = new System.Drawing.Point(597, 17);
         this.staticText2.Name = "staticText2";
         this.staticText2.Size = new System.Drawing.Size(104, 17);
         this.staticText2.TabIndex = 9;
         this.staticText2.Text = "Saldo disponível R$";
         // 
         // lnkCardCode
         // 
         this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
         this.lnkCardCode.LinkedTo = null;
         this.lnkCardCode.Location = new System.Drawing.Point(38, 17);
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
         this.txtItemName.Location = new System.Drawing.Point(171, 17);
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
         this.txtItemName.Size = new System.Drawing.Size(270, 17);
         this.txtItemName.TabIndex = 7;
         // 
         // txtItemCode
         // 
         this.txtItemCode.DataSourceInformation = null;
         this.txtItemCode.Enabled = false;
         this.txtItemCode.Location = new System.Drawing.Point(70, 17);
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
         this.staticText1.Location = new System.Drawing.Point(3, 17);
         this.staticText1.Name = "staticText1";
         this.staticText1.Size = new System.Drawing.Size(67, 17);
         this.staticText1.TabIndex = 0;
         this.staticText1.Text = "Item";
         // 
         // grdItem
         // 
         this.grdItem.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grdItem.DontSavePosition = false;
         this.grdItem.Font = new System.Drawing.Font("Tahoma", 7.25F);
         this.grdItem.Location = new System.Drawing.Point(2, 2);
         this.grdItem.MainView = this.viewItem;
         this.grdItem.Name = "grdItem";
         this.grdItem.Size = new System.Drawing.Size(794, 339);
         this.grdItem.TabIndex = 0;
         this.grdItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewItem});
         // 
         // viewItem
         // 
         this.viewItem.GridControl = this.grdItem;
         this.viewItem.Name = "viewItem";
         this.viewItem.OptionsSelection.MultiSelect = true;
         this.viewItem.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
         this.viewItem.OptionsSelection.UseIndicatorForSelection = false;
         this.viewItem.OptionsView.ColumnAutoWidth = false;
         this.viewItem.OptionsView.ShowDetailButtons = false;
         this.viewItem.OptionsView.ShowFooter = true;
         this.viewItem.OptionsView.ShowGroupPanel = false;
         // 
         // cmdCancel
         // 
         this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.cmdCancel.Location = new System.Drawing.Point(96, 415);
         this.cmdCancel.Name = "cmdCancel";
         this.cmdCancel.Size = new System.Drawing.Size(75, 23);
         this.cmdCancel.TabIndex = 17;
         this.cmdCancel.Text = "Cancelar";
         this.cmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
         // 
         // btnNewItem
         // 
         this.btnNewItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.btnNewItem.Location = new System.Drawing.Point(177, 415);
         this.btnNewItem.Name = "btnNewItem";
         this.btnNewItem.Size = new System.Drawing.Size(127, 23);
         this.btnNewItem.TabIndex = 18;
         this.btnNewItem.Text = "Adicionar Novo Item";
         this.btnNewItem.Click += new System.EventHandler(this.btnNewItem_Click);
         // 
         // btnRemoveNewItem
         // 
         this.btnRemoveNewItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.btnRemoveNewItem.Location = new System.Drawing.Point(310, 415);
         this.btnRemoveNewItem.Name = "btnRemoveNewItem";
         this.btnRemoveNewItem.Size = new System.Drawing.Size(127, 23);
         this.btnRemoveNewItem.TabIndex = 19;
         this.btnRemoveNewItem.Text = "Remover Novo Item";
         this.btnRemoveNewItem.Click += new System.EventHandler(this.btnRemoveNewItem_Click);
         // 
         // MeasurementLineItemsForm
         // 
         this.Appearance.Options.UseFont = true;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(800, 450);
         this.Controls.Add(this.btnRemoveNewItem);
         this.Controls.Add(this.btnNewItem);
         this.Controls.Add(this.cmdCancel);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.cmdOk);
         this.IconOptions.ShowIcon = false;
         this.Name = "MeasurementLineItemsForm";
         this.Text = "Lista de Itens";
         this.panel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsrLine.Panel1)).EndInit();
         this.splitContainerMsrLine.Panel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsrLine.Panel2)).EndInit();
         this.splitContainerMsrLine.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.splitContainerMsrLine)).EndInit();
         this.splitContainerMsrLine.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.txtMsrLineBalance.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.grdItem)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewItem)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private Obberel.UI.Button cmdOk;
      private System.Windows.Forms.Panel panel1;
      private Obberel.UI.SpliContainer splitContainerMsrLine;
      private Obberel.UI.DataGrid grdItem;
      private DevExpress.XtraGrid.Views.Grid.GridView viewItem;
      private Obberel.UI.Button cmdCancel;
      private Obberel.UI.GroupBox groupBox1;
      private Obberel.UI.EditText txtMsrLineBalance;
      private Obberel.UI.StaticText staticText2;
      private Obberel.UI.LinkedButton lnkCardCode;
      private Obberel.UI.EditText txtItemName;
      private Obberel.UI.EditText txtItemCode;
      private Obberel.UI.StaticText staticText1;
      private Obberel.UI.Button btnNewItem;
      private Obberel.UI.Button btnRemoveNewItem;
   }
}
