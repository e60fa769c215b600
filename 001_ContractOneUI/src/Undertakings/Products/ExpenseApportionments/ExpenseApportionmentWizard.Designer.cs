namespace ContractOne.UI.Undertakings.Products.ExpenseApportionments
{
    partial class ExpenseApportionmentWizard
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpenseApportionmentWizard));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.staticText1 = new Obberel.UI.StaticText();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lnkItem = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.wizardPageAccDefinitionItem = new DevExpress.XtraWizard.WizardPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.groupBox3 = new Obberel.UI.GroupBox();
            this.gridAccountDefItem = new Obberel.UI.DataGrid();
            this.viewAccountDefItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox4 = new Obberel.UI.GroupBox();
            this.gridAccDefItemLine = new Obberel.UI.DataGrid();
            this.viewAccDefItemLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.groupBoxResult = new Obberel.UI.GroupBox();
            this.gridResult = new Obberel.UI.DataGrid();
            this.viewResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.staticText3 = new Obberel.UI.StaticText();
            this.staticText4 = new Obberel.UI.StaticText();
            this.wizardPageSetTransferPerc = new DevExpress.XtraWizard.WizardPage();
            this.spliContainer3 = new Obberel.UI.SpliContainer();
            this.gridSetTransferPerc = new Obberel.UI.DataGrid();
            this.viewSetTransferPerc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridAccount = new Obberel.UI.DataGrid();
            this.viewAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox2 = new Obberel.UI.GroupBox();
            this.btnFillValueToTransfer = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuFillValueByAccount = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnFillValueByAccount = new DevExpress.XtraBars.BarButtonItem();
            this.btnFillValueByLastRecord = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lblPeriod = new Obberel.UI.StaticText();
            this.txtPeriodInitial = new Obberel.UI.EditDateTime();
            this.txtPeriodFinal = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.wizardPageExpApp = new DevExpress.XtraWizard.WizardPage();
            this.groupBox5 = new Obberel.UI.GroupBox();
            this.btnSetTransferValueByWeight = new Obberel.UI.Button();
            this.spliContainer2 = new Obberel.UI.SpliContainer();
            this.gridAppItem = new Obberel.UI.DataGrid();
            this.viewAppItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridAppItemLine = new Obberel.UI.DataGrid();
            this.viewAppItemLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bar1 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            this.wizardPageAccDefinitionItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            this.spliContainer1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccountDefItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccountDefItem)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccDefItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccDefItemLine)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            this.groupBoxResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewResult)).BeginInit();
            this.wizardPageSetTransferPerc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).BeginInit();
            this.spliContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSetTransferPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSetTransferPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccount)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFillValueByAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).BeginInit();
            this.wizardPageExpApp.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).BeginInit();
            this.spliContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItemLine)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "Cancelar";
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageAccDefinitionItem);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageSetTransferPerc);
            this.wizardControl1.Controls.Add(this.wizardPageExpApp);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "&Finalizar";
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "&Próximo >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageAccDefinitionItem,
            this.wizardPageSetTransferPerc,
            this.wizardPageExpApp,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(800, 450);
            this.wizardControl1.Text = "Rateio de Despesas";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.staticText1);
            this.welcomeWizardPage1.Controls.Add(this.groupBox1);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(740, 282);
            this.welcomeWizardPage1.Text = "Bem vindo ao assistente para criação de rateio de despesas";
            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = null;
            this.staticText1.Location = new System.Drawing.Point(19, 31);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(539, 13);
            this.staticText1.TabIndex = 3;
            this.staticText1.Text = "Os subitens serão carregados conforme configuração no processo de \"Definição de Contas Contábeis\"";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.txtCompanyId);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.lnkItem);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(14, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(642, 100);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione o empreendimento e o item principal";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Location = new System.Drawing.Point(219, 32);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(397, 17);
            this.txtCompanyName.TabIndex = 19;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Location = new System.Drawing.Point(140, 32);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(78, 17);
            this.txtCompanyId.TabIndex = 18;
            // 
            // lblCompany
            // 
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(21, 32);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(119, 17);
            this.lblCompany.TabIndex = 20;
            this.lblCompany.Text = "Empresa";
            // 
            // lnkItem
            // 
            this.lnkItem.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_Items;
            this.lnkItem.LinkedTo = this.txtItemCode;
            this.lnkItem.Location = new System.Drawing.Point(115, 51);
            this.lnkItem.Name = "lnkItem";
            this.lnkItem.Size = new System.Drawing.Size(20, 14);
            this.lnkItem.TabIndex = 17;
            this.lnkItem.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Location = new System.Drawing.Point(140, 51);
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
            this.txtItemCode.Size = new System.Drawing.Size(78, 17);
            this.txtItemCode.TabIndex = 15;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Location = new System.Drawing.Point(219, 51);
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
            this.txtBtnItemName.Size = new System.Drawing.Size(397, 17);
            this.txtBtnItemName.TabIndex = 16;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(21, 51);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(119, 17);
            this.lblItem.TabIndex = 14;
            this.lblItem.Text = "Item Principal";
            // 
            // wizardPageAccDefinitionItem
            // 
            this.wizardPageAccDefinitionItem.Controls.Add(this.spliContainer1);
            this.wizardPageAccDefinitionItem.Name = "wizardPageAccDefinitionItem";
            this.wizardPageAccDefinitionItem.Size = new System.Drawing.Size(740, 282);
            this.wizardPageAccDefinitionItem.Text = "Definição de contas contábeis";
            // 
            // spliContainer1
            // 
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.groupBox3);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.groupBox4);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(740, 282);
            this.spliContainer1.SplitterPosition = 158;
            this.spliContainer1.TabIndex = 2;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gridAccountDefItem);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(740, 158);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Subitens";
            // 
            // gridAccountDefItem
            // 
            this.gridAccountDefItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAccountDefItem.DontSavePosition = false;
            this.gridAccountDefItem.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAccountDefItem.Location = new System.Drawing.Point(3, 17);
            this.gridAccountDefItem.MainView = this.viewAccountDefItem;
            this.gridAccountDefItem.Name = "gridAccountDefItem";
            this.gridAccountDefItem.Size = new System.Drawing.Size(734, 138);
            this.gridAccountDefItem.TabIndex = 1;
            this.gridAccountDefItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAccountDefItem});
            // 
            // viewAccountDefItem
            // 
            this.viewAccountDefItem.GridControl = this.gridAccountDefItem;
            this.viewAccountDefItem.Name = "viewAccountDefItem";
            this.viewAccountDefItem.OptionsView.ShowDetailButtons = false;
            this.viewAccountDefItem.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.gridAccDefItemLine);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(740, 118);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Contas contábeis";
            // 
            // gridAccDefItemLine
            // 
            this.gridAccDefItemLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAccDefItemLine.DontSavePosition = false;
            this.gridAccDefItemLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAccDefItemLine.Location = new System.Drawing.Point(3, 17);
            this.gridAccDefItemLine.MainView = this.viewAccDefItemLine;
            this.gridAccDefItemLine.Name = "gridAccDefItemLine";
            this.gridAccDefItemLine.Size = new System.Drawing.Size(734, 98);
            this.gridAccDefItemLine.TabIndex = 2;
            this.gridAccDefItemLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAccDefItemLine});
            // 
            // viewAccDefItemLine
            // 
            this.viewAccDefItemLine.GridControl = this.gridAccDefItemLine;
            this.viewAccDefItemLine.Name = "viewAccDefItemLine";
            this.viewAccDefItemLine.OptionsView.ShowDetailButtons = false;
            this.viewAccDefItemLine.OptionsView.ShowGroupPanel = false;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.groupBoxResult);
            this.completionWizardPage1.Controls.Add(this.staticText3);
            this.completionWizardPage1.Controls.Add(this.staticText4);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(740, 282);
            this.completionWizardPage1.Text = "Finalizando o assistente";
            // 
            // groupBoxResult
            // 
            this.groupBoxResult.Controls.Add(this.gridResult);
            this.groupBoxResult.Location = new System.Drawing.Point(3, 19);
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.Size = new System.Drawing.Size(734, 243);
            this.groupBoxResult.TabIndex = 22;
            this.groupBoxResult.TabStop = false;
            // 
            // gridResult
            // 
            this.gridResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResult.DontSavePosition = false;
            this.gridResult.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridResult.Location = new System.Drawing.Point(3, 16);
            this.gridResult.MainView = this.viewResult;
            this.gridResult.Name = "gridResult";
            this.gridResult.Size = new System.Drawing.Size(728, 224);
            this.gridResult.TabIndex = 21;
            this.gridResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewResult});
            // 
            // viewResult
            // 
            this.viewResult.GridControl = this.gridResult;
            this.viewResult.Name = "viewResult";
            this.viewResult.OptionsView.ShowDetailButtons = false;
            this.viewResult.OptionsView.ShowGroupPanel = false;
            // 
            // staticText3
            // 
            this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(3, 241);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(643, 13);
            this.staticText3.TabIndex = 20;
            this.staticText3.Text = "Para fechar este assistente, clique em Finalizar.";
            // 
            // staticText4
            // 
            this.staticText4.LinkedTo = null;
            this.staticText4.Location = new System.Drawing.Point(3, 3);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(643, 13);
            this.staticText4.TabIndex = 19;
            this.staticText4.Text = "Você completou com sucesso o assistente!";
            // 
            // wizardPageSetTransferPerc
            // 
            this.wizardPageSetTransferPerc.Controls.Add(this.spliContainer3);
            this.wizardPageSetTransferPerc.Controls.Add(this.groupBox2);
            this.wizardPageSetTransferPerc.Name = "wizardPageSetTransferPerc";
            this.wizardPageSetTransferPerc.Size = new System.Drawing.Size(740, 282);
            this.wizardPageSetTransferPerc.Text = "Definição do percentual contábil a ser repassado aos contratos";
            // 
            // spliContainer3
            // 
            this.spliContainer3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer3.Collapsed = true;
            this.spliContainer3.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer3.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer3.Horizontal = false;
            this.spliContainer3.Location = new System.Drawing.Point(3, 49);
            this.spliContainer3.Name = "spliContainer3";
            this.spliContainer3.Panel1.Controls.Add(this.gridSetTransferPerc);
            this.spliContainer3.Panel1.Text = "Panel1";
            this.spliContainer3.Panel2.Controls.Add(this.gridAccount);
            this.spliContainer3.Panel2.Text = "Panel2";
            this.spliContainer3.Size = new System.Drawing.Size(734, 230);
            this.spliContainer3.SplitterPosition = 86;
            this.spliContainer3.TabIndex = 3;
            this.spliContainer3.Text = "spliContainer3";
            // 
            // gridSetTransferPerc
            // 
            this.gridSetTransferPerc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSetTransferPerc.DontSavePosition = false;
            this.gridSetTransferPerc.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridSetTransferPerc.Location = new System.Drawing.Point(0, 0);
            this.gridSetTransferPerc.MainView = this.viewSetTransferPerc;
            this.gridSetTransferPerc.Name = "gridSetTransferPerc";
            this.gridSetTransferPerc.Size = new System.Drawing.Size(734, 224);
            this.gridSetTransferPerc.TabIndex = 2;
            this.gridSetTransferPerc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSetTransferPerc});
            // 
            // viewSetTransferPerc
            // 
            this.viewSetTransferPerc.GridControl = this.gridSetTransferPerc;
            this.viewSetTransferPerc.Name = "viewSetTransferPerc";
            this.viewSetTransferPerc.OptionsView.ShowDetailButtons = false;
            this.viewSetTransferPerc.OptionsView.ShowGroupPanel = false;
            // 
            // gridAccount
            // 
            this.gridAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAccount.DontSavePosition = false;
            this.gridAccount.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAccount.Location = new System.Drawing.Point(0, 0);
            this.gridAccount.MainView = this.viewAccount;
            this.gridAccount.Name = "gridAccount";
            this.gridAccount.Size = new System.Drawing.Size(0, 0);
            this.gridAccount.TabIndex = 3;
            this.gridAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAccount});
            // 
            // viewAccount
            // 
            this.viewAccount.GridControl = this.gridAccount;
            this.viewAccount.Name = "viewAccount";
            this.viewAccount.OptionsView.ShowDetailButtons = false;
            this.viewAccount.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnFillValueToTransfer);
            this.groupBox2.Controls.Add(this.lblPeriod);
            this.groupBox2.Controls.Add(this.txtPeriodFinal);
            this.groupBox2.Controls.Add(this.lblEndDate);
            this.groupBox2.Controls.Add(this.txtPeriodInitial);
            this.groupBox2.Location = new System.Drawing.Point(3, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(734, 45);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // btnFillValueToTransfer
            // 
            this.btnFillValueToTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFillValueToTransfer.DropDownControl = this.popupMenuFillValueByAccount;
            this.btnFillValueToTransfer.Location = new System.Drawing.Point(547, 13);
            this.btnFillValueToTransfer.Name = "btnFillValueToTransfer";
            this.btnFillValueToTransfer.Size = new System.Drawing.Size(181, 23);
            this.btnFillValueToTransfer.TabIndex = 193;
            this.btnFillValueToTransfer.Text = "Carregar Valores a Repassar";
            // 
            // popupMenuFillValueByAccount
            // 
            this.popupMenuFillValueByAccount.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnFillValueByAccount, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFillValueByLastRecord)});
            this.popupMenuFillValueByAccount.Manager = this.barManager1;
            this.popupMenuFillValueByAccount.Name = "popupMenuFillValueByAccount";
            // 
            // btnFillValueByAccount
            // 
            this.btnFillValueByAccount.Caption = " Origem Saldo Contábil";
            this.btnFillValueByAccount.Id = 0;
            this.btnFillValueByAccount.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnFillValueByAccount.ImageOptions.Image")));
            this.btnFillValueByAccount.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnFillValueByAccount.ImageOptions.LargeImage")));
            this.btnFillValueByAccount.Name = "btnFillValueByAccount";
            // 
            // btnFillValueByLastRecord
            // 
            this.btnFillValueByLastRecord.Caption = " Última Configuração";
            this.btnFillValueByLastRecord.Id = 1;
            this.btnFillValueByLastRecord.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnFillValueByLastRecord.ImageOptions.Image")));
            this.btnFillValueByLastRecord.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnFillValueByLastRecord.ImageOptions.LargeImage")));
            this.btnFillValueByLastRecord.Name = "btnFillValueByLastRecord";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnFillValueByAccount,
            this.btnFillValueByLastRecord});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(800, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 450);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 450);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(800, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 450);
            // 
            // lblPeriod
            // 
            this.lblPeriod.LinkedTo = this.txtPeriodInitial;
            this.lblPeriod.Location = new System.Drawing.Point(8, 14);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(56, 20);
            this.lblPeriod.TabIndex = 192;
            this.lblPeriod.Text = "Período";
            // 
            // txtPeriodInitial
            // 
            this.txtPeriodInitial.DataSourceInformation = null;
            this.txtPeriodInitial.EditValue = null;
            this.txtPeriodInitial.Location = new System.Drawing.Point(64, 14);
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
            this.txtPeriodInitial.TabIndex = 189;
            // 
            // txtPeriodFinal
            // 
            this.txtPeriodFinal.DataSourceInformation = null;
            this.txtPeriodFinal.EditValue = null;
            this.txtPeriodFinal.Location = new System.Drawing.Point(215, 14);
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
            this.txtPeriodFinal.TabIndex = 190;
            // 
            // lblEndDate
            // 
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtPeriodFinal;
            this.lblEndDate.Location = new System.Drawing.Point(182, 14);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(33, 20);
            this.lblEndDate.TabIndex = 191;
            this.lblEndDate.Text = "até";
            // 
            // wizardPageExpApp
            // 
            this.wizardPageExpApp.Controls.Add(this.groupBox5);
            this.wizardPageExpApp.Controls.Add(this.spliContainer2);
            this.wizardPageExpApp.Name = "wizardPageExpApp";
            this.wizardPageExpApp.Size = new System.Drawing.Size(740, 282);
            this.wizardPageExpApp.Text = "Definição dos percentuais dos subitens por contrato";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.btnSetTransferValueByWeight);
            this.groupBox5.Location = new System.Drawing.Point(0, -1);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(740, 36);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            // 
            // btnSetTransferValueByWeight
            // 
            this.btnSetTransferValueByWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetTransferValueByWeight.Location = new System.Drawing.Point(560, 9);
            this.btnSetTransferValueByWeight.Name = "btnSetTransferValueByWeight";
            this.btnSetTransferValueByWeight.Size = new System.Drawing.Size(178, 23);
            this.btnSetTransferValueByWeight.TabIndex = 4;
            this.btnSetTransferValueByWeight.Text = "Distribuir Despesas por Peso";
            this.btnSetTransferValueByWeight.Click += new System.EventHandler(this.btnSetTransferValueByWeight_Click);
            // 
            // spliContainer2
            // 
            this.spliContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spliContainer2.Horizontal = false;
            this.spliContainer2.Location = new System.Drawing.Point(0, 37);
            this.spliContainer2.Name = "spliContainer2";
            this.spliContainer2.Panel1.Controls.Add(this.gridAppItem);
            this.spliContainer2.Panel1.Text = "Panel1";
            this.spliContainer2.Panel2.Controls.Add(this.gridAppItemLine);
            this.spliContainer2.Panel2.Text = "Panel2";
            this.spliContainer2.Size = new System.Drawing.Size(740, 245);
            this.spliContainer2.SplitterPosition = 140;
            this.spliContainer2.TabIndex = 3;
            this.spliContainer2.Text = "spliContainer2";
            // 
            // gridAppItem
            // 
            this.gridAppItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppItem.DontSavePosition = false;
            this.gridAppItem.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppItem.Location = new System.Drawing.Point(0, 0);
            this.gridAppItem.MainView = this.viewAppItem;
            this.gridAppItem.Name = "gridAppItem";
            this.gridAppItem.Size = new System.Drawing.Size(736, 140);
            this.gridAppItem.TabIndex = 1;
            this.gridAppItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppItem});
            // 
            // viewAppItem
            // 
            this.viewAppItem.GridControl = this.gridAppItem;
            this.viewAppItem.Name = "viewAppItem";
            this.viewAppItem.OptionsView.ShowDetailButtons = false;
            this.viewAppItem.OptionsView.ShowGroupPanel = false;
            // 
            // gridAppItemLine
            // 
            this.gridAppItemLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAppItemLine.DontSavePosition = false;
            this.gridAppItemLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridAppItemLine.Location = new System.Drawing.Point(0, 0);
            this.gridAppItemLine.MainView = this.viewAppItemLine;
            this.gridAppItemLine.Name = "gridAppItemLine";
            this.gridAppItemLine.Size = new System.Drawing.Size(736, 95);
            this.gridAppItemLine.TabIndex = 2;
            this.gridAppItemLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewAppItemLine});
            // 
            // viewAppItemLine
            // 
            this.viewAppItemLine.GridControl = this.gridAppItemLine;
            this.viewAppItemLine.Name = "viewAppItemLine";
            this.viewAppItemLine.OptionsView.ShowDetailButtons = false;
            this.viewAppItemLine.OptionsView.ShowGroupPanel = false;
            // 
            // bar1
            // 
            this.bar1.BarName = "btnFillValueByAccount";
            this.bar1.DockCol = 0;
            this.bar1.HideWhenMerging = DevExpress.Utils.DefaultBoolean.True;
            this.bar1.Text = "btnFillValueByAccount";
            // 
            // ExpenseApportionmentWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.wizardControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ExpenseApportionmentWizard";
            this.Text = "Assistente de Rateio de Despesas";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            this.wizardPageAccDefinitionItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAccountDefItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccountDefItem)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAccDefItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccDefItemLine)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            this.groupBoxResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewResult)).EndInit();
            this.wizardPageSetTransferPerc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer3)).EndInit();
            this.spliContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSetTransferPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSetTransferPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAccount)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFillValueByAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodInitial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodFinal.Properties)).EndInit();
            this.wizardPageExpApp.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer2)).EndInit();
            this.spliContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAppItemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewAppItemLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageAccDefinitionItem;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid gridAccountDefItem;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAccountDefItem;
        private Obberel.UI.LinkedButton lnkItem;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.DataGrid gridAccDefItemLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAccDefItemLine;
        private DevExpress.XtraWizard.WizardPage wizardPageSetTransferPerc;
        private Obberel.UI.GroupBox groupBox2;
        private Obberel.UI.StaticText lblPeriod;
        private Obberel.UI.EditDateTime txtPeriodInitial;
        private Obberel.UI.EditDateTime txtPeriodFinal;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.DataGrid gridSetTransferPerc;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSetTransferPerc;
        private DevExpress.XtraWizard.WizardPage wizardPageExpApp;
        private Obberel.UI.SpliContainer spliContainer2;
        private Obberel.UI.DataGrid gridAppItem;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppItem;
        private Obberel.UI.DataGrid gridAppItemLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppItemLine;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.GroupBox groupBoxResult;
        private Obberel.UI.DataGrid gridResult;
        private DevExpress.XtraGrid.Views.Grid.GridView viewResult;
        private Obberel.UI.GroupBox groupBox3;
        private Obberel.UI.GroupBox groupBox4;
        private DevExpress.XtraEditors.DropDownButton btnFillValueToTransfer;
        private DevExpress.XtraBars.PopupMenu popupMenuFillValueByAccount;
        private DevExpress.XtraBars.BarButtonItem btnFillValueByAccount;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private Obberel.UI.SpliContainer spliContainer3;
        private Obberel.UI.DataGrid gridAccount;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAccount;
        private DevExpress.XtraBars.BarButtonItem btnFillValueByLastRecord;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.Button btnSetTransferValueByWeight;
        private Obberel.UI.GroupBox groupBox5;
    }
}
