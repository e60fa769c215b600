namespace ContractOne.UI.Undertakings.Products.ProductSaleReports
{
    partial class ProductSaleReportWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductSaleReportWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.linkLabelSpreadSheet = new System.Windows.Forms.LinkLabel();
            this.wizardPageSlider = new DevExpress.XtraWizard.WizardPage();
            this.imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHist = new DevExpress.XtraTab.XtraTabPage();
            this.gridHist = new Obberel.UI.DataGrid();
            this.viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnReimport = new Obberel.UI.Button();
            this.xtraTabPageDocSheet = new DevExpress.XtraTab.XtraTabPage();
            this.gridSaleReportResult = new Obberel.UI.DataGrid();
            this.viewSaleReportResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.staticText3 = new Obberel.UI.StaticText();
            this.wizardPageSelectFile = new DevExpress.XtraWizard.WizardPage();
            this.gridSheetRow = new Obberel.UI.DataGrid();
            this.viewSheetRow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnList = new Obberel.UI.Button();
            this.txtFile = new Obberel.UI.EditTextButton();
            this.cboSheets = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.wizardPageSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).BeginInit();
            this.xtraTabPageDocSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSaleReportResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSaleReportResult)).BeginInit();
            this.wizardPageSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSlider);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSelectFile);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSlider,
            this.wizardPageSelectFile,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(709, 393);
            this.wizardControl1.Text = "Cadastro de informativo de venda";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.linkLabelSpreadSheet);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(668, 225);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para cadastro de informativos de venda";
            // 
            // linkLabelSpreadSheet
            // 
            this.linkLabelSpreadSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelSpreadSheet.AutoSize = true;
            this.linkLabelSpreadSheet.Location = new System.Drawing.Point(7, 198);
            this.linkLabelSpreadSheet.Name = "linkLabelSpreadSheet";
            this.linkLabelSpreadSheet.Size = new System.Drawing.Size(198, 13);
            this.linkLabelSpreadSheet.TabIndex = 47;
            this.linkLabelSpreadSheet.TabStop = true;
            this.linkLabelSpreadSheet.Text = "Salvar modelo de planilha para cadastro";
            // 
            // wizardPageSlider
            // 
            this.wizardPageSlider.Controls.Add(this.imageSlider1);
            this.wizardPageSlider.Name = "wizardPageSlider";
            this.wizardPageSlider.Size = new System.Drawing.Size(668, 225);
            this.wizardPageSlider.Text = "Passos para cadastro";
            // 
            // imageSlider1
            // 
            this.imageSlider1.AllowLooping = true;
            this.imageSlider1.CurrentImageIndex = 0;
            this.imageSlider1.Cursor = System.Windows.Forms.Cursors.Default;
            this.imageSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images"))));
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images1"))));
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images2"))));
            this.imageSlider1.Location = new System.Drawing.Point(0, 0);
            this.imageSlider1.Name = "imageSlider1";
            this.imageSlider1.Size = new System.Drawing.Size(668, 225);
            this.imageSlider1.TabIndex = 0;
            this.imageSlider1.Text = "imageSlider1";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.xtraTabControl1);
            this.completionWizardPage1.Controls.Add(this.staticText3);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(668, 225);
            this.completionWizardPage1.Text = "Concluindo o assistente";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 3);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageHist;
            this.xtraTabControl1.Size = new System.Drawing.Size(662, 201);
            this.xtraTabControl1.TabIndex = 63;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHist,
            this.xtraTabPageDocSheet});
            // 
            // xtraTabPageHist
            // 
            this.xtraTabPageHist.Controls.Add(this.gridHist);
            this.xtraTabPageHist.Controls.Add(this.btnReimport);
            this.xtraTabPageHist.Name = "xtraTabPageHist";
            this.xtraTabPageHist.Size = new System.Drawing.Size(655, 174);
            this.xtraTabPageHist.Text = "Registros não importados";
            // 
            // gridHist
            // 
            this.gridHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHist.DontSavePosition = false;
            this.gridHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridHist.Location = new System.Drawing.Point(0, 0);
            this.gridHist.MainView = this.viewHist;
            this.gridHist.Name = "gridHist";
            this.gridHist.Size = new System.Drawing.Size(655, 174);
            this.gridHist.TabIndex = 8;
            this.gridHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewHist});
            // 
            // viewHist
            // 
            this.viewHist.GridControl = this.gridHist;
            this.viewHist.Name = "viewHist";
            this.viewHist.OptionsView.ColumnAutoWidth = false;
            this.viewHist.OptionsView.ShowDetailButtons = false;
            this.viewHist.OptionsView.ShowGroupPanel = false;
            // 
            // btnReimport
            // 
            this.btnReimport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReimport.Location = new System.Drawing.Point(580, 147);
            this.btnReimport.Name = "btnReimport";
            this.btnReimport.Size = new System.Drawing.Size(75, 24);
            this.btnReimport.TabIndex = 61;
            this.btnReimport.Text = "Reimportar";
            // 
            // xtraTabPageDocSheet
            // 
            this.xtraTabPageDocSheet.Controls.Add(this.gridSaleReportResult);
            this.xtraTabPageDocSheet.Name = "xtraTabPageDocSheet";
            this.xtraTabPageDocSheet.Size = new System.Drawing.Size(636, 174);
            this.xtraTabPageDocSheet.Text = "Registros Importados";
            // 
            // gridSaleReportResult
            // 
            this.gridSaleReportResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSaleReportResult.DontSavePosition = false;
            this.gridSaleReportResult.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSaleReportResult.Location = new System.Drawing.Point(0, 0);
            this.gridSaleReportResult.MainView = this.viewSaleReportResult;
            this.gridSaleReportResult.Name = "gridSaleReportResult";
            this.gridSaleReportResult.Size = new System.Drawing.Size(636, 174);
            this.gridSaleReportResult.TabIndex = 16;
            this.gridSaleReportResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSaleReportResult});
            // 
            // viewSaleReportResult
            // 
            this.viewSaleReportResult.GridControl = this.gridSaleReportResult;
            this.viewSaleReportResult.Name = "viewSaleReportResult";
            this.viewSaleReportResult.OptionsView.ShowDetailButtons = false;
            this.viewSaleReportResult.OptionsView.ShowGroupPanel = false;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(3, 207);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(643, 13);
            this.staticText3.TabIndex = 18;
            this.staticText3.Text = "Para fechar este assistente, clique em concluir.";
            // 
            // wizardPageSelectFile
            // 
            this.wizardPageSelectFile.Controls.Add(this.gridSheetRow);
            this.wizardPageSelectFile.Controls.Add(this.btnList);
            this.wizardPageSelectFile.Controls.Add(this.txtFile);
            this.wizardPageSelectFile.Controls.Add(this.cboSheets);
            this.wizardPageSelectFile.Controls.Add(this.staticText2);
            this.wizardPageSelectFile.Controls.Add(this.staticText1);
            this.wizardPageSelectFile.Name = "wizardPageSelectFile";
            this.wizardPageSelectFile.Size = new System.Drawing.Size(668, 225);
            this.wizardPageSelectFile.Text = "Selecione a planilha para o cadastro de informativos de venda";
            // 
            // gridSheetRow
            // 
            this.gridSheetRow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSheetRow.DontSavePosition = false;
            this.gridSheetRow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSheetRow.Location = new System.Drawing.Point(3, 26);
            this.gridSheetRow.MainView = this.viewSheetRow;
            this.gridSheetRow.Name = "gridSheetRow";
            this.gridSheetRow.Size = new System.Drawing.Size(662, 196);
            this.gridSheetRow.TabIndex = 77;
            this.gridSheetRow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSheetRow});
            // 
            // viewSheetRow
            // 
            this.viewSheetRow.GridControl = this.gridSheetRow;
            this.viewSheetRow.Name = "viewSheetRow";
            this.viewSheetRow.OptionsView.ShowDetailButtons = false;
            this.viewSheetRow.OptionsView.ShowGroupPanel = false;
            // 
            // btnList
            // 
            this.btnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnList.Location = new System.Drawing.Point(590, 3);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(75, 21);
            this.btnList.TabIndex = 76;
            this.btnList.Text = "Listar";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // txtFile
            // 
            this.txtFile.DataSourceInformation = null;
            this.txtFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFile.Location = new System.Drawing.Point(52, 6);
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFile.Properties.Appearance.Options.UseFont = true;
            this.txtFile.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFile.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFile.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFile.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFile.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtFile.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtFile.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFile.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFile.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtFile.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtFile.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtFile.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtFile.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtFile.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AutoHeight = false;
            this.txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFile.Properties.DisplayFormat.FormatString = "f0";
            this.txtFile.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFile.Properties.EditFormat.FormatString = "f0";
            this.txtFile.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFile.Size = new System.Drawing.Size(264, 17);
            this.txtFile.TabIndex = 75;
            // 
            // cboSheets
            // 
            this.cboSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSheets.DataSourceInformation = null;
            this.cboSheets.Location = new System.Drawing.Point(467, 6);
            this.cboSheets.Name = "cboSheets";
            this.cboSheets.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboSheets.Properties.Appearance.Options.UseFont = true;
            this.cboSheets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboSheets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboSheets.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.cboSheets.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboSheets.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.cboSheets.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboSheets.Properties.AutoHeight = false;
            this.cboSheets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSheets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSheets.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboSheets.Size = new System.Drawing.Size(117, 17);
            this.cboSheets.TabIndex = 74;
            this.cboSheets.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.LinkedTo = this.cboSheets;
            this.staticText2.Location = new System.Drawing.Point(420, 6);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(47, 17);
            this.staticText2.TabIndex = 73;
            this.staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtFile;
            this.staticText1.Location = new System.Drawing.Point(3, 6);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(49, 17);
            this.staticText1.TabIndex = 72;
            this.staticText1.Text = "Arquivo";
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // ProductSaleReportWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 393);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "ProductSaleReportWizard";
            this.Text = "Assistente para Cadastro de Informativos de Venda";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            this.wizardPageSlider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).EndInit();
            this.xtraTabPageDocSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSaleReportResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSaleReportResult)).EndInit();
            this.wizardPageSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSlider;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private System.Windows.Forms.LinkLabel linkLabelSpreadSheet;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectFile;
        private Obberel.UI.DataGrid gridSheetRow;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetRow;
        private Obberel.UI.Button btnList;
        private Obberel.UI.EditTextButton txtFile;
        private Obberel.UI.ComboBox cboSheets;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.DataGrid gridSaleReportResult;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSaleReportResult;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHist;
        private Obberel.UI.DataGrid gridHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewHist;
        private Obberel.UI.Button btnReimport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDocSheet;
    }
}
