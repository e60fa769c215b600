namespace ContractOne.UI.Measurements
{
    partial class MeasurementInstallmentsForm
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
            this.splitClient = new Obberel.UI.SpliContainer();
            this.sequenceNumberEdit = new Obberel.UI.EditText();
            this.sequenceNumberStatic = new Obberel.UI.StaticText();
            this.txtMeasurementId = new Obberel.UI.EditText();
            this.lblId = new Obberel.UI.StaticText();
            this.cboStatus = new Obberel.UI.ComboBox();
            this.lblStatus = new Obberel.UI.StaticText();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.staticTextDate = new Obberel.UI.StaticText();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.buttonList = new Obberel.UI.Button();
            this.splitContent = new Obberel.UI.SpliContainer();
            this.grdMsrLine = new Obberel.UI.DataGrid();
            this.gridViewMsrLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdInstallments = new Obberel.UI.DataGrid();
            this.gridViewInstallments = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAddInstallment = new Obberel.UI.Button();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).BeginInit();
            this.splitClient.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).BeginInit();
            this.splitClient.Panel2.SuspendLayout();
            this.splitClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurementId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).BeginInit();
            this.splitContent.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).BeginInit();
            this.splitContent.Panel2.SuspendLayout();
            this.splitContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMsrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstallments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInstallments)).BeginInit();
            this.SuspendLayout();
            // 
            // splitClient
            // 
            this.splitClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitClient.Horizontal = false;
            this.splitClient.Location = new System.Drawing.Point(0, 0);
            this.splitClient.Margin = new System.Windows.Forms.Padding(4);
            this.splitClient.Name = "splitClient";
            this.splitClient.Panel1.Controls.Add(this.sequenceNumberEdit);
            this.splitClient.Panel1.Controls.Add(this.sequenceNumberStatic);
            this.splitClient.Panel1.Controls.Add(this.txtMeasurementId);
            this.splitClient.Panel1.Controls.Add(this.lblId);
            this.splitClient.Panel1.Controls.Add(this.cboStatus);
            this.splitClient.Panel1.Controls.Add(this.lblStatus);
            this.splitClient.Panel1.Controls.Add(this.groupBox1);
            this.splitClient.Panel1.Text = "Panel1";
            this.splitClient.Panel2.Controls.Add(this.splitContent);
            this.splitClient.Panel2.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.splitClient.Panel2.Text = "Panel2";
            this.splitClient.Size = new System.Drawing.Size(1049, 585);
            this.splitClient.SplitterPosition = 81;
            this.splitClient.TabIndex = 3;
            this.splitClient.Text = "spliContainer1";
            this.splitClient.UseDisabledStatePainter = false;
            // 
            // sequenceNumberEdit
            // 
            this.sequenceNumberEdit.DataSourceInformation = null;
            this.sequenceNumberEdit.DataType = default(Obberel.UI.BoDataType);
            this.sequenceNumberEdit.Enabled = false;
            this.sequenceNumberEdit.Location = new System.Drawing.Point(148, 4);
            this.sequenceNumberEdit.Margin = new System.Windows.Forms.Padding(4);
            this.sequenceNumberEdit.Name = "sequenceNumberEdit";
            this.sequenceNumberEdit.Properties.AllowMouseWheel = false;
            this.sequenceNumberEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.sequenceNumberEdit.Properties.Appearance.Options.UseFont = true;
            this.sequenceNumberEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.sequenceNumberEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sequenceNumberEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.sequenceNumberEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.sequenceNumberEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sequenceNumberEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.sequenceNumberEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.sequenceNumberEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.sequenceNumberEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.sequenceNumberEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.sequenceNumberEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.sequenceNumberEdit.Properties.AutoHeight = false;
            this.sequenceNumberEdit.Properties.DisplayFormat.FormatString = "f0";
            this.sequenceNumberEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sequenceNumberEdit.Properties.EditFormat.FormatString = "f0";
            this.sequenceNumberEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sequenceNumberEdit.Properties.Mask.EditMask = "f0";
            this.sequenceNumberEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.sequenceNumberEdit.Size = new System.Drawing.Size(166, 17);
            this.sequenceNumberEdit.TabIndex = 181;
            // 
            // sequenceNumberStatic
            // 
            this.sequenceNumberStatic.Font = new System.Drawing.Font("Tahoma", 6.5F);
            this.sequenceNumberStatic.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.sequenceNumberStatic.LinkedTo = this.sequenceNumberEdit;
            this.sequenceNumberStatic.Location = new System.Drawing.Point(6, 4);
            this.sequenceNumberStatic.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sequenceNumberStatic.Name = "sequenceNumberStatic";
            this.sequenceNumberStatic.Size = new System.Drawing.Size(142, 17);
            this.sequenceNumberStatic.TabIndex = 183;
            this.sequenceNumberStatic.Text = "Nº da Medição";
            // 
            // txtMeasurementId
            // 
            this.txtMeasurementId.DataSourceInformation = null;
            this.txtMeasurementId.DataType = default(Obberel.UI.BoDataType);
            this.txtMeasurementId.Enabled = false;
            this.txtMeasurementId.Location = new System.Drawing.Point(148, 28);
            this.txtMeasurementId.Margin = new System.Windows.Forms.Padding(4);
            this.txtMeasurementId.Name = "txtMeasurementId";
            this.txtMeasurementId.Properties.AllowMouseWheel = false;
            this.txtMeasurementId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtMeasurementId.Properties.Appearance.Options.UseFont = true;
            this.txtMeasurementId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMeasurementId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMeasurementId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtMeasurementId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtMeasurementId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtMeasurementId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtMeasurementId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtMeasurementId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtMeasurementId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtMeasurementId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtMeasurementId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtMeasurementId.Properties.AutoHeight = false;
            this.txtMeasurementId.Properties.DisplayFormat.FormatString = "f0";
            this.txtMeasurementId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasurementId.Properties.EditFormat.FormatString = "f0";
            this.txtMeasurementId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtMeasurementId.Properties.Mask.EditMask = "f0";
            this.txtMeasurementId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtMeasurementId.Size = new System.Drawing.Size(166, 17);
            this.txtMeasurementId.TabIndex = 182;
            // 
            // lblId
            // 
            this.lblId.Font = new System.Drawing.Font("Tahoma", 6.5F);
            this.lblId.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblId.LinkedTo = this.txtMeasurementId;
            this.lblId.Location = new System.Drawing.Point(6, 28);
            this.lblId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(142, 17);
            this.lblId.TabIndex = 184;
            this.lblId.Text = "Código Interno";
            // 
            // cboStatus
            // 
            this.cboStatus.DataSourceInformation = null;
            this.cboStatus.Enabled = false;
            this.cboStatus.Location = new System.Drawing.Point(148, 52);
            this.cboStatus.Margin = new System.Windows.Forms.Padding(4);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboStatus.Properties.Appearance.Options.UseFont = true;
            this.cboStatus.Properties.AutoHeight = false;
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboStatus.Size = new System.Drawing.Size(166, 24);
            this.cboStatus.TabIndex = 179;
            this.cboStatus.ValueAlign = default(Obberel.UI.eValueAlign);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 6.5F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblStatus.LinkedTo = this.cboStatus;
            this.lblStatus.Location = new System.Drawing.Point(6, 52);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(142, 24);
            this.lblStatus.TabIndex = 180;
            this.lblStatus.Text = "Status";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.staticTextDate);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.buttonList);
            this.groupBox1.Location = new System.Drawing.Point(443, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(600, 69);
            this.groupBox1.TabIndex = 172;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtro";
            // 
            // txtStartDate
            // 
            this.txtStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(140, 21);
            this.txtStartDate.Margin = new System.Windows.Forms.Padding(4);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStartDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Size = new System.Drawing.Size(122, 23);
            this.txtStartDate.TabIndex = 160;
            // 
            // staticTextDate
            // 
            this.staticTextDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticTextDate.Font = new System.Drawing.Font("Tahoma", 6.5F);
            this.staticTextDate.LinkedTo = this.txtStartDate;
            this.staticTextDate.Location = new System.Drawing.Point(15, 21);
            this.staticTextDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.staticTextDate.Name = "staticTextDate";
            this.staticTextDate.Size = new System.Drawing.Size(125, 23);
            this.staticTextDate.TabIndex = 163;
            this.staticTextDate.Text = "Data de Vencimento";
            // 
            // txtEndDate
            // 
            this.txtEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(364, 21);
            this.txtEndDate.Margin = new System.Windows.Forms.Padding(4);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEndDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEndDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Size = new System.Drawing.Size(122, 23);
            this.txtEndDate.TabIndex = 161;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(290, 21);
            this.lblEndDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(74, 23);
            this.lblEndDate.TabIndex = 164;
            this.lblEndDate.Text = "até";
            // 
            // buttonList
            // 
            this.buttonList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonList.Location = new System.Drawing.Point(493, 20);
            this.buttonList.Margin = new System.Windows.Forms.Padding(4);
            this.buttonList.Name = "buttonList";
            this.buttonList.Size = new System.Drawing.Size(88, 31);
            this.buttonList.TabIndex = 162;
            this.buttonList.Text = "Listar";
            // 
            // splitContent
            // 
            this.splitContent.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContent.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContent.Horizontal = false;
            this.splitContent.Location = new System.Drawing.Point(6, 7);
            this.splitContent.Margin = new System.Windows.Forms.Padding(4);
            this.splitContent.Name = "splitContent";
            this.splitContent.Panel1.Controls.Add(this.grdMsrLine);
            this.splitContent.Panel1.Text = "Panel1";
            this.splitContent.Panel2.Controls.Add(this.grdInstallments);
            this.splitContent.Panel2.Text = "Panel2";
            this.splitContent.Size = new System.Drawing.Size(1037, 483);
            this.splitContent.SplitterPosition = 264;
            this.splitContent.TabIndex = 0;
            this.splitContent.Text = "spliContainer2";
            // 
            // grdMsrLine
            // 
            this.grdMsrLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMsrLine.DontSavePosition = false;
            this.grdMsrLine.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.grdMsrLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdMsrLine.Location = new System.Drawing.Point(0, 0);
            this.grdMsrLine.MainView = this.gridViewMsrLine;
            this.grdMsrLine.Margin = new System.Windows.Forms.Padding(4);
            this.grdMsrLine.Name = "grdMsrLine";
            this.grdMsrLine.Size = new System.Drawing.Size(1037, 212);
            this.grdMsrLine.TabIndex = 0;
            this.grdMsrLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMsrLine});
            // 
            // gridViewMsrLine
            // 
            this.gridViewMsrLine.DetailHeight = 467;
            this.gridViewMsrLine.GridControl = this.grdMsrLine;
            this.gridViewMsrLine.Name = "gridViewMsrLine";
            this.gridViewMsrLine.OptionsView.ColumnAutoWidth = false;
            this.gridViewMsrLine.OptionsView.ShowDetailButtons = false;
            this.gridViewMsrLine.OptionsView.ShowGroupPanel = false;
            // 
            // grdInstallments
            // 
            this.grdInstallments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInstallments.DontSavePosition = false;
            this.grdInstallments.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.grdInstallments.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdInstallments.Location = new System.Drawing.Point(0, 0);
            this.grdInstallments.MainView = this.gridViewInstallments;
            this.grdInstallments.Margin = new System.Windows.Forms.Padding(4);
            this.grdInstallments.Name = "grdInstallments";
            this.grdInstallments.Size = new System.Drawing.Size(1037, 264);
            this.grdInstallments.TabIndex = 0;
            this.grdInstallments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInstallments});
            // 
            // gridViewInstallments
            // 
            this.gridViewInstallments.DetailHeight = 467;
            this.gridViewInstallments.GridControl = this.grdInstallments;
            this.gridViewInstallments.Name = "gridViewInstallments";
            this.gridViewInstallments.OptionsView.ColumnAutoWidth = false;
            this.gridViewInstallments.OptionsView.ShowDetailButtons = false;
            this.gridViewInstallments.OptionsView.ShowGroupPanel = false;
            // 
            // btnAddInstallment
            // 
            this.btnAddInstallment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddInstallment.Location = new System.Drawing.Point(767, 593);
            this.btnAddInstallment.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddInstallment.Name = "btnAddInstallment";
            this.btnAddInstallment.Size = new System.Drawing.Size(276, 31);
            this.btnAddInstallment.TabIndex = 1;
            this.btnAddInstallment.Text = "Inserir na medição";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(6, 593);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 31);
            this.cmdOk.TabIndex = 14;
            this.cmdOk.Text = "OK";
            // 
            // MeasurementInstallmentsForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 640);
            this.Controls.Add(this.btnAddInstallment);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.splitClient);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MeasurementInstallmentsForm";
            this.Text = "Seleção de Parcela";
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel1)).EndInit();
            this.splitClient.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient.Panel2)).EndInit();
            this.splitClient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitClient)).EndInit();
            this.splitClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sequenceNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurementId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel1)).EndInit();
            this.splitContent.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent.Panel2)).EndInit();
            this.splitContent.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContent)).EndInit();
            this.splitContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMsrLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMsrLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstallments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInstallments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.SpliContainer splitClient;
        private Obberel.UI.SpliContainer splitContent;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.DataGrid grdMsrLine;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMsrLine;
        private Obberel.UI.DataGrid grdInstallments;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInstallments;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
        private Obberel.UI.StaticText staticTextDate;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.ComboBox cboStatus;
        private Obberel.UI.StaticText lblStatus;
        private Obberel.UI.EditText sequenceNumberEdit;
        private Obberel.UI.StaticText sequenceNumberStatic;
        private Obberel.UI.EditText txtMeasurementId;
        private Obberel.UI.StaticText lblId;
        private Obberel.UI.Button btnAddInstallment;
    }
}
