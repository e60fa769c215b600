namespace ContractOne.UI.Contracts.Additivies
{
    partial class ContractAdditiveBatchForm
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
            this.additivePageControl = new Obberel.UI.TabControl();
            this.multipleAdjustmentsPage = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.txtEndDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.txtStartDate = new Obberel.UI.EditDateTime();
            this.btnFilter = new Obberel.UI.Button();
            this.staticText16 = new Obberel.UI.StaticText();
            this.chkAsForDate = new Obberel.UI.CheckBox();
            this.newDateTimeDateEnd = new Obberel.UI.EditDateTime();
            this.staticText2 = new Obberel.UI.StaticText();
            this.newDateEditDateTime = new Obberel.UI.EditDateTime();
            this.newDateEditStatic = new Obberel.UI.StaticText();
            this.editTextPaymentMethodDesc = new Obberel.UI.EditTextButton();
            this.editTextPaymentMethodCode = new Obberel.UI.EditText();
            this.staticText7 = new Obberel.UI.StaticText();
            this.chkAccountsForParticipation = new Obberel.UI.CheckBox();
            this.chkAsForParticipation = new Obberel.UI.CheckBox();
            this.chkWhsCode = new Obberel.UI.CheckBox();
            this.txtNewWhsName = new Obberel.UI.EditTextButton();
            this.txtNewWhsCode = new Obberel.UI.EditText();
            this.lbWhsCode = new Obberel.UI.StaticText();
            this.txtNewCompanyName = new Obberel.UI.EditTextButton();
            this.txtNewCompanyId = new Obberel.UI.EditText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.chkPayMethod = new Obberel.UI.CheckBox();
            this.chkPaymentTerms = new Obberel.UI.CheckBox();
            this.chkCompanyId = new Obberel.UI.CheckBox();
            this.txtNewPaymentTermsName = new Obberel.UI.EditTextButton();
            this.txtNewPaymentTerms = new Obberel.UI.EditText();
            this.staticTextGroupNum = new Obberel.UI.StaticText();
            this.txtOldCompanyId = new Obberel.UI.EditText();
            this.txtOldPaymentTerms = new Obberel.UI.EditText();
            this.btnRemoveAllContractsErros = new Obberel.UI.Button();
            this.dataGridContract = new Obberel.UI.DataGrid();
            this.gridViewContract = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnExecut = new Obberel.UI.Button();
            this.btnOk = new Obberel.UI.Button();
            this.button1 = new Obberel.UI.Button();
            this.cmdOK = new Obberel.UI.Button();
            this.pageDoc = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitDocs = new Obberel.UI.SpliContainer();
            this.buttonRemoveDoc = new Obberel.UI.Button();
            this.buttonNewDoc = new Obberel.UI.Button();
            this.grdDoc = new Obberel.UI.DataGrid();
            this.viewDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblDocs = new Obberel.UI.StaticText();
            this.buttonRemoveAttachFile = new Obberel.UI.Button();
            this.buttonNewAttachFile = new Obberel.UI.Button();
            this.grdAtach = new Obberel.UI.DataGrid();
            this.viewAtach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblAttach = new Obberel.UI.StaticText();
            this.pageBusPartnerChange = new DevExpress.XtraTab.XtraTabPage();
            this.ReprocessContractsWithErrors = new Obberel.UI.Button();
            this.btnLogOk = new Obberel.UI.Button();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.dataGridContractAdditiveMultipleAdjustmentHistoric = new Obberel.UI.DataGrid();
            this.gridViewContractAdditiveMultipleAdjustmentHistoric = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dataGridContractAdditiveMultipleAdjustment = new Obberel.UI.DataGrid();
            this.gridViewContractAdditiveMultipleAdjustment = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.additivePageControl)).BeginInit();
            this.additivePageControl.SuspendLayout();
            this.multipleAdjustmentsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateTimeDateEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateTimeDateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateEditDateTime.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateEditDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPaymentMethodDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPaymentMethodCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewWhsName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewWhsCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPaymentTermsName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPaymentTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPaymentTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContract)).BeginInit();
            this.pageDoc.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).BeginInit();
            this.splitDocs.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).BeginInit();
            this.splitDocs.Panel2.SuspendLayout();
            this.splitDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAtach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAtach)).BeginInit();
            this.pageBusPartnerChange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).BeginInit();
            this.spliContainer2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).BeginInit();
            this.spliContainer2.Panel2.SuspendLayout();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractAdditiveMultipleAdjustmentHistoric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractAdditiveMultipleAdjustmentHistoric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractAdditiveMultipleAdjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractAdditiveMultipleAdjustment)).BeginInit();
            this.SuspendLayout();
            // 
            // additivePageControl
            // 
            this.additivePageControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.additivePageControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.additivePageControl.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.additivePageControl.Location = new System.Drawing.Point(0, 0);
            this.additivePageControl.Name = "additivePageControl";
            this.additivePageControl.SelectedTabPage = this.multipleAdjustmentsPage;
            this.additivePageControl.Size = new System.Drawing.Size(721, 449);
            this.additivePageControl.TabIndex = 1;
            this.additivePageControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.multipleAdjustmentsPage,
            this.pageDoc,
            this.pageBusPartnerChange});
            this.additivePageControl.TabPageWidth = 100;
            // 
            // multipleAdjustmentsPage
            // 
            this.multipleAdjustmentsPage.Controls.Add(this.spliContainer1);
            this.multipleAdjustmentsPage.Name = "multipleAdjustmentsPage";
            this.multipleAdjustmentsPage.Size = new System.Drawing.Size(719, 424);
            this.multipleAdjustmentsPage.Text = "Aditivo em Lote";
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.txtEndDate);
            this.spliContainer1.Panel1.Controls.Add(this.lblEndDate);
            this.spliContainer1.Panel1.Controls.Add(this.txtStartDate);
            this.spliContainer1.Panel1.Controls.Add(this.btnFilter);
            this.spliContainer1.Panel1.Controls.Add(this.staticText16);
            this.spliContainer1.Panel1.Controls.Add(this.chkAsForDate);
            this.spliContainer1.Panel1.Controls.Add(this.newDateTimeDateEnd);
            this.spliContainer1.Panel1.Controls.Add(this.staticText2);
            this.spliContainer1.Panel1.Controls.Add(this.newDateEditDateTime);
            this.spliContainer1.Panel1.Controls.Add(this.newDateEditStatic);
            this.spliContainer1.Panel1.Controls.Add(this.editTextPaymentMethodDesc);
            this.spliContainer1.Panel1.Controls.Add(this.editTextPaymentMethodCode);
            this.spliContainer1.Panel1.Controls.Add(this.staticText7);
            this.spliContainer1.Panel1.Controls.Add(this.chkAccountsForParticipation);
            this.spliContainer1.Panel1.Controls.Add(this.chkAsForParticipation);
            this.spliContainer1.Panel1.Controls.Add(this.chkWhsCode);
            this.spliContainer1.Panel1.Controls.Add(this.txtNewWhsName);
            this.spliContainer1.Panel1.Controls.Add(this.txtNewWhsCode);
            this.spliContainer1.Panel1.Controls.Add(this.lbWhsCode);
            this.spliContainer1.Panel1.Controls.Add(this.txtNewCompanyName);
            this.spliContainer1.Panel1.Controls.Add(this.txtNewCompanyId);
            this.spliContainer1.Panel1.Controls.Add(this.staticText4);
            this.spliContainer1.Panel1.Controls.Add(this.chkPayMethod);
            this.spliContainer1.Panel1.Controls.Add(this.chkPaymentTerms);
            this.spliContainer1.Panel1.Controls.Add(this.chkCompanyId);
            this.spliContainer1.Panel1.Controls.Add(this.txtNewPaymentTermsName);
            this.spliContainer1.Panel1.Controls.Add(this.txtNewPaymentTerms);
            this.spliContainer1.Panel1.Controls.Add(this.staticTextGroupNum);
            this.spliContainer1.Panel1.Controls.Add(this.txtOldCompanyId);
            this.spliContainer1.Panel1.Controls.Add(this.txtOldPaymentTerms);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.btnRemoveAllContractsErros);
            this.spliContainer1.Panel2.Controls.Add(this.dataGridContract);
            this.spliContainer1.Panel2.Controls.Add(this.btnExecut);
            this.spliContainer1.Panel2.Controls.Add(this.btnOk);
            this.spliContainer1.Panel2.Controls.Add(this.button1);
            this.spliContainer1.Panel2.Controls.Add(this.cmdOK);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(692, 410);
            this.spliContainer1.SplitterPosition = 163;
            this.spliContainer1.TabIndex = 0;
            // 
            // txtEndDate
            // 
            this.txtEndDate.DataSourceInformation = null;
            this.txtEndDate.EditValue = null;
            this.txtEndDate.Location = new System.Drawing.Point(339, 111);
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
            this.txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtEndDate.Size = new System.Drawing.Size(105, 20);
            this.txtEndDate.TabIndex = 148;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndDate.ForeColor = System.Drawing.Color.Black;
            this.lblEndDate.LinkedTo = this.txtEndDate;
            this.lblEndDate.Location = new System.Drawing.Point(302, 111);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(37, 20);
            this.lblEndDate.TabIndex = 149;
            this.lblEndDate.Text = "até";
            // 
            // txtStartDate
            // 
            this.txtStartDate.DataSourceInformation = null;
            this.txtStartDate.EditValue = null;
            this.txtStartDate.Location = new System.Drawing.Point(188, 111);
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
            this.txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtStartDate.Size = new System.Drawing.Size(105, 20);
            this.txtStartDate.TabIndex = 147;
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFilter.Location = new System.Drawing.Point(612, 110);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 109;
            this.btnFilter.Text = "Filtrar";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // staticText16
            // 
            this.staticText16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText16.LinkedTo = null;
            this.staticText16.Location = new System.Drawing.Point(20, 113);
            this.staticText16.Name = "staticText16";
            this.staticText16.Size = new System.Drawing.Size(171, 17);
            this.staticText16.TabIndex = 146;
            this.staticText16.Text = "Filtrar Pela Data de Adição";
            // 
            // chkAsForDate
            // 
            this.chkAsForDate.AutoSize = true;
            this.chkAsForDate.DataSourceInformation = null;
            this.chkAsForDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAsForDate.Location = new System.Drawing.Point(19, 85);
            this.chkAsForDate.Name = "chkAsForDate";
            this.chkAsForDate.Size = new System.Drawing.Size(53, 17);
            this.chkAsForDate.TabIndex = 126;
            this.chkAsForDate.Text = "Data";
            this.chkAsForDate.UseMnemonic = false;
            this.chkAsForDate.UseVisualStyleBackColor = true;
            // 
            // newDateTimeDateEnd
            // 
            this.newDateTimeDateEnd.DataSourceInformation = null;
            this.newDateTimeDateEnd.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            this.newDateTimeDateEnd.Location = new System.Drawing.Point(585, 84);
            this.newDateTimeDateEnd.Name = "newDateTimeDateEnd";
            this.newDateTimeDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.newDateTimeDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateTimeDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.newDateTimeDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.newDateTimeDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.newDateTimeDateEnd.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.newDateTimeDateEnd.Properties.MaskSettings.Set("allowBlankInput", true);
            this.newDateTimeDateEnd.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.newDateTimeDateEnd.Properties.MaskSettings.Set("showPlaceholders", false);
            this.newDateTimeDateEnd.Size = new System.Drawing.Size(102, 20);
            this.newDateTimeDateEnd.TabIndex = 124;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText2.LinkedTo = this.newDateTimeDateEnd;
            this.staticText2.Location = new System.Drawing.Point(420, 84);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(165, 20);
            this.staticText2.TabIndex = 125;
            this.staticText2.Text = "Nova Data de Fim";
            // 
            // newDateEditDateTime
            // 
            this.newDateEditDateTime.DataSourceInformation = null;
            this.newDateEditDateTime.EditValue = new System.DateTime(2021, 11, 24, 0, 0, 0, 0);
            this.newDateEditDateTime.Location = new System.Drawing.Point(319, 84);
            this.newDateEditDateTime.Name = "newDateEditDateTime";
            this.newDateEditDateTime.Properties.Appearance.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.newDateEditDateTime.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.newDateEditDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.newDateEditDateTime.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.newDateEditDateTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.newDateEditDateTime.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.newDateEditDateTime.Properties.MaskSettings.Set("allowBlankInput", true);
            this.newDateEditDateTime.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.newDateEditDateTime.Properties.MaskSettings.Set("showPlaceholders", false);
            this.newDateEditDateTime.Size = new System.Drawing.Size(96, 20);
            this.newDateEditDateTime.TabIndex = 122;
            // 
            // newDateEditStatic
            // 
            this.newDateEditStatic.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.newDateEditStatic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.newDateEditStatic.LinkedTo = this.newDateEditDateTime;
            this.newDateEditStatic.Location = new System.Drawing.Point(190, 84);
            this.newDateEditStatic.Name = "newDateEditStatic";
            this.newDateEditStatic.Size = new System.Drawing.Size(129, 20);
            this.newDateEditStatic.TabIndex = 123;
            this.newDateEditStatic.Text = "Nova Data Conclusão";
            // 
            // editTextPaymentMethodDesc
            // 
            this.editTextPaymentMethodDesc.DataSourceInformation = null;
            this.editTextPaymentMethodDesc.Enabled = false;
            this.editTextPaymentMethodDesc.Location = new System.Drawing.Point(417, 45);
            this.editTextPaymentMethodDesc.Name = "editTextPaymentMethodDesc";
            this.editTextPaymentMethodDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextPaymentMethodDesc.Properties.Appearance.Options.UseFont = true;
            this.editTextPaymentMethodDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPaymentMethodDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPaymentMethodDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editTextPaymentMethodDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodDesc.Properties.AutoHeight = false;
            this.editTextPaymentMethodDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editTextPaymentMethodDesc.Properties.DisplayFormat.FormatString = "f0";
            this.editTextPaymentMethodDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPaymentMethodDesc.Properties.EditFormat.FormatString = "f0";
            this.editTextPaymentMethodDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPaymentMethodDesc.Size = new System.Drawing.Size(271, 17);
            this.editTextPaymentMethodDesc.TabIndex = 121;
            // 
            // editTextPaymentMethodCode
            // 
            this.editTextPaymentMethodCode.DataSourceInformation = null;
            this.editTextPaymentMethodCode.Enabled = false;
            this.editTextPaymentMethodCode.Location = new System.Drawing.Point(319, 45);
            this.editTextPaymentMethodCode.Name = "editTextPaymentMethodCode";
            this.editTextPaymentMethodCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.editTextPaymentMethodCode.Properties.Appearance.Options.UseFont = true;
            this.editTextPaymentMethodCode.Properties.Appearance.Options.UseTextOptions = true;
            this.editTextPaymentMethodCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editTextPaymentMethodCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPaymentMethodCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.editTextPaymentMethodCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.editTextPaymentMethodCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.editTextPaymentMethodCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.editTextPaymentMethodCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.editTextPaymentMethodCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.editTextPaymentMethodCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.editTextPaymentMethodCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.editTextPaymentMethodCode.Properties.AutoHeight = false;
            this.editTextPaymentMethodCode.Properties.DisplayFormat.FormatString = "f0";
            this.editTextPaymentMethodCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPaymentMethodCode.Properties.EditFormat.FormatString = "f0";
            this.editTextPaymentMethodCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editTextPaymentMethodCode.Size = new System.Drawing.Size(97, 17);
            this.editTextPaymentMethodCode.TabIndex = 120;
            // 
            // staticText7
            // 
            this.staticText7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText7.LinkedTo = this.editTextPaymentMethodCode;
            this.staticText7.Location = new System.Drawing.Point(189, 45);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(130, 17);
            this.staticText7.TabIndex = 119;
            this.staticText7.Text = "Forma de Pagamento";
            // 
            // chkAccountsForParticipation
            // 
            this.chkAccountsForParticipation.AutoSize = true;
            this.chkAccountsForParticipation.DataSourceInformation = null;
            this.chkAccountsForParticipation.Enabled = false;
            this.chkAccountsForParticipation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.chkAccountsForParticipation.Location = new System.Drawing.Point(194, 141);
            this.chkAccountsForParticipation.Name = "chkAccountsForParticipation";
            this.chkAccountsForParticipation.Size = new System.Drawing.Size(310, 17);
            this.chkAccountsForParticipation.TabIndex = 118;
            this.chkAccountsForParticipation.Text = "Contabilizar Desconto de Participação (Medição Contratual)";
            this.chkAccountsForParticipation.UseMnemonic = false;
            this.chkAccountsForParticipation.UseVisualStyleBackColor = true;
            this.chkAccountsForParticipation.Visible = false;
            // 
            // chkAsForParticipation
            // 
            this.chkAsForParticipation.AutoSize = true;
            this.chkAsForParticipation.DataSourceInformation = null;
            this.chkAsForParticipation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAsForParticipation.Location = new System.Drawing.Point(19, 139);
            this.chkAsForParticipation.Name = "chkAsForParticipation";
            this.chkAsForParticipation.Size = new System.Drawing.Size(169, 17);
            this.chkAsForParticipation.TabIndex = 117;
            this.chkAsForParticipation.Text = "Desconto de Participação";
            this.chkAsForParticipation.UseMnemonic = false;
            this.chkAsForParticipation.UseVisualStyleBackColor = true;
            this.chkAsForParticipation.Visible = false;
            // 
            // chkWhsCode
            // 
            this.chkWhsCode.AutoSize = true;
            this.chkWhsCode.DataSourceInformation = null;
            this.chkWhsCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkWhsCode.Location = new System.Drawing.Point(19, 63);
            this.chkWhsCode.Name = "chkWhsCode";
            this.chkWhsCode.Size = new System.Drawing.Size(76, 17);
            this.chkWhsCode.TabIndex = 116;
            this.chkWhsCode.Text = "Depósito";
            this.chkWhsCode.UseMnemonic = false;
            this.chkWhsCode.UseVisualStyleBackColor = true;
            // 
            // txtNewWhsName
            // 
            this.txtNewWhsName.DataSourceInformation = null;
            this.txtNewWhsName.Enabled = false;
            this.txtNewWhsName.Location = new System.Drawing.Point(417, 63);
            this.txtNewWhsName.Name = "txtNewWhsName";
            this.txtNewWhsName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewWhsName.Properties.Appearance.Options.UseFont = true;
            this.txtNewWhsName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewWhsName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewWhsName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewWhsName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewWhsName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewWhsName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewWhsName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewWhsName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNewWhsName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewWhsName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewWhsName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewWhsName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewWhsName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewWhsName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewWhsName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewWhsName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewWhsName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewWhsName.Properties.AutoHeight = false;
            this.txtNewWhsName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtNewWhsName.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewWhsName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewWhsName.Properties.EditFormat.FormatString = "f0";
            this.txtNewWhsName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewWhsName.Size = new System.Drawing.Size(271, 17);
            this.txtNewWhsName.TabIndex = 114;
            // 
            // txtNewWhsCode
            // 
            this.txtNewWhsCode.DataSourceInformation = null;
            this.txtNewWhsCode.Enabled = false;
            this.txtNewWhsCode.Location = new System.Drawing.Point(319, 63);
            this.txtNewWhsCode.Name = "txtNewWhsCode";
            this.txtNewWhsCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewWhsCode.Properties.Appearance.Options.UseFont = true;
            this.txtNewWhsCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewWhsCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewWhsCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewWhsCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewWhsCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewWhsCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNewWhsCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewWhsCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewWhsCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewWhsCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewWhsCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewWhsCode.Properties.AutoHeight = false;
            this.txtNewWhsCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewWhsCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewWhsCode.Properties.EditFormat.FormatString = "f0";
            this.txtNewWhsCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewWhsCode.Size = new System.Drawing.Size(96, 17);
            this.txtNewWhsCode.TabIndex = 113;
            // 
            // lbWhsCode
            // 
            this.lbWhsCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbWhsCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lbWhsCode.LinkedTo = this.txtNewWhsCode;
            this.lbWhsCode.Location = new System.Drawing.Point(190, 63);
            this.lbWhsCode.Name = "lbWhsCode";
            this.lbWhsCode.Size = new System.Drawing.Size(129, 17);
            this.lbWhsCode.TabIndex = 115;
            this.lbWhsCode.Text = "Depósito";
            // 
            // txtNewCompanyName
            // 
            this.txtNewCompanyName.DataSourceInformation = null;
            this.txtNewCompanyName.Enabled = false;
            this.txtNewCompanyName.Location = new System.Drawing.Point(417, 9);
            this.txtNewCompanyName.Name = "txtNewCompanyName";
            this.txtNewCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtNewCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNewCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewCompanyName.Properties.AutoHeight = false;
            this.txtNewCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtNewCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtNewCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewCompanyName.Size = new System.Drawing.Size(271, 17);
            this.txtNewCompanyName.TabIndex = 110;
            // 
            // txtNewCompanyId
            // 
            this.txtNewCompanyId.DataSourceInformation = null;
            this.txtNewCompanyId.Enabled = false;
            this.txtNewCompanyId.Location = new System.Drawing.Point(319, 9);
            this.txtNewCompanyId.Name = "txtNewCompanyId";
            this.txtNewCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtNewCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNewCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewCompanyId.Properties.AutoHeight = false;
            this.txtNewCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtNewCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewCompanyId.Size = new System.Drawing.Size(97, 17);
            this.txtNewCompanyId.TabIndex = 109;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText4.LinkedTo = this.txtNewCompanyId;
            this.staticText4.Location = new System.Drawing.Point(190, 9);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(129, 17);
            this.staticText4.TabIndex = 108;
            this.staticText4.Text = "Empresa";
            // 
            // chkPayMethod
            // 
            this.chkPayMethod.AutoSize = true;
            this.chkPayMethod.DataSourceInformation = null;
            this.chkPayMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkPayMethod.Location = new System.Drawing.Point(19, 45);
            this.chkPayMethod.Name = "chkPayMethod";
            this.chkPayMethod.Size = new System.Drawing.Size(147, 17);
            this.chkPayMethod.TabIndex = 107;
            this.chkPayMethod.Text = "Forma de Pagamento";
            this.chkPayMethod.UseMnemonic = false;
            this.chkPayMethod.UseVisualStyleBackColor = true;
            // 
            // chkPaymentTerms
            // 
            this.chkPaymentTerms.AutoSize = true;
            this.chkPaymentTerms.DataSourceInformation = null;
            this.chkPaymentTerms.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkPaymentTerms.Location = new System.Drawing.Point(19, 27);
            this.chkPaymentTerms.Name = "chkPaymentTerms";
            this.chkPaymentTerms.Size = new System.Drawing.Size(162, 17);
            this.chkPaymentTerms.TabIndex = 106;
            this.chkPaymentTerms.Text = "Condição de Pagamento";
            this.chkPaymentTerms.UseVisualStyleBackColor = true;
            // 
            // chkCompanyId
            // 
            this.chkCompanyId.AutoSize = true;
            this.chkCompanyId.DataSourceInformation = null;
            this.chkCompanyId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkCompanyId.Location = new System.Drawing.Point(19, 9);
            this.chkCompanyId.Name = "chkCompanyId";
            this.chkCompanyId.Size = new System.Drawing.Size(75, 17);
            this.chkCompanyId.TabIndex = 105;
            this.chkCompanyId.Text = "Empresa";
            this.chkCompanyId.UseVisualStyleBackColor = true;
            // 
            // txtNewPaymentTermsName
            // 
            this.txtNewPaymentTermsName.DataSourceInformation = null;
            this.txtNewPaymentTermsName.Enabled = false;
            this.txtNewPaymentTermsName.Location = new System.Drawing.Point(417, 27);
            this.txtNewPaymentTermsName.Name = "txtNewPaymentTermsName";
            this.txtNewPaymentTermsName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewPaymentTermsName.Properties.Appearance.Options.UseFont = true;
            this.txtNewPaymentTermsName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewPaymentTermsName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewPaymentTermsName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewPaymentTermsName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewPaymentTermsName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewPaymentTermsName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNewPaymentTermsName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewPaymentTermsName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNewPaymentTermsName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewPaymentTermsName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewPaymentTermsName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtNewPaymentTermsName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewPaymentTermsName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewPaymentTermsName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewPaymentTermsName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewPaymentTermsName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNewPaymentTermsName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewPaymentTermsName.Properties.AutoHeight = false;
            this.txtNewPaymentTermsName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtNewPaymentTermsName.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewPaymentTermsName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewPaymentTermsName.Properties.EditFormat.FormatString = "f0";
            this.txtNewPaymentTermsName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewPaymentTermsName.Size = new System.Drawing.Size(271, 17);
            this.txtNewPaymentTermsName.TabIndex = 103;
            // 
            // txtNewPaymentTerms
            // 
            this.txtNewPaymentTerms.DataSourceInformation = null;
            this.txtNewPaymentTerms.Enabled = false;
            this.txtNewPaymentTerms.Location = new System.Drawing.Point(319, 27);
            this.txtNewPaymentTerms.Name = "txtNewPaymentTerms";
            this.txtNewPaymentTerms.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtNewPaymentTerms.Properties.Appearance.Options.UseFont = true;
            this.txtNewPaymentTerms.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNewPaymentTerms.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtNewPaymentTerms.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewPaymentTerms.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtNewPaymentTerms.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNewPaymentTerms.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtNewPaymentTerms.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtNewPaymentTerms.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtNewPaymentTerms.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtNewPaymentTerms.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtNewPaymentTerms.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtNewPaymentTerms.Properties.AutoHeight = false;
            this.txtNewPaymentTerms.Properties.DisplayFormat.FormatString = "f0";
            this.txtNewPaymentTerms.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewPaymentTerms.Properties.EditFormat.FormatString = "f0";
            this.txtNewPaymentTerms.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNewPaymentTerms.Size = new System.Drawing.Size(96, 17);
            this.txtNewPaymentTerms.TabIndex = 102;
            // 
            // staticTextGroupNum
            // 
            this.staticTextGroupNum.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticTextGroupNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticTextGroupNum.LinkedTo = this.txtNewPaymentTerms;
            this.staticTextGroupNum.Location = new System.Drawing.Point(190, 27);
            this.staticTextGroupNum.Name = "staticTextGroupNum";
            this.staticTextGroupNum.Size = new System.Drawing.Size(129, 17);
            this.staticTextGroupNum.TabIndex = 104;
            this.staticTextGroupNum.Text = "Condição de Pagamento";
            // 
            // txtOldCompanyId
            // 
            this.txtOldCompanyId.DataSourceInformation = null;
            this.txtOldCompanyId.Location = new System.Drawing.Point(319, 9);
            this.txtOldCompanyId.Name = "txtOldCompanyId";
            this.txtOldCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOldCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtOldCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOldCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOldCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOldCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOldCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOldCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOldCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOldCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOldCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOldCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOldCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOldCompanyId.Properties.AutoHeight = false;
            this.txtOldCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtOldCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOldCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtOldCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOldCompanyId.Size = new System.Drawing.Size(92, 17);
            this.txtOldCompanyId.TabIndex = 112;
            this.txtOldCompanyId.Visible = false;
            // 
            // txtOldPaymentTerms
            // 
            this.txtOldPaymentTerms.DataSourceInformation = null;
            this.txtOldPaymentTerms.Location = new System.Drawing.Point(319, 28);
            this.txtOldPaymentTerms.Name = "txtOldPaymentTerms";
            this.txtOldPaymentTerms.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtOldPaymentTerms.Properties.Appearance.Options.UseFont = true;
            this.txtOldPaymentTerms.Properties.Appearance.Options.UseTextOptions = true;
            this.txtOldPaymentTerms.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtOldPaymentTerms.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOldPaymentTerms.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtOldPaymentTerms.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtOldPaymentTerms.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtOldPaymentTerms.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtOldPaymentTerms.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtOldPaymentTerms.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtOldPaymentTerms.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtOldPaymentTerms.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtOldPaymentTerms.Properties.AutoHeight = false;
            this.txtOldPaymentTerms.Properties.DisplayFormat.FormatString = "f0";
            this.txtOldPaymentTerms.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOldPaymentTerms.Properties.EditFormat.FormatString = "f0";
            this.txtOldPaymentTerms.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtOldPaymentTerms.Size = new System.Drawing.Size(94, 17);
            this.txtOldPaymentTerms.TabIndex = 111;
            this.txtOldPaymentTerms.Visible = false;
            // 
            // btnRemoveAllContractsErros
            // 
            this.btnRemoveAllContractsErros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveAllContractsErros.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRemoveAllContractsErros.Location = new System.Drawing.Point(471, 218);
            this.btnRemoveAllContractsErros.Name = "btnRemoveAllContractsErros";
            this.btnRemoveAllContractsErros.Size = new System.Drawing.Size(145, 23);
            this.btnRemoveAllContractsErros.TabIndex = 108;
            this.btnRemoveAllContractsErros.Text = "Limpar histórico de erro";
            this.btnRemoveAllContractsErros.Click += new System.EventHandler(this.btnRemoveAllContractsErros_Click);
            // 
            // dataGridContract
            // 
            this.dataGridContract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridContract.DontSavePosition = false;
            this.dataGridContract.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContract.Location = new System.Drawing.Point(8, 8);
            this.dataGridContract.MainView = this.gridViewContract;
            this.dataGridContract.Name = "dataGridContract";
            this.dataGridContract.Size = new System.Drawing.Size(684, 204);
            this.dataGridContract.TabIndex = 107;
            this.dataGridContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContract});
            // 
            // gridViewContract
            // 
            this.gridViewContract.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContract.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContract.GridControl = this.dataGridContract;
            this.gridViewContract.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewContract.Name = "gridViewContract";
            this.gridViewContract.OptionsDetail.AllowZoomDetail = false;
            this.gridViewContract.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContract.OptionsDetail.ShowDetailTabs = false;
            this.gridViewContract.OptionsDetail.SmartDetailExpand = false;
            this.gridViewContract.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContract.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewContract.OptionsSelection.MultiSelect = true;
            this.gridViewContract.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridViewContract.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewContract.OptionsView.ColumnAutoWidth = false;
            this.gridViewContract.OptionsView.ShowGroupPanel = false;
            // 
            // btnExecut
            // 
            this.btnExecut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecut.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExecut.Location = new System.Drawing.Point(617, 218);
            this.btnExecut.Name = "btnExecut";
            this.btnExecut.Size = new System.Drawing.Size(75, 23);
            this.btnExecut.TabIndex = 106;
            this.btnExecut.Text = "Executar";
            this.btnExecut.Click += new System.EventHandler(this.btnExecut_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(10, 218);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 105;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(6, 362);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 103;
            this.button1.Text = "OK";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(631, 362);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 102;
            this.cmdOK.Text = "Executar";
            // 
            // pageDoc
            // 
            this.pageDoc.Controls.Add(this.panel1);
            this.pageDoc.Name = "pageDoc";
            this.pageDoc.PageVisible = false;
            this.pageDoc.Size = new System.Drawing.Size(719, 424);
            this.pageDoc.Text = "Documentos";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitDocs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(719, 424);
            this.panel1.TabIndex = 0;
            // 
            // splitDocs
            // 
            this.splitDocs.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDocs.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitDocs.Horizontal = false;
            this.splitDocs.Location = new System.Drawing.Point(0, 0);
            this.splitDocs.Name = "splitDocs";
            this.splitDocs.Panel1.Controls.Add(this.buttonRemoveDoc);
            this.splitDocs.Panel1.Controls.Add(this.buttonNewDoc);
            this.splitDocs.Panel1.Controls.Add(this.grdDoc);
            this.splitDocs.Panel1.Controls.Add(this.lblDocs);
            this.splitDocs.Panel1.Text = "Panel1";
            this.splitDocs.Panel2.Controls.Add(this.buttonRemoveAttachFile);
            this.splitDocs.Panel2.Controls.Add(this.buttonNewAttachFile);
            this.splitDocs.Panel2.Controls.Add(this.grdAtach);
            this.splitDocs.Panel2.Controls.Add(this.lblAttach);
            this.splitDocs.Panel2.Text = "Panel2";
            this.splitDocs.Size = new System.Drawing.Size(719, 424);
            this.splitDocs.SplitterPosition = 190;
            this.splitDocs.TabIndex = 5;
            this.splitDocs.Text = "spliContainer4";
            // 
            // buttonRemoveDoc
            // 
            this.buttonRemoveDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveDoc.Location = new System.Drawing.Point(641, 152);
            this.buttonRemoveDoc.Name = "buttonRemoveDoc";
            this.buttonRemoveDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveDoc.TabIndex = 8;
            this.buttonRemoveDoc.Text = "Remover";
            // 
            // buttonNewDoc
            // 
            this.buttonNewDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewDoc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewDoc.Location = new System.Drawing.Point(560, 152);
            this.buttonNewDoc.Name = "buttonNewDoc";
            this.buttonNewDoc.Size = new System.Drawing.Size(75, 23);
            this.buttonNewDoc.TabIndex = 7;
            this.buttonNewDoc.Text = "Novo";
            // 
            // grdDoc
            // 
            this.grdDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDoc.DontSavePosition = false;
            this.grdDoc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDoc.Location = new System.Drawing.Point(0, 17);
            this.grdDoc.MainView = this.viewDoc;
            this.grdDoc.Name = "grdDoc";
            this.grdDoc.Size = new System.Drawing.Size(716, 129);
            this.grdDoc.TabIndex = 3;
            this.grdDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDoc});
            // 
            // viewDoc
            // 
            this.viewDoc.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewDoc.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewDoc.GridControl = this.grdDoc;
            this.viewDoc.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewDoc.Name = "viewDoc";
            this.viewDoc.OptionsCustomization.AllowColumnMoving = false;
            this.viewDoc.OptionsCustomization.AllowFilter = false;
            this.viewDoc.OptionsCustomization.AllowGroup = false;
            this.viewDoc.OptionsCustomization.AllowSort = false;
            this.viewDoc.OptionsDetail.EnableMasterViewMode = false;
            this.viewDoc.OptionsView.ColumnAutoWidth = false;
            this.viewDoc.OptionsView.ShowGroupPanel = false;
            // 
            // lblDocs
            // 
            this.lblDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDocs.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDocs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblDocs.LinkedTo = null;
            this.lblDocs.Location = new System.Drawing.Point(0, 0);
            this.lblDocs.Name = "lblDocs";
            this.lblDocs.Size = new System.Drawing.Size(719, 17);
            this.lblDocs.TabIndex = 4;
            this.lblDocs.Text = "Documentos que devem ser entregues na medição";
            // 
            // buttonRemoveAttachFile
            // 
            this.buttonRemoveAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonRemoveAttachFile.Location = new System.Drawing.Point(641, 214);
            this.buttonRemoveAttachFile.Name = "buttonRemoveAttachFile";
            this.buttonRemoveAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonRemoveAttachFile.TabIndex = 11;
            this.buttonRemoveAttachFile.Text = "Remover";
            // 
            // buttonNewAttachFile
            // 
            this.buttonNewAttachFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewAttachFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNewAttachFile.Location = new System.Drawing.Point(560, 214);
            this.buttonNewAttachFile.Name = "buttonNewAttachFile";
            this.buttonNewAttachFile.Size = new System.Drawing.Size(75, 23);
            this.buttonNewAttachFile.TabIndex = 10;
            this.buttonNewAttachFile.Text = "Novo";
            // 
            // grdAtach
            // 
            this.grdAtach.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAtach.DontSavePosition = false;
            this.grdAtach.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdAtach.Location = new System.Drawing.Point(0, 17);
            this.grdAtach.MainView = this.viewAtach;
            this.grdAtach.Name = "grdAtach";
            this.grdAtach.Size = new System.Drawing.Size(716, 191);
            this.grdAtach.TabIndex = 7;
            this.grdAtach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAtach});
            // 
            // viewAtach
            // 
            this.viewAtach.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewAtach.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewAtach.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewAtach.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewAtach.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewAtach.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewAtach.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewAtach.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewAtach.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewAtach.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewAtach.GridControl = this.grdAtach;
            this.viewAtach.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewAtach.Name = "viewAtach";
            this.viewAtach.OptionsCustomization.AllowColumnMoving = false;
            this.viewAtach.OptionsCustomization.AllowFilter = false;
            this.viewAtach.OptionsCustomization.AllowGroup = false;
            this.viewAtach.OptionsCustomization.AllowSort = false;
            this.viewAtach.OptionsDetail.EnableMasterViewMode = false;
            this.viewAtach.OptionsView.ColumnAutoWidth = false;
            this.viewAtach.OptionsView.ShowGroupPanel = false;
            // 
            // lblAttach
            // 
            this.lblAttach.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAttach.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblAttach.LinkedTo = null;
            this.lblAttach.Location = new System.Drawing.Point(0, 0);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(719, 17);
            this.lblAttach.TabIndex = 6;
            this.lblAttach.Text = "Anexos do Aditivo";
            // 
            // pageBusPartnerChange
            // 
            this.pageBusPartnerChange.Controls.Add(this.ReprocessContractsWithErrors);
            this.pageBusPartnerChange.Controls.Add(this.btnLogOk);
            this.pageBusPartnerChange.Controls.Add(this.spliContainer2);
            this.pageBusPartnerChange.Name = "pageBusPartnerChange";
            this.pageBusPartnerChange.Size = new System.Drawing.Size(719, 424);
            this.pageBusPartnerChange.Text = "Log de Envio";
            // 
            // ReprocessContractsWithErrors
            // 
            this.ReprocessContractsWithErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ReprocessContractsWithErrors.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ReprocessContractsWithErrors.Location = new System.Drawing.Point(529, 394);
            this.ReprocessContractsWithErrors.Name = "ReprocessContractsWithErrors";
            this.ReprocessContractsWithErrors.Size = new System.Drawing.Size(179, 23);
            this.ReprocessContractsWithErrors.TabIndex = 107;
            this.ReprocessContractsWithErrors.Text = "Reprocessar Contratos com Erros";
            this.ReprocessContractsWithErrors.Click += new System.EventHandler(this.ReprocessContractsWithErrors_Click);
            // 
            // btnLogOk
            // 
            this.btnLogOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLogOk.Location = new System.Drawing.Point(3, 395);
            this.btnLogOk.Name = "btnLogOk";
            this.btnLogOk.Size = new System.Drawing.Size(75, 23);
            this.btnLogOk.TabIndex = 106;
            this.btnLogOk.Text = "OK";
            this.btnLogOk.Click += new System.EventHandler(this.btnLogOk_Click);
            // 
            // spliContainer2
            // 
            this.spliContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(-2, 0);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.dataGridContractAdditiveMultipleAdjustmentHistoric);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.dataGridContractAdditiveMultipleAdjustment);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(711, 389);
            this.spliContainer2.SplitterPosition = 171;
            this.spliContainer2.TabIndex = 0;
            // 
            // dataGridContractAdditiveMultipleAdjustmentHistoric
            // 
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.DontSavePosition = false;
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.Location = new System.Drawing.Point(3, 22);
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.MainView = this.gridViewContractAdditiveMultipleAdjustmentHistoric;
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.Name = "dataGridContractAdditiveMultipleAdjustmentHistoric";
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.Size = new System.Drawing.Size(708, 150);
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.TabIndex = 108;
            this.dataGridContractAdditiveMultipleAdjustmentHistoric.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContractAdditiveMultipleAdjustmentHistoric});
            // 
            // gridViewContractAdditiveMultipleAdjustmentHistoric
            // 
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.GridControl = this.dataGridContractAdditiveMultipleAdjustmentHistoric;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.Name = "gridViewContractAdditiveMultipleAdjustmentHistoric";
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsDetail.AllowZoomDetail = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsDetail.ShowDetailTabs = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsDetail.SmartDetailExpand = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsView.ColumnAutoWidth = false;
            this.gridViewContractAdditiveMultipleAdjustmentHistoric.OptionsView.ShowGroupPanel = false;
            // 
            // dataGridContractAdditiveMultipleAdjustment
            // 
            this.dataGridContractAdditiveMultipleAdjustment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridContractAdditiveMultipleAdjustment.DontSavePosition = false;
            this.dataGridContractAdditiveMultipleAdjustment.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridContractAdditiveMultipleAdjustment.Location = new System.Drawing.Point(5, 13);
            this.dataGridContractAdditiveMultipleAdjustment.MainView = this.gridViewContractAdditiveMultipleAdjustment;
            this.dataGridContractAdditiveMultipleAdjustment.Name = "dataGridContractAdditiveMultipleAdjustment";
            this.dataGridContractAdditiveMultipleAdjustment.Size = new System.Drawing.Size(706, 189);
            this.dataGridContractAdditiveMultipleAdjustment.TabIndex = 108;
            this.dataGridContractAdditiveMultipleAdjustment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContractAdditiveMultipleAdjustment});
            // 
            // gridViewContractAdditiveMultipleAdjustment
            // 
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.gridViewContractAdditiveMultipleAdjustment.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewContractAdditiveMultipleAdjustment.GridControl = this.dataGridContractAdditiveMultipleAdjustment;
            this.gridViewContractAdditiveMultipleAdjustment.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.gridViewContractAdditiveMultipleAdjustment.Name = "gridViewContractAdditiveMultipleAdjustment";
            this.gridViewContractAdditiveMultipleAdjustment.OptionsDetail.AllowZoomDetail = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsDetail.ShowDetailTabs = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsDetail.SmartDetailExpand = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsView.ColumnAutoWidth = false;
            this.gridViewContractAdditiveMultipleAdjustment.OptionsView.ShowGroupPanel = false;
            // 
            // ContractAdditiveBatchForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 449);
            this.Controls.Add(this.additivePageControl);
            this.IconOptions.ShowIcon = false;
            this.Name = "ContractAdditiveBatchForm";
            this.Text = "Contrato em Lote";
            ((System.ComponentModel.ISupportInitialize)(this.additivePageControl)).EndInit();
            this.additivePageControl.ResumeLayout(false);
            this.multipleAdjustmentsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            this.spliContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateTimeDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateTimeDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateEditDateTime.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDateEditDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPaymentMethodDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTextPaymentMethodCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewWhsName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewWhsCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPaymentTermsName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPaymentTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPaymentTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContract)).EndInit();
            this.pageDoc.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel1)).EndInit();
            this.splitDocs.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs.Panel2)).EndInit();
            this.splitDocs.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDocs)).EndInit();
            this.splitDocs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAtach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAtach)).EndInit();
            this.pageBusPartnerChange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel1)).EndInit();
            this.spliContainer2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2.Panel2)).EndInit();
            this.spliContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractAdditiveMultipleAdjustmentHistoric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractAdditiveMultipleAdjustmentHistoric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContractAdditiveMultipleAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContractAdditiveMultipleAdjustment)).EndInit();
            this.ResumeLayout(false);

        }

        private Obberel.UI.TabControl additivePageControl;
        private DevExpress.XtraTab.XtraTabPage multipleAdjustmentsPage;
        private DevExpress.XtraTab.XtraTabPage pageDoc;
        private System.Windows.Forms.Panel panel1;
        private Obberel.UI.SpliContainer splitDocs;
        private Obberel.UI.DataGrid grdDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDoc;
        private Obberel.UI.StaticText lblDocs;
        private DevExpress.XtraTab.XtraTabPage pageBusPartnerChange;
        private Obberel.UI.DataGrid grdAtach;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAtach;
        private Obberel.UI.StaticText lblAttach;
        private Obberel.UI.Button buttonRemoveAttachFile;
        private Obberel.UI.Button buttonNewAttachFile;
        private Obberel.UI.Button buttonRemoveDoc;
        private Obberel.UI.Button buttonNewDoc;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.CheckBox chkAsForDate;
        private Obberel.UI.EditDateTime newDateTimeDateEnd;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.EditDateTime newDateEditDateTime;
        private Obberel.UI.StaticText newDateEditStatic;
        private Obberel.UI.EditTextButton editTextPaymentMethodDesc;
        private Obberel.UI.EditText editTextPaymentMethodCode;
        private Obberel.UI.StaticText staticText7;
        private Obberel.UI.CheckBox chkAccountsForParticipation;
        private Obberel.UI.CheckBox chkAsForParticipation;
        private Obberel.UI.CheckBox chkWhsCode;
        private Obberel.UI.EditTextButton txtNewWhsName;
        private Obberel.UI.EditText txtNewWhsCode;
        private Obberel.UI.StaticText lbWhsCode;
        private Obberel.UI.EditTextButton txtNewCompanyName;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.CheckBox chkPayMethod;
        private Obberel.UI.CheckBox chkPaymentTerms;
        private Obberel.UI.CheckBox chkCompanyId;
        private Obberel.UI.EditTextButton txtNewPaymentTermsName;
        private Obberel.UI.EditText txtNewPaymentTerms;
        private Obberel.UI.StaticText staticTextGroupNum;
        private Obberel.UI.EditText txtOldCompanyId;
        private Obberel.UI.EditText txtOldPaymentTerms;
        private Obberel.UI.Button button1;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.Button btnExecut;
        private Obberel.UI.Button btnOk;
        internal Obberel.UI.DataGrid dataGridContract;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewContract;
        private Obberel.UI.EditText txtNewCompanyId;
        private Obberel.UI.SpliContainer spliContainer2;
        internal Obberel.UI.DataGrid dataGridContractAdditiveMultipleAdjustmentHistoric;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewContractAdditiveMultipleAdjustmentHistoric;
        internal Obberel.UI.DataGrid dataGridContractAdditiveMultipleAdjustment;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewContractAdditiveMultipleAdjustment;
        private Obberel.UI.Button ReprocessContractsWithErrors;
        private Obberel.UI.Button btnLogOk;
        private Obberel.UI.Button btnRemoveAllContractsErros;
        private Obberel.UI.StaticText staticText16;
        private Obberel.UI.Button btnFilter;
        private Obberel.UI.EditDateTime txtEndDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartDate;
    }
}
