namespace ContractOne.UI.Billings
{
    partial class InstallmentImportWizard
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSlider;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectFile;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private Obberel.UI.DataGrid gridSheetRow;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetRow;
        private Obberel.UI.Button btnList;
        private Obberel.UI.EditTextButton txtFile;
        private Obberel.UI.ComboBox cboSheets;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHist;
        private Obberel.UI.DataGrid gridHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewHist;
        private Obberel.UI.Button btnReimport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDocSheet;
        private Obberel.UI.DataGrid gridInstallmentResult;
        private DevExpress.XtraGrid.Views.Grid.GridView viewInstallmentResult;
        private Obberel.UI.StaticText staticText3;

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
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallmentImportWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageSlider = new DevExpress.XtraWizard.WizardPage();
            this.imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHist = new DevExpress.XtraTab.XtraTabPage();
            this.gridHist = new Obberel.UI.DataGrid();
            this.viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnReimport = new Obberel.UI.Button();
            this.xtraTabPageDocSheet = new DevExpress.XtraTab.XtraTabPage();
            this.gridInstallmentResult = new Obberel.UI.DataGrid();
            this.viewInstallmentResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.staticText3 = new Obberel.UI.StaticText();
            this.wizardPageSelectFile = new DevExpress.XtraWizard.WizardPage();
            this.gridSheetRow = new Obberel.UI.DataGrid();
            this.viewSheetRow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnList = new Obberel.UI.Button();
            this.txtFile = new Obberel.UI.EditTextButton();
            this.cboSheets = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).BeginInit();
            this.xtraTabPageDocSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInstallmentResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewInstallmentResult)).BeginInit();
            this.wizardPageSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).BeginInit();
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
            this.wizardControl1.Size = new System.Drawing.Size(800, 449);
            this.wizardControl1.Text = "Importação de Parcelas";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(740, 281);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para importação de parcelas";
            // 
            // wizardPageSlider
            // 
            this.wizardPageSlider.Controls.Add(this.imageSlider1);
            this.wizardPageSlider.Name = "wizardPageSlider";
            this.wizardPageSlider.Size = new System.Drawing.Size(740, 281);
            this.wizardPageSlider.Text = "Passos para Importação";
            // 
            // imageSlider1
            // 
            this.imageSlider1.AllowLooping = true;
            this.imageSlider1.CurrentImageIndex = 0;
            this.imageSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images"))));
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images1"))));
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images2"))));
            this.imageSlider1.Location = new System.Drawing.Point(0, 0);
            this.imageSlider1.Name = "imageSlider1";
            this.imageSlider1.Size = new System.Drawing.Size(740, 281);
            this.imageSlider1.TabIndex = 1;
            this.imageSlider1.Text = "imageSlider1";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.xtraTabControl1);
            this.completionWizardPage1.Controls.Add(this.staticText3);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(740, 281);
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
            this.xtraTabControl1.Size = new System.Drawing.Size(734, 257);
            this.xtraTabControl1.TabIndex = 65;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHist,
            this.xtraTabPageDocSheet});
            // 
            // xtraTabPageHist
            // 
            this.xtraTabPageHist.Controls.Add(this.gridHist);
            this.xtraTabPageHist.Controls.Add(this.btnReimport);
            this.xtraTabPageHist.Name = "xtraTabPageHist";
            this.xtraTabPageHist.Size = new System.Drawing.Size(727, 230);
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
            this.gridHist.Size = new System.Drawing.Size(727, 230);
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
            this.btnReimport.Location = new System.Drawing.Point(647, 201);
            this.btnReimport.Name = "btnReimport";
            this.btnReimport.Size = new System.Drawing.Size(75, 24);
            this.btnReimport.TabIndex = 61;
            this.btnReimport.Text = "Reimportar";
            // 
            // xtraTabPageDocSheet
            // 
            this.xtraTabPageDocSheet.Controls.Add(this.gridInstallmentResult);
            this.xtraTabPageDocSheet.Name = "xtraTabPageDocSheet";
            this.xtraTabPageDocSheet.Size = new System.Drawing.Size(746, 230);
            this.xtraTabPageDocSheet.Text = "Registros Importados";
            // 
            // gridInstallmentResult
            // 
            this.gridInstallmentResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInstallmentResult.DontSavePosition = false;
            this.gridInstallmentResult.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridInstallmentResult.Location = new System.Drawing.Point(0, 0);
            this.gridInstallmentResult.MainView = this.viewInstallmentResult;
            this.gridInstallmentResult.Name = "gridInstallmentResult";
            this.gridInstallmentResult.Size = new System.Drawing.Size(746, 230);
            this.gridInstallmentResult.TabIndex = 16;
            this.gridInstallmentResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewInstallmentResult});
            // 
            // viewInstallmentResult
            // 
            this.viewInstallmentResult.GridControl = this.gridInstallmentResult;
            this.viewInstallmentResult.Name = "viewInstallmentResult";
            this.viewInstallmentResult.OptionsView.ColumnAutoWidth = false;
            this.viewInstallmentResult.OptionsView.ShowDetailButtons = false;
            this.viewInstallmentResult.OptionsView.ShowGroupPanel = false;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(3, 263);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(689, 13);
            this.staticText3.TabIndex = 64;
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
            this.wizardPageSelectFile.Size = new System.Drawing.Size(740, 281);
            this.wizardPageSelectFile.Text = "Selecione a planilha para importação de parcelas";
            // 
            // gridSheetRow
            // 
            this.gridSheetRow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSheetRow.DontSavePosition = false;
            this.gridSheetRow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSheetRow.Location = new System.Drawing.Point(3, 27);
            this.gridSheetRow.MainView = this.viewSheetRow;
            this.gridSheetRow.Name = "gridSheetRow";
            this.gridSheetRow.Size = new System.Drawing.Size(734, 251);
            this.gridSheetRow.TabIndex = 83;
            this.gridSheetRow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSheetRow});
            // 
            // viewSheetRow
            // 
            this.viewSheetRow.GridControl = this.gridSheetRow;
            this.viewSheetRow.Name = "viewSheetRow";
            this.viewSheetRow.OptionsView.ColumnAutoWidth = false;
            this.viewSheetRow.OptionsView.ShowDetailButtons = false;
            this.viewSheetRow.OptionsView.ShowGroupPanel = false;
            // 
            // btnList
            // 
            this.btnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnList.Location = new System.Drawing.Point(662, 3);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(75, 21);
            this.btnList.TabIndex = 82;
            this.btnList.Text = "Listar";
            this.btnList.Click += new System.EventHandler(this.BtnList_Click);
            // 
            // txtFile
            // 
            this.txtFile.DataSourceInformation = null;
            this.txtFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFile.Location = new System.Drawing.Point(49, 5);
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtFile.Properties.Appearance.Options.UseFont = true;
            this.txtFile.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFile.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtFile.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtFile.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtFile.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtFile.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtFile.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtFile.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtFile.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtFile.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtFile.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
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
            this.txtFile.TabIndex = 81;
            // 
            // cboSheets
            // 
            this.cboSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSheets.DataSourceInformation = null;
            this.cboSheets.Location = new System.Drawing.Point(539, 5);
            this.cboSheets.Name = "cboSheets";
            this.cboSheets.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cboSheets.Properties.Appearance.Options.UseFont = true;
            this.cboSheets.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboSheets.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboSheets.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cboSheets.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cboSheets.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cboSheets.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cboSheets.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cboSheets.Properties.AutoHeight = false;
            this.cboSheets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSheets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSheets.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboSheets.Size = new System.Drawing.Size(117, 17);
            this.cboSheets.TabIndex = 80;
            this.cboSheets.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText2.LinkedTo = this.cboSheets;
            this.staticText2.Location = new System.Drawing.Point(492, 5);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(47, 17);
            this.staticText2.TabIndex = 79;
            this.staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.staticText1.LinkedTo = this.txtFile;
            this.staticText1.Location = new System.Drawing.Point(0, 5);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(49, 17);
            this.staticText1.TabIndex = 78;
            this.staticText1.Text = "Arquivo";
            // 
            // InstallmentImportWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 449);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "InstallmentImportWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assistente para Importação de Parcelas";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageSlider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHist)).EndInit();
            this.xtraTabPageDocSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInstallmentResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewInstallmentResult)).EndInit();
            this.wizardPageSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
