namespace ContractOne.UI.Contracts
{
    partial class ContractImportEquipmentForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractImportEquipmentForm));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.linkLabelSpreadSheet = new System.Windows.Forms.LinkLabel();
            this.wizardPageSlider = new DevExpress.XtraWizard.WizardPage();
            this.imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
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
            this.welcomeWizardPage1.SuspendLayout();
            this.wizardPageSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).BeginInit();
            this.wizardPageSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSlider);
            this.wizardControl1.Controls.Add(this.wizardPageSelectFile);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSlider,
            this.wizardPageSelectFile});
            this.wizardControl1.Size = new System.Drawing.Size(800, 448);
            this.wizardControl1.Text = "Cadastro de equipamento";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.linkLabelSpreadSheet);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(759, 280);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para cadastro de equipamento";
            // 
            // linkLabelSpreadSheet
            // 
            this.linkLabelSpreadSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelSpreadSheet.AutoSize = true;
            this.linkLabelSpreadSheet.Location = new System.Drawing.Point(11, 252);
            this.linkLabelSpreadSheet.Name = "linkLabelSpreadSheet";
            this.linkLabelSpreadSheet.Size = new System.Drawing.Size(278, 13);
            this.linkLabelSpreadSheet.TabIndex = 48;
            this.linkLabelSpreadSheet.TabStop = true;
            this.linkLabelSpreadSheet.Text = "Salvar modelo de planilha para cadastro de equipamento";
            // 
            // wizardPageSlider
            // 
            this.wizardPageSlider.Controls.Add(this.imageSlider1);
            this.wizardPageSlider.Name = "wizardPageSlider";
            this.wizardPageSlider.Size = new System.Drawing.Size(759, 280);
            this.wizardPageSlider.Text = "Passos para cadastro";
            // 
            // imageSlider1
            // 
            this.imageSlider1.AllowLooping = true;
            this.imageSlider1.CurrentImageIndex = 0;
            this.imageSlider1.Cursor = System.Windows.Forms.Cursors.Default;
            this.imageSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images"))));
            this.imageSlider1.Location = new System.Drawing.Point(0, 0);
            this.imageSlider1.Name = "imageSlider1";
            this.imageSlider1.Size = new System.Drawing.Size(759, 280);
            this.imageSlider1.TabIndex = 1;
            this.imageSlider1.Text = "imageSlider1";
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
            this.wizardPageSelectFile.Size = new System.Drawing.Size(759, 280);
            this.wizardPageSelectFile.Text = "Selecione a planilha para o cadastro de equipamento";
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
            this.gridSheetRow.Size = new System.Drawing.Size(752, 250);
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
            this.btnList.Location = new System.Drawing.Point(680, 3);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(75, 21);
            this.btnList.TabIndex = 82;
            this.btnList.Text = "Listar";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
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
            this.cboSheets.Location = new System.Drawing.Point(558, 5);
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
            this.cboSheets.ShowTextCombo = Obberel.UI.eShowTextCombo.stDescription;
            this.cboSheets.Size = new System.Drawing.Size(117, 17);
            this.cboSheets.TabIndex = 80;
            this.cboSheets.ValueAlign = Obberel.UI.eValueAlign.vaLeft;
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.LinkedTo = this.cboSheets;
            this.staticText2.Location = new System.Drawing.Point(510, 5);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(48, 17);
            this.staticText2.TabIndex = 79;
            this.staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.LinkedTo = this.txtFile;
            this.staticText1.Location = new System.Drawing.Point(0, 5);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(49, 17);
            this.staticText1.TabIndex = 78;
            this.staticText1.Text = "Arquivo";
            // 
            // ContractImportEquipmentForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 448);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ContractImportEquipmentForm";
            this.Text = "Assistente de Cadastro de Equipamento";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            this.wizardPageSlider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).EndInit();
            this.wizardPageSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private System.Windows.Forms.LinkLabel linkLabelSpreadSheet;
        private DevExpress.XtraWizard.WizardPage wizardPageSlider;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectFile;
        private Obberel.UI.DataGrid gridSheetRow;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetRow;
        private Obberel.UI.Button btnList;
        private Obberel.UI.EditTextButton txtFile;
        private Obberel.UI.ComboBox cboSheets;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText1;
    }
}
