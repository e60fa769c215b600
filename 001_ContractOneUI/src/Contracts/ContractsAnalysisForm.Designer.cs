using Obberel.UI;
using ContractOne.DI.Contracts.ContractsAnalysis;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;

namespace ContractOne.UI.Contracts
{
    partial class ContractsAnalysisForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdOk = new Obberel.UI.Button();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.panelFilters = new System.Windows.Forms.Panel();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSearch = new Obberel.UI.Button();
            this.btnClearFieldsContract = new Obberel.UI.Button();
            this.chkProvider = new Obberel.UI.CheckBox();
            this.chkCustomer = new Obberel.UI.CheckBox();
            this.cbClassification = new Obberel.UI.ComboBox();
            this.staticText3 = new Obberel.UI.StaticText();
            this.cbStatus = new Obberel.UI.ComboBox();
            this.staticText7 = new Obberel.UI.StaticText();
            this.txtProjectId = new Obberel.UI.EditText();
            this.txtBtnProjectId = new Obberel.UI.EditTextButton();
            this.staticText6 = new Obberel.UI.StaticText();
            this.txtEngineer = new Obberel.UI.EditText();
            this.txtBtnEngineer = new Obberel.UI.EditTextButton();
            this.staticText5 = new Obberel.UI.StaticText();
            this.txtCardCode = new Obberel.UI.EditText();
            this.txtBtnCardCode = new Obberel.UI.EditTextButton();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtCompany = new Obberel.UI.EditText();
            this.txtBtnCompany = new Obberel.UI.EditTextButton();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtContractId = new Obberel.UI.EditText();
            this.txtBtnContract = new Obberel.UI.EditTextButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.staticText14 = new Obberel.UI.StaticText();
            this.txtQtd = new Obberel.UI.EditText();
            this.txtOcrCodeName5 = new Obberel.UI.EditTextButton();
            this.txtOcrCode5 = new Obberel.UI.EditText();
            this.lbOcrCode5 = new Obberel.UI.StaticText();
            this.txtOcrCodeName4 = new Obberel.UI.EditTextButton();
            this.txtOcrCode4 = new Obberel.UI.EditText();
            this.lbOcrCode4 = new Obberel.UI.StaticText();
            this.txtOcrCodeName3 = new Obberel.UI.EditTextButton();
            this.txtOcrCode3 = new Obberel.UI.EditText();
            this.lbOcrCode3 = new Obberel.UI.StaticText();
            this.txtOcrCodeName2 = new Obberel.UI.EditTextButton();
            this.txtOcrCode2 = new Obberel.UI.EditText();
            this.lbOcrCode2 = new Obberel.UI.StaticText();
            this.txtOcrCodeName = new Obberel.UI.EditTextButton();
            this.txtOcrCode = new Obberel.UI.EditText();
            this.lbOcrCode = new Obberel.UI.StaticText();
            this.staticText13 = new Obberel.UI.StaticText();
            this.dtBirthDay = new Obberel.UI.EditDateTime();
            this.staticText12 = new Obberel.UI.StaticText();
            this.txtPrjCode = new Obberel.UI.EditText();
            this.txtBtnPrjCode = new Obberel.UI.EditTextButton();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnSalesPerson = new Obberel.UI.EditTextButton();
            this.staticText8 = new Obberel.UI.StaticText();
            this.txtSalesPerson = new Obberel.UI.EditText();
            this.staticText11 = new Obberel.UI.StaticText();
            this.staticText10 = new Obberel.UI.StaticText();
            this.txtWhsCode = new Obberel.UI.EditText();
            this.txtBtnWhsCode = new Obberel.UI.EditTextButton();
            this.staticText9 = new Obberel.UI.StaticText();
            this.txtUsage = new Obberel.UI.EditText();
            this.txtBtnUsage = new Obberel.UI.EditTextButton();
            this.btnSearch2 = new Obberel.UI.Button();
            this.btnClearLines = new Obberel.UI.Button();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dataGridAnalysis = new Obberel.UI.DataGrid();
            this.gridViewanalysis = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.spliContainer1.SuspendLayout();
            this.panelFilters.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAnalysis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewanalysis)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.ImageOptions.Image = global::ContractOne.UI.Properties.Resources.botao_ok;
            this.cmdOk.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.cmdOk.Location = new System.Drawing.Point(12, 623);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(81, 36);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // spliContainer1
            // 
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.panelFilters);
            this.spliContainer1.Panel2.Controls.Add(this.panelGrid);
            this.spliContainer1.Size = new System.Drawing.Size(1180, 671);
            this.spliContainer1.SplitterPosition = 493;
            this.spliContainer1.TabIndex = 0;
            // 
            // panelFilters
            // 
            this.panelFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFilters.Controls.Add(this.tabControl1);
            this.panelFilters.Controls.Add(this.btnSearch);
            this.panelFilters.Location = new System.Drawing.Point(4, 15);
            this.panelFilters.Margin = new System.Windows.Forms.Padding(2);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Size = new System.Drawing.Size(486, 645);
            this.panelFilters.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(480, 602);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.groupBox2);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(475, 574);
            this.xtraTabPage1.Text = "Contrato";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnClearFieldsContract);
            this.groupBox2.Controls.Add(this.chkProvider);
            this.groupBox2.Controls.Add(this.chkCustomer);
            this.groupBox2.Controls.Add(this.cbClassification);
            this.groupBox2.Controls.Add(this.staticText3);
            this.groupBox2.Controls.Add(this.cbStatus);
            this.groupBox2.Controls.Add(this.staticText7);
            this.groupBox2.Controls.Add(this.txtProjectId);
            this.groupBox2.Controls.Add(this.txtBtnProjectId);
            this.groupBox2.Controls.Add(this.staticText6);
            this.groupBox2.Controls.Add(this.txtEngineer);
            this.groupBox2.Controls.Add(this.txtBtnEngineer);
            this.groupBox2.Controls.Add(this.staticText5);
            this.groupBox2.Controls.Add(this.txtCardCode);
            this.groupBox2.Controls.Add(this.txtBtnCardCode);
            this.groupBox2.Controls.Add(this.staticText4);
            this.groupBox2.Controls.Add(this.txtCompany);
            this.groupBox2.Controls.Add(this.txtBtnCompany);
            this.groupBox2.Controls.Add(this.staticText2);
            this.groupBox2.Controls.Add(this.staticText1);
            this.groupBox2.Controls.Add(this.txtContractId);
            this.groupBox2.Controls.Add(this.txtBtnContract);
            this.groupBox2.Location = new System.Drawing.Point(4, 4);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(468, 566);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(399, 608);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(81, 31);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Pesquisar";
            this.btnSearch.Click += new System.EventHandler(this.FillGrid_Click);
            this.btnSearch.UseItemsClick = true;
            // 
            // btnClearFieldsContract
            // 
            this.btnClearFieldsContract.Location = new System.Drawing.Point(149, 458);
            this.btnClearFieldsContract.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearFieldsContract.Name = "btnClearFieldsContract";
            this.btnClearFieldsContract.Size = new System.Drawing.Size(103, 27);
            this.btnClearFieldsContract.TabIndex = 8;
            this.btnClearFieldsContract.Text = "      Recarregar";
            this.btnClearFieldsContract.Click += new System.EventHandler(this.btnClearFieldsContract_Click);
            this.btnClearFieldsContract.UseItemsClick = true;
            // 
            // chkProvider
            // 
            this.chkProvider.BoolFalse = "";
            this.chkProvider.BoolNotSet = "";
            this.chkProvider.BoolTrue = "";
            this.chkProvider.Location = new System.Drawing.Point(171, 138);
            this.chkProvider.Margin = new System.Windows.Forms.Padding(2);
            this.chkProvider.Name = "chkProvider";
            this.chkProvider.Properties.AutoHeight = false;
            this.chkProvider.Size = new System.Drawing.Size(77, 28);
            this.chkProvider.TabIndex = 15;
            this.chkProvider.Text = "Fornecedor";
            // 
            // chkCustomer
            // 
            this.chkCustomer.BoolFalse = "";
            this.chkCustomer.BoolNotSet = "";
            this.chkCustomer.BoolTrue = "";
            this.chkCustomer.Location = new System.Drawing.Point(149, 138);
            this.chkCustomer.Margin = new System.Windows.Forms.Padding(2);
            this.chkCustomer.Name = "chkCustomer";
            this.chkCustomer.Properties.AutoHeight = false;
            this.chkCustomer.Size = new System.Drawing.Size(20, 28);
            this.chkCustomer.TabIndex = 14;
            // 
            // cbClassification
            // 
            this.cbClassification.BoolNotSet = "";
            this.cbClassification.Color = System.Drawing.Color.Transparent;
            this.cbClassification.DataMemberItems = "";
            this.cbClassification.Location = new System.Drawing.Point(149, 387);
            this.cbClassification.Margin = new System.Windows.Forms.Padding(2);
            this.cbClassification.Name = "cbClassification";
            this.cbClassification.Properties.AutoHeight = false;
            this.cbClassification.Size = new System.Drawing.Size(103, 16);
            this.cbClassification.TabIndex = 14;
            this.cbClassification.UseComboBoxBindItemsControl = null;
            this.cbClassification.UseComboBoxItemsControl = null;
            // 
            // staticText3
            // 
            this.staticText3.Location = new System.Drawing.Point(23, 387);
            this.staticText3.Margin = new System.Windows.Forms.Padding(2);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(117, 15);
            this.staticText3.TabIndex = 13;
            this.staticText3.Text = "Classificação";
            // 
            // cbStatus
            // 
            this.cbStatus.BoolNotSet = "";
            this.cbStatus.Color = System.Drawing.Color.Transparent;
            this.cbStatus.DataMemberItems = "";
            this.cbStatus.Location = new System.Drawing.Point(149, 255);
            this.cbStatus.Margin = new System.Windows.Forms.Padding(2);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Properties.AutoHeight = false;
            this.cbStatus.Size = new System.Drawing.Size(103, 16);
            this.cbStatus.TabIndex = 9;
            this.cbStatus.UseComboBoxBindItemsControl = null;
            this.cbStatus.UseComboBoxItemsControl = null;
            // 
            // staticText7
            // 
            this.staticText7.Location = new System.Drawing.Point(23, 255);
            this.staticText7.Margin = new System.Windows.Forms.Padding(2);
            this.staticText7.Name = "staticText7";
            this.staticText7.Size = new System.Drawing.Size(117, 15);
            this.staticText7.TabIndex = 10;
            this.staticText7.Text = "Código do Status";
            // 
            // txtProjectId
            // 
            this.txtProjectId.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtProjectId.Location = new System.Drawing.Point(148, 318);
            this.txtProjectId.Margin = new System.Windows.Forms.Padding(2);
            this.txtProjectId.Name = "txtProjectId";
            this.txtProjectId.Size = new System.Drawing.Size(103, 16);
            this.txtProjectId.TabIndex = 8;
            // 
            // txtBtnProjectId
            // 
            this.txtBtnProjectId.Location = new System.Drawing.Point(254, 318);
            this.txtBtnProjectId.Margin = new System.Windows.Forms.Padding(2);
            this.txtBtnProjectId.Name = "txtBtnProjectId";
            this.txtBtnProjectId.Size = new System.Drawing.Size(18, 16);
            this.txtBtnProjectId.TabIndex = 11;
            // 
            // staticText6
            // 
            this.staticText6.Location = new System.Drawing.Point(23, 322);
            this.staticText6.Margin = new System.Windows.Forms.Padding(2);
            this.staticText6.Name = "staticText6";
            this.staticText6.Size = new System.Drawing.Size(117, 15);
            this.staticText6.TabIndex = 9;
            this.staticText6.Text = "Projeto";
            // 
            // txtEngineer
            // 
            this.txtEngineer.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtEngineer.Location = new System.Drawing.Point(148, 350);
            this.txtEngineer.Margin = new System.Windows.Forms.Padding(2);
            this.txtEngineer.Name = "txtEngineer";
            this.txtEngineer.Size = new System.Drawing.Size(103, 16);
            this.txtEngineer.TabIndex = 6;
            // 
            // txtBtnEngineer
            // 
            this.txtBtnEngineer.Location = new System.Drawing.Point(254, 350);
            this.txtBtnEngineer.Margin = new System.Windows.Forms.Padding(2);
            this.txtBtnEngineer.Name = "txtBtnEngineer";
            this.txtBtnEngineer.Size = new System.Drawing.Size(18, 16);
            this.txtBtnEngineer.TabIndex = 7;
            // 
            // staticText5
            // 
            this.staticText5.Location = new System.Drawing.Point(23, 355);
            this.staticText5.Margin = new System.Windows.Forms.Padding(2);
            this.staticText5.Name = "staticText5";
            this.staticText5.Size = new System.Drawing.Size(117, 15);
            this.staticText5.TabIndex = 8;
            this.staticText5.Text = "Responsável";
            // 
            // txtCardCode
            // 
            this.txtCardCode.LinkedObject = ((Obberel.UI.BoLinkedObject)(2));
            this.txtCardCode.Location = new System.Drawing.Point(148, 106);
            this.txtCardCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtCardCode.Name = "txtCardCode";
            this.txtCardCode.Size = new System.Drawing.Size(103, 16);
            this.txtCardCode.TabIndex = 4;
            // 
            // txtBtnCardCode
            // 
            this.txtBtnCardCode.Location = new System.Drawing.Point(254, 106);
            this.txtBtnCardCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtBtnCardCode.Name = "txtBtnCardCode";
            this.txtBtnCardCode.Size = new System.Drawing.Size(18, 16);
            this.txtBtnCardCode.TabIndex = 5;
            // 
            // staticText4
            // 
            this.staticText4.Location = new System.Drawing.Point(23, 110);
            this.staticText4.Margin = new System.Windows.Forms.Padding(2);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(117, 15);
            this.staticText4.TabIndex = 6;
            this.staticText4.Text = "Fornecedor/Cliente";
            // 
            // txtCompany
            // 
            this.txtCompany.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtCompany.Location = new System.Drawing.Point(148, 32);
            this.txtCompany.Margin = new System.Windows.Forms.Padding(2);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(103, 16);
            this.txtCompany.TabIndex = 4;
            // 
            // txtBtnCompany
            // 
            this.txtBtnCompany.Location = new System.Drawing.Point(254, 32);
            this.txtBtnCompany.Margin = new System.Windows.Forms.Padding(2);
            this.txtBtnCompany.Name = "txtBtnCompany";
            this.txtBtnCompany.Size = new System.Drawing.Size(18, 16);
            this.txtBtnCompany.TabIndex = 5;
            // 
            // staticText2
            // 
            this.staticText2.Location = new System.Drawing.Point(23, 36);
            this.staticText2.Margin = new System.Windows.Forms.Padding(2);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(117, 15);
            this.staticText2.TabIndex = 6;
            this.staticText2.Text = "Empresa";
            // 
            // staticText1
            // 
            this.staticText1.Location = new System.Drawing.Point(23, 70);
            this.staticText1.Margin = new System.Windows.Forms.Padding(2);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(117, 15);
            this.staticText1.TabIndex = 6;
            this.staticText1.Text = "Contrato";
            // 
            // txtContractId
            // 
            this.txtContractId.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtContractId.Location = new System.Drawing.Point(148, 66);
            this.txtContractId.Margin = new System.Windows.Forms.Padding(2);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Size = new System.Drawing.Size(103, 16);
            this.txtContractId.TabIndex = 4;
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.Location = new System.Drawing.Point(254, 66);
            this.txtBtnContract.Margin = new System.Windows.Forms.Padding(2);
            this.txtBtnContract.Name = "txtBtnContract";
            this.txtBtnContract.Size = new System.Drawing.Size(18, 16);
            this.txtBtnContract.TabIndex = 5;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.groupBox3);
            this.xtraTabPage2.Text = "Linhas";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.staticText14);
            this.groupBox3.Controls.Add(this.txtQtd);
            this.groupBox3.Controls.Add(this.txtOcrCodeName5);
            this.groupBox3.Controls.Add(this.txtOcrCode5);
            this.groupBox3.Controls.Add(this.lbOcrCode5);
            this.groupBox3.Controls.Add(this.txtOcrCodeName4);
            this.groupBox3.Controls.Add(this.txtOcrCode4);
            this.groupBox3.Controls.Add(this.lbOcrCode4);
            this.groupBox3.Controls.Add(this.txtOcrCodeName3);
            this.groupBox3.Controls.Add(this.txtOcrCode3);
            this.groupBox3.Controls.Add(this.lbOcrCode3);
            this.groupBox3.Controls.Add(this.txtOcrCodeName2);
            this.groupBox3.Controls.Add(this.txtOcrCode2);
            this.groupBox3.Controls.Add(this.lbOcrCode2);
            this.groupBox3.Controls.Add(this.txtOcrCodeName);
            this.groupBox3.Controls.Add(this.txtOcrCode);
            this.groupBox3.Controls.Add(this.lbOcrCode);
            this.groupBox3.Controls.Add(this.staticText13);
            this.groupBox3.Controls.Add(this.dtBirthDay);
            this.groupBox3.Controls.Add(this.staticText12);
            this.groupBox3.Controls.Add(this.txtPrjCode);
            this.groupBox3.Controls.Add(this.txtBtnPrjCode);
            this.groupBox3.Controls.Add(this.txtBtnItemName);
            this.groupBox3.Controls.Add(this.txtItemCode);
            this.groupBox3.Controls.Add(this.txtBtnSalesPerson);
            this.groupBox3.Controls.Add(this.staticText8);
            this.groupBox3.Controls.Add(this.txtSalesPerson);
            this.groupBox3.Controls.Add(this.staticText11);
            this.groupBox3.Controls.Add(this.staticText10);
            this.groupBox3.Controls.Add(this.txtWhsCode);
            this.groupBox3.Controls.Add(this.txtBtnWhsCode);
            this.groupBox3.Controls.Add(this.staticText9);
            this.groupBox3.Controls.Add(this.txtUsage);
            this.groupBox3.Controls.Add(this.txtBtnUsage);
            this.groupBox3.Controls.Add(this.btnSearch2);
            this.groupBox3.Controls.Add(this.btnClearLines);
            this.groupBox3.Location = new System.Drawing.Point(4, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.groupBox3.Size = new System.Drawing.Size(466, 561);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // staticText14
            // 
            this.staticText14.Location = new System.Drawing.Point(14, 266);
            this.staticText14.Name = "staticText14";
            this.staticText14.Size = new System.Drawing.Size(112, 13);
            this.staticText14.TabIndex = 38;
            this.staticText14.Text = "Quantidade";
            // 
            // txtQtd
            // 
            this.txtQtd.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtQtd.Location = new System.Drawing.Point(146, 535);
            this.txtQtd.Name = "txtQtd";
            this.txtQtd.Size = new System.Drawing.Size(107, 16);
            this.txtQtd.TabIndex = 40;
            ((System.ComponentModel.ISupportInitialize)(this.txtQtd.Properties)).EndInit();
            // 
            // txtOcrCodeName5
            // 
            this.txtOcrCodeName5.Location = new System.Drawing.Point(266, 431);
            this.txtOcrCodeName5.Name = "txtOcrCodeName5";
            this.txtOcrCodeName5.Size = new System.Drawing.Size(18, 16);
            this.txtOcrCodeName5.TabIndex = 31;
            // 
            // txtOcrCode5
            // 
            this.txtOcrCode5.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtOcrCode5.Location = new System.Drawing.Point(146, 431);
            this.txtOcrCode5.Name = "txtOcrCode5";
            this.txtOcrCode5.Size = new System.Drawing.Size(115, 16);
            this.txtOcrCode5.TabIndex = 34;
            // 
            // lbOcrCode5
            // 
            this.lbOcrCode5.Location = new System.Drawing.Point(14, 423);
            this.lbOcrCode5.Name = "lbOcrCode5";
            this.lbOcrCode5.Size = new System.Drawing.Size(112, 13);
            this.lbOcrCode5.TabIndex = 39;
            this.lbOcrCode5.Text = "OcrCodeName5";
            // 
            // txtOcrCodeName4
            // 
            this.txtOcrCodeName4.Location = new System.Drawing.Point(266, 399);
            this.txtOcrCodeName4.Name = "txtOcrCodeName4";
            this.txtOcrCodeName4.Size = new System.Drawing.Size(18, 16);
            this.txtOcrCodeName4.TabIndex = 28;
            // 
            // txtOcrCode4
            // 
            this.txtOcrCode4.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtOcrCode4.Location = new System.Drawing.Point(146, 399);
            this.txtOcrCode4.Name = "txtOcrCode4";
            this.txtOcrCode4.Size = new System.Drawing.Size(115, 16);
            this.txtOcrCode4.TabIndex = 33;
            // 
            // lbOcrCode4
            // 
            this.lbOcrCode4.Location = new System.Drawing.Point(14, 390);
            this.lbOcrCode4.Name = "lbOcrCode4";
            this.lbOcrCode4.Size = new System.Drawing.Size(101, 13);
            this.lbOcrCode4.TabIndex = 38;
            this.lbOcrCode4.Text = "OcrCodeName4";
            // 
            // txtOcrCodeName3
            // 
            this.txtOcrCodeName3.Location = new System.Drawing.Point(266, 367);
            this.txtOcrCodeName3.Name = "txtOcrCodeName3";
            this.txtOcrCodeName3.Size = new System.Drawing.Size(18, 16);
            this.txtOcrCodeName3.TabIndex = 25;
            // 
            // txtOcrCode3
            // 
            this.txtOcrCode3.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtOcrCode3.Location = new System.Drawing.Point(146, 367);
            this.txtOcrCode3.Name = "txtOcrCode3";
            this.txtOcrCode3.Size = new System.Drawing.Size(115, 16);
            this.txtOcrCode3.TabIndex = 32;
            // 
            // lbOcrCode3
            // 
            this.lbOcrCode3.Location = new System.Drawing.Point(14, 358);
            this.lbOcrCode3.Name = "lbOcrCode3";
            this.lbOcrCode3.Size = new System.Drawing.Size(101, 13);
            this.lbOcrCode3.TabIndex = 37;
            this.lbOcrCode3.Text = "OcrCodeName3";
            // 
            // txtOcrCodeName2
            // 
            this.txtOcrCodeName2.Location = new System.Drawing.Point(266, 335);
            this.txtOcrCodeName2.Name = "txtOcrCodeName2";
            this.txtOcrCodeName2.Size = new System.Drawing.Size(18, 16);
            this.txtOcrCodeName2.TabIndex = 22;
            // 
            // txtOcrCode2
            // 
            this.txtOcrCode2.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtOcrCode2.Location = new System.Drawing.Point(146, 335);
            this.txtOcrCode2.Name = "txtOcrCode2";
            this.txtOcrCode2.Size = new System.Drawing.Size(115, 16);
            this.txtOcrCode2.TabIndex = 31;
            // 
            // lbOcrCode2
            // 
            this.lbOcrCode2.Location = new System.Drawing.Point(14, 326);
            this.lbOcrCode2.Name = "lbOcrCode2";
            this.lbOcrCode2.Size = new System.Drawing.Size(101, 13);
            this.lbOcrCode2.TabIndex = 36;
            this.lbOcrCode2.Text = "OcrCodeName2";
            // 
            // txtOcrCodeName
            // 
            this.txtOcrCodeName.Location = new System.Drawing.Point(266, 302);
            this.txtOcrCodeName.Name = "txtOcrCodeName";
            this.txtOcrCodeName.Size = new System.Drawing.Size(18, 16);
            this.txtOcrCodeName.TabIndex = 19;
            // 
            // txtOcrCode
            // 
            this.txtOcrCode.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtOcrCode.Location = new System.Drawing.Point(146, 302);
            this.txtOcrCode.Name = "txtOcrCode";
            this.txtOcrCode.Size = new System.Drawing.Size(115, 16);
            this.txtOcrCode.TabIndex = 30;
            // 
            // lbOcrCode
            // 
            this.lbOcrCode.Location = new System.Drawing.Point(14, 294);
            this.lbOcrCode.Name = "lbOcrCode";
            this.lbOcrCode.Size = new System.Drawing.Size(101, 13);
            this.lbOcrCode.TabIndex = 35;
            this.lbOcrCode.Text = "OcrCodeName";
            // 
            // staticText13
            // 
            this.staticText13.Location = new System.Drawing.Point(14, 456);
            this.staticText13.Name = "staticText13";
            this.staticText13.Size = new System.Drawing.Size(112, 13);
            this.staticText13.TabIndex = 38;
            this.staticText13.Text = "Data";
            // 
            // dtBirthDay
            // 
            this.dtBirthDay.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.dtBirthDay.Location = new System.Drawing.Point(146, 454);
            this.dtBirthDay.Name = "dtBirthDay";
            this.dtBirthDay.Size = new System.Drawing.Size(107, 16);
            this.dtBirthDay.TabIndex = 40;
            ((System.ComponentModel.ISupportInitialize)(this.dtBirthDay.Properties)).EndInit();
            // 
            // staticText12
            // 
            this.staticText12.Location = new System.Drawing.Point(14, 245);
            this.staticText12.Name = "staticText12";
            this.staticText12.Size = new System.Drawing.Size(112, 13);
            this.staticText12.TabIndex = 38;
            this.staticText12.Text = "Descrição Item";
            // 
            // txtPrjCode
            // 
            this.txtPrjCode.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtPrjCode.Location = new System.Drawing.Point(146, 157);
            this.txtPrjCode.Name = "txtPrjCode";
            this.txtPrjCode.Size = new System.Drawing.Size(115, 16);
            this.txtPrjCode.TabIndex = 36;
            // 
            // txtBtnPrjCode
            // 
            this.txtBtnPrjCode.Location = new System.Drawing.Point(266, 157);
            this.txtBtnPrjCode.Name = "txtBtnPrjCode";
            this.txtBtnPrjCode.Size = new System.Drawing.Size(18, 16);
            this.txtBtnPrjCode.TabIndex = 37;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.Location = new System.Drawing.Point(266, 243);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Size = new System.Drawing.Size(18, 16);
            this.txtBtnItemName.TabIndex = 37;
            // 
            // txtItemCode
            // 
            this.txtItemCode.LinkedObject = ((Obberel.UI.BoLinkedObject)(4));
            this.txtItemCode.Location = new System.Drawing.Point(146, 243);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Size = new System.Drawing.Size(115, 16);
            this.txtItemCode.TabIndex = 36;
            // 
            // txtBtnSalesPerson
            // 
            this.txtBtnSalesPerson.Location = new System.Drawing.Point(266, 221);
            this.txtBtnSalesPerson.Name = "txtBtnSalesPerson";
            this.txtBtnSalesPerson.Size = new System.Drawing.Size(18, 16);
            this.txtBtnSalesPerson.TabIndex = 34;
            // 
            // staticText8
            // 
            this.staticText8.Location = new System.Drawing.Point(14, 73);
            this.staticText8.Name = "staticText8";
            this.staticText8.Size = new System.Drawing.Size(112, 13);
            this.staticText8.TabIndex = 35;
            this.staticText8.Text = "Consultor";
            // 
            // txtSalesPerson
            // 
            this.txtSalesPerson.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtSalesPerson.Location = new System.Drawing.Point(146, 221);
            this.txtSalesPerson.Name = "txtSalesPerson";
            this.txtSalesPerson.Size = new System.Drawing.Size(115, 16);
            this.txtSalesPerson.TabIndex = 33;
            // 
            // staticText11
            // 
            this.staticText11.Location = new System.Drawing.Point(14, 148);
            this.staticText11.Name = "staticText11";
            this.staticText11.Size = new System.Drawing.Size(112, 13);
            this.staticText11.TabIndex = 35;
            this.staticText11.Text = "Projeto";
            // 
            // staticText10
            // 
            this.staticText10.Location = new System.Drawing.Point(14, 225);
            this.staticText10.Name = "staticText10";
            this.staticText10.Size = new System.Drawing.Size(112, 13);
            this.staticText10.TabIndex = 35;
            this.staticText10.Text = "Responsável";
            // 
            // txtWhsCode
            // 
            this.txtWhsCode.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtWhsCode.Location = new System.Drawing.Point(146, 90);
            this.txtWhsCode.Name = "txtWhsCode";
            this.txtWhsCode.Size = new System.Drawing.Size(115, 16);
            this.txtWhsCode.TabIndex = 4;
            // 
            // txtBtnWhsCode
            // 
            this.txtBtnWhsCode.Location = new System.Drawing.Point(266, 90);
            this.txtBtnWhsCode.Name = "txtBtnWhsCode";
            this.txtBtnWhsCode.Size = new System.Drawing.Size(18, 16);
            this.txtBtnWhsCode.TabIndex = 5;
            // 
            // staticText9
            // 
            this.staticText9.Location = new System.Drawing.Point(14, 93);
            this.staticText9.Name = "staticText9";
            this.staticText9.Size = new System.Drawing.Size(112, 13);
            this.staticText9.TabIndex = 6;
            this.staticText9.Text = "Código Depósito";
            // 
            // txtUsage
            // 
            this.txtUsage.LinkedObject = ((Obberel.UI.BoLinkedObject)(33));
            this.txtUsage.Location = new System.Drawing.Point(146, 112);
            this.txtUsage.Name = "txtUsage";
            this.txtUsage.Size = new System.Drawing.Size(115, 16);
            this.txtUsage.TabIndex = 6;
            // 
            // txtBtnUsage
            // 
            this.txtBtnUsage.Location = new System.Drawing.Point(266, 112);
            this.txtBtnUsage.Name = "txtBtnUsage";
            this.txtBtnUsage.Size = new System.Drawing.Size(18, 16);
            this.txtBtnUsage.TabIndex = 7;
            // 
            // btnSearch2
            // 
            this.btnSearch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch2.Location = new System.Drawing.Point(375, 521);
            this.btnSearch2.Name = "btnSearch2";
            this.btnSearch2.Size = new System.Drawing.Size(82, 22);
            this.btnSearch2.TabIndex = 42;
            this.btnSearch2.Text = "Pesquisar";
            this.btnSearch2.Click += new System.EventHandler(this.FillGrid_Click);
            this.btnSearch2.UseItemsClick = true;
            // 
            // btnClearLines
            // 
            this.btnClearLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearLines.Location = new System.Drawing.Point(277, 521);
            this.btnClearLines.Name = "btnClearLines";
            this.btnClearLines.Size = new System.Drawing.Size(94, 22);
            this.btnClearLines.TabIndex = 41;
            this.btnClearLines.Text = "Recarregar";
            this.btnClearLines.Click += new System.EventHandler(this.btnClearLines_Click);
            this.btnClearLines.UseItemsClick = true;
            // 
            // panelGrid
            // 
            this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top)));
            this.panelGrid.Controls.Add(this.dataGridAnalysis);
            this.panelGrid.Location = new System.Drawing.Point(2, 43);
            this.panelGrid.Margin = new System.Windows.Forms.Padding(2);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(674, 604);
            this.panelGrid.TabIndex = 12;
            // 
            // dataGridAnalysis
            // 
            this.dataGridAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridAnalysis.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridAnalysis.Location = new System.Drawing.Point(-38, -32);
            this.dataGridAnalysis.MainView = this.gridViewanalysis;
            this.dataGridAnalysis.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridAnalysis.Name = "dataGridAnalysis";
            this.dataGridAnalysis.Size = new System.Drawing.Size(731, 658);
            this.dataGridAnalysis.TabIndex = 11;
            this.dataGridAnalysis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewanalysis});
            // 
            // gridViewanalysis
            // 
            this.gridViewanalysis.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridViewanalysis.GridControl = this.dataGridAnalysis;
            this.gridViewanalysis.Name = "gridViewanalysis";
            this.gridViewanalysis.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridViewanalysis.OptionsBehavior.Editable = false;
            this.gridViewanalysis.OptionsCustomization.AllowGroup = false;
            this.gridViewanalysis.OptionsView.ShowFooter = true;
            this.gridViewanalysis.OptionsView.ShowGroupPanel = false;
            this.gridViewanalysis.DoubleClick += new System.EventHandler(this.dataGridAnalysis_DoubleClick);
            // 
            // ContractsAnalysisForm
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1180, 671);
            this.Controls.Add(this.spliContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ContractsAnalysisForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Análise de Contratos";
            this.Resize += new System.EventHandler(this.ContractsAnalysisForm_Resize);
            this.spliContainer1.ResumeLayout(false);
            this.panelFilters.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAnalysis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewanalysis)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Button cmdOk;
        private SpliContainer spliContainer1;
        private System.Windows.Forms.Panel panelFilters;
        private ComboBox cbClassification;
        private StaticText staticText3;
        private ComboBox cbStatus;
        private StaticText staticText7;
        private EditText txtProjectId;
        private EditTextButton txtBtnProjectId;
        private StaticText staticText6;
        private EditText txtEngineer;
        private EditTextButton txtBtnEngineer;
        private StaticText staticText5;
        private EditText txtCardCode;
        private EditTextButton txtBtnCardCode;
        private StaticText staticText4;
        private EditText txtCompany;
        private EditTextButton txtBtnCompany;
        private StaticText staticText2;
        private StaticText staticText1;
        private EditText txtContractId;
        private EditTextButton txtBtnContract;
        private Button btnSearch;
        private System.Windows.Forms.Panel panelGrid;
        private DataGrid dataGridAnalysis;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewanalysis;
        private Button btnClearFieldsContract;
        private TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private EditDateTime dtBirthDay;
        private StaticText staticText12;
        private StaticText staticText13;
        private EditText txtPrjCode;
        private EditTextButton txtBtnPrjCode;
        private EditTextButton txtBtnItemName;
        private EditText txtItemCode;
        private EditTextButton txtBtnSalesPerson;
        private StaticText staticText8;
        private EditText txtSalesPerson;
        private StaticText staticText11;
        private StaticText staticText10;
        private EditText txtWhsCode;
        private EditTextButton txtBtnWhsCode;
        private StaticText staticText9;
        private EditText txtUsage;
        private EditTextButton txtBtnUsage;
        private Button btnSearch2;
        private Button btnClearLines;
        private StaticText staticText14;
        public EditText txtQtd;
        private EditTextButton txtOcrCodeName5;
        private EditText txtOcrCode5;
        private StaticText lbOcrCode5;
        private EditTextButton txtOcrCodeName4;
        private EditText txtOcrCode4;
        private StaticText lbOcrCode4;
        private EditTextButton txtOcrCodeName3;
        private EditText txtOcrCode3;
        private StaticText lbOcrCode3;
        private EditTextButton txtOcrCodeName2;
        private EditText txtOcrCode2;
        private StaticText lbOcrCode2;
        private EditTextButton txtOcrCodeName;
        private EditText txtOcrCode;
        private StaticText lbOcrCode;
        private CheckBox chkProvider;
        private CheckBox chkCustomer;
    }
}
