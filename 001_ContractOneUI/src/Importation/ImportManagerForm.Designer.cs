namespace ContractOne.UI.Importation
{
    partial class ImportManagerForm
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
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.staticText5 = new Obberel.UI.StaticText();
            this.editDateTimeEnd = new Obberel.UI.EditDateTime();
            this.staticText3 = new Obberel.UI.StaticText();
            this.editDateTimeStart = new Obberel.UI.EditDateTime();
            this.staticText4 = new Obberel.UI.StaticText();
            this.buttonFilter = new Obberel.UI.Button();
            this.buttonImport = new Obberel.UI.Button();
            this.comboBoxSource = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.comboBoxStatus = new Obberel.UI.ComboBox();
            this.staticText1 = new Obberel.UI.StaticText();
            this.dataGridImportDocs = new Obberel.UI.DataGrid();
            this.contextMenu1 = new Obberel.UI.ContextMenu();
            this.informaçõesAdicionaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDocImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewImportDocs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ToolStripMenuItemAdditionalsInf = new System.Windows.Forms.ToolStripMenuItem();
            this.salvarArquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOK = new Obberel.UI.Button();
            this.checkBox1 = new Obberel.UI.CheckBox();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridReason = new Obberel.UI.DataGrid();
            this.gridViewReason = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.dataGridLines = new Obberel.UI.DataGrid();
            this.gridViewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonImportBySAP = new Obberel.UI.Button();
            this.dateFilterTypes = new Obberel.UI.ComboBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridImportDocs)).BeginInit();
            this.contextMenu1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewImportDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReason)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFilterTypes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dateFilterTypes);
            this.groupBox1.Controls.Add(this.staticText5);
            this.groupBox1.Controls.Add(this.editDateTimeEnd);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.editDateTimeStart);
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.buttonFilter);
            this.groupBox1.Controls.Add(this.buttonImport);
            this.groupBox1.Controls.Add(this.comboBoxSource);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.comboBoxStatus);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(768, 95);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Opções/Operações";
            // 
            // staticText5
            // 
            this.staticText5.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText5.LinkedTo = null;
            this.staticText5.Location = new System.Drawing.Point(10, 22);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(82, 20);
            this.staticText5.TabIndex = 10;
            this.staticText5.Text = "Filtrar Data Por";
            // 
            // editDateTimeEnd
            // 
            this.editDateTimeEnd.DataSourceInformation = null;
            this.editDateTimeEnd.EditValue = null;
            this.editDateTimeEnd.Location = new System.Drawing.Point(98, 66);
            this.editDateTimeEnd.Name = "editDateTimeEnd";
            this.editDateTimeEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.editDateTimeEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editDateTimeEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editDateTimeEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editDateTimeEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editDateTimeEnd.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.editDateTimeEnd.Properties.MaskSettings.Set("allowBlankInput", true);
            this.editDateTimeEnd.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.editDateTimeEnd.Properties.MaskSettings.Set("showPlaceholders", false);
            this.editDateTimeEnd.Size = new System.Drawing.Size(127, 20);
            this.editDateTimeEnd.TabIndex = 3;
            // 
            // staticText3
            // 
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText3.LinkedTo = this.editDateTimeEnd;
            this.staticText3.Location = new System.Drawing.Point(10, 66);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(88, 20);
            this.staticText3.TabIndex = 2;
            this.staticText3.Text = "Data Final";
            // 
            // editDateTimeStart
            // 
            this.editDateTimeStart.DataSourceInformation = null;
            this.editDateTimeStart.EditValue = null;
            this.editDateTimeStart.Location = new System.Drawing.Point(98, 43);
            this.editDateTimeStart.Name = "editDateTimeStart";
            this.editDateTimeStart.Properties.Appearance.Options.UseTextOptions = true;
            this.editDateTimeStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeStart.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.editDateTimeStart.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeStart.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.editDateTimeStart.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.editDateTimeStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.editDateTimeStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editDateTimeStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editDateTimeStart.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.editDateTimeStart.Properties.MaskSettings.Set("allowBlankInput", true);
            this.editDateTimeStart.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.editDateTimeStart.Properties.MaskSettings.Set("showPlaceholders", false);
            this.editDateTimeStart.Size = new System.Drawing.Size(127, 20);
            this.editDateTimeStart.TabIndex = 1;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText4.LinkedTo = this.editDateTimeStart;
            this.staticText4.Location = new System.Drawing.Point(10, 43);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(88, 20);
            this.staticText4.TabIndex = 0;
            this.staticText4.Text = "Data Inicial";
            // 
            // buttonFilter
            // 
            this.buttonFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFilter.Location = new System.Drawing.Point(614, 13);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(148, 23);
            this.buttonFilter.TabIndex = 8;
            this.buttonFilter.Text = "Filtrar";
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImport.Location = new System.Drawing.Point(614, 42);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(148, 23);
            this.buttonImport.TabIndex = 9;
            this.buttonImport.Text = "Importar Para Contrato";
            this.buttonImport.ToolTip = "Importar registros selecionados";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.DataSourceInformation = null;
            this.comboBoxSource.Location = new System.Drawing.Point(310, 39);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxSource.Properties.Appearance.Options.UseFont = true;
            this.comboBoxSource.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxSource.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxSource.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxSource.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.comboBoxSource.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxSource.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxSource.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxSource.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxSource.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxSource.Properties.AutoHeight = false;
            this.comboBoxSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxSource.ShowTextCombo = Obberel.UI.eShowTextCombo.stDescription;
            this.comboBoxSource.Size = new System.Drawing.Size(200, 17);
            this.comboBoxSource.TabIndex = 7;
            this.comboBoxSource.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.comboBoxSource;
            this.staticText2.Location = new System.Drawing.Point(243, 39);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(67, 17);
            this.staticText2.TabIndex = 6;
            this.staticText2.Text = "Origem";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DataSourceInformation = null;
            this.comboBoxStatus.Location = new System.Drawing.Point(310, 21);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.comboBoxStatus.Properties.Appearance.Options.UseFont = true;
            this.comboBoxStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBoxStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboBoxStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.comboBoxStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.comboBoxStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.comboBoxStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.comboBoxStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.comboBoxStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.comboBoxStatus.Properties.AutoHeight = false;
            this.comboBoxStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.stDescription;
            this.comboBoxStatus.Size = new System.Drawing.Size(200, 17);
            this.comboBoxStatus.TabIndex = 5;
            this.comboBoxStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.comboBoxStatus;
            this.staticText1.Location = new System.Drawing.Point(243, 21);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(67, 17);
            this.staticText1.TabIndex = 4;
            this.staticText1.Text = "Status";
            // 
            // dataGridImportDocs
            // 
            this.dataGridImportDocs.ContextMenuStrip = this.contextMenu1;
            this.dataGridImportDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridImportDocs.DontSavePosition = false;
            this.dataGridImportDocs.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridImportDocs.Location = new System.Drawing.Point(0, 0);
            this.dataGridImportDocs.MainView = this.gridViewImportDocs;
            this.dataGridImportDocs.Name = "dataGridImportDocs";
            this.dataGridImportDocs.Size = new System.Drawing.Size(768, 232);
            this.dataGridImportDocs.TabIndex = 1;
            this.dataGridImportDocs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewImportDocs});
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.informaçõesAdicionaisToolStripMenuItem,
            this.removeDocImportToolStripMenuItem});
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(247, 48);
            // 
            // informaçõesAdicionaisToolStripMenuItem
            // 
            this.informaçõesAdicionaisToolStripMenuItem.Name = "informaçõesAdicionaisToolStripMenuItem";
            this.informaçõesAdicionaisToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.informaçõesAdicionaisToolStripMenuItem.Text = "Informações adicionais";
            this.informaçõesAdicionaisToolStripMenuItem.Click += new System.EventHandler(this.AdditionalInformationToolStripMenuItem_Click);
            // 
            // removeDocImportToolStripMenuItem
            // 
            this.removeDocImportToolStripMenuItem.Name = "removeDocImportToolStripMenuItem";
            this.removeDocImportToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.removeDocImportToolStripMenuItem.Text = "Remover registro não importado";
            // 
            // gridViewImportDocs
            // 
            this.gridViewImportDocs.GridControl = this.dataGridImportDocs;
            this.gridViewImportDocs.Name = "gridViewImportDocs";
            this.gridViewImportDocs.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewImportDocs.OptionsView.ColumnAutoWidth = false;
            this.gridViewImportDocs.OptionsView.ShowFooter = true;
            this.gridViewImportDocs.OptionsView.ShowGroupPanel = false;
            // 
            // ToolStripMenuItemAdditionalsInf
            // 
            this.ToolStripMenuItemAdditionalsInf.Name = "ToolStripMenuItemAdditionalsInf";
            this.ToolStripMenuItemAdditionalsInf.Size = new System.Drawing.Size(196, 22);
            this.ToolStripMenuItemAdditionalsInf.Text = "Informações adicionais";
            // 
            // salvarArquivoToolStripMenuItem
            // 
            this.salvarArquivoToolStripMenuItem.Name = "salvarArquivoToolStripMenuItem";
            this.salvarArquivoToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.Location = new System.Drawing.Point(10, 529);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "Fechar";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.DataSourceInformation = null;
            this.checkBox1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(12, 113);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(105, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Selecionar todos";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(12, 136);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.dataGridImportDocs);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.tabControl1);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(768, 387);
            this.spliContainer1.SplitterPosition = 149;
            this.spliContainer1.TabIndex = 5;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(768, 149);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.dataGridReason);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(761, 122);
            this.xtraTabPage1.TabPageWidth = 80;
            this.xtraTabPage1.Text = "Motivos";
            // 
            // dataGridReason
            // 
            this.dataGridReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridReason.DontSavePosition = false;
            this.dataGridReason.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridReason.Location = new System.Drawing.Point(0, 0);
            this.dataGridReason.MainView = this.gridViewReason;
            this.dataGridReason.Name = "dataGridReason";
            this.dataGridReason.Size = new System.Drawing.Size(761, 122);
            this.dataGridReason.TabIndex = 2;
            this.dataGridReason.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReason});
            // 
            // gridViewReason
            // 
            this.gridViewReason.GridControl = this.dataGridReason;
            this.gridViewReason.Name = "gridViewReason";
            this.gridViewReason.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewReason.OptionsView.ColumnAutoWidth = false;
            this.gridViewReason.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.dataGridLines);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(766, 129);
            this.xtraTabPage2.TabPageWidth = 80;
            this.xtraTabPage2.Text = "Itens";
            // 
            // dataGridLines
            // 
            this.dataGridLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridLines.DontSavePosition = false;
            this.dataGridLines.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridLines.Location = new System.Drawing.Point(0, 0);
            this.dataGridLines.MainView = this.gridViewLines;
            this.dataGridLines.Name = "dataGridLines";
            this.dataGridLines.Size = new System.Drawing.Size(766, 129);
            this.dataGridLines.TabIndex = 3;
            this.dataGridLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLines});
            // 
            // gridViewLines
            // 
            this.gridViewLines.GridControl = this.dataGridLines;
            this.gridViewLines.Name = "gridViewLines";
            this.gridViewLines.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewLines.OptionsView.ColumnAutoWidth = false;
            this.gridViewLines.OptionsView.ShowFooter = true;
            this.gridViewLines.OptionsView.ShowGroupPanel = false;
            // 
            // buttonImportBySAP
            // 
            this.buttonImportBySAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImportBySAP.Location = new System.Drawing.Point(676, 529);
            this.buttonImportBySAP.Name = "buttonImportBySAP";
            this.buttonImportBySAP.Size = new System.Drawing.Size(104, 23);
            this.buttonImportBySAP.TabIndex = 3;
            this.buttonImportBySAP.Text = "Importar de:";
            this.buttonImportBySAP.ToolTip = "Importar documento de Marketing";
            this.buttonImportBySAP.Click += new System.EventHandler(this.buttonImportXml3S_Click);
            // 
            // dateFilterTypes
            // 
            this.dateFilterTypes.DataSourceInformation = null;
            this.dateFilterTypes.Location = new System.Drawing.Point(98, 20);
            this.dateFilterTypes.Name = "dateFilterTypes";
            this.dateFilterTypes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dateFilterTypes.Properties.Appearance.Options.UseFont = true;
            this.dateFilterTypes.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.dateFilterTypes.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.dateFilterTypes.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dateFilterTypes.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.dateFilterTypes.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.dateFilterTypes.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.dateFilterTypes.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.dateFilterTypes.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.dateFilterTypes.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.dateFilterTypes.Properties.AutoHeight = false;
            this.dateFilterTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateFilterTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateFilterTypes.ShowTextCombo = Obberel.UI.eShowTextCombo.stDescription;
            this.dateFilterTypes.Size = new System.Drawing.Size(127, 20);
            this.dateFilterTypes.TabIndex = 12;
            this.dateFilterTypes.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // ImportManagerForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 564);
            this.Controls.Add(this.buttonImportBySAP);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.IconOptions.ShowIcon = false;
            this.Name = "ImportManagerForm";
            this.Text = "Gerente de importação";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDateTimeStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridImportDocs)).EndInit();
            this.contextMenu1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewImportDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReason)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFilterTypes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid dataGridImportDocs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewImportDocs;
        private Obberel.UI.Button buttonOK;
        private Obberel.UI.Button buttonImport;
        private Obberel.UI.ComboBox comboBoxStatus;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.ComboBox comboBoxSource;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.CheckBox checkBox1;
        private Obberel.UI.Button buttonFilter;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid dataGridReason;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewReason;
        private Obberel.UI.TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Obberel.UI.DataGrid dataGridLines;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLines;
        private Obberel.UI.Button buttonImportBySAP;
        private Obberel.UI.EditDateTime editDateTimeEnd;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditDateTime editDateTimeStart;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.ContextMenu contextMenu1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAdditionalsInf;
        private System.Windows.Forms.ToolStripMenuItem salvarArquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informaçõesAdicionaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeDocImportToolStripMenuItem;
        private Obberel.UI.StaticText staticText5;
        private Obberel.UI.ComboBox dateFilterTypes;
    }
}
