namespace ContractOne.UI.Undertakings.Products.ProductExpenses
{
    partial class ProductExpenseWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductExpenseWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.linkLabelSpreadSheet = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.wizardPageSlider = new DevExpress.XtraWizard.WizardPage();
            this.imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.lbExpenseResult = new Obberel.UI.StaticText();
            this.gridPeriodLineResult = new Obberel.UI.DataGrid();
            this.viewPeriodLineResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.wizardPageSelectFile = new DevExpress.XtraWizard.WizardPage();
            this.gridSheetPeriodLine = new Obberel.UI.DataGrid();
            this.viewSheetPeriodLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnList = new Obberel.UI.Button();
            this.txtFile = new Obberel.UI.EditTextButton();
            this.cboSheets = new Obberel.UI.ComboBox();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            this.wizardPageSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPeriodLineResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriodLineResult)).BeginInit();
            this.wizardPageSelectFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetPeriodLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetPeriodLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "Cancelar";
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSlider);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSelectFile);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "&Finalizar";
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "&Próximo >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageSlider,
            this.wizardPageSelectFile,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(709, 393);
            this.wizardControl1.Text = "Cadastro de despesas";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.linkLabelSpreadSheet);
            this.welcomeWizardPage1.Controls.Add(this.groupBox1);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(649, 225);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para cadastro de despesas";
            // 
            // linkLabelSpreadSheet
            // 
            this.linkLabelSpreadSheet.AutoSize = true;
            this.linkLabelSpreadSheet.Location = new System.Drawing.Point(9, 140);
            this.linkLabelSpreadSheet.Name = "linkLabelSpreadSheet";
            this.linkLabelSpreadSheet.Size = new System.Drawing.Size(261, 13);
            this.linkLabelSpreadSheet.TabIndex = 46;
            this.linkLabelSpreadSheet.TabStop = true;
            this.linkLabelSpreadSheet.Text = "Salvar modelo de planilha para cadastro de despesas";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblPeriod);
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.txtPeriodFinal);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtPeriodInitial);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(12, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(595, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Item e período";
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(12, 49);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(71, 20);
            this.lblPeriod.TabIndex = 184;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(83, 49);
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
            this.txtPeriodInitial.Size = new System.Drawing.Size(105, 20);
            this.txtPeriodInitial.TabIndex = 3;
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkCardCode.LinkedTo = this.txtItemCode;
            this.lnkCardCode.Location = new System.Drawing.Point(61, 30);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 13;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Location = new System.Drawing.Point(83, 30);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(105, 17);
            this.txtItemCode.TabIndex = 1;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(233, 49);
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
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(196, 49);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(37, 20);
            this.lblEndDate.TabIndex = 183;
            this.lblEndDate.Text = "até";
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Location = new System.Drawing.Point(190, 30);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AutoHeight = false;
            this.txtBtnItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Size = new System.Drawing.Size(328, 17);
            this.txtBtnItemName.TabIndex = 2;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(11, 30);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(72, 17);
            this.lblItem.TabIndex = 10;
            this.lblItem.Text = "Item";
            // 
            // wizardPageSlider
            // 
            this.wizardPageSlider.Controls.Add(this.imageSlider1);
            this.wizardPageSlider.Name = "wizardPageSlider";
            this.wizardPageSlider.Size = new System.Drawing.Size(649, 225);
            this.wizardPageSlider.Text = "Passos para o cadastro";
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
            this.imageSlider1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageSlider1.Images3"))));
            this.imageSlider1.Location = new System.Drawing.Point(0, 0);
            this.imageSlider1.Name = "imageSlider1";
            this.imageSlider1.Size = new System.Drawing.Size(649, 225);
            this.imageSlider1.TabIndex = 0;
            this.imageSlider1.Text = "imageSlider1";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.staticText3);
            this.completionWizardPage1.Controls.Add(this.lbExpenseResult);
            this.completionWizardPage1.Controls.Add(this.gridPeriodLineResult);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(649, 225);
            this.completionWizardPage1.Text = "Concluindo o assistente";
            // 
            // lbExpenseResult
            // 
            this.lbExpenseResult.LinkedTo = null;
            this.lbExpenseResult.Location = new System.Drawing.Point(3, 6);
            this.lbExpenseResult.Name = "lbExpenseResult";
            this.lbExpenseResult.Size = new System.Drawing.Size(643, 13);
            this.lbExpenseResult.TabIndex = 14;
            this.lbExpenseResult.Text = "Item";
            // 
            // gridPeriodLineResult
            // 
            this.gridPeriodLineResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPeriodLineResult.DontSavePosition = false;
            this.gridPeriodLineResult.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridPeriodLineResult.Location = new System.Drawing.Point(3, 22);
            this.gridPeriodLineResult.MainView = this.viewPeriodLineResult;
            this.gridPeriodLineResult.Name = "gridPeriodLineResult";
            this.gridPeriodLineResult.Size = new System.Drawing.Size(643, 183);
            this.gridPeriodLineResult.TabIndex = 1;
            this.gridPeriodLineResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewPeriodLineResult});
            // 
            // viewPeriodLineResult
            // 
            this.viewPeriodLineResult.GridControl = this.gridPeriodLineResult;
            this.viewPeriodLineResult.Name = "viewPeriodLineResult";
            this.viewPeriodLineResult.OptionsView.ShowDetailButtons = false;
            this.viewPeriodLineResult.OptionsView.ShowGroupPanel = false;
            // 
            // wizardPageSelectFile
            // 
            this.wizardPageSelectFile.Controls.Add(this.gridSheetPeriodLine);
            this.wizardPageSelectFile.Controls.Add(this.btnList);
            this.wizardPageSelectFile.Controls.Add(this.txtFile);
            this.wizardPageSelectFile.Controls.Add(this.cboSheets);
            this.wizardPageSelectFile.Controls.Add(this.staticText2);
            this.wizardPageSelectFile.Controls.Add(this.staticText1);
            this.wizardPageSelectFile.Name = "wizardPageSelectFile";
            this.wizardPageSelectFile.Size = new System.Drawing.Size(649, 225);
            this.wizardPageSelectFile.Text = "Selecione a planilha para o cadastro de despesas";
            // 
            // gridSheetPeriodLine
            // 
            this.gridSheetPeriodLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSheetPeriodLine.DontSavePosition = false;
            this.gridSheetPeriodLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSheetPeriodLine.Location = new System.Drawing.Point(3, 26);
            this.gridSheetPeriodLine.MainView = this.viewSheetPeriodLine;
            this.gridSheetPeriodLine.Name = "gridSheetPeriodLine";
            this.gridSheetPeriodLine.Size = new System.Drawing.Size(643, 199);
            this.gridSheetPeriodLine.TabIndex = 65;
            this.gridSheetPeriodLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSheetPeriodLine});
            // 
            // viewSheetPeriodLine
            // 
            this.viewSheetPeriodLine.GridControl = this.gridSheetPeriodLine;
            this.viewSheetPeriodLine.Name = "viewSheetPeriodLine";
            this.viewSheetPeriodLine.OptionsView.ShowDetailButtons = false;
            this.viewSheetPeriodLine.OptionsView.ShowGroupPanel = false;
            // 
            // btnList
            // 
            this.btnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnList.Location = new System.Drawing.Point(571, 3);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(75, 21);
            this.btnList.TabIndex = 64;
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
            this.txtFile.TabIndex = 63;
            // 
            // cboSheets
            // 
            this.cboSheets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSheets.DataSourceInformation = null;
            this.cboSheets.Location = new System.Drawing.Point(448, 6);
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
            this.cboSheets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboSheets.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cboSheets.Size = new System.Drawing.Size(117, 17);
            this.cboSheets.TabIndex = 62;
            this.cboSheets.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText2
            // 
            this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.staticText2.LinkedTo = this.cboSheets;
            this.staticText2.Location = new System.Drawing.Point(401, 6);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(47, 17);
            this.staticText2.TabIndex = 61;
            this.staticText2.Text = "Planilhas";
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtFile;
            this.staticText1.Location = new System.Drawing.Point(3, 6);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(49, 17);
            this.staticText1.TabIndex = 60;
            this.staticText1.Text = "Arquivo";
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(3, 208);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(643, 13);
            this.staticText3.TabIndex = 15;
            this.staticText3.Text = "Para fechar este assistente, clique em Finalizar.";
            // 
            // ProductExpenseWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 393);
            this.Controls.Add(this.wizardControl1);
            this.Name = "ProductExpenseWizard";
            this.Text = "Assistente para Cadastro de Despesas";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            this.wizardPageSlider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPeriodLineResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPeriodLineResult)).EndInit();
            this.wizardPageSelectFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSheetPeriodLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSheetPeriodLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSheets.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageSlider;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private Obberel.UI.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkLabelSpreadSheet;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private DevExpress.XtraEditors.Controls.ImageSlider imageSlider1;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectFile;
        private Obberel.UI.EditTextButton txtFile;
        private Obberel.UI.ComboBox cboSheets;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.DataGrid gridSheetPeriodLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSheetPeriodLine;
        private Obberel.UI.Button btnList;
        private Obberel.UI.DataGrid gridPeriodLineResult;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPeriodLineResult;
        private Obberel.UI.StaticText lbExpenseResult;
        private Obberel.UI.StaticText staticText3;
    }
}
