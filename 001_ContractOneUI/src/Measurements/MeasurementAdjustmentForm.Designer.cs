namespace ContractOne.UI.Measurements
{
    partial class MeasurementAdjustmentForm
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
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.buttonCleanFilters = new Obberel.UI.Button();
            this.buttonList = new Obberel.UI.Button();
            this.spliContainer3 = new Obberel.UI.SpliContainer();
            this.gridMsrAdjustment = new Obberel.UI.DataGrid();
            this.viewMsrAdjustment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridMsrAdjustmentInvoice = new Obberel.UI.DataGrid();
            this.viewMsrAdjustmentInvoice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdCancel = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).BeginInit();
            this.spliContainer3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).BeginInit();
            this.spliContainer3.Panel2.SuspendLayout();
            this.spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrAdjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrAdjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrAdjustmentInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrAdjustmentInvoice)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.spliContainer2);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.cmdCancel);
            this.spliContainer1.Panel2.Controls.Add(this.cmdOk);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(992, 596);
            this.spliContainer1.SplitterPosition = 63;
            this.spliContainer1.TabIndex = 1;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // spliContainer2
            // 
            this.spliContainer2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 0);
            this.spliContainer2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.spliContainer2.Name = "spliContainer2";
            // 
            // spliContainer2.Panel1
            // 
            this.spliContainer2.Panel1.Controls.Add(this.groupBox1);
            this.spliContainer2.Panel1.Text = "Panel1";
            // 
            // spliContainer2.Panel2
            // 
            this.spliContainer2.Panel2.Controls.Add(this.spliContainer3);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(992, 526);
            this.spliContainer2.SplitterPosition = 97;
            this.spliContainer2.TabIndex = 0;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.buttonCleanFilters);
            this.groupBox1.Controls.Add(this.buttonList);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(985, 91);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Informe um período";
            // 
            // lblPeriod
            // 
            this.lblPeriod.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(14, 37);
            this.lblPeriod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(149, 23);
            this.lblPeriod.TabIndex = 199;
            this.lblPeriod.Text = "Período de lançamento";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(163, 37);
            this.txtPeriodInitial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPeriodInitial.Name = "txtPeriodInitial";
            this.txtPeriodInitial.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodInitial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodInitial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPeriodInitial.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPeriodInitial.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodInitial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodInitial.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodInitial.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodInitial.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtPeriodInitial.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtPeriodInitial.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtPeriodInitial.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtPeriodInitial.Size = new System.Drawing.Size(100, 23);
            this.txtPeriodInitial.TabIndex = 196;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(302, 37);
            this.txtPeriodFinal.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPeriodFinal.Name = "txtPeriodFinal";
            this.txtPeriodFinal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPeriodFinal.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPeriodFinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtPeriodFinal.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPeriodFinal.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtPeriodFinal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPeriodFinal.Properties.Mask.ShowPlaceHolders = false;
            this.txtPeriodFinal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPeriodFinal.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtPeriodFinal.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtPeriodFinal.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtPeriodFinal.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtPeriodFinal.Size = new System.Drawing.Size(122, 23);
            this.txtPeriodFinal.TabIndex = 197;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 6.24F);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(271, 37);
            this.lblEndDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(31, 23);
            this.lblEndDate.TabIndex = 198;
            this.lblEndDate.Text = "até";
            // 
            // buttonCleanFilters
            // 
            this.buttonCleanFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCleanFilters.Location = new System.Drawing.Point(887, 36);
            this.buttonCleanFilters.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCleanFilters.Name = "buttonCleanFilters";
            this.buttonCleanFilters.Size = new System.Drawing.Size(88, 31);
            this.buttonCleanFilters.TabIndex = 195;
            this.buttonCleanFilters.Text = "Limpar";
            this.buttonCleanFilters.Click += new System.EventHandler(this.buttonCleanFilters_Click);
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(792, 36);
            this.buttonList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(88, 31);
            this.buttonList.TabIndex = 194;
            this.buttonList.Text = "Listar";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // spliContainer3
            // 
            this.spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer3.Horizontal = false;
            this.spliContainer3.Location = new System.Drawing.Point(0, 0);
            this.spliContainer3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.spliContainer3.Name = "spliContainer3";
            // 
            // spliContainer3.Panel1
            // 
            this.spliContainer3.Panel1.Controls.Add(this.gridMsrAdjustment);
            this.spliContainer3.Panel1.Text = "Panel1";
            // 
            // spliContainer3.Panel2
            // 
            this.spliContainer3.Panel2.Controls.Add(this.gridMsrAdjustmentInvoice);
            this.spliContainer3.Panel2.Text = "Panel2";
            this.spliContainer3.Size = new System.Drawing.Size(992, 422);
            this.spliContainer3.SplitterPosition = 247;
            this.spliContainer3.TabIndex = 1;
            // 
            // gridMsrAdjustment
            // 
            this.gridMsrAdjustment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMsrAdjustment.DontSavePosition = false;
            this.gridMsrAdjustment.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridMsrAdjustment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMsrAdjustment.Location = new System.Drawing.Point(0, 0);
            this.gridMsrAdjustment.MainView = this.viewMsrAdjustment;
            this.gridMsrAdjustment.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridMsrAdjustment.Name = "gridMsrAdjustment";
            this.gridMsrAdjustment.Size = new System.Drawing.Size(992, 247);
            this.gridMsrAdjustment.TabIndex = 0;
            this.gridMsrAdjustment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrAdjustment});
            // 
            // viewMsrAdjustment
            // 
            this.viewMsrAdjustment.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.viewMsrAdjustment.DetailHeight = 467;
            this.viewMsrAdjustment.GridControl = this.gridMsrAdjustment;
            this.viewMsrAdjustment.Name = "viewMsrAdjustment";
            this.viewMsrAdjustment.OptionsSelection.MultiSelect = true;
            this.viewMsrAdjustment.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewMsrAdjustment.OptionsView.ColumnAutoWidth = false;
            this.viewMsrAdjustment.OptionsView.ShowDetailButtons = false;
            this.viewMsrAdjustment.OptionsView.ShowGroupPanel = false;
            // 
            // gridMsrAdjustmentInvoice
            // 
            this.gridMsrAdjustmentInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMsrAdjustmentInvoice.DontSavePosition = false;
            this.gridMsrAdjustmentInvoice.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridMsrAdjustmentInvoice.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridMsrAdjustmentInvoice.Location = new System.Drawing.Point(0, 0);
            this.gridMsrAdjustmentInvoice.MainView = this.viewMsrAdjustmentInvoice;
            this.gridMsrAdjustmentInvoice.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridMsrAdjustmentInvoice.Name = "gridMsrAdjustmentInvoice";
            this.gridMsrAdjustmentInvoice.Size = new System.Drawing.Size(992, 168);
            this.gridMsrAdjustmentInvoice.TabIndex = 1;
            this.gridMsrAdjustmentInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMsrAdjustmentInvoice});
            // 
            // viewMsrAdjustmentInvoice
            // 
            this.viewMsrAdjustmentInvoice.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.viewMsrAdjustmentInvoice.DetailHeight = 467;
            this.viewMsrAdjustmentInvoice.GridControl = this.gridMsrAdjustmentInvoice;
            this.viewMsrAdjustmentInvoice.Name = "viewMsrAdjustmentInvoice";
            this.viewMsrAdjustmentInvoice.OptionsView.ShowDetailButtons = false;
            this.viewMsrAdjustmentInvoice.OptionsView.ShowFooter = true;
            this.viewMsrAdjustmentInvoice.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(108, 17);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 31);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(14, 17);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 31);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ajustar";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // MeasurementAdjustmentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 596);
            this.Controls.Add(this.spliContainer1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "MeasurementAdjustmentForm";
            this.Text = "Ajuste de Medições (Pedido X Nota Fiscal de Entrada)";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel1)).EndInit();
            this.spliContainer3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3.Panel2)).EndInit();
            this.spliContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).EndInit();
            this.spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMsrAdjustmentInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMsrAdjustmentInvoice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.GroupBox groupBox1;
        public Obberel.UI.Button buttonCleanFilters;
        public Obberel.UI.Button buttonList;
        private Obberel.UI.DataGrid gridMsrAdjustment;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMsrAdjustment;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.DataGrid gridMsrAdjustmentInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView viewMsrAdjustmentInvoice;
    }
}
