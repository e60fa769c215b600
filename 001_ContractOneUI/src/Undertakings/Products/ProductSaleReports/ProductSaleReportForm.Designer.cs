namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    partial class ProductSaleReportForm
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
            this.cmdCancel = new Obberel.UI.Button();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.pageInfo = new DevExpress.XtraTab.XtraTabPage();
            this.gridProdSaleReport = new Obberel.UI.DataGrid();
            this.viewProdSaleReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lbRevenueType = new Obberel.UI.StaticText();
            this.cboRevenueType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbRmvCalculationTypeId = new Obberel.UI.ComboBox();
            this.lbRmvCalculationTypeId = new Obberel.UI.StaticText();
            this.btnList = new Obberel.UI.Button();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.lblContract = new Obberel.UI.StaticText();
            this.txtBtnCntAlternativeNumber = new Obberel.UI.EditTextButton();
            this.pageAttachment = new DevExpress.XtraTab.XtraTabPage();
            this.atachGrid = new Obberel.UI.DataGrid();
            this.atachView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.updateAtachButton = new Obberel.UI.Button();
            this.saveAsAtachButton = new Obberel.UI.Button();
            this.viewAtachButton = new Obberel.UI.Button();
            this.delAtachButton = new Obberel.UI.Button();
            this.addAtachButton = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pageInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdSaleReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProdSaleReport)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRevenueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRmvCalculationTypeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).BeginInit();
            this.pageAttachment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.atachGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.atachView)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(7, 422);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.Location = new System.Drawing.Point(88, 422);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(7, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.pageInfo;
            this.tabControl1.Size = new System.Drawing.Size(612, 413);
            this.tabControl1.TabIndex = 8;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageInfo,
            this.pageAttachment});
            // 
            // pageInfo
            // 
            this.pageInfo.Controls.Add(this.gridProdSaleReport);
            this.pageInfo.Controls.Add(this.groupBox1);
            this.pageInfo.Name = "pageInfo";
            this.pageInfo.Size = new System.Drawing.Size(605, 386);
            this.pageInfo.Text = "Informativo";
            // 
            // gridProdSaleReport
            // 
            this.gridProdSaleReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridProdSaleReport.DontSavePosition = false;
            this.gridProdSaleReport.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridProdSaleReport.Location = new System.Drawing.Point(5, 111);
            this.gridProdSaleReport.MainView = this.viewProdSaleReport;
            this.gridProdSaleReport.Name = "gridProdSaleReport";
            this.gridProdSaleReport.Size = new System.Drawing.Size(597, 272);
            this.gridProdSaleReport.TabIndex = 4;
            this.gridProdSaleReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProdSaleReport});
            // 
            // viewProdSaleReport
            // 
            this.viewProdSaleReport.GridControl = this.gridProdSaleReport;
            this.viewProdSaleReport.Name = "viewProdSaleReport";
            this.viewProdSaleReport.OptionsView.ShowDetailButtons = false;
            this.viewProdSaleReport.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbRevenueType);
            this.groupBox1.Controls.Add(this.cboRevenueType);
            this.groupBox1.Controls.Add(this.cbRmvCalculationTypeId);
            this.groupBox1.Controls.Add(this.lbRmvCalculationTypeId);
            this.groupBox1.Controls.Add(this.btnList);
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.lblContract);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnCntAlternativeNumber);
            this.groupBox1.Location = new System.Drawing.Point(5, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(597, 105);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // lbRevenueType
            // 
            this.lbRevenueType.LinkedTo = this.cboRevenueType;
            this.lbRevenueType.Location = new System.Drawing.Point(8, 52);
            this.lbRevenueType.Name = "lbRevenueType";
            this.lbRevenueType.Size = new System.Drawing.Size(110, 17);
            this.lbRevenueType.TabIndex = 196;
            this.lbRevenueType.Text = "Tipo de Receita";
            // 
            // cboRevenueType
            // 
            this.cboRevenueType.Location = new System.Drawing.Point(118, 52);
            this.cboRevenueType.Name = "cboRevenueType";
            this.cboRevenueType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboRevenueType.Properties.Appearance.Options.UseFont = true;
            this.cboRevenueType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboRevenueType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboRevenueType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboRevenueType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboRevenueType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboRevenueType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboRevenueType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboRevenueType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboRevenueType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboRevenueType.Properties.AutoHeight = false;
            this.cboRevenueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboRevenueType.Size = new System.Drawing.Size(469, 17);
            this.cboRevenueType.TabIndex = 195;
            // 
            // cbRmvCalculationTypeId
            // 
            this.cbRmvCalculationTypeId.DataSourceInformation = null;
            this.cbRmvCalculationTypeId.Enabled = false;
            this.cbRmvCalculationTypeId.Location = new System.Drawing.Point(118, 34);
            this.cbRmvCalculationTypeId.Name = "cbRmvCalculationTypeId";
            this.cbRmvCalculationTypeId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbRmvCalculationTypeId.Properties.Appearance.Options.UseFont = true;
            this.cbRmvCalculationTypeId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbRmvCalculationTypeId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbRmvCalculationTypeId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbRmvCalculationTypeId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cbRmvCalculationTypeId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbRmvCalculationTypeId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbRmvCalculationTypeId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cbRmvCalculationTypeId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbRmvCalculationTypeId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbRmvCalculationTypeId.Properties.AutoHeight = false;
            this.cbRmvCalculationTypeId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRmvCalculationTypeId.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRmvCalculationTypeId.ShowTextCombo = Obberel.UI.eShowTextCombo.ShowDescription;
            this.cbRmvCalculationTypeId.Size = new System.Drawing.Size(469, 17);
            this.cbRmvCalculationTypeId.TabIndex = 190;
            this.cbRmvCalculationTypeId.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // lbRmvCalculationTypeId
            // 
            this.lbRmvCalculationTypeId.LinkedTo = this.cbRmvCalculationTypeId;
            this.lbRmvCalculationTypeId.Location = new System.Drawing.Point(8, 34);
            this.lbRmvCalculationTypeId.Name = "lbRmvCalculationTypeId";
            this.lbRmvCalculationTypeId.Size = new System.Drawing.Size(110, 17);
            this.lbRmvCalculationTypeId.TabIndex = 189;
            this.lbRmvCalculationTypeId.Text = "Tipo de Cálculo RMV";
            // 
            // btnList
            // 
            this.btnList.Location = new System.Drawing.Point(502, 71);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(85, 23);
            this.btnList.TabIndex = 5;
            this.btnList.Text = "Gerar/Listar";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(8, 70);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(110, 20);
            this.lblPeriod.TabIndex = 188;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(118, 70);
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
            this.txtPeriodInitial.Size = new System.Drawing.Size(86, 20);
            this.txtPeriodInitial.TabIndex = 3;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(237, 70);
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
            this.txtPeriodFinal.Size = new System.Drawing.Size(105, 20);
            this.txtPeriodFinal.TabIndex = 4;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(210, 70);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(27, 20);
            this.lblEndDate.TabIndex = 187;
            this.lblEndDate.Text = "até";
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(97, 17);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 184;
            this.lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.Integer;
            this.txtContractId.Location = new System.Drawing.Point(118, 16);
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
            this.txtContractId.TabIndex = 1;
            // 
            // lblContract
            // 
            this.lblContract.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblContract.LinkedTo = this.txtContractId;
            this.lblContract.Location = new System.Drawing.Point(8, 16);
            this.lblContract.Name = "lblContract";
            this.lblContract.Size = new System.Drawing.Size(110, 17);
            this.lblContract.TabIndex = 183;
            this.lblContract.Text = "Contrato";
            // 
            // txtBtnCntAlternativeNumber
            // 
            this.txtBtnCntAlternativeNumber.DataSourceInformation = null;
            this.txtBtnCntAlternativeNumber.Location = new System.Drawing.Point(205, 16);
            this.txtBtnCntAlternativeNumber.Name = "txtBtnCntAlternativeNumber";
            this.txtBtnCntAlternativeNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseFont = true;
            this.txtBtnCntAlternativeNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnCntAlternativeNumber.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnCntAlternativeNumber.Properties.AutoHeight = false;
            this.txtBtnCntAlternativeNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnCntAlternativeNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCntAlternativeNumber.Properties.EditFormat.FormatString = "f0";
            this.txtBtnCntAlternativeNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnCntAlternativeNumber.Size = new System.Drawing.Size(382, 17);
            this.txtBtnCntAlternativeNumber.TabIndex = 2;
            // 
            // pageAttachment
            // 
            this.pageAttachment.Controls.Add(this.atachGrid);
            this.pageAttachment.Controls.Add(this.updateAtachButton);
            this.pageAttachment.Controls.Add(this.saveAsAtachButton);
            this.pageAttachment.Controls.Add(this.viewAtachButton);
            this.pageAttachment.Controls.Add(this.delAtachButton);
            this.pageAttachment.Controls.Add(this.addAtachButton);
            this.pageAttachment.Name = "pageAttachment";
            this.pageAttachment.Size = new System.Drawing.Size(605, 386);
            this.pageAttachment.Text = "Anexos";
            // 
            // atachGrid
            // 
            this.atachGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.atachGrid.DontSavePosition = false;
            this.atachGrid.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.atachGrid.Location = new System.Drawing.Point(0, 0);
            this.atachGrid.MainView = this.atachView;
            this.atachGrid.Name = "atachGrid";
            this.atachGrid.Size = new System.Drawing.Size(605, 254);
            this.atachGrid.TabIndex = 6;
            this.atachGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.atachView});
            // 
            // atachView
            // 
            this.atachView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.atachView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.atachView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.atachView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.atachView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.atachView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.atachView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.atachView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.atachView.GridControl = this.atachGrid;
            this.atachView.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.atachView.Name = "atachView";
            this.atachView.OptionsCustomization.AllowColumnMoving = false;
            this.atachView.OptionsCustomization.AllowFilter = false;
            this.atachView.OptionsCustomization.AllowGroup = false;
            this.atachView.OptionsCustomization.AllowSort = false;
            this.atachView.OptionsView.ColumnAutoWidth = false;
            this.atachView.OptionsView.ShowGroupPanel = false;
            // 
            // updateAtachButton
            // 
            this.updateAtachButton.Location = new System.Drawing.Point(259, 260);
            this.updateAtachButton.Name = "updateAtachButton";
            this.updateAtachButton.Size = new System.Drawing.Size(75, 23);
            this.updateAtachButton.TabIndex = 10;
            this.updateAtachButton.Text = "Atualizar";
            // 
            // saveAsAtachButton
            // 
            this.saveAsAtachButton.Location = new System.Drawing.Point(502, 260);
            this.saveAsAtachButton.Name = "saveAsAtachButton";
            this.saveAsAtachButton.Size = new System.Drawing.Size(88, 23);
            this.saveAsAtachButton.TabIndex = 9;
            this.saveAsAtachButton.Text = "Salvar em...";
            // 
            // viewAtachButton
            // 
            this.viewAtachButton.Location = new System.Drawing.Point(421, 260);
            this.viewAtachButton.Name = "viewAtachButton";
            this.viewAtachButton.Size = new System.Drawing.Size(75, 23);
            this.viewAtachButton.TabIndex = 8;
            this.viewAtachButton.Text = "Visualizar";
            // 
            // delAtachButton
            // 
            this.delAtachButton.Location = new System.Drawing.Point(340, 260);
            this.delAtachButton.Name = "delAtachButton";
            this.delAtachButton.Size = new System.Drawing.Size(75, 23);
            this.delAtachButton.TabIndex = 7;
            this.delAtachButton.Text = "Remover";
            // 
            // addAtachButton
            // 
            this.addAtachButton.Location = new System.Drawing.Point(178, 260);
            this.addAtachButton.Name = "addAtachButton";
            this.addAtachButton.Size = new System.Drawing.Size(75, 23);
            this.addAtachButton.TabIndex = 5;
            this.addAtachButton.Text = "Anexar";
            // 
            // ProductSaleReportForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 455);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "ProductSaleReportForm";
            this.Text = "Informativo de Venda";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pageInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProdSaleReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProdSaleReport)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboRevenueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRmvCalculationTypeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnCntAlternativeNumber.Properties)).EndInit();
            this.pageAttachment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.atachGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.atachView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage pageInfo;
        private Obberel.UI.DataGrid gridProdSaleReport;
        private DevExpress.XtraGrid.Views.Grid.GridView viewProdSaleReport;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText lbRevenueType;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cboRevenueType;
        private Obberel.UI.ComboBox cbRmvCalculationTypeId;
        private Obberel.UI.StaticText lbRmvCalculationTypeId;
        private Obberel.UI.Button btnList;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.LinkedButton lnkContract;
        public Obberel.UI.EditText txtContractId;
        private Obberel.UI.StaticText lblContract;
        public Obberel.UI.EditTextButton txtBtnCntAlternativeNumber;
        private DevExpress.XtraTab.XtraTabPage pageAttachment;
        private Obberel.UI.DataGrid atachGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView atachView;
        private Obberel.UI.Button updateAtachButton;
        private Obberel.UI.Button saveAsAtachButton;
        private Obberel.UI.Button viewAtachButton;
        private Obberel.UI.Button delAtachButton;
        private Obberel.UI.Button addAtachButton;
    }
}
