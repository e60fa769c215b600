namespace ContractOne.UI.Contracts.PriceReplacements
{
    partial class PriceReplacementWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            staticText1 = new Obberel.UI.StaticText();
            groupBox1 = new Obberel.UI.GroupBox();
            lnkCardCode = new Obberel.UI.LinkedButton();
            txtItemCode = new Obberel.UI.EditText();
            txtBtnItemName = new Obberel.UI.EditTextButton();
            lblItem = new Obberel.UI.StaticText();
            completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            gridPriceRepHist = new Obberel.UI.DataGrid();
            viewPriceRepHist = new DevExpress.XtraGrid.Views.Grid.GridView();
            staticText3 = new Obberel.UI.StaticText();
            wizardPageSelectPriceReplacement = new DevExpress.XtraWizard.WizardPage();
            groupBox2 = new Obberel.UI.GroupBox();
            gridPriceRep = new Obberel.UI.DataGrid();
            viewPriceRep = new DevExpress.XtraGrid.Views.Grid.GridView();
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            wizardControl1.SuspendLayout();
            welcomeWizardPage1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtItemCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnItemName.Properties).BeginInit();
            completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPriceRepHist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewPriceRepHist).BeginInit();
            wizardPageSelectPriceReplacement.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPriceRep).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewPriceRep).BeginInit();
            SuspendLayout();
            // 
            // wizardControl1
            // 
            wizardControl1.CancelText = "Cancelar";
            wizardControl1.Controls.Add(welcomeWizardPage1);
            wizardControl1.Controls.Add(completionWizardPage1);
            wizardControl1.Controls.Add(wizardPageSelectPriceReplacement);
            wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            wizardControl1.FinishText = "&Finalizar";
            wizardControl1.Location = new System.Drawing.Point(0, 0);
            wizardControl1.Name = "wizardControl1";
            wizardControl1.NextText = "&Próximo >";
            wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] { welcomeWizardPage1, wizardPageSelectPriceReplacement, completionWizardPage1 });
            wizardControl1.PreviousText = "< &Anterior";
            wizardControl1.Size = new System.Drawing.Size(800, 450);
            wizardControl1.Text = "Atualização de Preço";
            wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            welcomeWizardPage1.Controls.Add(staticText1);
            welcomeWizardPage1.Controls.Add(groupBox1);
            welcomeWizardPage1.Name = "welcomeWizardPage1";
            welcomeWizardPage1.Size = new System.Drawing.Size(740, 282);
            welcomeWizardPage1.Text = "Bem vindo ao assistente para atualização de preço de item com faturamento calculado";
            // 
            // staticText1
            // 
            staticText1.LinkedTo = null;
            staticText1.Location = new System.Drawing.Point(19, 31);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(539, 13);
            staticText1.TabIndex = 1;
            staticText1.Text = "Os preços serão alterados conforme valor da lista de preço vinculada ao parceiro de negócio de cada contrato.";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBox1.Controls.Add(lnkCardCode);
            groupBox1.Controls.Add(txtBtnItemName);
            groupBox1.Controls.Add(txtItemCode);
            groupBox1.Controls.Add(lblItem);
            groupBox1.Location = new System.Drawing.Point(14, 73);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(642, 100);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Selecione o item para atualização de preços do contrato";
            // 
            // lnkCardCode
            // 
            lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.loItemMaster;
            lnkCardCode.LinkedTo = txtItemCode;
            lnkCardCode.Location = new System.Drawing.Point(61, 40);
            lnkCardCode.Name = "lnkCardCode";
            lnkCardCode.Size = new System.Drawing.Size(20, 14);
            lnkCardCode.TabIndex = 17;
            lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            txtItemCode.DataSourceInformation = null;
            txtItemCode.Location = new System.Drawing.Point(83, 40);
            txtItemCode.Name = "txtItemCode";
            txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtItemCode.Properties.Appearance.Options.UseFont = true;
            txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtItemCode.Properties.AutoHeight = false;
            txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Properties.EditFormat.FormatString = "f0";
            txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtItemCode.Size = new System.Drawing.Size(105, 17);
            txtItemCode.TabIndex = 14;
            // 
            // txtBtnItemName
            // 
            txtBtnItemName.DataSourceInformation = null;
            txtBtnItemName.Location = new System.Drawing.Point(190, 40);
            txtBtnItemName.Name = "txtBtnItemName";
            txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtBtnItemName.Properties.AutoHeight = false;
            txtBtnItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtBtnItemName.Size = new System.Drawing.Size(328, 17);
            txtBtnItemName.TabIndex = 15;
            // 
            // lblItem
            // 
            lblItem.LinkedTo = txtItemCode;
            lblItem.Location = new System.Drawing.Point(11, 40);
            lblItem.Name = "lblItem";
            lblItem.Size = new System.Drawing.Size(72, 17);
            lblItem.TabIndex = 16;
            lblItem.Text = "Item";
            // 
            // completionWizardPage1
            // 
            completionWizardPage1.Controls.Add(gridPriceRepHist);
            completionWizardPage1.Controls.Add(staticText3);
            completionWizardPage1.Name = "completionWizardPage1";
            completionWizardPage1.Size = new System.Drawing.Size(740, 282);
            completionWizardPage1.Text = "Concluindo o assistente";
            // 
            // gridPriceRepHist
            // 
            gridPriceRepHist.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridPriceRepHist.DontSavePosition = false;
            gridPriceRepHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridPriceRepHist.Location = new System.Drawing.Point(3, 3);
            gridPriceRepHist.MainView = viewPriceRepHist;
            gridPriceRepHist.Name = "gridPriceRepHist";
            gridPriceRepHist.Size = new System.Drawing.Size(734, 259);
            gridPriceRepHist.TabIndex = 17;
            gridPriceRepHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPriceRepHist });
            // 
            // viewPriceRepHist
            // 
            viewPriceRepHist.GridControl = gridPriceRepHist;
            viewPriceRepHist.Name = "viewPriceRepHist";
            viewPriceRepHist.OptionsView.ColumnAutoWidth = false;
            viewPriceRepHist.OptionsView.ShowDetailButtons = false;
            viewPriceRepHist.OptionsView.ShowGroupPanel = false;
            // 
            // staticText3
            // 
            staticText3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            staticText3.LinkedTo = null;
            staticText3.Location = new System.Drawing.Point(3, 265);
            staticText3.Name = "staticText3";
            staticText3.Size = new System.Drawing.Size(643, 13);
            staticText3.TabIndex = 16;
            staticText3.Text = "Para fechar este assistente, clique em Finalizar.";
            // 
            // wizardPageSelectPriceReplacement
            // 
            wizardPageSelectPriceReplacement.Controls.Add(groupBox2);
            wizardPageSelectPriceReplacement.Name = "wizardPageSelectPriceReplacement";
            wizardPageSelectPriceReplacement.Size = new System.Drawing.Size(740, 282);
            wizardPageSelectPriceReplacement.Text = "Selecione as linhas que deseja atualizar o preço";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(gridPriceRep);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(740, 282);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Selecione as linhas que deseja atualizar o preço e clique em próximo para iniciar o processo de atualização";
            // 
            // gridPriceRep
            // 
            gridPriceRep.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPriceRep.DontSavePosition = false;
            gridPriceRep.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridPriceRep.Location = new System.Drawing.Point(3, 16);
            gridPriceRep.MainView = viewPriceRep;
            gridPriceRep.Name = "gridPriceRep";
            gridPriceRep.Size = new System.Drawing.Size(734, 263);
            gridPriceRep.TabIndex = 0;
            gridPriceRep.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPriceRep });
            // 
            // viewPriceRep
            // 
            viewPriceRep.GridControl = gridPriceRep;
            viewPriceRep.Name = "viewPriceRep";
            viewPriceRep.OptionsSelection.MultiSelect = true;
            viewPriceRep.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewPriceRep.OptionsView.ColumnAutoWidth = false;
            viewPriceRep.OptionsView.ShowDetailButtons = false;
            viewPriceRep.OptionsView.ShowGroupPanel = false;
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // PriceReplacementWizard
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(wizardControl1);
            Name = "PriceReplacementWizard";
            Text = "Assistente para Atualização de Preço";
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            welcomeWizardPage1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtItemCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtBtnItemName.Properties).EndInit();
            completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPriceRepHist).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewPriceRepHist).EndInit();
            wizardPageSelectPriceReplacement.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPriceRep).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewPriceRep).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private DevExpress.XtraWizard.WizardPage wizardPageSelectPriceReplacement;
        private Obberel.UI.DataGrid gridPriceRep;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPriceRep;
        private Obberel.UI.GroupBox groupBox2;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private Obberel.UI.DataGrid gridPriceRepHist;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPriceRepHist;
        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.StaticText staticText1;
    }
}
