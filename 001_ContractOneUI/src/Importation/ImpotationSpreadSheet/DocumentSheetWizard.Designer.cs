#region Using directives

using ContractOne.UI.ExtentionsUI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using Obberel.UI;

#endregion

namespace ContractOne.UI.Importation.ImpotationSpreadSheet;

public partial class DocumentSheetWizard: Obberel.UI.Form, IFormLanguage
{
	private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentSheetWizard));
        this.wizardImporter = new DevExpress.XtraWizard.WizardControl();
        this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
        this.linkLabelCntEquipment = new System.Windows.Forms.LinkLabel();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.chkCreatAdditive = new Obberel.UI.CheckBox();
        this.chkReimport = new Obberel.UI.CheckBox();
        this.chkCleanDataHist = new Obberel.UI.CheckBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.optBtnCustomerEquipment = new Obberel.UI.OptionBtn();
        this.optBtnCustomer = new Obberel.UI.OptionBtn();
        this.optBtnProvider = new Obberel.UI.OptionBtn();
        this.linkLabelCnt = new System.Windows.Forms.LinkLabel();
        this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
        this.grdDocSheet = new Obberel.UI.DataGrid();
        this.grdViewDocSheet = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.staticText6 = new Obberel.UI.StaticText();
        this.wizardPageHeader = new DevExpress.XtraWizard.WizardPage();
        this.btnHeaderList = new Obberel.UI.Button();
        this.txtFileHeader = new Obberel.UI.EditTextButton();
        this.grdSheetHeader = new Obberel.UI.DataGrid();
        this.viewSheetHeader = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetsHeader = new Obberel.UI.ComboBox();
        this.staticText2 = new Obberel.UI.StaticText();
        this.staticText1 = new Obberel.UI.StaticText();
        this.wizardPageLine = new DevExpress.XtraWizard.WizardPage();
        this.btnLineList = new Obberel.UI.Button();
        this.txtFileLine = new Obberel.UI.EditTextButton();
        this.grdLine = new Obberel.UI.DataGrid();
        this.viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetLine = new Obberel.UI.ComboBox();
        this.staticText3 = new Obberel.UI.StaticText();
        this.staticText4 = new Obberel.UI.StaticText();
        this.wizardPageProcess = new DevExpress.XtraWizard.WizardPage();
        this.staticText5 = new Obberel.UI.StaticText();
        this.wizardPageHist = new DevExpress.XtraWizard.WizardPage();
        this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
        this.xtraTabPageHist = new DevExpress.XtraTab.XtraTabPage();
        this.grdHist = new Obberel.UI.DataGrid();
        this.viewHist = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.btnReimport = new Obberel.UI.Button();
        this.xtraTabPageDocSheet = new DevExpress.XtraTab.XtraTabPage();
        this.grdDocSheetImported = new Obberel.UI.DataGrid();
        this.grdViewDocSheetImported = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();            
        this.imageSlider1 = new DevExpress.XtraEditors.Controls.ImageSlider();
        this.wizardPageEnterprise = new DevExpress.XtraWizard.WizardPage();
        this.btnEnterpriseList = new Obberel.UI.Button();
        this.txtFileEnterprise = new Obberel.UI.EditTextButton();
        this.gridEnterprises = new Obberel.UI.DataGrid();
        this.viewEnterprises = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetEnterprise = new Obberel.UI.ComboBox();
        this.staticText7 = new Obberel.UI.StaticText();
        this.staticText8 = new Obberel.UI.StaticText();
        this.wizardPageSelesInformation = new DevExpress.XtraWizard.WizardPage();
        this.btnSalesInformationList = new Obberel.UI.Button();
        this.txtFileSalesInformation = new Obberel.UI.EditTextButton();
        this.gridSalesInformation = new Obberel.UI.DataGrid();
        this.viewSalesInformation = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetSalesInformation = new Obberel.UI.ComboBox();
        this.staticText9 = new Obberel.UI.StaticText();
        this.staticText10 = new Obberel.UI.StaticText();
        this.wizardPageProduct = new DevExpress.XtraWizard.WizardPage();
        this.btnProductList = new Obberel.UI.Button();
        this.txtFileProduct = new Obberel.UI.EditTextButton();
        this.gridProduct = new Obberel.UI.DataGrid();
        this.viewProduct = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetProduct = new Obberel.UI.ComboBox();
        this.lbSheetProduct = new Obberel.UI.StaticText();
        this.lbFileProduct = new Obberel.UI.StaticText();
        this.wizardPageGrouperItem = new DevExpress.XtraWizard.WizardPage();
        this.btnGrouperItem = new Obberel.UI.Button();
        this.txtFileGrupedIten = new Obberel.UI.EditTextButton();
        this.grdGrouperItem = new Obberel.UI.DataGrid();
        this.viewGrouperItem = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetGrouperItem = new Obberel.UI.ComboBox();
        this.staticText11 = new Obberel.UI.StaticText();
        this.staticText12 = new Obberel.UI.StaticText();
        this.wizardPageEquipment = new DevExpress.XtraWizard.WizardPage();
        this.btnEquipment = new Obberel.UI.Button();
        this.txtFileEquipment = new Obberel.UI.EditTextButton();
        this.grdEquipment = new Obberel.UI.DataGrid();
        this.viewEquipment = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.cboSheetEquipment = new Obberel.UI.ComboBox();
        this.staticText13 = new Obberel.UI.StaticText();
        this.staticText14 = new Obberel.UI.StaticText();
        this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.wizardImporter)).BeginInit();
        this.wizardImporter.SuspendLayout();
        this.welcomeWizardPage1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.completionWizardPage1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDocSheet)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdViewDocSheet)).BeginInit();
        this.wizardPageHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileHeader.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdSheetHeader)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewSheetHeader)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetsHeader.Properties)).BeginInit();
        this.wizardPageLine.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileLine.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdLine)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewLine)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetLine.Properties)).BeginInit();
        this.wizardPageProcess.SuspendLayout();
        this.wizardPageHist.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
        this.xtraTabControl1.SuspendLayout();
        this.xtraTabPageHist.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdHist)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewHist)).BeginInit();
        this.xtraTabPageDocSheet.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDocSheetImported)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdViewDocSheetImported)).BeginInit();
        this.wizardPage1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).BeginInit();
            
        this.wizardPageEnterprise.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileEnterprise.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridEnterprises)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewEnterprises)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetEnterprise.Properties)).BeginInit();
        this.wizardPageSelesInformation.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileSalesInformation.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridSalesInformation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewSalesInformation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetSalesInformation.Properties)).BeginInit();
        this.wizardPageProduct.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileProduct.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridProduct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewProduct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetProduct.Properties)).BeginInit();
        this.wizardPageGrouperItem.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileGrupedIten.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdGrouperItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewGrouperItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetGrouperItem.Properties)).BeginInit();
        this.wizardPageEquipment.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtFileEquipment.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdEquipment)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewEquipment)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetEquipment.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // wizardImporter
        // 
        this.wizardImporter.CancelText = "Cancelar";
        this.wizardImporter.Controls.Add(this.welcomeWizardPage1);
        this.wizardImporter.Controls.Add(this.completionWizardPage1);
        this.wizardImporter.Controls.Add(this.wizardPageHeader);
        this.wizardImporter.Controls.Add(this.wizardPageLine);
        this.wizardImporter.Controls.Add(this.wizardPageProcess);
        this.wizardImporter.Controls.Add(this.wizardPageHist);
        this.wizardImporter.Controls.Add(this.wizardPage1);
        this.wizardImporter.Controls.Add(this.wizardPageEnterprise);
        this.wizardImporter.Controls.Add(this.wizardPageSelesInformation);
        this.wizardImporter.Controls.Add(this.wizardPageProduct);
        this.wizardImporter.Controls.Add(this.wizardPageGrouperItem);
        this.wizardImporter.Controls.Add(this.wizardPageEquipment);
        this.wizardImporter.Dock = System.Windows.Forms.DockStyle.Fill;
        this.wizardImporter.FinishText = "&Finalizar";
        this.wizardImporter.MinimumSize = new System.Drawing.Size(100, 92);
        this.wizardImporter.Name = "wizardImporter";
        this.wizardImporter.NextText = "Próximo";
        this.wizardImporter.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPageHeader,
            this.wizardPageLine,
            this.wizardPageGrouperItem,
            this.wizardPageEquipment,
            this.wizardPageSelesInformation,
            this.wizardPageEnterprise,
            this.wizardPageProduct,
            this.wizardPageProcess,
            this.wizardPageHist,
            this.completionWizardPage1});
        this.wizardImporter.Size = new System.Drawing.Size(709, 391);
        this.wizardImporter.Text = "Importação de documento";
        this.wizardImporter.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
        this.wizardImporter.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardImporter_CancelClick);
        this.wizardImporter.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardImporter_FinishClick);
        this.wizardImporter.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardImporter_PrevClick);
        // 
        // welcomeWizardPage1
        // 
        this.welcomeWizardPage1.Controls.Add(this.linkLabelCntEquipment);
        this.welcomeWizardPage1.Controls.Add(this.groupBox2);
        this.welcomeWizardPage1.Controls.Add(this.groupBox1);
        this.welcomeWizardPage1.Controls.Add(this.linkLabelCnt);
        this.welcomeWizardPage1.IntroductionText = "O assistente simplifica a importação de registros em simples etapas";
        this.welcomeWizardPage1.Name = "welcomeWizardPage1";
        this.welcomeWizardPage1.ProceedText = "Para continuar, clique em Avançar";
        this.welcomeWizardPage1.Size = new System.Drawing.Size(668, 223);
        this.welcomeWizardPage1.Text = "Bem vindo ao assistente de importação de planilha para criação de contratos";
        // 
        // linkLabelCntEquipment
        // 
        this.linkLabelCntEquipment.AutoSize = true;
        this.linkLabelCntEquipment.Location = new System.Drawing.Point(10, 204);
        this.linkLabelCntEquipment.Name = "linkLabelCntEquipment";
        this.linkLabelCntEquipment.Size = new System.Drawing.Size(345, 13);
        this.linkLabelCntEquipment.TabIndex = 48;
        this.linkLabelCntEquipment.TabStop = true;
        this.linkLabelCntEquipment.Text = "Salvar Modelo de Planilha para Criação de Contratos com Equipamento";
        this.toolTipController1.SetToolTip(this.linkLabelCntEquipment, "Seleciona diretório para salvar modelo de planilha de contratos");
        this.toolTipController1.SetToolTipIconType(this.linkLabelCntEquipment, DevExpress.Utils.ToolTipIconType.Information);
        this.linkLabelCntEquipment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCntEquipment_LinkClicked);
        // 
        // groupBox2
        // 
        this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox2.Controls.Add(this.chkCreatAdditive);
        this.groupBox2.Controls.Add(this.chkReimport);
        this.groupBox2.Controls.Add(this.chkCleanDataHist);
        this.groupBox2.Location = new System.Drawing.Point(12, 109);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(628, 76);
        this.groupBox2.TabIndex = 47;
        this.groupBox2.TabStop = false;
        // 
        // chkCreatAdditive
        // 
        this.chkCreatAdditive.AutoSize = true;
        this.chkCreatAdditive.DataSourceInformation = ((string) (null));
        this.chkCreatAdditive.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.chkCreatAdditive.Location = new System.Drawing.Point(15, 54);
        this.chkCreatAdditive.Name = "chkCreatAdditive";
        this.chkCreatAdditive.Size = new System.Drawing.Size(143, 17);
        this.chkCreatAdditive.TabIndex = 44;
        this.chkCreatAdditive.Text = "Criar aditivo de contrato";
        this.chkCreatAdditive.UseVisualStyleBackColor = true;
        // 
        // chkReimport
        // 
        this.chkReimport.AutoSize = true;
        this.chkReimport.DataSourceInformation = ((string) (null));
        this.chkReimport.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.chkReimport.Location = new System.Drawing.Point(15, 19);
        this.chkReimport.Name = "chkReimport";
        this.chkReimport.Size = new System.Drawing.Size(154, 17);
        this.chkReimport.TabIndex = 42;
        this.chkReimport.Text = "Reimportar linhas com erro";
        this.chkReimport.UseVisualStyleBackColor = true;
        // 
        // chkCleanDataHist
        // 
        this.chkCleanDataHist.AutoSize = true;
        this.chkCleanDataHist.DataSourceInformation = ((string) (null));
        this.chkCleanDataHist.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.chkCleanDataHist.Location = new System.Drawing.Point(15, 36);
        this.chkCleanDataHist.Name = "chkCleanDataHist";
        this.chkCleanDataHist.Size = new System.Drawing.Size(225, 17);
        this.chkCleanDataHist.TabIndex = 43;
        this.chkCleanDataHist.Text = "Apagar histórico de importações com erro";
        this.chkCleanDataHist.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox1.Controls.Add(this.optBtnCustomerEquipment);
        this.groupBox1.Controls.Add(this.optBtnCustomer);
        this.groupBox1.Controls.Add(this.optBtnProvider);
        this.groupBox1.Location = new System.Drawing.Point(12, 5);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(628, 99);
        this.groupBox1.TabIndex = 46;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Tipo de Contrato";
        // 
        // optBtnCustomerEquipment
        // 
        this.optBtnCustomerEquipment.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.optBtnCustomerEquipment.AutoSize = true;
        this.optBtnCustomerEquipment.BackColor = System.Drawing.Color.White;
        this.optBtnCustomerEquipment.DataSourceInformation = ((string) (null));
        this.optBtnCustomerEquipment.Location = new System.Drawing.Point(15, 76);
        this.optBtnCustomerEquipment.Name = "optBtnCustomerEquipment";
        this.optBtnCustomerEquipment.Size = new System.Drawing.Size(259, 17);
        this.optBtnCustomerEquipment.TabIndex = 3;
        this.optBtnCustomerEquipment.Text = "Criar contratos de cliente utilizando equipamento";
        this.optBtnCustomerEquipment.UseVisualStyleBackColor = false;
        // 
        // optBtnCustomer
        // 
        this.optBtnCustomer.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.optBtnCustomer.AutoSize = true;
        this.optBtnCustomer.BackColor = System.Drawing.Color.White;
        this.optBtnCustomer.Checked = true;
        this.optBtnCustomer.DataSourceInformation = ((string) (null));
        this.optBtnCustomer.Location = new System.Drawing.Point(15, 34);
        this.optBtnCustomer.Name = "optBtnCustomer";
        this.optBtnCustomer.Size = new System.Drawing.Size(146, 17);
        this.optBtnCustomer.TabIndex = 1;
        this.optBtnCustomer.TabStop = true;
        this.optBtnCustomer.Text = "Criar contratos de cliente";
        this.optBtnCustomer.UseVisualStyleBackColor = false;
        // 
        // optBtnProvider
        // 
        this.optBtnProvider.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.optBtnProvider.AutoSize = true;
        this.optBtnProvider.BackColor = System.Drawing.Color.White;
        this.optBtnProvider.DataSourceInformation = ((string) (null));
        this.optBtnProvider.Location = new System.Drawing.Point(15, 55);
        this.optBtnProvider.Name = "optBtnProvider";
        this.optBtnProvider.Size = new System.Drawing.Size(168, 17);
        this.optBtnProvider.TabIndex = 2;
        this.optBtnProvider.Text = "Criar contratos de fornecedor";
        this.optBtnProvider.UseVisualStyleBackColor = false;
        // 
        // linkLabelCnt
        // 
        this.linkLabelCnt.AutoSize = true;
        this.linkLabelCnt.Location = new System.Drawing.Point(11, 188);
        this.linkLabelCnt.Name = "linkLabelCnt";
        this.linkLabelCnt.Size = new System.Drawing.Size(258, 13);
        this.linkLabelCnt.TabIndex = 45;
        this.linkLabelCnt.TabStop = true;
        this.linkLabelCnt.Text = "Salvar Modelo de Planilha para Criação de Contratos";
        this.toolTipController1.SetToolTip(this.linkLabelCnt, "Seleciona diretório para salvar modelo de planilha de contratos");
        this.toolTipController1.SetToolTipIconType(this.linkLabelCnt, DevExpress.Utils.ToolTipIconType.Information);
        this.linkLabelCnt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCnt_LinkClicked);
        // 
        // completionWizardPage1
        // 
        this.completionWizardPage1.Controls.Add(this.grdDocSheet);
        this.completionWizardPage1.Controls.Add(this.staticText6);
        this.completionWizardPage1.Name = "completionWizardPage1";
        this.completionWizardPage1.Size = new System.Drawing.Size(668, 223);
        this.completionWizardPage1.Text = "Concluindo o assistente";
        // 
        // grdDocSheet
        // 
        this.grdDocSheet.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdDocSheet.DontSavePosition = false;
        this.grdDocSheet.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdDocSheet.Location = new System.Drawing.Point(3, 18);
        this.grdDocSheet.MainView = this.grdViewDocSheet;
        this.grdDocSheet.Name = "grdDocSheet";
        this.grdDocSheet.Size = new System.Drawing.Size(662, 202);
        this.grdDocSheet.TabIndex = 14;
        this.grdDocSheet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewDocSheet});
        // 
        // grdViewDocSheet
        // 
        this.grdViewDocSheet.GridControl = this.grdDocSheet;
        this.grdViewDocSheet.Name = "grdViewDocSheet";
        this.grdViewDocSheet.OptionsView.ColumnAutoWidth = false;
        this.grdViewDocSheet.OptionsView.ShowDetailButtons = false;
        this.grdViewDocSheet.OptionsView.ShowGroupPanel = false;
        // 
        // staticText6
        // 
        this.staticText6.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText6.LinkedTo = null;
        this.staticText6.Location = new System.Drawing.Point(3, 3);
        this.staticText6.Name = "staticText6";
        this.staticText6.Size = new System.Drawing.Size(284, 13);
        this.staticText6.TabIndex = 13;
        this.staticText6.Text = "Contratos/Aditivos criados pelo processo de importação...";
        // 
        // wizardPageHeader
        // 
        this.wizardPageHeader.Controls.Add(this.btnHeaderList);
        this.wizardPageHeader.Controls.Add(this.txtFileHeader);
        this.wizardPageHeader.Controls.Add(this.grdSheetHeader);
        this.wizardPageHeader.Controls.Add(this.cboSheetsHeader);
        this.wizardPageHeader.Controls.Add(this.staticText2);
        this.wizardPageHeader.Controls.Add(this.staticText1);
        this.wizardPageHeader.DescriptionText = "Selecione a planilha para criação do cabeçalho dos contratos";
        this.wizardPageHeader.Name = "wizardPageHeader";
        this.wizardPageHeader.Size = new System.Drawing.Size(668, 223);
        this.wizardPageHeader.Text = "Selecione a planilha para criação do cabeçalho dos contratos";
        // 
        // btnHeaderList
        // 
        this.btnHeaderList.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnHeaderList.Location = new System.Drawing.Point(590, 4);
        this.btnHeaderList.Name = "btnHeaderList";
        this.btnHeaderList.Size = new System.Drawing.Size(75, 20);
        this.btnHeaderList.TabIndex = 60;
        this.btnHeaderList.Text = "Listar";
        this.btnHeaderList.Click += new System.EventHandler(this.btnHeaderList_Click);
        // 
        // txtFileHeader
        // 
        this.txtFileHeader.DataSourceInformation = ((string) (null));
        this.txtFileHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileHeader.Location = new System.Drawing.Point(53, 6);
        this.txtFileHeader.Name = "txtFileHeader";
        this.txtFileHeader.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileHeader.Properties.Appearance.Options.UseFont = true;
        this.txtFileHeader.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileHeader.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileHeader.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileHeader.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileHeader.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileHeader.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileHeader.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileHeader.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileHeader.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileHeader.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileHeader.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileHeader.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileHeader.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileHeader.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileHeader.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileHeader.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileHeader.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileHeader.Properties.AutoHeight = false;
        this.txtFileHeader.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileHeader.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileHeader.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileHeader.Properties.EditFormat.FormatString = "f0";
        this.txtFileHeader.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileHeader.Size = new System.Drawing.Size(264, 17);
        this.txtFileHeader.TabIndex = 59;
        // 
        // grdSheetHeader
        // 
        this.grdSheetHeader.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdSheetHeader.DontSavePosition = false;
        this.grdSheetHeader.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdSheetHeader.Location = new System.Drawing.Point(3, 26);
        this.grdSheetHeader.MainView = this.viewSheetHeader;
        this.grdSheetHeader.Name = "grdSheetHeader";
        this.grdSheetHeader.Size = new System.Drawing.Size(662, 194);
        this.grdSheetHeader.TabIndex = 5;
        this.grdSheetHeader.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSheetHeader});
        // 
        // viewSheetHeader
        // 
        this.viewSheetHeader.GridControl = this.grdSheetHeader;
        this.viewSheetHeader.Name = "viewSheetHeader";
        this.viewSheetHeader.OptionsView.ColumnAutoWidth = false;
        this.viewSheetHeader.OptionsView.ShowDetailButtons = false;
        this.viewSheetHeader.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetsHeader
        // 
        this.cboSheetsHeader.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetsHeader.DataSourceInformation = ((string) (null));
        this.cboSheetsHeader.Location = new System.Drawing.Point(467, 6);
        this.cboSheetsHeader.Name = "cboSheetsHeader";
        this.cboSheetsHeader.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetsHeader.Properties.Appearance.Options.UseFont = true;
        this.cboSheetsHeader.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetsHeader.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetsHeader.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetsHeader.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetsHeader.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetsHeader.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetsHeader.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetsHeader.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetsHeader.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetsHeader.Properties.AutoHeight = false;
        this.cboSheetsHeader.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetsHeader.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetsHeader.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetsHeader.Size = new System.Drawing.Size(117, 17);
        this.cboSheetsHeader.TabIndex = 4;
        this.cboSheetsHeader.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // staticText2
        // 
        this.staticText2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText2.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText2.LinkedTo = this.cboSheetsHeader;
        this.staticText2.Location = new System.Drawing.Point(420, 6);
        this.staticText2.Name = "staticText2";
        this.staticText2.Size = new System.Drawing.Size(47, 17);
        this.staticText2.TabIndex = 3;
        this.staticText2.Text = "Planilhas";
        // 
        // staticText1
        // 
        this.staticText1.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText1.LinkedTo = this.txtFileHeader;
        this.staticText1.Location = new System.Drawing.Point(3, 6);
        this.staticText1.Name = "staticText1";
        this.staticText1.Size = new System.Drawing.Size(50, 17);
        this.staticText1.TabIndex = 0;
        this.staticText1.Text = "Arquivo";
        // 
        // wizardPageLine
        // 
        this.wizardPageLine.Controls.Add(this.btnLineList);
        this.wizardPageLine.Controls.Add(this.txtFileLine);
        this.wizardPageLine.Controls.Add(this.grdLine);
        this.wizardPageLine.Controls.Add(this.cboSheetLine);
        this.wizardPageLine.Controls.Add(this.staticText3);
        this.wizardPageLine.Controls.Add(this.staticText4);
        this.wizardPageLine.DescriptionText = "Selecione a planilha contendo os itens dos contratos";
        this.wizardPageLine.Name = "wizardPageLine";
        this.wizardPageLine.Size = new System.Drawing.Size(668, 223);
        this.wizardPageLine.Text = "Selecione a planilha contendo os itens dos contratos";
        // 
        // btnLineList
        // 
        this.btnLineList.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnLineList.Location = new System.Drawing.Point(590, 3);
        this.btnLineList.Name = "btnLineList";
        this.btnLineList.Size = new System.Drawing.Size(75, 20);
        this.btnLineList.TabIndex = 65;
        this.btnLineList.Text = "Listar";
        this.btnLineList.Click += new System.EventHandler(this.btnLineList_Click);
        // 
        // txtFileLine
        // 
        this.txtFileLine.DataSourceInformation = ((string) (null));
        this.txtFileLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileLine.Location = new System.Drawing.Point(53, 5);
        this.txtFileLine.Name = "txtFileLine";
        this.txtFileLine.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileLine.Properties.Appearance.Options.UseFont = true;
        this.txtFileLine.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileLine.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileLine.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileLine.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileLine.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileLine.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileLine.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileLine.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileLine.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileLine.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileLine.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileLine.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileLine.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileLine.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileLine.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileLine.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileLine.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileLine.Properties.AutoHeight = false;
        this.txtFileLine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileLine.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileLine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileLine.Properties.EditFormat.FormatString = "f0";
        this.txtFileLine.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileLine.Size = new System.Drawing.Size(264, 17);
        this.txtFileLine.TabIndex = 64;
        // 
        // grdLine
        // 
        this.grdLine.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdLine.DontSavePosition = false;
        this.grdLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdLine.Location = new System.Drawing.Point(3, 25);
        this.grdLine.MainView = this.viewLine;
        this.grdLine.Name = "grdLine";
        this.grdLine.Size = new System.Drawing.Size(662, 194);
        this.grdLine.TabIndex = 63;
        this.grdLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLine});
        // 
        // viewLine
        // 
        this.viewLine.GridControl = this.grdLine;
        this.viewLine.Name = "viewLine";
        this.viewLine.OptionsView.ColumnAutoWidth = false;
        this.viewLine.OptionsView.ShowDetailButtons = false;
        this.viewLine.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetLine
        // 
        this.cboSheetLine.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetLine.DataSourceInformation = ((string) (null));
        this.cboSheetLine.Location = new System.Drawing.Point(467, 5);
        this.cboSheetLine.Name = "cboSheetLine";
        this.cboSheetLine.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetLine.Properties.Appearance.Options.UseFont = true;
        this.cboSheetLine.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetLine.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetLine.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetLine.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetLine.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetLine.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetLine.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetLine.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetLine.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetLine.Properties.AutoHeight = false;
        this.cboSheetLine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetLine.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetLine.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetLine.Size = new System.Drawing.Size(117, 17);
        this.cboSheetLine.TabIndex = 62;
        this.cboSheetLine.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // staticText3
        // 
        this.staticText3.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText3.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText3.LinkedTo = this.cboSheetLine;
        this.staticText3.Location = new System.Drawing.Point(420, 5);
        this.staticText3.Name = "staticText3";
        this.staticText3.Size = new System.Drawing.Size(47, 17);
        this.staticText3.TabIndex = 61;
        this.staticText3.Text = "Planilhas";
        // 
        // staticText4
        // 
        this.staticText4.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText4.LinkedTo = this.txtFileLine;
        this.staticText4.Location = new System.Drawing.Point(3, 5);
        this.staticText4.Name = "staticText4";
        this.staticText4.Size = new System.Drawing.Size(50, 17);
        this.staticText4.TabIndex = 60;
        this.staticText4.Text = "Arquivo";
        // 
        // wizardPageProcess
        // 
        this.wizardPageProcess.Controls.Add(this.staticText5);
        this.wizardPageProcess.DescriptionText = "Importando planilha e criando contratos.";
        this.wizardPageProcess.Name = "wizardPageProcess";
        this.wizardPageProcess.Size = new System.Drawing.Size(668, 223);
        this.wizardPageProcess.Text = "Importando planilha e criando contratos";
        // 
        // staticText5
        // 
        this.staticText5.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.staticText5.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText5.LinkedTo = null;
        this.staticText5.Location = new System.Drawing.Point(5, 195);
        this.staticText5.Name = "staticText5";
        this.staticText5.Size = new System.Drawing.Size(449, 16);
        this.staticText5.TabIndex = 12;
        this.staticText5.Text = "Aguarde! Estamos realizando a importação das planilhas e criando os contratos...";
        // 
        // wizardPageHist
        // 
        this.wizardPageHist.Controls.Add(this.xtraTabControl1);
        this.wizardPageHist.DescriptionText = "Importação de planilha";
        this.wizardPageHist.Name = "wizardPageHist";
        this.wizardPageHist.Size = new System.Drawing.Size(668, 223);
        this.wizardPageHist.Text = "Análise de registros";
        // 
        // xtraTabControl1
        // 
        this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
        this.xtraTabControl1.Name = "xtraTabControl1";
        this.xtraTabControl1.SelectedTabPage = this.xtraTabPageHist;
        this.xtraTabControl1.Size = new System.Drawing.Size(668, 223);
        this.xtraTabControl1.TabIndex = 62;
        this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHist,
            this.xtraTabPageDocSheet});
        // 
        // xtraTabPageHist
        // 
        this.xtraTabPageHist.Controls.Add(this.grdHist);
        this.xtraTabPageHist.Controls.Add(this.btnReimport);
        this.xtraTabPageHist.Name = "xtraTabPageHist";
        this.xtraTabPageHist.Size = new System.Drawing.Size(661, 196);
        this.xtraTabPageHist.Text = "Registros não importadas";
        // 
        // grdHist
        // 
        this.grdHist.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdHist.DontSavePosition = false;
        this.grdHist.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdHist.Location = new System.Drawing.Point(1, 0);
        this.grdHist.MainView = this.viewHist;
        this.grdHist.Name = "grdHist";
        this.grdHist.Size = new System.Drawing.Size(650, 159);
        this.grdHist.TabIndex = 8;
        this.grdHist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewHist});
        // 
        // viewHist
        // 
        this.viewHist.GridControl = this.grdHist;
        this.viewHist.Name = "viewHist";
        this.viewHist.OptionsView.ColumnAutoWidth = false;
        this.viewHist.OptionsView.ShowDetailButtons = false;
        this.viewHist.OptionsView.ShowGroupPanel = false;
        // 
        // btnReimport
        // 
        this.btnReimport.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnReimport.Location = new System.Drawing.Point(576, 165);
        this.btnReimport.Name = "btnReimport";
        this.btnReimport.Size = new System.Drawing.Size(75, 24);
        this.btnReimport.TabIndex = 61;
        this.btnReimport.Text = "Reimportar";
        this.btnReimport.Click += new System.EventHandler(this.btnReimport_Click);
        // 
        // xtraTabPageDocSheet
        // 
        this.xtraTabPageDocSheet.Controls.Add(this.grdDocSheetImported);
        this.xtraTabPageDocSheet.Name = "xtraTabPageDocSheet";
        this.xtraTabPageDocSheet.Size = new System.Drawing.Size(661, 196);
        this.xtraTabPageDocSheet.Text = "Registros Importados";
        // 
        // grdDocSheetImported
        // 
        this.grdDocSheetImported.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grdDocSheetImported.DontSavePosition = false;
        this.grdDocSheetImported.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdDocSheetImported.Location = new System.Drawing.Point(0, 0);
        this.grdDocSheetImported.MainView = this.grdViewDocSheetImported;
        this.grdDocSheetImported.Name = "grdDocSheetImported";
        this.grdDocSheetImported.Size = new System.Drawing.Size(661, 196);
        this.grdDocSheetImported.TabIndex = 16;
        this.grdDocSheetImported.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewDocSheetImported});
        // 
        // grdViewDocSheetImported
        // 
        this.grdViewDocSheetImported.GridControl = this.grdDocSheetImported;
        this.grdViewDocSheetImported.Name = "grdViewDocSheetImported";
        this.grdViewDocSheetImported.OptionsView.ColumnAutoWidth = false;
        this.grdViewDocSheetImported.OptionsView.ShowDetailButtons = false;
        this.grdViewDocSheetImported.OptionsView.ShowGroupPanel = false;
        // 
        // wizardPage1
        // 
        this.wizardPage1.Controls.Add(this.imageSlider1);
        this.wizardPage1.DescriptionText = "Siga os passos informados no slide para executar a importação";
        this.wizardPage1.Name = "wizardPage1";
        this.wizardPage1.Size = new System.Drawing.Size(668, 223);
        this.wizardPage1.Text = "Passos para Importação";
        // 
        // imageSlider1
        // 
        this.imageSlider1.AllowLooping = true;
        this.imageSlider1.CurrentImageIndex = 0;
        this.imageSlider1.Cursor = System.Windows.Forms.Cursors.Default;
        this.imageSlider1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images"))));
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images1"))));
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images2"))));
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images3"))));
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images4"))));
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images5"))));
        this.imageSlider1.Images.Add(((System.Drawing.Image) (resources.GetObject("imageSlider1.Images6"))));

        this.imageSlider1.Location = new System.Drawing.Point(0, 0);
        this.imageSlider1.Name = "imageSlider1";
        this.imageSlider1.Size = new System.Drawing.Size(668, 223);
        this.imageSlider1.TabIndex = 49;
        this.imageSlider1.Text = "imageSlider1";
        //
        // wizardPageEnterprise
        // 
        this.wizardPageEnterprise.Controls.Add(this.btnEnterpriseList);
        this.wizardPageEnterprise.Controls.Add(this.txtFileEnterprise);
        this.wizardPageEnterprise.Controls.Add(this.gridEnterprises);
        this.wizardPageEnterprise.Controls.Add(this.cboSheetEnterprise);
        this.wizardPageEnterprise.Controls.Add(this.staticText7);
        this.wizardPageEnterprise.Controls.Add(this.staticText8);
        this.wizardPageEnterprise.Name = "wizardPageEnterprise";
        this.wizardPageEnterprise.Size = new System.Drawing.Size(668, 223);
        this.wizardPageEnterprise.Text = "Selecione a planilha de empreendimento";
        // 
        // btnEnterpriseList
        // 
        this.btnEnterpriseList.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnEnterpriseList.Location = new System.Drawing.Point(590, 3);
        this.btnEnterpriseList.Name = "btnEnterpriseList";
        this.btnEnterpriseList.Size = new System.Drawing.Size(75, 20);
        this.btnEnterpriseList.TabIndex = 66;
        this.btnEnterpriseList.Text = "Listar";
        this.btnEnterpriseList.Click += new System.EventHandler(this.btnEnterprisesList_Click);
        // 
        // txtFileEnterprise
        // 
        this.txtFileEnterprise.DataSourceInformation = ((string) (null));
        this.txtFileEnterprise.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileEnterprise.Location = new System.Drawing.Point(53, 5);
        this.txtFileEnterprise.Name = "txtFileEnterprise";
        this.txtFileEnterprise.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileEnterprise.Properties.Appearance.Options.UseFont = true;
        this.txtFileEnterprise.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileEnterprise.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEnterprise.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileEnterprise.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileEnterprise.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileEnterprise.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileEnterprise.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEnterprise.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileEnterprise.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileEnterprise.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileEnterprise.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileEnterprise.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEnterprise.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileEnterprise.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileEnterprise.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileEnterprise.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileEnterprise.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEnterprise.Properties.AutoHeight = false;
        this.txtFileEnterprise.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileEnterprise.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileEnterprise.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileEnterprise.Properties.EditFormat.FormatString = "f0";
        this.txtFileEnterprise.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileEnterprise.Size = new System.Drawing.Size(264, 17);
        this.txtFileEnterprise.TabIndex = 65;
        // 
        // gridEnterprises
        // 
        this.gridEnterprises.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridEnterprises.DontSavePosition = false;
        this.gridEnterprises.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.gridEnterprises.Location = new System.Drawing.Point(3, 25);
        this.gridEnterprises.MainView = this.viewEnterprises;
        this.gridEnterprises.Name = "gridEnterprises";
        this.gridEnterprises.Size = new System.Drawing.Size(662, 194);
        this.gridEnterprises.TabIndex = 64;
        this.gridEnterprises.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewEnterprises});
        // 
        // viewEnterprises
        // 
        this.viewEnterprises.GridControl = this.gridEnterprises;
        this.viewEnterprises.Name = "viewEnterprises";
        this.viewEnterprises.OptionsView.ColumnAutoWidth = false;
        this.viewEnterprises.OptionsView.ShowDetailButtons = false;
        this.viewEnterprises.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetEnterprise
        // 
        this.cboSheetEnterprise.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetEnterprise.DataSourceInformation = ((string) (null));
        this.cboSheetEnterprise.Location = new System.Drawing.Point(467, 5);
        this.cboSheetEnterprise.Name = "cboSheetEnterprise";
        this.cboSheetEnterprise.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetEnterprise.Properties.Appearance.Options.UseFont = true;
        this.cboSheetEnterprise.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetEnterprise.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetEnterprise.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetEnterprise.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetEnterprise.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetEnterprise.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetEnterprise.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetEnterprise.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetEnterprise.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetEnterprise.Properties.AutoHeight = false;
        this.cboSheetEnterprise.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetEnterprise.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetEnterprise.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetEnterprise.Size = new System.Drawing.Size(117, 17);
        this.cboSheetEnterprise.TabIndex = 63;
        this.cboSheetEnterprise.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // staticText7
        // 
        this.staticText7.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText7.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText7.LinkedTo = this.cboSheetEnterprise;
        this.staticText7.Location = new System.Drawing.Point(420, 5);
        this.staticText7.Name = "staticText7";
        this.staticText7.Size = new System.Drawing.Size(47, 17);
        this.staticText7.TabIndex = 62;
        this.staticText7.Text = "Planilhas";
        // 
        // staticText8
        // 
        this.staticText8.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText8.LinkedTo = this.txtFileEnterprise;
        this.staticText8.Location = new System.Drawing.Point(3, 5);
        this.staticText8.Name = "staticText8";
        this.staticText8.Size = new System.Drawing.Size(50, 17);
        this.staticText8.TabIndex = 61;
        this.staticText8.Text = "Arquivo";
        // 
        // wizardPageSelesInformation
        // 
        this.wizardPageSelesInformation.Controls.Add(this.btnSalesInformationList);
        this.wizardPageSelesInformation.Controls.Add(this.txtFileSalesInformation);
        this.wizardPageSelesInformation.Controls.Add(this.gridSalesInformation);
        this.wizardPageSelesInformation.Controls.Add(this.cboSheetSalesInformation);
        this.wizardPageSelesInformation.Controls.Add(this.staticText9);
        this.wizardPageSelesInformation.Controls.Add(this.staticText10);
        this.wizardPageSelesInformation.Name = "wizardPageSelesInformation";
        this.wizardPageSelesInformation.Size = new System.Drawing.Size(668, 223);
        this.wizardPageSelesInformation.Text = "Selecione a planilha de def. da origem do valor/intervalo de valores e percentuais";
        // 
        // btnSalesInformationList
        // 
        this.btnSalesInformationList.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSalesInformationList.Location = new System.Drawing.Point(590, 3);
        this.btnSalesInformationList.Name = "btnSalesInformationList";
        this.btnSalesInformationList.Size = new System.Drawing.Size(75, 20);
        this.btnSalesInformationList.TabIndex = 72;
        this.btnSalesInformationList.Text = "Listar";
        this.btnSalesInformationList.Click += new System.EventHandler(this.btnSalesInformationList_Click);
        // 
        // txtFileSalesInformation
        // 
        this.txtFileSalesInformation.DataSourceInformation = ((string) (null));
        this.txtFileSalesInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileSalesInformation.Location = new System.Drawing.Point(53, 5);
        this.txtFileSalesInformation.Name = "txtFileSalesInformation";
        this.txtFileSalesInformation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileSalesInformation.Properties.Appearance.Options.UseFont = true;
        this.txtFileSalesInformation.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileSalesInformation.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileSalesInformation.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileSalesInformation.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileSalesInformation.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileSalesInformation.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileSalesInformation.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileSalesInformation.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileSalesInformation.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileSalesInformation.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileSalesInformation.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileSalesInformation.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileSalesInformation.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileSalesInformation.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileSalesInformation.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileSalesInformation.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileSalesInformation.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileSalesInformation.Properties.AutoHeight = false;
        this.txtFileSalesInformation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileSalesInformation.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileSalesInformation.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileSalesInformation.Properties.EditFormat.FormatString = "f0";
        this.txtFileSalesInformation.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileSalesInformation.Size = new System.Drawing.Size(264, 17);
        this.txtFileSalesInformation.TabIndex = 71;
        // 
        // gridSalesInformation
        // 
        this.gridSalesInformation.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridSalesInformation.DontSavePosition = false;
        this.gridSalesInformation.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.gridSalesInformation.Location = new System.Drawing.Point(3, 25);
        this.gridSalesInformation.MainView = this.viewSalesInformation;
        this.gridSalesInformation.Name = "gridSalesInformation";
        this.gridSalesInformation.Size = new System.Drawing.Size(662, 194);
        this.gridSalesInformation.TabIndex = 70;
        this.gridSalesInformation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSalesInformation});
        // 
        // viewSalesInformation
        // 
        this.viewSalesInformation.GridControl = this.gridSalesInformation;
        this.viewSalesInformation.Name = "viewSalesInformation";
        this.viewSalesInformation.OptionsView.ColumnAutoWidth = false;
        this.viewSalesInformation.OptionsView.ShowDetailButtons = false;
        this.viewSalesInformation.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetSalesInformation
        // 
        this.cboSheetSalesInformation.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetSalesInformation.DataSourceInformation = ((string) (null));
        this.cboSheetSalesInformation.Location = new System.Drawing.Point(467, 5);
        this.cboSheetSalesInformation.Name = "cboSheetSalesInformation";
        this.cboSheetSalesInformation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetSalesInformation.Properties.Appearance.Options.UseFont = true;
        this.cboSheetSalesInformation.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetSalesInformation.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetSalesInformation.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetSalesInformation.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetSalesInformation.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetSalesInformation.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetSalesInformation.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetSalesInformation.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetSalesInformation.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetSalesInformation.Properties.AutoHeight = false;
        this.cboSheetSalesInformation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetSalesInformation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetSalesInformation.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetSalesInformation.Size = new System.Drawing.Size(117, 17);
        this.cboSheetSalesInformation.TabIndex = 69;
        this.cboSheetSalesInformation.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // staticText9
        // 
        this.staticText9.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText9.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText9.LinkedTo = this.cboSheetSalesInformation;
        this.staticText9.Location = new System.Drawing.Point(420, 5);
        this.staticText9.Name = "staticText9";
        this.staticText9.Size = new System.Drawing.Size(47, 17);
        this.staticText9.TabIndex = 68;
        this.staticText9.Text = "Planilhas";
        // 
        // staticText10
        // 
        this.staticText10.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText10.LinkedTo = this.txtFileSalesInformation;
        this.staticText10.Location = new System.Drawing.Point(3, 5);
        this.staticText10.Name = "staticText10";
        this.staticText10.Size = new System.Drawing.Size(50, 17);
        this.staticText10.TabIndex = 67;
        this.staticText10.Text = "Arquivo";
        // 
        // wizardPageProduct
        // 
        this.wizardPageProduct.Controls.Add(this.btnProductList);
        this.wizardPageProduct.Controls.Add(this.txtFileProduct);
        this.wizardPageProduct.Controls.Add(this.gridProduct);
        this.wizardPageProduct.Controls.Add(this.cboSheetProduct);
        this.wizardPageProduct.Controls.Add(this.lbSheetProduct);
        this.wizardPageProduct.Controls.Add(this.lbFileProduct);
        this.wizardPageProduct.Name = "wizardPageProduct";
        this.wizardPageProduct.Size = new System.Drawing.Size(668, 223);
        this.wizardPageProduct.Text = "Selecione a planilha de produto";
        // 
        // btnProductList
        // 
        this.btnProductList.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnProductList.Location = new System.Drawing.Point(590, 3);
        this.btnProductList.Name = "btnProductList";
        this.btnProductList.Size = new System.Drawing.Size(75, 20);
        this.btnProductList.TabIndex = 72;
        this.btnProductList.Text = "Listar";
        this.btnProductList.Click += new System.EventHandler(this.btnProductList_Click);
        // 
        // txtFileProduct
        // 
        this.txtFileProduct.DataSourceInformation = ((string) (null));
        this.txtFileProduct.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileProduct.Location = new System.Drawing.Point(53, 5);
        this.txtFileProduct.Name = "txtFileProduct";
        this.txtFileProduct.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileProduct.Properties.Appearance.Options.UseFont = true;
        this.txtFileProduct.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileProduct.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileProduct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileProduct.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileProduct.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileProduct.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileProduct.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileProduct.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileProduct.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileProduct.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileProduct.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileProduct.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileProduct.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileProduct.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileProduct.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileProduct.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileProduct.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileProduct.Properties.AutoHeight = false;
        this.txtFileProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileProduct.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileProduct.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileProduct.Properties.EditFormat.FormatString = "f0";
        this.txtFileProduct.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileProduct.Size = new System.Drawing.Size(264, 17);
        this.txtFileProduct.TabIndex = 71;
        // 
        // gridProduct
        // 
        this.gridProduct.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridProduct.DontSavePosition = false;
        this.gridProduct.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.gridProduct.Location = new System.Drawing.Point(3, 25);
        this.gridProduct.MainView = this.viewProduct;
        this.gridProduct.Name = "gridProduct";
        this.gridProduct.Size = new System.Drawing.Size(662, 194);
        this.gridProduct.TabIndex = 70;
        this.gridProduct.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProduct});
        // 
        // viewProduct
        // 
        this.viewProduct.GridControl = this.gridProduct;
        this.viewProduct.Name = "viewProduct";
        this.viewProduct.OptionsView.ColumnAutoWidth = false;
        this.viewProduct.OptionsView.ShowDetailButtons = false;
        this.viewProduct.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetProduct
        // 
        this.cboSheetProduct.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetProduct.DataSourceInformation = ((string) (null));
        this.cboSheetProduct.Location = new System.Drawing.Point(467, 5);
        this.cboSheetProduct.Name = "cboSheetProduct";
        this.cboSheetProduct.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetProduct.Properties.Appearance.Options.UseFont = true;
        this.cboSheetProduct.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetProduct.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetProduct.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetProduct.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetProduct.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetProduct.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetProduct.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetProduct.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetProduct.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetProduct.Properties.AutoHeight = false;
        this.cboSheetProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetProduct.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetProduct.Size = new System.Drawing.Size(117, 17);
        this.cboSheetProduct.TabIndex = 69;
        this.cboSheetProduct.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // lbSheetProduct
        // 
        this.lbSheetProduct.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lbSheetProduct.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.lbSheetProduct.LinkedTo = this.cboSheetProduct;
        this.lbSheetProduct.Location = new System.Drawing.Point(420, 5);
        this.lbSheetProduct.Name = "lbSheetProduct";
        this.lbSheetProduct.Size = new System.Drawing.Size(47, 17);
        this.lbSheetProduct.TabIndex = 68;
        this.lbSheetProduct.Text = "Planilhas";
        // 
        // lbFileProduct
        // 
        this.lbFileProduct.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.lbFileProduct.LinkedTo = this.txtFileProduct;
        this.lbFileProduct.Location = new System.Drawing.Point(3, 5);
        this.lbFileProduct.Name = "lbFileProduct";
        this.lbFileProduct.Size = new System.Drawing.Size(50, 17);
        this.lbFileProduct.TabIndex = 67;
        this.lbFileProduct.Text = "Arquivo";
        // 
        // wizardPageGrouperItem
        // 
        this.wizardPageGrouperItem.Controls.Add(this.btnGrouperItem);
        this.wizardPageGrouperItem.Controls.Add(this.txtFileGrupedIten);
        this.wizardPageGrouperItem.Controls.Add(this.grdGrouperItem);
        this.wizardPageGrouperItem.Controls.Add(this.cboSheetGrouperItem);
        this.wizardPageGrouperItem.Controls.Add(this.staticText11);
        this.wizardPageGrouperItem.Controls.Add(this.staticText12);
        this.wizardPageGrouperItem.Name = "wizardPageGrouperItem";
        this.wizardPageGrouperItem.Size = new System.Drawing.Size(668, 223);
        this.wizardPageGrouperItem.Text = "Selecione a planilha contendo o Item Agrupador";
        this.wizardPageGrouperItem.Visible = false;
        // 
        // btnGrouperItem
        // 
        this.btnGrouperItem.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnGrouperItem.Location = new System.Drawing.Point(590, 3);
        this.btnGrouperItem.Name = "btnGrouperItem";
        this.btnGrouperItem.Size = new System.Drawing.Size(75, 20);
        this.btnGrouperItem.TabIndex = 71;
        this.btnGrouperItem.Text = "Listar";
        this.btnGrouperItem.Click += new System.EventHandler(this.btnGrouperItem_Click);
        // 
        // txtFileGrupedIten
        // 
        this.txtFileGrupedIten.DataSourceInformation = ((string) (null));
        this.txtFileGrupedIten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileGrupedIten.Location = new System.Drawing.Point(53, 5);
        this.txtFileGrupedIten.Name = "txtFileGrupedIten";
        this.txtFileGrupedIten.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileGrupedIten.Properties.Appearance.Options.UseFont = true;
        this.txtFileGrupedIten.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileGrupedIten.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileGrupedIten.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileGrupedIten.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileGrupedIten.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileGrupedIten.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileGrupedIten.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileGrupedIten.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileGrupedIten.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileGrupedIten.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileGrupedIten.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileGrupedIten.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileGrupedIten.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileGrupedIten.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileGrupedIten.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileGrupedIten.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileGrupedIten.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileGrupedIten.Properties.AutoHeight = false;
        this.txtFileGrupedIten.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileGrupedIten.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileGrupedIten.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileGrupedIten.Properties.EditFormat.FormatString = "f0";
        this.txtFileGrupedIten.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileGrupedIten.Size = new System.Drawing.Size(264, 17);
        this.txtFileGrupedIten.TabIndex = 70;
        // 
        // grdGrouperItem
        // 
        this.grdGrouperItem.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdGrouperItem.DontSavePosition = false;
        this.grdGrouperItem.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdGrouperItem.Location = new System.Drawing.Point(3, 25);
        this.grdGrouperItem.MainView = this.viewGrouperItem;
        this.grdGrouperItem.Name = "grdGrouperItem";
        this.grdGrouperItem.Size = new System.Drawing.Size(662, 194);
        this.grdGrouperItem.TabIndex = 69;
        this.grdGrouperItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewGrouperItem});
        // 
        // viewGrouperItem
        // 
        this.viewGrouperItem.GridControl = this.grdGrouperItem;
        this.viewGrouperItem.Name = "viewGrouperItem";
        this.viewGrouperItem.OptionsView.ColumnAutoWidth = false;
        this.viewGrouperItem.OptionsView.ShowDetailButtons = false;
        this.viewGrouperItem.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetGrouperItem
        // 
        this.cboSheetGrouperItem.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetGrouperItem.DataSourceInformation = ((string) (null));
        this.cboSheetGrouperItem.Location = new System.Drawing.Point(467, 5);
        this.cboSheetGrouperItem.Name = "cboSheetGrouperItem";
        this.cboSheetGrouperItem.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetGrouperItem.Properties.Appearance.Options.UseFont = true;
        this.cboSheetGrouperItem.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetGrouperItem.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetGrouperItem.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetGrouperItem.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetGrouperItem.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetGrouperItem.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetGrouperItem.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetGrouperItem.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetGrouperItem.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetGrouperItem.Properties.AutoHeight = false;
        this.cboSheetGrouperItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetGrouperItem.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetGrouperItem.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetGrouperItem.Size = new System.Drawing.Size(117, 17);
        this.cboSheetGrouperItem.TabIndex = 68;
        this.cboSheetGrouperItem.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // staticText11
        // 
        this.staticText11.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText11.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText11.LinkedTo = this.cboSheetGrouperItem;
        this.staticText11.Location = new System.Drawing.Point(420, 5);
        this.staticText11.Name = "staticText11";
        this.staticText11.Size = new System.Drawing.Size(47, 17);
        this.staticText11.TabIndex = 67;
        this.staticText11.Text = "Planilhas";
        // 
        // staticText12
        // 
        this.staticText12.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText12.LinkedTo = this.txtFileGrupedIten;
        this.staticText12.Location = new System.Drawing.Point(3, 5);
        this.staticText12.Name = "staticText12";
        this.staticText12.Size = new System.Drawing.Size(50, 17);
        this.staticText12.TabIndex = 66;
        this.staticText12.Text = "Arquivo";
        // 
        // wizardPageEquipment
        // 
        this.wizardPageEquipment.Controls.Add(this.btnEquipment);
        this.wizardPageEquipment.Controls.Add(this.txtFileEquipment);
        this.wizardPageEquipment.Controls.Add(this.grdEquipment);
        this.wizardPageEquipment.Controls.Add(this.cboSheetEquipment);
        this.wizardPageEquipment.Controls.Add(this.staticText13);
        this.wizardPageEquipment.Controls.Add(this.staticText14);
        this.wizardPageEquipment.Name = "wizardPageEquipment";
        this.wizardPageEquipment.Size = new System.Drawing.Size(668, 223);
        this.wizardPageEquipment.Text = "Selecione a planilha contendo os equipamentos";
        this.wizardPageEquipment.Visible = false;
        // 
        // btnEquipment
        // 
        this.btnEquipment.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnEquipment.Location = new System.Drawing.Point(590, 3);
        this.btnEquipment.Name = "btnEquipment";
        this.btnEquipment.Size = new System.Drawing.Size(75, 20);
        this.btnEquipment.TabIndex = 71;
        this.btnEquipment.Text = "Listar";
        this.btnEquipment.Click += new System.EventHandler(this.btnEquipment_Click);
        // 
        // txtFileEquipment
        // 
        this.txtFileEquipment.DataSourceInformation = ((string) (null));
        this.txtFileEquipment.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.txtFileEquipment.Location = new System.Drawing.Point(53, 5);
        this.txtFileEquipment.Name = "txtFileEquipment";
        this.txtFileEquipment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.txtFileEquipment.Properties.Appearance.Options.UseFont = true;
        this.txtFileEquipment.Properties.Appearance.Options.UseTextOptions = true;
        this.txtFileEquipment.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEquipment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileEquipment.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.txtFileEquipment.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.txtFileEquipment.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        this.txtFileEquipment.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEquipment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.txtFileEquipment.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.txtFileEquipment.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.txtFileEquipment.Properties.AppearanceFocused.Options.UseTextOptions = true;
        this.txtFileEquipment.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEquipment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.txtFileEquipment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.txtFileEquipment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.txtFileEquipment.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
        this.txtFileEquipment.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.txtFileEquipment.Properties.AutoHeight = false;
        this.txtFileEquipment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtFileEquipment.Properties.DisplayFormat.FormatString = "f0";
        this.txtFileEquipment.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileEquipment.Properties.EditFormat.FormatString = "f0";
        this.txtFileEquipment.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtFileEquipment.Size = new System.Drawing.Size(264, 17);
        this.txtFileEquipment.TabIndex = 70;
        // 
        // grdEquipment
        // 
        this.grdEquipment.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.grdEquipment.DontSavePosition = false;
        this.grdEquipment.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.grdEquipment.Location = new System.Drawing.Point(3, 25);
        this.grdEquipment.MainView = this.viewEquipment;
        this.grdEquipment.Name = "grdEquipment";
        this.grdEquipment.Size = new System.Drawing.Size(662, 194);
        this.grdEquipment.TabIndex = 69;
        this.grdEquipment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewEquipment});
        // 
        // viewEquipment
        // 
        this.viewEquipment.GridControl = this.grdEquipment;
        this.viewEquipment.Name = "viewEquipment";
        this.viewEquipment.OptionsView.ColumnAutoWidth = false;
        this.viewEquipment.OptionsView.ShowDetailButtons = false;
        this.viewEquipment.OptionsView.ShowGroupPanel = false;
        // 
        // cboSheetEquipment
        // 
        this.cboSheetEquipment.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cboSheetEquipment.DataSourceInformation = ((string) (null));
        this.cboSheetEquipment.Location = new System.Drawing.Point(467, 5);
        this.cboSheetEquipment.Name = "cboSheetEquipment";
        this.cboSheetEquipment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
        this.cboSheetEquipment.Properties.Appearance.Options.UseFont = true;
        this.cboSheetEquipment.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetEquipment.Properties.AppearanceDisabled.Options.UseBackColor = true;
        this.cboSheetEquipment.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.cboSheetEquipment.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (243)))), ((int) (((byte) (156)))));
        this.cboSheetEquipment.Properties.AppearanceFocused.Options.UseBackColor = true;
        this.cboSheetEquipment.Properties.AppearanceFocused.Options.UseForeColor = true;
        this.cboSheetEquipment.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (229)))), ((int) (((byte) (242)))));
        this.cboSheetEquipment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
        this.cboSheetEquipment.Properties.AppearanceReadOnly.Options.UseForeColor = true;
        this.cboSheetEquipment.Properties.AutoHeight = false;
        this.cboSheetEquipment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSheetEquipment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSheetEquipment.ShowTextCombo = Obberel.UI.eShowTextCombo.eNoNone;
        this.cboSheetEquipment.Size = new System.Drawing.Size(117, 17);
        this.cboSheetEquipment.TabIndex = 68;
        this.cboSheetEquipment.ValueAlign = Obberel.UI.eValueAlign.eNone;
        // 
        // staticText13
        // 
        this.staticText13.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.staticText13.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText13.LinkedTo = this.cboSheetEquipment;
        this.staticText13.Location = new System.Drawing.Point(420, 5);
        this.staticText13.Name = "staticText13";
        this.staticText13.Size = new System.Drawing.Size(47, 17);
        this.staticText13.TabIndex = 67;
        this.staticText13.Text = "Planilhas";
        // 
        // staticText14
        // 
        this.staticText14.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.staticText14.LinkedTo = this.txtFileEquipment;
        this.staticText14.Location = new System.Drawing.Point(3, 5);
        this.staticText14.Name = "staticText14";
        this.staticText14.Size = new System.Drawing.Size(50, 17);
        this.staticText14.TabIndex = 66;
        this.staticText14.Text = "Arquivo";
        // 
        // DocumentSheetWizard
        // 
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(709, 391);
        this.Controls.Add(this.wizardImporter);
        this.IconOptions.ShowIcon = false;
        this.Name = "DocumentSheetWizard";
        this.Text = "Assistente de Importação de Documento";
        ((System.ComponentModel.ISupportInitialize)(this.wizardImporter)).EndInit();
        this.wizardImporter.ResumeLayout(false);
        this.welcomeWizardPage1.ResumeLayout(false);
        this.welcomeWizardPage1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.completionWizardPage1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdDocSheet)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdViewDocSheet)).EndInit();
        this.wizardPageHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileHeader.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdSheetHeader)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewSheetHeader)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetsHeader.Properties)).EndInit();
        this.wizardPageLine.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileLine.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdLine)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewLine)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetLine.Properties)).EndInit();
        this.wizardPageProcess.ResumeLayout(false);
        this.wizardPageHist.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
        this.xtraTabControl1.ResumeLayout(false);
        this.xtraTabPageHist.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdHist)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewHist)).EndInit();
        this.xtraTabPageDocSheet.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdDocSheetImported)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdViewDocSheetImported)).EndInit();
        this.wizardPage1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.imageSlider1)).EndInit();
            
        this.wizardPageEnterprise.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileEnterprise.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridEnterprises)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewEnterprises)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetEnterprise.Properties)).EndInit();
        this.wizardPageSelesInformation.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileSalesInformation.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridSalesInformation)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewSalesInformation)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetSalesInformation.Properties)).EndInit();
        this.wizardPageProduct.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileProduct.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridProduct)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewProduct)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetProduct.Properties)).EndInit();
        this.wizardPageGrouperItem.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileGrupedIten.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdGrouperItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewGrouperItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetGrouperItem.Properties)).EndInit();
        this.wizardPageEquipment.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtFileEquipment.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdEquipment)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.viewEquipment)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboSheetEquipment.Properties)).EndInit();
        this.ResumeLayout(false);

    }
}
